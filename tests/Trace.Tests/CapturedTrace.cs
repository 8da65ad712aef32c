// Test double: the state a data trace manager holds after a run, one capture of sampled plots.
namespace Trace.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using Omron.Common.DataModel;
    using Omron.Drives.BaseClasses;

    /// <summary>
    /// A trace manager fixed in the finished state. Plots added through AddPlot go to a current
    /// capture that is not in TraceCaptureCollection, while AddHistoryPlot adds to the first
    /// capture of that collection.
    /// </summary>
    internal sealed class CapturedTrace : ICADataTraceManager
    {
        /// <summary>
        /// Returned by CurrentTraceCapture; the constructor adds a different capture to the
        /// collection.
        /// </summary>
        private readonly TraceCapture capture = new TraceCapture();

        public CapturedTrace()
        {
            // The trace managers keep a history capture first in the collection; the controller
            // reads it.
            this.TraceCaptureCollection.Add(new TraceCapture());
        }

        /// <summary>
        /// Declared for the interface; nothing in this class raises it.
        /// </summary>
        public event EventHandler<StateChangedEventArgs> StateChanged;

        /// <summary>
        /// Fixed, so readers of the state always see a finished run.
        /// </summary>
        public StateType State { get { return StateType.FinishedOk; } }

        public ICADevice Device { get { return null; } }

        /// <summary>
        /// Settable so a test can pick the trace type, such as Review for a loaded capture; a new
        /// instance starts with ADVANCED.
        /// </summary>
        public TraceFunctionType TraceType { get; set; } = TraceFunctionType.ADVANCED;

        public ICATask TaskMonitor { get { return null; } }

        public bool Cyclic { get; set; }

        public bool SaveDriveParametersAfterProcess { get; set; }

        public ICATraceCapture CurrentTraceCapture { get { return this.capture; } }

        /// <summary>
        /// Initialised before the constructor body runs, so the constructor's Add finds the
        /// collection already in place.
        /// </summary>
        public ObservableCollection<ICATraceCapture> TraceCaptureCollection { get; } = new ObservableCollection<ICATraceCapture>();

        public ICALogger Logger { get; set; }

        /// <summary>
        /// Plots land in the current capture in call order, so the first AddPlot becomes Traces[0].
        /// </summary>
        public TracePlotDataTrace AddPlot(string index, string description, string unit)
        {
            var plot = new TracePlotDataTrace(new Signal(index, description, unit));
            this.capture.Traces.Add(plot);
            return plot;
        }

        /// <summary>Adds a plot to the history capture, the first of the collection.</summary>
        public TracePlotDataTrace AddHistoryPlot(string index, string description, string unit)
        {
            var plot = new TracePlotDataTrace(new Signal(index, description, unit));
            // Index 0 is the capture the constructor added.
            this.TraceCaptureCollection[0].Traces.Add(plot);
            return plot;
        }

        /// <summary>
        /// Start and stop do nothing, and SaveTrace reports success without saving anything.
        /// </summary>
        public void StartTrace() { }

        public void StopTrace() { }

        public bool SaveTrace() { return true; }

        public void SaveToReference() { }

        public void ClearTraceCapture(bool fullClean, ICATraceCapture capture) { }

        public void Dispose() { }

        /// <summary>
        /// A minimal parameter built from an index, a description and a unit. Its long description
        /// repeats the short one, its range is the whole double range, and it is neither editable
        /// nor transferable.
        /// </summary>
        internal sealed class Signal : ICAParameter
        {
            public Signal(string index, string description, string unit)
            {
                this.Index = index;
                this.ShortDescription = description;
                this.Unit = unit;
            }

            public ICADevice Device { get { return null; } }
            public ParameterType Type { get { return default(ParameterType); } }
            public string Index { get; }
            public ICAAddress Address { get { return null; } }
            public double DefaultValue { get { return 0; } }
            /// <summary>
            /// Current value and drive value are the only values that can be set.
            /// </summary>
            public double CurrentValue { get; set; }
            public double DriveValue { get; set; }
            public double Minimum { get { return double.MinValue; } }
            public double Maximum { get { return double.MaxValue; } }
            public int Precision { get { return 0; } }
            public bool IsHidden { get { return false; } }
            public bool IsVisible { get { return true; } }
            public bool IsEditable { get { return false; } }
            public bool IsDownloadable { get { return false; } }
            public bool IsUploadable { get { return false; } }
            public bool IsValid { get { return true; } }
            public bool IsUserOnly { get { return false; } }
            public bool NeedsRestart { get { return false; } }
            public ICACategory Category { get { return null; } }
            public ICAGraph Graph { get { return null; } }
            public string MoreInfo { get { return string.Empty; } }
            public string ShortDescription { get; }
            public string LongDescription { get { return this.ShortDescription; } }
            public ICollection<ICAOption> Options { get; } = new List<ICAOption>();
            public string Unit { get; }
            public ICollection<string> Roles { get; } = new List<string>();
        }
    }
}
