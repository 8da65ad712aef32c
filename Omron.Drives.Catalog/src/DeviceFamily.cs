using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Omron.Common.DataModel;

namespace Omron.Drives.Catalog
{
    /// <summary>
    /// Represents a DeviceFamily in the catalog
    /// </summary>
    public class DeviceFamily : ICADeviceFamily
    {
        private string caption;
        private string familyCode;
        private string seriesName;
        private DisplayType displayType;
        private DeviceType deviceType;
        private string familySeries;

        /// <summary>
        /// initializes a new instance of the <see cref="DeviceFamily" />class
        /// </summary>
        /// <param name="reader"><see cref="DbDataReader"/> that represents the group to create</param>
        /// <param name="type"><see cref="DeviceType"/> to wich this instance is associated</param>
        /// <exception cref="ArgumentNullException">When Parameter 'reader' is null</exception>
        /// <exception cref="ArgumentNullException">When Parameter 'type' is null</exception> 
        public DeviceFamily(DbDataReader reader, DeviceType type)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader", "Parameter 'reader' cannot be null");
            }

            if (type == null)
            {
                throw new ArgumentNullException("type", "Parameter 'type' cannot be null");
            }
            // Code comes from ConfigName and Series from FamilyCode; callers that filter by family
            // code, such as firmware captions, see ConfigName. A DBNull column makes these casts
            // throw.
            this.familyCode = (string)reader["ConfigName"];
            this.seriesName = (string)reader["FamilyCode"];
            this.familySeries = (string)reader["FamilySeries"];
            this.caption = (string)reader["DisplayName"];
            this.displayType = (DisplayType)Convert.ToInt32(reader["DisplayType"]);
            this.deviceType = type;
        }

        /// <summary>
        /// Gets the caption of this <see cref="ICADeviceFamily"/>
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
        /// Gets the family code of this <see cref="ICADeviceFamily"/>
        /// </summary>
        /// <value>The code</value>
        public string Code
        {
            get
            {
                return familyCode;
            }
        }

        /// <summary>
        /// Gets the device affiliation   (e.g {CJ1 for CJ1M}
        /// </summary>
        public string Series
        {
            get
            {
                return seriesName;
            }
        }

        /// <summary>
        /// Gets the family series  (e.g. ?R88D-KN}
        /// </summary>
        public string SuperSeries
        {
            get
            {
                return familySeries;
            }
        }

        /// <summary>
        /// Gets all available device models for this group.
        /// </summary>
        /// <value>Collection of <see cref="ICADeviceModel"/></value>
        public ICollection<ICADeviceModel> Models
        {
            get { return LoadModels(); }
        }

        /// <summary>
        /// Gets all available device settings for this group.
        /// </summary>
        /// <value>Collection of <see cref="ICADeviceSetting"/></value>
        public ICollection<ICADeviceSetting> Settings
        {
            get { return LoadSettings(); }
        }

        /// <summary>
        /// Gets the device type of this group
        /// </summary>
        public ICADeviceType Type
        {
            get
            {
                return deviceType;
            }
        }

        /// <summary>
        /// Gets <see ref="CatalogManager"/> to wich this instance is associated
        /// </summary>
        /// <value>an instance of <see ref="CatalogManager"/></value>
        public CatalogManager CatalogManager
        {
            get
            {
                return deviceType.CatalogManager;
            }
        }

        /// <summary>
        /// Gets the DisplayType
        /// </summary>
        protected internal DisplayType DisplayType
        {
            get
            {
                return this.displayType;
            }
        }

        /// <summary>
        /// Returns a <see cref="string"/> that represents the current <see cref="DeviceFamily"/>.
        /// </summary>
        /// <returns>A <see cref="string"/> that represents this instance.</returns>
        public override string ToString()
        {
            return Caption;
        }

        /// <summary>
        /// Evaluates two <see cref="DeviceFamily"/>
        /// </summary>
        /// <param name="obj">the object to compare to</param>
        /// <returns>true if the object is the same as this instance</returns>
        public override bool Equals(object obj)
        {
            DeviceFamily otherFamily = obj as DeviceFamily;
            if (otherFamily != null)
            {
                // Equality and hash both use familyCode, so it must not be null for an instance
                // that is compared or hashed.
                return otherFamily.familyCode.Equals(this.familyCode);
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
            return familyCode.GetHashCode();
        }

        /// <summary>
        /// Loads all <see cref="ICADeviceSetting"/> of this instance
        /// </summary>
        /// <returns>A filled collection of <see cref="ICADeviceSetting"/></returns>
        private ICollection<ICADeviceSetting> LoadSettings()
        {
            ICollection<ICADeviceSetting> settingsResult = new List<ICADeviceSetting>();
            // Only the voltages of this family's display type that some model of the family
            // actually uses are kept, matched on caption text.
            ICollection<ICADeviceSetting> voltages = this.LoadVoltages();
            ICollection<string> usedVoltages = this.FindUsedVoltages();

            foreach (ICADeviceSetting setting in voltages)
            {
                if (usedVoltages.Contains(setting.Caption))
                {
                    settingsResult.Add(setting);
                }
            }

            return settingsResult;
        }

        /// <summary>
        /// Loads all device models  of this family instance
        /// </summary>
        /// <returns>A filled collection of <see cref="ICADeviceModel"/></returns>
        /// <exception cref="CAException">When Parameter 'familyCode' is null</exception>
        /// <exception cref="CAException">When Parameter 'deviceType' is null</exception>
        /// <exception cref="CAException">When the <see cref="DbDataReader"/> cannot be processed</exception>
        private ICollection<ICADeviceModel> LoadModels()
        {
            if (this.deviceType == null)
            {
                throw new CAException("Parameter 'deviceType' cannot be null");
            }
            if (this.familyCode == null)
            {
                throw new CAException("Parameter 'familyCode' cannot be null");
            }

            List<ICADeviceModel> models = new List<ICADeviceModel>();
            DbDataReader reader = deviceType.CatalogManager.CurrentProvider.GetModels(deviceType.Id, familyCode);
            if (reader == null)
            {
                throw new CAException("Cannot create a DbDataReader");
            }

            while (reader.Read())
            {
                int apply = Convert.ToInt32(reader["ApplicationMask"]);
                int zone = Convert.ToInt32(reader["ZoneMask"]);
                // Unlike the other loaders, the protocol code is read before the mask check, so a
                // row needs a CodeID column even when it is filtered out.
                ProtocolType id = (ProtocolType)Convert.ToInt32(reader["CodeID"]);
                if (deviceType.CatalogManager.ValidateMasks(zone, apply)
                    && this.CatalogManager.ValidateUnitFilter(id))
                {
                    ICADeviceModel model = CreateModel(reader);
                    // Duplicates are removed through DeviceModel.Equals, which compares model ids.
                    if (!models.Contains(model))
                    {
                        models.Add(model);
                    }
                }
            }
            reader.Close();
            // Models are sorted by caption with the culture-sensitive string comparison, so the
            // order can differ between cultures.
            models.Sort(delegate(ICADeviceModel model1, ICADeviceModel model2)
            {
                return model1.Caption.CompareTo(model2.Caption);
            });
            return models;
        }

        /// <summary>
        /// Loads a collection of <see cref="ICADeviceSetting"/> of this instance
        /// </summary>
        /// <returns>The filled collection of <see cref="ICADeviceSetting"/></returns>
        /// <exception cref="CAException">When Parameter 'seriesName' is null</exception>
        /// <exception cref="CAException">When Parameter 'deviceType'/' is null</exception>
        /// <exception cref="CAException">When the <see cref="DbDataReader"/> cannot be processed</exception>
        private ICollection<ICADeviceSetting> LoadVoltages()
        {
            if (seriesName == null)
            {
                throw new CAException("Parameter 'seriesName' cannot be null");
            }
            if (deviceType == null)
            {
                throw new CAException("Parameter 'deviceType' cannot be null");
            }
            List<ICADeviceSetting> list = new List<ICADeviceSetting>();
            DbDataReader reader = deviceType.CatalogManager.CurrentProvider.GetVoltages(seriesName);

            if (reader == null)
            {
                throw new CAException("Cannot create a DbDataReader");
            }

            while (reader.Read())
            {
                DisplayType setting = (DisplayType)Convert.ToInt32(reader["DisplayType"]);
                if (setting == this.displayType)
                {
                    DeviceSetting ds = new DeviceSetting(reader, DeviceSettingType.Voltage);
                    list.Add(ds);
                }
            }
            reader.Close();

            return list;
        }

        /// <summary>
        /// Loads all settings (Voltage,Capacity...)used by drives of this family of this device
        /// </summary>
        /// <returns>The filled collection of string representing the used settings</returns>
        /// <exception cref="CAException">When Parameter 'familyCode' is null</exception>
        /// <exception cref="CAException">When Parameter 'deviceType'/' is null</exception>
        /// <exception cref="CAException">When the <see cref="DbDataReader"/> cannot be processed</exception>
        private ICollection<string> FindUsedVoltages()
        {
            if (familyCode == null)
            {
                throw new CAException("Parameter 'familyCode' cannot be null");
            }
            if (deviceType == null)
            {
                throw new CAException("Parameter 'deviceType' cannot be null");
            }
            List<string> usedVoltages = new List<string>();
            // Uses the same query as LoadModels but without mask or protocol filters, so voltages
            // of models hidden by those filters still count as used.
            DbDataReader reader = deviceType.CatalogManager.CurrentProvider.GetModels(deviceType.Id, familyCode);

            if (reader == null)
            {
                throw new CAException("Cannot create a DbDataReader");
            }

            while (reader.Read())
            {
                // The voltage column is compared as text against the setting captions in
                // LoadSettings, so both must be written identically.
                string currentVoltage = reader["Voltage"].ToString();
                if (!usedVoltages.Contains(currentVoltage))
                {
                    usedVoltages.Add(currentVoltage);
                }
            }
            reader.Close();

            return usedVoltages;
        }

        /// <summary>
        /// Creates a model of this family
        /// </summary>
        /// <param name="reader"><see cref="DbDataReader"/> that represents the model</param>
        /// <returns>the instanciated model</returns>
        internal ICADeviceModel CreateModel(DbDataReader reader)
        {
            string s = this.Code;
            ICADeviceModel model;
            // Only the "3G3MX2" family code creates the specialized model type; every other family
            // uses DeviceModel.
            if (s != null && s == "3G3MX2")
            {
                model = new DeviceModelMX2(reader, this);
            }
            else
            {
                model = new DeviceModel(reader, this);
            }
            return model;
        }
    }
}
