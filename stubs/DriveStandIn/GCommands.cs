// Stand-in for a G5 servo drive's own USB port, which speaks G commands: the frames the program's direct link sends
// (032 GCommProvider and GCommG5LProvider, 037 GCommand and GainSettingCommandHelper) through 033 UsbManager and
// stubs/LibUsbDotNet to UsbServer. A request is [length, axis, code, data...]; the reply is [length, axis, code,
// data..., status], the status 0 when the command was done, else bit 7 with the error bits that 034 GErrorManager and
// OnlineMotorSetupErrorHelper read. Parameter Pn abc (drive address 0abc) is the object 3abc:00, little-endian.
// The online motor setup of a linear motor: gain operations that run for a while and answer the polls with their
// state, an excitation of the motor winding (a binary voltage sequence) whose current an R-L winding with the drive's
// motor data draws, and the transfer of those samples for the gain calculation. It runs no motor.
namespace DriveStandIn
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Linq;
	using System.Text;
	using System.Text.RegularExpressions;

	public partial class Drive
	{
		// The drive's axis number (SUNIT of the catalog's connection).
		public const byte Axis = 1;

		// G command codes (037 GCommand.GCommandCode).
		public const byte GLoopback = 0x00, GReadParameter = 0x07, GReadAlarm = 0x09, GFirmwareVersion = 0x10,
			GWriteParameter = 0x17, GWriteEeprom = 0x27, GClearAlarm = 0x49, GExecuteFft = 0x4A, GDeviceModel = 0x50,
			GGainSetting = 0x53, GFftTransfer = 0x5A, GMotorName = 0x60, GExecutionRight = 0x71, GMotorNumber = 0xB0,
			GBatchMonitor = 0xF2;

		// Status bytes: done, data error, command error, busy; of the FFT: no data measured, no such block.
		public const byte GDone = 0x00, GDataError = 0xC0, GCommandError = 0xA0, GBusy = 0x81, GNoData = 0x82,
			GNoBlock = 0x88;

		// Gain operation modes (041 GainOperationHelper.GainSettingMode) and the states the polls read (data byte 2).
		public const byte ModeInitialize = 0, ModeSetGain = 1, ModeSetFbAndCs = 2, ModeLock = 4;
		public const byte GainRunning = 1, GainFinished = 2, GainFailed = 3;
		public const byte InitDone = 0, Initializing = 1, InitUpdatingMode = 2;

		// The FFT memory: 4096 samples of 83.3 us, sent in 64 blocks of 128 bytes.
		public const int FftSamples = 4096, FftBlocks = 64, FftBlockBytes = 128;
		public const double FftSampleTime = 8.33E-05;

		// Batch monitor: eight 32-bit values; the fifth is the main circuit (P-N) voltage in volts.
		public const int MonitorSlots = 8, PnVoltageSlot = 4;

		// The excitation: voltage command levels of +-30 (1666 is the P-N voltage), each held for 8 samples.
		public const int ExcitationLevel = 30, ExcitationHold = 8, VoltageFullScale = 1666;

		// The current samples: 2000 is the peak of the rated current (Pn906).
		public const int CurrentFullScale = 2000;

		private static readonly TimeSpan OperationTime = TimeSpan.FromMilliseconds(200);

		private int gainMode = -1;
		private byte gainState;
		private byte gainOutcome;
		private DateTime gainStart;
		private short[] measured;
		private bool fftReady;

		/// <summary>
		/// The main circuit voltage of the drive's voltage class (the letter after the capacity: L 100 V, H 200 V,
		/// F 400 V), rectified.
		/// </summary>
		public int PnVoltage
		{
			get
			{
				Match voltage = Regex.Match(this.Model, @"R88D-K[NT]\d+(?<v>[LHF])");
				string code = voltage.Success ? voltage.Groups["v"].Value : "H";
				return code == "L" ? 141 : code == "F" ? 566 : 282;
			}
		}

		/// <summary>
		/// Builds the reply to one G command frame, which carries the drive's axis number (1) whatever axis the
		/// frame names: the program tells a drive of another axis by it.
		/// </summary>
		public byte[] AnswerGCommand(byte[] frame)
		{
			if (frame.Length < 3)
			{
				return null;
			}

			byte[] data = frame.Skip(3).ToArray();
			byte status = GDone;
			byte[] reply = new byte[0];
			switch (frame[2])
			{
				case GLoopback:
				case GExecutionRight:
				case GWriteEeprom:
					break;
				case GDeviceModel:
					reply = Encoding.ASCII.GetBytes(this.identity[0]);
					break;
				case GFirmwareVersion:
					// The four digits of the firmware number, two a byte (4112 as 41 12), as the program reads them.
					int firmware;
					int.TryParse(this.identity[1], NumberStyles.HexNumber, CultureInfo.InvariantCulture, out firmware);
					reply = new[] { (byte)(firmware >> 8), (byte)firmware };
					break;
				case GMotorName:
					reply = Encoding.ASCII.GetBytes(this.identity[2].PadRight(12, '\0'));
					break;
				case GMotorNumber:
					reply = new byte[4];
					break;
				case GReadParameter:
				case GWriteParameter:
					status = this.AnswerParameter(frame[2] == GWriteParameter, data, out reply);
					break;
				case GReadAlarm:
					reply = this.Word(Key(0x4001, 0));
					break;
				case GClearAlarm:
					this.objects[Key(0x4001, 0)] = new byte[2];
					break;
				case GBatchMonitor:
					reply = new byte[4 * MonitorSlots];
					BitConverter.GetBytes(this.PnVoltage).CopyTo(reply, 4 * PnVoltageSlot);
					break;
				case GGainSetting:
					status = this.AnswerGainSetting(data, out reply);
					break;
				case GExecuteFft:
					// The FFT works on the samples the last excitation measured.
					this.fftReady = this.measured != null;
					status = this.fftReady ? GDone : GNoData;
					break;
				case GFftTransfer:
					status = this.AnswerFftTransfer(data, out reply);
					break;
				default:
					status = GCommandError;
					break;
			}

			var answer = new List<byte> { (byte)(reply.Length + 1), Axis, frame[2] };
			answer.AddRange(reply);
			answer.Add(status);
			return answer.ToArray();
		}

		/// <summary>
		/// Reads or writes a parameter: the address (high byte first), then for a write four value bytes (low first).
		/// </summary>
		private byte AnswerParameter(bool write, byte[] data, out byte[] reply)
		{
			reply = new byte[0];
			int address = data.Length >= 2 ? (data[0] << 8) | data[1] : -1;
			if (address < 0 || address >= 0x1000 || (write && data.Length < 6))
			{
				return GDataError;
			}

			int key = Key(0x3000 | address, 0);
			if (write)
			{
				var value = new byte[4];
				Array.Copy(data, 2, value, 0, Math.Min(4, data.Length - 2));
				this.objects[key] = value;
				return GDone;
			}

			if (!this.objects.ContainsKey(key))
			{
				return GDataError;
			}

			reply = new byte[4];
			Array.Copy(this.objects[key], reply, Math.Min(4, this.objects[key].Length));
			return GDone;
		}

		/// <summary>
		/// A gain operation: the first request of a mode starts it, the same request again polls it. Its reply is the
		/// request's layout with the state in data byte 2 and, for the excitation, its offset in bytes 4-5 (0: it
		/// switches between -30 and +30). Initialize stops what runs and answers initializing, then mode updating,
		/// then done; another operation runs a while and then answers finished, or failed when the drive has no motor
		/// data (rated current Pn906, inductance Pn908, resistance Pn909). A request of another mode while one runs is
		/// refused as busy.
		/// </summary>
		private byte AnswerGainSetting(byte[] data, out byte[] reply)
		{
			reply = new byte[14];
			byte mode = data.Length > 0 ? data[0] : ModeInitialize;
			reply[0] = mode;
			if (mode == ModeInitialize)
			{
				if (this.gainMode != ModeInitialize)
				{
					this.gainMode = ModeInitialize;
					this.gainState = Initializing;
				}
				else
				{
					this.gainState = this.gainState == Initializing ? InitUpdatingMode : InitDone;
				}

				reply[2] = this.gainState;
				if (this.gainState == InitDone)
				{
					this.gainMode = -1;
				}

				return GDone;
			}

			if (mode != ModeSetGain && mode != ModeSetFbAndCs && mode != ModeLock)
			{
				return GDataError;
			}

			bool running = this.gainMode > ModeInitialize && this.gainState == GainRunning;
			if (running && this.gainMode != mode)
			{
				return GBusy;
			}

			if (!running)
			{
				this.gainMode = mode;
				this.gainState = GainRunning;
				this.gainStart = DateTime.UtcNow;
				this.gainOutcome = this.HasMotorData() ? GainFinished : GainFailed;
				if (mode == ModeSetGain && this.gainOutcome == GainFinished)
				{
					this.measured = this.Excite();
					this.fftReady = false;
				}
			}
			else if (DateTime.UtcNow - this.gainStart >= OperationTime)
			{
				this.gainState = this.gainOutcome;
				this.gainMode = -1;
				reply[2] = this.gainState;
				return GDone;
			}

			reply[2] = GainRunning;
			return GDone;
		}

		/// <summary>
		/// One block of the FFT memory: its number, 128 bytes of samples (low byte first) and the transfer state 0.
		/// </summary>
		private byte AnswerFftTransfer(byte[] data, out byte[] reply)
		{
			reply = new byte[0];
			if (!this.fftReady)
			{
				return GNoData;
			}

			if (data.Length < 1 || data[0] >= FftBlocks)
			{
				return GNoBlock;
			}

			reply = new byte[FftBlockBytes + 2];
			reply[0] = data[0];
			for (int i = 0; i < FftBlockBytes / 2; i++)
			{
				BitConverter.GetBytes(this.measured[(data[0] * FftBlockBytes / 2) + i]).CopyTo(reply, 1 + (2 * i));
			}

			return GDone;
		}

		private bool HasMotorData()
		{
			return this.Parameter(0x906) > 0 && this.Parameter(0x908) > 0 && this.Parameter(0x909) > 0;
		}

		/// <summary>
		/// Excites the winding: the voltage switches between -30 and +30 command units (1666 the P-N voltage) after
		/// a pseudo-random sequence, and the current of a winding of inductance Pn908 (0.01 mH) and resistance Pn909
		/// (0.01 ohm) follows it one sample later. The sequence repeats every 4096 samples, and the samples are those
		/// of its second run, when the current has settled. Each sample is the current (2000 the peak of the rated
		/// current Pn906, 0.1 A) shifted left by one, bit 0 the state of the voltage.
		/// </summary>
		private short[] Excite()
		{
			double inductance = this.Parameter(0x908) / 100000.0;
			double resistance = this.Parameter(0x909) / 100.0;
			double ratedPeak = this.Parameter(0x906) / 10.0 * Math.Sqrt(2.0);
			double decay = Math.Exp(-FftSampleTime * resistance / inductance);

			// A 9-bit maximal-length shift register (x^9 + x^5 + 1) gives the states of the voltage.
			var states = new bool[FftSamples];
			int register = 0x1FF;
			for (int i = 0; i < FftSamples; i++)
			{
				if (i % ExcitationHold == 0)
				{
					register = ((register << 1) | (((register >> 8) ^ (register >> 4)) & 1)) & 0x1FF;
				}

				states[i] = (register & 1) != 0;
			}

			var samples = new short[FftSamples];
			double current = 0;
			for (int k = 0; k < 2 * FftSamples; k++)
			{
				int i = k % FftSamples;
				if (k >= FftSamples)
				{
					int value = (int)Math.Round(current * CurrentFullScale / ratedPeak);
					value = Math.Max(-16384, Math.Min(16383, value));
					samples[i] = (short)((value << 1) | (states[i] ? 1 : 0));
				}

				double volts = (states[i] ? ExcitationLevel : -ExcitationLevel) * (double)this.PnVoltage / VoltageFullScale;
				current = (decay * current) + ((1 - decay) * volts / resistance);
			}

			return samples;
		}

		/// <summary>
		/// The raw value of parameter Pn abc (object 3abc:00), 0 when the drive has none.
		/// </summary>
		private int Parameter(int address)
		{
			byte[] value;
			return this.objects.TryGetValue(Key(0x3000 | address, 0), out value) && value.Length >= 2
				? (value.Length >= 4 ? BitConverter.ToInt32(value, 0) : BitConverter.ToInt16(value, 0)) : 0;
		}

		private byte[] Word(int key)
		{
			byte[] value;
			var word = new byte[2];
			if (this.objects.TryGetValue(key, out value))
			{
				Array.Copy(value, word, Math.Min(2, value.Length));
			}

			return word;
		}
	}
}
