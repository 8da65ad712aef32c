// Stand-in for the CX-Server raw device COM interop (ICXDBLDevice, ICXDBLDeviceReceiver, CXDBLRawDeviceClass).
// CX-Server is not installed here, so opening the device fails the way a missing COM server does (COMException).
namespace Omron.Drives.Comm.Raw
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Receives the replies of a CX-Server device.
	/// </summary>
	public interface ICXDBLDeviceReceiver
	{
		/// <summary>
		/// Called when a reply arrives.
		/// </summary>
		/// <param name="msgId">The message ID returned by the send.</param>
		/// <param name="commandCode">The command code.</param>
		/// <param name="data">The reply data.</param>
		/// <param name="errorCode">The error code (0 = none).</param>
		void OnMessageReceived(int msgId, int commandCode, byte[] data, int errorCode);
	}

	/// <summary>
	/// A device reached through CX-Server.
	/// </summary>
	public interface ICXDBLDevice
	{
		/// <summary>
		/// Sets the device up.
		/// </summary>
		/// <param name="configString">The connection's configuration string.</param>
		/// <param name="receiver">The receiver of the replies.</param>
		void Initialize(string configString, ICXDBLDeviceReceiver receiver);

		/// <summary>Opens the connection.</summary>
		void Open();

		/// <summary>Closes the connection.</summary>
		void Close();

		/// <summary>Releases the device.</summary>
		void Dispose();

		/// <summary>
		/// Sends a command; the reply comes through the receiver.
		/// </summary>
		/// <param name="operation">The operation.</param>
		/// <param name="protocolType">The protocol type.</param>
		/// <param name="address">The address, or null.</param>
		/// <param name="size">The command size.</param>
		/// <param name="data">The data, or null.</param>
		/// <returns>The message ID.</returns>
		int Send(int operation, int protocolType, byte[] address, int size, byte[] data);

		/// <summary>
		/// Sends a raw FINS command; the reply comes through the receiver.
		/// </summary>
		/// <param name="operation">The two command code bytes.</param>
		/// <param name="size">The data size.</param>
		/// <param name="data">The data, or null.</param>
		/// <returns>The message ID.</returns>
		int SendRawFins(byte[] operation, int size, byte[] data);
	}

	/// <summary>
	/// The CX-Server raw device. Without CX-Server it can be set up but not opened.
	/// </summary>
	public class CXDBLRawDeviceClass : ICXDBLDevice
	{
		/// <summary>
		/// HRESULT of a COM class that is not registered (REGDB_E_CLASSNOTREG).
		/// </summary>
		private const int ClassNotRegistered = unchecked((int)0x80040154);

		/// <summary>
		/// The configuration string given to Initialize.
		/// </summary>
		private string configString;

		/// <summary>
		/// The receiver given to Initialize.
		/// </summary>
		private ICXDBLDeviceReceiver receiver;

		/// <summary>
		/// Sets the device up.
		/// </summary>
		/// <param name="configString">The connection's configuration string.</param>
		/// <param name="receiver">The receiver of the replies.</param>
		public void Initialize(string configString, ICXDBLDeviceReceiver receiver)
		{
			this.configString = configString;
			this.receiver = receiver;
		}

		/// <summary>
		/// Opens the connection: fails, as CX-Server is not installed.
		/// </summary>
		public void Open()
		{
			throw NotInstalled();
		}

		/// <summary>
		/// Closes the connection; nothing is open.
		/// </summary>
		public void Close()
		{
		}

		/// <summary>
		/// Releases the device.
		/// </summary>
		public void Dispose()
		{
			this.receiver = null;
		}

		/// <summary>
		/// Sends a command: fails, as the device was never opened.
		/// </summary>
		/// <param name="operation">The operation.</param>
		/// <param name="protocolType">The protocol type.</param>
		/// <param name="address">The address, or null.</param>
		/// <param name="size">The command size.</param>
		/// <param name="data">The data, or null.</param>
		/// <returns>Never returns.</returns>
		public int Send(int operation, int protocolType, byte[] address, int size, byte[] data)
		{
			throw NotInstalled();
		}

		/// <summary>
		/// Sends a raw FINS command: fails, as the device was never opened.
		/// </summary>
		/// <param name="operation">The two command code bytes.</param>
		/// <param name="size">The data size.</param>
		/// <param name="data">The data, or null.</param>
		/// <returns>Never returns.</returns>
		public int SendRawFins(byte[] operation, int size, byte[] data)
		{
			throw NotInstalled();
		}

		/// <summary>
		/// Makes the error of a missing COM server.
		/// </summary>
		/// <returns>The exception.</returns>
		private static COMException NotInstalled()
		{
			return new COMException("CX-Server is not installed: the CXDBL raw device COM class is not registered.", ClassNotRegistered);
		}
	}
}
