using System;

namespace Omron.Drives.Views
{
    /// <summary>
    /// Action observer interface.
    /// </summary>
	public interface IActionObserver
	{
        /// <summary>
        /// On Action execute event.
        /// </summary>
		event EventHandler<ActionExecutedEventArgs> OnActionExecuted;
	}
}
