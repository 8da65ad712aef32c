// Stand-in for DevExpress.XtraLayout.BaseLayoutItem, LayoutControlItem, EmptySpaceItem, LayoutControlGroup and their
// option objects: the tree of items a LayoutControl shows, each of which can be hidden and restored.
namespace DevExpress.XtraLayout
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using DevExpress.Utils;
	using DevExpress.XtraLayout.Utils;
	using Padding = DevExpress.XtraLayout.Utils.Padding;

	/// <summary>Tooltip of a layout item (shown over its caption).</summary>
	public class BaseLayoutItemOptionsToolTip
	{
		public string ToolTip { get; set; }

		public string ToolTipTitle { get; set; }

		public ToolTipIconType ToolTipIconType { get; set; }

		public ToolTipIconType IconToolTipIconType { get; set; }

		public bool EnableIconToolTip { get; set; }
	}

	/// <summary>Text settings a group passes to its items.</summary>
	public class OptionsItemText
	{
		public int TextToControlDistance { get; set; }
	}

	/// <summary>An entry of a layout: a control with a caption, empty space or a group.</summary>
	public abstract class BaseLayoutItem : Component, ISupportInitialize
	{
		private string text;
		private bool hidden;

		protected BaseLayoutItem()
		{
			TextVisible = true;
			OptionsToolTip = new BaseLayoutItemOptionsToolTip();
			AppearanceItemCaption = new AppearanceObject();
		}

		public string Name { get; set; }

		/// <summary>The caption; a change repaints the layout.</summary>
		public string Text
		{
			get { return text; }
			set { text = value; Invalidate(); }
		}

		public string CustomizationFormText { get; set; }

		public Point Location { get; set; }

		public Size Size { get; set; }

		public Size MinSize { get; set; }

		public Size MaxSize { get; set; }

		public SizeConstraintsType SizeConstraintsType { get; set; }

		public Size TextSize { get; set; }

		public bool TextVisible { get; set; }

		public Locations TextLocation { get; set; }

		public int TextToControlDistance { get; set; }

		public Padding Padding { get; set; }

		public Padding Spacing { get; set; }

		public AppearanceObject AppearanceItemCaption { get; private set; }

		public BaseLayoutItemOptionsToolTip OptionsToolTip { get; private set; }

		/// <summary>The group holding the item.</summary>
		public LayoutControlGroup Parent { get; internal set; }

		/// <summary>Whether the item was moved to the customization list (not shown).</summary>
		public bool IsHidden
		{
			get { return hidden; }
		}

		/// <summary>Takes the item off the layout; its controls are hidden.</summary>
		public void HideToCustomization()
		{
			hidden = true;
			UpdateVisibility();
		}

		/// <summary>Puts a hidden item back next to the given item.</summary>
		public void RestoreFromCustomization(BaseLayoutItem baseItem)
		{
			RestoreFromCustomization(baseItem, InsertType.Bottom);
		}

		/// <summary>Puts a hidden item back next to the given item; it keeps its designer place.</summary>
		public void RestoreFromCustomization(BaseLayoutItem baseItem, InsertType insertType)
		{
			if (Parent == null && baseItem != null && baseItem.Parent != null)
			{
				baseItem.Parent.Items.Add(this);
			}

			hidden = false;
			UpdateVisibility();
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		/// <summary>Whether this item and every group above it are shown.</summary>
		internal bool IsShown
		{
			get { return !hidden && (Parent == null || Parent.IsShown); }
		}

		internal LayoutControl Owner
		{
			get
			{
				BaseLayoutItem top = this;
				while (top.Parent != null)
				{
					top = top.Parent;
				}

				return top.RootOf;
			}
		}

		internal LayoutControl RootOf { get; set; }

		/// <summary>Shows or hides the controls under the item.</summary>
		internal abstract void UpdateVisibility();

		protected void Invalidate()
		{
			Owner?.Invalidate();
		}
	}

	/// <summary>A control placed in the layout, with an optional caption beside it.</summary>
	public class LayoutControlItem : BaseLayoutItem
	{
		private Control control;
		private bool contentVisible = true;

		public Control Control
		{
			get { return control; }
			set { control = value; UpdateVisibility(); }
		}

		public ContentAlignment ControlAlignment { get; set; }

		public bool FillControlToClientArea { get; set; }

		public int ImageToTextDistance { get; set; }

		public TextAlignModeItem TextAlignMode { get; set; }

		/// <summary>Whether the control shows; the item keeps its place either way.</summary>
		public bool ContentVisible
		{
			get { return contentVisible; }
			set { contentVisible = value; UpdateVisibility(); }
		}

		internal override void UpdateVisibility()
		{
			if (control != null)
			{
				control.Visible = contentVisible && IsShown;
			}

			Invalidate();
		}
	}

	/// <summary>Empty space in the layout.</summary>
	public class EmptySpaceItem : BaseLayoutItem
	{
		public bool AllowHotTrack { get; set; }

		public bool TrimClientAreaToControl { get; set; }

		internal override void UpdateVisibility()
		{
		}
	}

	/// <summary>A group of items, drawn with a frame and caption unless told otherwise.</summary>
	public class LayoutControlGroup : BaseLayoutItem
	{
		public LayoutControlGroup()
		{
			GroupBordersVisible = true;
			Items = new LayoutGroupItemCollection(this);
			AppearanceGroup = new AppearanceObject();
			OptionsItemText = new OptionsItemText();
		}

		public LayoutGroupItemCollection Items { get; private set; }

		public AppearanceObject AppearanceGroup { get; private set; }

		public OptionsItemText OptionsItemText { get; private set; }

		public DefaultBoolean EnableIndentsWithoutBorders { get; set; }

		public bool GroupBordersVisible { get; set; }

		internal override void UpdateVisibility()
		{
			foreach (BaseLayoutItem item in Items)
			{
				item.UpdateVisibility();
			}

			Invalidate();
		}

		/// <summary>The controls of every item inside the group.</summary>
		internal IEnumerable<Control> GetControls()
		{
			foreach (BaseLayoutItem item in Items)
			{
				LayoutControlItem controlItem = item as LayoutControlItem;
				LayoutControlGroup group = item as LayoutControlGroup;
				if (controlItem != null && controlItem.Control != null)
				{
					yield return controlItem.Control;
				}
				else if (group != null)
				{
					foreach (Control control in group.GetControls())
					{
						yield return control;
					}
				}
			}
		}
	}

	/// <summary>The items of a group.</summary>
	public class LayoutGroupItemCollection : List<BaseLayoutItem>
	{
		private readonly LayoutControlGroup owner;

		internal LayoutGroupItemCollection(LayoutControlGroup owner)
		{
			this.owner = owner;
		}

		public new void Add(BaseLayoutItem item)
		{
			item.Parent = owner;
			base.Add(item);
			item.UpdateVisibility();
		}

		public void AddRange(BaseLayoutItem[] items)
		{
			foreach (BaseLayoutItem item in items)
			{
				Add(item);
			}
		}
	}
}
