// Stand-in for LibUsbDotNet's device types (UsbDevice, IUsbDevice, endpoint reader and writer). There is no USB
// backend here: no device is ever listed, so these are only the shapes the callers use.
namespace LibUsbDotNet
{
	using System.Collections.Generic;
	using LibUsbDotNet.Main;

	/// <summary>
	/// A USB device.
	/// </summary>
	public abstract class UsbDevice
	{
		/// <summary>
		/// Gets a value indicating whether the device is open.
		/// </summary>
		public abstract bool IsOpen { get; }

		/// <summary>
		/// Releases what the USB backend holds; nothing is held here.
		/// </summary>
		public static void Exit()
		{
		}
	}

	/// <summary>
	/// A USB device that can be configured and whose endpoints can be opened.
	/// </summary>
	public interface IUsbDevice
	{
		/// <summary>Gets a value indicating whether the device is open.</summary>
		bool IsOpen { get; }

		/// <summary>Gets the configurations of the device.</summary>
		IList<UsbConfigInfo> Configs { get; }

		/// <summary>Closes the device.</summary>
		/// <returns>True when closed.</returns>
		bool Close();

		/// <summary>Selects a configuration.</summary>
		/// <param name="config">The configuration value.</param>
		/// <returns>True on success.</returns>
		bool SetConfiguration(byte config);

		/// <summary>Claims an interface.</summary>
		/// <param name="interfaceID">The interface number.</param>
		/// <returns>True on success.</returns>
		bool ClaimInterface(int interfaceID);

		/// <summary>Releases an interface.</summary>
		/// <param name="interfaceID">The interface number.</param>
		/// <returns>True on success.</returns>
		bool ReleaseInterface(int interfaceID);

		/// <summary>Opens an endpoint for reading.</summary>
		/// <param name="readEndpointID">The endpoint.</param>
		/// <returns>The reader.</returns>
		UsbEndpointReader OpenEndpointReader(ReadEndpointID readEndpointID);

		/// <summary>Opens an endpoint for writing.</summary>
		/// <param name="writeEndpointID">The endpoint.</param>
		/// <returns>The writer.</returns>
		UsbEndpointWriter OpenEndpointWriter(WriteEndpointID writeEndpointID);
	}

	/// <summary>
	/// Reads from an endpoint.
	/// </summary>
	public abstract class UsbEndpointReader
	{
		/// <summary>Reads into the buffer.</summary>
		/// <param name="buffer">The buffer.</param>
		/// <param name="timeout">Timeout in ms.</param>
		/// <param name="transferLength">How many bytes were read.</param>
		/// <returns>The result.</returns>
		public abstract ErrorCode Read(byte[] buffer, int timeout, out int transferLength);
	}

	/// <summary>
	/// Writes to an endpoint.
	/// </summary>
	public abstract class UsbEndpointWriter
	{
		/// <summary>Writes the buffer.</summary>
		/// <param name="buffer">The buffer.</param>
		/// <param name="timeout">Timeout in ms.</param>
		/// <param name="transferLength">How many bytes were written.</param>
		/// <returns>The result.</returns>
		public abstract ErrorCode Write(byte[] buffer, int timeout, out int transferLength);
	}
}
