// Stand-in for NationalInstruments.UI.Axis, XAxis and YAxis of the Measurement Studio Windows Forms UI: the scales
// of a scatter graph, which map data values to the plot area and give their divisions.
namespace NationalInstruments.UI
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;

	/// <summary>
	/// The range of a scale.
	/// </summary>
	public abstract class Scale
	{
		/// <summary>Gets or sets the shown range.</summary>
		public abstract Range Range { get; set; }
	}

	/// <summary>
	/// A graph scale.
	/// </summary>
	public abstract class Axis : Scale
	{
		private bool autoSpacing = true;
		private string caption = string.Empty;
		private Color captionBackColor = Color.Transparent;
		private Color captionForeColor = Color.Empty;
		private bool captionVisible = true;
		private Range range = new Range(0, 10);
		private ScaleType scaleType = ScaleType.Linear;
		private bool visible = true;

		/// <summary>
		/// Creates a scale of range 0 to 10.
		/// </summary>
		protected Axis()
		{
			this.MajorDivisions = new ScaleDivisions(true) { Changed = this.OnChanged };
			this.MinorDivisions = new ScaleDivisions(false) { Changed = this.OnChanged };
		}

		/// <summary>Gets or sets whether divisions are spaced automatically (else Base and Interval of MajorDivisions).</summary>
		public bool AutoSpacing { get { return this.autoSpacing; } set { this.Set(ref this.autoSpacing, value); } }

		/// <summary>Gets or sets the caption.</summary>
		public string Caption { get { return this.caption; } set { this.Set(ref this.caption, value ?? string.Empty); } }

		/// <summary>Gets or sets the colour behind the caption.</summary>
		public Color CaptionBackColor { get { return this.captionBackColor; } set { this.Set(ref this.captionBackColor, value); } }

		/// <summary>Gets or sets the caption colour (empty: the graph's fore colour).</summary>
		public Color CaptionForeColor { get { return this.captionForeColor; } set { this.Set(ref this.captionForeColor, value); } }

		/// <summary>Gets or sets whether the caption is drawn.</summary>
		public bool CaptionVisible { get { return this.captionVisible; } set { this.Set(ref this.captionVisible, value); } }

		/// <summary>Gets or sets whether the labels at both ends of the range are always drawn.</summary>
		public bool EndLabelsAlwaysVisible { get; set; }

		/// <summary>Gets or sets the interactions on the scale itself.</summary>
		public ScaleInteractionMode InteractionMode { get; set; }

		/// <summary>Gets or sets how the range is kept.</summary>
		public AxisMode Mode { get; set; }

		/// <summary>Gets the major divisions.</summary>
		public ScaleDivisions MajorDivisions { get; }

		/// <summary>Gets the minor divisions.</summary>
		public ScaleDivisions MinorDivisions { get; }

		/// <summary>Gets or sets the shown range.</summary>
		public override Range Range
		{
			get { return this.range; }
			set { this.Set(ref this.range, value ?? throw new ArgumentNullException("value")); }
		}

		/// <summary>Gets or sets the mapping.</summary>
		public ScaleType ScaleType { get { return this.scaleType; } set { this.Set(ref this.scaleType, value); } }

		/// <summary>Gets or sets whether the scale (labels, ticks, caption) is drawn.</summary>
		public bool Visible { get { return this.visible; } set { this.Set(ref this.visible, value); } }

		internal Action Changed { get; set; }

		private bool IsLog
		{
			get { return this.scaleType == ScaleType.Logarithmic; }
		}

		/// <summary>
		/// Gets where a value lies in the range: 0 at Minimum, 1 at Maximum.
		/// </summary>
		internal double ToFraction(double value)
		{
			double min, max;
			this.Bounds(out min, out max);
			if (this.IsLog)
			{
				value = value > 0 ? Math.Log10(value) : double.NaN;
			}

			return max > min ? (value - min) / (max - min) : 0.5;
		}

		/// <summary>
		/// Gets the value at a fraction of the range.
		/// </summary>
		internal double FromFraction(double fraction)
		{
			double min, max;
			this.Bounds(out min, out max);
			double value = min + fraction * (max - min);
			return this.IsLog ? Math.Pow(10, value) : value;
		}

		/// <summary>
		/// Gets the range after moving it by a fraction of its width (pan).
		/// </summary>
		internal Range Shifted(double fraction)
		{
			return new Range(this.FromFraction(fraction), this.FromFraction(1 + fraction));
		}

		/// <summary>
		/// Gets the range between two fractions (zoom).
		/// </summary>
		internal Range Between(double fraction1, double fraction2)
		{
			double a = this.FromFraction(Math.Min(fraction1, fraction2));
			double b = this.FromFraction(Math.Max(fraction1, fraction2));
			return b > a ? new Range(a, b) : null;
		}

		/// <summary>
		/// Gets the values of the major divisions inside the range.
		/// </summary>
		internal List<double> MajorValues()
		{
			var values = new List<double>();
			double min = this.range.Minimum, max = this.range.Maximum;
			if (this.IsLog)
			{
				double lmin, lmax;
				this.Bounds(out lmin, out lmax);
				for (double k = Math.Ceiling(lmin - 1e-9); k <= lmax + 1e-9 && values.Count < 100; k++)
				{
					values.Add(Math.Pow(10, k));
				}

				return values;
			}

			double step = this.MajorInterval();
			double start = this.autoSpacing ? 0 : this.MajorDivisions.Base;
			if (step <= 0 || double.IsNaN(step) || double.IsInfinity(start))
			{
				return values;
			}

			double first = start + Math.Ceiling((min - start) / step - 1e-9) * step;
			for (int i = 0; values.Count < 500; i++)
			{
				double value = first + i * step;
				if (value > max + step * 1e-9)
				{
					break;
				}

				values.Add(Math.Abs(value) < step * 1e-9 ? 0 : value);
			}

			return values;
		}

		/// <summary>
		/// Gets the values of the minor divisions: 2..9 of each decade on a log scale, fifths of a major division otherwise.
		/// </summary>
		internal List<double> MinorValues()
		{
			var values = new List<double>();
			if (this.IsLog)
			{
				double lmin, lmax;
				this.Bounds(out lmin, out lmax);
				for (double k = Math.Floor(lmin); k <= lmax && values.Count < 1000; k++)
				{
					for (int m = 2; m < 10; m++)
					{
						double value = m * Math.Pow(10, k);
						if (value >= this.range.Minimum && value <= this.range.Maximum)
						{
							values.Add(value);
						}
					}
				}

				return values;
			}

			List<double> major = this.MajorValues();
			double step = this.MajorInterval() / 5;
			if (major.Count == 0 || step <= 0)
			{
				return values;
			}

			for (double value = major[0] - 4 * step; value <= this.range.Maximum && values.Count < 2500; value += step)
			{
				if (value >= this.range.Minimum && major.TrueForAll(m => Math.Abs(m - value) > step / 2))
				{
					values.Add(value);
				}
			}

			return values;
		}

		/// <summary>
		/// Raises Changed.
		/// </summary>
		internal void OnChanged()
		{
			this.Changed?.Invoke();
		}

		private double MajorInterval()
		{
			double width = this.range.Interval;
			double step = this.MajorDivisions.Interval;
			if (!this.autoSpacing && step > 0 && width / step <= 500)
			{
				return step;
			}

			if (width <= 0)
			{
				return 1;
			}

			// About five to ten divisions of 1, 2 or 5 times a power of ten.
			double raw = width / 5;
			double power = Math.Pow(10, Math.Floor(Math.Log10(raw)));
			double mantissa = raw / power;
			return (mantissa < 2 ? 1 : mantissa < 5 ? 2 : 5) * power;
		}

		private void Bounds(out double min, out double max)
		{
			min = this.range.Minimum;
			max = this.range.Maximum;
			if (this.IsLog)
			{
				max = max > 0 ? Math.Log10(max) : 1;
				min = min > 0 ? Math.Log10(min) : max - 6;
			}
		}

		private void Set<T>(ref T field, T value)
		{
			field = value;
			this.OnChanged();
		}
	}

	/// <summary>
	/// A horizontal graph scale, drawn below the plot area.
	/// </summary>
	public class XAxis : Axis
	{
		/// <summary>Gets or sets the colour of the line along the scale (empty: the tick colour).</summary>
		public Color BaseLineColor { get; set; }

		/// <summary>Gets or sets the format used to edit the range as dates and times.</summary>
		public DateTimeFormatMode EditRangeDateTimeFormatMode { get; set; }

		/// <summary>Gets or sets the format used to edit the range as numbers.</summary>
		public NumericFormatMode EditRangeNumericFormatMode { get; set; }

		/// <summary>Gets or sets the least height of the scale in pixels.</summary>
		public int MinimumHeight { get; set; }

		/// <summary>Gets or sets the colour of the line at X = 0.</summary>
		public Color OriginLineColor { get; set; }

		/// <summary>Gets or sets the width of the line at X = 0.</summary>
		public float OriginLineWidth { get; set; }
	}

	/// <summary>
	/// A vertical graph scale, drawn left or right of the plot area.
	/// </summary>
	public class YAxis : Axis
	{
		private int minimumWidth;
		private YAxisPosition position = YAxisPosition.Left;

		/// <summary>Gets or sets the least width of the scale in pixels.</summary>
		public int MinimumWidth { get { return this.minimumWidth; } set { this.minimumWidth = value; this.OnChanged(); } }

		/// <summary>Gets or sets the side of the plot area the scale stands on.</summary>
		public YAxisPosition Position { get { return this.position; } set { this.position = value; this.OnChanged(); } }
	}
}
