namespace Omron.Drives.Core
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Threading;

    using Omron.Common.DataModel;
    using Omron.Common.Resources;
    using Omron.Drives.BaseClasses;
    using Omron.Drives.Scripting;

    /// <summary>
    /// using to un limited cycle time during data trace function for Servo G5 device.
    /// </summary>
    public class DataTraceManagerServoG5 : DataTraceManagerServoG
    {
        /// <summary>
        /// Value of 32 bits Maximum Unsigned
        /// </summary>
        internal const long Value32Bits = 0x7FFFFFFFL;

        /// <summary>
        /// Sign of 32 bits
        /// </summary>
        internal const long Sign32Bit = 0x80000000L;

        /// <summary>
        /// Value of 16 bits Maximum Unsigned
        /// </summary>
        internal const long Value16Bits = 0x7FFFL;

        /// <summary>
        /// Sign of 16 bits
        /// </summary>
        internal const long Sign16Bit = 0x8000L;

        /// <summary>
        /// EtherCAT Command: Read/Write Division Data Waveform Graph
        /// </summary>
        internal const int EcatReadDivisionDataWaveFormGraph = 0x420B0101;

        /// <summary>
        /// EtherCAT Command: Config Read Column Data Waveform Graph
        /// </summary>
        internal const int EcatReadDivisionDataWaveFormGraphConfig = 0x430A0101;

        /// <summary>
        /// EtherCAT Command: Set Digital Signal Package
        /// </summary>
        internal const int EcatSetDigitalSignalPackage = 0x43070101;

        /// <summary>
        /// EtherCAT Command: Set Measurement Data
        /// </summary>
        internal const int EcatSetMeasurementData = 0x43060101;

        /// <summary>
        /// EtherCAT Command: Waveform graph start
        /// </summary>
        internal const int EcatWaveFormGraphStart = 0x43050101;

        /// <summary>
        /// EtherCAT Command: Read Control Mode Status request/response
        /// </summary>
        internal const string ControlModeStatusRole = "STATUS_REP";

        /// <summary>
        /// General error
        /// </summary>
        private const int GeneralErrorBit = 7;

        /// <summary>
        /// Measurement busy
        /// </summary>
        private const int MeasurementBusyErrorBit = 0;

        /// <summary>
        /// Waiting Trigger
        /// </summary>
        private const int WaitingTriggerErrorBit = 2;

        /// <summary>
        /// Left index
        /// </summary>
        private const int LeftIndex = 3;

        /// <summary>
        /// The right index
        /// </summary>
        private const int RightIndex = 1;

        /// <summary>
        /// Analyze Conversion
        /// </summary>
        private const double AiConversion = 100.0;

        /// <summary>
        /// Max block size
        /// </summary>
        private const int BlockBitSize = 64;

        /// <summary>
        /// The number of digital traces
        /// </summary>
        private const int DigitalDataWaveformOutputSignals = 16;

        /// <summary>
        /// Maximum number of retries attempted 
        /// </summary>
        private const int MaxNumberOfRetries = 100;

        /// <summary>
        /// The number of blocks
        /// </summary>
        private const int NumberOfBlocks = 16;

        /// <summary>
        /// The number of traces
        /// </summary>
        private const int NumberOfTraces = 4;

        /// <summary>
        /// the max block size * Number of Blocks 
        /// </summary>
        private const int TotalTraceProgressTime = 64;

        /// <summary>
        /// Number of points read from servo
        /// </summary>
        private const int NumberOfPoints = 1024;

        /// <summary>
        /// Output signal formula
        /// </summary>
        private const int OutputSignalActive = 60;

        /// <summary>
        /// Overload Factor Conversion
        /// </summary>
        private const double OverloadFactorConversion = 5.0;

        /// <summary>
        /// Sleep Time until retry
        /// </summary>
        private const int RetrySleepTime = 1000;

        /// <summary>
        /// Torque Conversion
        /// </summary>
        private const double TorqueConversion = 20.0;

        /// <summary>
        /// The Number of Analog traces.
        /// </summary>
        private const int NumberOfAnalogTraces = 4;

        /// <summary>
        /// Pattern used to identify if a property is of type BitSignal32
        /// </summary>
        private const string BitSignal32Pattern = @"\[\D*32+\D*\]";

        /// <summary>
        /// Empty unit.
        /// </summary>
        private const string EmptyUnitString = "--";

        /// <summary>
        /// The comm manager
        /// </summary>
        private readonly ICommManager commManager;

        /// <summary>
        /// Indicates whether the bit validation check is executed when the trace properties are modified
        /// This value is required because in some cases the validation has to be temporarily disabled 
        /// (e.g. when restoring the last data captured from the drive)
        /// </summary>
        private bool executeBitValidation;

        /// <summary>
        /// Analog Input Trace Values
        /// </summary>
        private readonly List<int> analogInputTraceValues = new List<int>() { 16, 17, 18 };

        /// <summary>
        /// Overload Trace Values
        /// </summary>
        private readonly List<int> overloadTraceValues = new List<int>() { 11 };

        /// <summary>
        /// Torque Trace Values.
        /// </summary>
        private readonly List<int> torqueTraceValues = new List<int>() { 4, 12, 13 };

        /// <summary>
        /// Indicates where we will save all the parameters related to trace function (DTRACET0-13,DTRACETVal1-32).
        /// </summary>
        private readonly IDictionary<string, ICAParameter> traceInfoControls = new Dictionary<string, ICAParameter>();

        /// <summary>
        /// Indicates where we will save parameters related to trace function(DTRACET0-13) for monitoring purpose.
        /// These parameters will be used to define the value for each channel(CH1-4).
        /// </summary>
        private readonly IDictionary<string, ICAParameter> traceInfoMonitors = new Dictionary<string, ICAParameter>();

        /// <summary>
        /// Contains the parameters used to display Data trace chart.
        /// </summary>
        private readonly IList<int> functionParameters = new List<int>();

        /// <summary>
        /// control parameter.
        /// </summary>
        private ICAParameter controlParameter;

        /// <summary>
        /// List of samples, one list per channel.
        /// </summary>
        private List<List<long>> receivedSamples = new List<List<long>>();

        /// <summary>
        /// Initializes a new instance of the <see cref="DataTraceManagerServoG5"/> class.
        /// </summary>
        /// <param name="device">Device</param>
        public DataTraceManagerServoG5(ICoreDevice device)
            : base(device)
        {
            this.executeBitValidation = true;
            this.TraceType = TraceFunctionType.ADVANCED;
            this.commManager = device.CommManager;
            this.InitParameterArray();
            this.InitializeTraces();
            this.State = StateType.Idle;
        }

        /// <summary>
        /// Function used to save the current trace data in the reference storage.
        /// All the captured traces will be deleted and the current traces will be copied to the reference storage.
        /// </summary>
        public override void SaveToReference()
        {
            // Validation is switched off during the copy. It must be switched back on at the end.
            // An exception part-way through would leave it off.
            this.executeBitValidation = false;
            ICATraceCapture referenceCapture = this.TraceCaptureCollection[0];
            
            this.ClearTraceCapture(false, referenceCapture);
            referenceCapture.Parameters.Clear();
            var currentParameters = this.CloneParameters(this.CurrentTraceCapture.Parameters);
            foreach (var parameter in currentParameters)
            {
                referenceCapture.Parameters.Add(parameter);
            }

            foreach (TracePlotDataTrace currentTrace in this.CurrentTraceCapture.Traces)
            {
                foreach (TracePlotDataTrace historyTrace in this.TraceCaptureCollection[0].Traces)
                {
                    // Traces are matched when the history index contains the current index, since
                    // history indices carry an extra suffix.
                    if (historyTrace.MonitoredParameter.Index.Contains(currentTrace.MonitoredParameter.Index))
                    {
                        ((Parameter)historyTrace.MonitoredParameter).ParameterDataManager.Unit = currentTrace.SignalUnits;
                        historyTrace.SignalValue = currentTrace.SignalValue;
                        historyTrace.CopyPointsFrom(currentTrace);
                        historyTrace.Style.CopySettingsFrom(currentTrace.Style);
                        historyTrace.FunctionDescription = currentTrace.FunctionDescription;
                    }
                }
            }

            this.executeBitValidation = true;
            this.State = StateType.History;
        }

        /// <summary>
        /// Function used to invert the Sign
        /// </summary>
        /// <param name="value">Value that should be inverted</param>
        /// <param name="mask">Mask used to invert the value</param>
        /// <returns>The inverted value</returns>
        internal static long ChangeSign(long value, long mask)
        {
            // Two's complement magnitude inside the mask, then negated. Example: 0xFFFF with mask
            // 0x7FFF gives (~0xFFFF + 1) & 0x7FFF = 1, so the result is -1. Example: 0x8000 gives
            // 0 after masking, so the most negative value maps to 0.
            long resultValue = value;

            // invert the Bits & add 1 to the result Bits
            resultValue = ((~resultValue) + 1) & mask;

            // add a negative sign
            resultValue *= -1;
            return resultValue;
        }

        /// <summary>
        /// Apply positive or negative value.
        /// </summary>
        /// <param name="value">Traces value.</param>
        /// <param name="valueBits">The bits of the value.</param>
        /// <param name="signBit">value for sign bit.</param>
        /// <returns>Positive value if the value is positive in other case negative value.</returns>
        internal static long ApplySign(long value, long valueBits, long signBit)
        {
            long resultValue = value;
            // Only values whose sign bit is set are converted; all others pass through unchanged.
            // Example: 0x7FFF stays 32767, and 0xFFFE becomes -2.
            if ((resultValue & signBit) != 0)
            {
                resultValue = ChangeSign(resultValue, valueBits);
            }

            return resultValue;
        }

        /// <summary>
        /// Triggered when a new listener is added for this object.
        /// </summary>
        public override void OnListenerAdded()
        {
            base.OnListenerAdded();

            bool notifyChange = false;
            if (this.controlParameter != null)
            {
                double oldValue = this.controlParameter.CurrentValue;
                if (this.Device.IsOnline)
                {
                    this.ReadControlModeStatus();
                }

                if (oldValue != this.controlParameter.CurrentValue)
                {
                    // This condition is true for every change except 0 to 3. The third clause adds
                    // nothing, because oldValue 3 already makes the first clause true.
                    if (oldValue != 0
                        || this.controlParameter.CurrentValue != 3
                        || (oldValue == 3 && this.controlParameter.CurrentValue == 0))
                    {
                        notifyChange = true;
                    }
                }
            }

            this.UpdateFunctionParameters(notifyChange);
        }

        /// <summary>
        /// Update function parameters in history and returns a collection of parameters to be ignored.
        /// </summary>
        /// <param name="notifyChange">Indicates whether or not show the message</param>
        private void UpdateFunctionParameters(bool notifyChange)
        {
            if (notifyChange)
            {
                // check if we have digital traces loaded
                bool controlmodeVerification = TraceHelper.HasCurrentDigitalData(this);
                if (controlmodeVerification)
                {
                    var result = this.Device.Messages.Show(DeviceFactory.Instance.CurrentApplication.ToString(),
                        Resources.Control_DataTrace_UpdateConfigurationMessage,
                        CAMessageBoxButtons.YesNo,
                        CAMessageBoxIcon.None);

                    if (result == CADialogResult.Yes)
                    {
                        // clear the current data
                        this.ClearTraceCapture(false, this.CurrentTraceCapture);
                    }
                }
            }

            foreach (TracePlotDataTrace trace in this.CurrentTraceCapture.Traces)
            {
                this.UpdateFunctionParameter(trace);
            }
        }

        /// <summary>
        /// Function used to notify if any parameter is updated for this manager
        /// </summary>
        /// <param name="parameters">The changed parameters.</param>
        protected override void OnParameterValueChanged(ICollection<ICAParameter> parameters)
        {
            base.OnParameterValueChanged(parameters);
            bool notifyChange = false;
            foreach (var parameter in parameters)
            {
                // Any changed Pn4xx function parameter may change what the digital traces mean, so
                // the user is asked whether to clear the capture.
                if (parameter.Index.Contains("Pn4"))
                {
                    notifyChange = true;
                    break;
                }
            }

            this.UpdateFunctionParameters(notifyChange);
        }

        /// <summary>
        /// Function to determine the waveform start index in ReadData.
        /// </summary>
        /// <param name="bytes">Collection of bytes.</param>
        /// <returns>Index of the waveform start on ReadData.</returns>
        protected virtual int GetWaveformStartIndexReadData(byte[] bytes)
        {
            int index = 0;
            if (bytes != null && bytes.Length > 0)
            {
                // The first byte is read as a length counted back from the end. The start index is
                // that distance from the end plus two. Example: with Length 10 and bytes[0] 6,
                // sample data starts at index 6.
                index = bytes.Length - bytes[0] + 2;
            }

            return index;
        }

        /// <summary>
        /// Function to determine the control mode status start index in ReadData.
        /// </summary>
        /// <param name="bytes">Collection of bytes.</param>
        /// <returns>Index of the control mode status start on ReadData.</returns>
        protected virtual int GetControlModeStatusIndexReadData(byte[] bytes)
        {
            int index = 0;
            if (bytes != null && bytes.Length > 0)
            {
                // Same back-offset rule as the waveform start, without the +2. Example: with
                // Length 8 and bytes[0] 4, status data starts at index 4.
                index = bytes.Length - bytes[0];
            }

            return index;
        }

        /// <summary>
        /// Function used to process the data received from drive and bind it on the UI level
        /// </summary>
        protected override bool ProcessData()
        {
            bool updated = false;

            // Retrieve sampling cycle time parameter.
            var samplingParameter = this.Device.ParameterManager.FindParametersByRole("DTRACEG_SAMPLING").FirstOrDefault();
            var cycleCParameter = this.Device.ParameterManager.FindParametersByRole("CYCLEC").FirstOrDefault();

            // Retrieve analog and digital trace count from current trace capture.
            int analogTraceCount = this.CurrentTraceCapture.Traces.Count(tracePlot => tracePlot.IsDigital == false);
            int digitalTraceCount = this.CurrentTraceCapture.Traces.Count(tracePlot => tracePlot.IsDigital == true);

            // Traces will be processed only when all analog traces (up to 4) are captured.
            bool areAnalogTracesCaptured = analogTraceCount >= NumberOfAnalogTraces
                                           && analogTraceCount + digitalTraceCount == this.CurrentTraceCapture.Traces.Count;

            // Both role parameters must exist, and at least four channels must each hold a full
            // 1024 samples, or nothing is drawn and false is returned.
            if (samplingParameter != null
                && cycleCParameter != null
                && this.receivedSamples.Count >= NumberOfAnalogTraces
                && this.receivedSamples.All(sampleList => sampleList.Count() >= DataTraceManagerServoG5.NumberOfPoints))
            {
                if (areAnalogTracesCaptured)
                {
                    // The old points are cleared before conversion, so traces hold only the new
                    // capture.
                    this.ClearTraceCapture(false, this.CurrentTraceCapture);

                    // First convert collection of words/doublewords to collection of pairs of long, 
                    // sign is corrected for all 16/32 bit data traces
                    this.ProcessReceivedSamples();

                    // Add analog and digital traces using received data. 
                    // Data synchronization is being done between analog and digital type traces
                    // using sampling time value.
                    this.SaveSamples(cycleCParameter, samplingParameter);
                    updated = true;
                }
            }

            return updated;
        }

        /// <summary>
        /// Function used to execute the trace function on the device
        /// </summary>
        /// <returns>The command status</returns>
        protected override bool TraceFunction()
        {
            // This will hide the progress bar, since it is not available during this sequence of commands
            this.ReportWorkProgress(0);
            bool result = this.SetMeasurementData();
            if (result)
            {
                result = this.SetDigitalDataWaveFormGraph();
            }

            if (result)
            {
                result = this.WaveFormGraphStart();
            }

            if (result)
            {
                result = this.ProcessConditions();
            }

            if (result)
            {
                result = this.UploadWaveform();
            }

            return result;
        }

        /// <summary>
        /// Function used to combine the low and high word of the 32 bit value
        /// </summary>
        /// <param name="value1">First word of the 32 bit</param>
        /// <param name="value2">Second word of the 32 bit</param>
        /// <returns>The first word shifted by 16 bits and combined with the second word</returns>
        private static long Apply32BitSignalMask(long value1, long value2)
        {
            // value1 is the low word and value2 the high word. Example: 0x5678 and 0x1234 give
            // 0x12345678. If bit 31 is set, the value is then turned negative.
            long resultValue = value1 | (value2 << 16);
            resultValue = ApplySign(resultValue, Value32Bits, Sign32Bit);
            return resultValue;
        }

        /// <summary>
        /// Function used to apply a digital mask
        /// </summary>
        /// <param name="mask">The mask that should be used on the value</param>
        /// <param name="sample">The value that should be masked</param>
        /// <returns>If the mask is applied 1 is otherwise 0</returns>
        private static double ApplyDigitalMask(string mask, long sample)
        {
            // int.Parse throws on an empty or non-hex mask. The parsed mask is limited to the int
            // range.
            long maskValue = int.Parse(mask, NumberStyles.HexNumber, CultureInfo.InvariantCulture);

            double result = sample & maskValue;
            if (result != 0)
            {
                result = 1;
            }

            return result;
        }

        /// <summary>
        /// Function used to convert the value to each measure from servo measures to engineering units.
        /// </summary>
        /// <param name="sample">The sample that needs to be converted</param>
        /// <param name="convertConstant">The conversion constant</param>
        /// <param name="toServo">If it is true it will convert from engineering units to servo measures</param>
        /// <returns>The new converted value</returns>
        private static double GetConvertedValue(double sample, double convertConstant, bool toServo)
        {
            double resultValue = sample;
            // A zero constant leaves the sample unchanged and avoids division by zero.
            if (convertConstant != 0)
            {
                if (toServo)
                {
                    resultValue = sample * convertConstant;
                }
                else
                {
                    resultValue = sample / convertConstant;
                }
            }

            return resultValue;
        }

        /// <summary>
        /// Function used to check if a trace is set to 32 bits or 16 bits 
        /// </summary>
        /// <param name="trace">The trace that has to be validated</param>
        /// <returns>A boolean containing the question 'Is the trace 32 bits?'</returns>
        private static bool IsTrace32Bits(ICATracePlot trace)
        {
            bool is32Bits = false;
            if (trace != null && trace.MonitoredParameter != null && trace.MonitoredParameter.Options != null)
            {
                foreach (ICAOption option in trace.MonitoredParameter.Options)
                {
                    if (option.Value == trace.SignalValue)
                    {
                        // A signal counts as 32-bit when its option caption contains a bracketed
                        // token with 32 in it. The first matching option decides.
                        is32Bits = Regex.IsMatch(option.Caption, BitSignal32Pattern);
                        if (is32Bits)
                        {
                            break;
                        }
                    }
                }
            }

            return is32Bits;
        }

        /// <summary>
        /// Function used to toggle the selection of the traces as it follows:
        /// 16 -> 16
        /// </summary>
        /// <param name="trace1">The first trace that has to be changed</param>
        private static void SetTo16(ICATracePlot trace1)
        {
            if (IsTrace32Bits(trace1))
            {
                // Resetting the channel to its default signal releases it from a 32-bit pair.
                trace1.SignalValue = trace1.MonitoredParameter.DefaultValue;
                trace1.Style.IsReadOnly = false;
                trace1.Style.IsSelected = true;
            }
        }

        /// <summary>
        /// Function used to toggle the selection of the traces as it follows:
        /// 32 -> 32
        /// </summary>
        /// <param name="trace1">The first trace that has to be changed to 32b, this trace is a slave of the later</param>
        /// <param name="trace2">The second trace that has to be changed to 32b, this trace is a master</param>
        private static void SetTo32Pair(ICATracePlot trace1, ICATracePlot trace2)
        {
            // The slave channel copies the master's signal and is locked and deselected, so the
            // pair is shown once.
            if (trace1.SignalValue != trace2.SignalValue)
            {
                trace1.SignalValue = trace2.SignalValue;
                trace1.Style.IsReadOnly = true;
                trace1.Style.IsSelected = false;             
            }
        }

        /// <summary>
        /// Process the received samples and add new traces to the chart using data from all four traces.
        /// </summary>
        /// <param name="samplingConstant">Constant used in sampling time calculation.</param>
        /// <param name="samplingTime">Timer which describes sampling time.</param>
        private void SaveSamples(ICAParameter samplingConstant, ICAParameter samplingTime)
        {
            if (samplingConstant == null || samplingTime == null)
            {
                return;
            }

            const double ConversionRatio = 1000.0;
            // Time step per sample = sampling value × (cycle constant default / 1000). Example:
            // sampling 2 and default 125 give 0.25 per point.
            double samplingBase = samplingTime.CurrentValue * (samplingConstant.DefaultValue / ConversionRatio);
            bool digitalTracesProcessed = false;

            // In total, we could have four analog traces.
            for (int traceIndex = 0; traceIndex < 4; traceIndex++)
            {
                var tracePlot = (TracePlotDataTrace)this.CurrentTraceCapture.Traces[traceIndex];
                
                List<long> results = this.receivedSamples[traceIndex];
                Collection<ICATracePoint> tracePoints = this.ProcessAnalogData(tracePlot, results, samplingBase);
                tracePlot.AddRange(tracePoints);

                // A channel set to OutputSignalActive carries packed output bits. Its analog value
                // is 0, as set in ConvertValue. The bits are split into the digital traces once,
                // from the first such channel only.
                var isDigital = tracePlot.SignalValue == OutputSignalActive;
                if (isDigital && !digitalTracesProcessed)
                {
                    this.ProcessDigitalData(results, samplingBase);
                    digitalTracesProcessed = true; // Needs to be used only for the first digital trace.
                }
            }
        }

        /// <summary>
        /// Process the analog trace data.
        /// </summary>
        /// <param name="tracePlot">Generic trace plot object.</param>
        /// <param name="samples">List of samples.</param>
        /// <param name="samplingBase">Sampling base.</param>
        /// <returns>Collection of trace points populated from samples.</returns>
        private Collection<ICATracePoint> ProcessAnalogData(ICATracePlot tracePlot, List<long> samples, double samplingBase)
        {
            Collection<ICATracePoint> tracePoints = new Collection<ICATracePoint>();
            double time = 0;
            foreach (long sample in samples)
            {
                tracePoints.Add(new TraceItem(time, this.ConvertValue(tracePlot.MonitoredParameter.CurrentValue, sample, false)));
                time += samplingBase;
            }

            return tracePoints;
        }

        /// <summary>
        /// Process the received data for all digital traces.
        /// </summary>
        /// <param name="samples">Received samples.</param>
        /// <param name="samplingBase">Current sampling period.</param>
        private void ProcessDigitalData(List<long> samples, double samplingBase)
        {
            // Check if there are any digital traces in the Captured Traces collection.
            bool digitalTracesFound = this.CurrentTraceCapture.Traces.Count(trace => trace.IsDigital == true) > 0;
            if (digitalTracesFound == false)
            {
                return;
            }

            // List of digital traces associated with this chart.
            var digitalTracePlots = new List<ICATracePlot>(this.CurrentTraceCapture.Traces.Where(trace => trace.IsDigital == true));
            int digitalTraceCount = digitalTracePlots.Count;

            // Create as many collections of trace points as there are digital traces.
            List<Collection<ICATracePoint>> digitalPointCollections = new List<Collection<ICATracePoint>>();
            for (int index = 0; index < digitalTraceCount; index++)
            {
                digitalPointCollections.Add(new Collection<ICATracePoint>());
            }

            double time = 0;
            foreach (long sample in samples)
            {
                // Apply filter to the received data and create collection of trace points which will be assigned to each digital trace.
                for (int index = 0; index < digitalTraceCount; index++)
                {
                    ICATracePlot digitalTrace = digitalTracePlots[index];
                    // MaskAddress is parsed as hexadecimal. Any nonzero AND with the sample plots
                    // 1, otherwise 0.
                    double resultValue = ApplyDigitalMask(digitalTrace.MonitoredParameter.Address.MaskAddress, sample);

                    digitalPointCollections[index].Add(new TraceItem(time, resultValue));
                }

                time += samplingBase;
            }

            // Finally, add trace points to each digital trace.
            for (int index = 0; index < digitalTracePlots.Count; index++)
            {
                var digitalTrace = digitalTracePlots[index] as TracePlotDataTrace;
                if (digitalTrace != null)
                {
                    digitalTrace.AddRange(digitalPointCollections[index]);
                }
            }
        }

        /// <summary>
        /// Prepare receivedSamples list to be displayed on GUI.
        /// </summary>
        private void ProcessReceivedSamples()
        {
            // Exactly four channel lists are required. The pairing below indexes channels 0 to 3
            // directly.
            if (this.receivedSamples == null || this.receivedSamples.Count != NumberOfTraces)
            {
                return;
            }

            // Data should be stores as list of "pairs" (each trace will be related to some item in list of pairs), 
            // with values readed from drive
            // and corrected if any of traces is using 32 bit signal. 
            // But, first data should be collected from equal number of samples 
            // for each trace (selected and correct number of samples will arrive 
            // after first selection of at least one trace and selecting one offset since that time)
            
            if (this.receivedSamples.Any(receivedSample => receivedSample.Count < NumberOfPoints))
            {
                // Exit if less than correct/specified number of samples are collected.
                return;
            }

            // For all temporary traces, evaluate what is nedded, 16 or 32-bit mode.
            bool[] is32BitsTraces = new bool[NumberOfTraces];

            // Detect 32 from received samples
            for (int i = 0; i < NumberOfTraces; i++)
            {
                is32BitsTraces[i] = IsTrace32Bits(this.CurrentTraceCapture.Traces[i]);
            }

            // Get values for each trace and evaluate 32 bit case depending on created data.
            var tempValues = new long[NumberOfTraces];
            for (int sampleIndex = 0; sampleIndex < NumberOfPoints; sampleIndex++)
            {
                // Collect signal information for all traces
                for (int traceCounter = 0; traceCounter < this.receivedSamples.Count; traceCounter++)
                {
                    List<long> receivedSamplesList = this.receivedSamples[traceCounter];
                    tempValues[traceCounter] = receivedSamplesList[sampleIndex];
                }

                // 32-bit signals span two adjacent 16-bit channels. Each channel in a pair carries
                // one word of the signal.
                if (is32BitsTraces.Any(is32Bit => is32Bit))
                {
                    if (is32BitsTraces[0] && is32BitsTraces[1])
                    {
                        // Both channels of a pair receive the same combined 32-bit value, so each
                        // plots the full signal. The combination uses the raw words saved in
                        // tempValues, so it is not affected by writes earlier in this iteration.
                        this.receivedSamples[0][sampleIndex] = Apply32BitSignalMask(tempValues[0], tempValues[1]);
                        this.receivedSamples[1][sampleIndex] = Apply32BitSignalMask(tempValues[0], tempValues[1]);
                    }

                    // Pairing 2+3 only applies when channels 1 and 4 are 16-bit. Otherwise a pair
                    // 1+2 or 3+4 already owns these channels.
                    if (is32BitsTraces[1] && is32BitsTraces[2] && !is32BitsTraces[0] && !is32BitsTraces[3])
                    {
                        this.receivedSamples[1][sampleIndex] = Apply32BitSignalMask(tempValues[1], tempValues[2]);
                        this.receivedSamples[2][sampleIndex] = Apply32BitSignalMask(tempValues[1], tempValues[2]);
                    }

                    if (is32BitsTraces[2] && is32BitsTraces[3])
                    {
                        this.receivedSamples[2][sampleIndex] = Apply32BitSignalMask(tempValues[2], tempValues[3]);
                        this.receivedSamples[3][sampleIndex] = Apply32BitSignalMask(tempValues[2], tempValues[3]);
                    }
                }

                // Correct sign info for 16-bit traces
                for (int trace16counter = 0; trace16counter < is32BitsTraces.Length; trace16counter++)
                {
                    bool is32BitsTrace = is32BitsTraces[trace16counter];
                    if (!is32BitsTrace)
                    {
                        // Sign correction for 16-bit channels uses the raw word from tempValues,
                        // never the value just combined into a pair.
                        this.receivedSamples[trace16counter][sampleIndex] = ApplySign(tempValues[trace16counter], Value16Bits, Sign16Bit);
                    }
                }
            }
        }

        /// <summary>
        /// Check if the trace provided can be changed to 32 bits
        /// </summary>
        /// <param name="selectedChannel">The trace that should be validated</param>
        /// <param name="capture">The collection of traces</param>
        /// <param name="canBeFixed">True if the setting can be fixed otherwise false</param>
        /// <returns>True if the setting can be fixed otherwise false</returns>
        private bool Validate32Bit(ICATracePlot selectedChannel, ICATraceCapture capture, out bool canBeFixed)
        {
            canBeFixed = false;

            // the result
            bool isValid = true;

            // get the tracePlot
            if (selectedChannel == null || selectedChannel.IsDigital || capture == null || capture.Traces.Count < NumberOfTraces)
            {
                return isValid;
            }

            var ch1 = capture.Traces[0];
            var ch2 = capture.Traces[1];
            var ch3 = capture.Traces[2];
            var ch4 = capture.Traces[3];

            // Only CH1 to CH4 take part in pairing. Any other trace is always reported valid.
            if (selectedChannel != ch1 && selectedChannel != ch2 && selectedChannel != ch3 && selectedChannel != ch4)
            {
                return isValid;
            }

            bool channel1_is32Bits = IsTrace32Bits(ch1);
            bool channel2_is32Bits = IsTrace32Bits(ch2);
            bool channel3_is32Bits = IsTrace32Bits(ch3);
            bool channel4_is32Bits = IsTrace32Bits(ch4);

            // condition if any of the traces is 32 bit signal
            if (channel1_is32Bits || channel2_is32Bits || channel3_is32Bits || channel4_is32Bits)
            {
                // if selected channel is first, is32Bits and if channel2 is16bits or 
                // channel3 and channel4 don't have the same bit size
                // is32Bits means channel3 and channel4 is32Bits or channel3 and channel4 is16Bits
                if (selectedChannel == ch1)
                {
                    if (channel1_is32Bits)
                    { 
                        // and then we can convert two signals to 16
                        if (channel2_is32Bits && channel3_is32Bits != false && !channel4_is32Bits)
                        {
                            isValid = false;
                        }
                        else
                        {
                            // we want to set to 32bit since the is the master,
                            // and we can set to 32bits since the other pair is with the same size
                            canBeFixed = true;
                        }
                    }
                    else if (channel3_is32Bits == channel4_is32Bits)
                    {
                        // we want to set to 16bit since the is the master and
                        // fro the actual traces 16bit is ok
                        canBeFixed = true;
                    }
                }

                if (selectedChannel == ch2)
                {
                    if (channel2_is32Bits)
                    {
                        // we can warn the user if any of the other pair is already 32bit
                        // in this case we can't default to set this channel to 32bit
                        if (channel3_is32Bits && channel4_is32Bits != false)
                        {
                            canBeFixed = true;    // warming the user but we let him to attempt to set to 32b.
                        }
                        else if (!channel1_is32Bits)
                        {
                            // we want to set to 32bit since, is a valid option.
                            canBeFixed = true;
                        }
                    }
                    else
                    {
                        // we want to set to 16bit and is ok at this point
                        canBeFixed = true;
                    }
                }

                if (selectedChannel == ch3)
                {
                    if (channel3_is32Bits) // if selected channel is 32bit
                    {
                        // if at 32-bit we cannot be with different size
                        if (channel1_is32Bits == channel2_is32Bits)
                        {
                            // we can set to 32bit
                            canBeFixed = true;
                        }
                    }
                    else
                    {
                        // we can set it 16bit
                        canBeFixed = true;
                    }
                }

                if (selectedChannel == ch4)
                {
                    if (channel4_is32Bits)
                    {
                        // if is32bit we cannot be mixed with 16bit traces
                        if (!channel1_is32Bits && channel2_is32Bits != false && channel3_is32Bits != false)
                        {
                            isValid = false;
                        }
                        else
                        {
                            // we want to set to 32bit
                            canBeFixed = true;
                        }
                    }
                    else
                    {
                        if (channel1_is32Bits || !channel2_is32Bits)
                        {
                            canBeFixed = true;
                        }
                    }
                }
            }

            return isValid;
        }

        /// <summary>
        /// Fix the 32 bit traces provided
        /// </summary>
        /// <param name="selectedChannel">The channel that has been changed</param>
        /// <param name="capture">The collection containing the changes</param>
        private void Fix32BitTraces(ICATracePlot selectedChannel, ICATraceCapture capture)
        {
            if (selectedChannel.IsDigital)
            {
                return;
            }

            // get the tracePlot
            if (capture.Traces.Count < NumberOfTraces)
            {
                return;
            }

            var ch1 = capture.Traces[0];
            var ch2 = capture.Traces[1];
            var ch3 = capture.Traces[2];
            var ch4 = capture.Traces[3];

            if (selectedChannel != ch1 && selectedChannel != ch2 && selectedChannel != ch3 && selectedChannel != ch4)
            {
                return;
            }

            bool channel1_is32Bits = IsTrace32Bits(ch1);
            bool channel2_is32Bits = IsTrace32Bits(ch2);
            bool channel3_is32Bits = IsTrace32Bits(ch3);
            bool channel4_is32Bits = IsTrace32Bits(ch4);

            // condition if any of the traces is 32 bit signal
            if (channel1_is32Bits || channel2_is32Bits || channel3_is32Bits || channel4_is32Bits)
            {
                // if selected channel is ch1
                if (selectedChannel == ch1)
                {
                    if (channel1_is32Bits)
                    {
                        // The condition is the negation of the one Validate32Bit marks invalid for
                        // CH1, so a pair is set only when it is allowed.
                        if (!channel2_is32Bits || !channel3_is32Bits || channel4_is32Bits != false)
                        {
                            SetTo32Pair(ch2, ch1);  // we want to set the pair of channel 1 to 32bit
                        }
                    }
                    else 
                    {
                        if (channel3_is32Bits == channel4_is32Bits)
                        {
                            SetTo16(ch2);           // this should set the channel 2 to 16bit
                        }
                    }
                }

                if (selectedChannel == ch2)
                {
                    if (channel2_is32Bits) // if selected channel is 32bit type
                    {
                        // if the other pair is 32bit type we sync it 
                        if (channel3_is32Bits && channel4_is32Bits != false)
                        {
                            SetTo32Pair(ch1, ch2);
                        }
                        else if (!channel1_is32Bits)
                        {
                            SetTo32Pair(ch3, ch2);
                        }
                    }
                    else // if selected channel is 16bit type
                    {
                        // if enabling 16 bit type in one of the traces we need to disable 32 bit type
                        SetTo16(ch1);

                        // ch 3 and 4 should match
                        if (!channel4_is32Bits)
                        {
                            SetTo16(ch3);
                        }
                    }
                }

                if (selectedChannel == ch3)
                {
                    if (channel3_is32Bits) // if selected channel is 32bit
                    {
                        if (channel1_is32Bits == channel2_is32Bits)
                        {
                            SetTo32Pair(ch4, ch3);
                        }
                    }
                    else
                    {
                        SetTo16(ch4);
                    }
                }

                if (selectedChannel == ch4)
                {
                    if (channel4_is32Bits) // if is32bit we cannot be mixed with 16bit traces
                    {
                        // This mirrors the invalid case for CH4 in Validate32Bit.
                        if (channel1_is32Bits || !channel2_is32Bits || !channel3_is32Bits)
                        {
                            SetTo32Pair(ch3, ch4);
                        }
                    }
                    else // any 32bit would be active, so 32bit should be disabled
                    {
                        if (channel1_is32Bits || !channel2_is32Bits)
                        {
                            SetTo16(ch3);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Check if all the OUTPUT SIGNAL traces has the same status. If there is one that is enabled
        /// all the others should be enabled as well as read only. Otherwise they should all set to false and enabled
        /// </summary>
        /// <param name="selectedChannel">The Channel that has been changed</param>
        /// <param name="capture">The capture that needs to be checked</param>
        private void CheckOutputSignals(ICATracePlot selectedChannel, ICATraceCapture capture)
        {
            bool canEvaluate = selectedChannel == null;
            bool markAsUpdateChannel = false;
            if (selectedChannel != null)
            {
                double oldValue = ((IScriptParameter)selectedChannel.MonitoredParameter).OldValue;
                double newValue = selectedChannel.MonitoredParameter.CurrentValue;

                // Only an actual change into or out of OutputSignalActive updates the state. A
                // null channel forces a full evaluation.
                if (oldValue != OutputSignalActive && newValue == OutputSignalActive)
                {
                    selectedChannel.Style.IsSelected = false;
                    markAsUpdateChannel = true;
                }
                else if (oldValue == OutputSignalActive && newValue != OutputSignalActive)
                {
                    selectedChannel.Style.IsSelected = true;
                    markAsUpdateChannel = true;
                }
            }

            if (markAsUpdateChannel || canEvaluate)
            {
                // All output-signal traces are enabled together only when some analog channel
                // carries output signals. Otherwise they are deselected and made read-only.
                bool areOutputSignalSelected = capture.Traces.Any(info => !info.IsDigital && info.SignalValue == OutputSignalActive);

                foreach (var traceInfo in capture.Traces)
                {
                    if (traceInfo.MonitoredParameter.Roles.Contains("DTRACEG_OUTPUTSIGNAL"))
                    {
                        traceInfo.Style.IsSelected = areOutputSignalSelected;
                        traceInfo.Style.IsReadOnly = !areOutputSignalSelected;
                    }
                }
            }
        }

        /// <summary>
        /// Function used to convert the value to each measure from servo measures to real units.
        /// </summary>
        /// <param name="signalValue">The type of trace</param>
        /// <param name="sample">The sample that needs to be converted</param>
        /// <param name="toServo">If it is true it will convert from engineering units to servo measures</param>
        /// <returns>The new converted value</returns>
        private double ConvertValue(double signalValue, double sample, bool toServo)
        {
            double resultValue = sample;
            int value = (int)signalValue;

            // Checks run in order, so a later matching list would override an earlier one.
            // Example: torque signal 4 with sample 200 read from servo gives 200 / 20 = 10.
            if (this.torqueTraceValues.Contains(value))
            {
                resultValue = GetConvertedValue(sample, TorqueConversion, toServo);
            }

            if (this.overloadTraceValues.Contains(value))
            {
                resultValue = GetConvertedValue(sample, OverloadFactorConversion, toServo);
            }

            if (this.analogInputTraceValues.Contains(value))
            {
                resultValue = GetConvertedValue(sample, AiConversion, toServo);
            }

            // Digital output signal values are built in ProcessDigitalData, so the analog value is
            // forced to 0 here.
            if (value == OutputSignalActive)
            {
                // digital values are computed separately
               resultValue = 0;
            }

            return resultValue;
        }

        /// <summary>
        /// Get parameter that is associated with the specified signal type. 
        /// </summary>
        /// <param name="signalRole">Role of the signal parameter</param>
        /// <returns>A DataTraceSignalParameter which is associated with the specified signal value</returns>
        private ICAParameter GetSignalParameter(string signalRole)
        {
            ICAParameter dataTraceSizeParameter;
            this.Device.Parameters.TryGetValue("DTRACEDATASIZE", out dataTraceSizeParameter);
            foreach (var parameter in this.traceInfoControls.Values)
            {
                if (parameter.Roles.Contains(signalRole))
                {
                    // if there is a possible conflict with bits or bytes
                    if (dataTraceSizeParameter != null)
                    {
                        // DTRACEDATASIZE 1 selects the LOWPRE variant and 2 selects HIGHPRE. Any
                        // other value matches nothing, so the method returns null.
                        if (dataTraceSizeParameter.CurrentValue == 1 && parameter.Roles.Contains("LOWPRE"))
                        {
                            return parameter;
                        }

                        if (dataTraceSizeParameter.CurrentValue == 2 && parameter.Roles.Contains("HIGHPRE"))
                        {
                            return parameter;
                        }
                    }
                    else
                    {
                        return parameter;
                    }
                }
            }

            return null;
        }

        /// <summary>
        ///  Function used to initialize the parameter controls array
        /// </summary>
        private void InitParameterArray()
        {
            this.Device.Parameters.TryGetValue("CTR", out this.controlParameter);

            //DTRACEG_FUNCTION is a bit parameter contained in Pn400 ~ Pn409 and is used when control mode changed
            for (int i = 400; i <= 409; i++)
            {
                // Pn400 to Pn409 are added only if the device defines them. Pn410 to Pn415 are
                // always added, so list positions shift when any of Pn400 to Pn409 is missing.
                string paramKey = "Pn" + i + ".0";
                if (this.Device.Parameters.ContainsKey(paramKey))
                {
                    this.functionParameters.Add(i);
                }
            }

            //DTRACEG_FUNCTION1~6(Pn410~415) are only for changing the function parameter.
            for (int i = 410; i <= 415; i++)
            {
                this.functionParameters.Add(i);
            }

            foreach (ICAParameter parameter in this.Device.Parameters.Values)
            {
                try
                {
                    // We am looking for the DTRACEG channels (DTRACET0-13/DTRACETH1).
                    if (parameter.Roles.Contains("DTRACET"))
                    {
                        this.traceInfoMonitors.Add(parameter.Index, parameter);
                        if (parameter.IsEditable)
                        {
                            // Assigning a value to itself re-runs the setter and its validation.
                            // Exceptions are logged so loading can continue.
                            parameter.CurrentValue = parameter.CurrentValue;
                        }
                    }

                    if (parameter.Roles.Contains("DTRACETH1"))
                    {
                        this.traceInfoMonitors.Add(parameter.Index, parameter);
                    }

                    if (parameter.Roles.Contains("DTRACETVAL") || parameter.Roles.Contains("H1DTRACETVAL")) // We are looking for DTRACEG_TRACETVal1-32.
                    {
                        this.traceInfoControls.Add(parameter.Index, parameter);
                        if (parameter.IsEditable)
                        {
                            parameter.CurrentValue = parameter.CurrentValue;
                        }
                    }

                    if (parameter.Roles.Contains("H1DTRACETVAL") && parameter as Parameter != null)
                    {
                        (parameter as Parameter).ParameterDataManager.Unit = EmptyUnitString;
                    }

                    if (parameter.Roles.Contains("DTRACEG_TRGSET") || parameter.Roles.Contains("DTRACEG_TRGSET2"))
                    {
                        if (parameter.IsEditable)
                        {
                            parameter.CurrentValue = parameter.CurrentValue;
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Exception handler to log error and continue with loading DeviceModel.
                    Trace.TraceWarning("Cannot apply validation rule for parameter {0}. Error description: {1}", parameter.Index, exception.Message);
                }
            }
        }

        /// <summary>
        /// The function used to initialize the characteristics of each trace for every channel.
        /// </summary>
        private void InitializeTraces()
        {
            // For every DTRACET channel initialize the trace
            foreach (ICAParameter parameter in this.traceInfoMonitors.Values)
            {
                ICAParameter triggerParameter = this.GetSignalParameter(((IScriptParameter)parameter).Signal);
                TracePlotDataTrace trace = new TracePlotDataTraceG5(triggerParameter);

                this.UpdateFunctionParameter(trace);

                if (trace.MonitoredParameter.IsEditable)
                {
                    // Self-assignment raises the same setter logic before the change handler is
                    // attached below.
                    trace.SignalValue = trace.SignalValue;
                }

                if (!trace.IsHistory)
                {
                    this.CurrentTraceCapture.Traces.Add(trace);
                }
                else
                {
                    this.TraceCaptureCollection[0].Traces.Add(trace);
                }

                trace.PropertyChanged += this.OnTracePlotPropertyChanged;
            }

            // Traces are sorted before styling and validation. The code indexes channels by
            // position after this.
            this.CurrentTraceCapture.Traces.Sort();
            this.TraceCaptureCollection[0].Traces.Sort();

            this.InitializeTraceStyle(this.CurrentTraceCapture);
            this.InitializeTraceStyle(this.TraceCaptureCollection[0]);

            this.ValidateInitialData();
        }

        /// <summary>
        /// Function used to update the trace plot description
        /// </summary>
        /// <param name="trace">The trace that has to be updated</param>
        private void UpdateFunctionParameter(TracePlotDataTrace trace)
        {
            if (trace.IsDigital)
            {
                string tooltipDescription = string.Empty;

                var parameter = this.GetFunctionParameter(trace);
                if (parameter != null)
                {
                    tooltipDescription = TraceHelper.GetSelectedOption(parameter);
                }

                // sometimes the function parameter is an empty string and in this case we have to retrieve the name direct from the selected channel
                // In view Control Mode Status function parameter is a combobox.
                string selectedValue = TraceHelper.GetSelectedOption(trace.MonitoredParameter);
                if (string.IsNullOrEmpty(tooltipDescription) && selectedValue.Contains(":"))
                {
                    string caption = selectedValue.Substring(selectedValue.IndexOf(":"));
                    caption = caption.Remove(caption.IndexOf(":"), 1)
                        .Trim();

                    tooltipDescription = caption;
                }

                trace.FunctionDescription = tooltipDescription;
            }
        }

        /// <summary>
        /// Function used to get the function parameter related with the trace from drive parameters
        /// </summary>
        /// <param name="plot">trace from which we can extract information</param>
        /// <returns>Returns function parameter</returns>
        private ICAParameter GetFunctionParameter(TracePlotDataTrace plot)
        {
            ICAParameter result = null;
            if (this.controlParameter != null)
            {
                if (plot.IsDigital)
                {
                    string currentIndex = plot.MonitoredParameter.Index;

                    // Removing DT and CHx from index;
                    currentIndex = currentIndex.Remove(0, 2);
                    if (!plot.IsHistory)
                    {
                        currentIndex = currentIndex.Remove(currentIndex.Count() - 4, 4);
                    }
                    else
                    {
                        currentIndex = currentIndex.Remove(currentIndex.Count() - 6, 6);
                    }

                    int currentValue;

                    // Found digital trace index
                    if (int.TryParse(currentIndex, out currentValue))
                    {
                        // Converts to a 0-based index into functionParameters. Example: trace 1
                        // maps to the first Pn40x found.
                        currentValue--;

                        // If found trace inside control parameters list.
                        if (this.functionParameters.Count > currentValue)
                        {
                            string functionParameterIndex = "Pn" + this.functionParameters[currentValue];

                            // Add offset to the (Pnxxx = Pnxxx.x) function parameter index, according to control mode parameter value.
                            if (this.controlParameter.CurrentValue == 0 || this.controlParameter.CurrentValue == 3)
                            {
                                functionParameterIndex += ".0";
                            }
                            else if (this.controlParameter.CurrentValue == 1)
                            {
                                functionParameterIndex += ".1";
                            }
                            else if (this.controlParameter.CurrentValue == 2)
                            {
                                functionParameterIndex += ".2";
                            }

                            if (!String.IsNullOrEmpty(functionParameterIndex))
                            {
                                // Now, identify parameter with index, function parameter index = Pnxxx.x
                                if (!plot.IsHistory)
                                {
                                    this.Device.Parameters.TryGetValue(functionParameterIndex, out result);
                                }
                                else
                                {
                                    foreach (var parameter in this.TraceCaptureCollection[0].Parameters)
                                    {
                                        if (parameter.Index == functionParameterIndex)
                                        {
                                            result = parameter;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Function used to initialize the trace style
        /// </summary>
        /// <param name="capture">The capture that style should be initialized</param>
        private void InitializeTraceStyle(ICATraceCapture capture)
        {
            int traceIndex = 0;
            foreach (ICATracePlot trace in capture.Traces)
            {
                traceIndex++;

                // by default the traces are enabled
                trace.Style.IsReadOnly = false;

                // by default all analog traces are selected and unselected for digital traces
                trace.Style.IsSelectedRight = false;
                trace.Style.IsSelectedLeft = false;

                if (!trace.IsDigital)
                {
                    trace.Style.IsSelected = true;

                    // across all traces, at least two should be selected for graphically rendering
                    if (trace.Style.IsSelected && !trace.IsHistory)
                    {
                        // LeftIndex and RightIndex are 1-based positions. Only current,
                        // non-history analog traces get an axis.
                        if (!trace.Style.IsSelectedLeft && traceIndex == LeftIndex)
                        {
                            trace.Style.IsSelectedLeft = true;
                        }

                        if (!trace.Style.IsSelectedRight && traceIndex == RightIndex)
                        {
                            trace.Style.IsSelectedRight = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Update settings for data traces if 32-bit selection or OUTPUTSIGNAL selection is not correct
        /// </summary>
        private void ValidateInitialData()
        {
            var traceCapture = this.CurrentTraceCapture;
            bool channelValid = true;
            bool areOptionEnabled = true;

            foreach (var tracePlot in traceCapture.Traces)
            {
                bool isPlotValid;
                bool canBeFixed;
                isPlotValid = this.Validate32Bit(tracePlot, traceCapture, out canBeFixed);
                channelValid &= isPlotValid;
                areOptionEnabled &= canBeFixed;
            }

            // Fixes apply only when every trace reported canBeFixed. The history pass starts from
            // the flags of the current capture, so a failure there carries over.
            if (channelValid == false)
            {
                if (areOptionEnabled)
                {
                    foreach (var tracePlot in traceCapture.Traces)
                    {
                        this.Fix32BitTraces(tracePlot, traceCapture);
                    }
                }
            }

            this.CheckOutputSignals(null, traceCapture);

            if (this.TraceCaptureCollection.Count > 0)
            {
                var historyTraceCapture = this.TraceCaptureCollection[0];

                foreach (var tracePlot in historyTraceCapture.Traces)
                {
                    bool isPlotValid;
                    bool canBeFixed;
                    isPlotValid = this.Validate32Bit(tracePlot, historyTraceCapture, out canBeFixed);
                    channelValid &= isPlotValid;
                    areOptionEnabled &= canBeFixed;
                }

                if (channelValid == false)
                {
                    if (areOptionEnabled)
                    {
                        foreach (var tracePlot in historyTraceCapture.Traces)
                        {
                            this.Fix32BitTraces(tracePlot, historyTraceCapture);
                        }
                    }
                }

                this.CheckOutputSignals(null, historyTraceCapture);
            }
        }

        /// <summary>
        /// Function used to get the command result using the error byte return by drive
        /// </summary>
        /// <param name="errorByte">Error byte return by drive</param>
        /// <returns>Command result determine with error byte return by drive</returns>
        private CommandResult IsReadWaveformError(byte errorByte)
        {
            CommandResult result = CommandResult.Ok;
            // Retry and waiting states are only reported under the general error bit.
            // Waiting-trigger takes precedence over busy.
            if (CoreConstants.IsBitActive(errorByte, GeneralErrorBit))
            {
                result = CommandResult.Error;
                if (CoreConstants.IsBitActive(errorByte, MeasurementBusyErrorBit))
                {
                    result = CommandResult.Retry;
                }

                if (CoreConstants.IsBitActive(errorByte, WaitingTriggerErrorBit))
                {
                    result = CommandResult.WaitingTrigger;
                }
            }

            return result;
        }

        /// <summary>
        /// Function used to wait for the trace trigger condition to be fulfilled.
        /// </summary>
        /// <returns>True if no error occured trying to read waveform</returns>
        private bool ProcessConditions()
        {
            CommandResult result = CommandResult.Retry;

            if (!this.IsCancellationPending())
            {
                int tries = 0;
                // Only Retry counts toward the limit of 100 tries, with a 1 s pause each.
                // WaitingTrigger polls with no delay and no limit until the call is cancelled.
                while (((result == CommandResult.WaitingTrigger) || (result == CommandResult.Retry))
                       && (tries < MaxNumberOfRetries) && !this.IsCancellationPending())
                {
                    result = this.ProcessTrigger();
                    switch (result)
                    {
                        case CommandResult.WaitingTrigger:
                            this.TaskMonitor.BeginTask(Resources.Core_DataTraceTrigger, 0);
                            break;
                        case CommandResult.Retry:
                            this.State = StateType.Recording;
                            this.TaskMonitor.BeginTask(Resources.Core_DataTraceRecording, TotalTraceProgressTime);
                            Thread.Sleep(DataTraceManagerServoG5.RetrySleepTime);
                            tries++;
                            break;
                        default:
                            break;
                    }
                }
            }

            return result == CommandResult.Ok;
        }

        /// <summary>
        /// Function used to process the trigger request
        /// </summary>
        /// <returns>True if the command was successful otherwise false</returns>
        private CommandResult ProcessTrigger()
        {
            CommandResult result = CommandResult.Error;

            byte[] resultBytes = this.ReadDivisionDataWaveFormGraph(0, 0);

            if (resultBytes != null && resultBytes.Length > 0)
            {
                // The status byte is the last byte of the response. A null or empty response,
                // including a swallowed exception, counts as Error.
                byte errorByte = resultBytes[resultBytes.Length - 1];
                result = this.IsReadWaveformError(errorByte);
            }

            return result;
        }

        /// <summary>
        /// Process the waveform response and adds the values of this samples and this channel to the list
        /// </summary>
        /// <param name="bytes">Collection containing the response of the drive</param>
        /// <param name="channel">The channel that has been read</param>
        private void ProcessWaveformResponse(byte[] bytes, int channel)
        {
            if (bytes.Length <= 0)
            {
                return;
            }

            if (this.receivedSamples == null)
            {
                this.receivedSamples = new List<List<long>>();
            }

            // this is for having a no null arrays
            while (this.receivedSamples.Count <= channel)
            {
                this.receivedSamples.Add(new List<long>());
            }

            int index = this.GetWaveformStartIndexReadData(bytes);

            // Samples are 16-bit little-endian words: low byte first, then high byte. Example:
            // bytes 0x34, 0x12 give 0x1234. The loop bound of Length - 1 drops a trailing odd
            // byte, which is where the error byte sits in the trigger poll.
            for (int channelIndex = index; channelIndex < bytes.Length - 1; channelIndex += 2)
            {
                byte lowByte = bytes[channelIndex];
                byte highByte = bytes[channelIndex + 1];
                long value = highByte;
                value <<= 8;
                value |= lowByte;
                this.receivedSamples[channel].Add(value);
            }
        }

        /// <summary>
        /// Function used to read Division Data Wave Form Graph.
        /// </summary>
        /// <param name="channelToRead">Channel to read</param>
        /// <param name="blockToRead">Block to read</param>
        /// <returns>Collection of bytes.</returns>
        private byte[] ReadDivisionDataWaveFormGraph(byte channelToRead, byte blockToRead)
        {
            List<byte> configBytes = new List<byte>();
            configBytes.Add(blockToRead);
            configBytes.Add(channelToRead);
            // After reversal the channel byte is sent first, then the block byte.
            configBytes.Reverse();

            byte[] response = null;
            try
            {
                this.commManager.WriteParameterCompleteAccess(EcatReadDivisionDataWaveFormGraphConfig, configBytes.ToArray());
                response = this.commManager.ReadParameterCompleteAccess(EcatReadDivisionDataWaveFormGraph);
            }
            catch
            {
            }

            return response;
        }

        /// <summary>
        /// Method used to read Control Mode Status request/response.
        /// </summary>
        private void ReadControlModeStatus()
        {
            byte[] response = null;
            try
            {
                ICAParameter readControlModeStatusAddress = 
                    this.Device.ParameterManager.FindParametersByRole(ControlModeStatusRole).FirstOrDefault();

                if (readControlModeStatusAddress != null)
                {
                    int index = int.Parse(readControlModeStatusAddress.Address.HexAddress, NumberStyles.HexNumber);
                    response = this.commManager.ReadParameterCompleteAccess(index);
                }
            }
            catch (Exception)
            {
            }

            if (response != null)
            {
                ICAParameter controlModeParameter = 
                    this.Device.ParameterManager.FindParametersByRole("CONTROLMODE").FirstOrDefault();
                if (controlModeParameter != null)
                {
                    int dataIndex = this.GetControlModeStatusIndexReadData(response);
                    long value = 0;

                    for (int byteCounter = 0; byteCounter < 4; byteCounter++)
                    {
                        // The byte cast keeps only the low 8 bits of the shifted value. For
                        // byteCounter 0 this is the raw byte. For every later byte the shift
                        // pushes all bits out, so the result is 0. The response must still hold
                        // four bytes from dataIndex, or indexing throws.
                        byte tempValue = (byte)(response[dataIndex] << (byteCounter * 8));

                        value |= tempValue;
                        dataIndex++;
                    }

                    controlModeParameter.CurrentValue = value;
                    controlModeParameter.DriveValue = value;
                }
            }
        }

        /// <summary>
        /// Function used to set the Digital Data Wave Form Graph
        /// </summary>
        /// <returns>True if the requested command was successful otherwise false</returns>
        private bool SetDigitalDataWaveFormGraph()
        {
            bool result = false;
            if (!this.IsCancellationPending())
            {
                result = true;

                var channel_1 = this.Device.ParameterManager.FindParametersByRole("DTRACEG_CH0DATASEL").FirstOrDefault();
                var channel_2 = this.Device.ParameterManager.FindParametersByRole("DTRACEG_CH1DATASEL").FirstOrDefault();
                var channel_3 = this.Device.ParameterManager.FindParametersByRole("DTRACEG_CH2DATASEL").FirstOrDefault();
                var channel_4 = Device.ParameterManager.FindParametersByRole("DTRACEG_CH3DATASEL").FirstOrDefault();

                if (channel_1 != null && channel_2 != null && channel_3 != null && channel_4 != null)
                {
                    var hasDigitalTraces = channel_1.CurrentValue == 0x3C || channel_2.CurrentValue == 0x3C ||
                                           channel_3.CurrentValue == 0x3C || channel_4.CurrentValue == 0x3C;
                    if (hasDigitalTraces)
                    {
                        List<byte> bytesValues = new List<byte>();
                        bytesValues.Add((byte)0);
                        // Sixteen digital signal selections, DTRACETVAL5 to 20, are sent between
                        // two zero bytes. A missing parameter sends a placeholder byte.
                        for (var channelIndex = 5; channelIndex < 21; channelIndex++)
                        {
                            var paramChannelIndex = this.Device.ParameterManager.FindParametersByRole("DTRACETVAL" + channelIndex).FirstOrDefault();
                            if (paramChannelIndex != null)
                            {
                                bytesValues.Add((byte)paramChannelIndex.CurrentValue);
                            }
                            else
                            {
                                bytesValues.Add(0x53);
                            }
                        }

                        bytesValues.Add((byte)0);
                        // Each command buffer is built in order and then reversed before sending.
                        bytesValues.Reverse();

                        byte[] response = null;

                        try
                        {
                            this.commManager.WriteParameterCompleteAccess(EcatSetDigitalSignalPackage, bytesValues.ToArray());
                            response = this.commManager.ReadParameterCompleteAccess(EcatSetDigitalSignalPackage);
                        }
                        catch
                        {
                            result = false;
                        }

                        // A nonzero last byte in the response means the drive rejected the
                        // settings. An empty response is not checked and is treated as success.
                        if ((response != null) && (response.Length > 0) && (response[response.Length - 1] != 0))
                        {
                            // error in some channel
                            result = false;
                        }
                    }
                }
                else
                {
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Function used to set the Measurement Data
        /// </summary>
        /// <returns>True if the requested command was successful otherwise false</returns>
        private bool SetMeasurementData()
        {
            bool result = false;

            if (!this.IsCancellationPending())
            {
                result = true;

                var channel_1 = this.Device.ParameterManager.FindParametersByRole("DTRACEG_CH0DATASEL").FirstOrDefault();
                var channel_2 = this.Device.ParameterManager.FindParametersByRole("DTRACEG_CH1DATASEL").FirstOrDefault();
                var channel_3 = this.Device.ParameterManager.FindParametersByRole("DTRACEG_CH2DATASEL").FirstOrDefault();
                var channel_4 = this.Device.ParameterManager.FindParametersByRole("DTRACEG_CH3DATASEL").FirstOrDefault();

                if (channel_1 != null && channel_2 != null && channel_3 != null && channel_4 != null)
                {
                    List<byte> bytesValues = new List<byte>();
                    bytesValues.Add((byte)0);
                    bytesValues.Add((byte)channel_1.CurrentValue);
                    bytesValues.Add((byte)channel_2.CurrentValue);
                    bytesValues.Add((byte)channel_3.CurrentValue);
                    bytesValues.Add((byte)channel_4.CurrentValue);
                    bytesValues.Add(0);
                    bytesValues.Reverse();

                    byte[] response = null;
                    try
                    {
                        this.commManager.WriteParameterCompleteAccess(EcatSetMeasurementData, bytesValues.ToArray());
                        response = this.commManager.ReadParameterCompleteAccess(EcatSetMeasurementData);
                    }
                    catch
                    {
                        result = false;
                    }

                    if ((response != null) && (response.Length > 0) && (response[response.Length - 1] != 0))
                    {
                        // error in some channel
                        result = false;
                    }
                }
                else
                {
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Property change handler function
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">Property which was changed</param>
        private void OnTracePlotPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var trace = sender as ICATracePlot;
            if (e == null || string.IsNullOrEmpty(e.PropertyName) || trace == null)
            {
                return;
            }

            // Validation is skipped while executeBitValidation is false. SaveToReference copies
            // signal values that would otherwise trigger pairing changes and dialogs.
            if (e.PropertyName == "SignalValue" && this.executeBitValidation)
            {
                if (!trace.IsHistory)
                {
                    this.Check32BitTraces(trace, this.CurrentTraceCapture);
                    this.CheckOutputSignals(trace, this.CurrentTraceCapture);
                }
                else
                {
                    var history = this.TraceCaptureCollection[0];
                    this.Check32BitTraces(trace, history);
                    this.CheckOutputSignals(trace, history);                    
                }
            }
        }

        /// <summary>
        /// Validate and fix the 32bit traces
        /// </summary>
        /// <param name="trace">The current trace</param>
        /// <param name="history">The history trace</param>
        private void Check32BitTraces(ICATracePlot trace, ICATraceCapture history)
        {
            bool canBeFixed;
            bool isValid = this.Validate32Bit(trace, history, out canBeFixed);

            // The change is rolled back to the parameter's previous value only when it is invalid
            // and cannot be fixed. In every other case the pairing is adjusted automatically.
            if (!isValid && !canBeFixed)
            {
                trace.SignalValue = ((IScriptParameter)((TracePlotDataTrace)trace).MonitoredParameter).OldValue;
                this.Device.Messages.Show(DeviceFactory.Instance.CurrentApplication.ToString(),
                    Resources.Core_DataTrace32BitError,
                    CAMessageBoxButtons.OK,
                    CAMessageBoxIcon.None);
            }
            else
            {
                this.Fix32BitTraces(trace, history);
            }
        }

        /// <summary>
        /// Function to upload Waveform
        /// </summary>
        /// <returns>True if the requested command was successful otherwise false</returns>
        private bool UploadWaveform()
        {
            bool result = true;
            if (!this.IsCancellationPending())
            {
                result = false;
                this.TaskMonitor.BeginTask(Resources.Core_DataTraceUploading, TotalTraceProgressTime);

                // Clear the samples of a previous upload.
                this.receivedSamples = new List<List<long>>();

                // Four traces corresponding to CH1-CH4 channels (column).
                for (byte traceChannel = 0; traceChannel < NumberOfTraces; traceChannel++)
                {
                    // Each trace is read in 16 blocks.
                    for (byte blockIndex = 0; blockIndex < NumberOfBlocks; blockIndex++)
                    {
                        // In this method result is inverted. true means aborted, and the method
                        // returns !result.
                        if (this.IsCancellationPending())
                        {
                            result = true;
                            break;
                        }

                        byte[] bytesValues = this.ReadDivisionDataWaveFormGraph(traceChannel, blockIndex);
                        if (bytesValues != null && bytesValues.Length > 0)
                        {
                            // Progress bar status
                            this.ReportWorkProgress((traceChannel * NumberOfBlocks) + blockIndex);
                            this.ProcessWaveformResponse(bytesValues, traceChannel);
                        }
                        else
                        {
                            result = true;
                            break;
                        }
                    }
                }
            }

            return !result;
        }

        /// <summary>
        /// Function used to Command start
        /// </summary>
        /// <returns>True if the requested command was successful otherwise false</returns>
        private bool WaveFormGraphStart()
        {
            bool result = false;
            if (!this.IsCancellationPending())
            {
                var paramSampling = this.Device.ParameterManager.FindParametersByRole("DTRACEG_SAMPLING").FirstOrDefault();
                var paramTrgPos = this.Device.ParameterManager.FindParametersByRole("DTRACEG_TRGPOS").FirstOrDefault();
                var paramTrgMulti = this.Device.ParameterManager.FindParametersByRole("DTRACEG_TRGMULTI").FirstOrDefault();
                var paramTrgSet = this.Device.ParameterManager.FindParametersByRole("DTRACEG_TRGSET").FirstOrDefault();
                var paramTrgFilter = this.Device.ParameterManager.FindParametersByRole("DTRACEG_TRGFILTER").FirstOrDefault();
                var paramTrgLevel = this.Device.ParameterManager.FindParametersByRole("DTRACEG_TRGLEVEL").FirstOrDefault();
                var paramTrgLevelio = this.Device.ParameterManager.FindParametersByRole("DTRACEG_TRGLEVELIO").FirstOrDefault();
                var paramTrgSlope = this.Device.ParameterManager.FindParametersByRole("DTRACEG_TRGSLOPE").FirstOrDefault();
                var paramTrgSet2 = this.Device.ParameterManager.FindParametersByRole("DTRACEG_TRGSET2").FirstOrDefault();
                var paramTrgFilter2 = this.Device.ParameterManager.FindParametersByRole("DTRACEG_TRGFILTER2").FirstOrDefault();
                var paramTrgLevel2 = this.Device.ParameterManager.FindParametersByRole("DTRACEG_TRGLEVEL2").FirstOrDefault();
                var paramTrgLevelio2 = this.Device.ParameterManager.FindParametersByRole("DTRACEG_TRGLEVELIO2").FirstOrDefault();
                var paramTrgSlope2 = this.Device.ParameterManager.FindParametersByRole("DTRACEG_TRGSLOPE2").FirstOrDefault();

                if (paramSampling != null
                    && paramTrgPos != null
                    && paramTrgMulti != null
                    && paramTrgSet != null
                    && paramTrgFilter != null
                    && paramTrgLevel != null
                    && paramTrgLevelio != null
                    && paramTrgSlope != null
                    && paramTrgSet2 != null
                    && paramTrgFilter2 != null
                    && paramTrgLevel2 != null
                    && paramTrgLevelio2 != null
                    && paramTrgSlope2 != null)
                {
                    result = true;
                    List<byte> bytesValues = new List<byte>();
                    bytesValues.Add((byte)0);
                    bytesValues.AddRange(CoreConstants.ConvertWordToBytes((short)paramSampling.CurrentValue, false));
                    bytesValues.Add((byte)paramTrgPos.CurrentValue);
                    bytesValues.Add((byte)paramTrgMulti.CurrentValue);
                    bytesValues.Add((byte)paramTrgSet.CurrentValue);
                    bytesValues.Add((byte)paramTrgFilter.CurrentValue);

                    // Trigger sources below 60 are analog. Their level is converted to servo
                    // units, for example a torque level of 10 becomes 200. Sources of 60 and above
                    // send the I/O level unchanged.
                    if (paramTrgSet.CurrentValue < (int)60)
                    {
                        var level = this.ConvertValue(paramTrgSet.CurrentValue, paramTrgLevel.CurrentValue, true);
                        bytesValues.AddRange(CoreConstants.ConvertDoubleWordToBytes((int)level, false));
                    }
                    else
                    {
                        bytesValues.AddRange(CoreConstants.ConvertDoubleWordToBytes((int)paramTrgLevelio.CurrentValue, false));
                    }

                    bytesValues.Add((byte)paramTrgSlope.CurrentValue);
                    bytesValues.Add(0);
                    bytesValues.Add((byte)paramTrgSet2.CurrentValue);
                    bytesValues.Add((byte)paramTrgFilter2.CurrentValue);
                    if (paramTrgSet2.CurrentValue < (int)60)
                    {
                        var level = this.ConvertValue(paramTrgSet2.CurrentValue, paramTrgLevel2.CurrentValue, true);
                        bytesValues.AddRange(CoreConstants.ConvertDoubleWordToBytes((int)level, false));
                    }
                    else
                    {
                        bytesValues.AddRange(CoreConstants.ConvertDoubleWordToBytes((int)paramTrgLevelio2.CurrentValue, false));
                    }

                    bytesValues.Add((byte)paramTrgSlope2.CurrentValue);
                    bytesValues.Add(0);
                    bytesValues.Add(0);
                    bytesValues.Reverse();

                    byte[] response = null;

                    try
                    {
                        this.commManager.WriteParameterCompleteAccess(DataTraceManagerServoG5.EcatWaveFormGraphStart, bytesValues.ToArray());
                        response = this.commManager.ReadParameterCompleteAccess(DataTraceManagerServoG5.EcatWaveFormGraphStart);
                    }
                    catch
                    {
                        result = false;
                    }

                    if ((response != null) && (response.Length > 0) && (response[response.Length - 1] != 0))
                    {
                        // error in some channel
                        result = false;
                    }
                }
            }

            return result;
        }
    }
}
