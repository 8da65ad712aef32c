namespace Omron.Controls
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// <para>Title : Omron.Controls.PopupDialog</para>
    /// <para>Description : A tool window that shows one control (a help browser, a parameter grid, a
    /// settings panel) filling it, with a caption. The child closes it by setting the form's DialogResult.</para>
    /// </summary>
    public class PopupDialog : Form
    {
        /// <summary>The control shown.</summary>
        private readonly Control childControl;

        /// <summary>
        /// Title: Omron.Controls.PopupDialog
        /// Description :<c> Omron.Controls.PopupDialog</c> shows <paramref name="childControl"/> under <paramref name="caption"/>.
        /// </summary>
        public PopupDialog(Control childControl, string caption)
        {
            this.childControl = childControl;
            this.Text = caption;
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.ShowInTaskbar = false;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            if (childControl != null)
            {
                this.ClientSize = new Size(System.Math.Max(childControl.Width, 100), System.Math.Max(childControl.Height, 50));
                childControl.Dock = DockStyle.Fill;
                this.Controls.Add(childControl);
            }
        }

        /// <summary>Gets the control shown in the dialog.</summary>
        public Control ChildControl
        {
            get { return this.childControl; }
        }
    }
}
