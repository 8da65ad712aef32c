namespace Omron.Drives.Discovery
{
    /// <summary>
    /// Enumeration to define the firmware compatibility
    /// </summary>
    public enum FirmwareCompatibility
    {
        /// <summary>
        /// No info
        /// </summary>
        None,

        /// <summary>
        /// No compatibles device with firmnware compatibility
        /// </summary>
        NoCompatibles,

        /// <summary>
        /// Compatibles device with firmware compatibility
        /// </summary>
        Compatibles,

        /// <summary>
        /// Same firmware
        /// </summary>
        SameFirmware
    }
}
