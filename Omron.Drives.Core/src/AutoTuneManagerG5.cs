/*
 * Runs an iterative auto-tune cycle against the drive: each cycle writes a configuration block
 * built from TUNE01–TUNE05 plus a fixed table to one complete-access address, reads a result block
 * from another, decodes it into the AUTOTUNESTATUS monitor parameters and then evaluates stop
 * criteria. The constructor resolves monitor and criteria parameters once, while
 * SendAutoTuneCommand re-reads the TUNE settings on every call. FunctionAutoTune drives the path
 * SendAutoTuneCommand, IsAutoTuneError, ProcessResponse, RaiseMonitorResultsChanged,
 * CheckIsTuningComplete. State carried between cycles lives in rigidityLastValue, lastTrialValue
 * and forceSetChange; StartMonitoring resets the first two, and the next command sent with trials
 * off clears the third.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text;
using Omron.Common.DataModel;
using Omron.Common.Resources;

namespace Omron.Drives.Core
{
    /// <summary>
    /// Defines a utility class for auto tuning tasks.
    /// </summary>
    public class AutoTuneManagerG5 : AutoTuneManagerBase
    {
        /// <summary>
        /// Loops run from 0 to this value inclusive, so 34 roles, AUTOTUNESTATUS0 through
        /// AUTOTUNESTATUS33, are looked up and decoded.
        /// </summary>
        private const int CommandBytesLength = 33;
        /// <summary>
        /// Complete-access address the configuration block is written to before each read.
        /// </summary>
        private const int AutoTuneConfigAddress = 0x43030101;
        /// <summary>
        /// Complete-access address the auto-tune result block is read from right after the
        /// configuration write.
        /// </summary>
        private const int AutoTuneReadAddress = 0x42090101;
        /// <summary>
        /// Divisors used by ApplyConversion; a raw 250 on a role listed in loadConversionRoleIndex
        /// becomes 50, and a raw 123 on a friction role becomes 12.3.
        /// </summary>
        private const int LoadConversion = 5;
        private const int FrictionConversion = 10;

        private readonly ICommManager commManager;
        /// <summary>
        /// Role suffixes are concatenated as decimal integers, so 0x0C is matched against the role
        /// name AUTOTUNESTATUS12 and 0x04 against AUTOTUNESTATUS4.
        /// </summary>
        private readonly List<int> loadConversionRoleIndex = new List<int> { 0x04, 0x0C, 0x0D, 0x11, 0x12 };
        private readonly List<int> frictionConversionRoleIndex = new List<int> { 0x13 };
        /// <summary>
        /// Matches AUTOTUNESTATUS21; values with this role are divided by FrictionConversion times
        /// the parameter's Precision.
        /// </summary>
        private readonly int detectedVibrationRoleIndex = 0x15;
        /// <summary>
        /// Appended unchanged after the TUNE values in every configuration block, before the whole
        /// block is reversed.
        /// </summary>
        private readonly byte[] monitorParametersAdress = new byte[] { 0x03, 0x30, 0x04, 0x30, 0x07, 0x36, 0x13, 0x32, 0x14, 0x32, 0x16, 0x32, 0x18, 0x32, 0x20, 0x32 };

        //monitor parameters
        private ICAParameter autoOscillationDetect;
        /// <summary>
        /// Bound to TUNE02; the trial counter reaching this value marks the last trial of a series.
        /// Refreshed on every SendAutoTuneCommand.
        /// </summary>
        private ICAParameter measureCount;
        /// <summary>
        /// Rigidity (monitor entry 26) from the last cycle with a nonzero trial counter;
        /// IsVibrationError compares the new rigidity against it. Reset to 0 by StartMonitoring.
        /// </summary>
        private double rigidityLastValue;
        /// <summary>
        /// Trial counter from the last cycle in which it was nonzero, used to detect that a series
        /// just ended.
        /// </summary>
        private double lastTrialValue;

        //criteria parameters
        private ICAParameter overshootControl;
        /// <summary>
        /// TUNE06 is the overshoot limit; TUNOVERSHOOT holds the percentage computed by
        /// CalculateOvershootValue, and the criterion holds while monitor is at or below the limit.
        /// </summary>
        private ICAParameter overshootMonitor;
        private ICAParameter stabilizationControl;
        /// <summary>
        /// TUNE08 is the stabilization limit and TUN01 the measured value, compared the same way as
        /// overshoot.
        /// </summary>
        private ICAParameter stabilizationMonitor;
        /// <summary>
        /// Monitor parameters in role order; entry 0 is read as the trial counter and entry 26 as
        /// the measured rigidity.
        /// </summary>
        private IList<ICAParameter> monitorParameters = new List<ICAParameter>();
        /// <summary>
        /// Set when a series ends without meeting criteria; makes the next command send a zero
        /// start option, which then clears it.
        /// </summary>
        private bool forceSetChange;

        /// <summary>
        /// Initializes a new instance of the <see cref="AutoTuneManagerG5"/> class.
        /// </summary>
        /// <param name="device">
        /// Device associated whit auto tune process.
        /// </param>
        public AutoTuneManagerG5(ICoreDevice device)
        {
            if (device == null)
            {
                // Only null is rejected here; a non-null device must also pass the ICADevice check
                // below.
                throw new ArgumentException("Device cannot be null");
            }

            // The ICoreDevice must also implement ICADevice, since parameters, messages and motor
            // control are reached through it.
            this.Device = device as ICADevice;
            if (Device == null)
            {
                throw new ArgumentException("Device needs to implement ICADevice");
            }

            // Cached so every configuration write and result read goes through the device's
            // communication manager.
            this.commManager = device.CommManager;

            // Only IsOnline changes are forwarded, to OnOnlineChanged.
            this.Device.PropertyChanged += this.Device_PropertyChanged;

            // Resolves monitor and criteria parameters once; later code uses the cached fields and
            // list instead of searching by role again.
            this.InitializeMonitorParameters();
        }

        /// <summary>
        /// Start driver and trial  monitoring with the given parameter.
        /// </summary>
        /// <param name="enableMonitor">
        /// The enable parameter to start monitoring with.
        /// </param>
        public override void StartMonitoring(bool enableMonitor)
        {
            if (this.Device == null)
            {
                return;
            }

            // When online, a command with trials off is sent first, so the drive receives a zero
            // start option and any pending forceSetChange is cleared before monitoring begins.
            if (this.Device.IsOnline)
            {
                this.SendAutoTuneCommand(false);
            }

            // Zeroing the overshoot result keeps a previous run's value from tripping the
            // overshoot criterion on the first new cycle.
            if (this.overshootMonitor != null)
            {
                this.overshootMonitor.CurrentValue = 0;
            }

            base.StartMonitoring(enableMonitor);
            // Cleared after the base call so the first cycle's vibration check compares against 0
            // rather than a stale rigidity.
            this.lastTrialValue = 0;
            this.rigidityLastValue = 0;
        }

        /// <summary>
        /// Set Monitoring Mode
        /// </summary>
        public override void SetMonitoringMode()
        {
            if (this.Device == null)
            {
                return;
            }

            // Range checks are lifted so zero can be written even where it lies outside a TUNE
            // parameter's range, then the previous setting is restored.
            bool value = this.Device.ParameterManager.AllowOutOfRange;
            this.Device.ParameterManager.AllowOutOfRange = true;
               
            // Missing or non-editable parameters are skipped by SetParameterValue, so only
            // editable TUNE01–TUNE05 are zeroed.
            this.SetParameterValue("TUNE01", 0);
            this.SetParameterValue("TUNE02", 0);
            this.SetParameterValue("TUNE03", 0);
            this.SetParameterValue("TUNE04", 0);
            this.SetParameterValue("TUNE05", 0);
            this.Device.ParameterManager.AllowOutOfRange = value;
            }

        /// <summary>
        /// Set start Index for response read.
        /// </summary>
        /// <param name="autoTuneResult">
        /// auto tune result.
        /// </param>
        /// <returns>
        /// index after evaluation of first byte.
        /// </returns>
        protected virtual int GetStartIndexResponseRead(byte[] autoTuneResult)
        {
            // The first response byte holds the payload length counted back from the end; a
            // 40-byte response whose first byte is 34 starts decoding at index 6. Null or empty
            // input gives 0.
            int autoTuneResultIndex = 0;
            if (autoTuneResult != null && autoTuneResult.Length > 0)
            {
                autoTuneResultIndex = autoTuneResult.Length - autoTuneResult[0];
            }

            return autoTuneResultIndex;
        }

        /// <summary>
        /// Leave in idle state the auto tune manager.
        /// </summary>
        /// <param name="disposing">Indicates if the cal came from Dispose()</param>
        protected override void Dispose(bool disposing)
        {
            // Stops monitoring whether called from Dispose or a finalizer path; the disposing flag
            // is not consulted.
            this.StopMonitoring();
        }

        /// <summary>
        /// Executes auto tune cycle.
        /// </summary>
        protected override void FunctionAutoTune()
        {
            if (this.Device == null)
            {
                return;
            }

            bool isError = false;
            string message = string.Empty;
            // The start option byte is sent only when trial monitoring is on and no forced change
            // is pending; otherwise zero is sent.
            byte[] autoTuneResult = this.SendAutoTuneCommand(this.TrialMonitoring && !this.forceSetChange);
            if (autoTuneResult != null && autoTuneResult.Length > 0)
            {
                // The last response byte carries the status flags checked by IsAutoTuneError.
                isError = this.IsAutoTuneError(autoTuneResult[autoTuneResult.Length - 1], out message);
                if (!isError)
                {
                    // Order matters: values are decoded first, subscribers are notified, and only
                    // then are criteria evaluated on the fresh values.
                    this.ProcessResponse(autoTuneResult);
                    this.RaiseMonitorResultsChanged(this.monitorParameters);
                    this.CheckIsTuningComplete();
                }
            }

            if (isError)
            {
                // Monitoring stops before the message is shown, so no further cycle runs while the
                // user reads it.
                this.StopMonitoring();
                if (string.IsNullOrEmpty(message))
                {
                    message = Resources.Core_GeneralError;
                }

                if (this.Device.Messages != null)
                {
                    this.Device.Messages.Show(DeviceFactory.Instance.CurrentApplication.ToString(), message, CAMessageBoxButtons.OK, CAMessageBoxIcon.Information);
                }
                else if (this.Logger != null)
                {
                    this.Logger.LogInfo(DeviceFactory.Instance.CurrentApplication.ToString(), message);
                }
            }
        }

        /// <summary>
        /// Reinterprets a raw unsigned reading as signed when the parameter allows negatives, using
        /// the mask width: with mask FFFF, 65534 has bit 15 set and becomes -2. Other mask widths
        /// return the value unchanged, and a null parameter gives 0. The mask is parsed as hex, so
        /// a non-hex mask makes uint.Parse throw.
        /// </summary>
        private static double ApplySign(ICAParameter parameter, long value)
        {
            double result = 0;
            if (parameter != null)
            {
                result = value;
                if (parameter.Minimum < 0)
                {
                    uint val = unchecked((uint)value);
                    uint mask = uint.Parse(parameter.Address.MaskAddress, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                    if (mask == uint.MaxValue)
                    {
                        //// 32 bits mask
                        if ((val & 0x80000000) != 0)
                        {
                            result = unchecked((int)val);
                        }
                    }
                    else if (mask == 0xFFFF)
                    {
                        //// 16 bits mask
                        if ((val & 0x8000) != 0)
                        {
                            result = unchecked((short)val);
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Assembles a little-endian value starting at currentIndex: bytes 0x10 then 0x27 give
        /// 0x2710 = 10000. Width is 2 bytes for AUTOTUNESTATUS25, otherwise half the mask string
        /// length, so "FFFFFFFF" reads 4 bytes.
        /// </summary>
        private void SetParameterValueFromByteArray(byte[] autoTuneResult, ICAParameter parameter, ref int currentIndex)
        {
            if (autoTuneResult == null || autoTuneResult.Length == 0 || parameter == null)
            {
                return;
            }

            int parameterValue = 0;
            int size = parameter.Roles.Contains("AUTOTUNESTATUS25") ? 2 : parameter.Address.MaskAddress.Length / 2;
            for (int i = 0; i < size; i++)
            {
                // Bytes past the end count as zero, but currentIndex still advances, so each
                // following parameter keeps its expected offset.
                if (currentIndex < autoTuneResult.Length)
                {
                    parameterValue |= autoTuneResult[currentIndex] << (i * 8);
                }

                currentIndex++;
            }

            // The converted value is stored as both the edited and the drive value, so the
            // parameter does not show as changed against the drive.
            var value = ApplyConversion(parameter, parameterValue);
            parameter.CurrentValue = value;
            parameter.DriveValue = value;
        }

        /// <summary>
        /// Applies sign handling first, then division by the role's divisor: raw 123 on
        /// AUTOTUNESTATUS19 gives 12.3, and on AUTOTUNESTATUS21 with Precision 1 it gives 12.3 as
        /// well. The signed result is truncated to int before dividing.
        /// </summary>
        private double ApplyConversion(ICAParameter parameter, long parameterValue)
        {
            double result = parameterValue;
            if (parameter != null)
            {
                if (parameter.Minimum < 0)
                {
                    result = (int)ApplySign(parameter, parameterValue);
                }

                foreach (int index in this.loadConversionRoleIndex)
                {
                    if (parameter.Roles.Contains("AUTOTUNESTATUS" + index))
                    {
                        result = result / LoadConversion;
                        break;
                    }
                }

                foreach (int index in this.frictionConversionRoleIndex)
                {
                    if (parameter.Roles.Contains("AUTOTUNESTATUS" + index))
                    {
                        result = result / FrictionConversion;
                        break;
                    }
                }

                if (parameter.Roles.Contains("AUTOTUNESTATUS" + this.detectedVibrationRoleIndex))
                {
                    result = result / (FrictionConversion * parameter.Precision);
                }
            }

            return result;
        }

        /// <summary>
        /// Missing or non-editable parameters are ignored silently.
        /// </summary>
        private void SetParameterValue(string parameterIndex, double value)
        {
            if (this.Device == null)
            {
                return;
            }

            ICAParameter parameter;
            if (this.Device.Parameters.TryGetValue(parameterIndex, out parameter) && parameter.IsEditable)
            {
                parameter.CurrentValue = value;
            }
        }

        private void InitializeMonitorParameters()
        {
            if (this.Device == null)
            {
                return;
            }

            // Cleared first so a repeated call does not add the same parameters twice.
            this.monitorParameters.Clear();

            for (int i = 0; i <= CommandBytesLength; i++)
            {
                string role = "AUTOTUNESTATUS" + i.ToString(CultureInfo.InvariantCulture);

                if (this.Device.ParameterManager != null)
                {
                    // Roles with no matching parameter are skipped, and only the first match for
                    // each role is kept.
                    var results = this.Device.ParameterManager.FindParametersByRole(role);
                    var result = results.FirstOrDefault();
                    if (result != null)
                    {
                        this.monitorParameters.Add(result);
                    }
                }
            }

            // Fields stay null when a parameter is absent; the criteria and vibration checks test
            // for null before using them.
            this.Device.Parameters.TryGetValue("TUNE02", out this.measureCount);
            this.Device.Parameters.TryGetValue("TUNE04", out this.autoOscillationDetect);
            this.Device.Parameters.TryGetValue("TUNE06", out this.overshootControl);
            this.Device.Parameters.TryGetValue("TUNOVERSHOOT", out this.overshootMonitor);
            this.Device.Parameters.TryGetValue("TUNE08", out this.stabilizationControl);
            this.Device.Parameters.TryGetValue("TUN01", out this.stabilizationMonitor);
        }

        private byte[] SendAutoTuneCommand(bool monitorTrials)
        {
            if (this.Device == null)
            {
                return null;
            }

            byte[] autoTuneResult = null;
            try
            {
                ICAParameter startOptionParamter;
                // Re-read on every call so edits to TUNE01–TUNE05 take effect on the next cycle.
                this.Device.Parameters.TryGetValue("TUNE01", out startOptionParamter);
                this.Device.Parameters.TryGetValue("TUNE02", out this.measureCount);
                ICAParameter tolerentRangeParameter;
                this.Device.Parameters.TryGetValue("TUNE03", out tolerentRangeParameter);
                this.Device.Parameters.TryGetValue("TUNE04", out this.autoOscillationDetect);
                ICAParameter loadProportionMass;
                this.Device.Parameters.TryGetValue("TUNE05", out loadProportionMass);
               
                List<byte> autoTuneConfigurationBytes = new List<byte>();

                // The first byte is the start option only when trials are monitored; otherwise
                // zero, which also consumes a pending forceSetChange.
                if (monitorTrials)
                {
                    autoTuneConfigurationBytes.Add((byte)startOptionParamter.CurrentValue);
                }
                else
                {
                    autoTuneConfigurationBytes.Add(0);
                    if (this.forceSetChange)
                    {
                        this.forceSetChange = false;
                    }
                }

                // Layout before reversal: start option, measure count, tolerance word,
                // oscillation-detect byte, load proportion word, then the fixed table; the whole
                // list is then reversed.
                autoTuneConfigurationBytes.Add((byte)this.measureCount.CurrentValue);
                autoTuneConfigurationBytes.AddRange(CoreConstants.ConvertWordToBytes((short)tolerentRangeParameter.CurrentValue, false));
                autoTuneConfigurationBytes.Add((byte)this.autoOscillationDetect.CurrentValue);
                // Scaled by 10 before truncation to a word, so a load proportion of 1.5 is sent as
                // 15.
                double loadProportionMassValue = loadProportionMass.CurrentValue * 10;
                autoTuneConfigurationBytes.AddRange(CoreConstants.ConvertWordToBytes((short)loadProportionMassValue, false));
                autoTuneConfigurationBytes.AddRange(this.monitorParametersAdress);
                autoTuneConfigurationBytes.Reverse();

                // The read follows the write; if either throws, the method returns null and
                // FunctionAutoTune skips decoding for this cycle.
                this.commManager.WriteParameterCompleteAccess(AutoTuneConfigAddress, autoTuneConfigurationBytes.ToArray());
                autoTuneResult = this.commManager.ReadParameterCompleteAccess(AutoTuneReadAddress);
            }
            catch (ConnectionErrorException ex)
            {
                (this.Device as Device).CommManager.RaiseCommunicationError(ex);
            }
            catch (DriveNotFoundException ex)
            {
                (this.Device as Device).CommManager.RaiseCommunicationError(ex);
            }
            catch (Exception e)
            {
                // Exceptions other than connection and drive-not-found ones are only traced, so
                // the cycle simply produces no result.
                Trace.TraceError("ERROR " + e.Message);
            }

            return autoTuneResult;
        }

        /// <summary>
        /// Bit 7 flags an error, and bits 3 and 5 each add a cause; with bit 7 set but neither
        /// cause bit, no error is reported and the message stays empty.
        /// </summary>
        private bool IsAutoTuneError(byte errorByte, out string errorMessage)
        {
            bool isError = false;
            errorMessage = string.Empty;
            if (CoreConstants.IsBitActive(errorByte, 7))
            {
                StringBuilder message = new StringBuilder();
                if (CoreConstants.IsBitActive(errorByte, 3))
                {
                    message = message.AppendLine("- " + Resources.Core_NumberError);
                }

                if (CoreConstants.IsBitActive(errorByte, 5))
                {
                    message = message.AppendLine("- " + Resources.Core_CommandError);
                }

                if (!string.IsNullOrEmpty(message.ToString()))
                {
                    errorMessage = string.Format(CultureInfo.CurrentCulture, Resources.Core_ErrorCauses, message);
                    isError = true;
                }
            }

            return isError;
        }

        private void ProcessResponse(byte[] autoTuneResult)
        {
            if (autoTuneResult == null || autoTuneResult.Length == 0)
            {
                return;
            }

            // Decoding starts where the payload begins, as derived from the first response byte.
            int currentIndex = this.GetStartIndexResponseRead(autoTuneResult);

            // Reads list entries 0 through 33, so it expects one monitor parameter for each of the
            // 34 roles.
            for (int i = 0; i <= CommandBytesLength; i++)
            {
                ICAParameter parameter = this.monitorParameters[i];

                if (parameter != null)
                {
                    this.SetParameterValueFromByteArray(autoTuneResult, parameter, ref currentIndex);
                }
            }

            // Overshoot is recalculated only while a trial is running, that is when the trial
            // counter is nonzero.
            if (this.monitorParameters[0] != null && this.monitorParameters[0].CurrentValue != 0)
            {
                this.CalculateOvershootValue();
            }
        }

        private void CheckIsTuningComplete()
        {
            if (this.Device == null)
            {
                return;
            }

            ICAParameter tuningTry = null;
            if (this.monitorParameters != null && this.monitorParameters.Count > 0)
            {
                tuningTry = this.monitorParameters[0];
            }

            // While a trial runs with TUNE04 equal to 1, Pn003 is uploaded from the drive so the
            // local rigidity follows changes made on the drive.
            if (tuningTry != null && tuningTry.CurrentValue != 0 && this.autoOscillationDetect != null && this.autoOscillationDetect.CurrentValue == 1)
            {
                if (this.Device.ParameterManager != null)
                {
                    this.Device.ParameterManager.UploadParameter(new string[] { "Pn003" }, null);
                }
            }

            if (this.StopWithCriteria)
            {
                string isVibrationCriteriaMessage = string.Empty;
                string vibrationMessage;
                // Vibration is checked first; because of short-circuit evaluation
                // IsCriteriaSatisfied does not run when vibration is found, leaving its message
                // empty.
                if (this.IsVibrationError(out vibrationMessage) || this.IsCriteriaSatisfied(out isVibrationCriteriaMessage))
                {
                    this.StopMonitoring();

                    if (this.Device.MotorManager != null)
                    {
                        // After stopping on vibration or satisfied criteria, the servo is switched
                        // off and the combined message is shown or logged.
                        this.Device.MotorManager.ServoOff();
                    }

                    var completeMessage = isVibrationCriteriaMessage + vibrationMessage;
                    if (!string.IsNullOrEmpty(completeMessage))
                    {
                        if (this.Device.Messages != null)
                        {
                            this.Device.Messages.Show(DeviceFactory.Instance.CurrentApplication.ToString(), completeMessage, CAMessageBoxButtons.OK, CAMessageBoxIcon.Information);
                        }
                        else if (this.Logger != null)
                        {
                            this.Logger.LogInfo(DeviceFactory.Instance.CurrentApplication.ToString(), completeMessage);
                        }
                    }
                }
            }
            else
            {
                string isMeasureCountCriteriaMessage;
                // Without stop criteria, reaching the measure count restarts monitoring with
                // trials off, which resets the carried values.
                if (this.TrialMonitoring && this.IsCriteriaSatisfied(out isMeasureCountCriteriaMessage))
                {
                    this.StartMonitoring(false);
                }
            }

            // Stored after the checks, so the next cycle's vibration test compares against this
            // cycle's rigidity and trial count.
            if (tuningTry != null && tuningTry.CurrentValue != 0)
            {
                this.lastTrialValue = tuningTry.CurrentValue;
                if (this.monitorParameters != null && this.monitorParameters.Count > 26)
                {
                    ICAParameter rigidityValue = this.monitorParameters[26];
                    this.rigidityLastValue = rigidityValue.CurrentValue;
                }
            }
        }

        /// <summary>
        /// Without StopWithCriteria, satisfied means the trial counter equals TUNE02. With it, both
        /// stabilization and overshoot must hold during a running trial, which sets State to
        /// Finished. Otherwise, at the last trial, Pn003 is raised to measured rigidity plus one if
        /// that stays within its maximum: rigidity 12 with maximum 31 sets Pn003 to 13, downloaded
        /// immediately unless auto-download is on.
        /// </summary>
        private bool IsCriteriaSatisfied(out string criteriaMessage)
        {
            if (this.Device == null)
            {
                criteriaMessage = string.Empty;
                return false;
            }

            bool measureCountMeet = false;
            criteriaMessage = string.Empty;
            ICAParameter rigidityParameter = this.Device.Parameters["Pn003"];
            ICAParameter rigidityTargetParameter = this.monitorParameters[26];
            ICAParameter tryMonoitor = this.monitorParameters[0];

            if (!this.StopWithCriteria)
            {
                measureCountMeet = tryMonoitor.CurrentValue == this.measureCount.CurrentValue;
            }
            else
            {
                if (tryMonoitor != null && tryMonoitor.CurrentValue != 0)
                {
                    measureCountMeet = this.IsStabilizationCriteriaSatisfied() && this.IsOvershootCriteriaSatisfied();

                    if (measureCountMeet)
                    {
                        this.State = StateType.Finished;
                        criteriaMessage = Resources.Core_CriteriaSatisfied;
                    }
                    else if (this.measureCount.CurrentValue == tryMonoitor.CurrentValue)
                    {
                        this.forceSetChange = true;

                        if (rigidityParameter != null && rigidityTargetParameter != null && rigidityTargetParameter.CurrentValue + 1 <= rigidityParameter.Maximum)
                        {
                            rigidityParameter.CurrentValue = rigidityTargetParameter.CurrentValue + 1;
                            if (this.Device.ParameterManager != null && !this.Device.ParameterManager.AutoDownload)
                            {
                                this.Device.ParameterManager.DownloadParameter(new string[] { "Pn003" }, null);
                            }
                        }
                    }
                }
            }

            return measureCountMeet;
        }

        /// <summary>
        /// Holds when the measured stabilization is at or below its limit; false when either
        /// parameter is missing.
        /// </summary>
        private bool IsStabilizationCriteriaSatisfied()
        {
            bool result = false;
            if (this.stabilizationControl != null && this.stabilizationMonitor != null &&
                this.stabilizationMonitor.CurrentValue <= this.stabilizationControl.CurrentValue)
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Holds when the computed overshoot is at or below TUNE06; false when either parameter is
        /// missing.
        /// </summary>
        private bool IsOvershootCriteriaSatisfied()
        {
            bool result = false;
            if (this.overshootControl != null && this.overshootMonitor != null &&
                this.overshootMonitor.CurrentValue <= this.overshootControl.CurrentValue)
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Any of three conditions flags vibration: rigidity dropping during a trial, a new series
        /// whose rigidity did not rise or reached Pn003's maximum, or overshoot above its limit.
        /// Last rigidity 14 and current 13 during a trial is flagged.
        /// </summary>
        private bool IsVibrationError(out string message)
        {
            if (this.Device == null)
            {
                message = string.Empty;
                return false;
            }

            message = string.Empty;
            bool result = false;
            ICAParameter tuningTryMonitor = null;
            ICAParameter rigidityValue = null;
            ICAParameter rigidityTargetParameter;
            this.Device.Parameters.TryGetValue("Pn003", out rigidityTargetParameter);

            if (this.monitorParameters != null && this.monitorParameters.Count > 26)
            {
                tuningTryMonitor = this.monitorParameters[0];
                rigidityValue = this.monitorParameters[26];
            }

            if (tuningTryMonitor != null && rigidityValue != null && this.measureCount != null && rigidityTargetParameter != null)
            {
                double currentRigidity = rigidityValue.CurrentValue;

                if (tuningTryMonitor.CurrentValue != 0 && currentRigidity < this.rigidityLastValue)
                {
                    // Vibration: to start try - rigidity < last rigidity
                    result = true;
                }

                // Trial 1 after the previous cycle reached the measure count means a new series
                // has started, so rigidity must now exceed the last value and stay below Pn003's
                // maximum.
                if (tuningTryMonitor.CurrentValue == 1 && this.lastTrialValue == this.measureCount.CurrentValue)
                {
                    if (currentRigidity <= this.rigidityLastValue || currentRigidity >= rigidityTargetParameter.Maximum)
                    {
                        // Vibration: to end trial and to start again - rigidity<=last rigidity or rigidity >= rigidityTargetValue
                        result = true;
                    }
                }

                // Only strictly exceeding the limit counts; an overshoot equal to TUNE06 passes.
                if (this.overshootControl != null && this.overshootMonitor != null &&
                    this.overshootControl.CurrentValue < this.overshootMonitor.CurrentValue)
                {
                    result = true;
                }
            }

            if (result)
            {
                message = Resources.Core_VibrationDetected;
            }

            return result;
        }

        /// <summary>
        /// Computes how far the larger positive-side magnitude (TUN10/TUN11) exceeds the larger
        /// negative-side one (TUN08/TUN09), in percent: X = 200 and Y = 230 give 15. Negative
        /// results become 0, a zero X gives 0, and the result is clamped to the overshoot monitor's
        /// range.
        /// </summary>
        private void CalculateOvershootValue()
        {
            if (this.Device == null)
            {
                return;
            }

            ICAParameter negaPosiRepeat;
            this.Device.Parameters.TryGetValue("TUN08", out negaPosiRepeat);

            ICAParameter overShootNeg;
            this.Device.Parameters.TryGetValue("TUN09", out overShootNeg);

            ICAParameter positionPosiRepeat;
            this.Device.Parameters.TryGetValue("TUN10", out positionPosiRepeat);

            ICAParameter overShootPos;
            this.Device.Parameters.TryGetValue("TUN11", out overShootPos);

            double valueX = 1;
            double valueY = 1;
            if (negaPosiRepeat != null && overShootNeg != null)
            {
                valueX = Math.Max(Math.Abs(negaPosiRepeat.CurrentValue), Math.Abs(overShootNeg.CurrentValue));
            }

            if (positionPosiRepeat != null && overShootPos != null)
            {
                valueY = Math.Max(Math.Abs(overShootPos.CurrentValue), Math.Abs(positionPosiRepeat.CurrentValue));
            }

            double x = (valueY - valueX) / valueX * 100;
            x = x < 0
                    ? 0
                    : x;
            // Division by a zero X yields infinity or NaN, which this replaces with 0.
            x = valueX == 0 ? 0 : x;

            if (this.overshootMonitor != null)
            {
                if (this.overshootMonitor.Minimum > x)
                {
                    this.overshootMonitor.CurrentValue = this.overshootMonitor.Minimum;
                }
                else if (this.overshootMonitor.Maximum < x)
                {
                    this.overshootMonitor.CurrentValue = this.overshootMonitor.Maximum;
                }
                else
                {
                    this.overshootMonitor.CurrentValue = x;
                }
            }
        }

        /// <summary>
        /// Property names other than IsOnline are ignored.
        /// </summary>
        private void Device_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsOnline")
            {
                this.OnOnlineChanged();
            }
        }
    }
}
