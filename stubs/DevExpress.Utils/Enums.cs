// Stand-in for the DevExpress.Utils enumerations the program's designer code sets.
namespace DevExpress.Utils
{
	/// <summary>Three-state boolean: Default leaves the control's own choice.</summary>
	public enum DefaultBoolean { Default, True, False }

	/// <summary>Horizontal text alignment.</summary>
	public enum HorzAlignment { Default, Near, Center, Far }

	/// <summary>Vertical text alignment.</summary>
	public enum VertAlignment { Default, Top, Center, Bottom }

	/// <summary>Text wrapping.</summary>
	public enum WordWrap { Default, Wrap, NoWrap }

	/// <summary>Where a caption stands relative to its content.</summary>
	public enum Locations { Default, Left, Top, Right, Bottom }

	/// <summary>The icon shown in a tooltip.</summary>
	public enum ToolTipIconType { None, Information, Warning, Error, Question }
}
