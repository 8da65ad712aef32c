using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DriveStandIn;
using Omron.Drives.Framework;
using Omron.Drives.Views.Alarms;
using Omron.Drives.Views.DampingControl;
using Xunit;

namespace FunctionViews.Tests
{
	/// <summary>Jobs 1 and 3 on a G5 online against the drive stand-in, each view opened in the main window.</summary>
	public class OnlineViewTests
	{
		private static void Click(Control view, string button)
		{
			((Button)view.Controls.Find(button, true).Single()).PerformClick();
		}

		[Fact]
		public void DampingClearWritesTheFilterFrequencyToTheDrive()
		{
			using (var server = new Server(Drive.FromCatalog(Shell.Database, Shell.G5, null), 0))
			using (MainForm form = Shell.Open(Shell.G5, server.Port))
			{
				// Damping frequency 1 is 50.0 Hz in the document and in the drive.
				form.Device.Parameters["Pn214"].CurrentValue = 50;
				server.Drive.Objects[Drive.Key(0x3214, 0)] = BitConverter.GetBytes(500);
				form.SetOnline(true);
				Assert.Contains("Damping Control", Shell.ViewMenu(form));
				var view = (Control)form.OpenView(new DampingControlView());

				Click(view, "simpleButtonClearFreq1");

				Assert.Equal(0, form.Device.Parameters["Pn214"].CurrentValue);
				Assert.All(server.Drive.Objects[Drive.Key(0x3214, 0)], b => Assert.Equal(0, b));
				form.SetOnline(false);
			}
		}

		[Fact]
		public void DampingSetWritesTheDetectedFrequencyToTheDrive()
		{
			using (var server = new Server(Drive.FromCatalog(Shell.Database, Shell.G5, null), 0))
			using (MainForm form = Shell.Open(Shell.G5, server.Port))
			{
				form.SetOnline(true);
				var view = (Control)form.OpenView(new DampingControlView());
				Control detected = view.Controls.Find("labelControlFreqMonValue", true).Single();
				string none = detected.Text;
				Assert.True(SpinWait.SpinUntil(() => { Application.DoEvents(); return detected.Text != none; }, 10000));

				Click(view, "simpleButtonSetFreq1");

				// The vibration frequency (0.1 Hz) the drive reports at 4209:01, after 21 two-byte values.
				Assert.Equal(BitConverter.ToInt16(server.Drive.Objects[Drive.Key(0x4209, 1)], 42), BitConverter.ToInt16(server.Drive.Objects[Drive.Key(0x3214, 0)], 0));
				form.SetOnline(false);
			}
		}

		[Fact]
		public void AlarmsShowAndClearOnTheDrive()
		{
			using (var server = new Server(Drive.FromCatalog(Shell.Database, Shell.G5, null), 0))
			using (MainForm form = Shell.Open(Shell.G5, server.Port, new YesMessages()))
			{
				form.SetOnline(true);
				var view = (Control)form.OpenView(new AlarmsView());

				// A present alarm (A11) in the drive's alarm object, which the reset asks the drive to clear.
				server.Drive.Objects[Drive.Key(0x603F, 0)] = new byte[] { 0x11, 0, 0, 0 };
				Click(view, "resetAlarmButton");

				Assert.True(server.Drive.Objects.ContainsKey(Drive.Key(0x4001, 0)));
				Assert.True(form.CloseView((Omron.Drives.Views.IView)view));
				form.SetOnline(false);
			}
		}
	}
}
