using System;
using System.Data;
using Omron.Common.DataModel;

namespace Omron.Drives.Discovery
{
    /// <summary>
    /// Class to define complete device
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("D22A05A0-0E78-4A5B-A26D-B45EFF275C85")]    
    public class CompleteDeviceDetails : ICompleteDeviceDetails
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CompleteDeviceDetails"/> class.
        /// </summary>
        /// <param name="deviceNameRecord">The device name record.</param>
        public CompleteDeviceDetails(DataRow deviceNameRecord)
        {
            // Builds one candidate from a joined database row. Every named column must exist.
            // Convert.ToInt32 throws on a DBNull value, while ToString on DBNull yields an empty
            // string, so text columns may come back empty but numeric ones must be filled.
            this.Devices_DeviceID = Convert.ToInt32(deviceNameRecord["DeviceModelID"]);
            this.Devices_SeriesName = deviceNameRecord["FamilyCode"].ToString();
            this.Devices_TypeOption = deviceNameRecord["TypeOption"].ToString();
            this.Devices_Voltage = deviceNameRecord["Voltage"].ToString();

            this.Devices_MotorCapacity =  Convert.ToInt32(deviceNameRecord["MotorCapacity"]);

            this.Devices_Specifications = deviceNameRecord["Specifications"].ToString();
            this.Devices_SpecialSpecifications = deviceNameRecord["SpecialSpecifications"].ToString();
            this.Devices_DeviceGroupID = Convert.ToInt32(deviceNameRecord["VariationGroupID"]);
            this.Devices_ConnectionGroupID = Convert.ToInt32(deviceNameRecord["ConnectionID"]);
            this.Devices_OptionBoardID = Convert.ToInt32(deviceNameRecord["OptionBoardID"]);
            this.Devices_ZoneID = Convert.ToInt32(deviceNameRecord["ZoneID"]);
            this.Devices_ZoneMask = Convert.ToInt32(deviceNameRecord["ZoneMask"]);
            this.Devices_DeviceFullName = deviceNameRecord["DeviceCommsName"].ToString();
            this.Devices_ModelName = deviceNameRecord["ModelName"].ToString();
            // The caption starts out equal to the model name. It is one of only two writable
            // properties, so it can later diverge from Devices_ModelName.
            this.Devices_ModelNameCaption = Devices_ModelName;
            this.Devices_ApplicationMask = Convert.ToInt32(deviceNameRecord["ApplicationMask"]);
            this.DeviceVariations_VariationID = Convert.ToInt32(deviceNameRecord["VariationID"]);
        	this.DeviceVariations_FirmwareNumber = Convert.ToInt32(deviceNameRecord["FirmwareNumber"]);
            this.DeviceVariations_CASENumber = Convert.ToInt32(deviceNameRecord["CASENumber"]);
            this.DeviceVariations_CASEVersion = Convert.ToInt32(deviceNameRecord["CASEVersion"]);
            this.Connections_CodeID = Convert.ToInt32(deviceNameRecord["CodeID"]);
            // The score starts at zero. The compatibility strategy sets it after construction.
            this.QuantifiedCompatibility = 0;
        }

        #region ICompleteDeviceDetails
        /// <summary>
        /// Gets or sets the quantified compatibility.
        /// </summary>
        /// <value>
        /// The quantified compatibility.
        /// </value>
        public int QuantifiedCompatibility
        {
            // This is the only value the compatibility code writes after construction, and it
            // holds the firmware fit score for this candidate.
            get;
            set;
        }

        /// <summary>
        /// Gets the device ID.
        /// </summary>
        /// <value>
        /// The device ID.
        /// </value>
        public int Devices_DeviceID
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the name of the series.
        /// </summary>
        /// <value>
        /// The name of the series.
        /// </value>
        public string Devices_SeriesName
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the type option.
        /// </summary>
        /// <value>
        /// The type option.
        /// </value>
        public string Devices_TypeOption
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the voltage.
        /// </summary>
        /// <value>
        /// The voltage.
        /// </value>
        public string Devices_Voltage
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the motor capacity.
        /// </summary>
        /// <value>
        /// The motor capacity.
        /// </value>
        public int Devices_MotorCapacity
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the specifications.
        /// </summary>
        /// <value>
        /// The specifications.
        /// </value>
        public string Devices_Specifications
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the special specifications.
        /// </summary>
        /// <value>
        /// The special specifications.
        /// </value>
        public string Devices_SpecialSpecifications
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the device group ID.
        /// </summary>
        /// <value>
        /// The device group ID.
        /// </value>
        public int Devices_DeviceGroupID
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the connection group ID.
        /// </summary>
        /// <value>
        /// The connection group ID.
        /// </value>
        public int Devices_ConnectionGroupID
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the option board ID.
        /// </summary>
        /// <value>
        /// The option board ID.
        /// </value>
        public int Devices_OptionBoardID
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the zone ID.
        /// </summary>
        /// <value>
        /// The zone ID.
        /// </value>
        public int Devices_ZoneID
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the zone mask.
        /// </summary>
        /// <value>
        /// The zone mask.
        /// </value>
        public int Devices_ZoneMask
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the full name of the device.
        /// </summary>
        /// <value>
        /// The full name of the device.
        /// </value>
        public string Devices_DeviceFullName
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the name of the model.
        /// </summary>
        /// <value>
        /// The name of the model.
        /// </value>
        public string Devices_ModelName
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets or sets the name of the model caption.
        /// </summary>
        /// <value>
        /// The name of the model caption.
        /// </value>
        public string Devices_ModelNameCaption
        {
            // Writable, unlike the other row-derived values, so callers can relabel the model
            // without changing Devices_ModelName.
            get; set;
        }

        /// <summary>
        /// Gets the application mask.
        /// </summary>
        /// <value>
        /// The application mask.
        /// </value>
        public int Devices_ApplicationMask
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the device variation ID.
        /// </summary>
        /// <value>
        /// The device variation ID.
        /// </value>
        public int DeviceVariations_VariationID
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the firmware number.
        /// </summary>
        /// <value>
        /// The firmware number.
        /// </value>
        public int DeviceVariations_FirmwareNumber
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the case number.
        /// </summary>
        /// <value>
        /// The case number.
        /// </value>
        public int DeviceVariations_CASENumber
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the case version.
        /// </summary>
        /// <value>
        /// The case version.
        /// </value>
        public int DeviceVariations_CASEVersion
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the connections code ID.
        /// </summary>
        /// <value>
        /// The connections code ID.
        /// </value>
        public int Connections_CodeID
        {
            get;
            private set;
        }
        #endregion
    }
}
