using System.Collections.Generic;
using Omron.Common.DataModel;

namespace Omron.Drives.Views
{
    /// <summary>
    /// Context interface.
    /// </summary>
	public interface IContext
	{
        /// <summary>
        /// An selected device.
        /// </summary>
		ICADevice Device
		{
			// The selected device.
			get;
		}

        /// <summary>
        /// Logger.
        /// </summary>
        ICALogger Logger
        {
            get;
        }

        /// <summary>
        /// Progress monitor.
        /// </summary>
        ICAProgressMonitor Monitor {
            get;
        }

        /// <summary>
        /// Action manager.
        /// </summary>
        IActionManager ActionManager
        {
            get;
        }

        /// <summary>
        /// Properties.
        /// </summary>
        Dictionary<string, object> Properties
        {
            get;
        }

        /// <summary>
        /// For showing help.
        /// </summary>
        void ShowHelp(int helpId);

        /// <summary>
        /// Unlike ShowHelp, this takes a help string instead of a numeric ID.
        /// </summary>
        void ShowExternalHelp(string helpStr);
	}
}
