using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DriveStandIn;
using Omron.Drives.Framework;
using Omron.Drives.Views.DampingControl;
using Xunit;

namespace FunctionViews.Tests
{
	/// <summary>The jog toolbar of the damping view on the rotary G5 online against the drive stand-in.</summary>
	public class JogTests
	{
		/// <summary>Clicks the view's jog button, which lies whole inside each control that holds it (unless it is reached
		/// by scrolling), and runs the window's messages until the drive's jog command object (4302:01) holds the command
		/// (its first byte) and the toolbar enables the next button.</summary>
		internal static void Jog(Control view, string button, Drive drive, byte command, string next, bool scrolled = false)
		{
			Button clicked = (Button)view.Controls.Find(button, true).Single();
			Rectangle bounds = clicked.RectangleToScreen(clicked.ClientRectangle);
			for (Control parent = clicked.Parent; parent != null && !scrolled; parent = parent.Parent)
			{
				Assert.True(parent.RectangleToScreen(parent.ClientRectangle).Contains(bounds), button + " lies outside " + parent.Name);
			}

			clicked.PerformClick();
			byte[] value = null;
			Stopwatch watch = Stopwatch.StartNew();
			while (!(drive.Objects.TryGetValue(Drive.Key(0x4302, 1), out value) && value[0] == command && view.Controls.Find(next, true).Single().Enabled))
			{
				Assert.True(watch.ElapsedMilliseconds < 10000, button + " never reached the drive");
				Application.DoEvents();
				Thread.Sleep(20);
			}
		}

		[Fact]
		public void DampingViewJogButtonsReachTheDrive()
		{
			using (var server = new Server(Drive.FromCatalog(Shell.Database, Shell.G5, null), 0))
			using (MainForm form = Shell.Open(Shell.G5, server.Port, new YesMessages()))
			{
				form.SetOnline(true);
				var view = (Control)form.OpenView(new DampingControlView());

				// Servo on: the jog preparation (1); forward: the run, then the error poll (9) while it runs; stop: the
				// preparation again; servo off: the jog end (0).
				Jog(view, "btnServoOn", server.Drive, 0x01, "btnForward");
				Jog(view, "btnForward", server.Drive, 0x09, "btnStop");
				Jog(view, "btnStop", server.Drive, 0x01, "btnServoOff");
				Jog(view, "btnServoOff", server.Drive, 0x00, "btnServoOn");
				form.SetOnline(false);
			}
		}

		[Fact]
		public void DampingViewOpenedOfflineJogsAfterGoingOnline()
		{
			using (var server = new Server(Drive.FromCatalog(Shell.Database, Shell.G5, null), 0))
			using (MainForm form = Shell.Open(Shell.G5, server.Port, new YesMessages()))
			{
				var view = (Control)form.OpenView(new DampingControlView());

				// Going online, the alarm monitor's first read announces the drive's state, which the toolbar follows.
				bool stateRead = false;
				form.Device.PropertyChanged += (sender, e) => stateRead |= e.PropertyName == "DeviceState";
				form.SetOnline(true);
				Stopwatch watch = Stopwatch.StartNew();
				while (!stateRead && watch.ElapsedMilliseconds < 10000)
				{
					Application.DoEvents();
					Thread.Sleep(20);
				}

				Assert.True(stateRead);
				Jog(view, "btnServoOn", server.Drive, 0x01, "btnForward");
				Jog(view, "btnForward", server.Drive, 0x09, "btnStop");
				form.SetOnline(false);
			}
		}
	}
}
