using System;
using System.Linq;
using System.Windows.Forms;
using DriveStandIn;
using Omron.Controls.AutoTune.Controls;
using Omron.Drives.Framework;
using Omron.Drives.Views.AutoTune;
using Xunit;

namespace FunctionViews.Tests
{
	/// <summary>Job 6: the auto-tuning wizard (051 on 007) in the main window on a G5 online against the drive stand-in.</summary>
	public class AutoTuneViewTests
	{
		private static void Click(Control parent, string name)
		{
			((IButtonControl)parent.Controls.Find(name, true).Single()).PerformClick();
		}

		[Fact]
		public void ManualTuningStepsToTheFinishAndWritesTheGainsToTheDrive()
		{
			using (var server = new Server(Drive.FromCatalog(Shell.Database, Shell.G5, null), 0))
			using (MainForm form = Shell.Open(Shell.G5, server.Port, new YesMessages()))
			{
				form.SetOnline(true);
				var view = (AutoTuneView)form.OpenView(new AutoTuneView());
				var wizard = (StepAutoTuneControl)view.AutoTuneControl;
				Assert.Equal(PagesId.PageTuningType, wizard.ActivePage);

				((RadioButton)wizard.Controls.Find("radioManual", true).Single()).Checked = true;
				foreach (string page in new[] { PagesId.PageAutoTuneModeManual, PagesId.PageInertia, PagesId.PageBasicGains })
				{
					Click(wizard, "nextButton");
					Assert.Equal(page, wizard.ActivePage);
				}

				// The gains edited on the basic gains page (as its grid writes them) go to the drive online;
				// the finish page reads them back and saves them.
				form.Device.ParameterManager.AutoDownload = true;
				form.Device.Parameters["Pn100"].CurrentValue = 30.5;
				form.Device.Parameters["Pn101"].CurrentValue = 60.2;
				Click(wizard, "nextButton");
				Assert.Equal(PagesId.PageFinish, wizard.ActivePage);
				Click(wizard.GetPage(PagesId.PageFinish), "btnSaveToEEPROM");
				Assert.Equal(30.5, form.Device.Parameters["Pn100"].CurrentValue);

				Assert.Equal(305, BitConverter.ToInt16(server.Drive.Objects[Drive.Key(0x3100, 0)], 0));
				Assert.Equal(602, BitConverter.ToInt16(server.Drive.Objects[Drive.Key(0x3101, 0)], 0));
				Click(wizard, "backButton");
				Assert.Equal(PagesId.PageBasicGains, wizard.ActivePage);
				Assert.True(form.CloseView(view));
				form.SetOnline(false);
			}
		}
	}
}
