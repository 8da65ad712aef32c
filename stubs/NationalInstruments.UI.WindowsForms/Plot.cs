// Stand-in for NationalInstruments.UI.XYPlot and ScatterPlot of the Measurement Studio Windows Forms UI: plots that
// keep a bounded history of X/Y points and draw them against their axes.
namespace NationalInstruments.UI
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Drawing.Drawing2D;

	/// <summary>
	/// A plot of X/Y points against an X and a Y axis. Appending beyond HistoryCapacity drops the oldest points.
	/// </summary>
	public abstract class XYPlot
	{
		private readonly object sync = new object();
		private readonly List<double> xs = new List<double>();
		private readonly List<double> ys = new List<double>();
		private int historyCapacity = 1000;
		private XAxis xAxis;
		private YAxis yAxis;
		private bool visible = true;

		/// <summary>Gets or sets the X axis.</summary>
		public XAxis XAxis { get { return this.xAxis; } set { this.xAxis = value; this.OnChanged(); } }

		/// <summary>Gets or sets the Y axis.</summary>
		public YAxis YAxis { get { return this.yAxis; } set { this.yAxis = value; this.OnChanged(); } }

		/// <summary>Gets or sets whether the plot is drawn.</summary>
		public bool Visible { get { return this.visible; } set { this.visible = value; this.OnChanged(); } }

		/// <summary>Gets or sets whether the plot may rescale its Y axis (axes here keep the range they are given).</summary>
		public bool CanScaleYAxis { get; set; } = true;

		/// <summary>Gets or sets how many points the plot keeps.</summary>
		public int HistoryCapacity
		{
			get
			{
				return this.historyCapacity;
			}

			set
			{
				if (value < 0)
				{
					throw new ArgumentOutOfRangeException("value");
				}

				lock (this.sync)
				{
					this.historyCapacity = value;
					this.Trim();
				}

				this.OnChanged();
			}
		}

		/// <summary>Gets how many points the plot holds.</summary>
		public int HistoryCount
		{
			get
			{
				lock (this.sync)
				{
					return this.xs.Count;
				}
			}
		}

		internal Action Changed { get; set; }

		/// <summary>
		/// Removes all points.
		/// </summary>
		public void ClearData()
		{
			lock (this.sync)
			{
				this.xs.Clear();
				this.ys.Clear();
			}

			this.OnChanged();
		}

		/// <summary>
		/// Appends a point.
		/// </summary>
		/// <param name="xValue">The X value.</param>
		/// <param name="yValue">The Y value.</param>
		public void PlotXYAppend(double xValue, double yValue)
		{
			this.PlotXYAppend(new[] { xValue }, new[] { yValue });
		}

		/// <summary>
		/// Appends points (as many as the shorter array holds).
		/// </summary>
		/// <param name="xData">The X values.</param>
		/// <param name="yData">The Y values.</param>
		public void PlotXYAppend(double[] xData, double[] yData)
		{
			if (xData == null || yData == null)
			{
				throw new ArgumentNullException(xData == null ? "xData" : "yData");
			}

			int count = Math.Min(xData.Length, yData.Length);
			lock (this.sync)
			{
				for (int i = 0; i < count; i++)
				{
					this.xs.Add(xData[i]);
					this.ys.Add(yData[i]);
				}

				this.Trim();
			}

			this.OnChanged();
		}

		/// <summary>
		/// Gets a point, 0 being the oldest.
		/// </summary>
		/// <param name="index">The point's index.</param>
		/// <param name="xValue">Its X value.</param>
		/// <param name="yValue">Its Y value.</param>
		public void GetDataPoint(int index, out double xValue, out double yValue)
		{
			lock (this.sync)
			{
				if (index < 0 || index >= this.xs.Count)
				{
					throw new ArgumentOutOfRangeException("index");
				}

				xValue = this.xs[index];
				yValue = this.ys[index];
			}
		}

		/// <summary>
		/// Gets a copy of the X values, oldest first.
		/// </summary>
		/// <returns>The values.</returns>
		public double[] GetXData()
		{
			lock (this.sync)
			{
				return this.xs.ToArray();
			}
		}

		/// <summary>
		/// Gets a copy of the Y values, oldest first.
		/// </summary>
		/// <returns>The values.</returns>
		public double[] GetYData()
		{
			lock (this.sync)
			{
				return this.ys.ToArray();
			}
		}

		/// <summary>
		/// Gets copies of both value lists at once.
		/// </summary>
		internal void Snapshot(out double[] x, out double[] y)
		{
			lock (this.sync)
			{
				x = this.xs.ToArray();
				y = this.ys.ToArray();
			}
		}

		/// <summary>
		/// Gets the index of the point nearest in X (or, when byDistance, nearest in both fractions of the axes), or -1.
		/// </summary>
		internal int NearestIndex(double x, double y, bool byDistance)
		{
			double[] xData, yData;
			this.Snapshot(out xData, out yData);
			int best = -1;
			double bestDistance = double.MaxValue;
			for (int i = 0; i < xData.Length; i++)
			{
				double dx = this.xAxis != null ? this.xAxis.ToFraction(xData[i]) - this.xAxis.ToFraction(x) : xData[i] - x;
				double distance = dx * dx;
				if (byDistance)
				{
					double dy = this.yAxis != null ? this.yAxis.ToFraction(yData[i]) - this.yAxis.ToFraction(y) : yData[i] - y;
					distance += dy * dy;
				}

				if (distance < bestDistance)
				{
					bestDistance = distance;
					best = i;
				}
			}

			return best;
		}

		/// <summary>
		/// Raises Changed.
		/// </summary>
		protected void OnChanged()
		{
			this.Changed?.Invoke();
		}

		private void Trim()
		{
			int extra = this.xs.Count - this.historyCapacity;
			if (extra > 0)
			{
				this.xs.RemoveRange(0, extra);
				this.ys.RemoveRange(0, extra);
			}
		}
	}

	/// <summary>
	/// A plot drawn as lines between its points, with optional markers and fill.
	/// </summary>
	public class ScatterPlot : XYPlot
	{
		private Color lineColor = Color.Red;
		private LineStep lineStep = LineStep.None;
		private LineStyle lineStyle = LineStyle.Solid;
		private float lineWidth = 1f;
		private PointStyle pointStyle = PointStyle.None;
		private PlotFillMode fillMode = PlotFillMode.None;
		private Color fillToBaseColor = Color.Gray;

		/// <summary>
		/// Creates a plot without axes (the graph's first axes are used).
		/// </summary>
		public ScatterPlot()
		{
		}

		/// <summary>
		/// Creates a plot on two axes.
		/// </summary>
		/// <param name="xAxis">The X axis.</param>
		/// <param name="yAxis">The Y axis.</param>
		public ScatterPlot(XAxis xAxis, YAxis yAxis)
		{
			this.XAxis = xAxis;
			this.YAxis = yAxis;
		}

		/// <summary>Gets or sets the line and marker colour.</summary>
		public Color LineColor { get { return this.lineColor; } set { this.lineColor = value; this.OnChanged(); } }

		/// <summary>Gets or sets how points are joined.</summary>
		public LineStep LineStep { get { return this.lineStep; } set { this.lineStep = value; this.OnChanged(); } }

		/// <summary>Gets or sets the line pattern.</summary>
		public LineStyle LineStyle { get { return this.lineStyle; } set { this.lineStyle = value ?? LineStyle.Solid; this.OnChanged(); } }

		/// <summary>Gets or sets the line width.</summary>
		public float LineWidth { get { return this.lineWidth; } set { this.lineWidth = value; this.OnChanged(); } }

		/// <summary>Gets or sets the marker drawn at each point.</summary>
		public PointStyle PointStyle { get { return this.pointStyle; } set { this.pointStyle = value ?? PointStyle.None; this.OnChanged(); } }

		/// <summary>Gets or sets how the area under the plot is filled.</summary>
		public PlotFillMode FillMode { get { return this.fillMode; } set { this.fillMode = value; this.OnChanged(); } }

		/// <summary>Gets or sets the fill colour.</summary>
		public Color FillToBaseColor { get { return this.fillToBaseColor; } set { this.fillToBaseColor = value; this.OnChanged(); } }

		/// <summary>
		/// Draws the plot in a plot area against its axes.
		/// </summary>
		internal void Draw(Graphics graphics, RectangleF area, XAxis xAxis, YAxis yAxis)
		{
			double[] xData, yData;
			this.Snapshot(out xData, out yData);
			var points = new List<PointF>(xData.Length * (this.lineStep == LineStep.XYStep ? 2 : 1));
			var segments = new List<PointF[]>();
			for (int i = 0; i <= xData.Length; i++)
			{
				PointF p = i < xData.Length ? ToPixel(area, xAxis, yAxis, xData[i], yData[i]) : new PointF(float.NaN, float.NaN);
				if (float.IsNaN(p.X) || float.IsNaN(p.Y))
				{
					if (points.Count > 0)
					{
						segments.Add(points.ToArray());
						points.Clear();
					}

					continue;
				}

				if (this.lineStep == LineStep.XYStep && points.Count > 0)
				{
					points.Add(new PointF(p.X, points[points.Count - 1].Y));
				}

				points.Add(p);
			}

			if (this.fillMode == PlotFillMode.ToBase && this.fillToBaseColor.A > 0)
			{
				double baseValue = Math.Max(yAxis.Range.Minimum, Math.Min(yAxis.Range.Maximum, 0));
				float baseY = ToPixel(area, xAxis, yAxis, xAxis.Range.Minimum, baseValue).Y;
				using (var brush = new SolidBrush(this.fillToBaseColor))
				{
					foreach (PointF[] segment in segments)
					{
						var polygon = new List<PointF>(segment);
						polygon.Add(new PointF(segment[segment.Length - 1].X, baseY));
						polygon.Add(new PointF(segment[0].X, baseY));
						graphics.FillPolygon(brush, polygon.ToArray());
					}
				}
			}

			using (Pen pen = this.lineStyle.CreatePen(this.lineColor, this.lineWidth))
			{
				if (pen != null)
				{
					foreach (PointF[] segment in segments)
					{
						if (segment.Length > 1)
						{
							graphics.DrawLines(pen, segment);
						}
					}
				}
			}

			if (this.pointStyle != PointStyle.None)
			{
				for (int i = 0; i < xData.Length; i++)
				{
					PointF p = ToPixel(area, xAxis, yAxis, xData[i], yData[i]);
					if (!float.IsNaN(p.X) && !float.IsNaN(p.Y) && area.Contains(p))
					{
						this.pointStyle.Draw(graphics, this.lineColor, p, new SizeF(5, 5));
					}
				}
			}
		}

		/// <summary>
		/// Maps a data point to pixels (NaN where it cannot be shown), keeping far points within what GDI+ draws.
		/// </summary>
		internal static PointF ToPixel(RectangleF area, Axis xAxis, Axis yAxis, double x, double y)
		{
			double fx = xAxis.ToFraction(x);
			double fy = yAxis.ToFraction(y);
			if (double.IsNaN(fx) || double.IsNaN(fy) || double.IsInfinity(fx) || double.IsInfinity(fy))
			{
				return new PointF(float.NaN, float.NaN);
			}

			double px = area.Left + Math.Max(-100, Math.Min(101, fx)) * area.Width;
			double py = area.Bottom - Math.Max(-100, Math.Min(101, fy)) * area.Height;
			return new PointF((float)px, (float)py);
		}
	}
}
