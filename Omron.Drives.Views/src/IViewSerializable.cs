namespace Omron.Drives.Views
{
    /// <summary>
    /// View serializable interface.
    /// </summary>
	public interface IViewSerializable
	{
        /// <summary>
        /// Called on save view data.
        /// </summary>
		void SaveViewData();
	}
}
