// Stand-in for DevExpress.XtraLayout.Utils (Padding, InsertType) and the XtraLayout enumerations the program sets.
namespace DevExpress.XtraLayout.Utils
{
	/// <summary>Space around a layout item, in pixels.</summary>
	public struct Padding
	{
		public Padding(int left, int right, int top, int bottom)
		{
			Left = left;
			Right = right;
			Top = top;
			Bottom = bottom;
		}

		public int Left { get; set; }

		public int Right { get; set; }

		public int Top { get; set; }

		public int Bottom { get; set; }
	}

	/// <summary>Where a restored item goes beside its anchor item.</summary>
	public enum InsertType { Left, Top, Right, Bottom }
}

namespace DevExpress.XtraLayout
{
	/// <summary>Whether an item's MinSize and MaxSize are the designer's or the control's own.</summary>
	public enum SizeConstraintsType { Default, SupportHorzAlignment, Custom }

	/// <summary>How the text area of an item is sized.</summary>
	public enum TextAlignModeItem { UseParentOptions, AutoSize, CustomSize }
}
