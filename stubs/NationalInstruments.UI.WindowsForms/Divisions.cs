// Stand-in for NationalInstruments.UI.ScaleDivisions (the major and minor divisions of axes and slides) and
// ScaleCustomDivision of the Measurement Studio Windows Forms UI.
namespace NationalInstruments.UI
{
	using System;
	using System.Drawing;

	/// <summary>
	/// The divisions of a scale: where ticks, labels and grid lines go and how they look.
	/// </summary>
	public class ScaleDivisions
	{
		private double baseValue;
		private double interval = 1;
		private Color gridColor = Color.Gray;
		private LineStyle gridLineStyle = LineStyle.Solid;
		private bool gridVisible;
		private Color labelForeColor = Color.Empty;
		private Color labelBackColor = Color.Transparent;
		private FormatString labelFormat;
		private bool labelVisible;
		private bool tickVisible = true;
		private Color tickColor = Color.Empty;
		private float tickLength;

		internal ScaleDivisions(bool major)
		{
			this.labelVisible = major;
			this.tickLength = major ? 5f : 3f;
		}

		/// <summary>Gets or sets the value from which divisions are counted when spacing is not automatic.</summary>
		public double Base { get { return this.baseValue; } set { this.Set(ref this.baseValue, value); } }

		/// <summary>Gets or sets the distance between divisions when spacing is not automatic.</summary>
		public double Interval { get { return this.interval; } set { this.Set(ref this.interval, value); } }

		/// <summary>Gets or sets the grid line colour.</summary>
		public Color GridColor { get { return this.gridColor; } set { this.Set(ref this.gridColor, value); } }

		/// <summary>Gets or sets the grid line pattern.</summary>
		public LineStyle GridLineStyle { get { return this.gridLineStyle; } set { this.Set(ref this.gridLineStyle, value ?? LineStyle.Solid); } }

		/// <summary>Gets or sets whether grid lines are drawn across the plot area.</summary>
		public bool GridVisible { get { return this.gridVisible; } set { this.Set(ref this.gridVisible, value); } }

		/// <summary>Gets or sets the label colour (empty: the control's fore colour).</summary>
		public Color LabelForeColor { get { return this.labelForeColor; } set { this.Set(ref this.labelForeColor, value); } }

		/// <summary>Gets or sets the colour behind labels.</summary>
		public Color LabelBackColor { get { return this.labelBackColor; } set { this.Set(ref this.labelBackColor, value); } }

		/// <summary>Gets or sets the label format.</summary>
		public FormatString LabelFormat { get { return this.labelFormat; } set { this.Set(ref this.labelFormat, value); } }

		/// <summary>Gets or sets whether labels are drawn.</summary>
		public bool LabelVisible { get { return this.labelVisible; } set { this.Set(ref this.labelVisible, value); } }

		/// <summary>Gets or sets whether ticks are drawn.</summary>
		public bool TickVisible { get { return this.tickVisible; } set { this.Set(ref this.tickVisible, value); } }

		/// <summary>Gets or sets the tick colour (empty: the control's fore colour).</summary>
		public Color TickColor { get { return this.tickColor; } set { this.Set(ref this.tickColor, value); } }

		/// <summary>Gets or sets the tick length in pixels.</summary>
		public float TickLength { get { return this.tickLength; } set { this.Set(ref this.tickLength, value); } }

		internal Action Changed { get; set; }

		private void Set<T>(ref T field, T value)
		{
			field = value;
			this.Changed?.Invoke();
		}
	}

	/// <summary>
	/// A division at a chosen value with its own label text.
	/// </summary>
	public class ScaleCustomDivision
	{
		private bool labelVisible = true;
		private bool tickVisible = true;

		/// <summary>
		/// Creates a custom division.
		/// </summary>
		/// <param name="value">Where it stands on the scale.</param>
		/// <param name="text">Its label.</param>
		/// <param name="displayStyle">How it is shown.</param>
		public ScaleCustomDivision(double value, string text, CustomDivisionDisplayStyle displayStyle)
		{
			this.Value = value;
			this.Text = text;
		}

		/// <summary>Gets or sets whether the label is drawn.</summary>
		public bool LabelVisible { get { return this.labelVisible; } set { this.labelVisible = value; this.Changed?.Invoke(); } }

		/// <summary>Gets or sets whether the tick is drawn.</summary>
		public bool TickVisible { get { return this.tickVisible; } set { this.tickVisible = value; this.Changed?.Invoke(); } }

		internal double Value { get; }

		internal string Text { get; }

		internal Action Changed { get; set; }
	}
}
