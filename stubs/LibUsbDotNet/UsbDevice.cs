// Stand-in for LibUsbDotNet's device types (UsbDevice, IUsbDevice, endpoint reader and writer). There is no USB
// backend here: the one device the registry lists (see LibUsbRegistry) carries each bulk transfer over loopback TCP
// to the drive stand-in, a frame being a two-byte little-endian length and the bytes of the transfer; a read returns
// the bytes of the frame that answers.
namespace LibUsbDotNet
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Net;
	using System.Net.Sockets;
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

	/// <summary>
	/// The stand-in drive's USB port: one bulk OUT endpoint (0x01) and one bulk IN endpoint (0x81) on interface 0 of
	/// configuration 1, both carried by one loopback TCP connection, opened with the device.
	/// </summary>
	internal sealed class LoopbackUsbDevice : UsbDevice, IUsbDevice
	{
		private readonly List<UsbConfigInfo> configs = new List<UsbConfigInfo>();
		private TcpClient client;

		public LoopbackUsbDevice(int port)
		{
			var usbInterface = new UsbInterfaceInfo();
			foreach (byte endpoint in new byte[] { 0x01, 0x81 })
			{
				var info = new UsbEndpointInfo();
				info.Descriptor.EndpointID = endpoint;
				usbInterface.EndpointInfoList.Add(info);
			}

			var config = new UsbConfigInfo();
			config.InterfaceInfoList.Add(usbInterface);
			this.configs.Add(config);

			try
			{
				this.client = new TcpClient { NoDelay = true };
				this.client.Connect(IPAddress.Loopback, port);
			}
			catch (SocketException)
			{
				// Nothing answers at the port: the device is there but not open.
				this.client = null;
			}
		}

		public override bool IsOpen
		{
			get { return this.client != null; }
		}

		public IList<UsbConfigInfo> Configs
		{
			get { return this.configs; }
		}

		public bool Close()
		{
			if (this.client != null)
			{
				this.client.Close();
				this.client = null;
			}

			return true;
		}

		public bool SetConfiguration(byte config)
		{
			return this.IsOpen && config == 1;
		}

		public bool ClaimInterface(int interfaceID)
		{
			return this.IsOpen && interfaceID == 0;
		}

		public bool ReleaseInterface(int interfaceID)
		{
			return interfaceID == 0;
		}

		public UsbEndpointReader OpenEndpointReader(ReadEndpointID readEndpointID)
		{
			return new Reader(this);
		}

		public UsbEndpointWriter OpenEndpointWriter(WriteEndpointID writeEndpointID)
		{
			return new Writer(this);
		}

		private NetworkStream GetStream(int timeout)
		{
			if (this.client == null)
			{
				throw new IOException("The device is closed.");
			}

			this.client.ReceiveTimeout = timeout;
			this.client.SendTimeout = timeout;
			return this.client.GetStream();
		}

		private sealed class Writer : UsbEndpointWriter
		{
			private readonly LoopbackUsbDevice device;

			public Writer(LoopbackUsbDevice device)
			{
				this.device = device;
			}

			public override ErrorCode Write(byte[] buffer, int timeout, out int transferLength)
			{
				transferLength = 0;
				try
				{
					var frame = new byte[buffer.Length + 2];
					frame[0] = (byte)(buffer.Length & 0xFF);
					frame[1] = (byte)(buffer.Length >> 8);
					buffer.CopyTo(frame, 2);
					this.device.GetStream(timeout).Write(frame, 0, frame.Length);
					transferLength = buffer.Length;
					return ErrorCode.Success;
				}
				catch (IOException)
				{
					return ErrorCode.IoFailed;
				}
			}
		}

		private sealed class Reader : UsbEndpointReader
		{
			private readonly LoopbackUsbDevice device;

			public Reader(LoopbackUsbDevice device)
			{
				this.device = device;
			}

			public override ErrorCode Read(byte[] buffer, int timeout, out int transferLength)
			{
				transferLength = 0;
				try
				{
					NetworkStream stream = this.device.GetStream(timeout);
					byte[] length = ReadExactly(stream, 2);
					byte[] frame = ReadExactly(stream, length[0] | (length[1] << 8));
					transferLength = Math.Min(frame.Length, buffer.Length);
					Array.Copy(frame, buffer, transferLength);
					return ErrorCode.Success;
				}
				catch (IOException)
				{
					return ErrorCode.IoFailed;
				}
			}

			private static byte[] ReadExactly(Stream stream, int count)
			{
				var bytes = new byte[count];
				for (int read = 0, n; read < count; read += n)
				{
					n = stream.Read(bytes, read, count - read);
					if (n == 0)
					{
						throw new IOException("The drive closed its USB port.");
					}
				}

				return bytes;
			}
		}
	}
}
