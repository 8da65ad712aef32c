namespace Omron.Drives.Views
{
    /// <summary>
    /// View changed event listener.
    /// </summary>
	public interface IViewChangedListener
	{
        /// <summary>
        /// On active view changed.
        /// </summary>
        /// <param name="view">View changed.</param>
		void OnActiveViewChanged(IView view);

	    /// <summary>
	    /// On active view change.
	    /// </summary>
	    /// <param name="view">view changed.</param>
	    /// <param name="hasDevice">true if device is present, otherwise false.</param>
	    void OnActiveViewChanged(IView view, bool hasDevice);
	}
}
