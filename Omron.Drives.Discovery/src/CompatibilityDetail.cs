namespace Omron.Drives.Discovery
{
    /// <summary>
    /// Enumeration to define the detail of the comparison applied in device discovey and offline settings
    /// </summary>
    public enum CompatibilityDetail
    {
        /// <summary>
        /// The special firmware compatibility
        /// </summary>
        SpecialFirmwareCompatibility,

        /// <summary>
        /// The default firmware compatibility
        /// </summary>
        DefaultFirmwareCompatibility,

        /// <summary>
        /// The model search.
        /// </summary>
        ModelSearch,

        /// <summary>
        /// Names the catalog (Special, Normal), the communication manager (Subset, Exact) and the KN rules
        /// (DefaultCompatibility) use for the two firmware compatibilities.
        /// </summary>
        Special = SpecialFirmwareCompatibility,
        Subset = SpecialFirmwareCompatibility,
        Normal = DefaultFirmwareCompatibility,
        Exact = DefaultFirmwareCompatibility,
        DefaultCompatibility = DefaultFirmwareCompatibility
    }
}
