using System.Collections.Generic;

namespace Omron.Drives.Views
{
    /// <summary>
    /// Interface for Action manager.
    /// </summary>
	public interface IActionManager
	{
        /// <summary>
        /// List of actions in this action manager.
        /// </summary>
		IDictionary<string, IAction> Actions {get;}

        /// <summary>
        /// Execute action.
        /// </summary>
        /// <param name="action">The action to execute.</param>
        /// <param name="args">Arguments to be passed to by action.</param>
		void Execute(IAction action, params object[] args);
	}
}
