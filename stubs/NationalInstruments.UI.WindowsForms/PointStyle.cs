// Stand-in for NationalInstruments.UI.PointStyle of the Measurement Studio Windows Forms UI: the class-based
// enumeration of point markers (the program round-trips its member names with its own PointStyleOption).
namespace NationalInstruments.UI
{
	using System.Drawing;
	using NationalInstruments;

	/// <summary>
	/// A point marker.
	/// </summary>
	public sealed class PointStyle : EnumObject
	{
		/// <summary>No marker.</summary>
		public static readonly PointStyle None = new PointStyle("None", Shape.None, false);

		/// <summary>An x.</summary>
		public static readonly PointStyle Cross = new PointStyle("Cross", Shape.Cross, false);

		/// <summary>A +.</summary>
		public static readonly PointStyle Plus = new PointStyle("Plus", Shape.Plus, false);

		/// <summary>Filled circle.</summary>
		public static readonly PointStyle SolidCircle = new PointStyle("SolidCircle", Shape.Circle, true);

		/// <summary>Hollow circle.</summary>
		public static readonly PointStyle EmptyCircle = new PointStyle("EmptyCircle", Shape.Circle, false);

		/// <summary>Filled square.</summary>
		public static readonly PointStyle SolidSquare = new PointStyle("SolidSquare", Shape.Square, true);

		/// <summary>Hollow square.</summary>
		public static readonly PointStyle EmptySquare = new PointStyle("EmptySquare", Shape.Square, false);

		/// <summary>Filled diamond.</summary>
		public static readonly PointStyle SolidDiamond = new PointStyle("SolidDiamond", Shape.Diamond, true);

		/// <summary>Hollow diamond.</summary>
		public static readonly PointStyle EmptyDiamond = new PointStyle("EmptyDiamond", Shape.Diamond, false);

		/// <summary>Filled triangle pointing up.</summary>
		public static readonly PointStyle SolidTriangleUp = new PointStyle("SolidTriangleUp", Shape.TriangleUp, true);

		/// <summary>Hollow triangle pointing up.</summary>
		public static readonly PointStyle EmptyTriangleUp = new PointStyle("EmptyTriangleUp", Shape.TriangleUp, false);

		/// <summary>Filled triangle pointing down.</summary>
		public static readonly PointStyle SolidTriangleDown = new PointStyle("SolidTriangleDown", Shape.TriangleDown, true);

		/// <summary>Hollow triangle pointing down.</summary>
		public static readonly PointStyle EmptyTriangleDown = new PointStyle("EmptyTriangleDown", Shape.TriangleDown, false);

		/// <summary>Filled triangle pointing left.</summary>
		public static readonly PointStyle SolidTriangleLeft = new PointStyle("SolidTriangleLeft", Shape.TriangleLeft, true);

		/// <summary>Hollow triangle pointing left.</summary>
		public static readonly PointStyle EmptyTriangleLeft = new PointStyle("EmptyTriangleLeft", Shape.TriangleLeft, false);

		/// <summary>Filled triangle pointing right.</summary>
		public static readonly PointStyle SolidTriangleRight = new PointStyle("SolidTriangleRight", Shape.TriangleRight, true);

		/// <summary>Hollow triangle pointing right.</summary>
		public static readonly PointStyle EmptyTriangleRight = new PointStyle("EmptyTriangleRight", Shape.TriangleRight, false);

		private readonly Shape shape;
		private readonly bool solid;

		private PointStyle(string name, Shape shape, bool solid)
			: base(name)
		{
			this.shape = shape;
			this.solid = solid;
		}

		private enum Shape
		{
			None, Cross, Plus, Circle, Square, Diamond, TriangleUp, TriangleDown, TriangleLeft, TriangleRight
		}

		/// <summary>
		/// Draws the marker centred on a point.
		/// </summary>
		internal void Draw(Graphics graphics, Color color, PointF center, SizeF size)
		{
			if (this.shape == Shape.None || size.Width <= 0 || size.Height <= 0 || color.A == 0)
			{
				return;
			}

			float l = center.X - size.Width / 2, r = center.X + size.Width / 2;
			float t = center.Y - size.Height / 2, b = center.Y + size.Height / 2;
			using (var pen = new Pen(color))
			{
				switch (this.shape)
				{
					case Shape.Cross:
						graphics.DrawLine(pen, l, t, r, b);
						graphics.DrawLine(pen, l, b, r, t);
						return;
					case Shape.Plus:
						graphics.DrawLine(pen, l, center.Y, r, center.Y);
						graphics.DrawLine(pen, center.X, t, center.X, b);
						return;
					case Shape.Circle:
						if (this.solid)
						{
							using (var brush = new SolidBrush(color))
							{
								graphics.FillEllipse(brush, l, t, size.Width, size.Height);
							}
						}
						else
						{
							graphics.DrawEllipse(pen, l, t, size.Width, size.Height);
						}

						return;
				}

				PointF[] corners;
				switch (this.shape)
				{
					case Shape.Square:
						corners = new[] { new PointF(l, t), new PointF(r, t), new PointF(r, b), new PointF(l, b) };
						break;
					case Shape.Diamond:
						corners = new[] { new PointF(center.X, t), new PointF(r, center.Y), new PointF(center.X, b), new PointF(l, center.Y) };
						break;
					case Shape.TriangleUp:
						corners = new[] { new PointF(center.X, t), new PointF(r, b), new PointF(l, b) };
						break;
					case Shape.TriangleDown:
						corners = new[] { new PointF(l, t), new PointF(r, t), new PointF(center.X, b) };
						break;
					case Shape.TriangleLeft:
						corners = new[] { new PointF(l, center.Y), new PointF(r, t), new PointF(r, b) };
						break;
					default:
						corners = new[] { new PointF(l, t), new PointF(r, center.Y), new PointF(l, b) };
						break;
				}

				if (this.solid)
				{
					using (var brush = new SolidBrush(color))
					{
						graphics.FillPolygon(brush, corners);
					}
				}
				else
				{
					graphics.DrawPolygon(pen, corners);
				}
			}
		}
	}
}
