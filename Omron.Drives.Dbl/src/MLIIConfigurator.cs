/*
 * Configures MLII connections. It sets DEV and CPU, chooses DA2 and MUNIT by protocol type, then
 * sets SUNIT, the IP address and port when known, and the NET defaults. The string is assigned
 * back before DeviceAddress is copied onto the connection.
 */
namespace Omron.Drives.Dbl
{
    using Omron.Common.DataModel;

    class MLIIConfigurator : BaseComConfigurator
    {
        #region "Constructor"
        public MLIIConfigurator()
        {}
        #endregion

        #region "Public Member Functions"

        public override void Configure(ICADeviceConnection dev)
        {
            string data = dev.ConfigString;

            // Start by Setting the CPU and Device Names
            SetDevAndCPU(ref data, dev.Type);

            // NetDrive types turn the gateway off, carry UnitNumber in DA2 with MUNIT 0, and set
            // STANDALONE 0. Serial tunnel types carry UnitNumber in MUNIT with DA2 0. Other types,
            // such as GT1000 or MLII_TCPDrive, set neither.
            switch (dev.Type)
            {
                case ProtocolType.MLII_NetDrive_CJ1M:
                case ProtocolType.MLII_NetDrive_CS1:
                case ProtocolType.MLII_NetDrive_CPM15xx:
                case ProtocolType.MLII_NetDrive_CIO45:                
                    ConfigStringHelper.SetValue(ref data, "DEV", "GATE", "FALSE");
                    ConfigStringHelper.SetValue(ref data, "ADDRESS", "DA2", UnitNumber.ToString());
                    ConfigStringHelper.SetValue(ref data, "ADDRESS", "MUNIT", "0");
                    ConfigStringHelper.SetValue(ref data, "DEV", "STANDALONE", "0");
                    break;

                case ProtocolType.MLII_SerialTunnel_CS1:
                case ProtocolType.MLII_SerialTunnel_CJ1M:
                case ProtocolType.MLII_SerialTunnel_CPM15xx:
                    ConfigStringHelper.SetValue(ref data, "ADDRESS", "MUNIT", UnitNumber.ToString());
                    ConfigStringHelper.SetValue(ref data, "ADDRESS", "DA2", "0");
                    break;

                default:
                    break;
            }

            ConfigStringHelper.SetValue(ref data, "ADDRESS", "SUNIT", DeviceAddress.ToString());

            // Without an MCAddress, any IPADDR and PORT already in the string are kept as they
            // are.
            if (MCAddress != null)
            {
                ConfigStringHelper.SetValue(ref data, "ADDRESS", "IPADDR", MCAddress.ToString());
                ConfigStringHelper.SetValue(ref data, "DRVR", "PORT", MCPort.ToString());
            }

            // Now we need to set some defaults ...
            ConfigStringHelper.SetValue(ref data, "NET", "DUPLEX", "FULL");      // Only a pre-fixed value
            ConfigStringHelper.SetValue(ref data, "NET", "NET", "ETHERNET");     // Only a pre-fixed value
            // Timeout is 10000 unless a caller changes it.
            ConfigStringHelper.SetValue(ref data, "NET", "TMO", Timeout.ToString());       // Session Wait Parameter within a Device
            ConfigStringHelper.SetValue(ref data, "NET", "DUPLEX", "FULL");      // Only a pre-fixed value

            // Setup The Long Property ...
            dev.ConfigString = data;

            // setup quick locate
            IDeviceConnection connection = dev as IDeviceConnection;

            // Only connections that also implement IDeviceConnection get the address copied.
            if (connection != null)
            {
                connection.Address = DeviceAddress;
            }
        }
        #endregion
    }
}
