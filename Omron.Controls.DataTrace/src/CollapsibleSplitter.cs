namespace Omron.Controls.DataTrace
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// A splitter that hides or shows <see cref="CollapsablePanel"/> when it is clicked; the
    /// panel keeps its size for the next expand.
    /// </summary>
    [Designer(typeof(CollapsibleSplitterDesigner))]
    public class CollapsibleSplitter : Splitter
    {
        private Control controlToHide;

        private SplitterState currentState = SplitterState.Expanded;

        public CollapsibleSplitter()
        {
            this.VisualStyle = VisualStyles.DoubleDots;
            this.BorderStyle3D = Border3DStyle.Flat;
        }

        /// <summary>
        /// Gets or sets the panel that the splitter hides and shows.
        /// </summary>
        public Control CollapsablePanel
        {
            get { return this.controlToHide; }
            set { this.controlToHide = value; }
        }

        /// <summary>
        /// Gets or sets the panel whose size stays as it is when the splitter is moved.
        /// </summary>
        public Control FixedPanel { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the parent form grows when the panel expands.
        /// </summary>
        public bool ExpandParentForm { get; set; }

        /// <summary>
        /// Gets or sets the style of the splitter's 3D border.
        /// </summary>
        public Border3DStyle BorderStyle3D { get; set; }

        /// <summary>
        /// Gets or sets the look of the grip drawn on the splitter.
        /// </summary>
        public VisualStyles VisualStyle { get; set; }

        /// <summary>
        /// Gets a value indicating whether the panel is hidden.
        /// </summary>
        [Browsable(false)]
        public bool IsCollapsed
        {
            get { return this.controlToHide != null && !this.controlToHide.Visible; }
        }

        /// <summary>
        /// Hides the panel when it is shown and shows it when it is hidden.
        /// </summary>
        public void ToggleState()
        {
            if (this.controlToHide == null)
            {
                return;
            }

            bool collapse = this.controlToHide.Visible;
            this.currentState = collapse ? SplitterState.Collapsing : SplitterState.Expanding;
            if (!collapse && this.ExpandParentForm && this.FindForm() != null && this.Dock == DockStyle.Bottom)
            {
                this.FindForm().Height += this.controlToHide.Height;
            }

            this.controlToHide.Visible = !collapse;
            this.currentState = collapse ? SplitterState.Collapsed : SplitterState.Expanded;
            this.Invalidate();
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            this.ToggleState();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            ControlPaint.DrawBorder3D(e.Graphics, this.ClientRectangle, this.BorderStyle3D);
            var center = new Point(this.Width / 2, this.Height / 2);
            using (var brush = new SolidBrush(SystemColors.ControlDark))
            {
                for (int i = -20; i <= 20; i += 4)
                {
                    bool horizontal = this.Dock == DockStyle.Top || this.Dock == DockStyle.Bottom;
                    var dot = horizontal ? new Rectangle(center.X + i, center.Y - 1, 2, 2) : new Rectangle(center.X - 1, center.Y + i, 2, 2);
                    e.Graphics.FillRectangle(brush, dot);
                }
            }
        }
    }
}
