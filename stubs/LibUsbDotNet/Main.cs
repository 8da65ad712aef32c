// Stand-in for LibUsbDotNet.Main (result codes, endpoint IDs) and the device descriptor types of LibUsbDotNet.
namespace LibUsbDotNet.Main
{
	using System.Collections.Generic;

	/// <summary>
	/// Result of a USB transfer.
	/// </summary>
	public enum ErrorCode
	{
		/// <summary>The transfer succeeded.</summary>
		Success = 0,

		/// <summary>The transfer did not complete: it timed out or the device went away.</summary>
		IoFailed = -1,
	}

	/// <summary>
	/// ID of an IN endpoint.
	/// </summary>
	public enum ReadEndpointID : byte
	{
	}

	/// <summary>
	/// ID of an OUT endpoint.
	/// </summary>
	public enum WriteEndpointID : byte
	{
	}

	/// <summary>
	/// A configuration of a device.
	/// </summary>
	public class UsbConfigInfo
	{
		/// <summary>Gets the interfaces.</summary>
		public IList<UsbInterfaceInfo> InterfaceInfoList { get; } = new List<UsbInterfaceInfo>();
	}

	/// <summary>
	/// An interface of a configuration.
	/// </summary>
	public class UsbInterfaceInfo
	{
		/// <summary>Gets the endpoints.</summary>
		public IList<UsbEndpointInfo> EndpointInfoList { get; } = new List<UsbEndpointInfo>();
	}

	/// <summary>
	/// An endpoint of an interface.
	/// </summary>
	public class UsbEndpointInfo
	{
		/// <summary>Gets the descriptor.</summary>
		public UsbEndpointDescriptor Descriptor { get; } = new UsbEndpointDescriptor();
	}

	/// <summary>
	/// Descriptor of an endpoint.
	/// </summary>
	public class UsbEndpointDescriptor
	{
		/// <summary>Gets or sets the endpoint address.</summary>
		public byte EndpointID { get; set; }
	}
}
