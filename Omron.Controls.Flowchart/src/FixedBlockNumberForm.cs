/*
 * Small fixed dialog with one text box and OK and Cancel buttons. Enter and Escape close it
 * through the accept and cancel buttons. The caller reads SelectedNumber after the dialog closes.
 */
namespace Omron.Controls.Flowchart
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Omron.Common.CXDrive.Resources;

    /// <summary>
    /// Asks for the fixed block number of a block. The text is returned as typed; an empty text
    /// means no fixed number. The caller checks the value.
    /// </summary>
    public class FixedBlockNumberForm : Form
    {
        private TextBox numberTextBox;
        private Button okButton;
        private Button cancelButton;

        public FixedBlockNumberForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the block number text.
        /// </summary>
        public string SelectedNumber
        {
            // Reading trims the surrounding spaces, so "  12 " comes back as "12" and a blank box
            // as an empty string.
            get { return numberTextBox.Text.Trim(); }
            set { numberTextBox.Text = value ?? string.Empty; }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Selecting the text before focusing lets the first keystroke replace the preset
            // number.
            numberTextBox.SelectAll();
            numberTextBox.Focus();
        }

        private void InitializeComponent()
        {
            this.numberTextBox = new TextBox();
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.SuspendLayout();
            // 
            // numberTextBox
            // 
            this.numberTextBox.Location = new Point(12, 12);
            this.numberTextBox.Name = "numberTextBox";
            this.numberTextBox.Size = new Size(180, 20);
            this.numberTextBox.TabIndex = 0;
            // 
            // okButton
            // 
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Location = new Point(36, 42);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(75, 23);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "OK";
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(117, 42);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "Cancel";
            // 
            // FixedBlockNumberForm
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(204, 77);
            this.Controls.Add(this.numberTextBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FixedBlockNumberForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = StringResources.FlowChartEditor_SetFixedBlockNumber;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
