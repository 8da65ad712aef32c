// Stand-in for DevExpress.Utils.SuperToolTip, ToolTipTitleItem and ToolTipItem: a tooltip made of a title and text lines.
namespace DevExpress.Utils
{
	using System.Collections.Generic;
	using System.Text;

	/// <summary>A tooltip made of items; controls show it through a Windows Forms ToolTip.</summary>
	public class SuperToolTip
	{
		public SuperToolTip()
		{
			Items = new ToolTipItemCollection();
		}

		public ToolTipItemCollection Items { get; private set; }

		/// <summary>The title item's text, or null when there is none.</summary>
		public string GetTitle()
		{
			foreach (BaseToolTipItem item in Items)
			{
				if (item is ToolTipTitleItem)
				{
					return item.Text;
				}
			}

			return null;
		}

		/// <summary>The text of every item but the title, one per line.</summary>
		public string GetText()
		{
			StringBuilder text = new StringBuilder();
			foreach (BaseToolTipItem item in Items)
			{
				if (!(item is ToolTipTitleItem))
				{
					if (text.Length > 0)
					{
						text.AppendLine();
					}

					text.Append(item.Text);
				}
			}

			return text.ToString();
		}
	}

	/// <summary>The items of a SuperToolTip.</summary>
	public class ToolTipItemCollection : List<BaseToolTipItem>
	{
	}

	/// <summary>One line of a SuperToolTip.</summary>
	public abstract class BaseToolTipItem
	{
		public string Text { get; set; }
	}

	/// <summary>The title line.</summary>
	public class ToolTipTitleItem : BaseToolTipItem
	{
	}

	/// <summary>A text line.</summary>
	public class ToolTipItem : BaseToolTipItem
	{
	}
}
