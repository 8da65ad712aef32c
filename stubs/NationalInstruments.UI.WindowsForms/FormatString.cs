// Stand-in for NationalInstruments.UI.FormatString, NumericFormatMode and DateTimeFormatMode of the Measurement Studio
// Windows Forms UI: how scale labels, tool tips and cursor labels turn doubles into text.
namespace NationalInstruments.UI
{
	using System;
	using System.Globalization;

	/// <summary>
	/// A format for doubles: a .NET numeric format, or a .NET date/time format applied to the value read as seconds.
	/// </summary>
	public class FormatString
	{
		private readonly IFormatProvider provider;
		private readonly FormatStringMode mode;
		private readonly string format;

		/// <summary>
		/// Creates a format using the current culture.
		/// </summary>
		/// <param name="mode">How the value is read.</param>
		/// <param name="format">The .NET format string.</param>
		public FormatString(FormatStringMode mode, string format)
			: this(CultureInfo.CurrentCulture, mode, format)
		{
		}

		/// <summary>
		/// Creates a format.
		/// </summary>
		/// <param name="provider">The culture to format with.</param>
		/// <param name="mode">How the value is read.</param>
		/// <param name="format">The .NET format string.</param>
		public FormatString(IFormatProvider provider, FormatStringMode mode, string format)
		{
			this.provider = provider ?? CultureInfo.CurrentCulture;
			this.mode = mode;
			this.format = format;
		}

		/// <summary>
		/// Formats a value.
		/// </summary>
		internal string FormatDouble(double value)
		{
			if (this.mode == FormatStringMode.DateTime)
			{
				double ticks = value * TimeSpan.TicksPerSecond;
				if (ticks >= 0 && ticks < DateTime.MaxValue.Ticks)
				{
					return new DateTime((long)ticks).ToString(this.format, this.provider);
				}
			}

			return value.ToString(this.format, this.provider);
		}

		/// <summary>
		/// Formats a value with a format, or with a short general format when there is none.
		/// </summary>
		internal static string Format(FormatString formatString, double value)
		{
			return formatString != null ? formatString.FormatDouble(value) : value.ToString("G5", CultureInfo.CurrentCulture);
		}
	}

	/// <summary>
	/// The numeric format used when a range is edited on a scale.
	/// </summary>
	public sealed class NumericFormatMode
	{
		private NumericFormatMode()
		{
		}

		/// <summary>
		/// Gets the plain double format.
		/// </summary>
		/// <returns>The mode.</returns>
		public static NumericFormatMode CreateSimpleDoubleMode()
		{
			return new NumericFormatMode();
		}
	}

	/// <summary>
	/// The date/time format used when a range is edited on a scale.
	/// </summary>
	public sealed class DateTimeFormatMode
	{
		private DateTimeFormatMode()
		{
		}

		/// <summary>
		/// Gets the long time format.
		/// </summary>
		/// <returns>The mode.</returns>
		public static DateTimeFormatMode CreateLongTimeMode()
		{
			return new DateTimeFormatMode();
		}
	}
}
