namespace Calc.Tests
{
	using System;
	using Xunit;

	public class GainCalcTests
	{
		private const int N = 4096;
		private const double T = 8.33E-05;       // sampling period of the recorded FFT data
		private const int Amp = 150;             // excitation level (input offset); the swing is +-30
		private const int PnV = 1666;            // input scale 1
		private const int InteArms = 100;        // 10 A rms
		private static readonly double A = Math.Exp(-2.0 * Math.PI * 300.0 * T); // RL pole

		/// <summary>
		/// A recording of the drive: a random binary excitation of +-30 around Amp drives an RL load
		/// y[n] = A y[n-1] + (1 - A) k x[n-1] (one sample of delay); each word holds the current in its
		/// upper 15 bits and the excitation state in bit 0.
		/// </summary>
		private static short[] Record(double k)
		{
			var rnd = new Random(17);
			var e = new bool[N];
			for (int n = 0; n < N; n++)
				e[n] = rnd.Next(2) == 1;
			var words = new short[N];
			double y = 0.0;
			for (int n = 0; n < 3 * N; n++)
			{
				double xPrev = Amp + (e[(n + N - 1) % N] ? 30.0 : -30.0);
				y = A * y + (1.0 - A) * k * xPrev;
				if (n >= 2 * N)
					words[n - 2 * N] = (short)(((int)Math.Round(y) << 1) | (e[n - 2 * N] ? 1 : 0));
			}
			return words;
		}

		[Fact]
		public void GainsFollowTheResistanceAndInductanceOfTheLoad()
		{
			double k = 70.0;
			int prop = 0, inte = 0;
			new calc.calc().gain_calc(Record(k), Amp, PnV, InteArms, 0, 1, ref prop, ref inte);

			// The load seen in amperes over volts: first bin whose phase passes -45 degrees (the delay of
			// one sample taken out), R = 1 / (|H| * sqrt 2) there, L = R / (2 pi f).
			double arms = InteArms / 10.0, scale = arms * Math.Sqrt(2.0) / 2000.0 / (PnV / 1666.0);
			int bin = 1;
			while (Math.Atan2(A * Math.Sin(2 * Math.PI * bin / N), 1 - A * Math.Cos(2 * Math.PI * bin / N)) < Math.PI / 4)
				bin++;
			double w = 2 * Math.PI * bin / N, f = bin / (T * N);
			double h = scale * (1 - A) * k / Math.Sqrt(Math.Pow(1 - A * Math.Cos(w), 2) + Math.Pow(A * Math.Sin(w), 2));
			double r = 1.0 / (h * Math.Pow(10.0, 3.0 / 20.0));
			double lmH = r / (2 * Math.PI * f) * 1000.0;

			// 100 V range (141 V dc), carrier 0 (period 83.33 us, 30 % of the base gains).
			double expectedProp = Math.Round(0.07579 * lmH * 1e4 * arms * 10.0 / 141.0) * 0.3;
			double expectedInte = Math.Round(808.479 * r * 1e4 * arms * 10.0 * 8.333E-05 * 1.732 / 141.0) * 0.3;
			Assert.InRange(prop, expectedProp * 0.98, expectedProp * 1.02);
			Assert.InRange(inte, expectedInte * 0.98, expectedInte * 1.02);
		}

		[Fact]
		public void CurrentThatStaysNearZeroGivesNoGains()
		{
			// The same load, but the current never leaves +-200: the measurement is refused.
			int prop = -1, inte = -1;
			new calc.calc().gain_calc(Record(1.0), Amp, PnV, InteArms, 0, 1, ref prop, ref inte);

			Assert.Equal(0, prop);
			Assert.Equal(0, inte);
		}
	}
}
