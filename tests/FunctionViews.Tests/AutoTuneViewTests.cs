using System;
using System.Linq;
using System.Windows.Forms;
using DriveStandIn;
using Omron.Controls.AutoTune.Controls;
using Omron.Controls.PE4NET;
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

		private static DataGridView Grid(Control control)
		{
			return control as DataGridView ?? control.Controls.Cast<Control>().Select(Grid).FirstOrDefault(g => g != null);
		}

		/// <summary>Types a value into a parameter's value cell as the user does, and leaves the cell.</summary>
		private static void Edit(DataGridView grid, string index, string text)
		{
			grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["Index"].Value == index).Cells["CurrentValue"];
			Assert.True(grid.BeginEdit(true));
			grid.EditingControl.Text = text;
			grid.EndEdit();
		}

		[Fact]
		public void ManualTuningStepsToTheFinishAndWritesTheGainsToTheDrive()
		{
			using (var server = new Server(Drive.FromCatalog(Shell.Database, Shell.G5, null), 0))
			using (MainForm form = Shell.Open(Shell.G5, server.Port, new YesMessages()))
			{
				form.SetOnline(true);
				byte[] speedGain = server.Drive.Objects[Drive.Key(0x3101, 0)].ToArray();
				var view = (AutoTuneView)form.OpenView(new AutoTuneView());
				var wizard = (StepAutoTuneControl)view.AutoTuneControl;
				Assert.Equal(PagesId.PageTuningType, wizard.ActivePage);

				// Opening the view writes no gain: its pages' editors take the gains' limits without a change.
				Assert.Equal(speedGain, server.Drive.Objects[Drive.Key(0x3101, 0)]);

				((RadioButton)wizard.Controls.Find("radioManual", true).Single()).Checked = true;
				foreach (string page in new[] { PagesId.PageAutoTuneModeManual, PagesId.PageInertia, PagesId.PageBasicGains })
				{
					Click(wizard, "nextButton");
					Assert.Equal(page, wizard.ActivePage);
				}

				// The gains typed into the basic gains page's grid (its categories opened) go to the drive online, with automatic
				// download off as the program leaves it; the finish page reads them back and saves them.
				Assert.False(form.Device.ParameterManager.AutoDownload);
				AutoTuneStepPage gains = wizard.GetPage(PagesId.PageBasicGains);
				((PEControl)gains.Controls.Find("gridParams", true).Single()).ExpandAllCategories = true;
				DataGridView grid = Grid(gains);
				Edit(grid, "Pn100", "30.5");
				Edit(grid, "Pn101", "60.2");
				Click(wizard, "nextButton");
				Assert.Equal(PagesId.PageFinish, wizard.ActivePage);
				Click(wizard.GetPage(PagesId.PageFinish), "btnSaveToEEPROM");
				Assert.Equal(30.5, form.Device.Parameters["Pn100"].CurrentValue);

				Assert.Equal(305, BitConverter.ToInt16(server.Drive.Objects[Drive.Key(0x3100, 0)], 0));
				Assert.Equal(602, BitConverter.ToInt16(server.Drive.Objects[Drive.Key(0x3101, 0)], 0));

				// Fine adjustment opens the function list, which offers the seven function pages. The two gains page shows the
				// second gains and the gain switching of the position control that Pn001 selects; its Back returns to the
				// list, whose Back returns to the finish page.
				Click(wizard.GetPage(PagesId.PageFinish), "btnFineTune");
				Assert.Equal(PagesId.PageFunctionList, wizard.ActivePage);
				AutoTuneStepPage list = wizard.GetPage(PagesId.PageFunctionList);
				string[] functions = { PagesId.PageFunctionFollowigError, PagesId.PageFunctionLoadVibration, PagesId.PageFunctionResonance, PagesId.PageFunctionExternalDisturbance, PagesId.PageFunctionFriction, PagesId.PageFunctionTwoGains, PagesId.PageFunctionPositionCommand };
				Assert.Equal(functions.Select(AutoTuneStepPage.GetPageCaption), functions.Select(f => list.Controls.Find(f, true).Single().Text));
				Click(list, PagesId.PageFunctionTwoGains);
				Assert.Equal(PagesId.PageFunctionTwoGains, wizard.ActivePage);
				AutoTuneStepPage twoGains = wizard.GetPage(PagesId.PageFunctionTwoGains);
				((PEControl)twoGains.Controls.Find("gridParams", true).Single()).ExpandAllCategories = true;
				Assert.Equal(new[] { "Pn105", "Pn106", "Pn115" }, Grid(twoGains).Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Index"].Value as string ?? string.Empty).Where(i => i.StartsWith("Pn")).OrderBy(i => i));
				Click(wizard, "backButton");
				Assert.Equal(PagesId.PageFunctionList, wizard.ActivePage);
				Click(wizard, "backButton");
				Assert.Equal(PagesId.PageFinish, wizard.ActivePage);
				Click(wizard, "backButton");
				Assert.Equal(PagesId.PageBasicGains, wizard.ActivePage);
				Assert.True(form.CloseView(view));
				form.SetOnline(false);
			}
		}

		[Fact]
		public void InertiaEstimationEnteredWithTheServoOffOffersNextAfterAJogRunAndAccept()
		{
			using (var server = new Server(Drive.FromCatalog(Shell.Database, Shell.G5, null), 0))
			using (MainForm form = Shell.Open(Shell.G5, server.Port, new YesMessages()))
			{
				form.SetOnline(true);
				var view = (AutoTuneView)form.OpenView(new AutoTuneView());
				var wizard = (StepAutoTuneControl)view.AutoTuneControl;
				((RadioButton)wizard.Controls.Find("radioPro", true).Single()).Checked = true;
				Click(wizard, "nextButton");
				Click(wizard, "nextButton");
				Assert.Equal(PagesId.PageInertiaEstimation, wizard.ActivePage);

				// The page's jog (its panel scrolled): servo on, forward, stop; then the inertia found is accepted.
				AutoTuneStepPage page = wizard.GetPage(PagesId.PageInertiaEstimation);
				JogTests.Jog(page, "btnServoOn", server.Drive, 0x01, "btnForward", true);
				JogTests.Jog(page, "btnForward", server.Drive, 0x09, "btnStop", true);
				JogTests.Jog(page, "btnStop", server.Drive, 0x01, "btnServoOff", true);
				Control next = wizard.Controls.Find("nextButton", true).Single();
				Assert.False(next.Enabled);
				((CheckBox)page.Controls.Find("checkAcceptInertia", true).Single()).Checked = true;
				Assert.True(next.Enabled);
				Assert.True(form.CloseView(view));
				form.SetOnline(false);
			}
		}

		[Fact]
		public void SimpleTuningOffersStartWithTheMotorAtRest()
		{
			using (var server = new Server(Drive.FromCatalog(Shell.Database, Shell.G5, null), 0))
			using (MainForm form = Shell.Open(Shell.G5, server.Port, new YesMessages()))
			{
				form.SetOnline(true);
				var view = (AutoTuneView)form.OpenView(new AutoTuneView());
				var wizard = (StepAutoTuneControl)view.AutoTuneControl;
				foreach (string page in new[] { PagesId.PageMechanicalSelection, PagesId.PageTuningConfiguration, PagesId.PageBehaviorConfiguration, PagesId.PageTuningMonitoring })
				{
					Click(wizard, "nextButton");
					Assert.Equal(page, wizard.ActivePage);
				}

				// The application moves the motor, which stands with its servo off: Start is offered.
				Assert.False(wizard.IsExternalMotionController);
				Assert.True(wizard.GetPage(PagesId.PageTuningMonitoring).Controls.Find("btnStartAutoTune", true).Single().Enabled);
				Assert.True(form.CloseView(view));
				form.SetOnline(false);
			}
		}

		[Fact]
		public void SimpleTuningRunsItsTrialsToTheFinishWithTheGainsFoundOnTheDrive()
		{
			using (var server = new Server(Drive.FromCatalog(Shell.Database, Shell.G5, null), 0))
			using (MainForm form = Shell.Open(Shell.G5, server.Port, new YesMessages()))
			{
				form.SetOnline(true);
				var view = (AutoTuneView)form.OpenView(new AutoTuneView());
				var wizard = (StepAutoTuneControl)view.AutoTuneControl;
				for (int i = 0; i < 3; i++)
				{
					Click(wizard, "nextButton");
				}

				// A settling time of 33 ms: the drive's gains of the mechanical system's rigidity 16 settle in 36 ms, of 17 in
				// 34 ms, of 18 (position loop gain 76.0/s) in 32 ms. The trials raise the rigidity till the criteria are met,
				// then Next leads to the finish page, which reads the gains found back from the drive.
				((NumericUpDown)wizard.GetPage(PagesId.PageBehaviorConfiguration).Controls.Find("spinStabilizationTime", true).Single()).Value = 33;
				Click(wizard, "nextButton");
				Click(wizard.GetPage(PagesId.PageTuningMonitoring), "btnStartAutoTune");
				Control next = wizard.Controls.Find("nextButton", true).Single();
				var watch = System.Diagnostics.Stopwatch.StartNew();
				while (!next.Enabled && watch.Elapsed < TimeSpan.FromSeconds(60))
				{
					Application.DoEvents();
					System.Threading.Thread.Sleep(10);
				}

				Click(wizard, "nextButton");
				Assert.Equal(PagesId.PageFinishSimple, wizard.ActivePage);
				Assert.Equal(18, BitConverter.ToInt16(server.Drive.Objects[Drive.Key(0x3003, 0)], 0));
				Assert.Equal(760, BitConverter.ToInt16(server.Drive.Objects[Drive.Key(0x3100, 0)], 0));
				Assert.Equal(76, form.Device.Parameters["Pn100"].CurrentValue);
				Assert.True(form.CloseView(view));
				form.SetOnline(false);
			}
		}

		[Fact]
		public void SimpleTuningMonitorsTheTrialsOfADriveWithoutPeakValues()
		{
			using (var server = new Server(Drive.FromCatalog(Shell.Database, Shell.G5, null), 0))
			using (MainForm form = Shell.Open(Shell.G5, server.Port, new YesMessages()))
			{
				// A drive that reports no speed and torque peaks: the monitoring page shows no peak rows.
				foreach (string peak in new[] { "TUN08", "TUN09", "TUN10", "TUN11", "TUN12", "TUN13" })
				{
					form.Device.Parameters.Remove(peak);
				}
				form.SetOnline(true);
				var view = (AutoTuneView)form.OpenView(new AutoTuneView());
				var wizard = (StepAutoTuneControl)view.AutoTuneControl;
				for (int i = 0; i < 3; i++)
				{
					Click(wizard, "nextButton");
				}

				((NumericUpDown)wizard.GetPage(PagesId.PageBehaviorConfiguration).Controls.Find("spinStabilizationTime", true).Single()).Value = 33;
				Click(wizard, "nextButton");
				AutoTuneStepPage monitor = wizard.GetPage(PagesId.PageTuningMonitoring);
				Click(monitor, "btnStartAutoTune");
				Control next = wizard.Controls.Find("nextButton", true).Single();
				DataGridView results = (DataGridView)monitor.Controls.Find("dataGridSelectResults", true).Single();
				var watch = System.Diagnostics.Stopwatch.StartNew();
				var trials = new System.Collections.Generic.List<double>();
				while ((!next.Enabled || trials.Count == 0) && watch.Elapsed < TimeSpan.FromSeconds(60))
				{
					Application.DoEvents();
					for (int c = trials.Count + 1; c < results.ColumnCount; c++)
					{
						trials.Add(Convert.ToDouble(results.Rows[0].Cells[c].Value));
					}

					System.Threading.Thread.Sleep(10);
				}

				// Each trial adds a column, whose first row shows the trial's number; the columns are read as they come,
				// because the stop that follows the criteria clears them.
				Assert.NotEmpty(trials);
				Assert.All(trials, t => Assert.InRange(t, 1, 10));
				Assert.True(form.CloseView(view));
				form.SetOnline(false);
			}
		}

		[Fact]
		public void TuningPagesFollowTheTrialsStartAndStop()
		{
			using (var server = new Server(Drive.FromCatalog(Shell.Database, Shell.G5, null), 0))
			using (MainForm form = Shell.Open(Shell.G5, server.Port, new YesMessages()))
			{
				form.SetOnline(true);
				var view = (AutoTuneView)form.OpenView(new AutoTuneView());
				var wizard = (StepAutoTuneControl)view.AutoTuneControl;

				// The monitor page, as the basic results page opens it: Start runs the trials, Stop ends them;
				// the tuning configuration stays locked while they run.
				wizard.ActivePage = PagesId.PageMonitoring;
				AutoTuneStepPage monitor = wizard.GetPage(PagesId.PageMonitoring);
				Control start = monitor.Controls.Find("btnStartAutoTune", true).Single();
				Control stop = monitor.Controls.Find("btnStopAutoTune", true).Single();
				Control tuneConfig = wizard.GetPage(PagesId.PageBehaviorConfiguration).Controls.Find("TUNE02Val", true).Single();
				Click(monitor, "btnStartAutoTune");
				Assert.False(start.Enabled);
				Assert.True(stop.Enabled);
				Assert.False(tuneConfig.Enabled);
				Click(monitor, "btnStopAutoTune");
				Assert.True(start.Enabled);
				Assert.False(stop.Enabled);
				Assert.True(tuneConfig.Enabled);
				Assert.True(form.CloseView(view));
				form.SetOnline(false);
			}
		}
	}
}
