// Stand-in for the enumerations of the Measurement Studio Windows Forms UI (NationalInstruments.UI namespace),
// holding the members the program names plus the defaults the controls start with.
namespace NationalInstruments.UI
{
	using System;

	/// <summary>How an axis range is kept.</summary>
	public enum AxisMode
	{
		/// <summary>The range changes only when it is set (or by zoom and pan).</summary>
		Fixed
	}

	/// <summary>Border drawn around a control or its plot area.</summary>
	public enum Border
	{
		/// <summary>No border.</summary>
		None,

		/// <summary>A plain line.</summary>
		Solid
	}

	/// <summary>Where a slide shows its caption.</summary>
	public enum CaptionPosition
	{
		/// <summary>Above the slide.</summary>
		Top
	}

	/// <summary>Whether a cursor line is shown.</summary>
	public enum CursorCrosshairMode
	{
		/// <summary>The line is hidden.</summary>
		Off,

		/// <summary>The line is shown through the cursor position.</summary>
		OnCursorAndMouse
	}

	/// <summary>How a cursor follows plot data.</summary>
	public enum CursorSnapMode
	{
		/// <summary>Moves freely; the user can drag it.</summary>
		Floating,

		/// <summary>Moves only when set by code; the user cannot drag it.</summary>
		Fixed,

		/// <summary>Jumps to the data point of its plot nearest to where it is moved.</summary>
		NearestPoint,

		/// <summary>Follows its plot: X picks the data point nearest in X, Y is that point's value.</summary>
		ToPlot
	}

	/// <summary>How a custom scale division is shown.</summary>
	public enum CustomDivisionDisplayStyle
	{
		/// <summary>Tick and label like a major division.</summary>
		Normal
	}

	/// <summary>Fill pattern of a slide's fill.</summary>
	public enum FillStyle
	{
		/// <summary>No fill.</summary>
		None
	}

	/// <summary>How a FormatString reads a double.</summary>
	public enum FormatStringMode
	{
		/// <summary>As a number, with a .NET numeric format.</summary>
		Numeric,

		/// <summary>As a time in seconds, with a .NET date and time format.</summary>
		DateTime
	}

	/// <summary>Interactions a graph allows.</summary>
	[Flags]
	public enum GraphInteractionModes
	{
		/// <summary>No interaction.</summary>
		None = 0,

		/// <summary>Cursors can be dragged.</summary>
		DragCursor = 1
	}

	/// <summary>What dragging in the plot area of a graph does.</summary>
	public enum GraphDefaultInteractionMode
	{
		/// <summary>Nothing.</summary>
		None,

		/// <summary>Moves the ranges of all axes; raises Pan.</summary>
		Pan,

		/// <summary>Zooms the X axes to the dragged span; raises Zoom.</summary>
		ZoomX,

		/// <summary>Zooms the Y axes to the dragged span; raises Zoom.</summary>
		ZoomY,

		/// <summary>Zooms all axes to the dragged rectangle; raises Zoom.</summary>
		ZoomXY
	}

	/// <summary>Interactions a slide allows.</summary>
	[Flags]
	public enum LinearNumericPointerInteractionModes
	{
		/// <summary>The pointer can be dragged (and the track clicked).</summary>
		DragPointer = 1
	}

	/// <summary>How a plot joins its points.</summary>
	public enum LineStep
	{
		/// <summary>Straight lines.</summary>
		None,

		/// <summary>Horizontal to the next X, then vertical.</summary>
		XYStep
	}

	/// <summary>How a slide coerces its value.</summary>
	public enum NumericCoercionMode
	{
		/// <summary>Not coerced (besides the range).</summary>
		None,

		/// <summary>To the nearest major division.</summary>
		ToDivisions,

		/// <summary>To the nearest whole step of 1 from the range minimum.</summary>
		ToInterval
	}

	/// <summary>How a slide fills its track.</summary>
	public enum NumericFillMode
	{
		/// <summary>No fill.</summary>
		None
	}

	/// <summary>What a slide does with a value outside its range.</summary>
	public enum NumericOutOfRangeMode
	{
		/// <summary>The value is clamped to the range.</summary>
		CoerceToRange
	}

	/// <summary>Side of a slide on which its scale is drawn.</summary>
	public enum NumericScalePosition
	{
		/// <summary>Below a horizontal slide.</summary>
		Bottom,

		/// <summary>Right of a vertical slide.</summary>
		Right
	}

	/// <summary>How a plot fills the area under it.</summary>
	public enum PlotFillMode
	{
		/// <summary>No fill.</summary>
		None,

		/// <summary>Filled down to the base (Y = 0, kept inside the Y range).</summary>
		ToBase
	}

	/// <summary>Interactions on an axis scale itself.</summary>
	public enum ScaleInteractionMode
	{
		/// <summary>None.</summary>
		None,

		/// <summary>None, and blocked.</summary>
		Blocked
	}

	/// <summary>Mapping of an axis.</summary>
	public enum ScaleType
	{
		/// <summary>Linear.</summary>
		Linear,

		/// <summary>Base-10 logarithmic.</summary>
		Logarithmic,

		/// <summary>Base-10 logarithmic (same as Logarithmic).</summary>
		Log10 = Logarithmic
	}

	/// <summary>Look of a slide.</summary>
	public enum SlideStyle
	{
		/// <summary>Sunken track with a raised, rounded pointer.</summary>
		RaisedWithRoundedGrip
	}

	/// <summary>Side of the plot area on which a Y axis stands.</summary>
	public enum YAxisPosition
	{
		/// <summary>Left.</summary>
		Left,

		/// <summary>Right.</summary>
		Right
	}
}
