namespace Comm.Tests
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Net;
	using System.Net.Sockets;
	using System.Text;
	using System.Threading.Tasks;
	using Omron.Common.DataModel;
	using Omron.Drives;
	using Omron.Drives.Comm;
	using Xunit;
	using ProtocolType = Omron.Common.DataModel.ProtocolType;

	/// <summary>
	/// Parameter access through the FINS/UDP EtherCAT chain as the program joins it: CommProviderFactory,
	/// TJ2SocketCommProvider, FinsSocketProvider and FinsSocketManager, against a UDP peer on 127.0.0.1.
	/// </summary>
	public class FinsEthercatChainTests
	{
		private const long Address = 0x30010000; // object 0x3001, subindex 0

		private static readonly byte[] Header = { 0x80, 0x00, 0x07, 0x00, 0x00, 0x00, 0x00, 0xB1, 0x00 };

		[Fact]
		public void ReadAndWriteTravelAsFinsFramesWithSdoBlocks()
		{
			using (var drive = new Peer(Ok(new byte[] { 0x34, 0x12 })))
			using (ICommProvider provider = Open(drive))
			{
				byte[] read = provider.ReadParameter(Address, 2);
				provider.WriteParameter(Address, new byte[] { 0x12, 0x34 });

				Assert.Equal("R88D-KN01H-ECT", provider.VendorModel);
				Assert.Equal(new byte[] { 0x34, 0x12 }, read);

				// Requests: model read, loopback (Open), read, write.
				Assert.Equal(Frame(0x34, 0x05), Masked(drive.Requests[0]));
				Assert.Equal(Sdo(0x40, 0x08, 0x10, 0x00, 0x00, 0x00), Masked(drive.Requests[1]));
				Assert.Equal(Sdo(0x40, 0x01, 0x30, 0x00, 0x00, 0x00), Masked(drive.Requests[2]));
				Assert.Equal(Sdo(0x2B, 0x01, 0x30, 0x00, 0x34, 0x12), Masked(drive.Requests[3]));
			}
		}

		[Fact]
		public void EthercatStatusInTheEndCodeFailsTheRead()
		{
			// Length 35 is a 15-byte frame plus the 20-byte SDO block. Index 27 holds the control
			// byte and index 29 the object's high byte, so only the read of object 0x30xx gets end
			// code 1. The loopback read of 0x1008 during Open still succeeds.
			using (var drive = new Peer(request => request.Length == 35 && request[27] == 0x40 && request[29] == 0x30 ? Reply(request, 0x01, 31) : Ok(null)(request)))
			using (ICommProvider provider = Open(drive))
			{
				var ex = Assert.Throws<OptionBoardException>(() => provider.ReadParameter(Address, 2));
				Assert.Contains("Request Failure", ex.Message);
			}
		}

		[Fact]
		public void DestinationNodeErrorOnOpenMeansNoDrive()
		{
			// A 14-byte reply is the header alone, carrying only the end code.
			using (var drive = new Peer(request => Reply(request, 0x0201, 14)))
			using (ICommProvider provider = CommProviderFactory.Instance.Create(new Connection(drive.Port), null))
			{
				Assert.Throws<DriveNotFoundException>(() => provider.Open());
			}
		}

		[Fact]
		public void EndCodeWithTheRelayErrorBitIsReportedAsAConnectionError()
		{
			// Bit 15 of the end code flags a network relay error (here 0x8101, relayed local node not in network).
			using (var drive = new Peer(request => Reply(request, 0x8101, 14)))
			using (ICommProvider provider = CommProviderFactory.Instance.Create(new Connection(drive.Port), null))
			{
				var ex = Assert.ThrowsAny<ConnectionErrorException>(() => provider.Open());
				Assert.Contains("8101", ex.Message);
			}
		}

		private static ICommProvider Open(Peer drive)
		{
			ICommProvider provider = CommProviderFactory.Instance.Create(new Connection(drive.Port), null);
			// Open sends the model read and the loopback, so in these tests Requests[2] is always
			// the first call the test makes.
			Assert.True(provider.Open());
			return provider;
		}

		/// <summary>
		/// A drive that answers every request with end code 0: the model for the model read, else the data after the 31-byte header.
		/// </summary>
		private static Func<byte[], byte[]> Ok(byte[] data)
		{
			return request =>
			{
				// Fifteen bytes is a bare frame with no SDO block, which here is only the model
				// read.
				if (request.Length == 15)
				{
					// Four fields, each padded to 24 characters, give 96 ASCII bytes after a
					// 17-byte reply header. VendorModel must come back as the first field without
					// its padding.
					string model = string.Concat(new[] { "R88D-KN01H-ECT", "0100", "R88M-K10030H", "12345" }.Select(s => s.PadRight(24)));
					return Reply(request, 0, 17).Concat(Encoding.ASCII.GetBytes(model)).ToArray();
				}

				// Only requests whose control byte is 0x40 get the data appended; the write, with
				// 0x2B, gets the bare 31-byte header.
				return Reply(request, 0, 31).Concat(request[27] == 0x40 && data != null ? data : new byte[0]).ToArray();
			};
		}

		/// <summary>
		/// Bytes 9 to 11 are echoed from the request so that the reply matches it. The end code is
		/// stored high byte first: 0x8101 puts 0x81 in byte 12 and 0x01 in byte 13.
		/// </summary>
		private static byte[] Reply(byte[] request, int endCode, int length)
		{
			var reply = new byte[length];
			reply[0] = 0xC0;
			reply[2] = 0x02;
			reply[9] = request[9];
			reply[10] = request[10];
			reply[11] = request[11];
			reply[12] = (byte)(endCode >> 8);
			reply[13] = (byte)endCode;
			return reply;
		}

		private static byte[] Frame(byte code, byte subCode)
		{
			// Index 9 stays 0 because Masked clears the request's message number there before the
			// comparison.
			return Header.Concat(new byte[] { 0x00, code, subCode, 0x00, 0x00, 0x01 }).ToArray();
		}

		private static byte[] Sdo(byte control, byte indexLow, byte indexHigh, byte subIndex, byte data0, byte data1)
		{
			return Frame(0x28, 0x30).Concat(new byte[]
			{
				0x56, 0x78, 0x00, 0x00, 0x00, 0x00, 0x03, 0x00, 0x00, 0x0A, 0x00, 0x20,
				control, indexLow, indexHigh, subIndex, data0, data1, 0x00, 0x00
			}).ToArray();
		}

		/// <summary>
		/// The request with its message number (byte 9) cleared.
		/// </summary>
		private static byte[] Masked(byte[] request)
		{
			// The request is cloned so that the recorded bytes in Requests stay unchanged.
			byte[] copy = (byte[])request.Clone();
			copy[9] = 0;
			return copy;
		}

		private sealed class Peer : IDisposable
		{
			/// <summary>
			/// Port 0 lets the system choose a free port, which Port reads back for the connection
			/// string.
			/// </summary>
			private readonly UdpClient socket = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));

			public Peer(Func<byte[], byte[]> answer)
			{
				this.Requests = new List<byte[]>();
				// The loop runs until Dispose closes the socket; Receive then throws one of the
				// two exceptions caught below, which ends the task quietly.
				Task.Run(() =>
				{
					try
					{
						while (true)
						{
							var from = new IPEndPoint(IPAddress.Any, 0);
							byte[] request = this.socket.Receive(ref from);
							lock (this.Requests)
							{
								this.Requests.Add(request);
							}

							byte[] reply = answer(request);
							this.socket.Send(reply, reply.Length, from);
						}
					}
					catch (ObjectDisposedException)
					{
					}
					catch (SocketException)
					{
					}
				});
			}

			public List<byte[]> Requests { get; private set; }

			public int Port
			{
				get { return ((IPEndPoint)this.socket.Client.LocalEndPoint).Port; }
			}

			public void Dispose()
			{
				this.socket.Close();
			}
		}

		private sealed class Connection : ICADeviceConnection
		{
			public Connection(int port)
			{
				// The connection string points the chain at the peer's local port on 127.0.0.1.
				this.ConfigString = "[ADDRESS]SUNIT:1;MUNIT:0;DA2:0;IPADDR:127.0.0.1;[DRVR]PORT:" + port + ";";
			}

			public int Id { get { return 1; } }

			public string Caption { get { return "G5 over EtherCAT"; } }

			public string ConfigString { get; set; }

			public string GatewayConfigString { get; set; }

			public string VendorName { get { return string.Empty; } }

			public ProtocolType Type { get { return ProtocolType.EtherCat_Tcp_MPI; } }

			public string BoardName { get { return "None"; } }

			public DeviceStateType ConnectionMode { get { return DeviceStateType.Offline; } }

			public ICADeviceFirmware Firmware { get { return new Catalog(); } }

			public int Address { get; set; }

			public Dictionary<string, object> Properties { get { return new Dictionary<string, object>(); } }
		}

		/// <summary>
		/// Firmware, model and family of the drive, as far as error messages name them.
		/// </summary>
		private sealed class Catalog : ICADeviceFirmware, ICADeviceModel, ICADeviceFamily
		{
			public string Caption { get { return "R88D-KN"; } }

			public int Version { get { return 0x0100; } }

			public int CaseNumber { get { return 0; } }

			public int CaseVersion { get { return 0; } }

			public bool IsStandard { get { return true; } }

			public bool FirmwareDegraded { get { return false; } }

			public ICADeviceModel Model { get { return this; } }

			public ICollection<ICADeviceConnection> Connections { get { return null; } }

			public string Name { get { return "R88D-KN01H-ECT"; } }

			public ICADeviceFamily Family { get { return this; } }

			public ICollection<ICADeviceFirmware> Firmwares { get { return null; } }

			public string Code { get { return "R88D-KN"; } }

			public string Series { get { return "G5"; } }

			public ICADeviceType Type { get { return null; } }

			public ICollection<ICADeviceModel> Models { get { return null; } }

			public ICollection<ICADeviceSetting> Settings { get { return null; } }
		}
	}
}
