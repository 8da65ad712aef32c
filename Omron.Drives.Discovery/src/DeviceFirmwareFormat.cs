namespace Omron.Drives.Discovery
{
    /// <summary>
    /// Enumeration to define the firmware format
    /// </summary>
    public enum DeviceFirmwareFormat
    {
        /// <summary>
        /// The decimal
        /// </summary>
        Decimal,

        /// <summary>
        /// The hexadecimal
        /// </summary>
        Hexadecimal,

        /// <summary>
        /// The special
        /// </summary>
        Special,

        /// <summary>
        /// Names the catalog (Hexa), the settings providers (Integer) and the communication manager (Numeric) use.
        /// </summary>
        Hexa = Hexadecimal,
        Integer = Decimal,
        Numeric = Decimal,
    }
}
