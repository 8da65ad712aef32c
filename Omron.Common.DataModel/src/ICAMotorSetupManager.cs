using System.Collections.Generic;

namespace Omron.Common.DataModel
{
    /// <summary>
    /// Motor setup wizard; the offline and online flows share this contract.
    /// </summary>
    public interface ICAMotorSetupManager : ICAWizardManager
    {
        bool IsOnline { get; }

		/// <summary>
		/// Initialize the wizard and bootstrap it.
		/// </summary>
		void Initialize();

		/// <summary>
		/// Retrieve a collection of device and currents pairs the wizard found.
		/// </summary>
		ICollection<ICADeviceCurrent> GetDeviceInfos();

		/// <summary>
		/// Returns the device and current selected, as well as the
		/// motor being used.
		/// Returns false if found no device
		/// </summary>
		bool TryGetDeviceInfo(out ICADeviceCurrent deviceInfo, out ICADeviceMotor selectedMotor);

		/// <summary>
		/// Set the motor currented used.
		/// </summary>
		void SetMotorParameters(ICADeviceCurrent devCurrent, ICADeviceMotor devMotor);
        
        /// <summary>
        /// Each TryGet returns false when the device does not have the setting, and the matching
        /// Set should then not be called.
        /// </summary>
        bool TryGetEncoderType(out EncoderType encoderType);
        void SetEncoderType(EncoderType encoderType);

        bool TryGetEncoderResolution(out ICAParameter parameter);  
        void SetEncoderResolution(double value);

        bool TryGetEncoderDirection(out ICAParameter parameter);     
        void SetEncoderDirection(double value);

        bool TryGetMagneticPoleSensingMethod(out ICAParameter parameter);
        void SetMagneticPoleSensingMethod(double value);

        /// <summary>
        /// Forces a transfer regardless of the auto-download setting.
        /// </summary>
        void ForceParametersUpload();
        void ForceParametersDownload();

        bool TryGetManualSettingsLockState(out bool permission);
        void UnlockManualSettings();       

        ICollection< ICAParameter > GetParameters(ParameterFilter filter);

        void StartMonitoring();
        void StopMonitoring();

        /// <summary>
        /// Disabling auto-download lets a wizard step change several parameters before they reach
        /// the drive; it should be enabled again afterwards.
        /// </summary>
        void DisableAutoDownload();
        void EnableAutoDownload();
        
        bool CheckParametersCompatibility();
        ICAMonitorContext MonitorContext { get; }
        
		/// <summary>
		/// Revert parameters to their original values in between steps.
		/// </summary>
		void RevertParameters();
    }
}
