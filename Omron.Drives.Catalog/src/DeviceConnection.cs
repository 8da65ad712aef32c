/*
 * Wraps one database row that describes how a device model communicates. The constructor reads the
 * model, protocol, option board, function group, address type and vendor fields, and keeps only
 * the CXDBL section of any extended property string. The caption is not taken from the row: it is
 * looked up by name id through the firmware's catalog manager on first use and then cached. A new
 * connection always starts Offline with board firmware 0. Equality and hashing depend only on the
 * protocol type.
 */
using Omron.Common.DataModel;
using Omron.Drives.Db;
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace Omron.Drives.Catalog
{
    public class DeviceConnection : IDeviceConnection, ICADeviceConnection
    {
        /// <summary>
        /// Key of the section in DeviceCommsProperties whose values are exposed through Properties.
        /// </summary>
        private const string sectionCXDBL = "CXDBL";

        private int deviceModelId;
        private int nameId;
        private string caption;
        private string configString;
        private string gatewayConfigString;
        private DeviceFirmware firmware;
        private ProtocolType protocolType;
        private string boardName;
        private Dictionary<string, object> properties = new Dictionary<string, object>();
        private DeviceStateType connectioMode;
        private int boardId;
        private int boardGroupId;
        private int boardFirmware;
        private ExtendedProperties deviceProperties;
        private string vendorName;

        /// <summary>
        /// Firmware is checked before reader, so when both are null the exception names firmware.
        /// </summary>
        public DeviceConnection(DbDataReader reader, DeviceFirmware firmware)
        {
            if (firmware == null)
            {
                throw new ArgumentNullException("firmware", "Parameter 'firmaware' cannot be null");
            }
            if (reader == null)
            {
                throw new ArgumentNullException("reader", "Parameter 'reader' cannot be null");
            }
            boardFirmware = 0; // No firmware connected to the device
            connectioMode = DeviceStateType.Offline;

            this.firmware = firmware;

            deviceModelId = Convert.ToInt32(reader["DeviceModelID"]);
            protocolType = (ProtocolType)Convert.ToInt32(reader["CodeID"]);

            // ConfigString stays null when the column holds an empty string; both config strings
            // can be assigned later, and the gateway string is never read from the row.
            if (reader["ConfigString"] != null && !string.IsNullOrEmpty(reader["ConfigString"].ToString()))
            {
                configString = (string)reader["ConfigString"];
            }
            nameId = Convert.ToInt32(reader["NameID"]);

            // The rowset has boardname as None if the board is not selected
            boardName = "None";
            // A DBNull column fails this string type test and leaves the placeholder in place.
            if (reader["OptionBoardName"].GetType() == typeof(string))
            {
                boardName = (string)reader["OptionBoardName"];
            }

            boardGroupId = Convert.ToInt32(reader["OptionBoardGroupID"]);
            boardId = Convert.ToInt32(reader["OptionBoardID"]);

            FunctionGroupId = Convert.ToInt32(reader["FuncGroupID"]);
            MemoryMapping = Convert.ToInt32(reader["AddressType"]);

            vendorName = (string)reader["DeviceCommsName"];
            // Without a string here, properties keeps the empty dictionary created by its
            // initializer, so Properties is never null.
            if (reader["DeviceCommsProperties"].GetType() == typeof(string))
            {
                deviceProperties = new ExtendedProperties((string)reader["DeviceCommsProperties"]);
                // GetProperties returns the section's own dictionary rather than a copy, so
                // changes made through Properties also change deviceProperties.
                properties = deviceProperties.GetProperties(sectionCXDBL);
            }
        }

        public int FunctionGroupId
        {
            get;
            set;
        }

        public int BoardId
        {
            get
            {
                return boardId;
            }
        }

        public int BoardGroupId
        {
            get
            {
                return boardGroupId;
            }
        }

        public int BoardFirmware
        {
            get
            {
                return boardFirmware;
            }
        }

        /// <summary>
        /// Reading Caption may trigger a catalog lookup on first access; ToString goes through the
        /// same path.
        /// </summary>
        public string Caption
        {
            get
            {
                return LoadCaption();
            }
        }

        public string BoardName
        {
            get { return boardName; }
        }

        public DeviceStateType ConnectionMode
        {
            get { return connectioMode; }
        }

        public int Id
        {
            get { return deviceModelId; }
        }

        public string ConfigString
        {
            get
            {
                return configString;
            }
            set
            {
                configString = value;
            }
        }

        public string GatewayConfigString
        {
            get
            {
                return gatewayConfigString;
            }
            set
            {
                gatewayConfigString = value;
            }
        }

        public ICADeviceFirmware Firmware
        {
            get { return firmware; }
        }

        public ProtocolType Type
        {
            get
            {
                return protocolType;
            }
        }

        public int Address { get; set; }

        public int MemoryMapping { get; set; }

        public Dictionary<string, object> Properties { get { return properties; } }

        public override string ToString()
        {
            return Caption;
        }

        /// <summary>
        /// Connections with the same protocol type compare equal even when model, board or config
        /// differ; GetHashCode uses the same single field, so hashing agrees with this.
        /// </summary>
        public override bool Equals(object obj)
        {
            DeviceConnection devConnection = obj as DeviceConnection;
            if (devConnection != null)
            {
                return devConnection.protocolType == protocolType;
            }
            else
            {
                // A null or non-DeviceConnection argument reaches Object.Equals, which compares
                // references and so returns false.
                return base.Equals(obj);
            }
        }

        public override int GetHashCode()
        {
            return protocolType.GetHashCode();
        }

        public string VendorName
        {
            get
            {
                return vendorName;
            }
        }

        /// <summary>
        /// The lookup happens only while caption is null, so a null result from GetName is retried
        /// on the next access.
        /// </summary>
        private string LoadCaption()
        {
            if (caption == null)
            {
                caption = firmware.CatalogManager.GetName(nameId);
            }
            return caption;
        }
    }
}
