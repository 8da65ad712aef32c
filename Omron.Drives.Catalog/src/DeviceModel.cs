using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Omron.Common.DataModel;

namespace Omron.Drives.Catalog
{
    /// <summary>
    /// Represents a DeviceModel in the catalog
    /// </summary>
    public class DeviceModel : ICADeviceModel
    {
        private readonly int modelIdentifier;
        private readonly string name;
        private readonly DeviceFamily deviceFamily;
        private readonly string specifications = string.Empty;
        private readonly string specialSpecifications = string.Empty;
        private readonly string typeOption;
        private readonly string voltage;
        private readonly int motorCapacity;
        private string caption;
        private ICADeviceSetting voltageSetting;
        private ICADeviceSetting capacitySetting;

        /// <summary>
        /// initializes a new instance of the <see cref="DeviceModel" />class
        /// </summary>
        /// <param name="reader"><see cref="DbDataReader"/> that represents the model to create</param>
        /// <param name="family"><see cref="DeviceFamily"/> to wich this instance is associated</param>
        /// <exception cref="ArgumentNullException">When Parameter 'reader' is null</exception>
        /// <exception cref="ArgumentNullException">When Parameter 'family' is null</exception> 
        public DeviceModel(DbDataReader reader, DeviceFamily family)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader", "Parameter 'reader' cannot be null");
            }
            if (family == null)
            {
                throw new ArgumentNullException("family", "Parameter 'family' cannot be null");
            }

            this.deviceFamily = family;
            this.modelIdentifier = Convert.ToInt32(reader["DeviceModelID"]);
            this.name = (string)reader["ModelName"];
            // Caption starts equal to the model name and is extended below only for device type 0.
            this.caption = name;
            this.typeOption = reader["TypeOption"].ToString(); ;
            this.voltage = (string)reader["Voltage"];
            this.motorCapacity = Convert.ToInt32(reader["MotorCapacity"]);
            this.DatabaseZoneId = Convert.ToInt32(reader["ZoneID"]);

            object obj = reader["SpecialSpecifications"];
            // With device type 0 and a non-empty special specification, the caption gets it
            // appended as it stands, e.g. "ABC" with "X1" gives "ABC-X1", while the stored
            // property is trimmed.
            if (family.Type.Id == 0 && obj != DBNull.Value && !string.IsNullOrEmpty((string)obj))
            {
                caption = caption + "-" + obj;
                this.specialSpecifications = obj.ToString().Trim();
            }

            object objSpec = reader["Specifications"];
            if (objSpec != DBNull.Value)
            {
                this.specifications = objSpec.ToString().Trim();
            }
        }

        /// <summary>
        /// Gets DatabaseZoneId
        /// </summary>
        public int DatabaseZoneId
        {
            get;
            set;
        }

        /// <summary>
        /// Gets typeOption
        /// </summary>
        public string TypeOption
        {
            get
            {
                return this.typeOption;
            }
        }

        /// <summary>
        /// Gets Specifications
        /// </summary>
        public string Specifications
        {
            get
            {
                return this.specifications;
            }
        }

        /// <summary>
        /// Gets SpecialSpecifications
        /// </summary>
        public string SpecialSpecifications
        {
            get
            {
                return this.specialSpecifications;
            }
        }

        /// <summary>
        /// Gets the caption of this <see cref="ICADeviceModel"/>
        /// </summary>
        /// <value>The caption</value>
        public string Caption
        {
            get { return caption;}
            protected set
            {
                caption = value;
            } 
        }

        /// <summary>
        /// Gets the name of this <see cref="ICADeviceModel"/>
        /// </summary>
        /// <value>The name</value>
        public string Name
        {
            get
            {
                return name;
            }
        }

        /// <summary>
        /// Gets the group of this model
        /// </summary>
        public ICADeviceFamily Family
        {
            get
            {
                return deviceFamily;
            }
        }

        /// <summary>
        /// Gets the voltage of this <see cref="ICADeviceModel"/>
        /// </summary>
        /// <value>The voltage</value>
        public ICADeviceSetting Voltage
        {
            get
            {
                // The voltage is looked up once and cached; a null result is not cached, so it is
                // queried again on the next access.
                return voltageSetting ?? (voltageSetting = LoadVoltage());
            }
        }

        /// <summary>
        /// Gets the motor capacity of this <see cref="ICADeviceModel"/>
        /// </summary>
        /// <value>The motor capacity</value>
        /// 
        public ICADeviceSetting MotorCapacity
        {
            get
            {
                return capacitySetting ?? (capacitySetting = LoadMotorCapacity());
            }
        }

        /// <summary>
        /// Gets all firmwares of this model
        /// </summary>
        /// <value>A collection of <see cref="ICADeviceFirmware"/></value>
        public ICollection<ICADeviceFirmware> Firmwares
        {
            get
            {
                return LoadFirmwares();
            }
        }

        /// <summary>
        /// Gets id of this device
        /// </summary>
        internal int ID
        {
            get
            {
                return this.modelIdentifier;
            }
        }

        /// <summary>
        /// Gets <see ref="CatalogManager"/> to wich this instance is associated
        /// </summary>
        /// <value>an instance of <see ref="CatalogManager"/></value>
        internal CatalogManager CatalogManager
        {
            get
            {
                return this.deviceFamily.CatalogManager;
            }
        }

        /// <summary>
        /// Returns a <see cref="string"/> that represents the current <see cref="DeviceModel"/>.
        /// </summary>
        /// <returns>A <see cref="string"/> that represents this instance.</returns>
        public override string ToString()
        {
            return this.Caption;
        }

        /// <summary>
        /// Evaluates two <see cref="DeviceModel"/>
        /// </summary>
        /// <param name="obj">the object to compare to</param>
        /// <returns>true if the object is the same as this instance</returns>
        public override bool Equals(object obj)
        {
            ICADeviceModel otherModel = obj as ICADeviceModel;
            if (otherModel != null)
            {
                DeviceModel deviceModel = otherModel as DeviceModel;
                if (deviceModel != null)
                {
                    // Two DeviceModels are compared by database id; any other ICADeviceModel is
                    // compared by caption.
                    return deviceModel.ID == modelIdentifier;
                }

                return otherModel.Caption.Equals(this.Caption);
            }

            return base.Equals(obj);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. 
        /// </returns>
        public override int GetHashCode()
        {
            // The hash uses the caption while Equals uses the id, so two models with the same id
            // but different captions would hash differently.
            return this.caption.GetHashCode();
        }

        /// <summary>
        /// Loads the voltage of this instance
        /// </summary>
        /// <returns></returns>
        private DeviceSetting LoadVoltage()
        {
            return LoadSettings(DeviceSettingType.Voltage);
        }

        /// <summary>
        /// Loads the motor capacity data of this instance
        /// </summary>
        /// <returns></returns>
        private DeviceSetting LoadMotorCapacity()
        {
            return LoadSettings(DeviceSettingType.Capacity);
        }

        /// <summary>
        /// Load Voltage or Capacity data
        /// </summary>
        /// <param name="setting">value defining which kind of setting to load</param>
        /// <returns>the requested setting, otherwise null</returns>
        /// <exception cref="ArgumentOutOfRangeException">If the setting is not a member of <see cref="DeviceSettingType"/></exception>
        private DeviceSetting LoadSettings(DeviceSettingType setting)
        {
            DeviceSetting settingsResult = null;
            DeviceFamily df = this.Family as DeviceFamily;
            if (df != null)
            {
                DbDataReader reader = null;
                switch (setting)
                {
                    case DeviceSettingType.Voltage:
                        // Series, display type and the model's voltage text together pick the
                        // description row.
                        reader = this.CatalogManager.CurrentProvider.GetVoltageDescription(deviceFamily.Series, (long)df.DisplayType, this.voltage);
                        break;
                    case DeviceSettingType.Capacity:
                        reader = this.CatalogManager.CurrentProvider.GetMotorCapacityFromVoltageAndCapacity(deviceFamily.Series, (long)df.DisplayType, this.motorCapacity, this.voltage);
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("setting");
                }

                if (reader != null)
                {
                    // Only the first matching row is used; with no row the result is null.
                    if (reader.Read())
                    {
                        settingsResult = new DeviceSetting(reader, setting);
                    }
                    reader.Close();
                }
            }

            return settingsResult;
        }

        /// <summary>
        /// Loads all <see cref="ICADeviceFirmware"/> of this instance
        /// </summary>
        /// <returns></returns>
        private ICollection<ICADeviceFirmware> LoadFirmwares()
        {
            ICollection<ICADeviceFirmware> firmwares = new List<ICADeviceFirmware>();
            DbDataReader reader = this.CatalogManager.CurrentProvider.GetFirmwares(this.modelIdentifier);
            if (reader == null)
            {
                throw new CAException("Cannot create a DbDataReader");
            }

            while (reader.Read())
            {
                int apply = Convert.ToInt32(reader["ApplicationMask"]);
                int zone = Convert.ToInt32(reader["ZoneMask"]);
                if (CatalogManager.ValidateMasks(zone, apply))
                {
                    ProtocolType id = (ProtocolType)Convert.ToInt32(reader["CodeID"]);
                    if (CatalogManager.ValidateUnitFilter(id))
                    {
                        DeviceFirmware dfw = new DeviceFirmware(reader, this);
                        // Duplicates are removed by DeviceFirmware.Equals; the cast assumes the
                        // list holds only DeviceFirmware, which is true because it is built here.
                        bool contains = firmwares.Cast<DeviceFirmware>().Contains(dfw);
                        if (!contains)
                        {
                            firmwares.Add(dfw);
                        }
                    }
                }
            }
            reader.Close();

            return firmwares;
        }
    }
}
