// Stand-in for a drive's USB port that speaks Modbus (the MX2's, as ModbusUsbCommProvider and ModbusUsbCommand frame
// it): each transfer is a three-byte USB header, a Modbus RTU request and its CRC. The drive answers the diagnostic
// echo, the read of holding registers and the write of a single or of multiple registers on its registers, which hold
// the catalog parameters by their Modbus addresses and the drive's model and firmware at the registers the catalog's
// Modbus connection gives for them; any other function gets the Modbus "illegal function" exception. Its alarm
// history (the registers of role ALARMHISTORY) is cleared by the initialization that clears it (INITIALIZATION_RUN
// written 1 while INITIALIZATION_MODE2 holds 1), and its trip (SERROR1) by the reset (RESET_ALARMS written 1).
namespace DriveStandIn
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Linq;
	using System.Text;
	using System.Text.RegularExpressions;
	using Mono.Data.Sqlite;

	public partial class Drive
	{
		public const int UsbHeaderLength = 3;
		public const int CrcLength = 2;

		// Modbus function codes and the exception the drive answers to others.
		public const byte Diagnostics = 0x08;
		public const byte ReadHoldingRegisters = 0x03;
		public const byte WriteSingleRegister = 0x06;
		public const byte WriteMultipleRegisters = 0x10;
		public const byte IllegalFunction = 0x01;
		public const byte IllegalDataValue = 0x03;

		// The registers of the model (ASCII, NUL-padded).
		public const int ModelRegisters = 8;

		private readonly Dictionary<int, byte[]> registers = new Dictionary<int, byte[]>();

		// The role of each catalog parameter's register.
		private readonly Dictionary<int, string> roles = new Dictionary<int, string>();

		/// <summary>
		/// The holding registers by Modbus address: two bytes each, in the order the program sends them (low byte
		/// first). A register never written reads 0.
		/// </summary>
		public IDictionary<int, byte[]> Registers
		{
			get { return this.registers; }
		}

		/// <summary>
		/// Seeds the registers with the defaults of the catalog parameters of the command's model and firmware (its
		/// parameters @model and @firmware), by their Modbus address (Address, four hexadecimal digits). A 32-bit
		/// parameter (a mask of eight digits) holds two registers, its low word first.
		/// </summary>
		public void LoadRegisters(SqliteCommand command)
		{
			command.CommandText = "SELECT p.Address, p.DefaultCM0, p.Precision, p.Mask, p.ParameterRole FROM Models m JOIN Firmwares f ON f.DeviceModelID = m.DeviceModelID JOIN DeviceVariations v ON v.VariationGroupID = f.VariationGroupID AND v.FirmwareNumber = f.FirmwareNumber JOIN Parameters p ON p.ParameterGroupID = v.ParameterGroupID WHERE m.ModelName = @model AND f.FirmwareNumber = @firmware";
			using (var reader = command.ExecuteReader())
			{
				while (reader.Read())
				{
					int address;
					double value;
					if (reader.GetString(0).Length != 4 || !int.TryParse(reader.GetString(0), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out address))
					{
						continue;
					}

					this.roles[address] = reader.GetString(4);
					if (!double.TryParse(reader.GetString(1), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
					{
						continue;
					}

					byte[] bytes = BitConverter.GetBytes((int)Math.Round(value * Math.Pow(10, Convert.ToInt32(reader.GetValue(2), CultureInfo.InvariantCulture))));
					for (int word = 0; word < (reader.GetString(3).Length == 8 ? 2 : 1); word++)
					{
						this.registers[address + word] = new[] { bytes[2 * word], bytes[(2 * word) + 1] };
					}
				}
			}

			// The registers of the model and the firmware (ModelRegister, FirmwareRegister) in the catalog's connection
			// properties: the model name, and the two four-digit halves of the firmware number (41934192 as 4193 and
			// 4192), low byte first as the other registers.
			command.CommandText = "SELECT DeviceCommsProperties FROM Connections WHERE DeviceCommsProperties LIKE '%ModelRegister:%'";
			string properties = command.ExecuteScalar() as string;
			if (properties != null)
			{
				int model = int.Parse(Regex.Match(properties, @"ModelRegister:(\w+)").Groups[1].Value, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
				byte[] name = Encoding.ASCII.GetBytes(this.Model.PadRight(2 * ModelRegisters, '\0').Substring(0, 2 * ModelRegisters));
				for (int i = 0; i < ModelRegisters; i++)
				{
					this.registers[model + i] = new[] { name[2 * i], name[(2 * i) + 1] };
				}

				int firmware = int.Parse(Regex.Match(properties, @"FirmwareRegister:(\w+)").Groups[1].Value, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
				long number = long.Parse(this.Firmware, CultureInfo.InvariantCulture);
				this.registers[firmware] = BitConverter.GetBytes((ushort)(number / 10000));
				this.registers[firmware + 1] = BitConverter.GetBytes((ushort)(number % 10000));
			}
		}

		/// <summary>
		/// Builds the reply to one USB transfer: the same header, the Modbus reply and its CRC; null for a transfer
		/// that is no Modbus request (too short or a wrong CRC), which a drive leaves unanswered.
		/// </summary>
		public byte[] AnswerModbus(byte[] frame)
		{
			if (frame.Length < UsbHeaderLength + 2 + CrcLength)
			{
				return null;
			}

			byte[] request = frame.Skip(UsbHeaderLength).Take(frame.Length - UsbHeaderLength - CrcLength).ToArray();
			if (!Crc(request).SequenceEqual(frame.Skip(frame.Length - CrcLength)))
			{
				return null;
			}

			var reply = new List<byte> { request[0], request[1] };
			int address = request.Length >= 6 ? (request[2] << 8) | request[3] : 0;
			int count = request.Length >= 6 ? (request[4] << 8) | request[5] : 0;
			if (request[1] == Diagnostics)
			{
				// Echo: the sub-function and the data come back as they were sent.
				reply = new List<byte>(request);
			}
			else if (request[1] == ReadHoldingRegisters && request.Length == 6 && 2 * count <= byte.MaxValue)
			{
				reply.Add((byte)(2 * count));
				for (int i = 0; i < count; i++)
				{
					byte[] register;
					reply.AddRange(this.registers.TryGetValue(address + i, out register) ? register : new byte[2]);
				}
			}
			else if (request[1] == WriteMultipleRegisters && request.Length >= 7 && request[6] == 2 * count && request.Length == 7 + (2 * count))
			{
				for (int i = 0; i < count; i++)
				{
					this.registers[address + i] = new[] { request[7 + (2 * i)], request[8 + (2 * i)] };
				}

				reply.AddRange(request.Skip(2).Take(4));
				this.Initialize(address, count);
			}
			else if (request[1] == WriteSingleRegister && request.Length == 6)
			{
				// The reply to a single register's write is the request itself.
				this.registers[address] = new[] { request[4], request[5] };
				reply = new List<byte>(request);
				this.Initialize(address, 1);
			}
			else
			{
				reply[1] |= 0x80;
				reply.Add(request[1] == ReadHoldingRegisters || request[1] == WriteMultipleRegisters || request[1] == WriteSingleRegister ? IllegalDataValue : IllegalFunction);
			}

			var answer = new List<byte>(frame.Take(UsbHeaderLength));
			answer.AddRange(reply);
			answer.AddRange(Crc(reply));
			return answer.ToArray();
		}

		/// <summary>
		/// Runs what was written: INITIALIZATION_RUN 1 with INITIALIZATION_MODE2 1 empties the alarm history, and the
		/// reset (RESET_ALARMS written 1) clears the trip (the register of role SERROR1).
		/// </summary>
		private void Initialize(int first, int count)
		{
			if (Enumerable.Range(first, count).Any(r => this.roles.ContainsKey(r) && this.roles[r] == "RESET_ALARMS") && this.RegisterOf("RESET_ALARMS") == 1)
			{
				foreach (int register in this.roles.Where(r => r.Value == "SERROR1").Select(r => r.Key).ToList())
				{
					this.registers[register] = new byte[2];
				}
			}

			if (this.RegisterOf("INITIALIZATION_RUN") == 1 && this.RegisterOf("INITIALIZATION_MODE2") == 1)
			{
				foreach (int register in this.roles.Where(r => r.Value == "ALARMHISTORY").Select(r => r.Key))
				{
					this.registers[register] = new byte[2];
				}
			}
		}

		/// <summary>
		/// The value of the register of a role (low byte first); -1 for a role no register has.
		/// </summary>
		private int RegisterOf(string role)
		{
			byte[] value;
			int[] found = this.roles.Where(r => r.Value == role).Select(r => r.Key).ToArray();
			return found.Length == 0 ? -1 : this.registers.TryGetValue(found[0], out value) ? BitConverter.ToUInt16(value, 0) : 0;
		}

		/// <summary>
		/// The Modbus RTU CRC-16 (polynomial 0xA001, start 0xFFFF), low byte first.
		/// </summary>
		private static byte[] Crc(IEnumerable<byte> data)
		{
			ushort crc = 0xFFFF;
			foreach (byte value in data)
			{
				crc ^= value;
				for (int bit = 0; bit < 8; bit++)
				{
					crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
				}
			}

			return new[] { (byte)(crc & 0xFF), (byte)(crc >> 8) };
		}
	}
}
