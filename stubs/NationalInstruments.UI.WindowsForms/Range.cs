// Stand-in for NationalInstruments.UI.Range of the Measurement Studio Windows Forms UI: an immutable numeric range.
namespace NationalInstruments.UI
{
	using System;
	using System.Globalization;

	/// <summary>
	/// A range of doubles from Minimum to Maximum.
	/// </summary>
	public class Range
	{
		/// <summary>
		/// Creates a range.
		/// </summary>
		/// <param name="minimum">The lower end.</param>
		/// <param name="maximum">The upper end, not below the lower.</param>
		public Range(double minimum, double maximum)
		{
			if (double.IsNaN(minimum) || double.IsNaN(maximum) || maximum < minimum)
			{
				throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Invalid range {0} to {1}.", minimum, maximum));
			}

			this.Minimum = minimum;
			this.Maximum = maximum;
		}

		/// <summary>Gets the lower end.</summary>
		public double Minimum { get; }

		/// <summary>Gets the upper end.</summary>
		public double Maximum { get; }

		/// <summary>Gets the width, Maximum - Minimum.</summary>
		public double Interval
		{
			get { return this.Maximum - this.Minimum; }
		}
	}
}
