using Omron.Common.DataModel;

namespace Omron.Drives
{
	/// <summary>
	/// Interface to be implemented by the different implementations of the device connection. Stores the physical
	/// connection parameters.
	/// </summary>
	public interface IDeviceConnection : ICADeviceConnection
	{
		/// <summary>
		/// Gets the value of the Board Group ID.
		/// </summary>
		int BoardGroupId { get; }
		/// <summary>
		/// Gets the value of the Board ID.
		/// </summary>
		int BoardId { get; }
		/// <summary>
		/// Gets the value of the Board Firmware.
		/// </summary>
		int BoardFirmware { get; }
		/// <summary>
		/// Gets or sets the value of the device address.
		/// </summary>
		int Address { get; set; }

		/// <summary>
		/// Gets the memory mapping.
		/// </summary>
		int MemoryMapping { get;  }
	}
}
