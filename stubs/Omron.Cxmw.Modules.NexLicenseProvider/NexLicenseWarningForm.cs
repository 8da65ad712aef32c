// Stand-in for the licence warning dialog (CommonNexLicense.WarningMsgBox) of the licence provider of the
// HTTP messaging module.
namespace Omron.Cxmw.Modules.NexLicenseProvider
{
	using System;
	using System.Windows.Forms;

	/// <summary>
	/// Modal dialog telling that the licence was refused.
	/// </summary>
	public class NexLicenseWarningForm : Form
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="NexLicenseWarningForm"/> class.
		/// </summary>
		/// <param name="message">The warning text.</param>
		public NexLicenseWarningForm(string message)
		{
			Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
			this.Text = "License";
			this.ClientSize = new System.Drawing.Size(360, 100);
			this.Controls.Add(new Label { Text = message, Dock = DockStyle.Fill });
			this.Controls.Add(ok);
			this.AcceptButton = ok;
		}

		/// <summary>
		/// Shows the dialog modally. As on the .NET Framework, a modal dialog cannot be shown when the
		/// process is not user-interactive (Mono always reports so): then this throws.
		/// </summary>
		/// <returns>How the dialog was closed.</returns>
		public new DialogResult ShowDialog()
		{
			if (!SystemInformation.UserInteractive)
			{
				throw new InvalidOperationException("A modal dialog cannot be shown when the application is not running in UserInteractive mode.");
			}

			return base.ShowDialog();
		}
	}
}
