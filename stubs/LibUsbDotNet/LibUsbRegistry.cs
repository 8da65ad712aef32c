// Stand-in for LibUsbDotNet.LibUsb.LibUsbRegistry, the list of devices known to the libusb driver. No USB backend
// is here, so the list is empty.
namespace LibUsbDotNet.LibUsb
{
	using System.Collections.Generic;

	/// <summary>
	/// A device registered with the libusb driver.
	/// </summary>
	public abstract class LibUsbRegistry
	{
		/// <summary>
		/// Gets the registered devices (none).
		/// </summary>
		public static List<LibUsbRegistry> DeviceList
		{
			get { return new List<LibUsbRegistry>(); }
		}

		/// <summary>Gets the device's full name.</summary>
		public abstract string FullName { get; }

		/// <summary>Gets the device.</summary>
		public abstract UsbDevice Device { get; }
	}
}
