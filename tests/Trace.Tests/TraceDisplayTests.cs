// The trace display on plain input: saved trace styles loaded back with a history capture, the
// vertical offset limit of a trace, a scale picked before any data, and the smoothing of a short FFT.
namespace Trace.Tests
{
    using System.Drawing;
    using System.Windows.Threading;
    using System.Xml;
    using Omron.Common.DataModel;
    using Omron.Controls.DataTrace;
    using Omron.Drives.BaseClasses;
    using Xunit;

    public class TraceDisplayTests
    {
        [Fact]
        public void SavedStylesLoadOntoTheTracesTheyWereSavedFrom()
        {
            // Three current traces, then two of the history capture: ids 0 to 4 as the settings
            // are saved.
            // A reviewed capture: the display loads the styles without the settings grids of a
            // drive.
            var manager = new CapturedTrace { TraceType = TraceFunctionType.Review };
            manager.AddPlot("Pn100", "Speed", "r/min");
            manager.AddPlot("Pn101", "Torque", "%");
            manager.AddPlot("Pn102", "Position", "pulse");
            TracePlotDataTrace firstHistory = manager.AddHistoryPlot("Pn100", "Speed", "r/min");
            TracePlotDataTrace secondHistory = manager.AddHistoryPlot("Pn101", "Torque", "%");
            var controller = new DataTraceController(manager, Dispatcher.CurrentDispatcher);
            using (var display = new ConfigurationDisplay())
            {
                display.Initialize(manager, controller);
                var settings = new XmlDocument();
                settings.LoadXml("<config><TRACES><trace id=\"3\"><color>Orange</color></trace>"
                    + "<trace id=\"4\"><color>Purple</color></trace></TRACES></config>");

                display.OnSettingsLoad(settings);

                Assert.Equal(Color.Orange.ToArgb(), firstHistory.Style.LineColor.ToArgb());
                Assert.Equal(Color.Purple.ToArgb(), secondHistory.Style.LineColor.ToArgb());
            }
        }

        [Fact]
        public void OffsetMaximumReachesATraceMinimumPartWayIntoADivision()
        {
            // Ten divisions of 0.1 and a minimum of -0.25, two and a half divisions below zero:
            // the 12.5 divisions round up to an offset of 13.
            var properties = new YAxisProperties();
            properties.Initialize(new NationalInstruments.UI.YAxis());
            properties.NumberOfDivisions = 10;
            properties.DisplayType = AxisDisplayType.Absolute;
            properties.AxisMinimum = -0.25;

            Assert.Equal(13, properties.OffsetMaximum);
        }

        [Fact]
        public void AScaleChosenBeforeAnyDataIsKept()
        {
            // A new plot of a capture, its scale picked in the settings grid before samples come.
            var plot = new CapturedTrace().AddPlot("Pn100", "Speed", "r/min");

            plot.Style.Scale = 0.5;

            Assert.Equal(0.5, plot.Style.Scale);
            Assert.NotEmpty(plot.Style.ScaleOptions);
        }

        [Fact]
        public void SmoothingAShortSpectrumLeavesTheTraceAlone()
        {
            // Eight data sets ask for four gains; the drive gave three.
            var plot = new TracePlotFFT(new CapturedTrace.Signal("FFTMON1", "Gain", "dB"))
            {
                SamplingDataSets = 8,
                OriginalData = new[] { 1.0, 2.0, 3.0 },
                FrequencyData = new[] { 1.0, 2.0, 3.0 },
            };

            Assert.Null(Record.Exception(() => plot.ApplySmoothing(2)));
        }
    }
}
