using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Windows.Threading;
using Omron.Common.DataModel;
using Omron.Common.Resources;

namespace Omron.Controls.DataTrace
{
    /// <summary>
    /// Container class for all the monitor color and style information and core functions
    /// that are needed for tracing and monitoring.
    /// </summary>
    public class DataTraceController : IDisposable
    {   
        /// <summary>
        /// The default maximum trace points value.
        /// </summary>
        private const int DefaultMaximumTracePoints = 1000;

        /// <summary>
        /// The initial sampling value.
        /// </summary>
        private const double InitialSamplingValue = 0.25;

        /// <summary>
        /// The trace export file header format.
        /// </summary>
        private const string HeaderFormat = "{0}:{1}[{2}]";

        /// <summary>
        /// Divisor used when DTRACE_DATA_SIZE reads zero, so the point maximum is then the
        /// undivided DTRACE_MAX_P default.
        /// </summary>
        private const double MinDataSize = 1;

        /// <summary>
        /// The export range format.
        /// </summary>
        private const string RangeFormat = "[{0} - {1}]";

        /// <summary>
        /// The signal description format.
        /// </summary>
        private const string SignalDescriptionFormat = "{0} - {1} [{2}]";

        /// <summary>
        /// The time format.
        /// </summary>
        private const string TimeFormat = "{0} [{1}]";

        /// <summary>
        /// Threshold for GetCutOffPoint, compared against point values rounded to three decimals.
        /// </summary>
        private const double CutOffLimit = -3.0;

        /// <summary>
        /// The data trace manager.
        /// </summary>
        private readonly ICADataTraceManager dataManager;

        /// <summary>
        /// The cursor1.
        /// </summary>
        private CursorElement cursor1;

        /// <summary>
        /// The cursor2.
        /// </summary>
        private CursorElement cursor2;

        /// <summary>
        /// The name of the device.
        /// </summary>
        private string deviceName;

        /// <summary>
        /// The document name.
        /// </summary>
        private string documentName;

        /// <summary>
        /// The name of the selected motor.
        /// </summary>
        private string motorName;

        /// <summary>
        /// Initializes a new instance of the DataTraceController class.
        /// </summary>
        /// <param name="dataTraceManager">
        /// The data trace manager.
        /// </param>
        /// <param name="dispatcher">
        /// The dispatcher from the TraceControl.
        /// </param>
        public DataTraceController(ICADataTraceManager dataTraceManager, Dispatcher dispatcher)
        {
            if (dataTraceManager == null)
            {
                throw new ArgumentNullException("dataTraceManager", "dataTraceManager cannot be null.");
            }

            this.dataManager = dataTraceManager;

            // Initialize and parse the properties vars
            this.EventAggregator = new TraceEventAggregator(dispatcher);

            // Properties must exist before InitializeEventAggregator, whose PlotPropertyChanged
            // handler writes into the dictionary. All three steps read dataManager, so it is
            // assigned first.
            this.InitializeProperties();
            this.InitializeTraceStyles();
            this.InitializeEventAggregator();

            this.LoadPreviousTraces = true;

            // The discard warning is armed only if the current capture already holds points. After
            // that, it is cleared by the delete prompts or when all current data is removed.
            this.ShowDeleteGraphMessage = this.HasCurrentData();

            // Placeholder names shown until the host assigns real ones.
            this.DeviceName = "--";
            this.DocumentName = "--";
        }

        /// <summary>
        /// Gets or sets a value indicating whether the device is EtherCat.
        /// </summary>
        public bool IsEtherCat { get; set; }

        /// <summary>
        /// Get/Set platform type
        /// </summary>
        public ZoneType Zone { get; set; }

        /// <summary>
        /// Gets the event aggregator for performing updates to the TraceElement
        /// using the dispatcher.
        /// </summary>
        public TraceEventAggregator EventAggregator
        {
            get; private set;
        }

        /// <summary>
        /// Gets or sets the cursor 1.
        /// </summary>
        public CursorElement Cursor1
        {
            get
            {
                return this.cursor1;
            }

            internal set
            {
                // The handler is removed from the old cursor before replacing it, so a replaced
                // cursor stops raising changes here and the handler is never attached twice. Null
                // is accepted and just detaches.
                if (this.cursor1 != null)
                {
                    this.cursor1.PropertyChanged -= new PropertyChangedEventHandler(this.CursorElementPropertyChanged);
                }

                this.cursor1 = value;

                if (this.cursor1 != null)
                {
                    this.cursor1.PropertyChanged += new PropertyChangedEventHandler(this.CursorElementPropertyChanged);
                }
            }
        }

        /// <summary>
        /// Gets or sets the cursor 2.
        /// </summary>
        public CursorElement Cursor2
        {
            get
            {
                return this.cursor2;
            }

            internal set
            {
                if (this.cursor2 != null)
                {
                    this.cursor2.PropertyChanged -= new PropertyChangedEventHandler(this.CursorElementPropertyChanged);
                }

                this.cursor2 = value;

                if (this.cursor2 != null)
                {
                    this.cursor2.PropertyChanged += new PropertyChangedEventHandler(this.CursorElementPropertyChanged);
                }
            }
        }

        /// <summary>
        /// Gets or sets the name of the device.
        /// </summary>
        public string DeviceName
        {
            get
            {
                string deviceNameValue = "--";
                // Only MCWin uses the stored name. Other applications show the connected device's
                // model caption, and "--" when there is no device.
                if (this.ParentApplication == ApplicationType.MCWin)
                {
                    deviceNameValue = this.deviceName;
                }
                else if (this.dataManager != null && this.dataManager.Device != null)
                {
                    deviceNameValue = this.dataManager.Device.Connection.Firmware.Model.Caption;
                }

                return deviceNameValue;
            }

            set
            {
                this.deviceName = value;
            }
        }

        /// <summary>
        /// Gets or sets the name of the document.
        /// </summary>
        public string DocumentName
        {
            get
            {
                string result = string.Empty;
                
                if (!string.IsNullOrEmpty(this.documentName))
                {
                    result = this.documentName;
                    
                    // truncate the bracketed suffix
                    var index = result.IndexOf('[');
                    // Text from the first '[' on is dropped, so "Axis1[online]" becomes "Axis1". A
                    // '[' at position 0 is kept, because the whole name would otherwise be
                    // removed.
                    if (index > 0)
                    {
                        result = result.Substring(0, index);
                    }
                }
                else if (!string.IsNullOrEmpty(this.DeviceName))
                {
                    result = this.DeviceName;
                }

                return result;
            }
            
            set
            {
                this.documentName = value;
            }
        }

        /// <summary>
        /// Gets or sets the name of the trace that is selected as Trigger Trace.
        /// </summary>
        public string TriggerTrace { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this controller has trace enabled as the trigger.
        /// </summary>
        public bool HasTrigger { get; set; }

        /// <summary>
        /// Gets or sets the trigger position.
        /// </summary>
        public int TriggerPosition { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether load traces from a trace category file.
        /// </summary>
        public bool LoadPreviousTraces { get; set; }

        /// <summary>
        /// Gets the name of the selected motor.
        /// </summary>
        public string MotorName
        {
            get
            {
                string result = "--";
                // Only MCWin has a motor name. A missing or empty name shows as "--".
                if (this.ParentApplication == ApplicationType.MCWin)
                {
                    result = this.motorName;
                }

                if (string.IsNullOrEmpty(result))
                {
                    result = "--";
                }

                return result;
            }

            set
            {
                this.motorName = value;
            }
        }

        /// <summary>
        /// Gets the controller parent application.
        /// </summary>
        public ApplicationType ParentApplication { get; set; }

        /// <summary>
        /// Gets the properties dictionary using the name as the key.
        /// </summary>
        public Dictionary<string, PropertyValue> Properties { get; private set; }

        /// <summary>
        /// Gets a value indicating whether delete graph message.
        /// </summary>
        public bool ShowDeleteGraphMessage
        {
            get;
            protected internal set;
        }

        /// <summary>
        /// Gets the x axis settings.
        /// </summary>
        public XAxisProperties XAxisSettings
        {
            get; internal set;
        }

        /// <summary>
        /// Gets the trace maximum point number.
        /// </summary>
        public int TraceMaximumPointNumber
        {
            get
            {
                int result = DefaultMaximumTracePoints;

                // The maximum is the device's default DTRACE_MAX_P divided by the DTRACE_DATA_SIZE
                // value and truncated. For example, 8000 / 4 gives 2000 and 1000 / 3 gives 333.
                // The size is read from the drive when online and from the current value when
                // offline. Without DTRACE_DATA_SIZE, the default is returned undivided. Without
                // DTRACE_MAX_P, or without any parameters, the result stays at 1000.
                if (this.dataManager.Device.Parameters != null)
                {
                    ICAParameter parameter;

                    double size = 0;

                    // Calculates the trace maximum point number.
                    if (this.dataManager.Device.Parameters.TryGetValue("DTRACE_DATA_SIZE", out parameter))
                    {
                        size = this.dataManager.Device.IsOnline ? parameter.DriveValue : parameter.CurrentValue;
                        // A zero data size is replaced by MinDataSize so the division below never
                        // divides by zero.
                        if (size == 0)
                        {
                            size = DataTraceController.MinDataSize;
                        }
                        if (this.dataManager.Device.Parameters.TryGetValue("DTRACE_MAX_P", out parameter))
                        {
                            result = (int)parameter.DefaultValue;
                            result = (int)(result / size);
                        }
                    }
                    else
                    {
                        if (this.dataManager.Device.Parameters.TryGetValue("DTRACE_MAX_P", out parameter))
                        {
                            result = (int)parameter.DefaultValue;
                        }
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Gets the sampling value.
        /// </summary>
        public double SamplingValue
        {
            get
            {
                // SMPTMS is preferred over SMPDIST. Either one is multiplied by CYCLEC and divided
                // by 1000, so 4 and 500 give 2.0. If CYCLEC is absent, 0.25 is returned even when
                // an interval parameter exists.
                double value = DataTraceController.InitialSamplingValue;

                ICAParameter traceConfigCycle;
                if (this.dataManager.Device.Parameters.TryGetValue("CYCLEC", out traceConfigCycle))
                {
                    ICAParameter traceConfigInterval;
                    if (this.dataManager.Device.Parameters.TryGetValue("SMPTMS", out traceConfigInterval))
                    {
                        value = traceConfigInterval.CurrentValue * traceConfigCycle.CurrentValue / 1000;
                    }
                    else if (this.dataManager.Device.Parameters.TryGetValue("SMPDIST", out traceConfigInterval))
                    {
                        value = traceConfigInterval.CurrentValue * traceConfigCycle.CurrentValue / 1000;
                    }
                }

                return value;
            }
        }

        /// <summary>
        /// Shows enabled traces.
        /// </summary>
        /// <param name="show">
        /// Determines whether the traces label is visible or not.
        /// </param>
        public void ShowMonitorEnabledTraces(bool show)
        {
            // Only RTT traces are affected. Monitor-enabled traces keep their visibility whatever
            // show is.
            if ((this.dataManager.TraceType & TraceType.Rtt) == TraceType.Rtt)
            {
                foreach (var tracePlot in this.dataManager.CurrentTraceCapture.Traces)
                {
                    if (!tracePlot.IsMonitorEnabled)
                    {
                        tracePlot.Style.IsVisible = show;
                    }
                }
            }
        }

        /// <summary>
        /// Determines whether this instance [can change setting value].
        /// </summary>
        /// <returns>
        /// true if [can change setting value]; otherwise, false.
        /// </returns>
        public bool CanChangeSettingValue()
        {
            var canChange = true;
            // When the warning is not armed, ShowDeleteMessage returns Yes without asking, so the
            // current capture is cleared silently. Passing true disarms the warning after a Yes.
            if (this.ShowDeleteMessage(true, true) == CADialogResult.Yes)
            {
                this.dataManager.ClearTraceCapture(false, this.dataManager.CurrentTraceCapture);
            }
            else 
            {
                canChange = false;
            }

            return canChange;
        }

        /// <summary>
        /// Determines whether this instance [can change setting value auto tune].
        /// </summary>
        /// <returns>
        /// true if [can change setting value auto tune]; otherwise, false.
        /// </returns>
        public bool CanChangeSettingValueAutoTune()
        {
            var canChange = true;
            // Same flow as CanChangeSettingValue, but with the auto-tune text. A Yes always
            // disarms the warning.
            if (this.ShowDeleteMessageAutoTune() == CADialogResult.Yes)
            {
                this.dataManager.ClearTraceCapture(false, this.dataManager.CurrentTraceCapture);
            }
            else
            {
                canChange = false;
            }

            return canChange;
        }

        /// <summary>
        /// Protected implementation of Dispose pattern.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Export to CSV file.
        /// </summary>
        /// <param name="fileName">
        /// The file Name.
        /// </param>
        /// <returns>
        /// true or false
        /// </returns>
        public bool ExportToCsv(string fileName)
        {
            bool result = false;

            if (this.dataManager != null)
            {
                StreamWriter sw = null;

                try
                {
                    // The file is overwritten, not appended. The encoding writes a UTF-8 byte
                    // order mark and replaces invalid characters rather than throwing.
                    sw = new StreamWriter(fileName, false, new UTF8Encoding(true, false));

                    string listseparator = UtilityFunctions.ListSeparator;

                    // Write first row as the device name
                    sw.Write(this.DeviceName);
                    sw.WriteLine();

                    sw.Write(this.GetTimeStampColumnName());
                    sw.Write(listseparator);

                    // RTT captures export only the current capture as per-trace blocks. Other
                    // trace types export the current capture and then every history capture as
                    // columns.
                    if ((this.dataManager.TraceType & TraceType.Rtt) == TraceType.Rtt)
                    {
                        ExportRttCapture(sw, listseparator, this.dataManager.CurrentTraceCapture);
                    }
                    else
                    {
                        ExportTraceCapture(sw, listseparator, this.dataManager.CurrentTraceCapture);

                        sw.WriteLine();

                        // Export the history datatrace
                        if (this.HasHistoryData())
                        {
                            sw.Write(this.GetTimeStampColumnName());
                            sw.Write(listseparator);

                            foreach (var traceCapture in this.dataManager.TraceCaptureCollection)
                            {
                                this.ExportTraceCapture(sw, listseparator, traceCapture);
                            }
                        }
                    }

                    sw.Flush();
                    sw.Close();
                    result = true;
                }
                catch (IOException)
                {
                    if (sw != null)
                    {
                        sw.Flush();
                        sw.Close();
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Export the current trace data to different format.
        /// </summary>
        public void ExportTraceData()
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog() { FileName = String.Empty };
            // The built-in overwrite prompt is off because the loop below asks through
            // UtilityFunctions.ShowDialog. Answering No reopens the dialog instead of aborting.
            saveFileDialog.OverwritePrompt = false;

            if (this.dataManager != null)
            {
                bool exportOk = false;
                if (this.HasCurrentData() || this.HasHistoryData())
                {
                    // show save as dialog to allow the user to specify the file name where the trace will be exported
                    string monitoringDataFile = this.DocumentName;
                    saveFileDialog.FileName = monitoringDataFile;

                    saveFileDialog.DefaultExt = ".csv";
                    saveFileDialog.Filter = Resources.Control_DataTrace_FilterExportCsv;

                    var result = DialogResult.OK;
                    var dialogResult = CADialogResult.No;
                    string fileSaveName = string.Empty;
                    // The loop repeats until the user cancels the dialog, or picks a name that is
                    // new or confirmed for overwrite.
                    while (result == DialogResult.OK && dialogResult == CADialogResult.No)
                    {
                        // Reopening the dialog is seeded with the last chosen name rather than the
                        // document name.
                        if (string.IsNullOrEmpty(fileSaveName) == false)
                        {
                            saveFileDialog.FileName = fileSaveName;
                        }
                        
                        result = saveFileDialog.ShowDialog();

                        if (result == DialogResult.OK)
                        {
                            fileSaveName = saveFileDialog.FileName;

                            dialogResult = CADialogResult.Yes;
                            var overwriteFileMessage = string.Format(CultureInfo.CurrentCulture, Resources.Control_DataTrace_OverwriteFile, fileSaveName);

                            if (System.IO.File.Exists(fileSaveName))
                            {
                                dialogResult = UtilityFunctions.ShowDialog(
                                    this.dataManager,
                                    this.ParentApplication,
                                    overwriteFileMessage,
                                    CAMessageBoxButtons.YesNo,
                                    CAMessageBoxIcon.Question);
                            }
                        }
                    }

                    if (result == DialogResult.OK && dialogResult == CADialogResult.Yes)
                    {
                        // export trace data to specificed data format
                        exportOk = this.ExportToCsv(fileSaveName);
                    }

                    // A result message is shown only when an export was attempted. Cancelling the
                    // dialog shows nothing.
                    if (result == DialogResult.OK && dialogResult == CADialogResult.Yes)
                    {
                        if (exportOk)
                        {
                            var saveCorrectlyMessage = string.Format(CultureInfo.CurrentCulture, Resources.Control_DataTrace_SavedCorrectly, fileSaveName);
                            UtilityFunctions.ShowDialog(
                                this.dataManager,
                                this.ParentApplication,
                                saveCorrectlyMessage,
                                CAMessageBoxButtons.OK,
                                CAMessageBoxIcon.Information);
                        }
                        else
                        {
                            UtilityFunctions.ShowDialog(
                                this.dataManager,
                                this.ParentApplication,
                                string.Format(CultureInfo.CurrentCulture, Resources.Control_DataTrace_ErrorFileWrite, fileSaveName),
                                CAMessageBoxButtons.OK,
                                CAMessageBoxIcon.Error);
                        }
                    }
                }
                else
                {
                    // With neither current nor history points, the user gets an error and no
                    // dialog opens.
                    UtilityFunctions.ShowDialog(
                        this.dataManager,
                        this.ParentApplication,
                        Resources.Control_DataTrace_ErrorMonitoringEmpty,
                        CAMessageBoxButtons.OK,
                        CAMessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Sets the review mode.
        /// </summary>
        /// <param name="enable">The enable value.</param>
        public void SetReviewMode(bool enable)
        {
            this.Properties["ReviewOperations"].Enabled = enable;
        }

        /// <summary>
        /// Gets the cut off point.
        /// </summary>
        /// <param name="tracePlot">
        /// The trace plot.
        /// </param>
        /// <returns>The cut off point.</returns>
        public ICATracePoint GetCutOffPoint(ICATracePlot tracePlot)
        {
            ICATracePoint cutOffPoint = null;
            // Only frequency traces have a cut-off point. Other trace types always return null.
            if ((this.dataManager.TraceType & TraceType.Frequency) == TraceType.Frequency)
            {
                // Calculates the cut off point.
                var points = tracePlot.GetPoints();
                // Values are rounded to three decimals before comparing. So -2.9996 counts as
                // reaching the limit and -2.9994 does not. Null means no point reached it.
                cutOffPoint = points.FirstOrDefault(point => Math.Round(point.Value, 3) <= CutOffLimit);
            }

            return cutOffPoint;
        }

        /// <summary>
        /// Shows a boolean indicating whether this controller has current trace capture data.
        /// </summary>
        /// <returns>
        /// The result value.
        /// </returns>
        internal bool HasCurrentData()
        {
            bool result = false;

            if (this.dataManager != null)
            {
                // This is false when the current capture has no traces or none of them has points.
                result = this.dataManager.CurrentTraceCapture.Traces.Any(tracePlot => tracePlot.NumberOfTraceItems > 0);
            }

            return result;
        }

        /// <summary>
        /// Shows a boolean indicating whether this controller has history trace capture data.
        /// </summary>
        /// <returns>
        /// value that indicates the result.
        /// </returns>
        internal bool HasHistoryData()
        {
            bool result = false;

            if (this.dataManager != null 
                && this.dataManager.TraceCaptureCollection.Count > 0)
            {
                // Only the first history capture is inspected.
                result = this.dataManager.TraceCaptureCollection[0].Traces.Any(tracePlot => tracePlot.NumberOfTraceItems > 0);
            }

            return result;
        }

        /// <summary>
        /// Saves the trace capture.
        /// </summary>
        /// <returns>
        /// true if it was save otherwise, false.
        /// </returns>
        internal bool SaveTraceCapture()
        {
            // Frequency-response traces are never saved to the reference.
            if (this.dataManager == null || (this.dataManager.TraceType & TraceType.FreqResponse) > 0)
            {
                return false;
            }

            bool result = true;

            // A reference counts as present only when the first trace of the first history capture
            // has points. Only then is the user asked before it is replaced.
            var reference = this.dataManager.TraceCaptureCollection.Count > 0
                              && this.dataManager.TraceCaptureCollection[0].Traces.Count > 0
                              && this.dataManager.TraceCaptureCollection[0].Traces[0].NumberOfTraceItems > 0;
            if (reference && this.ShowDeleteMessage(false, false) != CADialogResult.Yes)
            {
                result = false;
            }

            if (result)
            {
                this.dataManager.SaveToReference();
            }

            return result;
        }

        /// <summary>
        /// Export a RTT Capture Data.
        /// </summary>
        /// <param name="sw">
        /// The stream writer.
        /// </param>
        /// <param name="listSeparator">
        /// The char list separator.
        /// </param>
        /// <param name="traceCapture">
        /// The trace capture.
        /// </param>
        private static void ExportRttCapture(StreamWriter sw, string listSeparator, ICATraceCapture traceCapture)
        {
            // Min and Max read a timestamp from the selected point, so the capture must contain at
            // least one trace.
            double min = traceCapture.Traces.Min(t => t.MinimumTimestampPoint).Timestamp;
            double max = traceCapture.Traces.Max(t => t.MaximumTimestampPoint).Timestamp;

            string formattedMin = UtilityFunctions.FormatAbsoluteTime(min);
            string formattedMax = UtilityFunctions.FormatAbsoluteTime(max);
            string range = string.Format(CultureInfo.CurrentCulture, DataTraceController.RangeFormat, formattedMin, formattedMax);

            sw.Write(range);
            sw.WriteLine();
            sw.WriteLine();

            sw.Write(Resources.Control_DataTrace_TotalTraces + ":" + listSeparator + traceCapture.Traces.Count);
            sw.WriteLine();
            sw.WriteLine();
            
            // Export traces
            for (int traceIndex = 0; traceIndex < traceCapture.Traces.Count; traceIndex++)
            {
                ICATracePlot tracePlot = traceCapture.Traces[traceIndex];
                // Traces without points are skipped, but traceIndex still counts them. The number
                // written matches the trace's position in the capture.
                if (tracePlot.HasPoints)
                {
                    var enumerator = tracePlot.GetEnumerator();
                    // Each plot is re-enumerated from its start so a previous enumeration does not
                    // shorten the export.
                    enumerator.Reset();

                    sw.Write(Resources.Control_DataTrace_TraceNumber + listSeparator + traceIndex);
                    sw.WriteLine();

                    string signalDescription = string.Format(CultureInfo.CurrentCulture, DataTraceController.SignalDescriptionFormat,
                        tracePlot.MonitoredParameter.Index,
                        tracePlot.SignalDescription, 
                        tracePlot.SignalUnits);

                    sw.Write(signalDescription);
                    sw.WriteLine();

                    var column1Title = string.Format(CultureInfo.CurrentCulture, DataTraceController.TimeFormat, Resources.Control_DataTrace_SamplingTime, Resources.Control_DataTrace_AbsoluteUnits);
                    sw.Write(column1Title);
                    sw.Write(listSeparator + Resources.Control_DataTrace_Value);
                    sw.WriteLine();

                    // Output for a trace stops at its first null point, as well as at its end.
                    while (enumerator.MoveNext() && enumerator.Current != null)
                    {
                        string timestamp = UtilityFunctions.FormatAbsoluteTime(enumerator.Current.Timestamp);
                        sw.Write(timestamp + listSeparator + UtilityFunctions.FormatDoubleForGui(enumerator.Current.Value));

                        sw.WriteLine();
                    }

                    sw.WriteLine();
                    sw.WriteLine();
                }
            }
        }

        /// <summary>
        /// Initializes the trace capture colors.
        /// </summary>
        /// <param name="capture">
        /// The capture.
        /// </param>
        /// <param name="analogColorIndex">
        /// Index of the analog color.
        /// </param>
        /// <param name="digitalColorIndex">
        /// Index of the digital color.
        /// </param>
        /// <param name="monitorColorIndex">
        /// Index of the monitor color.
        /// </param>
        private static void InitializeTraceCaptureColors(ICATraceCapture capture, ref int analogColorIndex, ref int digitalColorIndex, ref int monitorColorIndex)
        {
            foreach (ICATracePlot tracePlot in capture.Traces)
            {
                if (tracePlot.Style.LineColor == Color.Empty)
                {
                    if (tracePlot.IsDigital)
                    {
                        // Colours cycle through the palette with modulo, so with three colours the
                        // fourth digital trace reuses the first. A trace that already has a colour
                        // keeps it and does not advance the index.
                        tracePlot.Style.LineColor = UtilityFunctions.DigitalTraceColor[digitalColorIndex % UtilityFunctions.DigitalTraceColor.Count];
                        digitalColorIndex++;
                    }
                    else if (tracePlot.IsMonitor)
                    {
                        tracePlot.Style.LineColor = UtilityFunctions.MonitorColors[monitorColorIndex % UtilityFunctions.MonitorColors.Count];
                        monitorColorIndex++;
                    }
                    else
                    {
                        tracePlot.Style.LineColor = UtilityFunctions.TraceColors[analogColorIndex % UtilityFunctions.TraceColors.Count];
                        analogColorIndex++;
                    }
                }
            }
        }

        /// <summary>
        /// Get the time stamp column name.
        /// </summary>
        /// <returns>Timestamp column name.</returns>
        private string GetTimeStampColumnName()
        {
            string timeStampHeader = string.Empty;
            // The checks run in order RTT, Frequency, Time, and a later match overwrites an
            // earlier one. With none of these flags, the header is empty.
            if ((this.dataManager.TraceType & TraceType.Rtt) > 0)
            {
                timeStampHeader = string.Format(CultureInfo.CurrentCulture, DataTraceController.TimeFormat, Resources.Control_DataTrace_TimeScale, Resources.Control_DataTrace_AbsoluteUnits);
            }

            if ((this.dataManager.TraceType & TraceType.Frequency) > 0)
            {
                timeStampHeader = string.Format(CultureInfo.CurrentCulture, DataTraceController.TimeFormat, Resources.Control_DataTrace_CursorFrequency, Resources.Control_DataTrace_FrequencyUnits);
            }

            if ((this.dataManager.TraceType & TraceType.Time) > 0)
            {
                timeStampHeader = string.Format(CultureInfo.CurrentCulture, DataTraceController.TimeFormat, Resources.Control_DataTrace_SamplingTime, Resources.Control_DataTrace_Miliseconds);
            }

            return timeStampHeader;
        }

        /// <summary>
        /// Handles the PropertyChanged event of the cursor element instance.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The <see cref="System.ComponentModel.PropertyChangedEventArgs"/> instance containing the event data.
        /// </param>
        private void CursorElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var cursor = sender as CursorElement;
            // The handler acts only while both cursors are assigned and the sender is one of them.
            // A detached cursor therefore has no effect.
            if ((cursor == this.cursor1 || cursor == this.cursor2) && this.cursor1 != null && this.cursor2 != null)
            {
                if (e.PropertyName == "SelectedTrace")
                {
                    // Parallel status is refreshed first, because selecting a trace on either
                    // cursor makes parallel cursors unavailable.
                    this.UpdateParallelStatus();

                    if (this.cursor1.SelectedTrace != null && this.cursor2.SelectedTrace != null)
                    {
                        this.Properties["Cursors"].Activated = true;

                        // Both cursor lines are switched on only when neither is active, so a line
                        // the user left on alone is not changed.
                        if (!this.Properties["VerticalCursor"].Activated && !this.Properties["HorizontalCursor"].Activated)
                        {
                            this.Properties["VerticalCursor"].Activated = true;
                            this.Properties["HorizontalCursor"].Activated = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Exports the trace capture.
        /// </summary>
        /// <param name="sw">
        /// The stream writer.
        /// </param>
        /// <param name="separator">
        /// The char separator.
        /// </param>
        /// <param name="traceCapture">
        /// The trace capture.
        /// </param>
        private void ExportTraceCapture(StreamWriter sw, string separator, ICATraceCapture traceCapture)
        {
            // Export header
            foreach (ICATracePlot tracePlot in traceCapture.Traces)
            {
                string headerSignal = string.Format(
                    CultureInfo.CurrentCulture,
                    DataTraceController.HeaderFormat, tracePlot.SignalName, tracePlot.SignalDescription, tracePlot.SignalUnits);
                sw.Write(headerSignal);
                sw.Write(separator);
            }

            sw.WriteLine();

            // Export the enumerator in the list of trace plots.
            var traceEnumerators = new List<IEnumerator<ICATracePoint>>();

            foreach (ICATracePlot tracePlot in traceCapture.Traces)
            {
                var enumerator = ((IEnumerable<ICATracePoint>)tracePlot).GetEnumerator();
                enumerator.Reset();

                traceEnumerators.Add(enumerator);
            }

            bool hasValue = true;

            // Each pass advances every trace enumerator once and writes one row. The row's
            // timestamp comes from the first trace that still has a point. Rows stop after a pass
            // in which no enumerator yielded a point, and that last pass writes an empty line.
            while (hasValue)
            {
                bool first = false;
                hasValue = false;

                foreach (IEnumerator<ICATracePoint> enumerator in traceEnumerators)
                {
                    if (enumerator.MoveNext() && enumerator.Current != null)
                    {
                        if (!first)
                        {
                            string timestamp; 
                            // XAxisSettings is not set by the constructor, so it must be assigned
                            // before exporting a non-RTT capture.
                            if (this.XAxisSettings.DisplayType == AxisDisplayType.Absolute)
                            {
                                timestamp = UtilityFunctions.FormatAbsoluteTime(enumerator.Current.Timestamp);
                            }
                            else 
                            {
                                timestamp = UtilityFunctions.FormatRelativeTime(enumerator.Current.Timestamp);
                            }

                            sw.Write(timestamp);
                            first = true;
                        }

                        sw.Write(separator + UtilityFunctions.FormatDoubleForGui(enumerator.Current.Value));
                        hasValue = true;
                    }
                    else
                    {
                        if (!first)
                        {
                            sw.Write(string.Empty);
                            first = true;
                        }
                    }
                }

                sw.WriteLine();
            }
        }

        /// <summary>
        /// Initialize the property dictionary.
        /// </summary>
        private void InitializeProperties()
        {
            this.Properties = new Dictionary<string, PropertyValue>()
            {
                { "Reference",        new PropertyValue("Reference") },
                { "CutoffPoint",      new PropertyValue("CutoffPoint") },
                { "ParallelCursors",  new PropertyValue("ParallelCursors") },
                { "TriggerPoint",     new PropertyValue("TriggerPoint") },
                { "Cursors",          new PropertyValue("Cursors") },
                { "RequireSave",      new PropertyValue("RequireSave") },
                { "VerticalCursor",   new PropertyValue("VerticalCursor") },
                { "HorizontalCursor", new PropertyValue("HorizontalCursor") },
                { "ReviewOperations", new PropertyValue("ReviewOperations") },
                { "StartButton",      new PropertyValue("StartButton") }
            };

            // The Reference option is enabled and activated only when history data exists. This
            // applies only to frequency-response traces or when current data is present; otherwise
            // it keeps the PropertyValue defaults.
            if (((this.dataManager.TraceType & TraceType.FreqResponse) == TraceType.FreqResponse) || this.HasCurrentData())
            {
                this.Properties["Reference"].Enabled = this.HasHistoryData();
                this.Properties["Reference"].Activated = this.HasHistoryData();
            }
        }

        /// <summary>
        /// Initializes the trace styles.
        /// </summary>
        private void InitializeTraceStyles()
        {
            // Frequency-response traces get no automatic colours here.
            if ((this.dataManager.TraceType & TraceType.FreqResponse) == TraceType.FreqResponse)
            {
                return;
            }

            // Initialize traces colors
            int analogColorIndex = 0;
            int digitalColorIndex = 0;
            int monitorColorIndex = 0;

            InitializeTraceCaptureColors(this.dataManager.CurrentTraceCapture, ref analogColorIndex, ref digitalColorIndex, ref monitorColorIndex);

            foreach (var traceCapture in this.dataManager.TraceCaptureCollection)
            {
                InitializeTraceCaptureColors(traceCapture, ref analogColorIndex, ref digitalColorIndex, ref monitorColorIndex);
            }
        }

        /// <summary>
        /// Initializes the event aggregator.
        /// </summary>
        private void InitializeEventAggregator()
        {
            if (this.EventAggregator != null)
            {
                // Enable the handles to update the delete graph message flag.
                foreach (var tracePlot in this.dataManager.CurrentTraceCapture.Traces)
                {
                    this.EventAggregator.AggregateEvent(tracePlot);
                }

                // If there are history traces are loaded we handle the event.
                if (this.dataManager.TraceCaptureCollection.Count > 0)
                {
                    foreach (var tracePlot in this.dataManager.TraceCaptureCollection[0].Traces)
                    {
                        this.EventAggregator.AggregateEvent(tracePlot);
                    }
                }

                // Handlers are attached after the plots are aggregated, so the PropertyChanged and
                // CollectionChanged handlers start only after the initial plots are registered.
                this.EventAggregator.PropertyChanged += this.PlotPropertyChanged;
                this.EventAggregator.CollectionChanged += this.OnEventAggregatorCollectionChanged;
            }
        }

        /// <summary>
        /// Called when the collection inside the TraceEventAggregator was changed.
        /// </summary>
        /// <param name="sender">The object that has triggered the action.</param>
        /// <param name="e">The event arguments.</param>
        private void OnEventAggregatorCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                // Only removals can disarm the warning, and only once no current trace has points.
                // Additions never re-arm it.
                case NotifyCollectionChangedAction.Remove:
                case NotifyCollectionChangedAction.Reset:
                    // The user has deleted all the current data, so reset ShowDeleteGraphMessage
                    if (!this.HasCurrentData())
                    {
                        this.ShowDeleteGraphMessage = false;
                    }

                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Event to notify the property changed of TraceProperty being modified.
        /// </summary>
        /// <param name="sender">
        ///  The sender.
        /// </param>
        /// <param name="e">
        ///  The event args.
        /// </param>
        private void PlotPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsSelected")
            {
                if ((this.dataManager.TraceType & TraceType.Frequency) > 0)
                {
                    // Read-only traces are not counted, so Reference activates only when an
                    // editable trace in the first history capture is selected, and only while
                    // Reference is enabled.
                    var selectionCount = this.dataManager.TraceCaptureCollection[0].Traces.Count(
                            info => info.Style.IsSelected && !info.Style.IsReadOnly);

                    if (this.Properties["Reference"].Enabled)
                    {
                        this.Properties["Reference"].Activated = (selectionCount) != 0;
                    }
                }
            }
            else if (e.PropertyName == "IsMonitorEnabled")
            {
                // This is skipped while recording. Otherwise Start is enabled only when at least
                // one trace is monitor-enabled and the device is online.
                if ((this.dataManager.TraceType & TraceType.Rtt) == TraceType.Rtt
                    && this.dataManager.State != StateType.Recording)
                {
                    int count = this.dataManager.CurrentTraceCapture.Traces.Count(trace => trace.IsMonitorEnabled);
                    if (count == 0)
                    {
                        this.Properties["StartButton"].Enabled = false;
                    }
                    else
                    {
                        this.Properties["StartButton"].Enabled = this.dataManager.Device.IsOnline;
                    }
                }
            }

            // Update the require save button. 
            this.Properties["RequireSave"].Enabled = this.HasCurrentData();
        }

        /// <summary>
        /// Shows the delete message.
        /// </summary>
        /// <param name="resetMessage">
        /// if set to <c>true</c> [reset message].
        /// </param>
        /// <param name="current">
        /// if set to <c>true</c> [current].
        /// </param>
        /// <returns>The User result.</returns>
        internal CADialogResult ShowDeleteMessage(bool resetMessage, bool current)
        {
            CADialogResult result = CADialogResult.Yes;

            if (this.ShowDeleteGraphMessage)
            {
                // The current-graph text is used when current data is being discarded, and the
                // reference text when saving will replace the reference.
                string message = current ? Resources.Control_DataTrace_DeleteGraphMessage : Resources.Control_DataTrace_DeleteReference;
                result = UtilityFunctions.ShowDialog(
                    this.dataManager,
                    this.ParentApplication,
                    message,
                    CAMessageBoxButtons.YesNo,
                    CAMessageBoxIcon.Warning);

                if (result == CADialogResult.Yes)
                {
                    // Saving to the reference passes false, so the warning stays armed for later
                    // prompts.
                    if (resetMessage)
                    {
                        this.ShowDeleteGraphMessage = false;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Shows the delete message autotune.
        /// </summary>
        /// <returns>The User result.</returns>
        private CADialogResult ShowDeleteMessageAutoTune()
        {
            CADialogResult result = CADialogResult.Yes;

            if (this.ShowDeleteGraphMessage)
            {
                string message = Resources.Control_DataTrace_DeleteGraphMessage_AutoTune;
                result = UtilityFunctions.ShowDialog(
                    this.dataManager,
                    this.ParentApplication,
                    message,
                    CAMessageBoxButtons.YesNo,
                    CAMessageBoxIcon.Warning);

                if (result == CADialogResult.Yes)
                {
                    this.ShowDeleteGraphMessage = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Shows the can enable parallel.
        /// </summary>
        /// <returns>
        /// true if it was can enable click cursor parallel,false otherwise.
        /// </returns>
        internal bool CanEnableParallel()
        {
            // Both cursors must be assigned. Parallel cursors are allowed only when neither cursor
            // has a trace, neither is locked, and the trigger point is not active.
            bool hasCursorsSelected = this.cursor1.SelectedTrace != null || this.cursor2.SelectedTrace != null;
            bool hasLockedCursors = this.cursor1.IsLockedInPosition || this.cursor2.IsLockedInPosition || this.Properties["TriggerPoint"].Activated;

            bool canEnableParallel = !hasCursorsSelected && !hasLockedCursors;

            return canEnableParallel;
        }

        /// <summary>
        /// Updates the parallel status.
        /// </summary>
        internal void UpdateParallelStatus()
        {
            this.Properties["ParallelCursors"].Enabled = this.CanEnableParallel();
            if (!this.CanEnableParallel())
            {
                // Parallel mode is turned off whenever it becomes unavailable, so it is never left
                // active while disabled.
                this.Properties["ParallelCursors"].Activated = false;
            }
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing">
        /// <c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.
        /// </param>
        private void Dispose(bool disposing)
        {
            // Handlers are detached before the aggregator is disposed. Dispose(false) does
            // nothing, since there is no finalizer.
            if (disposing && this.EventAggregator != null)
            {
                this.EventAggregator.PropertyChanged -= this.PlotPropertyChanged;
                this.EventAggregator.CollectionChanged -= this.OnEventAggregatorCollectionChanged;
                this.EventAggregator.Dispose();
            }
        }
    }
}
