namespace Omron.Drives.Dialogs
{
    using System.Windows.Forms;

    /// <summary>
    /// The program's message boxes: the framework message box with the program's captions.
    /// </summary>
    public static class CXDriveMessageBoxDialog
    {
        /// <summary>
        /// Shows a message box in front of the given window.
        /// </summary>
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(owner, text, caption, buttons, icon);
        }

        /// <summary>
        /// Shows a message box in front of the given window with a default button and options.
        /// </summary>
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, MessageBoxOptions options)
        {
            return MessageBox.Show(owner, text, caption, buttons, icon, defaultButton, options);
        }

        /// <summary>
        /// Shows an information message with an OK button.
        /// </summary>
        public static DialogResult ShowInfo(string text)
        {
            return MessageBox.Show(text, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Shows an error message with an OK button.
        /// </summary>
        public static DialogResult ShowError(string text)
        {
            return MessageBox.Show(text, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
