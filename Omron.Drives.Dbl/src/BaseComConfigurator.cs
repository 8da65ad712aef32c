/*
 * Holds the connection settings shared by the configurators, with defaults of a 10000 timeout,
 * port 9600 and mode 0. Subclasses implement Configure by editing a connection's configuration
 * string through ConfigStringHelper and writing it back.
 */
using System;
using System.Net;
using System.IO.Ports;

namespace Omron.Drives.Dbl
{   
    using Omron.Common.DataModel;

    abstract class BaseComConfigurator : IComConfigurator
    {
        #region IComConfigurator Members

        public abstract void Configure(Omron.Common.DataModel.ICADeviceConnection dev);

        public int DeviceAddress { get; set; }
        public System.Net.IPAddress MCAddress { get; set; }
        public int MCPort { get; set; }
        public string MCName { get; set; }
        public int MCMode { get; set; }
        public string UnitName { get; set; }
        public int UnitNumber { get; set; }
        public int Timeout { get; set; }
        public string UsbPort { get; set; }

        #endregion

        protected BaseComConfigurator()
        {
            Timeout = 10000; 
            MCPort = 9600;
            MCMode = 0;
        }

        /// <summary>
        /// Requires MCName to be set, since it is split without a null check. DEV gets one
        /// dash-separated part of MCName and CPU gets the whole name. For "A-B", NetDrive types
        /// give DEV:B and other types give DEV:A. A name without a dash is used whole either way.
        /// </summary>
        protected string SetDevAndCPU(ref string configString, ProtocolType devType)
        {
            string MCname = MCName;
            string[] SplitName = MCname.Split('-');

            if (SplitName.Length > 0)
            {
                switch (devType)
                {
                    case ProtocolType.MLII_NetDrive_CJ1M:
                    case ProtocolType.MLII_NetDrive_CS1:
                        if (SplitName.Length > 1) MCname = SplitName[1];
                        else MCname = SplitName[0];
                        break;
                    default:
                        MCname = SplitName[0];
                        break;
                }
            }

            ConfigStringHelper.SetValue(ref configString, "DEV", "DEV", MCname);
            // Any GDEV section is then dropped, so one left from an earlier configuration does not
            // carry over.
            ConfigStringHelper.SetValue(ref configString, "DEV", "CPU", this.MCName);

            // remove GDEV section... it may exists from a previous configuration.
            ConfigStringHelper.RemoveSection(ref configString, "GDEV");
            return configString;
        }
    }
}
