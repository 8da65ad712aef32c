// Stand-in for NationalInstruments.Analysis.Dsp.Transforms of the Measurement Studio analysis assembly: the real FFT.
namespace NationalInstruments.Analysis.Dsp
{
	using System;

	/// <summary>
	/// Discrete Fourier transforms.
	/// </summary>
	public static class Transforms
	{
		/// <summary>
		/// Computes the forward discrete Fourier transform X[k] = sum x[j] * e^(-2 pi i j k / n) of a real signal.
		/// Lengths that are powers of two use an iterative radix-2 FFT, other lengths Bluestein's algorithm.
		/// </summary>
		/// <param name="signal">The real samples.</param>
		/// <returns>The full complex spectrum, of the signal's length.</returns>
		public static ComplexDouble[] RealFft(double[] signal)
		{
			if (signal == null)
			{
				throw new ArgumentNullException("signal");
			}

			int n = signal.Length;
			double[] re = (double[])signal.Clone();
			double[] im = new double[n];
			if (n > 1)
			{
				if ((n & (n - 1)) == 0)
				{
					Radix2(re, im, false);
				}
				else
				{
					Bluestein(re, im);
				}
			}

			var result = new ComplexDouble[n];
			for (int k = 0; k < n; k++)
			{
				result[k] = new ComplexDouble(re[k], im[k]);
			}

			return result;
		}

		/// <summary>
		/// In-place iterative radix-2 transform; the length must be a power of two. The inverse is not scaled.
		/// </summary>
		private static void Radix2(double[] re, double[] im, bool inverse)
		{
			int n = re.Length;
			for (int i = 1, j = 0; i < n; i++)
			{
				int bit = n >> 1;
				for (; (j & bit) != 0; bit >>= 1)
				{
					j ^= bit;
				}

				j ^= bit;
				if (i < j)
				{
					double t = re[i]; re[i] = re[j]; re[j] = t;
					t = im[i]; im[i] = im[j]; im[j] = t;
				}
			}

			double sign = inverse ? 1.0 : -1.0;
			for (int length = 2; length <= n; length <<= 1)
			{
				int half = length >> 1;
				for (int k = 0; k < half; k++)
				{
					double angle = sign * 2.0 * Math.PI * k / length;
					double wr = Math.Cos(angle);
					double wi = Math.Sin(angle);
					for (int start = 0; start < n; start += length)
					{
						int a = start + k;
						int b = a + half;
						double xr = re[b] * wr - im[b] * wi;
						double xi = re[b] * wi + im[b] * wr;
						re[b] = re[a] - xr;
						im[b] = im[a] - xi;
						re[a] += xr;
						im[a] += xi;
					}
				}
			}
		}

		/// <summary>
		/// In-place transform of any length as a convolution with a chirp, done with radix-2 transforms.
		/// </summary>
		private static void Bluestein(double[] re, double[] im)
		{
			int n = re.Length;
			int m = 1;
			while (m < 2 * n - 1)
			{
				m <<= 1;
			}

			// Chirp w[k] = e^(-i pi k^2 / n); k^2 is reduced modulo 2n to keep the angle exact.
			var cr = new double[n];
			var ci = new double[n];
			for (int k = 0; k < n; k++)
			{
				long k2 = (long)k * k % (2L * n);
				double angle = -Math.PI * k2 / n;
				cr[k] = Math.Cos(angle);
				ci[k] = Math.Sin(angle);
			}

			var ar = new double[m];
			var ai = new double[m];
			var br = new double[m];
			var bi = new double[m];
			for (int k = 0; k < n; k++)
			{
				ar[k] = re[k] * cr[k] - im[k] * ci[k];
				ai[k] = re[k] * ci[k] + im[k] * cr[k];
			}

			br[0] = cr[0];
			bi[0] = -ci[0];
			for (int k = 1; k < n; k++)
			{
				br[k] = br[m - k] = cr[k];
				bi[k] = bi[m - k] = -ci[k];
			}

			Radix2(ar, ai, false);
			Radix2(br, bi, false);
			for (int k = 0; k < m; k++)
			{
				double r = ar[k] * br[k] - ai[k] * bi[k];
				ai[k] = ar[k] * bi[k] + ai[k] * br[k];
				ar[k] = r;
			}

			Radix2(ar, ai, true);
			for (int k = 0; k < n; k++)
			{
				double r = ar[k] / m;
				double i = ai[k] / m;
				re[k] = r * cr[k] - i * ci[k];
				im[k] = r * ci[k] + i * cr[k];
			}
		}
	}
}
