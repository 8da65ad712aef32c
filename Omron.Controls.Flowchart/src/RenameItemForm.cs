/*
 * Fixed rename dialog whose text box is filled from ItemName. Only the OK button's click handler
 * copies the trimmed text back, so Escape or Cancel return the name exactly as it was set.
 */
namespace Omron.Controls.Flowchart
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Asks for a new name for an item (a block label, a task or subroutine tab). Cancelling
    /// leaves <see cref="ItemName"/> as it was given.
    /// </summary>
    public class RenameItemForm : Form
    {
        private TextBox nameTextBox;
        private Button okButton;
        private Button cancelButton;
        /// <summary>
        /// Kept apart from the text box so that edits reach it only through OK.
        /// </summary>
        private string itemName;

        public RenameItemForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the name; set it before showing the form, read it after.
        /// </summary>
        public string ItemName
        {
            get
            {
                return itemName;
            }

            set
            {
                itemName = value;
                // A null name shows as an empty box, while ItemName keeps returning null until OK
                // is pressed.
                nameTextBox.Text = value ?? string.Empty;
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            nameTextBox.SelectAll();
            nameTextBox.Focus();
        }

        private void OkButtonClick(object sender, EventArgs e)
        {
            // Trimming returns "  Main  " as "Main". Enter also runs this handler, since the
            // accept button is clicked for it.
            itemName = nameTextBox.Text.Trim();
        }

        private void InitializeComponent()
        {
            this.nameTextBox = new TextBox();
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.SuspendLayout();
            // 
            // nameTextBox
            // 
            this.nameTextBox.Location = new Point(12, 12);
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Size = new Size(260, 20);
            this.nameTextBox.TabIndex = 0;
            // 
            // okButton
            // 
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Location = new Point(116, 42);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(75, 23);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "OK";
            this.okButton.Click += new EventHandler(this.OkButtonClick);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(197, 42);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "Cancel";
            // 
            // RenameItemForm
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(284, 77);
            this.Controls.Add(this.nameTextBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RenameItemForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Rename";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
