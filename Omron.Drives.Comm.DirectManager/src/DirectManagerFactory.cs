namespace Omron.Drives.Comm.DirectManager
{
    using System.Collections.Generic;
    using Omron.Common.DataModel;

    /// <summary>
    /// The direct manager factory.
    /// </summary>
    public class DirectManagerFactory
    {
        /// <summary>
        /// The Slave Number option name
        /// </summary>
        private const string SlaveNumberOption = "SlaveNumber";

        private const string PortNumberOption = "PortNumber";

        /// <summary>
        /// This method creates a Direct Manager based on the connection type provided
        /// </summary>
        /// <param name="connection">
        /// Connection used to determine the DM to create
        /// </param>
        /// <param name="slaveNumber">
        /// The drive slave number
        /// </param>
        /// <param name="portNumber">
        /// The port number
        /// </param>
        /// <returns>The Direct Manager Instance</returns>
        public static IDirectManager Create(ICADeviceConnection connection, byte slaveNumber, int portNumber)
        {
            // Stays null when the connection type has no case below, so callers must check the
            // result before use.
            IDirectManager dm = null;
            IDictionary<string, object> connectOptions = new Dictionary<string, object>();

            switch (connection.Type)
            {
                case ProtocolType.GMonitor:
                    {
                        // Both transports read the slave number from the options under this key,
                        // and they unbox it as a byte, so it must stay a byte here.
                        connectOptions.Add(SlaveNumberOption, slaveNumber);
                        connectOptions.Add(PortNumberOption, portNumber);

                        dm = new GDirectManager(connectOptions);
                        break;
                    }
                case ProtocolType.EtherCat_G5ControlDevice_Direct:
                    {
                        connectOptions.Add(SlaveNumberOption, slaveNumber);

                        dm = new UsbManager(connectOptions);
                        break;
                    }
                case ProtocolType.USB:
                case ProtocolType.ModbusUsb:
                    {
                        connectOptions.Add(SlaveNumberOption, slaveNumber);

                        dm = new ModbusUsbManager(connectOptions);
                        break;
                    }
            }

            return dm;
        }
    }
}
