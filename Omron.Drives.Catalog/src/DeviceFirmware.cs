using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using Omron.Common.DataModel;

namespace Omron.Drives.Catalog
{
    /// <summary>
    /// Represents a DeviceFirmware in the catalog
    /// </summary>
    public class DeviceFirmware: IDeviceFirmware
    {
        /// <summary>
        /// Group id is part of equality, so two rows with the same version numbers but different
        /// variation groups stay distinct firmwares.
        /// </summary>
        private readonly int variationGroupID;
        private readonly int version;
        private string caption;
        private readonly bool standardFirmware;
        private readonly int caseNumber;
        private readonly int caseVersion;
        private readonly DeviceModel deviceModel;
        private bool firmwareDegraded;

        /// <summary>
        /// initializes a new instance of the <see cref="DeviceFirmware" />class
        /// </summary>
        /// <param name="reader"><see cref="DbDataReader"/> that represents the <see cref="DeviceFirmware"/> to create</param>
        /// <param name="model"><see cref="DeviceModel"/> to wich this instance is associated</param>
        /// <exception cref="ArgumentNullException">When Parameter 'reader' is null</exception>
        /// <exception cref="ArgumentNullException">When Parameter 'model' is null</exception> 
        public DeviceFirmware(DbDataReader reader, DeviceModel model)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader", "Parameter 'reader' cannot be null");
            }
            if (model == null)
            {
                throw new ArgumentNullException("model", "Parameter 'model' cannot be null");
            }
            this.deviceModel = model;
            this.variationGroupID = Convert.ToInt32(reader["VariationGroupID"]);
            this.version = Convert.ToInt32(reader["FirmwareNumber"]);
            this.caseNumber = Convert.ToInt32(reader["CaseNumber"]);
            this.caseVersion = Convert.ToInt32(reader["CaseVersion"]);
            // The caption is computed once here and cached; it reads deviceModel.Family.Type, so
            // deviceModel must be assigned before this call.
            caption = GetFirmwareCaption(version, caseNumber, caseVersion);
            this.standardFirmware = Convert.ToBoolean(reader["IsStandard"]);
        }

        /// <summary>
        /// Gets <see ref="ICACatalogManager"/> to wich this instance is associated
        /// </summary>
        /// <value>an instance of <see ref="ICACatalogManager"/></value>
        public CatalogManager CatalogManager
        {
            get
            {
                return deviceModel.CatalogManager;
            }
        }

        /// <summary>
        /// Gets the caption of this <see cref="ICADeviceFirmware"/>
        /// </summary>
        /// <value>The caption</value>
        public string Caption
        {
            get
            {
                return caption;
            }
        }

        /// <summary>
        /// Gets the id of the device variation group
        /// </summary>
        /// <value>The id</value>
        public int DeviceGroupId
        {
            get
            {
                return this.variationGroupID;
            }
        }

        /// <summary>
        /// Determines whether the firmware is formerly degraded (i.e a firmware that has been removed from the catalog) 
        /// </summary>
        public bool FirmwareDegraded
        {
            get
            {
                return firmwareDegraded;
            }
            internal set
            {
                firmwareDegraded = value;
            }
        }

        /// <summary>
        /// Gets all available connections of this drive
        /// </summary>
        /// <value>Collection of <see cref="ICADeviceConnection"/></value>
        public ICollection<ICADeviceConnection> Connections
        {
            get { return LoadConnections(); }
        }

        /// <summary>
        /// Gets a value indicating whether this firmware is a standard one
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is standard; otherwise, <c>false</c>.
        /// </value>
        public bool IsStandard
        {
            get
            {
                return standardFirmware;
            }
        }

        /// <summary>
        /// Gets the model of the drive
        /// </summary>
        /// <value>The model</value>
        public ICADeviceModel Model
        {
            get
            {
                return deviceModel;
            }
        }

        /// <summary>
        /// Gets the firmware version
        /// </summary>
        public int Version
        {
            get
            {
                return version;
            }
        }

        /// <summary>
        /// Gets the NC firmware version
        /// </summary>
        public int CaseNumber
        {
            get
            {
                return caseNumber;
            }
        }

        /// <summary>
        /// Gets the NV firmware version
        /// </summary>
        public int CaseVersion
        {
            get
            {
                return caseVersion;
            }
        }

        /// <summary>
        /// Returns a <see cref="string"/> that represents the current <see cref="DeviceFirmware"/>.
        /// </summary>
        /// <returns>A <see cref="string"/> that represents this instance.</returns>
        public override string ToString()
        {
            return Caption;
        }

        /// <summary>
        /// Evaluates two <see cref="DeviceFirmware"/>
        /// </summary>
        /// <param name="obj">the object to compare to</param>
        /// <returns>true if the object is the same as this instance</returns>
        public override bool Equals(object obj)
        {
            //// DBNull is acceptable to make the equals attribute return false and not throw an exception.
            if (obj == DBNull.Value)
            {
                return false;
            }

            bool returnValue = false;
            DeviceFirmware instance = obj as DeviceFirmware;
            if (instance != null
                && version == instance.version
                && caseNumber == instance.caseNumber
                && caseVersion == instance.caseVersion
                && Model.Caption == instance.Model.Caption
                && variationGroupID == instance.variationGroupID)
            {
                returnValue = true;
            }
            return returnValue;
        }

        /// <summary>
        /// Gets the hash code.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            string s;
            // Example: version 1, case 23, case 4 and version 12, case 3, case 4 both give "1234",
            // so their hashes match; this is allowed because Equals still tells them apart.
            s = version.ToString(CultureInfo.InvariantCulture)
                + caseNumber.ToString(CultureInfo.InvariantCulture)
                + caseVersion.ToString(CultureInfo.InvariantCulture);
            // The hash ignores model caption and group id while Equals uses them, so equal
            // firmwares always hash alike, as hashing requires.
            return s.GetHashCode();
        }

        /// <summary>
        /// Loads all <see cref="ICADeviceConnection"/> of this instance
        /// </summary>
        /// <returns>A filled collection of <see cref="ICADeviceConnection"/></returns>
        /// <exception cref="CAException">When parameter 'deviceModel' is null</exception>
        /// <exception cref="CAException">When the <see cref="DbDataReader"/> cannot be processed</exception>
        private ICollection<ICADeviceConnection> LoadConnections()
        {
            if (this.deviceModel == null)
            {
                throw new CAException("Parameter 'deviceModel' cannot be null");
            }
            // Only connections whose DeviceTypeID matches this model's device type are kept, even
            // when the provider returns others for the same model name.
            int deviceTypeId = deviceModel.Family.Type.Id;
            ICollection<ICADeviceConnection> connections = new List<ICADeviceConnection>();
            DbDataReader reader = this.deviceModel.CatalogManager.CurrentProvider.GetConnections(deviceModel.Name, this.variationGroupID);
            //// See #1610 : We want to propose connection only for correct device type ie we does not want to propose CX1 connection for CX3.
            if (reader == null)
            {
                throw new CAException("Cannot create a DbDataReader");
            }

            // A row must pass the zone and application masks, then the protocol filter, then the
            // device type check; a row failing any check is skipped without error.
            while (reader.Read())
            {
                int apply = Convert.ToInt32(reader["ApplicationMask"]);
                int zone = Convert.ToInt32(reader["ZoneMask"]);
                if (CatalogManager.ValidateMasks(zone, apply))
                {
                    ProtocolType id = (ProtocolType)Convert.ToInt32(reader["CodeID"]);
                    if (CatalogManager.ValidateUnitFilter(id))
                    {
                        int equipmentId = Convert.ToInt32(reader["DeviceTypeID"]);
                        if (equipmentId == deviceTypeId)
                        {
                            DeviceConnection unitInfo = new DeviceConnection(reader, this);
                            connections.Add(unitInfo);
                        }
                        else
                        {
                            // A row that passed both filters but has another device type is traced
                            // and dropped, not returned.
                            System.Diagnostics.Trace.WriteLine("Found Connection with wrong type.");
                        }
                    }
                }
            }
            // The reader is closed only on normal exit; an exception thrown from a row leaves it
            // open.
            reader.Close();
            return connections;
        }

        /// <summary>
        /// Returns the string version of the firmware version
        /// </summary>
        /// <param name="firmwareNumber">the version number</param>
        /// <returns>the string version of the version number</returns>
        public string GetFirmwareCaption(int firmwareNumber)
        {
            // Passes zero for case number and case version, so an inverter caption shows the
            // firmware number alone.
            return this.GetFirmwareCaption(firmwareNumber, 0, 0);
        }

        /// <summary>
        /// Returns the string version of the firmware version
        /// </summary>
        /// <param name="firmwareNumber">the version number</param>
        /// <param name="caseNumber">the case number</param>
        /// <param name="caseVersion">the case version</param>
        /// <returns>the string version of the version number</returns>
        private string GetFirmwareCaption(int firmwareNumber, int caseNumber, int caseVersion)
        {
            string caption = string.Empty;
            int position = 0;
            switch ((EnDeviceType)this.deviceModel.Family.Type.Id)
            {
                case EnDeviceType.Inverter:
                    // A case suffix appears only if case number plus case version is above zero,
                    // e.g. 105, 2, 1 gives "105-2-1", and 105, 0, 0 gives "105".
                    if (caseNumber + caseVersion > 0)
                    {
                        caption = string.Format(CultureInfo.InvariantCulture, "{0}-{1}-{2}", firmwareNumber, caseNumber, caseVersion);
                    }
                    else
                    {
                        caption = firmwareNumber.ToString(CultureInfo.InvariantCulture);
                    }
                    break;
                case EnDeviceType.Servo:
                    // Servo versions are shown in hex, and only the first '0' digit becomes a dot,
                    // e.g. 0x103 becomes "1.3".
                    caption = firmwareNumber.ToString("X", CultureInfo.InvariantCulture);
                    position = caption.IndexOf("0", StringComparison.OrdinalIgnoreCase);
                    // No dot is placed when there is no '0' or the only '0' is the last digit,
                    // e.g. 0x120 stays "120".
                    if (position != -1 && position != (caption.Length - 1))
                    {
                        caption = caption.Remove(position, 1).Insert(position, ".");
                        // For these families the last hex digit is also replaced by "x", e.g.
                        // 0x1023 gives "1.2x"; this happens only once a dot has been placed.
                        if (this.deviceModel.Family.Code == "R88D-KN" || this.deviceModel.Family.Code == "R88D-KT" || this.deviceModel.Family.Code == "R88D-KP" || this.deviceModel.Family.Code == "R88D-KN-L" || this.deviceModel.Family.Code == "R88D-KN-SK" || this.deviceModel.Family.Code == "R88D-KN-SG")
                        {
                            int lastCharacIndex = caption.ToString(CultureInfo.InvariantCulture).Length - 1;
                            caption = caption.Remove(lastCharacIndex, 1).Insert(lastCharacIndex, "x");
                        }
                    }
                    break;
                case EnDeviceType.Motion:
                case EnDeviceType.PLC:
                    caption = firmwareNumber.ToString("X", CultureInfo.InvariantCulture);
                    position = caption.IndexOf("0", StringComparison.OrdinalIgnoreCase);
                    if (position != -1 && position != (caption.Length - 1))
                    {
                        caption = caption.Remove(position, 1).Insert(position, ".");
                    }
                    // Unlike the servo branch, the "x" replacement here runs whether or not a dot
                    // was placed.
                    if (this.deviceModel.Family.Code == "GX" || this.deviceModel.Family.Code == "GRT1")
                    {
                        // An empty caption cannot reach this point, because a formatted int always
                        // has at least one hex digit.
                        int lastCharacIndex = caption.ToString(CultureInfo.InvariantCulture).Length - 1;
                        caption = caption.Remove(lastCharacIndex, 1).Insert(lastCharacIndex, "x");
                    }
                    break;
            }
            // Device types not listed in the switch get an empty caption.
            return caption;
        }
    }
}
