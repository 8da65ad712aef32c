using System;
using System.Collections.Generic;
using System.Linq;
using Omron.Common.DataModel;
using Omron.Drives.BaseClasses;

namespace Omron.Drives.Core
{
    /// <summary>
    /// Motor setup of the G5 linear drives (R88D-KN-L): the motor, encoder and magnetic pole
    /// parameters (Pn900 to Pn929, Pn323, Pn326), the speed and position monitor, and the manual
    /// settings lock.
    /// </summary>
    public class G5LinearMotorManager : MotorSetupManager
    {
        #region Fields

        /// <summary>
        /// Pn323 values of the external scale types, in the order of the encoder types.
        /// </summary>
        private static readonly EncoderType[] ScaleTypes = { EncoderType.ABPulse, EncoderType.SerialIncremental, EncoderType.SerialAbsolute };

        /// <summary>
        /// The motor setup parameter values kept by <see cref="Initialize"/>, by index.
        /// </summary>
        private readonly Dictionary<string, double> savedValues = new Dictionary<string, double>();

        /// <summary>
        /// The monitor context of the speed and position.
        /// </summary>
        private MonitorContext monitorContext;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="G5LinearMotorManager"/> class.
        /// </summary>
        /// <param name="device">The device.</param>
        public G5LinearMotorManager(ICADevice device)
            : base(device)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the speed and position monitor context.
        /// </summary>
        public override ICAMonitorContext MonitorContext
        {
            get
            {
                if (this.monitorContext == null)
                {
                    this.monitorContext = new MonitorContext();
                    this.monitorContext.Role = G5LinearMotorConstants.G5LinearMotorMonitorCategory;
                    this.monitorContext.ContextType = Core.MonitorContext.MonitorContextType.Motor;
                    this.monitorContext.Properties.Add(new MonitorProperty { Index = "Speed", Description = "Speed" });
                    this.monitorContext.Properties.Add(new MonitorProperty { Index = "Position", Description = "Position" });
                }

                return this.monitorContext;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Keeps the values of the motor setup parameters, which <see cref="RevertParameters"/> restores.
        /// </summary>
        public override void Initialize()
        {
            this.savedValues.Clear();
            foreach (ICAParameter parameter in this.GetParameters(ParameterFilter.MotorSetup))
            {
                this.savedValues[parameter.Index] = parameter.CurrentValue;
            }
        }

        /// <summary>
        /// Gets the wizard steps; the pages of the motor setup are given by the view.
        /// </summary>
        public override ICollection<WizardStep> GetWizardSteps()
        {
            return new List<WizardStep>();
        }

        /// <summary>
        /// Finds the drive current (Pn911) and the motor (Pn900) the parameters select.
        /// </summary>
        public override bool TryGetDeviceInfo(out ICADeviceCurrent deviceInfo, out ICADeviceMotor selectedMotor)
        {
            deviceInfo = null;
            selectedMotor = null;
            ICAParameter current = this.Find(G5LinearMotorConstants.ParameterCurrent);
            ICAParameter motor = this.Find(G5LinearMotorConstants.ParameterMotorSelection);
            ICollection<ICADeviceCurrent> currents = this.GetDeviceInfos();
            if (current == null || motor == null || currents == null)
            {
                return false;
            }

            deviceInfo = currents.FirstOrDefault(c => c.Code == current.CurrentValue);
            selectedMotor = deviceInfo == null ? null : deviceInfo.Motors.OfType<DeviceMotor>().FirstOrDefault(m => m.ID == (long)motor.CurrentValue);
            return selectedMotor != null;
        }

        /// <summary>
        /// Writes the current and the motor's specification to the motor parameters the drive has.
        /// </summary>
        public override void SetMotorParameters(ICADeviceCurrent devCurrent, ICADeviceMotor devMotor)
        {
            if (devCurrent == null || devMotor == null)
            {
                throw new ArgumentNullException(devCurrent == null ? "devCurrent" : "devMotor");
            }

            DeviceMotorSpecification spec = devMotor.MotorSpecification as DeviceMotorSpecification;
            DeviceMotor motor = devMotor as DeviceMotor;
            this.Set(G5LinearMotorConstants.ParameterCurrent, devCurrent.Code);
            if (motor != null)
            {
                this.Set(G5LinearMotorConstants.ParameterMotorSelection, motor.ID);
            }

            this.Set(G5LinearMotorConstants.ParameterOvervelocity, devMotor.OvervelocityLevel);
            if (spec != null)
            {
                this.Set(G5LinearMotorConstants.ParameterPolePitch, spec.PolePitch);
                this.Set(G5LinearMotorConstants.ParameterPolePairs, spec.PolePairs);
                this.Set(G5LinearMotorConstants.ParameterMass, spec.Mass);
                this.Set(G5LinearMotorConstants.ParameterNominalForce, spec.FNominal);
                this.Set(G5LinearMotorConstants.ParameterRMSCurrent, spec.RatedRMSCurrent);
                this.Set(G5LinearMotorConstants.ParameterPeakAbsoluteCurrent, spec.PeakAbsoluteCurrent);
                this.Set(G5LinearMotorConstants.ParameterInductance, spec.Inductance);
                this.Set(G5LinearMotorConstants.ParameterResistance, spec.Resistance);
                this.Set(G5LinearMotorConstants.ParameterOverload, spec.OverloadCurve);
                if (spec.HasLoopTuning)
                {
                    this.Set(G5LinearMotorConstants.ParameterProportionalGain, spec.ProportionalGain);
                    this.Set(G5LinearMotorConstants.ParameterIntegralGain, spec.IntegralGain);
                }
            }
        }

        /// <summary>
        /// Gets the encoder type from the scale type (Pn323: 0 phase AB, 1 serial incremental, 2 serial absolute).
        /// </summary>
        public override bool TryGetEncoderType(out EncoderType encoderType)
        {
            encoderType = EncoderType.None;
            ICAParameter parameter = this.Find(G5LinearMotorConstants.ParameterScaleType);
            int value = parameter == null ? -1 : (int)parameter.CurrentValue;
            if (value < 0 || value >= ScaleTypes.Length)
            {
                return false;
            }

            encoderType = ScaleTypes[value];
            return true;
        }

        /// <summary>
        /// Sets the scale type (Pn323) of the encoder type.
        /// </summary>
        public override void SetEncoderType(EncoderType encoderType)
        {
            int value = Array.IndexOf(ScaleTypes, encoderType);
            if (value < 0)
            {
                throw new ArgumentOutOfRangeException("encoderType", encoderType, "The linear drives take phase AB or serial scales.");
            }

            this.Set(G5LinearMotorConstants.ParameterScaleType, value);
        }

        public override bool TryGetEncoderResolution(out ICAParameter parameter)
        {
            parameter = this.Find(G5LinearMotorConstants.ParameterEncoderResolution);
            return parameter != null;
        }

        public override void SetEncoderResolution(double value)
        {
            this.Set(G5LinearMotorConstants.ParameterEncoderResolution, value);
        }

        public override bool TryGetEncoderDirection(out ICAParameter parameter)
        {
            parameter = this.Find(G5LinearMotorConstants.ParameterEncoderDirection);
            return parameter != null;
        }

        public override void SetEncoderDirection(double value)
        {
            this.Set(G5LinearMotorConstants.ParameterEncoderDirection, value);
        }

        public override bool TryGetMagneticPoleSensingMethod(out ICAParameter parameter)
        {
            parameter = this.Find(G5LinearMotorConstants.ParameterMagneticPoleSensingMethod);
            return parameter != null;
        }

        public override void SetMagneticPoleSensingMethod(double value)
        {
            this.Set(G5LinearMotorConstants.ParameterMagneticPoleSensingMethod, value);
        }

        /// <summary>
        /// Uploads the motor setup parameters from the drive.
        /// </summary>
        public override void ForceParametersUpload()
        {
            this.Device.ParameterManager.UploadParameter(this.MotorSetupIndexes(), null);
        }

        /// <summary>
        /// Downloads the motor setup parameters to the drive.
        /// </summary>
        public override void ForceParametersDownload()
        {
            this.Device.ParameterManager.DownloadParameter(this.MotorSetupIndexes(), null);
        }

        /// <summary>
        /// Starts reading the speed and position through the device's monitor manager.
        /// </summary>
        public override void StartMonitoring()
        {
            MonitorManager manager = ((Device)this.Device).MonitorManager;
            if (!manager.MonitorItemExists(G5LinearMotorConstants.G5LinearMotorMonitorCategory))
            {
                manager.AddMonitorItem(G5LinearMotorConstants.G5LinearMotorMonitorCategory, new MonitorContextItem(this.MonitorContext));
            }

            manager.EnableDisableMonitorContext(G5LinearMotorConstants.G5LinearMotorMonitorCategory, true);
        }

        public override void StopMonitoring()
        {
            ((Device)this.Device).MonitorManager.EnableDisableMonitorContext(G5LinearMotorConstants.G5LinearMotorMonitorCategory, false);
        }

        /// <summary>
        /// Restores the motor setup parameter values kept by <see cref="Initialize"/>.
        /// </summary>
        public override void RevertParameters()
        {
            foreach (KeyValuePair<string, double> saved in this.savedValues)
            {
                this.Set(saved.Key, saved.Value);
            }
        }

        /// <summary>
        /// Gets whether the manual settings are unlocked (MOTORSETUPACCESS not 0).
        /// </summary>
        public override bool TryGetManualSettingsLockState(out bool permission)
        {
            ICAParameter parameter = this.Find(G5LinearMotorConstants.ParameterMotorSetupAccess);
            permission = parameter != null && parameter.CurrentValue != 0;
            return parameter != null;
        }

        public override void UnlockManualSettings()
        {
            this.Set(G5LinearMotorConstants.ParameterMotorSetupAccess, 1);
        }

        public override void DisableAutoDownload()
        {
            this.Device.ParameterManager.AutoDownload = false;
        }

        public override void EnableAutoDownload()
        {
            this.Device.ParameterManager.AutoDownload = true;
        }

        /// <summary>
        /// Tells whether the drive has every motor parameter the setup writes.
        /// </summary>
        public override bool CheckParametersCompatibility()
        {
            string[] required =
            {
                G5LinearMotorConstants.ParameterMotorSelection, G5LinearMotorConstants.ParameterCurrent,
                G5LinearMotorConstants.ParameterPolePitch, G5LinearMotorConstants.ParameterRMSCurrent,
                G5LinearMotorConstants.ParameterPeakAbsoluteCurrent, G5LinearMotorConstants.ParameterEncoderResolution
            };
            return required.All(index => this.Find(index) != null);
        }

        /// <summary>
        /// Finds a parameter by its index (code), or null.
        /// </summary>
        private ICAParameter Find(string index)
        {
            ICAParameter parameter;
            return this.Device.Parameters.TryGetValue(index, out parameter) ? parameter : null;
        }

        /// <summary>
        /// Sets a parameter the drive has; an index the drive lacks is skipped.
        /// </summary>
        private void Set(string index, double value)
        {
            ICAParameter parameter = this.Find(index);
            if (parameter != null)
            {
                parameter.CurrentValue = value;
            }
        }

        /// <summary>
        /// Gets the indexes of the motor setup parameters.
        /// </summary>
        private string[] MotorSetupIndexes()
        {
            return this.GetParameters(ParameterFilter.MotorSetup).Select(p => p.Index).ToArray();
        }

        #endregion
    }
}
