namespace Omron.Drives.Dialogs
{
    partial class ProgramPasswordDialog
    {
        private System.Windows.Forms.Label promptLabel;
        private System.Windows.Forms.TextBox passwordTextBox;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button helpButton;

        private void InitializeComponent()
        {
            this.promptLabel = new System.Windows.Forms.Label();
            this.passwordTextBox = new System.Windows.Forms.TextBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.helpButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.promptLabel.Location = new System.Drawing.Point(12, 12);
            this.promptLabel.Size = new System.Drawing.Size(320, 30);
            this.passwordTextBox.Location = new System.Drawing.Point(12, 48);
            this.passwordTextBox.Size = new System.Drawing.Size(320, 20);
            this.passwordTextBox.UseSystemPasswordChar = true;
            this.okButton.Location = new System.Drawing.Point(95, 80);
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.OnOkButtonClick);
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(176, 80);
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.Text = "Cancel";
            this.helpButton.Location = new System.Drawing.Point(257, 80);
            this.helpButton.Size = new System.Drawing.Size(75, 23);
            this.helpButton.Text = "Help";
            this.helpButton.Click += new System.EventHandler(this.OnHelpButtonClick);
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(344, 115);
            this.Controls.Add(this.promptLabel);
            this.Controls.Add(this.passwordTextBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.helpButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Program Password";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
