/*
 * Copies series, full device name, model name and the application and zone bit masks out of one
 * catalog DataRow into read-only properties.
 */
using Omron.Common.DataModel;
using System;
using System.Data;

namespace Omron.Drives.Catalog
{
    public class DeviceName : ICADeviceName
    {
        public DeviceName(DataRow deviceNameRecord)
        {
            // DBNull text columns become empty strings through ToString, but the two mask columns
            // must hold convertible numbers or Convert.ToInt32 throws.
            SeriesName = deviceNameRecord["FamilyCode"].ToString();
            DeviceFullName = deviceNameRecord["DeviceCommsName"].ToString();
            DeviceModel = deviceNameRecord["ModelName"].ToString();
            ApplicationMask = Convert.ToInt32(deviceNameRecord["ApplicationMask"]);
            ZoneMask = Convert.ToInt32(deviceNameRecord["ZoneMask"]);
        }
        public string SeriesName { get; private set; }
        public string DeviceFullName { get; private set; }
        public string DeviceModel { get; private set; }
        public int ApplicationMask { get; private set; }
        public int ZoneMask { get; private set; }
    }
}
