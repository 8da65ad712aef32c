using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Omron.Common.DataModel;
using Omron.Drives.Framework;

namespace Views.Tests
{
	/// <summary>Answers the drive's questions as scripted, never showing a dialog, and keeps what was asked.</summary>
	internal sealed class ScriptedMessages : ICAMessageBox
	{
		public CADialogResult Answer = CADialogResult.OK;
		public readonly List<string> Texts = new List<string>();

		public CADialogResult Show(string title, string text, CAMessageBoxButtons buttons, CAMessageBoxIcon icon)
		{
			Texts.Add(text);
			return Answer;
		}

		public CADialogResult Show(string title, string text, CAMessageBoxButtons buttons, CAMessageBoxIcon icon, CADialogResult? defaultResult)
		{
			return Show(title, text, buttons, icon);
		}
	}

	/// <summary>The program's main window with a new G5 servo of its catalog (Catalog.db beside the tests).</summary>
	internal static class Shell
	{
		public static readonly string Database = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Catalog.db");

		/// <summary>Shows the main window and makes the G5 in it, pointed at a drive stand-in's port.</summary>
		public static MainForm OpenG5(int port, ICAMessageBox messages)
		{
			MainForm form = new MainForm(new ShellSettings { CatalogDatabase = Database, DriveAddress = "127.0.0.1", DrivePort = port });
			form.Show();
			form.NewDrive(form.Catalog.FindConnectionByPlateName("R88D-KN01H-ECT", 4096, ProtocolType.EtherCat_Tcp_MPI), "G5");
			form.Device.Messages = messages;
			return form;
		}

		/// <summary>Clicks an item of a menu of the main window.</summary>
		public static void Click(MainForm form, string menu, string item)
		{
			ToolStripMenuItem top = (ToolStripMenuItem)form.MainMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text.Replace("&", string.Empty) == menu);
			top.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text.Replace("&", string.Empty) == item).PerformClick();
		}

		public static T Find<T>(Control control, Func<T, bool> match) where T : Control
		{
			T found = control as T;
			if (found != null && match(found))
			{
				return found;
			}
			return control.Controls.Cast<Control>().Select(c => Find(c, match)).FirstOrDefault(c => c != null);
		}
	}
}
