using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Omron.Common.DataModel;
using Omron.Drives.Framework;

namespace FunctionViews.Tests
{
	/// <summary>Answers every question of the drive with Yes, never showing a dialog.</summary>
	internal sealed class YesMessages : ICAMessageBox
	{
		public CADialogResult Show(string title, string text, CAMessageBoxButtons buttons, CAMessageBoxIcon icon)
		{
			return CADialogResult.Yes;
		}

		public CADialogResult Show(string title, string text, CAMessageBoxButtons buttons, CAMessageBoxIcon icon, CADialogResult? defaultResult)
		{
			return CADialogResult.Yes;
		}
	}

	/// <summary>The program's main window with a new drive of its catalog (Catalog.db beside the tests).</summary>
	internal static class Shell
	{
		public static readonly string Database = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Catalog.db");

		public const string G5 = "R88D-KN01H-ECT";

		public const string Mx2 = "3G3MX2-AB001";

		public const string Sx = "SX-D40P7-EF";

		/// <summary>Shows the main window and makes the drive of the model in it, pointed at a drive stand-in's port.</summary>
		public static MainForm Open(string model, int port, ICAMessageBox messages = null)
		{
			MainForm form = new MainForm(new ShellSettings { CatalogDatabase = Database, DriveAddress = "127.0.0.1", DrivePort = port });
			form.Show();
			ICADeviceConnection connection = model == Mx2
				? form.Catalog.FindConnection(Mx2, "10611060", ProtocolType.EtherCat_Tcp_MPI)
				: form.Catalog.FindConnectionByPlateName(model, 4096, ProtocolType.EtherCat_Tcp_MPI);
			form.NewDrive(connection, model);
			if (messages != null)
			{
				form.Device.Messages = messages;
			}
			return form;
		}

		/// <summary>The views the main window's View menu offers for its drive.</summary>
		public static string[] ViewMenu(MainForm form)
		{
			ToolStripMenuItem menu = (ToolStripMenuItem)form.MainMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text.Replace("&", string.Empty) == "View");
			return menu.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text).ToArray();
		}
	}
}
