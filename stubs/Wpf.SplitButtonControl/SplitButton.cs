// Stand-in for the WPF split button library: the types its namespaces Wpf.Controls and Wpf.SplitButtonControl
// are named by (using directive and aliases only; nothing of them is called).
namespace Wpf.Controls
{
	/// <summary>
	/// A button with a drop-down menu.
	/// </summary>
	public class SplitButton
	{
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
