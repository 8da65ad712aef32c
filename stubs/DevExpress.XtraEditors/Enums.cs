// Stand-in for the DevExpress.XtraEditors enumerations the program sets.
namespace DevExpress.XtraEditors
{
	/// <summary>How a LabelControl sizes itself to its text.</summary>
	public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }

	/// <summary>Where a label's image stands beside its text.</summary>
	public enum ImageAlignToText { None, LeftCenter, LeftTop, RightCenter, TopCenter }

	/// <summary>Where a button's image stands.</summary>
	public enum ImageLocation { Default, MiddleCenter, MiddleLeft, MiddleRight }

	/// <summary>Which panels of a SplitContainerControl show.</summary>
	public enum SplitPanelVisibility { Both, Panel1, Panel2 }

	/// <summary>Which panel a SplitContainerControl collapses.</summary>
	public enum SplitCollapsePanel { None, Panel1, Panel2 }

	/// <summary>Which panel keeps its size when the container resizes.</summary>
	public enum SplitFixedPanel { None, Panel1, Panel2 }
}

namespace DevExpress.XtraEditors.Controls
{
	/// <summary>Border of an editor or panel.</summary>
	public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }

	/// <summary>Kind of an editor button.</summary>
	public enum ButtonPredefines { Glyph, Combo, SpinUp, SpinDown, Ellipsis }

	/// <summary>Whether text can be typed into an editor.</summary>
	public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

	/// <summary>How a combo's list opens.</summary>
	public enum ShowDropDown { SingleClick, DoubleClick, Never }

	/// <summary>Keys of the editors' built-in strings.</summary>
	public enum StringId
	{
		TextEditMenuUndo,
		TextEditMenuCut,
		TextEditMenuCopy,
		TextEditMenuPaste,
		TextEditMenuDelete,
		TextEditMenuSelectAll
	}
}
