using System;
using System.Collections.Generic;
using System.Text;
using Omron.Common.DataModel;

namespace Omron.Drives.Core
{
    /// <summary>
    /// Base class for the setup manager mode
    /// </summary>
    public abstract class MotorSetupManager : ICAMotorSetupManager, ICAWizardManager
    {
        /// <summary>
        /// The device attribute
        /// </summary>
        protected ICADevice deviceAttribute;

        /// <summary>
        /// Initializes a new instance of the <see cref="MotorSetupManager"/> class.
        /// </summary>
        /// <param name="device">The device associated to the motor setup manager</param>
        public MotorSetupManager(ICADevice device)
        {
            // The device is stored as given, and every member reads it from this field.
            deviceAttribute = device;
        }

        #region Properties

        /// <summary>
        /// Gets the device.
        /// </summary>
        /// <value>
        /// The device.
        /// </value>
        public ICADevice Device
        {
            get { return this.deviceAttribute; }
        }

        /// <summary>
        /// Indicates whether the device is connected
        /// </summary>
        public bool IsOnline
        {
            get
            {
                return this.deviceAttribute.IsOnline;
            }
        }
        #endregion

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public virtual void Initialize()
        {
            // Do nothing
        }

        #region ICAMotorSetupManager members

        /// <summary>
        /// Motor setup manager implementation
        /// </summary>
        /// <returns>Return device current infos</returns>
        public ICollection<ICADeviceCurrent> GetDeviceInfos()
        {
            // Returns null when no device or motor manager exists. Callers must handle that case.
            if (deviceAttribute != null && deviceAttribute.MotorManager != null)
            {
                return deviceAttribute.MotorManager.DeviceCurrents;
            }

            return null;
        }

        /// <summary>
        /// Gets the parameters.
        /// </summary>
        /// <param name="filter">The parameter filter.</param>
        /// <returns>The parameters for op mode, regarding the filter</returns>
        public virtual ICollection<ICAParameter> GetParameters(ParameterFilter filter)
        {
            // A filter not listed below leaves the role empty, and that empty role is still passed
            // to the lookup.
            string roles = string.Empty;

            switch (filter)
            {
                case ParameterFilter.CSHallSensorPhasingTuningSetting:
                    roles = "MOTORSETUP_CS_HALLSENSOR";
                    break;

                case ParameterFilter.CSOfflinePhasingSettingEstimation:
                    roles = "MOTORSETUP_CS_ESTIMATION";
                    break;

                case ParameterFilter.CSOfflinePhasingSettingRestoration:
                    roles = "MOTORSETUP_CS_RESTORATION";
                    break;

                case ParameterFilter.MotorSetup:
                    roles = "MOTORSETUP";
                    break;

                case ParameterFilter.MotorSetupResults:
                    roles = "MOTORSETUP_RESULTSETTINGSPAGE";
                    break;

                case ParameterFilter.OnLineTuning:
                    roles = "MOTORSETUP_ONLINETUNING";
                    break;

                case ParameterFilter.ManualLoopSetting:
                    roles = "MOTORSETUP_MANUAL";
                    break;
            }

            // Each filter maps to one role string. The parameters returned are whatever the
            // parameter manager holds for that role.
            return this.deviceAttribute.ParameterManager.FindParametersByRole(roles);
        }
        #endregion

        #region Abstract members

        /// <summary>
        /// Gets the wizard steps.
        /// </summary>
        /// <returns>The steps for the motor setup wizard</returns>
        public abstract ICollection<WizardStep> GetWizardSteps();

        /// <summary>
        /// Try to obtain the device info and motor info
        /// </summary>
        /// <param name="deviceInfo">Device info object</param>
        /// <param name="selectedMotor">The selected motor</param>
        /// <returns>Returns true if we can get the device and motor info, otherwise return false</returns>
        public abstract bool TryGetDeviceInfo(out ICADeviceCurrent deviceInfo, out ICADeviceMotor selectedMotor);

        /// <summary>
        /// Sets the motor parameters.
        /// </summary>
        /// <param name="devCurrent">Current type of device</param>
        /// <param name="devMotor">Current type of motor</param>
        public abstract void SetMotorParameters(ICADeviceCurrent devCurrent, ICADeviceMotor devMotor);

        /// <summary>
        /// Gets the type of the encoder.
        /// </summary>
        /// <param name="encoderType">Type of selected encoder</param>
        /// <returns>Return true if a motor was selected and the encoder is available, otherwise return false.</returns>
        public abstract bool TryGetEncoderType(out EncoderType encoderType);

        /// <summary>
        /// Sets the type of the encoder.
        /// </summary>
        /// <param name="encoderType">Type of selected encoder</param>
        public abstract void SetEncoderType(EncoderType encoderType);

        /// <summary>
        /// Gets the encoder resolution.
        /// </summary>
        /// <param name="parameter">Encoder resolution parameter</param>
        /// <returns>Return true if a motor was selected and the encoder resolution is available, otherwise return false.</returns>
        public abstract bool TryGetEncoderResolution(out ICAParameter parameter);

        /// <summary>
        /// Sets the encoder resolution.
        /// </summary>
        /// <param name="value">Encoder Resolution</param>
        public abstract void SetEncoderResolution(double value);

        /// <summary>
        /// Gets the encoder direction.
        /// </summary>
        /// <param name="parameter">Encoder direction parameter</param>
        /// <returns>Return true if a motor was selected and the encoder direction is available, otherwise return false.</returns>
        public abstract bool TryGetEncoderDirection(out ICAParameter parameter);

        /// <summary>
        /// Sets the encoder direction.
        /// </summary>
        /// <param name="value">Encoder direction</param>
        public abstract void SetEncoderDirection(double value);

        /// <summary>
        /// Gets the magnetic pole sensing method.
        /// </summary>
        /// <param name="parameter">Magnetic pole sensing method parameter</param>
        /// <returns>Return true if a motor was selected and the magnetic pole sensing method is available, otherwise return false.</returns>
        public abstract bool TryGetMagneticPoleSensingMethod(out ICAParameter parameter);

        /// <summary>
        /// Sets the magnetic pole sensing method.
        /// </summary>
        /// <param name="value">Magnetic pole sensing method</param>
        public abstract void SetMagneticPoleSensingMethod(double value);

        /// <summary>
        /// Forces the parameters upload.
        /// </summary>
        public abstract void ForceParametersUpload();

        /// <summary>
        /// Download parameters from drive
        /// </summary>
        public abstract void ForceParametersDownload();

        /// <summary>
        /// Start the monitoring
        /// </summary>
        public abstract void StartMonitoring();

        /// <summary>
        /// Stops the monitoring
        /// </summary>
        public abstract void StopMonitoring();
        
        /// <summary>
        /// Monitor context for the motor setup manager
        /// </summary>
        public abstract ICAMonitorContext MonitorContext { get; }

        /// <summary>
        /// Reverts the parameters values
        /// </summary>
        public abstract void RevertParameters();

        #region ICAWizardManager interface
        
        /// <summary>
        /// Try to get the manual settings lock state
        /// </summary>
        /// <param name="permission">State of the manual settings lock</param>
        /// <returns>TRUE if the lock state was readed, otherwise FALSE </returns>
        public abstract bool TryGetManualSettingsLockState(out bool permission);

        /// <summary>
        /// Unlock the manual settings for some specifications
        /// </summary>
        public abstract void UnlockManualSettings();

        /// <summary>
        /// Disables the download parameters
        /// </summary>
        public abstract void DisableAutoDownload();

        /// <summary>
        /// Enables the download parameters
        /// </summary>
        public abstract void EnableAutoDownload();

        /// <summary>
        /// Checks the device parameters compatibility
        /// </summary>
        /// <returns>
        /// True if the encoder resolution is compatible, otherwise returns a compatibility value
        /// </returns>
        public abstract bool CheckParametersCompatibility();
        
        #endregion ICAWizardManager interface

        #endregion
    }
}
