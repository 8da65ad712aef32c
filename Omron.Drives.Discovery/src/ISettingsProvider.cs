namespace Omron.Drives.Discovery
{
    /// <summary>
    /// Interface to define settings profiver
    /// </summary>
    public interface ISettingsProvider
    {
        /// <summary>
        /// Gets or sets the strategy.
        /// </summary>
        /// <value>
        /// The strategy.
        /// </value>
        DeviceSettingsStrategyType Strategy { get; set; }
        
        /// <summary>
        /// Gets the settings.
        /// </summary>
        /// <param name="devModelString">The dev model string.</param>
        /// <param name="devFirmwareString">The dev firmware string.</param>
        /// <param name="firmwareFormat">The firmware format.</param>
        /// <param name="detailOfCompatibility">The detail of compatibility.</param>
        /// <returns></returns>
        ICoreDeviceSettings GetSettings(string devModelString, string devFirmwareString, DeviceFirmwareFormat firmwareFormat, CompatibilityDetail detailOfCompatibility);
        
        /// <summary>
        /// Gets the firmware settings.
        /// </summary>
        /// <param name="devFirmwareString">The dev firmware string.</param>
        /// <param name="firmwareFormat">The firmware format.</param>
        /// <param name="completeFirmware">The core dev settings.</param>
        bool GetFWSettings(string devFirmwareString, DeviceFirmwareFormat firmwareFormat, ref CompleteFirmware completeFirmware);

        /// <summary>
        /// Gets the name of the model.
        /// </summary>
        /// <param name="devModelString">The dev model string.</param>
        /// <returns></returns>
        string GetModelNamefromString(string devModelString);
    }
}
