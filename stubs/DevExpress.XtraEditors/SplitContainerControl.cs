// Stand-in for DevExpress.XtraEditors.SplitContainerControl and SplitGroupPanel: two panels with a splitter the
// user drags; one panel can be shown alone or collapsed.
namespace DevExpress.XtraEditors
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>One side of a SplitContainerControl.</summary>
	public class SplitGroupPanel : Panel
	{
		/// <summary>The smallest width (or height) the splitter leaves to this panel.</summary>
		public int MinSize { get; set; }
	}

	/// <summary>Arguments of a collapse or expand.</summary>
	public class SplitGroupPanelCollapsedEventArgs : EventArgs
	{
		public SplitGroupPanelCollapsedEventArgs(SplitGroupPanel panel, bool collapsed)
		{
			Panel = panel;
			Collapsed = collapsed;
		}

		public SplitGroupPanel Panel { get; private set; }

		public bool Collapsed { get; private set; }
	}

	public delegate void SplitGroupPanelCollapsedEventHandler(object sender, SplitGroupPanelCollapsedEventArgs e);

	/// <summary>Two panels side by side (Horizontal) or one above the other, split at SplitterPosition.</summary>
	public class SplitContainerControl : Control, ISupportInitialize
	{
		private const int SplitterWidth = 6;
		private bool horizontal = true;
		private int splitterPosition = 100;
		private SplitPanelVisibility panelVisibility = SplitPanelVisibility.Both;
		private bool collapsed;
		private bool dragging;

		public SplitContainerControl()
		{
			Panel1 = new SplitGroupPanel();
			Panel2 = new SplitGroupPanel();
			Controls.Add(Panel1);
			Controls.Add(Panel2);
		}

		/// <summary>Raised when the collapse panel is collapsed or expanded.</summary>
		public event SplitGroupPanelCollapsedEventHandler SplitGroupPanelCollapsed;

		public SplitGroupPanel Panel1 { get; private set; }

		public SplitGroupPanel Panel2 { get; private set; }

		public SplitCollapsePanel CollapsePanel { get; set; }

		public SplitFixedPanel FixedPanel { get; set; }

		/// <summary>True: panels side by side; false: one above the other.</summary>
		public bool Horizontal
		{
			get { return horizontal; }
			set { horizontal = value; PerformLayout(); }
		}

		/// <summary>Size of Panel1 (of Panel2 when Panel2 is the fixed panel).</summary>
		public int SplitterPosition
		{
			get { return splitterPosition; }
			set { splitterPosition = value; PerformLayout(); }
		}

		public SplitPanelVisibility PanelVisibility
		{
			get { return panelVisibility; }
			set { panelVisibility = value; PerformLayout(); }
		}

		/// <summary>Whether the collapse panel is hidden.</summary>
		public bool Collapsed
		{
			get { return collapsed; }
			set
			{
				if (collapsed == value)
				{
					return;
				}

				collapsed = value;
				PerformLayout();
				SplitGroupPanel panel = CollapsePanel == SplitCollapsePanel.Panel1 ? Panel1 : Panel2;
				SplitGroupPanelCollapsed?.Invoke(this, new SplitGroupPanelCollapsedEventArgs(panel, collapsed));
			}
		}

		/// <summary>
		/// Empty in this stub, so each property set during designer initialization lays the panels
		/// out at once; the DevExpress control defers that work until EndInit.
		/// </summary>
		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			bool show1 = panelVisibility != SplitPanelVisibility.Panel2 && !(collapsed && CollapsePanel == SplitCollapsePanel.Panel1);
			bool show2 = panelVisibility != SplitPanelVisibility.Panel1 && !(collapsed && CollapsePanel == SplitCollapsePanel.Panel2);
			Rectangle area = ClientRectangle;
			Panel1.Visible = show1;
			Panel2.Visible = show2;
			if (!(show1 && show2))
			{
				(show1 ? (Control)Panel1 : Panel2).Bounds = area;
				return;
			}

			int total = horizontal ? area.Width : area.Height;
			int first = FixedPanel == SplitFixedPanel.Panel2 ? total - splitterPosition - SplitterWidth : splitterPosition;
			first = Math.Max(Panel1.MinSize, Math.Min(first, total - SplitterWidth - Panel2.MinSize));
			first = Math.Max(0, first);
			int second = Math.Max(0, total - first - SplitterWidth);
			if (horizontal)
			{
				Panel1.Bounds = new Rectangle(area.X, area.Y, first, area.Height);
				Panel2.Bounds = new Rectangle(area.X + first + SplitterWidth, area.Y, second, area.Height);
			}
			else
			{
				Panel1.Bounds = new Rectangle(area.X, area.Y, area.Width, first);
				Panel2.Bounds = new Rectangle(area.X, area.Y + first + SplitterWidth, area.Width, second);
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			Cursor = horizontal ? Cursors.VSplit : Cursors.HSplit;
			if (dragging)
			{
				int at = horizontal ? e.X : e.Y;
				int total = horizontal ? ClientSize.Width : ClientSize.Height;
				SplitterPosition = FixedPanel == SplitFixedPanel.Panel2 ? total - at - SplitterWidth : at;
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			dragging = e.Button == MouseButtons.Left && Panel1.Visible && Panel2.Visible;
			Capture = dragging;
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			dragging = false;
			Capture = false;
		}

		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			base.OnMouseDoubleClick(e);
			if (CollapsePanel != SplitCollapsePanel.None)
			{
				Collapsed = !Collapsed;
			}
		}
	}
}
