/*
 * Configures a USB-direct drive connection. It requires UsbPort, then sets the drive series, speed
 * and port. When the connection also implements IDeviceConnection, it records DeviceAddress both
 * on the connection and as ADDRESS SUNIT.
 */
using System;
using System.Globalization;

namespace Omron.Drives.Dbl
{
    using Omron.Common.DataModel;

    class GDirectConfigurator : BaseComConfigurator
    {
        #region Constructor
        public GDirectConfigurator()
        { }
        #endregion

        #region Overrides
        public override void Configure(ICADeviceConnection dev)
        {
            // This check runs before any edit, so a missing port leaves dev.ConfigString
            // unchanged.
            if (String.IsNullOrEmpty(this.UsbPort))
            {
                throw new InvalidOperationException("UsbPort can not be null or empty"); 
            }

            string data = dev.ConfigString;
            ConfigStringHelper.SetValue(ref data, "DEV", "SERIE", "R88D-KT");
            ConfigStringHelper.SetValue(ref data, "DRVR", "SELSPEED", "0");
            ConfigStringHelper.SetValue(ref data, "DRVR", "PORT", UsbPort);

            IDeviceConnection connection = dev as IDeviceConnection;

            if (connection != null)
            {
                connection.Address = DeviceAddress; 
                ConfigStringHelper.SetValue(ref data, "ADDRESS", "SUNIT", DeviceAddress.ToString(CultureInfo.InvariantCulture)); 
            }

            dev.ConfigString = data;
        }
        #endregion
    }
}
