namespace Omron.Common.DataModel
{
    /// <summary>
    /// Device-specific options. Call CustomizeOptions before LoadSettings, so the values are loaded
    /// into options that match the device and firmware.
    /// </summary>
    public interface ICADeviceOptions
    {
        #region Methods
        
        /// <summary>
        /// Creates a custom options that depends on the type of device/firmware.
        /// </summary>
        void CustomizeOptions();
        
        /// <summary>
        /// Loads the options values file.
        /// </summary>
        /// <param name="device">The device.</param>

        void LoadSettings(ICADevice device);
        #endregion
    }
}
