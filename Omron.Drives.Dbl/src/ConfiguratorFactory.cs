namespace Omron.Drives.Dbl
{
    using Omron.Common.DataModel;

    /// <summary>
    /// Creates a configurator specific to your gateway device connection configuration string type; 
    /// used with the class ConfigStringConfigurator.
    /// </summary>
    public class ConfiguratorFactory
    {
        #region Constructor
        public ConfiguratorFactory()
        {
            // The default is true, so MLII protocols get MLIIConfigurator unless this is set to
            // false.
            this.UseLegacy = true;
        }
        #endregion

        #region Public Properties
        public bool UseLegacy { get; set; }
        #endregion

        #region Public Functions
        /// <summary>
        /// Creates a vendor specific type gateway configuration string type based
        /// on the ProtocolType that is passed.  ProtocolType identifies controller family
        /// such as MLII, NJ, etc. 
        /// </summary>
        /// <param name="protocol"></param>
        /// <returns>IComConfigurator for use assigning your configuration string, or null if the protocol is not supported.</returns>
        public IComConfigurator Create(ProtocolType protocol)
        {
            IComConfigurator result = null; 

            switch (protocol)
            {
                case ProtocolType.MLII_SerialTunnel_CS1:
                case ProtocolType.MLII_SerialTunnel_CJ1M:
                case ProtocolType.GT1000:
                case ProtocolType.MLII_SerialTunnel_CPM15xx:
                    result = CreateMLIIConfigurator(); 
                    break;
                case ProtocolType.MLII_NetDrive_CJ1M:
                case ProtocolType.MLII_NetDrive_CS1:
                    result = CreateMLIIConfigurator();
                    // The network drive gateways are named MCH72; SetDevAndCPU puts a name with a
                    // '-' part after the dash into DEV for these types.
                    result.MCName = "MCH72";
                    break;
                case ProtocolType.MLII_TCPDrive:
                    result = CreateMLIIConfigurator();
                    break;
                case ProtocolType.MLII_NetDrive_CIO45:
                case ProtocolType.MLII_NetDrive_CPM15xx:
                    result = new EtherCatNetConfigurator();
                    // Unlike the other types, both EtherCAT cases set MCName here, so SetDevAndCPU
                    // does not receive a null name.
                    result.MCName = "NC81";
                    break;
                case ProtocolType.MIIIC_SerialTunnel_CIO45:
                case ProtocolType.MIIIC_SerialTunnel_CIO45_2:
                case ProtocolType.G9SP_Ex:
                    result = new EtherCatNetConfigurator(); 
                    break;
                case ProtocolType.GDirect:
                    result = new GDirectConfigurator(); 
                    break;
                case ProtocolType.GBowler:
                case ProtocolType.USB:
                case ProtocolType.SSP:
                case ProtocolType.FINS:
                case ProtocolType.QJ73msg:
                case ProtocolType.QJ71gp:
                case ProtocolType.NJ_NetDrive:
                case ProtocolType.G9SP:
                    // Types listed here, and any type not listed, return null, so callers must
                    // check for it.
                    break;
            }

            return result; 
        }
        #endregion

        #region "Private Member Functions"
        private IComConfigurator CreateMLIIConfigurator()
        {
            // MLIINetConfigurator adds only NET.FRAME on top of what MLIIConfigurator sets.
            if (UseLegacy)
            {
                return new MLIIConfigurator();
            }
            return new MLIINetConfigurator();
        }
        #endregion
    }
}
