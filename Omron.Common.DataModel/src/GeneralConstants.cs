#region using

using System;

#endregion

namespace Omron.Common.DataModel
{
	/// <summary>
	/// Comparisons of floating point values.
	/// </summary>
	public static class GeneralConstants
	{
		/// <summary>
		/// Largest difference at which two values count as equal.
		/// </summary>
		private const double Epsilon = 1e-9;

		/// <summary>
		/// True when the two values differ by no more than <see cref="Epsilon"/>.
		/// </summary>
		public static bool AreAlmostEqual(this double value1, double value2)
		{
			return Math.Abs(value1 - value2) <= Epsilon;
		}

		/// <summary>
		/// True when the two values are equal once rounded to the given number of decimals, as a
		/// parameter of that precision shows them.
		/// </summary>
		public static bool AreAlmostEqualApplyingPrecision(double value1, double value2, int precision)
		{
			if (precision < 0)
			{
				precision = 0;
			}

			if (precision > 15)
			{
				return AreAlmostEqual(value1, value2);
			}

			return AreAlmostEqual(Math.Round(value1, precision, MidpointRounding.AwayFromZero), Math.Round(value2, precision, MidpointRounding.AwayFromZero));
		}
	}
}
