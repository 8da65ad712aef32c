namespace Omron.Drives.Dialogs
{
    using System;
    using System.Windows.Forms;
    using Omron.Common.DataModel;

    /// <summary>
    /// Asks for a program password (or access code) and checks it with a password manager. OK
    /// closes the dialog with <see cref="DialogResult.OK"/> when the manager validates the
    /// password and with <see cref="DialogResult.Abort"/> when it does not; Cancel closes it with
    /// <see cref="DialogResult.Cancel"/>.
    /// </summary>
    public partial class ProgramPasswordDialog : Form
    {
        /// <summary>
        /// The help topic of the drive-programming editor, which opens this dialog.
        /// </summary>
        private const int HelpId = 535;

        private ICAProgramPasswordManager passwordManager;
        private ProgramPasswordDialogOperation operation;

        /// <summary>
        /// Handles the help button of the dialog.
        /// </summary>
        public delegate void HelpEventHandler(DialogHelpEventArgs e);

        /// <summary>
        /// Occurs when the help button is pressed.
        /// </summary>
        public event HelpEventHandler HelpButtonPressed;

        public ProgramPasswordDialog()
        {
            InitializeComponent();
            Operation = ProgramPasswordDialogOperation.NotSet;
        }

        /// <summary>
        /// Gets or sets what the password is asked for; it chooses the prompt.
        /// </summary>
        public ProgramPasswordDialogOperation Operation
        {
            get
            {
                return operation;
            }
            set
            {
                operation = value;
                switch (value)
                {
                    case ProgramPasswordDialogOperation.ConfirmPasswordInDevice:
                        promptLabel.Text = "Enter the program password stored in the drive.";
                        break;
                    case ProgramPasswordDialogOperation.ConfirmAccessCode:
                        promptLabel.Text = "Enter the drive's access code.";
                        break;
                    case ProgramPasswordDialogOperation.ClearDevice:
                        promptLabel.Text = "Enter the program password of the drive to clear it.";
                        break;
                    default:
                        promptLabel.Text = "The program is protected. Enter its password.";
                        break;
                }
            }
        }

        /// <summary>
        /// Sets the manager that checks (and, for a device manager, keeps) the password typed.
        /// </summary>
        public void SetPasswordManager(ICAProgramPasswordManager manager)
        {
            passwordManager = manager;
            if (manager.MaxPasswordLength > 0)
            {
                passwordTextBox.MaxLength = manager.MaxPasswordLength;
            }
        }

        private void OnOkButtonClick(object sender, EventArgs e)
        {
            this.DialogResult = passwordManager.Validate(passwordTextBox.Text) ? DialogResult.OK : DialogResult.Abort;
            this.Close();
        }

        private void OnHelpButtonClick(object sender, EventArgs e)
        {
            if (HelpButtonPressed != null)
            {
                HelpButtonPressed(new DialogHelpEventArgs { HelpCode = HelpId });
            }
        }
    }
}
