namespace Omron.Drives.Discovery
{
    /// <summary>
    /// Enumeration to define device compatibility strategy
    /// </summary>
    internal enum DeviceCompatibilityStrategyType
    {
        /// <summary>
        /// The default
        /// </summary>
        Default,

        /// <summary>
        /// The MX2
        /// </summary>
        MX2,
    }
}
