// Stand-in for LibUsbDotNet.LibUsb.LibUsbRegistry, the list of devices known to the libusb driver. No USB backend
// is here: when the environment variable DRIVE_USB_PORT names a TCP port, the list holds one drive, whose USB port
// the drive stand-in (stubs/DriveStandIn) serves on 127.0.0.1 at that port; otherwise the list is empty.
namespace LibUsbDotNet.LibUsb
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;

	/// <summary>
	/// A device registered with the libusb driver.
	/// </summary>
	public abstract class LibUsbRegistry
	{
		/// <summary>
		/// The environment variable that names the loopback port of the stand-in drive's USB port.
		/// </summary>
		public const string PortVariable = "DRIVE_USB_PORT";

		/// <summary>
		/// Gets the registered devices: the stand-in drive when DRIVE_USB_PORT names a port, else none.
		/// </summary>
		public static List<LibUsbRegistry> DeviceList
		{
			get
			{
				var devices = new List<LibUsbRegistry>();
				int port;
				if (int.TryParse(Environment.GetEnvironmentVariable(PortVariable), NumberStyles.None, CultureInfo.InvariantCulture, out port)
					&& port > 0 && port < 65536)
				{
					devices.Add(new LoopbackRegistry(port));
				}

				return devices;
			}
		}

		/// <summary>Gets the device's full name.</summary>
		public abstract string FullName { get; }

		/// <summary>Gets the device, opened on first use.</summary>
		public abstract UsbDevice Device { get; }

		/// <summary>
		/// The stand-in drive's USB port, reached over loopback TCP.
		/// </summary>
		private sealed class LoopbackRegistry : LibUsbRegistry
		{
			private readonly int port;
			private UsbDevice device;

			public LoopbackRegistry(int port)
			{
				this.port = port;
			}

			public override string FullName
			{
				get { return "OMRON Servo Drive USB (stand-in)"; }
			}

			public override UsbDevice Device
			{
				get { return this.device ?? (this.device = new LoopbackUsbDevice(this.port)); }
			}
		}
	}
}
