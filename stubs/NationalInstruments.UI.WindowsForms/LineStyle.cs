// Stand-in for NationalInstruments.UI.LineStyle of the Measurement Studio Windows Forms UI: the class-based
// enumeration of line patterns (the program round-trips its member names with its own LineStyleOption).
namespace NationalInstruments.UI
{
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using NationalInstruments;

	/// <summary>
	/// A line pattern.
	/// </summary>
	public sealed class LineStyle : EnumObject
	{
		/// <summary>No line.</summary>
		public static readonly LineStyle None = new LineStyle("None", DashStyle.Solid);

		/// <summary>Solid line.</summary>
		public static readonly LineStyle Solid = new LineStyle("Solid", DashStyle.Solid);

		/// <summary>Dotted line.</summary>
		public static readonly LineStyle Dot = new LineStyle("Dot", DashStyle.Dot);

		/// <summary>Dashed line.</summary>
		public static readonly LineStyle Dash = new LineStyle("Dash", DashStyle.Dash);

		/// <summary>Dash-dot line.</summary>
		public static readonly LineStyle DashDot = new LineStyle("DashDot", DashStyle.DashDot);

		/// <summary>Dash-dot-dot line.</summary>
		public static readonly LineStyle DashDotDot = new LineStyle("DashDotDot", DashStyle.DashDotDot);

		private readonly DashStyle dashStyle;

		private LineStyle(string name, DashStyle dashStyle)
			: base(name)
		{
			this.dashStyle = dashStyle;
		}

		/// <summary>
		/// Makes a pen drawing this pattern, or null for None.
		/// </summary>
		internal Pen CreatePen(Color color, float width)
		{
			if (this == None || color.A == 0)
			{
				return null;
			}

			return new Pen(color, width < 1f ? 1f : width) { DashStyle = this.dashStyle };
		}
	}
}
