/*
 * Dialog that sets, changes or clears the document's program password through an
 * ICAProgramPasswordManager. SetPasswordManager has to be called before the user can press OK,
 * because the OK handler uses the manager directly. On OK the checks run in order. The first one
 * that fails shows an error and keeps the dialog open; only when all pass does the manager receive
 * the new password.
 */
namespace Omron.Controls.DriveProgrammingEditor
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Omron.Common.CXDrive.Resources;
    using Omron.Common.DataModel;
    using Omron.Drives.Dialogs;

    /// <summary>
    /// Sets, changes or (left empty) clears the program password kept in the document. A password
    /// already there must be typed first; the new one is typed twice.
    /// </summary>
    public class SetProgramPasswordForm : Form
    {
        /// <summary>
        /// The help topic of the drive-programming editor.
        /// </summary>
        private const int HelpId = 535;

        private Label currentLabel;
        private TextBox currentTextBox;
        private Label newLabel;
        private TextBox newTextBox;
        private Label confirmLabel;
        private TextBox confirmTextBox;
        private Button okButton;
        private Button cancelButton;
        private Button helpButton;
        private ICAProgramPasswordManager passwordManager;

        public SetProgramPasswordForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Occurs when the help button is pressed.
        /// </summary>
        public event ProgramPasswordDialog.HelpEventHandler HelpButtonPressed;

        /// <summary>
        /// Sets the manager that checks the current password and keeps the new one.
        /// </summary>
        public void SetPasswordManager(ICAProgramPasswordManager manager)
        {
            passwordManager = manager;
            // The current-password box can only be used when the document already holds a
            // password, which matches the check OK makes.
            currentTextBox.Enabled = manager.HasPasswordInDocument;
            // A maximum of zero or less leaves both text boxes at their own default length limit.
            if (manager.MaxPasswordLength > 0)
            {
                newTextBox.MaxLength = manager.MaxPasswordLength;
                confirmTextBox.MaxLength = manager.MaxPasswordLength;
            }
        }

        private void OkButtonClick(object sender, EventArgs e)
        {
            string error = null;
            ChangePasswordResult result = ChangePasswordResult.OK;
            // Change is called only after the current password is accepted and the two new entries
            // match, because the assignment to result sits inside the last else-if.
            if (passwordManager.HasPasswordInDocument && !passwordManager.Validate(currentTextBox.Text))
            {
                error = "The current password is wrong.";
            }
            else if (newTextBox.Text != confirmTextBox.Text)
            {
                error = "The new password and its confirmation differ.";
            }
            else if ((result = passwordManager.Change(newTextBox.Text, true)) != ChangePasswordResult.OK)
            {
                error = string.Format(StringResources.Culture, "The password cannot be set: {0}.", result);
            }

            if (error != null)
            {
                CXDriveMessageBoxDialog.ShowError(error);
                // This cancels the close that the OK button's DialogResult would cause, so the
                // user can correct the entries.
                this.DialogResult = DialogResult.None;
            }
        }

        private void HelpButtonClick(object sender, EventArgs e)
        {
            if (HelpButtonPressed != null)
            {
                // The event is raised only when a handler is attached, and it carries this form's
                // fixed help topic.
                HelpButtonPressed(new DialogHelpEventArgs { HelpCode = HelpId });
            }
        }

        private void InitializeComponent()
        {
            this.currentLabel = new Label();
            this.currentTextBox = new TextBox();
            this.newLabel = new Label();
            this.newTextBox = new TextBox();
            this.confirmLabel = new Label();
            this.confirmTextBox = new TextBox();
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.helpButton = new Button();
            this.SuspendLayout();
            // 
            // labels and password boxes
            // 
            this.currentLabel.Location = new Point(12, 15);
            this.currentLabel.Size = new Size(110, 20);
            this.currentLabel.Text = "Current password:";
            this.currentTextBox.Location = new Point(128, 12);
            this.currentTextBox.Size = new Size(225, 20);
            this.currentTextBox.UseSystemPasswordChar = true;
            this.currentTextBox.TabIndex = 0;
            this.newLabel.Location = new Point(12, 41);
            this.newLabel.Size = new Size(110, 20);
            this.newLabel.Text = "New password:";
            this.newTextBox.Location = new Point(128, 38);
            this.newTextBox.Size = new Size(225, 20);
            this.newTextBox.UseSystemPasswordChar = true;
            this.newTextBox.TabIndex = 1;
            this.confirmLabel.Location = new Point(12, 67);
            this.confirmLabel.Size = new Size(110, 20);
            this.confirmLabel.Text = "Confirm password:";
            this.confirmTextBox.Location = new Point(128, 64);
            this.confirmTextBox.Size = new Size(225, 20);
            this.confirmTextBox.UseSystemPasswordChar = true;
            this.confirmTextBox.TabIndex = 2;
            // 
            // okButton
            // 
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Location = new Point(116, 96);
            this.okButton.Size = new Size(75, 23);
            this.okButton.TabIndex = 3;
            this.okButton.Text = "OK";
            this.okButton.Click += new EventHandler(this.OkButtonClick);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(197, 96);
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.TabIndex = 4;
            this.cancelButton.Text = "Cancel";
            // 
            // helpButton
            // 
            this.helpButton.Location = new Point(278, 96);
            this.helpButton.Size = new Size(75, 23);
            this.helpButton.TabIndex = 5;
            this.helpButton.Text = "Help";
            this.helpButton.Click += new EventHandler(this.HelpButtonClick);
            // 
            // SetProgramPasswordForm
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(365, 131);
            this.Controls.AddRange(new Control[] { this.currentLabel, this.currentTextBox, this.newLabel, this.newTextBox, this.confirmLabel, this.confirmTextBox, this.okButton, this.cancelButton, this.helpButton });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetProgramPasswordForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = StringResources.DriveProgrammingEditor_LockTooltip;
            this.ResumeLayout(false);
        }
    }
}
