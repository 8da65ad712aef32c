/*
 * Dialog that edits a program number. The caller sets ProgramNumber, shows the form, then reads
 * ProgramNumber again. OK overwrites it with the spin box value, and Cancel leaves it as given.
 */
namespace Omron.Controls.DriveProgrammingEditor
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Omron.Common.CXDrive.Resources;

    /// <summary>
    /// Asks for the program number. Cancelling leaves <see cref="ProgramNumber"/> as it was given.
    /// </summary>
    public class SetProgramNumberForm : Form
    {
        private NumericUpDown numberUpDown;
        private Button okButton;
        private Button cancelButton;
        private int programNumber;

        public SetProgramNumberForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the program number; set it before showing the form, read it after.
        /// </summary>
        public int ProgramNumber
        {
            get
            {
                return programNumber;
            }

            set
            {
                programNumber = value;
                // The field keeps the raw value, but the spin box only takes its default Minimum
                // of 0 up to int.MaxValue. So -5 shows as 0, and it becomes 0 only if OK is
                // pressed.
                numberUpDown.Value = Math.Max(numberUpDown.Minimum, Math.Min(numberUpDown.Maximum, value));
            }
        }

        private void OkButtonClick(object sender, EventArgs e)
        {
            programNumber = (int)numberUpDown.Value;
        }

        private void InitializeComponent()
        {
            this.numberUpDown = new NumericUpDown();
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.SuspendLayout();
            // 
            // numberUpDown
            // 
            this.numberUpDown.Location = new Point(12, 12);
            this.numberUpDown.Maximum = int.MaxValue;
            this.numberUpDown.Name = "numberUpDown";
            this.numberUpDown.Size = new Size(260, 20);
            this.numberUpDown.TabIndex = 0;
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
            // SetProgramNumberForm
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(284, 77);
            this.Controls.Add(this.numberUpDown);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetProgramNumberForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = StringResources.DriveProgrammingEditor_ProgramNumbertip;
            this.ResumeLayout(false);
        }
    }
}
