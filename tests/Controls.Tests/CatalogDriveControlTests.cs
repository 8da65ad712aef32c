using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraVerticalGrid;
using DriveStandIn;
using Omron.Common.DataModel;
using Omron.Controls;
using Omron.Controls.CopySets;
using Omron.Controls.DampingControl;
using Omron.Controls.Jog;
using Omron.Drives.Views.CopySets;
using Xunit;

namespace Controls.Tests
{
	/// <summary>
	/// The jog toolbar, damping, copy-sets and property controls on drives of the catalog, each set up as its view or
	/// window sets it up, and one job step through each.
	/// </summary>
	public class CatalogDriveControlTests
	{
		private static T Find<T>(Control control, string name) where T : Control
		{
			return (T)control.Controls.Find(name, true).Single();
		}

		/// <summary>Runs the form's messages until the condition holds, as the user waits for the drive.</summary>
		private static bool WaitFor(Func<bool> condition)
		{
			Stopwatch watch = Stopwatch.StartNew();
			while (!condition() && watch.ElapsedMilliseconds < 10000)
			{
				Application.DoEvents();
				Thread.Sleep(20);
			}
			return condition();
		}

		[Fact]
		public void JogServoOnReachesTheDrive()
		{
			using (Server server = new Server(Drive.FromCatalog(CatalogDrives.Database, CatalogDrives.LinearG5, null), 0))
			using (Form form = new Form())
			using (JogToolBar jog = new JogToolBar { Dock = DockStyle.Fill })
			{
				ICADevice g5 = CatalogDrives.Create(CatalogDrives.LinearG5, 4112, server.Port);
				g5.IsOnline = true;
				form.Controls.Add(jog);
				form.Show();
				jog.Initialize(g5);
				Button servoOn = Find<Button>(jog, "btnServoOn");
				Assert.True(servoOn.Enabled);
				Assert.False(Find<Button>(jog, "btnForward").Enabled);

				servoOn.PerformClick();

				// The jog command object gets the servo-on command (1), then the count, the distance (continuous jog: the
				// step distance's maximum), the jog speed and the acceleration, each low byte first.
				int jogCommand = Drive.Key(0x4302, 1);
				Assert.True(WaitFor(() => g5.MotorManager.MotorStatus == MotorState.ServoOn
					&& server.Drive.Objects.ContainsKey(jogCommand) && server.Drive.Objects[jogCommand][0] == 0x01));
				Assert.Equal(new byte[] { 0xFF, 0xFF, 0xFF, 0x3F, 0xF4, 0x01, 0x64, 0x00 }, server.Drive.Objects[jogCommand].Skip(2));

				// Closing turns the servo off.
				jog.OnClose();
				Assert.True(WaitFor(() => g5.MotorManager.MotorStatus == MotorState.ServoOff && server.Drive.Objects[jogCommand][0] == 0x00));
				g5.IsOnline = false;
			}
		}

		[Fact]
		public void DampingClearFrequencyWritesTheFilterToTheDrive()
		{
			using (Server server = new Server(Drive.FromCatalog(CatalogDrives.Database, CatalogDrives.G5, null), 0))
			using (Form form = new Form())
			using (Damping damping = new Damping { Dock = DockStyle.Fill })
			{
				ICADevice g5 = CatalogDrives.Create(CatalogDrives.G5, 4096, server.Port);
				g5.IsOnline = true;
				g5.Parameters["Pn214"].CurrentValue = 100;
				server.Drive.Objects[Drive.Key(0x3214, 0)] = BitConverter.GetBytes(1000);
				form.Controls.Add(damping);
				form.Show();
				// As the damping view initializes and opens it.
				damping.ParentApplication = ApplicationType.CXDrive;
				damping.Language = 0;
				damping.Initialize(g5.AutoTuneManager);
				damping.Online = g5.IsOnline;

				Find<Button>(damping, "simpleButtonClearFreq1").PerformClick();

				Assert.Equal(0, g5.Parameters["Pn214"].CurrentValue);
				Assert.All(server.Drive.Objects[Drive.Key(0x3214, 0)], b => Assert.Equal(0, b));
				damping.OnClose();
				g5.IsOnline = false;
			}
		}

		[Fact]
		public void DampingClosesOnADriveWithoutAutoTuning()
		{
			using (Form form = new Form())
			using (Damping damping = new Damping { Dock = DockStyle.Fill })
			{
				form.Controls.Add(damping);
				form.Show();
				// As the damping view initializes it for a drive that has no auto-tune manager, and closes it.
				damping.ParentApplication = ApplicationType.CXDrive;
				damping.Language = 0;
				damping.Initialize(null);

				damping.OnClose();
				Assert.True(damping.IsDisposed);
			}
		}

		[Fact]
		public void CopySetsControlListsTheCopiesOfTheSxDrive()
		{
			using (Form form = new Form())
			using (CopySetsControl copySets = new CopySetsControl { Dock = DockStyle.Fill })
			{
				ICADevice sx = CatalogDrives.Create("SX-D40P7-EF", 4096, 0);
				form.Controls.Add(copySets);
				form.Show();
				// As the copy-sets view initializes it.
				ICACopySetsManager manager = CopySetsFactory.Create(sx);
				copySets.Language = 0;
				manager.Initialize();
				copySets.Initialize(manager);

				ComboBox copies = Find<ComboBox>(copySets, "comboBoxCopyParameter");
				Assert.Equal(new[] { "A to B", "A to C", "A to D", "B to A" }, copies.Items.Cast<string>());
				Assert.True(copySets.OnClose());
			}
		}

		[Fact]
		public void PropertyControlEditsADriveParameter()
		{
			using (Form form = new Form())
			using (PropertyControl properties = new PropertyControl { Dock = DockStyle.Fill })
			{
				ICADevice g5 = CatalogDrives.Create(CatalogDrives.G5, 4096, 0);
				ICAParameter inertia = g5.Parameters["Pn004"];
				form.Controls.Add(properties);
				form.Show();
				// As the positioning parameters window fills it, and its edit handler takes the change.
				properties.Language = Language.English;
				List<ICAParameter> changed = new List<ICAParameter>();
				properties.ParameterChanged += (s, e) => changed.Add(e.Parameter);
				properties.AddParameter(new List<ICAParameter> { inertia });

				VGridControl grid = Find<VGridControl>(properties, "m_vGridControl");
				Assert.Equal(inertia.Category.Caption, grid.Rows.Single().Properties.Caption);
				Click(grid, 1);
				grid.ActiveEditor.Text = "1234";
				Click(grid, 0);

				Assert.Equal(1234, inertia.CurrentValue);
				Assert.Equal(new[] { inertia }, changed);
			}
		}

		[Fact]
		public void PropertyControlRefusesTextTypedForAParameterWithOptions()
		{
			using (Form form = new Form())
			using (PropertyControl properties = new PropertyControl { Dock = DockStyle.Fill })
			{
				ICADevice g5 = CatalogDrives.Create(CatalogDrives.G5, 4096, 0);
				ICAParameter mode = g5.Parameters.Values.First(p => p.Options.Count > 0 && p.IsEditable);
				double before = mode.CurrentValue;
				form.Controls.Add(properties);
				form.Show();
				properties.Language = Language.English;
				List<ICAParameter> changed = new List<ICAParameter>();
				properties.ParameterChanged += (s, e) => changed.Add(e.Parameter);
				properties.AddParameter(new List<ICAParameter> { mode });

				VGridControl grid = Find<VGridControl>(properties, "m_vGridControl");
				Click(grid, 1);
				grid.ActiveEditor.Text = "fast";
				Click(grid, 0);

				Assert.Equal(before, mode.CurrentValue);
				Assert.Empty(changed);
			}
		}

		/// <summary>Clicks a row's value cell of the grid, as the user does.</summary>
		private static void Click(VGridControl grid, int row)
		{
			typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic)
				.Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Left, 1, grid.ClientSize.Width - 5, row * 20 + 5, 0) });
		}
	}
}
