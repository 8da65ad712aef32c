// Stand-in for a drive's USB port: the USB stand-ins of the program (stubs/LibUsbDotNet, stubs/HUsbd) carry each
// transfer over loopback TCP to this listener, a frame being a two-byte little-endian length and the bytes of the
// transfer. Each frame the program writes is answered by one frame, built by the drive's handler for the protocol
// its USB port speaks.
namespace DriveStandIn
{
	using System;
	using System.IO;
	using System.Net;
	using System.Net.Sockets;
	using System.Threading;

	/// <summary>
	/// Answers the USB transfers of one drive on a loopback TCP port, on a thread of its own.
	/// </summary>
	public sealed class UsbServer : IDisposable
	{
		private readonly TcpListener listener;
		private readonly Func<byte[], byte[]> answer;
		private readonly object drive;

		/// <param name="drive">The drive whose state the handler changes; frames are answered under its lock.</param>
		/// <param name="port">The port to listen at; 0 takes a free one.</param>
		/// <param name="answer">Builds the reply to one transfer, or null for none.</param>
		public UsbServer(Drive drive, int port, Func<byte[], byte[]> answer)
		{
			this.drive = drive;
			this.answer = answer;
			this.listener = new TcpListener(IPAddress.Loopback, port);
			this.listener.Start();
			this.Port = ((IPEndPoint)this.listener.LocalEndpoint).Port;
			new Thread(this.Run) { IsBackground = true, Name = "DriveStandIn USB" }.Start();
		}

		public int Port { get; private set; }

		/// <summary>
		/// Writes one frame: its length, then its bytes.
		/// </summary>
		public static void WriteFrame(Stream stream, byte[] frame)
		{
			var bytes = new byte[frame.Length + 2];
			bytes[0] = (byte)(frame.Length & 0xFF);
			bytes[1] = (byte)(frame.Length >> 8);
			frame.CopyTo(bytes, 2);
			stream.Write(bytes, 0, bytes.Length);
		}

		/// <summary>
		/// Reads one frame, or null when the peer has closed the connection.
		/// </summary>
		public static byte[] ReadFrame(Stream stream)
		{
			byte[] length = ReadExactly(stream, 2);
			return length == null ? null : ReadExactly(stream, length[0] | (length[1] << 8));
		}

		public void Dispose()
		{
			this.listener.Stop();
		}

		private static byte[] ReadExactly(Stream stream, int count)
		{
			var buffer = new byte[count];
			for (int read = 0, n; read < count; read += n)
			{
				n = stream.Read(buffer, read, count - read);
				if (n == 0)
				{
					return null;
				}
			}

			return buffer;
		}

		private void Run()
		{
			try
			{
				while (true)
				{
					TcpClient client = this.listener.AcceptTcpClient();
					new Thread(() => this.Serve(client)) { IsBackground = true, Name = "DriveStandIn USB client" }.Start();
				}
			}
			catch (ObjectDisposedException)
			{
			}
			catch (SocketException)
			{
			}
		}

		private void Serve(TcpClient client)
		{
			client.NoDelay = true;
			using (client)
			using (NetworkStream stream = client.GetStream())
			{
				try
				{
					byte[] request;
					while ((request = ReadFrame(stream)) != null)
					{
						byte[] reply;
						lock (this.drive)
						{
							reply = this.answer(request);
						}

						if (reply != null)
						{
							WriteFrame(stream, reply);
						}
					}
				}
				catch (IOException)
				{
				}
			}
		}
	}
}
