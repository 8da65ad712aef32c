// Stand-in for a drive: answers the program's FINS-over-UDP frames (FINS extended commands carrying
// EtherCAT CoE SDO reads and writes, as TJ2SocketCommProvider sends them) on a loopback address,
// keeping written values in memory and recording data traces from them, and running a servo's auto-tuning trials and FFT
// (Tuning.cs). It is no drive: it runs no motor and raises no alarms of its own; an alarm it is given (4001:00) goes into
// its alarm history when it is cleared, and a trip it is given (the object of role SERROR1) is cleared by the reset
// (the object of role RESET_ALARMS written non-zero).
namespace DriveStandIn
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Linq;
	using System.Net;
	using System.Net.Sockets;
	using System.Text;
	using System.Threading;
	using Mono.Data.Sqlite;

	public static class Program
	{
		/// <summary>
		/// Usage: DriveStandIn catalog.db model [port] [firmware]
		/// Answers on 127.0.0.1 (port 9600 by default) as the catalog's drive of that model until it is killed.
		/// </summary>
		public static int Main(string[] args)
		{
			if (args.Length < 2)
			{
				Console.Error.WriteLine("usage: DriveStandIn catalog.db model [port] [firmware]");
				return 2;
			}

			var drive = Drive.FromCatalog(args[0], args[1], args.Length > 3 ? args[3] : null);
			int port = args.Length > 2 ? int.Parse(args[2], CultureInfo.InvariantCulture) : 9600;
			// The drive's USB port on 127.0.0.1 at DRIVE_USB_PORT, when it names one: Modbus for the MX2, G commands
			// for a servo.
			int usbPort;
			UsbServer usb = int.TryParse(Environment.GetEnvironmentVariable("DRIVE_USB_PORT"), NumberStyles.None, CultureInfo.InvariantCulture, out usbPort)
				? new UsbServer(drive, usbPort, drive.Model.StartsWith("3G3MX2", StringComparison.Ordinal) ? (Func<byte[], byte[]>)drive.AnswerModbus : drive.AnswerGCommand)
				: null;
			using (usb)
			using (var server = new Server(drive, port))
			{
				Console.WriteLine("Drive stand-in {0} (firmware {1}) on 127.0.0.1:{2}", drive.Model, drive.Firmware, server.Port);
				Thread.Sleep(Timeout.Infinite);
			}

			return 0;
		}
	}

	/// <summary>
	/// Answers one drive's frames on a loopback UDP port, on a thread of its own.
	/// </summary>
	public sealed class Server : IDisposable
	{
		private readonly UdpClient socket;
		private readonly Thread thread;

		/// <param name="port">The port to listen at; 0 takes a free one.</param>
		public Server(Drive drive, int port)
		{
			this.Drive = drive;
			this.socket = new UdpClient(new IPEndPoint(IPAddress.Loopback, port));
			this.Port = ((IPEndPoint)this.socket.Client.LocalEndPoint).Port;
			this.thread = new Thread(this.Run) { IsBackground = true, Name = "DriveStandIn" };
			this.thread.Start();
		}

		public Drive Drive { get; private set; }

		public int Port { get; private set; }

		public void Dispose()
		{
			this.socket.Close();
		}

		private void Run()
		{
			try
			{
				while (true)
				{
					var from = new IPEndPoint(IPAddress.Any, 0);
					byte[] request = this.socket.Receive(ref from);
					byte[] reply;
					lock (this.Drive)
					{
						reply = this.Drive.Answer(request);
					}

					if (reply != null)
					{
						this.socket.Send(reply, reply.Length, from);
					}
				}
			}
			catch (ObjectDisposedException)
			{
			}
			catch (SocketException)
			{
			}
		}
	}

	/// <summary>
	/// The frames and the object dictionary of the stand-in drive.
	/// </summary>
	public partial class Drive
	{
		public const int FinsCodeOffset = 10;
		public const int EcatOffset = 15;
		public const int DataOffset = 31;
		public const int ModelFieldLength = 24;

		// FINS command codes, as 037 FinsCommand.2.cs gives them.
		public const ushort DeviceModelRead = 0x3405;
		public const ushort ExplicitMessage = 0x2830;
		public const ushort ClearError = 0x2110;
		public const ushort DeviceStateRead = 0x0601;

		// Trace objects (complete access): the signals of the four channels (4306:01), the start (4305:01),
		// the choice of block to read (430A:01) and that block (420B:01).
		public const int TraceSignals = 0x430601;
		public const int TraceStart = 0x430501;
		public const int TraceBlockChoice = 0x430A01;
		public const int TraceBlock = 0x420B01;
		public const int TracePoints = 1024;
		public const int TraceBlockPoints = 64;

		// Alarm history (the diagnosis history object): the subindex of the newest message (10F3:02) and, from 10F3:06,
		// the 14 messages of 16 bytes (complete access), whose first byte is the alarm code.
		public const int AlarmStatus = 0x400100;
		public const int NewestMessage = 0x10F302;
		public const int Messages = 0x10F306;
		public const int FirstMessage = 6;
		public const int MessageCount = 14;

		// The alarm information: the hours since power-on of each alarm in the history (two bytes each, newest first), the
		// life information (80 bytes, the first four the power-on hours) and the incidental information (80 bytes, the first
		// two the motor speed), both as at the last alarm cleared.
		public const int OccurrenceTimes = 0x4F2001;
		public const int LifeInfo = 0x4F2101;
		public const int IncidentalInfo = 0x4F2201;

		// The object each trace signal samples: 0 the motor speed, 4 the torque command.
		private static readonly Dictionary<byte, int> TraceSources = new Dictionary<byte, int> { { 0, 0x606C00 }, { 4, 0x607700 } };

		private readonly Dictionary<int, byte[]> objects = new Dictionary<int, byte[]>();

		// The role of each catalog parameter's object.
		private readonly Dictionary<int, string> objectRoles = new Dictionary<int, string>();
		private readonly byte[][] trace = { new byte[2 * TracePoints], new byte[2 * TracePoints], new byte[2 * TracePoints], new byte[2 * TracePoints] };
		private readonly string[] identity;
		private readonly DateTime powerOn = DateTime.UtcNow;

		public Drive(string model, string firmware, string motorName, string motorNumber)
		{
			this.Model = model;
			this.Firmware = firmware;
			this.identity = new[] { model, firmware, motorName, motorNumber };
			this.objects[Key(0x1008, 0)] = Encoding.ASCII.GetBytes(model);
			this.objects[Key(0x100A, 0)] = Encoding.ASCII.GetBytes(firmware);
			this.objects[Messages] = new byte[16 * MessageCount];
			this.objects[OccurrenceTimes] = new byte[0];
			this.objects[LifeInfo] = new byte[80];
			this.objects[IncidentalInfo] = new byte[80];
		}

		public string Model { get; private set; }

		public string Firmware { get; private set; }

		/// <summary>
		/// The drive of the catalog with this model name, its objects holding the parameters' defaults. The
		/// firmware it reports is the catalog's first one for the model (its number), unless one is given.
		/// </summary>
		public static Drive FromCatalog(string databasePath, string model, string firmware)
		{
			using (var connection = new SqliteConnection("Data Source=" + databasePath + ";Read Only=True"))
			{
				connection.Open();
				var command = connection.CreateCommand();
				command.CommandText = "SELECT f.FirmwareNumber FROM Models m JOIN Firmwares f ON f.DeviceModelID = m.DeviceModelID WHERE m.ModelName = @model ORDER BY f.FirmwareNumber";
				command.Parameters.AddWithValue("@model", model);
				object number = command.ExecuteScalar();
				if (number == null)
				{
					throw new ArgumentException("The catalog has no drive " + model, "model");
				}

				var drive = new Drive(model, firmware ?? Convert.ToInt64(number, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture), string.Empty, string.Empty);
				command.CommandText = "SELECT p.DVNetAddress, p.DefaultCM0, p.Precision, p.ParameterRole, p.Mask FROM Models m JOIN Firmwares f ON f.DeviceModelID = m.DeviceModelID JOIN DeviceVariations v ON v.VariationGroupID = f.VariationGroupID AND v.FirmwareNumber = f.FirmwareNumber JOIN Parameters p ON p.ParameterGroupID = v.ParameterGroupID WHERE m.ModelName = @model AND f.FirmwareNumber = @firmware";
				command.Parameters.AddWithValue("@firmware", number);
				using (var reader = command.ExecuteReader())
				{
					while (reader.Read())
					{
						// The widths of the tuning values (role AUTOTUNESTATUSn; two hex digits a byte, at least two bytes).
						int status;
						string role = reader.GetString(3);
						if (role.StartsWith("AUTOTUNESTATUS", StringComparison.Ordinal) && int.TryParse(role.Substring(14), NumberStyles.None, CultureInfo.InvariantCulture, out status) && status < drive.tuneWidths.Length)
						{
							drive.tuneWidths[status] = Math.Max(4, reader.GetString(4).Length) / 2;
						}

						string address = reader.GetString(0);
						double value;
						if (address.Length != 8)
						{
							continue;
						}

						// IIIISSxx: index, subindex and the program's flags.
						int key = (int)(long.Parse(address, NumberStyles.HexNumber, CultureInfo.InvariantCulture) >> 8);
						drive.objectRoles[key] = role;
						if (!double.TryParse(reader.GetString(1), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
						{
							continue;
						}

						drive.objects[key] = BitConverter.GetBytes((int)Math.Round(value * Math.Pow(10, Convert.ToInt32(reader.GetValue(2), CultureInfo.InvariantCulture))));
					}
				}

				drive.LoadRegisters(command);
				return drive;
			}
		}

		/// <summary>
		/// Values the program wrote or reads, by index and subindex.
		/// </summary>
		public IDictionary<int, byte[]> Objects
		{
			get { return this.objects; }
		}

		public static int Key(int index, int subIndex)
		{
			return (index << 8) | subIndex;
		}

		/// <summary>
		/// Builds the reply to one request frame, or null for a frame that is no FINS command.
		/// </summary>
		public byte[] Answer(byte[] request)
		{
			if (request.Length < 12)
			{
				return null;
			}

			var reply = new List<byte>(request.Length);
			// Response header: ICF C0, destination and source swapped, the same SID and code.
			reply.AddRange(new byte[] { 0xC0, 0x00, 0x02, request[6], request[7], request[8], request[3], request[4], request[5], request[9] });
			reply.Add(request[FinsCodeOffset]);
			reply.Add(request[FinsCodeOffset + 1]);
			reply.AddRange(new byte[] { 0x00, 0x00 });

			ushort code = (ushort)((request[FinsCodeOffset] << 8) | request[FinsCodeOffset + 1]);
			if (request.Length > DataOffset && request[EcatOffset] == 0x56 && request[EcatOffset + 1] == 0x78)
			{
				this.AnswerSdo(request, reply);
			}
			else if (code == DeviceModelRead)
			{
				Pad(reply, 17);
				foreach (string field in this.identity)
				{
					reply.AddRange(Encoding.ASCII.GetBytes(field.PadRight(ModelFieldLength).Substring(0, ModelFieldLength)));
				}
			}
			else if (code == DeviceStateRead)
			{
				reply.Add(0x00);
			}
			else if (code == ClearError)
			{
				this.RecordAlarm();
				this.objects[AlarmStatus] = new byte[2];
			}

			return reply.ToArray();
		}

		private void AnswerSdo(byte[] request, List<byte> reply)
		{
			byte control = request[EcatOffset + 12];
			int key = Key(request[EcatOffset + 13] | (request[EcatOffset + 14] << 8), request[EcatOffset + 15]);
			bool read = control == 0x40 || control == 0x50 || control == 0x5B;
			Pad(reply, DataOffset);
			if (read)
			{
				byte[] value;
				bool held = this.objects.TryGetValue(key, out value);
				if (control == 0x5B)
				{
					// Complete access: the size of the whole object, then the object.
					value = held ? value : new byte[0];
					reply.AddRange(BitConverter.GetBytes(value.Length));
				}

				reply.AddRange(held || control == 0x5B ? value : new byte[4]);
				return;
			}

			// Writes: 1, 2 or 4 bytes after the control byte, or a 4-byte size and the data for
			// complete access.
			int length;
			int start = DataOffset;
			switch (control)
			{
				case 0x2F: length = 1; break;
				case 0x2B: length = 2; break;
				case 0x23: length = 4; break;
				default:
					length = BitConverter.ToInt32(request, DataOffset);
					start += 4;
					break;
			}

			length = Math.Min(length, request.Length - start);
			var data = new byte[length];
			Array.Copy(request, start, data, 0, length);
			this.objects[key] = data;
			string written;
			if (this.objectRoles.TryGetValue(key, out written) && written == "RESET_ALARMS" && data.Any(b => b != 0))
			{
				// The reset written clears the trip (the object of role SERROR1).
				foreach (int trip in this.objectRoles.Where(r => r.Value == "SERROR1").Select(r => r.Key).ToList())
				{
					this.objects[trip] = new byte[2];
				}
			}
			else if (key == TraceStart)
			{
				this.Record();
			}
			else if (key == TuneCommand)
			{
				this.Tune(data);
			}
			else if (key == FftStart)
			{
				this.Excite(data);
			}
			else if (key == FftBlockChoice)
			{
				this.FftBlockRead(data);
			}
			else if (key == TraceBlockChoice && data.Length == 2 && data[0] < TracePoints / TraceBlockPoints && data[1] < this.trace.Length)
			{
				// The block (first byte) of the channel (second byte): the choice, the samples and a status byte 0 (ready).
				var block = new List<byte>(data);
				block.AddRange(new ArraySegment<byte>(this.trace[data[1]], data[0] * 2 * TraceBlockPoints, 2 * TraceBlockPoints));
				block.Add(0x00);
				this.objects[TraceBlock] = block.ToArray();
			}
		}

		/// <summary>
		/// Fills each channel of the trace with the value the object of its signal holds (low word first), as a drive at
		/// rest samples it. The signals are the middle bytes of 4306:01; a signal without an object samples 0.
		/// </summary>
		private void Record()
		{
			byte[] signals;
			this.objects.TryGetValue(TraceSignals, out signals);
			for (int channel = 0; channel < this.trace.Length; channel++)
			{
				int source;
				byte[] value;
				var word = new byte[2];
				if (signals != null && signals.Length > channel + 1 && TraceSources.TryGetValue(signals[channel + 1], out source) && this.objects.TryGetValue(source, out value))
				{
					Array.Copy(value, word, Math.Min(2, value.Length));
				}

				for (int point = 0; point < TracePoints; point++)
				{
					Array.Copy(word, 0, this.trace[channel], 2 * point, 2);
				}
			}
		}

		/// <summary>
		/// Writes the alarm being cleared, if any, into the message after the newest one (the last wraps to the first), with
		/// its time and the information of it.
		/// </summary>
		private void RecordAlarm()
		{
			byte[] alarm, newest;
			if (!this.objects.TryGetValue(AlarmStatus, out alarm) || alarm.Length == 0 || alarm[0] == 0)
			{
				return;
			}

			int slot = this.objects.TryGetValue(NewestMessage, out newest) ? BitConverter.ToInt32(newest, 0) - FirstMessage + 1 : 0;
			slot = slot >= 0 && slot < MessageCount ? slot : 0;
			this.objects[Messages][16 * slot] = alarm[0];
			this.objects[NewestMessage] = BitConverter.GetBytes(FirstMessage + slot);
			int hours = (int)(DateTime.UtcNow - this.powerOn).TotalHours;
			var times = new List<byte>(BitConverter.GetBytes((ushort)hours));
			times.AddRange(new ArraySegment<byte>(this.objects[OccurrenceTimes], 0, Math.Min(this.objects[OccurrenceTimes].Length, 2 * (MessageCount - 1))));
			this.objects[OccurrenceTimes] = times.ToArray();
			Array.Copy(BitConverter.GetBytes(hours), this.objects[LifeInfo], 4);
			byte[] speed;
			Array.Copy(this.objects.TryGetValue(Key(0x606C, 0), out speed) && speed.Length >= 2 ? speed : new byte[2], this.objects[IncidentalInfo], 2);
		}

		private static void Pad(List<byte> reply, int length)
		{
			while (reply.Count < length)
			{
				reply.Add(0x00);
			}
		}
	}
}
