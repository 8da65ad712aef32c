namespace Omron.Drives.Discovery
{
    /// <summary>
    /// Interface to define complete device
    /// </summary>
    public interface ICompleteDeviceDetails
    {
        /// <summary>
        /// Gets or sets the quantified compatibility.
        /// </summary>
        /// <value>
        /// The quantified compatibility.
        /// </value>
        int QuantifiedCompatibility { get; set; }

        /// <summary>
        /// Gets the device ID.
        /// </summary>
        /// <value>
        /// The device ID.
        /// </value>
        int Devices_DeviceID { get; }

        /// <summary>
        /// Gets the name of the series.
        /// </summary>
        /// <value>
        /// The name of the series.
        /// </value>
        string Devices_SeriesName { get; }

        /// <summary>
        /// Gets the type option.
        /// </summary>
        /// <value>
        /// The type option.
        /// </value>
        string Devices_TypeOption { get; }

        /// <summary>
        /// Gets the voltage.
        /// </summary>
        /// <value>
        /// The voltage.
        /// </value>
        string Devices_Voltage { get; }

        /// <summary>
        /// Gets the motor capacity.
        /// </summary>
        /// <value>
        /// The motor capacity.
        /// </value>
        int Devices_MotorCapacity { get; }

        /// <summary>
        /// Gets the specifications.
        /// </summary>
        /// <value>
        /// The specifications.
        /// </value>
        string Devices_Specifications { get; }

        /// <summary>
        /// Gets the special specifications.
        /// </summary>
        /// <value>
        /// The special specifications.
        /// </value>
        string Devices_SpecialSpecifications { get; }

        /// <summary>
        /// Gets the device group ID.
        /// </summary>
        /// <value>
        /// The device group ID.
        /// </value>
        int Devices_DeviceGroupID { get; }

        /// <summary>
        /// Gets the connection group ID.
        /// </summary>
        /// <value>
        /// The connection group ID.
        /// </value>
        int Devices_ConnectionGroupID { get; }

        /// <summary>
        /// Gets the option board ID.
        /// </summary>
        /// <value>
        /// The option board ID.
        /// </value>
        int Devices_OptionBoardID { get; }

        /// <summary>
        /// Gets the zone ID.
        /// </summary>
        /// <value>
        /// The zone ID.
        /// </value>
        int Devices_ZoneID { get; }

        /// <summary>
        /// Gets the zone mask.
        /// </summary>
        /// <value>
        /// The zone mask.
        /// </value>
        int Devices_ZoneMask { get; }

        /// <summary>
        /// Gets the full name of the device.
        /// </summary>
        /// <value>
        /// The full name of the device.
        /// </value>
        string Devices_DeviceFullName { get; }

        /// <summary>
        /// Gets the name of the model.
        /// </summary>
        /// <value>
        /// The name of the model.
        /// </value>
        string Devices_ModelName { get; }

        /// <summary>
        /// Gets the name of the model caption.
        /// </summary>
        /// <value>
        /// The name of the model caption.
        /// </value>
        string Devices_ModelNameCaption { get; }

        /// <summary>
        /// Gets the application mask.
        /// </summary>
        /// <value>
        /// The application mask.
        /// </value>
        int Devices_ApplicationMask { get; }

        /// <summary>
        /// Gets the device variation ID.
        /// </summary>
        /// <value>
        /// The device variation ID.
        /// </value>
        int DeviceVariations_VariationID { get; }

        /// <summary>
        /// Gets the firmware number.
        /// </summary>
        /// <value>
        /// The firmware number.
        /// </value>
        int DeviceVariations_FirmwareNumber { get; }

        /// <summary>
        /// Gets the case number.
        /// </summary>
        /// <value>
        /// The case number.
        /// </value>
        int DeviceVariations_CASENumber { get; }

        /// <summary>
        /// Gets the case version.
        /// </summary>
        /// <value>
        /// The case version.
        /// </value>
        int DeviceVariations_CASEVersion { get; }

        /// <summary>
        /// Gets the connections code ID.
        /// </summary>
        /// <value>
        /// The connections code ID.
        /// </value>
        int Connections_CodeID { get; }
    }
}
