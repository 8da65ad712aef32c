using Omron.Common.DataModel;

namespace Omron.Drives.Views
{
    /// <summary>
    /// Device event listener interface.
    /// </summary>
	public interface IDeviceListener
	{
        /// <summary>
        /// Device online status changed.
        /// </summary>
        /// <param name="online">true if device is online, otherwise false.</param>
		void OnOnlineStatusChanged(bool online);

        /// <summary>
        /// Device state changed.
        /// </summary>
        /// <param name="type">Device state type.</param>
		void OnDeviceStateChanged(DeviceStateType type);
	}
}
