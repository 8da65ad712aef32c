/*
 * Shows the catalog's drive selection view in a fixed-size dialog, with OK and Cancel buttons in a
 * bottom panel. An OK close is refused while the view has no device connection, so after an OK
 * result the caller can read Connection and DriveName.
 */
namespace Omron.Drives.Framework
{
	#region using

	using System.Windows.Forms;
	using Omron.Common.DataModel;
	using Omron.Drives.Dialogs;

	#endregion

	/// <summary>
	/// The new-drive dialog: the catalog's drive selection with OK and Cancel.
	/// </summary>
	public class DriveSelectionDialog : Form
	{
		private readonly DriveSelectionView selection;

		public DriveSelectionDialog(ICACatalogManager catalog)
		{
			this.selection = new DriveSelectionView { CatalogManager = catalog, Dock = DockStyle.Fill };
			var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
			var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
			var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
			// The right-to-left flow puts Cancel, added first, at the right edge, with OK to its
			// left.
			buttons.Controls.Add(cancel);
			buttons.Controls.Add(ok);
			this.Controls.Add(this.selection);
			this.Controls.Add(buttons);
			this.AcceptButton = ok;
			this.CancelButton = cancel;
			// This blocks closing only when the result is OK and Connection is null; any other
			// result closes.
			this.FormClosing += (s, e) => e.Cancel = this.DialogResult == DialogResult.OK && this.Connection == null;
			this.Text = "New drive";
			this.ClientSize = new System.Drawing.Size(520, 420);
			this.StartPosition = FormStartPosition.CenterParent;
		}

		public DriveSelectionView Selection
		{
			get { return this.selection; }
		}

		public ICADeviceConnection Connection
		{
			get { return this.selection.DeviceConnection; }
		}

		public string DriveName
		{
			get { return this.selection.DeviceName; }
		}
	}
}
