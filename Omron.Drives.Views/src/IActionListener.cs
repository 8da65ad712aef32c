namespace Omron.Drives.Views
{
    /// <summary>
    /// Action listener interface.
    /// </summary>
	public interface IActionListener
	{
        /// <summary>
        /// On Action performed.
        /// </summary>
        /// <param name="action">Action has been performed.</param>
		void OnActionPerformed(IAction action);
	}
}
