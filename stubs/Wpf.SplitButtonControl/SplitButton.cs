// Stand-in for the WPF split button library: the types its namespaces Wpf.Controls and Wpf.SplitButtonControl
// are named by (aliases only), and the split button the drive-programming editor's XAML places.
namespace Wpf.Controls
{
	using System.Windows.Controls.Primitives;

	/// <summary>
	/// A button with a drop-down menu: clicking it opens its context menu below it.
	/// </summary>
	public class SplitButton : System.Windows.Controls.Button
	{
		/// <summary>Opens the context menu.</summary>
		protected override void OnClick()
		{
			base.OnClick();
			if (this.ContextMenu != null)
			{
				this.ContextMenu.PlacementTarget = this;
				this.ContextMenu.Placement = PlacementMode.Bottom;
				this.ContextMenu.IsOpen = true;
			}
		}
	}
}

namespace Wpf.SplitButtonControl
{
	/// <summary>
	/// A block of the split button's text.
	/// </summary>
	public class Block
	{
	}

	/// <summary>
	/// A menu item of the split button.
	/// </summary>
	public class SplitButtonMenuItem
	{
	}

	/// <summary>
	/// A block of a split button menu item's text.
	/// </summary>
	public class SplitButtonMenuItemBlock
	{
	}
}
