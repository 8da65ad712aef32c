/*
 * A caller fills in these settings before calling Configure, which rewrites the connection's
 * configuration string from them.
 */
namespace Omron.Drives.Dbl
{
    using Omron.Common.DataModel;
    using Omron.Drives.Dbl;

    public interface IComConfigurator
    {
        int DeviceAddress { get; set; }
        System.Net.IPAddress MCAddress { get; set; }
        int MCPort { get; set; }
        int Timeout { get; set; }
        string MCName { get; set; }
        string UnitName { get; set; }
        int UnitNumber { get; set; }
        string UsbPort { get; set; }

        void Configure(ICADeviceConnection dev);
    }
}
