/*
 * Collects a target file name and, optionally, a read-only and a read-write password for exporting
 * a program. Ticking the security box enables the password group. Export validates the fields,
 * marks each failing box with its own error provider, and closes with OK only when all checks
 * pass. The caller then reads FileName and the password properties.
 */
using System;
using System.Windows.Forms;

namespace Omron.Drives.Dialogs
{
  public partial class ExportProgramDialog : Form
  {
    public ExportProgramDialog()
    {
      InitializeComponent();
    }

    public string FileName
    {
      get
      {
        return fileNameTextBox.Text;
      }
    }

    /// <summary>
    /// Returns the box text even when security is unchecked, so a password typed before unticking
    /// the box still comes back.
    /// </summary>
    public string ReadOnlyPassword
    {
      get
      {
        return roPwdTextBox.Text;
      }
    }

    public string ReadWritePassword
    {
      get
      {
        return rwPwdTextBox.Text;
      }
    }

    /// <summary>
    /// Disabling the group box disables its text boxes but does not clear them.
    /// </summary>
    private void OnSecurityCheckBoxCheckedChanged(object sender, EventArgs e)
    {
      securityGroupBox.Enabled = securityCheckBox.Checked;
    }

    /// <summary>
    /// The path is copied only on OK, so cancelling the save dialog keeps whatever name was typed.
    /// </summary>
    private void OnSelectFileButtonClick(object sender, EventArgs e)
    {
      SaveFileDialog sfd = new SaveFileDialog();

      if (sfd.ShowDialog() == DialogResult.OK)
      {
        fileNameTextBox.Text = sfd.FileName;
      }
    }

    /// <summary>
    /// Every check runs without an early return, so all errors show at once. A passing check clears
    /// its own provider, removing an icon left by an earlier attempt.
    /// </summary>
    private void OnExportButtonClick(object sender, EventArgs e)
    {
      bool valid = true;

      if (securityCheckBox.Checked && string.IsNullOrEmpty(roPwdTextBox.Text))
      {
        roPwdErrorProvider.SetIconAlignment(roPwdTextBox, ErrorIconAlignment.MiddleLeft);
        roPwdErrorProvider.SetError(roPwdTextBox, "Please enter a read-only password.");
        valid = false;
      }
      else
      {
        roPwdErrorProvider.Clear();
      }

      if (securityCheckBox.Checked && string.IsNullOrEmpty(rwPwdTextBox.Text))
      {
        rwPwdErrorProvider.SetIconAlignment(rwPwdTextBox, ErrorIconAlignment.MiddleLeft);
        rwPwdErrorProvider.SetError(rwPwdTextBox, "Please enter a read-write password.");
        valid = false;
      }
      else
      {
        rwPwdErrorProvider.Clear();
      }

      // For example, "abc" against "abd" flags the verify box, while two empty boxes pass here and
      // are caught by the empty check above.
      if (securityCheckBox.Checked && roPwdTextBox.Text != roVerifyTextBox.Text)
      {
        roVerifyErrorProvider.SetIconAlignment(roVerifyTextBox, ErrorIconAlignment.MiddleLeft);
        roVerifyErrorProvider.SetError(roVerifyTextBox, "Password mismatch. Please try again.");
        valid = false;
      }
      else
      {
        roVerifyErrorProvider.Clear();
      }

      if (securityCheckBox.Checked && rwPwdTextBox.Text != rwVerifyTextBox.Text)
      {
        rwVerifyErrorProvider.SetIconAlignment(rwVerifyTextBox, ErrorIconAlignment.MiddleLeft);
        rwVerifyErrorProvider.SetError(rwVerifyTextBox, "Password mismatch. Please try again.");
        valid = false;
      }
      else
      {
        rwVerifyErrorProvider.Clear();
      }

      // The file name is required whether or not security is on.
      if (string.IsNullOrEmpty(fileNameTextBox.Text))
      {
        fileNameErrorProvider.SetIconAlignment(fileNameTextBox, ErrorIconAlignment.MiddleLeft);
        fileNameErrorProvider.SetError(fileNameTextBox, "Please enter a filename.");
        valid = false;
      }
      else
      {
        fileNameErrorProvider.Clear();
      }

      if (valid)
      {
        this.DialogResult = DialogResult.OK;
        this.Close();
      }
    }
  }
}
