/*
 * Rewrites a connection's configuration string for Ethernet gateway access. Configure sets DEV and
 * CPU first, then fixed DRVR and NET values, then the ADDRESS options, and assigns the result back
 * to the connection. SetValue inserts each option right after its section header, so options set
 * later come first within a section.
 */
namespace Omron.Drives.Dbl
{
    using Omron.Common.DataModel;

    class EtherCatNetConfigurator : BaseComConfigurator
    {
        private const string ConfigStringKN = "[DEV]DEV:SDRV;OPBOARD:47;OPBOARDT:10;TONLINE:1000;TONLINETRESH:1050;SERIE:R88D-KN;[GDEV]DEV:CJ1M;CLOCK:TRUE;CPU:CPU11;EM:E,0,32768,WORD,RW,1,RAM;GATE:TRUE;REMOTE:TRUE;UM:UM,0,12288,WORD,RW,1,RAM;[ADDRESS]SUNIT:1;DA2:4;MUNIT:0;IPADDR:10.83.50.6;[DRVR]PORT:9600;SELSPEED:0;[NET]DUPLEX:FULL;FRAME:2000;NET:ETHERNET;TMO:2000;";

        #region "Public Member Functions"
        public override void Configure(Omron.Common.DataModel.ICADeviceConnection dev)
        {
            // Options
            // CPU:CJ1M

            string data = dev.ConfigString;

            // Start by Setting the CPU
            this.SetDevAndCPU(ref data, dev.Type);
            ConfigStringHelper.SetValue(ref data, "DRVR", "PORT", string.Empty + this.MCPort);
            ConfigStringHelper.SetValue(ref data, "DRVR", "SELSPEED", "0");
            ConfigStringHelper.SetValue(ref data, "NET", "DUPLEX", "FULL");
            ConfigStringHelper.SetValue(ref data, "NET", "FRAME", "2000");
            ConfigStringHelper.SetValue(ref data, "NET", "NET", "ETHERNET");
            ConfigStringHelper.SetValue(ref data, "NET", "TMO", "2000");

            ConfigStringHelper.SetValue(ref data, "ADDRESS", "SUNIT", string.Empty + this.DeviceAddress);
            // NetDrive types carry UnitNumber in DA2 with MUNIT 0, and MIIIC serial tunnel types
            // do the reverse. For example, UnitNumber 3 on MLII_NetDrive_CIO45 gives DA2:3 and
            // MUNIT:0. Other types leave both untouched.
            switch (dev.Type)
            {
                case ProtocolType.MLII_NetDrive_CJ1M:
                case ProtocolType.MLII_NetDrive_CS1:
                case ProtocolType.MLII_NetDrive_CPM15xx:
                case ProtocolType.MLII_NetDrive_CIO45:
                    ConfigStringHelper.SetValue(ref data, "ADDRESS", "DA2", UnitNumber.ToString());
                    ConfigStringHelper.SetValue(ref data, "ADDRESS", "MUNIT", "0");
                    break;
                case ProtocolType.MIIIC_SerialTunnel_CIO45:
                case ProtocolType.MIIIC_SerialTunnel_CIO45_2:
                    ConfigStringHelper.SetValue(ref data, "ADDRESS", "MUNIT", UnitNumber.ToString());
                    ConfigStringHelper.SetValue(ref data, "ADDRESS", "DA2", "0");
                    break;
            }

            // MCAddress must be set here. Because edits go to a local copy until the last line, a
            // throw at this point leaves dev.ConfigString as it was.
            ConfigStringHelper.SetValue(ref data, "ADDRESS", "IPADDR", this.MCAddress.ToString());

            dev.ConfigString = data;
        }
        #endregion
    }
}
