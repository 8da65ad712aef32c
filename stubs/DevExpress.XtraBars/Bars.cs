// Stand-in for DevExpress.XtraBars (BarManager, Bar, BarItem and its kinds, BarDockControl, LinkPersistInfo, the
// item click event and the bar enumerations): each visible bar shows as a ToolStrip in the dock control of its side.
namespace DevExpress.XtraBars
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using DevExpress.XtraEditors.Controls;
	using DevExpress.XtraEditors.Repository;

	public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }

	[Flags]
	public enum BarCanDockStyle { Floating = 1, Left = 2, Top = 4, Right = 8, Bottom = 16, Standalone = 32, All = 63 }

	public enum BarItemLinkAlignment { Default, Left, Right }

	[Flags]
	public enum BarLinkUserDefines { None = 0, Caption = 1, PaintStyle = 2, Width = 4 }

	/// <summary>Arguments of a bar item click.</summary>
	public class ItemClickEventArgs : EventArgs
	{
		public ItemClickEventArgs(BarItem item)
		{
			Item = item;
		}

		public BarItem Item { get; private set; }
	}

	public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

	/// <summary>An entry of bars; it shows through the ToolStrip item it makes.</summary>
	public abstract class BarItem : Component
	{
		private string caption;

		public string Name { get; set; }

		public int Id { get; set; }

		public BarItemLinkAlignment Alignment { get; set; }

		/// <summary>The text; a change shows at once.</summary>
		public string Caption
		{
			get { return caption; }
			set
			{
				caption = value;
				if (ToolStripItem != null)
				{
					ToolStripItem.Text = value;
				}
			}
		}

		internal ToolStripItem ToolStripItem { get; private set; }

		internal ToolStripItem CreateToolStripItem(int width)
		{
			ToolStripItem = Create();
			ToolStripItem.Text = caption;
			ToolStripItem.Alignment = Alignment == BarItemLinkAlignment.Right ? ToolStripItemAlignment.Right : ToolStripItemAlignment.Left;
			if (width > 0)
			{
				ToolStripItem.AutoSize = false;
				ToolStripItem.Width = width;
			}

			return ToolStripItem;
		}

		protected abstract ToolStripItem Create();
	}

	/// <summary>A text in a bar.</summary>
	public class BarStaticItem : BarItem
	{
		public StringAlignment TextAlignment { get; set; }

		protected override ToolStripItem Create()
		{
			ToolStripLabel label = new ToolStripLabel();
			label.TextAlign = TextAlignment == StringAlignment.Far ? ContentAlignment.MiddleRight : TextAlignment == StringAlignment.Center ? ContentAlignment.MiddleCenter : ContentAlignment.MiddleLeft;
			return label;
		}
	}

	/// <summary>A button in a bar.</summary>
	public class BarButtonItem : BarItem
	{
		public event ItemClickEventHandler ItemClick;

		public BorderStyles Border { get; set; }

		protected override ToolStripItem Create()
		{
			ToolStripButton button = new ToolStripButton();
			button.Click += (s, e) => ItemClick?.Invoke(this, new ItemClickEventArgs(this));
			return button;
		}
	}

	/// <summary>An editor in a bar; a progress bar item shows EditValue (0 to 100).</summary>
	public class BarEditItem : BarItem
	{
		private object editValue;

		public RepositoryItem Edit { get; set; }

		public int EditHeight { get; set; }

		public object EditValue
		{
			get { return editValue; }
			set
			{
				editValue = value;
				ToolStripProgressBar bar = ToolStripItem as ToolStripProgressBar;
				if (bar != null)
				{
					RepositoryItemProgressBar range = (RepositoryItemProgressBar)Edit;
					bar.Minimum = range.Minimum;
					bar.Maximum = range.Maximum;
					bar.Value = Math.Max(bar.Minimum, Math.Min(bar.Maximum, Convert.ToInt32(value ?? 0)));
				}
				else if (ToolStripItem != null)
				{
					ToolStripItem.Text = Convert.ToString(value);
				}
			}
		}

		protected override ToolStripItem Create()
		{
			if (Edit is RepositoryItemProgressBar)
			{
				ToolStripProgressBar bar = new ToolStripProgressBar();
				bar.Value = Math.Max(0, Math.Min(100, Convert.ToInt32(editValue ?? 0)));
				return bar;
			}

			return new ToolStripTextBox { Text = Convert.ToString(editValue) };
		}
	}

	/// <summary>An item's place in a bar.</summary>
	public class LinkPersistInfo
	{
		public LinkPersistInfo(BarItem item)
			: this(item, false)
		{
		}

		public LinkPersistInfo(BarItem item, bool beginGroup)
		{
			Item = item;
			BeginGroup = beginGroup;
		}

		public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, string caption, bool beginGroup, bool visible, bool mostRecentlyUsed, int width)
			: this(item, beginGroup)
		{
			if ((userDefine & BarLinkUserDefines.Width) != 0)
			{
				Width = width;
			}
		}

		public BarItem Item { get; private set; }

		public bool BeginGroup { get; private set; }

		public int Width { get; private set; }
	}

	/// <summary>Options of a bar.</summary>
	public class OptionsBar
	{
		public bool AllowQuickCustomization { get; set; }

		public bool DrawDragBorder { get; set; }

		public bool UseWholeRow { get; set; }
	}

	/// <summary>A tool bar or status bar.</summary>
	public class Bar
	{
		private bool visible = true;
		private ToolStrip strip;

		public Bar()
		{
			LinksPersistInfo = new List<LinkPersistInfo>();
			OptionsBar = new OptionsBar();
		}

		public string BarName { get; set; }

		public string Text { get; set; }

		public BarCanDockStyle CanDockStyle { get; set; }

		public int DockCol { get; set; }

		public int DockRow { get; set; }

		public BarDockStyle DockStyle { get; set; }

		public List<LinkPersistInfo> LinksPersistInfo { get; private set; }

		public OptionsBar OptionsBar { get; private set; }

		public bool Visible
		{
			get { return visible; }
			set
			{
				visible = value;
				if (strip != null)
				{
					strip.Visible = value;
				}
			}
		}

		/// <summary>Makes the ToolStrip showing this bar.</summary>
		internal ToolStrip CreateStrip(bool isStatusBar)
		{
			strip = isStatusBar ? new StatusStrip() : new ToolStrip();
			strip.Text = Text;
			strip.Dock = DockStyle == BarDockStyle.Bottom ? System.Windows.Forms.DockStyle.Bottom : System.Windows.Forms.DockStyle.Top;
			strip.GripStyle = ToolStripGripStyle.Hidden;
			foreach (LinkPersistInfo link in LinksPersistInfo)
			{
				if (link.BeginGroup && strip.Items.Count > 0)
				{
					strip.Items.Add(new ToolStripSeparator { Alignment = link.Item.Alignment == BarItemLinkAlignment.Right ? ToolStripItemAlignment.Right : ToolStripItemAlignment.Left });
				}

				strip.Items.Add(link.Item.CreateToolStripItem(link.Width));
			}

			strip.Visible = visible;
			return strip;
		}
	}

	/// <summary>The area on one side of the form where the bars docked there show.</summary>
	public class BarDockControl : Panel
	{
		public BarDockControl()
		{
			AutoSize = true;
			AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		}
	}

	/// <summary>The dock controls, taken as top, bottom, left and right in the order they are added.</summary>
	public class BarDockControls : List<BarDockControl>
	{
		private static readonly DockStyle[] Sides = { DockStyle.Top, DockStyle.Bottom, DockStyle.Left, DockStyle.Right };

		public new void Add(BarDockControl control)
		{
			control.Dock = Sides[Count % Sides.Length];
			base.Add(control);
		}
	}

	/// <summary>Holds the bars and items of a form and shows the bars when initialisation ends.</summary>
	public class BarManager : Component, ISupportInitialize
	{
		public BarManager()
		{
			Bars = new List<Bar>();
			Items = new List<BarItem>();
			RepositoryItems = new RepositoryItemCollection();
			DockControls = new BarDockControls();
		}

		public BarManager(IContainer container)
			: this()
		{
			container?.Add(this);
		}

		public List<Bar> Bars { get; private set; }

		public List<BarItem> Items { get; private set; }

		public RepositoryItemCollection RepositoryItems { get; private set; }

		public BarDockControls DockControls { get; private set; }

		public Control Form { get; set; }

		public int MaxItemId { get; set; }

		public Bar StatusBar { get; set; }

		public void BeginInit()
		{
		}

		/// <summary>Puts each bar into the dock control of its side (or onto the form when there is none).</summary>
		public void EndInit()
		{
			foreach (Bar bar in Bars)
			{
				ToolStrip strip = bar.CreateStrip(bar == StatusBar);
				DockStyle side = bar.DockStyle == BarDockStyle.Bottom ? DockStyle.Bottom : DockStyle.Top;
				BarDockControl dock = DockControls.Find(d => d.Dock == side);
				Control host = (Control)dock ?? Form;
				host?.Controls.Add(strip);
			}
		}
	}
}
