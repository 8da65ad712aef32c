using System.Linq;
using System.Windows.Forms;
using DriveStandIn;
using Omron.Common.DataModel;
using Omron.Drives.Views.Alarms;
using Omron.Drives.Views.DampingControl;
using Xunit;

namespace FunctionViews.Tests
{
	/// <summary>Jobs 1 and 3 on a G5 online against the drive stand-in, each view shown in a form as the start shows it.</summary>
	public class OnlineViewTests
	{
		private static void Click(Control view, string button)
		{
			((Button)view.Controls.Find(button, true).Single()).PerformClick();
		}

		[Fact]
		public void DampingClearWritesTheFilterFrequencyToTheDrive()
		{
			using (var server = new Server(Drive.FromCatalog(Drives.JobDatabase, Drives.G5, null), 0))
			using (var form = new Form())
			using (var view = new DampingControlView { Dock = DockStyle.Fill })
			{
				ICADevice g5 = Drives.Create(Drives.JobDatabase, Drives.G5, server.Port);
				g5.IsOnline = true;
				form.Controls.Add(view);
				form.Show();
				view.Initialize(new TestContext(g5));
				view.Open();

				Click(view, "simpleButtonClearFreq1");

				Assert.Equal(0, g5.Parameters["Pn214"].CurrentValue);
				Assert.All(server.Drive.Objects[Drive.Key(0x3214, 0)], b => Assert.Equal(0, b));
				view.Close();
				g5.IsOnline = false;
			}
		}

		[Fact]
		public void AlarmsShowAndClearOnTheDrive()
		{
			using (var server = new Server(Drive.FromCatalog(Drives.Database, Drives.G5, null), 0))
			using (var form = new Form())
			using (var view = new AlarmsView { Dock = DockStyle.Fill })
			{
				ICADevice g5 = Drives.Create(Drives.Database, Drives.G5, server.Port, new YesMessages());
				g5.IsOnline = true;
				form.Controls.Add(view);
				form.Show();
				view.Initialize(new TestContext(g5));
				view.Open();

				// A present alarm (A11) in the drive's alarm object, which the reset asks the drive to clear.
				server.Drive.Objects[Drive.Key(0x603F, 0)] = new byte[] { 0x11, 0, 0, 0 };
				Click(view, "resetAlarmButton");

				Assert.True(server.Drive.Objects.ContainsKey(Drive.Key(0x4001, 0)));
				Assert.True(view.Close());
				g5.IsOnline = false;
			}
		}
	}
}
