/*
 * Drives the main window through its menus, dialogs and public methods, using a drive catalog
 * database that sits beside the test assembly. Two tests start a local Server asked for port 0 and
 * point the window's settings at the port it reports, so going online talks to that server. The
 * other test uses port 9600 and never goes online. Helpers find a control by name anywhere below a
 * parent, and click a menu item by its text with mnemonic ampersands removed.
 */
namespace Shell.Tests
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;
	using System.Windows.Forms;
	using DriveStandIn;
	using Omron.Common.DataModel;
	using Omron.Drives.Framework;
	using Omron.Drives.Views.ParameterEditor;
	using Xunit;

	/// <summary>
	/// The program's main window, driven as a user does: a new drive, its parameter view, online and offline
	/// against the drive stand-in, saved and opened again.
	/// </summary>
	public class MainFormTests
	{
		/// <summary>
		/// Looked up in the directory the test domain loads assemblies from, not the working
		/// directory.
		/// </summary>
		private static readonly string Database = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Catalog.db");

		/// <summary>
		/// Empty, so running this assembly with ExecuteAssembly in the second test does nothing
		/// beyond giving the domain an entry assembly.
		/// </summary>
		private static void Main()
		{
		}

		private static T Find<T>(Control parent, string name) where T : Control
		{
			// Searches all descendants; Single throws if no control, or more than one, has the
			// name, and the cast throws if the control is not a T.
			return (T)parent.Controls.Find(name, true).Single();
		}

		private static void Click(MainForm form, string menu, string item)
		{
			// Menu texts carry an ampersand before the mnemonic letter, so it is stripped before
			// comparing; Single fails the test when the item is missing or doubled.
			var top = (ToolStripMenuItem)form.MainMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text.Replace("&", string.Empty) == menu);
			top.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text.Replace("&", string.Empty) == item).PerformClick();
		}

		[Fact]
		public void NewG5DriveOpensItsParametersGoesOnlineAndIsSavedAndOpenedAgain()
		{
			string file = Path.Combine(Path.GetTempPath(), "shell-test.drive");
			using (var server = new Server(Drive.FromCatalog(Database, "R88D-KN01H-ECT", null), 0))
			using (var form = new MainForm(new ShellSettings { CatalogDatabase = Database, DriveAddress = "127.0.0.1", DrivePort = server.Port }))
			{
				form.Show();
				using (var dialog = new DriveSelectionDialog(form.Catalog))
				{
					dialog.Show();
					ComboBox types = Find<ComboBox>(dialog.Selection, "m_typeComboBox");
					// Choosing the Servo type and the first connection fills the dialog's
					// Connection and DriveName, which NewDrive reads.
					types.SelectedItem = types.Items.Cast<ICADeviceType>().Single(t => t.Caption == "Servo");
					Find<ComboBox>(dialog.Selection, "m_connectionComboBox").SelectedIndex = 0;
					form.NewDrive(dialog.Connection, dialog.DriveName);
				}

				Assert.Equal("R88D-KN01H-ECT", form.Device.Connection.Firmware.Model.Caption);
				Assert.Contains(server.Port.ToString(), form.Device.Connection.ConfigString);

				Click(form, "View", "Parameter Editor");
				Assert.IsType<ParameterEditorView>(form.ActiveView);

				// The same menu item toggles the state: the first click goes online and the second
				// goes offline.
				Click(form, "Drive", "Online");
				Assert.True(form.Device.IsOnline);
				Click(form, "Drive", "Online");
				Assert.False(form.Device.IsOnline);

				// The value is saved as 321 and set to 0 before opening, so reading 321 after
				// OpenDrive shows it came from the file; opening also leaves no view open.
				form.Device.Parameters["Pn004"].CurrentValue = 321;
				form.SaveDrive(file);
				form.Device.Parameters["Pn004"].CurrentValue = 0;
				form.OpenDrive(file);
				Assert.Equal(321, form.Device.Parameters["Pn004"].CurrentValue);
				Assert.Empty(form.Views);
			}
		}

		[Fact]
		public void TheViewMenuOffersTheWpfViewsWhereTheDriveHasWhatTheyNeed()
		{
			// The MX2's function manager reads the entry assembly's name; the test domain has none until an assembly runs in it.
			if (System.Reflection.Assembly.GetEntryAssembly() == null)
			{
				AppDomain.CurrentDomain.ExecuteAssembly(typeof(MainFormTests).Assembly.Location);
			}

			using (var form = new MainForm(new ShellSettings { CatalogDatabase = Database, DriveAddress = "127.0.0.1", DrivePort = 9600 }))
			{
				form.Show();
				Func<ICADeviceConnection, string[]> viewMenu = connection =>
				{
					// Each call replaces the window's drive with one built from the connection,
					// then returns the View menu texts as built for that drive; these texts keep
					// any ampersand.
					form.NewDrive(connection, "drive");
					var view = (ToolStripMenuItem)form.MainMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text.Replace("&", string.Empty) == "View");
					return view.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text).ToArray();
				};

				string[] mx2 = viewMenu(form.Catalog.FindConnection("3G3MX2-AB001", "10611060", ProtocolType.USB));
				Assert.Contains("Drive Programming", mx2);
				Assert.Contains("Status Monitor", mx2);
				Assert.DoesNotContain("Parameter Setup", mx2);

				string[] g5 = viewMenu(form.Catalog.FindConnectionByPlateName("R88D-KN01H-ECT", 4096, ProtocolType.EtherCat));
				Assert.Contains("Parameter Setup", g5);
				Assert.Contains("Absolute Encoder", g5);
				Assert.DoesNotContain("Drive Programming", g5);
				Assert.Contains("Status Monitor", viewMenu(form.Catalog.FindConnectionByPlateName("R88D-KN01H-ECT", 4096, ProtocolType.G5Nex)));
				Assert.Contains("Motor Setup", viewMenu(form.Catalog.FindConnectionByPlateName("R88D-KN01H-ECT-L", 4112, ProtocolType.EtherCat_Tcp_MPI)));
			}
		}

		[Fact]
		public void ADriveOfTheWindowAsksTheAlarmResetInTheWindowsMessageBox()
		{
			using (var server = new Server(Drive.FromCatalog(Database, "R88D-KN01H-ECT", null), 0))
			using (var form = new MainForm(new ShellSettings { CatalogDatabase = Database, DriveAddress = "127.0.0.1", DrivePort = server.Port }))
			using (var timer = new Timer { Interval = 200 })
			{
				form.Show();
				form.NewDrive(form.Catalog.FindConnectionByPlateName("R88D-KN01H-ECT", 4096, ProtocolType.EtherCat_Tcp_MPI), "G5");
				// The user answers each box the drive shows over the window with its first button: Yes, then OK.
				var answered = new List<string>();
				timer.Tick += (s, e) =>
				{
					// Ticks run on the UI thread inside the modal box's own message loop; ToList
					// copies the list because clicking closes the box and changes OpenForms.
					foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Owner == form).ToList())
					{
						// Single requires each box to have exactly one button labelled Yes or OK.
						Button first = box.Controls.OfType<Button>().Single(b => b.Text == "Yes" || b.Text == "OK");
						answered.Add(first.Text);
						first.PerformClick();
					}
				};
				timer.Start();
				// The object is set before going online; ClearAlarm then asks twice, and
				// afterwards the drive must hold zeros.
				server.Drive.Objects[Drive.Key(0x4001, 0)] = new byte[] { 0x11, 0 };
				form.SetOnline(true);
				form.Device.AlarmManager.ClearAlarm();

				Assert.Equal(new[] { "Yes", "OK" }, answered);
				Assert.Equal(new byte[] { 0, 0 }, server.Drive.Objects[Drive.Key(0x4001, 0)]);
				form.SetOnline(false);
			}
		}
	}
}
