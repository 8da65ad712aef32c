/*
 * Gathers catalog data into one DataSet by asking the data provider for the complete device list
 * filtered by application type, then the voltage and motor capacity tables. The constructor only
 * stores its inputs and creates an empty DataSet; the tables appear only after Initialize runs.
 */
using Omron.Common.DataModel;
using Omron.Drives.Db;
using System.Data;

namespace Omron.Drives.Catalog
{
    internal class DevicesInfoDataSet
    {
        private readonly IDataProvider provider;
        private readonly ApplicationType applicationType;

        public DevicesInfoDataSet(IDataProvider provider, ApplicationType applicationType)
        {
            this.provider = provider;
            this.applicationType = applicationType;
            DriveDataSet = new DataSet();
        }

        public DataSet DriveDataSet { get; private set; }

        /// <summary>
        /// The renames use positions 0 to 2, so they only hit the tables just added when the
        /// DataSet starts empty.
        /// </summary>
        public void Initialize()
        {
            DriveDataSet.Tables.Add(provider.GetCompleteDevices((int)applicationType));
            DriveDataSet.Tables[0].TableName = "CompleteDevices";

            DriveDataSet.Tables.Add(provider.GetVoltages());
            DriveDataSet.Tables[1].TableName = "VoltageTable";

            DriveDataSet.Tables.Add(provider.GetMotorCapacities());
            DriveDataSet.Tables[2].TableName = "CapacityTable";
        }
    }
}
