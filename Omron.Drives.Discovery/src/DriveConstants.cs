using System.Data;

namespace Omron.Drives.Discovery
{
    /// <summary>
    /// Values shared by the catalog, the discovery and the communication manager.
    /// </summary>
    public static class DriveConstants
    {
        /// <summary>
        /// The catalog's complete devices, voltages and capacities (tables "CompleteDevices", "VoltageTable" and
        /// "CapacityTable"); set by CatalogManager.GetDevices, null until then.
        /// </summary>
        public static DataSet DevicesInfoDataSet { get; set; }
    }
}
