using System;
using Omron.Common.DataModel;

namespace Omron.Drives.Discovery
{
    /// <summary>
    /// Firmware information of a device, including the case number and version.
    /// </summary>
    public struct CompleteFirmware
    {
        /// <summary>
        /// Firmware number as held by the catalogue; it is 0 when the firmware was not parsed.
        /// </summary>
        public int FirmwareNumber;
        public int CaseVersion;
        public int CaseNumber;

        public CompleteFirmware(ICADeviceFirmware firmware)
        {
            FirmwareNumber = firmware.Version;
            CaseNumber = firmware.CaseNumber;
            CaseVersion = firmware.CaseVersion;
        }
    }
}
