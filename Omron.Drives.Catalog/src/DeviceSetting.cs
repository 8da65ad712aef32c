using System;
using System.Data.Common;
using Omron.Common.DataModel;

namespace Omron.Drives.Catalog
{
    /// <summary>
    /// This specialized <see cref="ICADeviceSetting"/> can contained various device's setting (Motorcapacity or Voltage)
    /// </summary>
    public class DeviceSetting : ICADeviceSetting
    {
        private string code;
        private string caption;
        private string description;
        private DeviceSettingType setting;

        /// <summary>
        /// initializes a new instance of the <see cref="DeviceSetting" />class
        /// </summary>
        /// <param name="reader"><see cref="DbDataReader"/> that represents this setting</param>
        /// <param name="setting">defines the exact type of this setting (Motor... or Voltage...)</param>
        /// <exception cref="ArgumentNullException">When Parameter 'reader' is null</exception>
        public DeviceSetting(DbDataReader reader, DeviceSettingType setting)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader", "Parameter 'reader' cannot be null");
            }

            this.setting = setting;
            // Column values are turned into text, so a DBNull column gives an empty string rather
            // than null.
            code = reader["Code"].ToString();
            caption = reader["Caption"].ToString();
            description = reader["Description"].ToString();
        }

        /// <summary>
        /// Gets the code of this <see cref="ICADeviceSetting"/>
        /// </summary>
        /// <value>The code</value>
        public string Code
        {
            get
            {
                return code;
            }
        }

        /// <summary>
        /// Gets the caption of this <see cref="ICADeviceSetting"/>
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
        /// Gets the description of this <see cref="ICADeviceSetting"/>
        /// </summary>
        /// <value>The description</value>
        public string Description
        {
            get
            {
                return description;
            }
        }

        /// <summary>
        /// Returns a <see cref="string"/> that represents the current <see cref="DeviceSetting"/>.
        /// </summary>
        /// <returns>A <see cref="string"/> that represents this instance.</returns>
        public override string ToString()
        {
            string retVal = string.Empty;
            switch (setting)
            {
                case DeviceSettingType.Voltage:
                    // Voltage shows the caption with the description in brackets, e.g. "200V
                    // (Single phase)", while capacity shows the description only.
                    retVal = Caption + " (" + Description + ")";
                    break;
                case DeviceSettingType.Capacity:
                    retVal = Description;
                    break;
                default:
                    // Any other setting kind makes ToString throw rather than return a default.
                    throw new ArgumentOutOfRangeException();
            }
            return retVal;
        }
    }
}
