// Stand-in for NationalInstruments.UI.XYCursor of the Measurement Studio Windows Forms UI: a graph cursor with
// crosshair lines, a marker and a label, that follows a plot according to its snap mode.
namespace NationalInstruments.UI
{
	using System;
	using System.Drawing;

	/// <summary>
	/// A cursor on a graph. Every move (by code or by dragging) raises BeforeMove, which may cancel it, then AfterMove.
	/// </summary>
	public class XYCursor
	{
		private XYPlot plot;
		private double xPosition;
		private double yPosition;
		private CursorSnapMode snapMode = CursorSnapMode.Floating;
		private PointStyle pointStyle = PointStyle.None;
		private Size pointSize = new Size(5, 5);
		private LineStyle lineStyle = LineStyle.Solid;
		private float lineWidth = 1f;
		private Color color = Color.Yellow;
		private Color labelForeColor = Color.Empty;
		private bool labelVisible;
		private FormatString labelYFormat;
		private CursorCrosshairMode horizontalCrosshairMode = CursorCrosshairMode.OnCursorAndMouse;
		private CursorCrosshairMode verticalCrosshairMode = CursorCrosshairMode.OnCursorAndMouse;
		private bool visible = true;

		/// <summary>Raised after the cursor moved.</summary>
		public event EventHandler<AfterMoveXYCursorEventArgs> AfterMove;

		/// <summary>Raised before the cursor moves; Cancel keeps it in place.</summary>
		public event EventHandler<BeforeMoveXYCursorEventArgs> BeforeMove;

		/// <summary>Gets or sets the plot the cursor follows and whose axes it is placed on.</summary>
		public XYPlot Plot
		{
			get { return this.plot; }
			set { this.plot = value; this.Snap(); this.OnChanged(); }
		}

		/// <summary>Gets or sets the X position.</summary>
		public double XPosition
		{
			get { return this.xPosition; }
			set { this.MoveCursor(value, this.yPosition); }
		}

		/// <summary>Gets or sets the Y position.</summary>
		public double YPosition
		{
			get { return this.yPosition; }
			set { this.MoveCursor(this.xPosition, value); }
		}

		/// <summary>Gets or sets how the cursor follows its plot.</summary>
		public CursorSnapMode SnapMode
		{
			get { return this.snapMode; }
			set { this.snapMode = value; this.Snap(); this.OnChanged(); }
		}

		/// <summary>Gets or sets the marker at the cursor position.</summary>
		public PointStyle PointStyle { get { return this.pointStyle; } set { this.Set(ref this.pointStyle, value ?? PointStyle.None); } }

		/// <summary>Gets or sets the marker size.</summary>
		public Size PointSize { get { return this.pointSize; } set { this.Set(ref this.pointSize, value); } }

		/// <summary>Gets or sets the crosshair line pattern.</summary>
		public LineStyle LineStyle { get { return this.lineStyle; } set { this.Set(ref this.lineStyle, value ?? LineStyle.Solid); } }

		/// <summary>Gets or sets the crosshair line width.</summary>
		public float LineWidth { get { return this.lineWidth; } set { this.Set(ref this.lineWidth, value); } }

		/// <summary>Gets or sets the line and marker colour.</summary>
		public Color Color { get { return this.color; } set { this.Set(ref this.color, value); } }

		/// <summary>Gets or sets the label colour (empty: the cursor colour).</summary>
		public Color LabelForeColor { get { return this.labelForeColor; } set { this.Set(ref this.labelForeColor, value); } }

		/// <summary>Gets or sets whether the position is written beside the cursor.</summary>
		public bool LabelVisible { get { return this.labelVisible; } set { this.Set(ref this.labelVisible, value); } }

		/// <summary>Gets or sets the format of the Y value in the label.</summary>
		public FormatString LabelYFormat { get { return this.labelYFormat; } set { this.Set(ref this.labelYFormat, value); } }

		/// <summary>Gets or sets whether the horizontal line is shown.</summary>
		public CursorCrosshairMode HorizontalCrosshairMode { get { return this.horizontalCrosshairMode; } set { this.Set(ref this.horizontalCrosshairMode, value); } }

		/// <summary>Gets or sets whether the vertical line is shown.</summary>
		public CursorCrosshairMode VerticalCrosshairMode { get { return this.verticalCrosshairMode; } set { this.Set(ref this.verticalCrosshairMode, value); } }

		/// <summary>Gets or sets whether the cursor is drawn.</summary>
		public bool Visible { get { return this.visible; } set { this.Set(ref this.visible, value); } }

		internal Action Changed { get; set; }

		/// <summary>
		/// Moves the cursor (snapped according to SnapMode).
		/// </summary>
		/// <param name="xValue">The X value.</param>
		/// <param name="yValue">The Y value.</param>
		public void MoveCursor(double xValue, double yValue)
		{
			this.SnapPosition(ref xValue, ref yValue);
			if (xValue.Equals(this.xPosition) && yValue.Equals(this.yPosition))
			{
				return;
			}

			var before = new BeforeMoveXYCursorEventArgs();
			this.BeforeMove?.Invoke(this, before);
			if (before.Cancel)
			{
				return;
			}

			this.xPosition = xValue;
			this.yPosition = yValue;
			this.OnChanged();
			this.AfterMove?.Invoke(this, new AfterMoveXYCursorEventArgs());
		}

		/// <summary>
		/// Gets the index of the point of the plot nearest to the cursor, or -1 without plot or points.
		/// </summary>
		/// <returns>The index.</returns>
		public int GetCurrentIndex()
		{
			return this.plot == null ? -1 : this.plot.NearestIndex(this.xPosition, this.yPosition, this.snapMode == CursorSnapMode.NearestPoint);
		}

		/// <summary>
		/// Draws the cursor in a plot area against the given axes.
		/// </summary>
		internal void Draw(Graphics graphics, Font font, RectangleF area, Axis xAxis, Axis yAxis)
		{
			if (!this.visible)
			{
				return;
			}

			PointF p = ScatterPlot.ToPixel(area, xAxis, yAxis, this.xPosition, this.yPosition);
			using (Pen pen = this.lineStyle.CreatePen(this.color, this.lineWidth))
			{
				if (pen != null && !float.IsNaN(p.X) && this.verticalCrosshairMode == CursorCrosshairMode.OnCursorAndMouse)
				{
					graphics.DrawLine(pen, p.X, area.Top, p.X, area.Bottom);
				}

				if (pen != null && !float.IsNaN(p.Y) && this.horizontalCrosshairMode == CursorCrosshairMode.OnCursorAndMouse)
				{
					graphics.DrawLine(pen, area.Left, p.Y, area.Right, p.Y);
				}
			}

			if (float.IsNaN(p.X) || float.IsNaN(p.Y))
			{
				return;
			}

			this.pointStyle.Draw(graphics, this.color, p, this.pointSize);
			if (this.labelVisible)
			{
				string text = this.xPosition.ToString("G5", System.Globalization.CultureInfo.CurrentCulture) + ", "
					+ FormatString.Format(this.labelYFormat, this.yPosition);
				using (var brush = new SolidBrush(this.labelForeColor.IsEmpty ? this.color : this.labelForeColor))
				{
					graphics.DrawString(text, font, brush, p.X + 4, p.Y - font.Height - 2);
				}
			}
		}

		private void Snap()
		{
			double x = this.xPosition, y = this.yPosition;
			this.SnapPosition(ref x, ref y);
			this.xPosition = x;
			this.yPosition = y;
		}

		private void SnapPosition(ref double x, ref double y)
		{
			if (this.plot == null || (this.snapMode != CursorSnapMode.ToPlot && this.snapMode != CursorSnapMode.NearestPoint))
			{
				return;
			}

			int index = this.plot.NearestIndex(x, y, this.snapMode == CursorSnapMode.NearestPoint);
			if (index >= 0)
			{
				double px, py;
				this.plot.GetDataPoint(index, out px, out py);
				x = px;
				y = py;
			}
		}

		private void Set<T>(ref T field, T value)
		{
			field = value;
			this.OnChanged();
		}

		private void OnChanged()
		{
			this.Changed?.Invoke();
		}
	}
}
