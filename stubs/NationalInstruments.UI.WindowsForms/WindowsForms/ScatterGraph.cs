// Stand-in for NationalInstruments.UI.WindowsForms.ScatterGraph of the Measurement Studio Windows Forms UI: a graph
// control drawing its scatter plots, axes and cursors plainly with GDI+, with cursor dragging, pan and zoom.
namespace NationalInstruments.UI.WindowsForms
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Linq;
	using System.Windows.Forms;
	using NationalInstruments.UI;

	/// <summary>
	/// A graph of X/Y plots.
	/// </summary>
	public class ScatterGraph : Control, ISupportInitialize
	{
		private const int Pad = 6;
		private const int HitDistance = 4;

		private readonly Dictionary<Axis, Rectangle> axisAreas = new Dictionary<Axis, Rectangle>();
		private RectangleF plotArea;
		private Border border = Border.Solid;
		private Border plotAreaBorder = Border.Solid;
		private Color plotAreaColor = Color.White;
		private bool repaintPending;

		// Interaction state: the cursor being dragged, or the pan/zoom start point.
		private XYCursor dragCursor;
		private bool dragVertical;
		private bool dragHorizontal;
		private Point? dragStart;
		private Point dragNow;
		private Dictionary<Axis, Range> panRanges;
		private bool cursorSetByGraph;

		/// <summary>
		/// Creates an empty graph.
		/// </summary>
		public ScatterGraph()
		{
			this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
			this.Plots = new ElementCollection<ScatterPlot> { Changed = this.Attach };
			this.XAxes = new ElementCollection<XAxis> { Changed = this.Attach };
			this.YAxes = new ElementCollection<YAxis> { Changed = this.Attach };
			this.Cursors = new ElementCollection<XYCursor> { Changed = this.Attach };
			this.BackColor = SystemColors.Control;
			this.ForeColor = Color.Black;
		}

		/// <summary>Raised after the user panned the axes.</summary>
		public event ActionEventHandler Pan;

		/// <summary>Raised after the user zoomed the axes.</summary>
		public event ActionEventHandler Zoom;

		/// <summary>Gets the plots, drawn in order.</summary>
		public ElementCollection<ScatterPlot> Plots { get; }

		/// <summary>Gets the X axes.</summary>
		public ElementCollection<XAxis> XAxes { get; }

		/// <summary>Gets the Y axes.</summary>
		public ElementCollection<YAxis> YAxes { get; }

		/// <summary>Gets the cursors.</summary>
		public ElementCollection<XYCursor> Cursors { get; }

		/// <summary>Gets or sets the border around the control.</summary>
		public Border Border { get { return this.border; } set { this.border = value; this.Invalidate(); } }

		/// <summary>Gets or sets the border around the plot area.</summary>
		public Border PlotAreaBorder { get { return this.plotAreaBorder; } set { this.plotAreaBorder = value; this.Invalidate(); } }

		/// <summary>Gets or sets the plot area colour.</summary>
		public Color PlotAreaColor { get { return this.plotAreaColor; } set { this.plotAreaColor = value; this.Invalidate(); } }

		/// <summary>Gets or sets the allowed interactions (DragCursor lets the user drag cursors).</summary>
		public GraphInteractionModes InteractionMode { get; set; } = GraphInteractionModes.DragCursor;

		/// <summary>Gets or sets what dragging in the plot area does.</summary>
		public GraphDefaultInteractionMode InteractionModeDefault { get; set; }

		/// <summary>Gets or sets whether zooming is animated (it is always immediate here).</summary>
		public bool ZoomAnimation { get; set; }

		/// <summary>
		/// Gets the X axis whose scale is at a point of the control, or null.
		/// </summary>
		/// <param name="x">The X pixel.</param>
		/// <param name="y">The Y pixel.</param>
		/// <returns>The axis.</returns>
		public XAxis GetXAxisAt(int x, int y)
		{
			return this.axisAreas.Where(pair => pair.Key is XAxis && pair.Value.Contains(x, y)).Select(pair => (XAxis)pair.Key).FirstOrDefault();
		}

		/// <summary>
		/// Gets the Y axis whose scale is at a point of the control, or null.
		/// </summary>
		/// <param name="x">The X pixel.</param>
		/// <param name="y">The Y pixel.</param>
		/// <returns>The axis.</returns>
		public YAxis GetYAxisAt(int x, int y)
		{
			return this.axisAreas.Where(pair => pair.Key is YAxis && pair.Value.Contains(x, y)).Select(pair => (YAxis)pair.Key).FirstOrDefault();
		}

		/// <summary>
		/// Draws the graph on another surface (e.g. an image).
		/// </summary>
		/// <param name="args">Where to draw.</param>
		public void Draw(ComponentDrawArgs args)
		{
			this.Render(args.Graphics, args.Bounds, null);
		}

		/// <inheritdoc/>
		public void BeginInit()
		{
		}

		/// <inheritdoc/>
		public void EndInit()
		{
			this.Attach();
		}

		/// <inheritdoc/>
		protected override void OnPaint(PaintEventArgs e)
		{
			this.Render(e.Graphics, this.ClientRectangle, this.axisAreas);
			if (this.dragStart.HasValue && this.dragCursor == null && this.panRanges == null)
			{
				using (var pen = new Pen(this.ForeColor) { DashStyle = DashStyle.Dash })
				{
					Rectangle zoom = this.ZoomRectangle();
					e.Graphics.DrawRectangle(pen, zoom.X, zoom.Y, zoom.Width, zoom.Height);
				}
			}
		}

		/// <inheritdoc/>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.Button != MouseButtons.Left)
			{
				return;
			}

			this.dragCursor = this.CursorAt(e.Location, out this.dragVertical, out this.dragHorizontal);
			if (this.dragCursor == null && !this.plotArea.Contains(e.Location))
			{
				return;
			}

			if (this.dragCursor != null || this.InteractionModeDefault != GraphDefaultInteractionMode.None)
			{
				this.dragStart = e.Location;
				this.dragNow = e.Location;
				this.Capture = true;
			}

			if (this.dragCursor == null && this.InteractionModeDefault == GraphDefaultInteractionMode.Pan)
			{
				this.panRanges = new Dictionary<Axis, Range>();
				foreach (Axis axis in this.XAxes.Cast<Axis>().Concat(this.YAxes))
				{
					this.panRanges[axis] = axis.Range;
				}
			}
		}

		/// <inheritdoc/>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (!this.dragStart.HasValue)
			{
				bool vertical, horizontal;
				XYCursor hover = this.CursorAt(e.Location, out vertical, out horizontal);
				if (hover != null)
				{
					this.cursorSetByGraph = true;
					this.Cursor = vertical && horizontal ? System.Windows.Forms.Cursors.SizeAll : vertical ? System.Windows.Forms.Cursors.SizeWE : System.Windows.Forms.Cursors.SizeNS;
				}
				else if (this.cursorSetByGraph)
				{
					this.cursorSetByGraph = false;
					this.Cursor = System.Windows.Forms.Cursors.Default;
				}

				return;
			}

			this.dragNow = e.Location;
			if (this.dragCursor != null)
			{
				Axis xAxis, yAxis;
				if (this.AxesOf(this.dragCursor.Plot, out xAxis, out yAxis))
				{
					double x = this.dragVertical ? xAxis.FromFraction((e.X - this.plotArea.Left) / this.plotArea.Width) : this.dragCursor.XPosition;
					double y = this.dragHorizontal ? yAxis.FromFraction((this.plotArea.Bottom - e.Y) / this.plotArea.Height) : this.dragCursor.YPosition;
					this.dragCursor.MoveCursor(x, y);
				}
			}
			else if (this.panRanges != null)
			{
				float dx = (this.dragStart.Value.X - e.X) / this.plotArea.Width;
				float dy = (e.Y - this.dragStart.Value.Y) / this.plotArea.Height;
				foreach (KeyValuePair<Axis, Range> pair in this.panRanges)
				{
					pair.Key.Range = pair.Value;
					pair.Key.Range = pair.Key.Shifted(pair.Key is XAxis ? dx : dy);
				}
			}
			else
			{
				this.Invalidate();
			}
		}

		/// <inheritdoc/>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (!this.dragStart.HasValue)
			{
				return;
			}

			bool panned = this.panRanges != null && this.dragNow != this.dragStart.Value;
			bool zoomed = this.dragCursor == null && this.panRanges == null && this.ApplyZoom();
			this.dragStart = null;
			this.dragCursor = null;
			this.panRanges = null;
			this.Capture = false;
			this.Invalidate();
			if (panned)
			{
				this.Pan?.Invoke(this, new ActionEventArgs());
			}

			if (zoomed)
			{
				this.Zoom?.Invoke(this, new ActionEventArgs());
			}
		}

		/// <summary>
		/// Points every plot, axis and cursor at this graph, so that their changes repaint it.
		/// </summary>
		private void Attach()
		{
			foreach (ScatterPlot plot in this.Plots)
			{
				plot.Changed = this.RequestRepaint;
			}

			foreach (Axis axis in this.XAxes.Cast<Axis>().Concat(this.YAxes))
			{
				axis.Changed = this.RequestRepaint;
			}

			foreach (XYCursor cursor in this.Cursors)
			{
				cursor.Changed = this.RequestRepaint;
			}

			this.RequestRepaint();
		}

		/// <summary>
		/// Asks for a repaint; safe from any thread, and several requests from other threads before it runs make one.
		/// </summary>
		private void RequestRepaint()
		{
			if (!this.IsHandleCreated || this.IsDisposed)
			{
				return;
			}

			if (!this.InvokeRequired)
			{
				this.Invalidate();
				return;
			}

			if (!this.repaintPending)
			{
				this.repaintPending = true;
				this.BeginInvoke(new MethodInvoker(() =>
				{
					this.repaintPending = false;
					this.Invalidate();
				}));
			}
		}

		private bool AxesOf(XYPlot plot, out Axis xAxis, out Axis yAxis)
		{
			xAxis = (plot != null ? plot.XAxis : null) ?? this.XAxes.FirstOrDefault();
			yAxis = (plot != null ? plot.YAxis : null) ?? this.YAxes.FirstOrDefault();
			return xAxis != null && yAxis != null && this.plotArea.Width > 0 && this.plotArea.Height > 0;
		}

		/// <summary>
		/// Gets the draggable cursor whose line or marker is at a point, and which of its lines that is.
		/// </summary>
		private XYCursor CursorAt(Point point, out bool vertical, out bool horizontal)
		{
			vertical = horizontal = false;
			if ((this.InteractionMode & GraphInteractionModes.DragCursor) == 0 || !this.plotArea.Contains(point))
			{
				return null;
			}

			foreach (XYCursor cursor in this.Cursors.Reverse())
			{
				Axis xAxis, yAxis;
				if (!cursor.Visible || cursor.SnapMode == CursorSnapMode.Fixed || !this.AxesOf(cursor.Plot, out xAxis, out yAxis))
				{
					continue;
				}

				PointF p = ScatterPlot.ToPixel(this.plotArea, xAxis, yAxis, cursor.XPosition, cursor.YPosition);
				bool nearX = Math.Abs(p.X - point.X) <= HitDistance;
				bool nearY = Math.Abs(p.Y - point.Y) <= HitDistance;
				bool hasVertical = cursor.VerticalCrosshairMode == CursorCrosshairMode.OnCursorAndMouse;
				bool hasHorizontal = cursor.HorizontalCrosshairMode == CursorCrosshairMode.OnCursorAndMouse;
				if ((nearX && nearY) || (nearX && hasVertical) || (nearY && hasHorizontal))
				{
					// A cursor on a plot moves along it, so only its X is dragged.
					bool free = cursor.SnapMode == CursorSnapMode.Floating;
					vertical = nearX || !hasHorizontal;
					horizontal = free && (nearY || !hasVertical);
					vertical |= !free;
					return cursor;
				}
			}

			return null;
		}

		private Rectangle ZoomRectangle()
		{
			Rectangle area = Rectangle.Round(this.plotArea);
			int left = Math.Min(this.dragStart.Value.X, this.dragNow.X), right = Math.Max(this.dragStart.Value.X, this.dragNow.X);
			int top = Math.Min(this.dragStart.Value.Y, this.dragNow.Y), bottom = Math.Max(this.dragStart.Value.Y, this.dragNow.Y);
			if (this.InteractionModeDefault == GraphDefaultInteractionMode.ZoomX)
			{
				top = area.Top;
				bottom = area.Bottom;
			}
			else if (this.InteractionModeDefault == GraphDefaultInteractionMode.ZoomY)
			{
				left = area.Left;
				right = area.Right;
			}

			return Rectangle.Intersect(Rectangle.FromLTRB(left, top, right, bottom), area);
		}

		private bool ApplyZoom()
		{
			Rectangle zoom = this.ZoomRectangle();
			bool zoomX = this.InteractionModeDefault == GraphDefaultInteractionMode.ZoomX || this.InteractionModeDefault == GraphDefaultInteractionMode.ZoomXY;
			bool zoomY = this.InteractionModeDefault == GraphDefaultInteractionMode.ZoomY || this.InteractionModeDefault == GraphDefaultInteractionMode.ZoomXY;
			if ((!zoomX && !zoomY) || (zoomX && zoom.Width < 3) || (zoomY && zoom.Height < 3))
			{
				return false;
			}

			double left = (zoom.Left - this.plotArea.Left) / this.plotArea.Width, right = (zoom.Right - this.plotArea.Left) / this.plotArea.Width;
			double bottom = (this.plotArea.Bottom - zoom.Bottom) / this.plotArea.Height, top = (this.plotArea.Bottom - zoom.Top) / this.plotArea.Height;
			foreach (Axis axis in zoomX ? this.XAxes.Cast<Axis>() : Enumerable.Empty<Axis>())
			{
				axis.Range = axis.Between(left, right) ?? axis.Range;
			}

			foreach (Axis axis in zoomY ? this.YAxes.Cast<Axis>() : Enumerable.Empty<Axis>())
			{
				axis.Range = axis.Between(bottom, top) ?? axis.Range;
			}

			return true;
		}

		/// <summary>
		/// Draws the whole graph in a rectangle; when areas is given, the plot area and scale areas are kept for
		/// mouse handling.
		/// </summary>
		private void Render(Graphics g, Rectangle bounds, Dictionary<Axis, Rectangle> areas)
		{
			Font font = this.Font;
			using (var back = new SolidBrush(this.BackColor))
			{
				g.FillRectangle(back, bounds);
			}

			// Layout: visible Y scales stack outwards on their side, visible X scales stack downwards.
			var scaleAreas = new Dictionary<Axis, Rectangle>();
			int left = bounds.Left + Pad, right = bounds.Right - Pad, top = bounds.Top + Pad, bottom = bounds.Bottom - Pad;
			int labelHeight = font.Height;
			foreach (XAxis axis in this.XAxes.Where(a => a.Visible))
			{
				int height = Math.Max(axis.MinimumHeight, axis.MajorDivisions.LabelVisible ? labelHeight + 8 : 6);
				if (axis.CaptionVisible && axis.Caption.Length > 0)
				{
					height += labelHeight;
				}

				scaleAreas[axis] = new Rectangle(0, bottom - height, 0, height);
				bottom -= height;
			}

			foreach (YAxis axis in this.YAxes.Where(a => a.Visible))
			{
				int width = axis.MinimumWidth;
				if (axis.MajorDivisions.LabelVisible)
				{
					width = Math.Max(width, 8 + axis.MajorValues().Select(v => (int)g.MeasureString(FormatString.Format(axis.MajorDivisions.LabelFormat, v), font).Width).DefaultIfEmpty(0).Max());
				}

				if (axis.CaptionVisible && axis.Caption.Length > 0)
				{
					width += labelHeight;
				}

				width = Math.Max(width, 6);
				if (axis.Position == YAxisPosition.Left)
				{
					scaleAreas[axis] = new Rectangle(left, 0, width, 0);
					left += width;
				}
				else
				{
					scaleAreas[axis] = new Rectangle(right - width, 0, width, 0);
					right -= width;
				}
			}

			var area = new RectangleF(left, top, Math.Max(1, right - left), Math.Max(1, bottom - top));
			foreach (Axis axis in scaleAreas.Keys.ToList())
			{
				Rectangle r = scaleAreas[axis];
				scaleAreas[axis] = axis is XAxis ? new Rectangle(left, r.Y, right - left, r.Height) : new Rectangle(r.X, top, r.Width, bottom - top);
			}

			if (areas != null)
			{
				this.plotArea = area;
				areas.Clear();
				foreach (KeyValuePair<Axis, Rectangle> pair in scaleAreas)
				{
					areas[pair.Key] = pair.Value;
				}
			}

			if (this.plotAreaColor.A > 0)
			{
				using (var brush = new SolidBrush(this.plotAreaColor))
				{
					g.FillRectangle(brush, area);
				}
			}

			GraphicsState state = g.Save();
			g.SetClip(area);
			foreach (Axis axis in this.XAxes.Cast<Axis>().Concat(this.YAxes))
			{
				DrawGrid(g, area, axis, axis.MinorDivisions, axis.MinorValues());
				DrawGrid(g, area, axis, axis.MajorDivisions, axis.MajorValues());
			}

			foreach (ScatterPlot plot in this.Plots.ToList())
			{
				Axis xAxis, yAxis;
				if (plot.Visible && this.AxesOfIn(plot, out xAxis, out yAxis))
				{
					plot.Draw(g, area, (XAxis)xAxis, (YAxis)yAxis);
				}
			}

			foreach (XYCursor cursor in this.Cursors.ToList())
			{
				Axis xAxis, yAxis;
				if (this.AxesOfIn(cursor.Plot, out xAxis, out yAxis))
				{
					cursor.Draw(g, font, area, xAxis, yAxis);
				}
			}

			g.Restore(state);
			foreach (KeyValuePair<Axis, Rectangle> pair in scaleAreas)
			{
				this.DrawScale(g, font, area, pair.Key, pair.Value);
			}

			using (var pen = new Pen(this.ForeColor))
			{
				if (this.plotAreaBorder == Border.Solid)
				{
					g.DrawRectangle(pen, area.X, area.Y, area.Width, area.Height);
				}

				if (this.border == Border.Solid)
				{
					g.DrawRectangle(pen, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
				}
			}
		}

		private bool AxesOfIn(XYPlot plot, out Axis xAxis, out Axis yAxis)
		{
			xAxis = (plot != null ? plot.XAxis : null) ?? this.XAxes.FirstOrDefault();
			yAxis = (plot != null ? plot.YAxis : null) ?? this.YAxes.FirstOrDefault();
			return xAxis != null && yAxis != null;
		}

		private static void DrawGrid(Graphics g, RectangleF area, Axis axis, ScaleDivisions divisions, List<double> values)
		{
			if (!divisions.GridVisible)
			{
				return;
			}

			using (Pen pen = divisions.GridLineStyle.CreatePen(divisions.GridColor, 1f))
			{
				if (pen == null)
				{
					return;
				}

				foreach (double value in values)
				{
					double f = axis.ToFraction(value);
					if (axis is XAxis)
					{
						float x = (float)(area.Left + f * area.Width);
						g.DrawLine(pen, x, area.Top, x, area.Bottom);
					}
					else
					{
						float y = (float)(area.Bottom - f * area.Height);
						g.DrawLine(pen, area.Left, y, area.Right, y);
					}
				}
			}
		}

		private void DrawScale(Graphics g, Font font, RectangleF area, Axis axis, Rectangle scale)
		{
			bool isX = axis is XAxis;
			bool onLeft = !isX && ((YAxis)axis).Position == YAxisPosition.Left;
			ScaleDivisions major = axis.MajorDivisions;
			Color tickColor = major.TickColor.IsEmpty ? this.ForeColor : major.TickColor;
			Color labelColor = major.LabelForeColor.IsEmpty ? this.ForeColor : major.LabelForeColor;
			Color baseColor = isX && !((XAxis)axis).BaseLineColor.IsEmpty ? ((XAxis)axis).BaseLineColor : tickColor;
			using (var tickPen = new Pen(tickColor))
			using (var basePen = new Pen(baseColor))
			using (var labelBrush = new SolidBrush(labelColor))
			{
				if (isX)
				{
					g.DrawLine(basePen, scale.Left, scale.Top, scale.Right, scale.Top);
				}
				else
				{
					float x = onLeft ? scale.Right : scale.Left;
					g.DrawLine(basePen, x, scale.Top, x, scale.Bottom);
				}

				this.DrawTicks(g, area, axis, scale, axis.MinorDivisions, axis.MinorValues(), tickPen, null, font);
				this.DrawTicks(g, area, axis, scale, major, axis.MajorValues(), tickPen, labelBrush, font);
			}

			if (!axis.CaptionVisible || axis.Caption.Length == 0)
			{
				return;
			}

			Color captionColor = axis.CaptionForeColor.IsEmpty ? this.ForeColor : axis.CaptionForeColor;
			using (var captionBrush = new SolidBrush(captionColor))
			using (var captionBack = new SolidBrush(axis.CaptionBackColor))
			using (var format = new StringFormat { Alignment = StringAlignment.Center })
			{
				SizeF size = g.MeasureString(axis.Caption, font);
				if (isX)
				{
					var r = new RectangleF(scale.Left + (scale.Width - size.Width) / 2, scale.Bottom - font.Height, size.Width, font.Height);
					g.FillRectangle(captionBack, r);
					g.DrawString(axis.Caption, font, captionBrush, scale.Left + scale.Width / 2f, r.Top, format);
				}
				else
				{
					GraphicsState state = g.Save();
					float x = onLeft ? scale.Left : scale.Right - font.Height;
					g.TranslateTransform(x, scale.Top + scale.Height / 2f);
					g.RotateTransform(-90);
					g.FillRectangle(captionBack, -size.Width / 2, 0, size.Width, font.Height);
					g.DrawString(axis.Caption, font, captionBrush, 0, 0, format);
					g.Restore(state);
				}
			}
		}

		private void DrawTicks(Graphics g, RectangleF area, Axis axis, Rectangle scale, ScaleDivisions divisions, List<double> values, Pen tickPen, Brush labelBrush, Font font)
		{
			bool isX = axis is XAxis;
			bool onLeft = !isX && ((YAxis)axis).Position == YAxisPosition.Left;
			float tick = divisions.TickVisible ? divisions.TickLength : 0;
			Brush labelBack = divisions.LabelBackColor.A > 0 ? new SolidBrush(divisions.LabelBackColor) : null;
			try
			{
				foreach (double value in values)
				{
					double f = axis.ToFraction(value);
					if (double.IsNaN(f) || f < -1e-6 || f > 1 + 1e-6)
					{
						continue;
					}

					string text = labelBrush != null && divisions.LabelVisible ? FormatString.Format(divisions.LabelFormat, value) : null;
					SizeF size = text != null ? g.MeasureString(text, font) : SizeF.Empty;
					if (isX)
					{
						float x = (float)(area.Left + f * area.Width);
						if (tick > 0)
						{
							g.DrawLine(tickPen, x, scale.Top, x, scale.Top + tick);
						}

						if (text != null)
						{
							var r = new RectangleF(x - size.Width / 2, scale.Top + tick + 1, size.Width, size.Height);
							if (labelBack != null)
							{
								g.FillRectangle(labelBack, r);
							}

							g.DrawString(text, font, labelBrush, r.Location);
						}
					}
					else
					{
						float y = (float)(area.Bottom - f * area.Height);
						float edge = onLeft ? scale.Right : scale.Left;
						if (tick > 0)
						{
							g.DrawLine(tickPen, edge, y, onLeft ? edge - tick : edge + tick, y);
						}

						if (text != null)
						{
							var r = new RectangleF(onLeft ? edge - tick - 1 - size.Width : edge + tick + 1, y - size.Height / 2, size.Width, size.Height);
							if (labelBack != null)
							{
								g.FillRectangle(labelBack, r);
							}

							g.DrawString(text, font, labelBrush, r.Location);
						}
					}
				}
			}
			finally
			{
				labelBack?.Dispose();
			}
		}
	}
}
