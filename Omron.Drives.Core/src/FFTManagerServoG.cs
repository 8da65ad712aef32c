/*
 * Runs a frequency-response measurement on a servo drive and turns it into gain and phase traces.
 * The constructor sorts the drive's FFT parameters and builds the traces. StartTrace runs
 * TraceFunction on a BackgroundWorker: it sends a white-noise impress command, then reads the
 * sampled data block by block into receivedSamples. ProcessData splits each 16-bit sample into an
 * input level (bit 0) and an output value, takes real FFTs of both, and fills the traces with gain
 * in dB, unwrapped phase in degrees and a frequency axis. StopTrace requests cancellation, which
 * the worker polls through IsCancellationPending. ProcessCompleted maps the worker outcome to
 * OnProcessCompleted or OnProcessCancel.
 */
namespace Omron.Drives.Core
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;
    using System.Text;
    using NationalInstruments.Analysis.Dsp;
    using Omron.Common.DataModel;
    using Omron.Common.Resources;
    using Omron.Drives.BaseClasses;
    using Omron.Drives.Comm;

    #endregion

    /// <summary>
    /// Subclasses can change where sample data starts in each transfer response by overriding
    /// GetStartIndexReadData.
    /// </summary>
    public class FFTManagerServoG :
        TraceManagerBase
    {
        #region Fields

        /// <summary>
        /// Bit positions in the status byte returned by the white-noise impress command, tested by
        /// IsWhiteNoiseImpressError.
        /// </summary>
        private const int MemoryErrorBit = 3;
        private const int ServoOffErrorBit = 2;
        private const int ExcessiveDataErrorBit = 1;
        private const int SamplingErrorBit = 0;
        /// <summary>
        /// Bit 7 gates both status bytes: when it is clear, neither IsWhiteNoiseImpressError nor
        /// IsTransferFftError looks at any other bit.
        /// </summary>
        private const int GeneralErrorBit = 7;
        /// <summary>
        /// Bit positions in the last byte of a transfer-data response, tested by
        /// IsTransferFftError; numbers 0 to 2 mean different things here than in the impress byte.
        /// </summary>
        private const int TorqueErrorBit = 2;
        private const int ServoAlarmBit = 1;
        private const int SamplingInProcessBit = 0;

        // IOA-2322 - Support FFT/whitenoise trace function for G5-NEX/L
        private const int EcatTransferDataRead = 0x420A0101;
        /// <summary>
        /// Complete-access object addresses passed to the comm manager: the impress object is
        /// written and then read back, while transfer data is only read.
        /// </summary>
        private const int EcatWhiteNoiseImpress = 0x43040101;
        /// <summary>
        /// Filled once by InitParameterArray and keyed by parameter Index; Add throws if two
        /// matching parameters share an Index.
        /// </summary>
        private readonly IDictionary<string, ICAParameter> controlParameters = new Dictionary<string, ICAParameter>();
        /// <summary>
        /// Parameters with the FFTMON role; InitTraces creates one TracePlotFFT for each entry.
        /// </summary>
        private readonly IDictionary<string, ICAParameter> tracesSet = new Dictionary<string, ICAParameter>();

        // IOA-2281 - Change to use workers (FFT)
        private readonly ICommManager commManager;
        /// <summary>
        /// Block count for UploadData, taken from the Maximum of the FFT_READ_DATABL parameter; it
        /// stays 0 when that parameter is absent, in which case no block is read.
        /// </summary>
        private int numberOfBlocks;
        /// <summary>
        /// Read once at construction; it sizes the input and output arrays, and, halved, the gain,
        /// phase and frequency arrays.
        /// </summary>
        private int samplingDataSets;

        // IOA-2281 - Change to use workers (FFT)
        private BackgroundWorker traceWorker;
        /// <summary>
        /// Kept so IsCancellationPending can set Cancel on the DoWork event that is running.
        /// </summary>
        private DoWorkEventArgs workEvents;
        /// <summary>
        /// Raw 16-bit words from all blocks, appended by ProcessFftResponse; UploadData replaces it
        /// with an empty list before each upload.
        /// </summary>
        private IList<long> receivedSamples = new List<long>();

        #endregion

        #region Constructors and Destructor

        // Get the device from constructor
        public FFTManagerServoG(ICoreDevice device)
            : base(device as ICADevice)
        {
            // It should be FFT always. Anyway the implementation is agnostic
            TraceType = TraceFunctionType.FFT;
            // The base receives the device cast to ICADevice, while the comm manager comes from
            // the ICoreDevice passed in.
            commManager = device.CommManager;
            // InitParameterArray must run before InitTraces, which iterates tracesSet and copies
            // samplingDataSets into each trace.
            InitParameterArray();
            InitTraces();

            State = StateType.WaitingStart;
            SaveDriveParametersAfterProcess = true;
        }

        #endregion

        /// <summary>
        /// Decides whether transfer errors use force wording rather than torque wording, by
        /// comparing the firmware family code with two codes.
        /// </summary>
        private static bool IsG5Linear(ICADevice device)
        {
            if (device == null)
            {
                throw new ArgumentNullException("device", "device cannot be null.");
            }

            return device.Connection.Firmware.Model.Family.Code == "R88D-KN-L" || device.Connection.Firmware.Model.Family.Code == "R88D-KT-L";
        }

        #region Methods

        /// <summary>
        /// Copies the current capture into the reference capture at TraceCaptureCollection[0]: it
        /// clears that capture, adds clones of the current parameters, then copies points and style
        /// from each current trace into the reference traces whose role pairs with it (FFT_GAIN
        /// with FFT_GAINREF, FFT_PHASE with FFT_PHASEREF).
        /// </summary>
        public override void SaveToReference()
        {
            ICATraceCapture traceCapture1 = TraceCaptureCollection[0];

            ClearTraceCapture(false, traceCapture1);

            // Cloning keeps the reference values fixed when the live parameters change later; Int
            // parameters come back read-only.
            Collection<ICAParameter> parametersCaptured = CloneParameters(CurrentTraceCapture.Parameters);

            // add self tuning parameters to current trace capture
            foreach (var parameter in parametersCaptured)
            {
                traceCapture1.Parameters.Add(parameter);
            }

            // Every trace in both captures must be a TracePlotFFT, because the foreach cast throws
            // on any other type.
            foreach (TracePlotFFT trace in CurrentTraceCapture.Traces)
            {
                foreach (TracePlotFFT traceRef in TraceCaptureCollection[0].Traces)
                {
                    if ((trace.MonitoredParameter.Roles.Contains("FFT_GAIN") && traceRef.MonitoredParameter.Roles.Contains("FFT_GAINREF")) ||
                        (trace.MonitoredParameter.Roles.Contains("FFT_PHASE") && traceRef.MonitoredParameter.Roles.Contains("FFT_PHASEREF")))
                    {
                        traceRef.CopyPointsFrom(trace);
                        traceRef.Style.CopySettingsFrom(trace.Style);
                    }
                }
            }
        }

        /// <summary>
        /// A new worker is created on every start, with all handlers attached before
        /// RunWorkerAsync. TraceFunction runs on a pool thread, and the progress and completion
        /// handlers are raised through the synchronization context captured at start.
        /// </summary>
        public override void StartTrace()
        {
            base.StartTrace();

            traceWorker = new BackgroundWorker
                              {
                                  WorkerReportsProgress = true,
                                  WorkerSupportsCancellation = true
                              };

            traceWorker.DoWork += ProcessWork;
            traceWorker.RunWorkerCompleted += ProcessCompleted;
            traceWorker.ProgressChanged += ProcessProgressChanged;

            // Start Fft process in the background
            traceWorker.RunWorkerAsync();
        }

        /// <summary>
        /// This only requests cancellation; the worker notices it at the next IsCancellationPending
        /// check, so a block transfer already in progress still finishes.
        /// </summary>
        public override void StopTrace()
        {
            if (traceWorker != null)
            {
                traceWorker.CancelAsync();
            }

            base.StopTrace();
        }

        /// <summary>
        /// Besides answering, this sets Cancel on the stored DoWork event, so the completion
        /// reports Cancelled and ProcessCompleted calls OnProcessCancel.
        /// </summary>
        internal bool IsCancellationPending()
        {
            bool isCancellationPending = false;
            if (traceWorker != null && traceWorker.CancellationPending)
            {
                isCancellationPending = true;
                if (workEvents != null)
                {
                    workEvents.Cancel = true;
                }
            }

            return isCancellationPending;
        }

        /// <summary>
        /// Before StartTrace the worker is null and the report is dropped; StartTrace enables
        /// WorkerReportsProgress, which ReportProgress requires.
        /// </summary>
        internal void ReportWorkProgress(int workProgress)
        {
            if (traceWorker != null)
            {
                traceWorker.ReportProgress(workProgress);
            }
        }

        /// <summary>
        /// Runs on the worker thread. The trace switches to Running and starts a monitor task sized
        /// by numberOfBlocks only after the impress succeeds, and upload is attempted only then;
        /// the boolean becomes the worker Result.
        /// </summary>
        internal bool TraceFunction()
        {
            ReportWorkProgress(0);

            // IOA-2322 - Support FFT/whitenoise trace function for G5-NEX/L
            bool result = this.WhiteNoiseImpress();
            if (result)
            {
                this.State = StateType.Running;
                TaskMonitor.BeginTask(Resources.Core_DataTraceRecording, this.numberOfBlocks);
            }

            // IOA-2322 - Support FFT/whitenoise trace function for G5-NEX/L
            if (result)
            {
                result = this.UploadData();
            }

            return result;
        }

        // IOA-2322 - Support FFT/whitenoise trace function for G5-NEX/L
        protected virtual int GetStartIndexReadData(byte[] bytes)
        {
            int index = 0;
            if (bytes != null && bytes.Length > 0)
            {
                // The first byte is taken as a count. For example, 10 bytes with bytes[0] = 5 give
                // index 6, so samples are read from the pair at offsets 6 and 7 onward.
                index = bytes.Length - bytes[0] + 1;
            }

            return index;
        }

        protected override void OnParameterValueChanged(ICollection<ICAParameter> parameters)
        {
            // Only a change of FFT_SMOOTHING matters, and one reapply covers every trace, so the
            // loop stops at the first match.
            foreach (ICAParameter parameter in parameters)
            {
                if (parameter.Index == "FFT_SMOOTHING")
                {
                    ReapplySmoothing();
                    break;
                }
            }
        }

        protected override bool ProcessData()
        {
            // TryGetValue leaves each variable null when its key is missing; the check below then
            // makes ProcessData return false and leaves the traces untouched.
            ICAParameter parameterSmoothing;
            Device.Parameters.TryGetValue("FFT_SMOOTHING", out parameterSmoothing);

            ICAParameter pInputAmplitude;
            Device.Parameters.TryGetValue("FFT_AMPLITUDE", out pInputAmplitude);

            ICAParameter pInputOffset;
            Device.Parameters.TryGetValue("FFT_OFFSET", out pInputOffset);

            ICAParameter pSamplingRate;
            Device.Parameters.TryGetValue("FFT_SAMPLINGRATE", out pSamplingRate);

            ICAParameter pCycleFft;
            Device.Parameters.TryGetValue("CYCLECFFT", out pCycleFft);

            bool result = false;
            if (receivedSamples != null &&
                parameterSmoothing != null &&
                pInputAmplitude != null &&
                pInputOffset != null &&
                pSamplingRate != null &&
                pCycleFft != null)
            {
                // The current capture is cleared before new data is written into its traces.
                ClearTraceCapture(false, CurrentTraceCapture);

                double[] inputData;
                double[] outputData;

                GetInputOutputData(pInputAmplitude, pInputOffset, out inputData, out outputData);

                // GenerateGain and GeneratePhase use only the first samplingDataSets / 2 bins and
                // return all-zero arrays if either spectrum is shorter.
                NationalInstruments.ComplexDouble[] inputFft = Transforms.RealFft(inputData);
                NationalInstruments.ComplexDouble[] outputFft = Transforms.RealFft(outputData);

                double[] gain = GenerateGain(inputFft, outputFft);
                double[] phase = GeneratePhase(inputFft, outputFft);
                double[] frequency = GenerateFrequency(pSamplingRate, pCycleFft);

                foreach (TracePlotFFT trace in
                    CurrentTraceCapture.Traces)
                {
                    // FFTMON1 receives the gain and FFTMON2 the phase; any other trace still gets
                    // the frequency axis and smoothing.
                    if (trace.MonitoredParameter.Index == "FFTMON1")
                    {
                        trace.OriginalData = gain;
                    }

                    if (trace.MonitoredParameter.Index == "FFTMON2")
                    {
                        trace.OriginalData = phase;
                    }

                    trace.FrequencyData = frequency;

                    // The cast to int truncates any fractional smoothing value.
                    trace.ApplySmoothing((int)parameterSmoothing.CurrentValue);
                }

                result = true;
            }

            return result;
        }

        protected override Collection<ICAParameter> CloneParameters(ICollection<ICAParameter> parametersToClone)
        {
            Collection<ICAParameter> clonedParams = new Collection<ICAParameter>();

            foreach (ICAParameter parameter in
                parametersToClone)
            {
                Parameter clonedParam, p = parameter as Parameter;
                if (p != null)
                {
                    clonedParam = p.Clone();

                    if (clonedParam.Type == ParameterType.Int)
                    {
                        clonedParam.ParameterDataManager.ReadOnly = true;
                    }

                    clonedParams.Add(clonedParam);
                }
            }

            return clonedParams;
        }

        /// <summary>
        /// Treats the word as 16-bit two's complement and drops bit 0, which carries the input
        /// level. For example, 0x0007 gives 7 &gt;&gt; 1 = 3, and 0xFFFC gives magnitude 4, then -4
        /// &gt;&gt; 1 = -2. The arithmetic shift rounds odd negatives down, so -3 gives -2.
        /// </summary>
        private static long GetSampleOutputValue(long sample)
        {
            long sampleOutputValue = sample;
            if ((sample & 0x8000) != 0)
            {
                sample = (~sample + 1) & 0x7FFF;
                sampleOutputValue = sample;
                sampleOutputValue *= -1;
            }

            sampleOutputValue = sampleOutputValue >> 1;

            return sampleOutputValue;
        }

        /// <summary>
        /// Bit 0 picks the input level: 1 gives offset + amplitude and 0 gives offset - amplitude.
        /// For example, amplitude 100 and offset 10 give 110 or -90.
        /// </summary>
        private static double GetSampleInputValue(ICAParameter inputAmplitude, ICAParameter inputOffset, long sample)
        {
            double sampleConvertedInput = sample & 1;
            sampleConvertedInput = ((2 * sampleConvertedInput) - 1) * inputAmplitude.CurrentValue +
                                   inputOffset.CurrentValue;
            return sampleConvertedInput;
        }

        private void GetInputOutputData(
            ICAParameter inputAmplitude, ICAParameter inputOffset, out double[] inputData, out double[] outputData)
        {
            inputData = new double[samplingDataSets];
            outputData = new double[samplingDataSets];

            // receivedSamples.Count must not exceed samplingDataSets, since the arrays are not
            // resized; slots past the received count stay 0.
            for (int i = 0; i < receivedSamples.Count; i++)
            {
                long sample = receivedSamples[i];
                inputData[i] = GetSampleInputValue(inputAmplitude, inputOffset, sample);

                outputData[i] = GetSampleOutputValue(sample);
            }
        }

        private double[] GenerateFrequency(ICAParameter samplingRate, ICAParameter cycleFft)
        {
            double[] frequencies = new double[samplingDataSets / 2];

            // cycles is the product of CYCLECFFT and (FFT_SAMPLINGRATE + 1), scaled by 10^-6. For
            // example, 125, rate 0 and 2048 samples give cycles 1.25e-4, so bin 1 sits at 1 /
            // (1.25e-4 × 2048) = 3.90625.
            double cycles = cycleFft.CurrentValue * (samplingRate.CurrentValue + 1) * Math.Pow(10, -6);

            for (int i = 0; i < samplingDataSets / 2; i++)
            {
                frequencies[i] = i / (cycles * samplingDataSets);
            }

            return frequencies;
        }

        /// <summary>
        /// The value passed on is the block index from UploadData, not a percentage.
        /// </summary>
        private void ProcessProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e != null)
            {
                TaskMonitor.Worked(e.ProgressPercentage);
            }
        }

        /// <summary>
        /// State becomes Completed in every case. Error and Cancelled are checked first because
        /// reading Result throws in either case. Only a Result that parses as true calls
        /// OnProcessCompleted; false or unparsable results call OnProcessCancel, and a null Result
        /// calls neither.
        /// </summary>
        private void ProcessCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            State = StateType.Completed;

            if (e.Error != null)
            {
                OnProcessCancel();
            }
            else if (e.Cancelled)
            {
                OnProcessCancel();
            }
            else if (e.Result != null)
            {
                bool internalResult;

                if (bool.TryParse(e.Result.ToString(), out internalResult))
                {
                    if (internalResult)
                    {
                        OnProcessCompleted();
                    }
                    else
                    {
                        OnProcessCancel();
                    }
                }
                else
                {
                    OnProcessCancel();
                }
            }
        }

        /// <summary>
        /// The event is stored before TraceFunction runs so that cancellation can mark it; an
        /// exception from TraceFunction reaches ProcessCompleted as e.Error.
        /// </summary>
        private void ProcessWork(object sender, DoWorkEventArgs e)
        {
            workEvents = e;
            e.Result = TraceFunction();
        }

        /// <summary>
        /// For each bin, the magnitude divided by N is converted to dB (20·log10), and the gain is
        /// output dB minus input dB; a zero magnitude counts as 0 dB instead of negative infinity.
        /// For example, input 0.1 (-20 dB) and output 1 (0 dB) give a gain of 20 dB.
        /// </summary>
        private double[] GenerateGain(
            NationalInstruments.ComplexDouble[] inputData, NationalInstruments.ComplexDouble[] outputData)
        {
            int samples = samplingDataSets / 2;
            double[] gainData = new double[samples];

            if (inputData == null ||
                outputData == null ||
                inputData.Length < samples ||
                outputData.Length < samples)
            {
                return gainData;
            }

            for (int i = 0; i < samples; i++)
            {
                double inputAbsoluteValue = Math.Sqrt(
                    Math.Pow(inputData[i].Real, 2) + Math.Pow(inputData[i].Imaginary, 2)) / samplingDataSets;
                inputAbsoluteValue = inputAbsoluteValue > 0 ? Math.Log10(inputAbsoluteValue) * 20 : 0;

                double outputAbsoluteValue = Math.Sqrt(
                    Math.Pow(outputData[i].Real, 2) + Math.Pow(outputData[i].Imaginary, 2)) / samplingDataSets;
                outputAbsoluteValue = outputAbsoluteValue > 0 ? Math.Log10(outputAbsoluteValue) * 20 : 0;

                gainData[i] = outputAbsoluteValue - inputAbsoluteValue;
            }

            // 2279 - There is no two frequency points
            // IOA-2281 - Change to use workers (FFT)
            if (gainData.Length > 1)
            {
                // Bin 0, the DC term, is replaced by the value of bin 1.
                gainData[0] = gainData[1];
            }

            return gainData;
        }

        /// <summary>
        /// Each bin is the output angle minus the input angle in degrees, so a raw value can lie
        /// anywhere between -360 and 360 before unwrapping.
        /// </summary>
        private double[] GeneratePhase(
            NationalInstruments.ComplexDouble[] inputData, NationalInstruments.ComplexDouble[] outputData)
        {
            int samples = samplingDataSets / 2;
            double[] phaseData = new double[samples];
            if (inputData == null ||
                outputData == null ||
                inputData.Length < samples ||
                outputData.Length < samples)
            {
                return phaseData;
            }

            for (int i = 0; i < samples; i++)
            {
                double inputAngle = Math.Atan2(inputData[i].Imaginary, inputData[i].Real);
                inputAngle = inputAngle * 180 / Math.PI;

                double outputAngle = Math.Atan2(outputData[i].Imaginary, outputData[i].Real);
                outputAngle = outputAngle * 180 / Math.PI;

                phaseData[i] = outputAngle - inputAngle;
            }

            // Solve 360 wrap
            bool sumNeeded = true;
            double filteredAngle = 0;
            // Bin 0 is forced to 0 and serves as the start of the unwrap.
            phaseData[0] = 0;
            // Each point is shifted by 360 until it lies within ±180 of filteredAngle, a running
            // average that moves 5% toward each accepted point. For example, with filteredAngle
            // -170 and a point of 175, the difference is 345, so the point becomes -185; the
            // difference is then -15, so it is accepted and filteredAngle becomes -170.75.
            for (int i = 1; i < samples; i++)
            {
                while (sumNeeded)
                {
                    double angleDifference = phaseData[i] - filteredAngle;
                    if (angleDifference > 180)
                    {
                        phaseData[i] -= 360;
                    }
                    else if (angleDifference < -180)
                    {
                        phaseData[i] += 360;
                    }
                    else
                    {
                        sumNeeded = false;
                    }
                }

                sumNeeded = true;
                filteredAngle = (0.95 * filteredAngle) + (0.05 * phaseData[i]);
            }

            return phaseData;
        }

        /// <summary>
        /// FFTMON parameters go to tracesSet, and DTRACE_CONVERT_RULES or FFTCTRL parameters go to
        /// controlParameters; a parameter with both kinds of role is added to both.
        /// </summary>
        private void InitParameterArray()
        {
            foreach (ICAParameter parameter in
                Device.Parameters.Values)
            {
                if (parameter.Roles.Contains("FFTMON"))
                {
                    tracesSet.Add(parameter.Index, parameter);
                }

                if (parameter.Roles.Contains("DTRACE_CONVERT_RULES") || parameter.Roles.Contains("FFTCTRL"))
                {
                    controlParameters.Add(parameter.Index, parameter);
                }
            }

            var pSamplingDataSets = Device.ParameterManager.FindParametersByRole("FFT_SAMPLINGDATASETS").FirstOrDefault();
            if (pSamplingDataSets != null)
            {
                // Read only here, so later changes to FFT_SAMPLINGDATASETS do not resize the
                // arrays, even though WhiteNoiseImpress sends the current value to the drive.
                samplingDataSets = (int)pSamplingDataSets.CurrentValue;
            }

            var readDataBlock = Device.ParameterManager.FindParametersByRole("FFT_READ_DATABL").FirstOrDefault();
            if (readDataBlock != null)
            {
                // The block count uses the parameter's Maximum, not its current value.
                numberOfBlocks = (int)readDataBlock.Maximum;
            }
        }

        /// <summary>
        /// ISREF traces go to the reference capture as history, and all others go to the current
        /// capture. Each trace gets the Pn201 and FFT_EXTEND_FREC parameters (null when absent).
        /// FFTMON1 is selected on the left axis and FFTMON2 on the right.
        /// </summary>
        private void InitTraces()
        {
            ClearTraceCapture(false, CurrentTraceCapture);

            // 2274 - Read the equivalent frequency function settings
            ICAParameter pEf;
            Device.Parameters.TryGetValue("FFT_EXTEND_FREC", out pEf);

            ICAParameter pNotchValue;
            Device.Parameters.TryGetValue("Pn201", out pNotchValue);

            foreach (ICAParameter parameter in tracesSet.Values)
            {
                ICAParameter p = parameter;
                TracePlotFFT tempTrace = new TracePlotFFT(p);
                if (p.Roles.Contains("ISREF"))
                {
                    tempTrace.IsHistory = true;
                    TraceCaptureCollection[0].Traces.Add(tempTrace);
                }
                else
                {
                    CurrentTraceCapture.Traces.Add(tempTrace);
                }

                tempTrace.NotchFilter = pNotchValue;
                tempTrace.ExtendedFrequency = pEf;
                tempTrace.SamplingDataSets = samplingDataSets;
                tempTrace.Style.IsReadOnly = false;
                // History traces start unselected, and current traces start selected.
                tempTrace.Style.IsSelected = !tempTrace.IsHistory;
                tempTrace.Style.IsSelectedRight = tempTrace.MonitoredParameter.Index == "FFTMON2";
                tempTrace.Style.IsSelectedLeft = tempTrace.MonitoredParameter.Index == "FFTMON1";
            }

            // Sorting runs after all traces are added, so their order does not depend on
            // dictionary order.
            CurrentTraceCapture.Traces.Sort();
            TraceCaptureCollection[0].Traces.Sort();
        }

        // IOA-2322 - Support FFT/whitenoise trace function for G5-NEX/L
        private CommandResult IsTransferFftError(byte error)
        {
            // When bit 7 is clear the result is Ok. When it is set the result is Error, or Retry
            // if the sampling-in-process bit is also set; the torque and alarm bits only add
            // message lines. For example, 0x81 gives Retry with no message, and 0x84 gives Error
            // with a torque line (a force line on a linear model).
            CommandResult result = CommandResult.Ok;

            if (CoreConstants.IsBitActive(error, GeneralErrorBit))
            {
                result = CommandResult.Error;
                StringBuilder sb = new StringBuilder();
                if (CoreConstants.IsBitActive(error, TorqueErrorBit))
                {
                    if (IsG5Linear(Device))
                    {
                        sb.AppendLine(" - " + Resources.Core_FFTErrorForce);
                    }
                    else
                    {
                        sb.AppendLine(" - " + Resources.Core_FFTErrorTorque);
                    }
                }

                if (CoreConstants.IsBitActive(error, ServoAlarmBit))
                {
                    sb.AppendLine(" - " + Resources.Core_FFTErrorServoAlarm);
                }

                if (CoreConstants.IsBitActive(error, SamplingInProcessBit))
                {
                    result = CommandResult.Retry;
                }

                // A message appears only when at least one line was added, so a plain Retry stays
                // silent.
                if (!string.IsNullOrEmpty(sb.ToString()))
                {
                    string message = string.Format(
                        CultureInfo.CurrentCulture, Resources.Core_FFTErrorTransferData, sb);
                    ShowMessage(message);
                    if (Logger != null)
                    {
                        Logger.LogInfo(DeviceFactory.Instance.CurrentApplication.ToString(), message);
                    }
                }
            }

            return result;
        }

        // IOA-2322 - Support FFT/whitenoise trace function for G5-NEX/L
        private bool IsWhiteNoiseImpressError(byte errorByte)
        {
            // Returns true whenever bit 7 is set, even when no detail bit is set and no message is
            // shown. For example, 0x88 gives true with a memory line, 0x80 gives true silently,
            // and 0x0F gives false.
            bool isError = false;
            if (CoreConstants.IsBitActive(errorByte, GeneralErrorBit))
            {
                StringBuilder sb = new StringBuilder();
                if (CoreConstants.IsBitActive(errorByte, MemoryErrorBit))
                {
                    sb.AppendLine(" - " + Resources.Core_FFTErrorMemory);
                }

                if (CoreConstants.IsBitActive(errorByte, ServoOffErrorBit))
                {
                    sb.AppendLine(" - " + Resources.Core_FFTErrorServoOff);
                }

                if (CoreConstants.IsBitActive(errorByte, ExcessiveDataErrorBit))
                {
                    sb.AppendLine(" - " + Resources.Core_FFTErrorExcessiveData);
                }

                if (CoreConstants.IsBitActive(errorByte, SamplingErrorBit))
                {
                    sb.AppendLine(" - " + Resources.Core_FFTErrorSampling);
                }

                if (!string.IsNullOrEmpty(sb.ToString()))
                {
                    string message = string.Format(
                        CultureInfo.CurrentCulture, Resources.Core_FFTErrorWhiteNoise, sb);
                    ShowMessage(message);
                    if (Logger != null)
                    {
                        Logger.LogInfo(DeviceFactory.Instance.CurrentApplication.ToString(), message);
                    }
                }

                isError = true;
            }

            return isError;
        }

        private void ProcessFftResponse(byte[] bytes)
        {
            if (bytes == null || bytes.Length <= 0)
            {
                return;
            }

            if (receivedSamples == null)
            {
                receivedSamples = new List<long>();
            }

            // IOA-2322 - Support FFT/whitenoise trace function for G5-NEX/L
            int index = this.GetStartIndexReadData(bytes);
            // Bytes are taken in pairs from the start index, with bytes[i] as the low byte and
            // bytes[i + 1] as the high byte, so 0x34 followed by 0x12 yields 0x1234. The bound
            // keeps i + 1 in range, so an unpaired trailing byte is skipped.
            for (int i = index; i < bytes.Length - 1; i += 2)
            {
                byte msb = bytes[i];
                byte lsb = bytes[i + 1];
                long sample = lsb;
                sample <<= 8;
                sample |= msb;

                receivedSamples.Add(sample);
            }
        }

        private void ReapplySmoothing()
        {
            ICAParameter pSmoothing;
            // Applies the smoothing to the current capture and then to every capture in the
            // collection; nothing happens if FFT_SMOOTHING is missing.
            if (Device.Parameters.TryGetValue("FFT_SMOOTHING", out pSmoothing))
            {
                foreach (TracePlotFFT trace in
                    CurrentTraceCapture.Traces)
                {
                    trace.ApplySmoothing((int)pSmoothing.CurrentValue);
                }

                foreach (ICATraceCapture traceCapture in
                    TraceCaptureCollection)
                {
                    foreach (TracePlotFFT trace in
                        traceCapture.Traces)
                    {
                        trace.ApplySmoothing((int)pSmoothing.CurrentValue);
                    }
                }
            }
        }

        // IOA-2322 - Support FFT/whitenoise trace function for G5-NEX/L
        private byte[] SendTransferFftDataCommand(int currentBlockNumber)
        {
            // Writes the block number to the FFT_TRANSFER_BLOCK parameter, then reads the transfer
            // object. The result is null if that parameter is missing or if either call throws,
            // and TransferFftData treats null as an error.
            byte[] bytes = null;
            ICAParameter blockParameter = Device.ParameterManager.FindParametersByRole("FFT_TRANSFER_BLOCK").FirstOrDefault();

            if (blockParameter != null)
            {
                blockParameter.CurrentValue = currentBlockNumber;

                // IOA-2365 - Retry to send transfer FFT command
                try
                {
                    commManager.WriteParameter(blockParameter as Parameter);
                    bytes = commManager.ReadParameterCompleteAccess(EcatTransferDataRead);
                }
                catch
                {
                }
            }

            return bytes;
        }

        private void ShowMessage(object text)
        {
            // Shows an information box with an OK button, but only when the device has a message
            // service.
            if (this.Device.Messages != null)
            {
                this.Device.Messages
                    .Show(DeviceFactory.Instance.CurrentApplication.ToString(), text.ToString(), CAMessageBoxButtons.OK, CAMessageBoxIcon.Information);
            }
        }

        // IOA-2322 - Support FFT/whitenoise trace function for G5-NEX/L
        private byte[] TransferFftData(int currentBlockNumber)
        {
            // Sends the same block again for as long as the drive reports Retry, and stops on Ok,
            // on Error, or on a null or empty response. It returns null on error; otherwise it
            // returns the response, whose last byte is the status.
            bool finishWithError = false;
            bool needRetry = true;
            byte[] bytes = new byte[0];
            while (!finishWithError && needRetry != false)
            {
                bytes = this.SendTransferFftDataCommand(currentBlockNumber);
                if (bytes != null && bytes.Length > 0)
                {
                    byte processError = bytes[bytes.Length - 1];
                    CommandResult result = this.IsTransferFftError(processError);
                    finishWithError = result == CommandResult.Error;
                    needRetry = result == CommandResult.Retry;
                }
                else
                {
                    finishWithError = true;
                }

                if (!needRetry && !finishWithError)
                {
                    // Each block that transfers successfully restarts the monitor task with the
                    // uploading caption and numberOfBlocks as the total.
                    this.TaskMonitor.BeginTask(Resources.Core_FFTUploading, this.numberOfBlocks);
                }
            }

            if (finishWithError)
            {
                bytes = null;
            }

            return bytes;
        }

        private bool UploadData()
        {
            // isOk is inverted here: true means stop or fail, and the method returns its negation.
            // A cancel before the start returns false. A cancel or a failed block mid-loop also
            // returns false and ends the loop. True is returned only when all blocks succeed,
            // which includes the case of zero blocks.
            bool isOk = true;
            if (!this.IsCancellationPending())
            {
                isOk = false;
                receivedSamples = new List<long>();
                for (int i = 0; i < this.numberOfBlocks; i++)
                {
                    if (this.IsCancellationPending())
                    {
                        // User cancels.
                        isOk = true;
                        break;
                    }

                    byte[] bytes = this.TransferFftData(i);
                    if (bytes != null && bytes.Length > 0)
                    {
                        // The progress reported is the block index i, which ProcessProgressChanged
                        // forwards to TaskMonitor.Worked.
                        this.ReportWorkProgress(i);

                        // IOA-2238 - FFT Serie.
                        this.ProcessFftResponse(bytes);
                    }
                    else
                    {
                        isOk = true;
                        break;
                    }
                }

                this.TaskMonitor.EndTask();
            }

            return !isOk;
        }

        // IOA-2322 - Support FFT/whitenoise trace function for G5-NEX/L
        private bool WhiteNoiseImpress()
        {
            // Same inverted flag as UploadData. The method fails on cancellation, a missing
            // parameter, an exception, or status bit 7 set. A readback that returns null or empty
            // without throwing leaves isOk false, so that case counts as success.
            bool isOk = true;
            if (!this.IsCancellationPending())
            {
                isOk = false;
                var samplingRate = Device.ParameterManager.FindParametersByRole("FFT_SAMPLINGRATE").FirstOrDefault();
                var amplitude = Device.ParameterManager.FindParametersByRole("FFT_AMPLITUDE").FirstOrDefault();
                var offset = Device.ParameterManager.FindParametersByRole("FFT_OFFSET").FirstOrDefault();
                // This local shadows the samplingDataSets field, so the current parameter value is
                // sent, not the value cached at construction.
                var samplingDataSets = Device.ParameterManager.FindParametersByRole("FFT_SAMPLINGDATASETS").FirstOrDefault();

                if (samplingRate != null && amplitude != null && offset != null && samplingDataSets != null)
                {
                    List<byte> bytesTosend = new List<byte>();
                    // The casts keep only the low 8 bits of the rate and the low 16 bits of each
                    // word.
                    bytesTosend.Add((byte)samplingRate.CurrentValue);
                    bytesTosend.AddRange(CoreConstants.ConvertWordToBytes((short)amplitude.CurrentValue, false));
                    bytesTosend.AddRange(CoreConstants.ConvertWordToBytes((short)offset.CurrentValue, false));
                    bytesTosend.AddRange(CoreConstants.ConvertWordToBytes((short)samplingDataSets.CurrentValue, false));
                    bytesTosend.Add((byte)0); // reserved
                    // Reversing flips both the field order and the byte order within each word, so
                    // the reserved byte is sent first and the rate byte last.
                    bytesTosend.Reverse();

                    byte[] bytes = null;

                    // IOA-2365 - Retry to send transfer FFT command
                    try
                    {
                        commManager.WriteParameterCompleteAccess(EcatWhiteNoiseImpress, bytesTosend.ToArray());
                        bytes = commManager.ReadParameterCompleteAccess(EcatWhiteNoiseImpress);
                    }
                    catch
                    {
                        isOk = true;
                    }

                    if (bytes != null && bytes.Length > 0)
                    {
                        byte processError = bytes[bytes.Length - 1];
                        isOk = this.IsWhiteNoiseImpressError(processError);
                    }
                }
                else
                {
                    isOk = true;
                }
            }

            return !isOk;
        }

        #endregion
    }
}
