// Stand-in for DevExpress.XtraLayout.LayoutControl: holds the controls of a layout where the designer placed them,
// draws the frames and captions of the groups and the captions of the items that show text, and scrolls what does not fit.
namespace DevExpress.XtraLayout
{
	using System.ComponentModel;
	using System.Drawing;
	using System.Linq;
	using System.Windows.Forms;
	using DevExpress.Utils;
	using DevExpress.XtraEditors;

	/// <summary>A container laid out by a tree of layout items.</summary>
	public class LayoutControl : ContainerControl, IStyleController, ISupportInitialize
	{
		private LayoutControlGroup root;

		public LayoutControl()
		{
			Appearance = new AppearanceObject();
			AutoScroll = true;
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
		}

		public AppearanceObject Appearance { get; private set; }

		public bool AllowCustomizationMenu { get; set; }

		/// <summary>The top group of the layout.</summary>
		public LayoutControlGroup Root
		{
			get { return root; }
			set
			{
				if (root != null)
				{
					root.RootOf = null;
				}

				root = value;
				if (root != null)
				{
					root.RootOf = this;
					root.UpdateVisibility();
				}
			}
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
			root?.UpdateVisibility();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (root != null)
			{
				PaintGroup(e.Graphics, root, true);
			}
		}

		/// <summary>
		/// Each group frame wraps the shown controls' own bounds, grown by 3 pixels and raised by a
		/// caption line. DevExpress positions the controls from the items' Location and Size, which
		/// this stub ignores.
		/// </summary>
		private void PaintGroup(Graphics g, LayoutControlGroup group, bool isRoot)
		{
			if (!group.IsShown)
			{
				return;
			}

			Control[] shown = group.GetControls().Where(c => c.Visible).ToArray();
			if (!isRoot && group.GroupBordersVisible && shown.Length > 0)
			{
				Rectangle box = shown[0].Bounds;
				foreach (Control control in shown)
				{
					box = Rectangle.Union(box, control.Bounds);
				}

				int captionHeight = group.TextVisible ? Font.Height : 0;
				box.Inflate(3, 3);
				box.Y -= captionHeight;
				box.Height += captionHeight;
				Color border = group.AppearanceGroup.Options.UseBorderColor ? group.AppearanceGroup.BorderColor : SystemColors.ControlDark;
				using (Pen pen = new Pen(border))
				{
					g.DrawRectangle(pen, box);
				}

				if (group.TextVisible)
				{
					using (Font bold = new Font(Font, FontStyle.Bold))
					{
						TextRenderer.DrawText(g, group.Text, bold, new Point(box.X + 2, box.Y + 1), ForeColor);
					}
				}
			}

			foreach (BaseLayoutItem item in group.Items)
			{
				LayoutControlItem controlItem = item as LayoutControlItem;
				if (item is LayoutControlGroup)
				{
					PaintGroup(g, (LayoutControlGroup)item, false);
				}
				else if (controlItem != null && controlItem.Control != null && controlItem.TextVisible && controlItem.IsShown && !string.IsNullOrEmpty(controlItem.Text))
				{
					Rectangle bounds = controlItem.Control.Bounds;
					Size size = TextRenderer.MeasureText(controlItem.Text, Font);
					// Bottom and Default captions go to the left of the control here. DevExpress
					// puts a Bottom caption below it.
					Point at = controlItem.TextLocation == Locations.Top ? new Point(bounds.X, bounds.Y - size.Height - 2)
						: controlItem.TextLocation == Locations.Right ? new Point(bounds.Right + 5, bounds.Y)
						: new Point(bounds.X - size.Width - 5, bounds.Y + (bounds.Height - size.Height) / 2);
					TextRenderer.DrawText(g, controlItem.Text, Font, at, ForeColor);
				}
			}
		}
	}
}
