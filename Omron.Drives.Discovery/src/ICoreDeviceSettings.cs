namespace Omron.Drives.Discovery
{
    /// <summary>
    /// Interface to define core device settings
    /// </summary>
    public interface ICoreDeviceSettings
    {
        /// <summary>
        /// Gets the name of the series.
        /// </summary>
        /// <value>
        /// The name of the series.
        /// </value>
        string SeriesName { get; }

        /// <summary>
        /// Gets the type option.
        /// </summary>
        /// <value>
        /// The type option.
        /// </value>
        string TypeOption { get; }

        /// <summary>
        /// Gets the voltage.
        /// </summary>
        /// <value>
        /// The voltage.
        /// </value>
        string Voltage { get; }

        /// <summary>
        /// Gets the motor capacity.
        /// </summary>
        /// <value>
        /// The motor capacity.
        /// </value>
        int MotorCapacity { get; }

        /// <summary>
        /// Gets the specifications.
        /// </summary>
        /// <value>
        /// The specifications.
        /// </value>
        string Specifications { get; }

        /// <summary>
        /// Gets the special specifications.
        /// </summary>
        /// <value>
        /// The special specifications.
        /// </value>
        string SpecialSpecifications { get; }

        /// <summary>
        /// Gets the firmware number.
        /// </summary>
        /// <value>
        /// The firmware number.
        /// </value>
        int FirmwareNumber { get; }
    }
}
