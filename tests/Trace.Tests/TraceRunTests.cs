// The trace jobs as a user runs them: the trace views opened in the main window on a drive online
// against the drive stand-in, each trace started and stopped with the buttons of its toolbar.
namespace Trace.Tests
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using DriveStandIn;
    using FunctionViews.Tests;
    using Omron.Common.DataModel;
    using Omron.Controls.DataTrace;
    using Omron.Drives.Framework;
    using Omron.Drives.Views.DataTrace;
    using Omron.Drives.Views.ParameterEditor;
    using Xunit;

    /// <summary>
    /// Three of the four tests open a main window from Shell.Open on a Server's port, go online and
    /// open a trace view with OpenView. They drive the view through toolbar buttons found by name,
    /// then wait with Pump until the manager's state or its samples show the run's result.
    /// </summary>
    public class TraceRunTests
    {
        [Fact]
        public void G5DataTraceRunsFromStartAndAsksBeforeASecondRun()
        {
            using (var server = new Server(Drive.FromCatalog(Shell.Database, Shell.G5, null), 0))
            using (MainForm form = Shell.Open(Shell.G5, server.Port))
            {
                // The drive holds a motor speed of 1500 r/min and a torque command of -200 (-10 once converted).
                server.Drive.Objects[Drive.Key(0x606C, 0)] = BitConverter.GetBytes(1500);
                server.Drive.Objects[Drive.Key(0x6077, 0)] = BitConverter.GetBytes(-200);
                // Questions the program asks go to Answers, which replies with Result and counts
                // each question.
                var answers = new Answers { Result = CADialogResult.Yes };
                form.Device.Messages = answers;
                form.SetOnline(true);
                // The view is cast to Control so that toolbar buttons and grids can be searched
                // below it.
                var view = (Control)form.OpenView(new DataTraceView());
                ICADataTraceManager trace = form.Device.DataTraceManager;
                // The trigger grid lists the drive's twelve data trace triggers.
                Assert.Equal(12, ((DataGridView)Find<GridTriggerSettings>(view).GridView).Rows.Cast<DataGridViewRow>().Count(r => ((string)r.Cells[0].Value).StartsWith("Trigger")));

                Button(view, "btnStart").PerformClick();
                // Pump processes window messages until the manager reports a finished run.
                Pump(() => trace.State == StateType.FinishedOk);

                // Each of the four traces holds one distinct value, in the order speed, torque,
                // speed, torque; Distinct().Single() fails if a trace holds no value or more than
                // one.
                Assert.Equal(new[] { 1500.0, -10.0, 1500.0, -10.0 }, trace.CurrentTraceCapture.Traces.Select(c => c.GetPoints().Select(p => p.Value).Distinct().Single()));
                Assert.All(trace.CurrentTraceCapture.Traces, c => Assert.Equal(1024, c.NumberOfTraceItems));
                Assert.Equal("Data trace completed", view.Controls.Find("lblStatusText", true).Single().Text);
                Assert.False(Button(view, "btnStop").Enabled);
                Assert.True(Button(view, "btnExportCSV").Enabled);
                // GetTempFileName creates an empty file; ExportToCsv writes into it, and the
                // finally block deletes it even when an assertion fails.
                string file = Path.GetTempFileName();
                try
                {
                    Assert.True(Find<DataTraceControl>(view).Controller.ExportToCsv(file));
                    Assert.Contains(File.ReadAllLines(file), l => l.Contains("1500") && l.Contains("-10"));
                }
                finally
                {
                    File.Delete(file);
                }

                // A second start asks before the trace is deleted: refused, the trace stays; agreed, it runs again.
                server.Drive.Objects[Drive.Key(0x606C, 0)] = BitConverter.GetBytes(750);
                // Answering No still counts the question, but the first point stays at 1500, so
                // the old trace was kept and not run again.
                answers.Result = CADialogResult.No;
                Button(view, "btnStart").PerformClick();
                Assert.Equal(1, answers.Asked);
                Assert.Equal(1500, trace.CurrentTraceCapture.Traces.First().GetPoints().First().Value);
                answers.Result = CADialogResult.Yes;
                Button(view, "btnStart").PerformClick();
                // The pump waits both for a finished state and for samples in the first trace, so
                // the first point read next comes from a filled capture.
                Pump(() => trace.State == StateType.FinishedOk && trace.CurrentTraceCapture.Traces.First().NumberOfTraceItems > 0);
                Assert.Equal(2, answers.Asked);
                // The drive now holds 750, so this value shows that the second run replaced the
                // capture.
                Assert.Equal(750, trace.CurrentTraceCapture.Traces.First().GetPoints().First().Value);
                form.SetOnline(false);
            }
        }

        [Fact]
        public void G5FftRunsFromStartAndPlotsGainAndPhase()
        {
            using (var server = new Server(Drive.FromCatalog(Shell.Database, Shell.G5, null), 0))
            using (MainForm form = Shell.Open(Shell.G5, server.Port))
            {
                form.Device.Messages = new Answers { Result = CADialogResult.Yes };
                form.SetOnline(true);
                var view = (Control)form.OpenView(new FFTView());
                ICADataTraceManager fft = form.Device.FFTManager;
                // The trace grid lists Gain and Phase in its second column.
                Assert.Equal(new[] { "Gain", "Phase" }, ((DataGridView)Find<GridTraceSettings>(view).GridView).Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value));

                Button(view, "btnStart").PerformClick();
                Pump(() => fft.State == StateType.FinishedOk);

                // Gain and phase are plotted from 1 to 1000 Hz: 129 of the 512 bins, 7.8 Hz apart.
                Assert.All(fft.CurrentTraceCapture.Traces, c => Assert.Equal(129, c.NumberOfTraceItems));
                Assert.Equal("Data trace completed", view.Controls.Find("lblStatusText", true).Single().Text);
                // After a finished FFT the start button is enabled again.
                Assert.True(Button(view, "btnStart").Enabled);
                form.SetOnline(false);
            }
        }

        [Fact]
        public void Mx2RealTimeTraceRecordsTheSignalsChosenInTheGrid()
        {
            using (var server = new Server(Drive.FromCatalog(Shell.Database, Shell.Mx2, null), 0))
            using (MainForm form = Shell.Open(Shell.Mx2, server.Port))
            {
                // The output frequency d001 is 50.00 Hz in the drive.
                server.Drive.Objects[Drive.Key(0x2001, 0)] = BitConverter.GetBytes(5000);
                form.SetOnline(true);
                var view = (Control)form.OpenView(new RealTimeTraceView());
                ICADataTraceManager trace = form.Device.RealTimeTraceManager;
                // Start is disabled while no signal is chosen in the grid.
                Assert.False(Button(view, "btnStart").Enabled);

                // The check box of the trace grid switches the monitoring of d001.
                var grid = (DataGridView)Find<GridTraceSettings>(view).GridView;
                // Writing true into the check box cell of the first row enables monitoring of the
                // first trace directly, without a click.
                grid.Rows[0].Cells[0].Value = true;
                Assert.True(trace.CurrentTraceCapture.Traces.First().IsMonitorEnabled);
                Button(view, "btnStart").PerformClick();
                // The pump waits for more than one sample before Stop is pressed.
                Pump(() => trace.CurrentTraceCapture.Traces.First().NumberOfTraceItems > 1);
                Button(view, "btnStop").PerformClick();

                Assert.Equal(StateType.FinishedOk, trace.State);
                // The raw 5000 held in the drive reads back as 50, one hundredth of it, in every
                // sample.
                Assert.Equal(50, trace.CurrentTraceCapture.Traces.First().GetPoints().Select(p => p.Value).Distinct().Single());
                // The last trace was not checked in the grid and recorded no samples.
                Assert.Equal(0, trace.CurrentTraceCapture.Traces.Last().NumberOfTraceItems);
                Assert.True(Button(view, "btnStart").Enabled);
                form.SetOnline(false);
            }
        }

        [Fact]
        public void TraceViewOpenedAfterAnotherViewHandsFocusToItsSettingsPage()
        {
            using (MainForm form = Shell.Open(Shell.G5, 0))
            {
                // Another view opens first, so the trace view is not the first view of the window.
                form.OpenView(new ParameterEditorView());
                var view = (Control)form.OpenView(new DataTraceView());
                // The general settings grid sits in a tab page of this TabControl, two parents up.
                var settings = (TabControl)Find<GridGeneralSettings>(view).Parent.Parent;

                // Mono raises Enter on the view a second time while the settings hand focus to their page; a
                // handler that re-entered itself would raise it without end.
                var entered = 0;
                view.Enter += (s, e) =>
                {
                    // Up to two Enter events are allowed; a third means the handler kept
                    // re-entering itself.
                    if (++entered > 2)
                    {
                        throw new InvalidOperationException("The settings' focus handler re-entered itself.");
                    }
                };
                settings.Focus();
                // DoEvents delivers the focus and Enter messages before the assertion runs.
                Application.DoEvents();

                Assert.True(settings.SelectedTab.ContainsFocus);
            }
        }

        private static ToolStripItem Button(Control view, string name)
        {
            // The ToolStrip named toolStrip1 must be unique in the view; Items[name] gives null
            // for a missing name, so the caller's click then throws.
            return ((ToolStrip)view.Controls.Find("toolStrip1", true).Single()).Items[name];
        }

        private static T Find<T>(Control parent) where T : Control
        {
            // Depth-first: returns the parent itself if it is a T, otherwise the first match below
            // its children in order. Select is lazy, so the search stops at the first hit; null
            // means there is no match.
            return parent as T ?? parent.Controls.Cast<Control>().Select(Find<T>).FirstOrDefault(c => c != null);
        }

        /// <summary>Runs the window's messages, as its loop does, until the condition holds.</summary>
        private static void Pump(Func<bool> condition)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                // Fails the test once 60 seconds pass without the condition holding.
                Assert.True(watch.Elapsed < TimeSpan.FromSeconds(60), "timed out");
                Application.DoEvents();
                // A 10 ms sleep between passes keeps the loop from spinning.
                System.Threading.Thread.Sleep(10);
            }
        }

        /// <summary>The user's answer to the program's questions, which it counts.</summary>
        private sealed class Answers : ICAMessageBox
        {
            public CADialogResult Result { get; set; }

            public int Asked { get; private set; }

            public CADialogResult Show(string title, string text, CAMessageBoxButtons buttons, CAMessageBoxIcon icon)
            {
                this.Asked++;
                return this.Result;
            }

            public CADialogResult Show(string title, string text, CAMessageBoxButtons buttons, CAMessageBoxIcon icon, CADialogResult? defaultResult)
            {
                // The default result is ignored, and forwarding here counts this question as well.
                return this.Show(title, text, buttons, icon);
            }
        }
    }
}
