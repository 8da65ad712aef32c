// Stand-in for a servo drive's auto-tuning trials and its FFT (white-noise excitation), as the program's auto-tuning
// and FFT managers drive them over EtherCAT: computed from the gains the drive holds, not replayed.
namespace DriveStandIn
{
	using System;
	using System.Collections.Generic;

	public partial class Drive
	{
		// Auto-tuning: the command (4303:01) and the result read after it (4209:01).
		public const int TuneCommand = 0x430301;
		public const int TuneResult = 0x420901;

		// FFT: the white-noise excitation (4304:01), the block to read (4309:01) and that block (420A:01).
		public const int FftStart = 0x430401;
		public const int FftBlockChoice = 0x430901;
		public const int FftBlock = 0x420A01;
		public const int FftBlockSamples = 64;

		// The objects of the rigidity Pn003, the inertia ratio Pn004 (%), the position loop gain Pn100 (0.1/s), the speed
		// loop gain Pn101 (0.1 Hz) and the jog speed (r/min).
		private const int Rigidity = 0x300300;
		private const int Inertia = 0x300400;
		private const int PositionGain = 0x310000;
		private const int SpeedGain = 0x310100;
		private const int JogSpeed = 0x430004;

		// The damping ratio the drive's gain rule gives the position loop.
		private const double Damping = 0.9;

		// The width in bytes of each tuning value (AUTOTUNESTATUSn), from the catalog.
		private readonly int[] tuneWidths = { 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2 };
		private int trial;
		private short[] fft = new short[0];

		/// <summary>
		/// Runs a trial on a tuning command (start option, trials, tolerance, oscillation detection, load ratio, then the
		/// eight objects whose values it wants back, little-endian): a start option sets the
		/// gains from the rigidity held and counts a trial (1 to the trials, again from 1); none only reports. The result
		/// is the values at their widths and a status byte 0.
		/// </summary>
		private void Tune(byte[] fields)
		{
			this.trial = fields[0] == 0 ? 0 : (this.trial % Math.Max(1, (int)fields[1])) + 1;
			double load = 1 + (this.Held(Inertia) / 100.0);
			if (this.trial != 0)
			{
				double gain = 4 * (this.Held(Rigidity) + 1);
				this.objects[PositionGain] = BitConverter.GetBytes((int)Math.Round(gain * 10));
				this.objects[SpeedGain] = BitConverter.GetBytes((int)Math.Round(4 * Damping * Damping * gain * load / (2 * Math.PI) * 10));
			}

			// The position loop's step response: its damping, natural frequency, overshoot and 2 % settling time.
			double kp = this.Held(PositionGain) / 10.0;
			double wv = 2 * Math.PI * (this.Held(SpeedGain) / 10.0) / load;
			double zeta = 0.5 * Math.Sqrt(wv / kp);
			double wn = Math.Sqrt(kp * wv);
			double overshoot = zeta < 1 ? Math.Exp(-Math.PI * zeta / Math.Sqrt(1 - (zeta * zeta))) : 0;
			double settling = 4000 / (zeta < 1 ? zeta * wn : wn * (zeta - Math.Sqrt((zeta * zeta) - 1)));
			long speed = this.Held(JogSpeed);
			var values = new long[this.tuneWidths.Length];
			values[0] = this.trial;
			values[1] = (long)Math.Round(settling);
			values[8] = speed;
			values[9] = -speed;
			values[10] = (long)Math.Round(speed * (1 + overshoot));
			values[11] = -values[10];
			values[16] = this.Held(Inertia);
			// The vibration it detects (0.1 Hz): the position loop's ringing, its damped natural frequency; none when damped.
			values[21] = zeta < 1 ? (long)Math.Round(wn * Math.Sqrt(1 - (zeta * zeta)) / (2 * Math.PI) * 10) : 0;
			for (int i = 0; i < 8 && 8 + (2 * i) < fields.Length; i++)
			{
				values[26 + i] = this.Held(Key(fields[7 + (2 * i)] | (fields[8 + (2 * i)] << 8), 0));
			}

			var result = new List<byte>();
			for (int i = 0; i < values.Length; i++)
			{
				byte[] bytes = BitConverter.GetBytes(values[i]);
				for (int b = 0; b < this.tuneWidths[i]; b++)
				{
					result.Add(bytes[b]);
				}
			}

			result.Add(0x00);
			this.objects[TuneResult] = result.ToArray();
		}

		/// <summary>
		/// Excites the motor on an FFT start (sampling rate, amplitude and offset in % torque, samples, little-endian):
		/// a pseudo-random binary torque of offset ± amplitude, one level a sample of 125 us times the rate plus one, drives
		/// the speed through the speed loop's lag (its gain and the load it holds). Each sample is the speed (bits 1-15)
		/// and the torque level (bit 0). The start answers with a status byte 0.
		/// </summary>
		private void Excite(byte[] fields)
		{
			double dt = 125e-6 * (fields[0] + 1);
			double amplitude = (short)(fields[1] | (fields[2] << 8));
			double offset = (short)(fields[3] | (fields[4] << 8));
			double wv = 2 * Math.PI * (this.Held(SpeedGain) / 10.0) / (1 + (this.Held(Inertia) / 100.0));
			this.fft = new short[(ushort)(fields[5] | (fields[6] << 8))];
			uint noise = 0xACE1;
			double speed = 0;
			for (int n = 0; n < this.fft.Length; n++)
			{
				int level = (int)(noise & 1);
				noise = (noise >> 1) ^ (level == 1 ? 0xB400u : 0);
				speed += dt * wv * ((100 * (offset + (level == 1 ? amplitude : -amplitude))) - speed);
				int output = (int)Math.Max(-16383, Math.Min(16383, Math.Round(speed)));
				this.fft[n] = (short)((output << 1) | level);
			}

			var reply = new List<byte>(fields);
			reply.Add(0x00);
			this.objects[FftStart] = reply.ToArray();
		}

		/// <summary>
		/// The block chosen (its number, 64 samples low byte first, a status byte 0).
		/// </summary>
		private void FftBlockRead(byte[] choice)
		{
			int block = choice[0] | (choice.Length > 1 ? choice[1] << 8 : 0);
			var reply = new List<byte> { (byte)block };
			for (int n = block * FftBlockSamples; n < (block + 1) * FftBlockSamples; n++)
			{
				reply.AddRange(BitConverter.GetBytes(n < this.fft.Length ? this.fft[n] : (short)0));
			}

			reply.Add(0x00);
			this.objects[FftBlock] = reply.ToArray();
		}

		/// <summary>
		/// The value an object holds, signed at the width it was written with; 0 if it holds none.
		/// </summary>
		private long Held(int key)
		{
			byte[] value;
			if (!this.objects.TryGetValue(key, out value) || value.Length == 0)
			{
				return 0;
			}

			return value.Length >= 4 ? BitConverter.ToInt32(value, 0) : value.Length >= 2 ? BitConverter.ToInt16(value, 0) : value[0];
		}
	}
}
