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
        ModelSearch
    }
}
