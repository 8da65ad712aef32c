using Omron.Common.DataModel;

namespace Omron.Drives
{
	/// <summary>
	/// Interface to be implemented by the Device Firmware.
	/// </summary>
	public interface IDeviceFirmware : ICADeviceFirmware
	{
		/// <summary>
		/// Method to return the firmware caption defined by its id.
		/// </summary>
		/// <param name="firmwareNumber">Firmware Caption.</param>
		/// <returns>Firmware version.</returns>
		string GetFirmwareCaption(int firmwareNumber);
	}
}
