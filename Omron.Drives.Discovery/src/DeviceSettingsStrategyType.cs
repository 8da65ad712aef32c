namespace Omron.Drives.Discovery
{
    /// <summary>
    /// Enumeration to define the settings strategy
    /// </summary>
    public enum DeviceSettingsStrategyType
    {
        /// <summary>
        /// The separate parameters
        /// </summary>
        SeparateParameters,

        /// <summary>
        /// The device string
        /// </summary>
        DeviceString
    }
}
