/*
 * KN-L variant of the KN rules: it remaps one connected firmware value before the shared KN
 * scoring, and it always filters candidates to ECT-L rows, whatever the protocol.
 */
using System;
using System.Data;
using System.Globalization;
using Omron.Common.DataModel;

namespace Omron.Drives.Discovery
{
    internal class CompatibilityKNL : CompatibilityKN
    {
        public CompatibilityKNL(CompatibilityDetail detail)
            : base(detail)
        { }

        protected override int FirmwareCompatibilityQuantifier(long connectedDeviceFirmware, long databaseDeviceFirmware)
        {
            if (connectedDeviceFirmware == 0x9000)
            {
                // A connected firmware of 0x9000 is scored as 0x1010, so it matches database
                // entries at 0x1010 or below after masking.
                connectedDeviceFirmware = 0x1010;
            }

            return base.FirmwareCompatibilityQuantifier(connectedDeviceFirmware, databaseDeviceFirmware);
        }
 
        protected override void OnPreDeviceSettingsFiltering(DataView currentCompleteDevices, ProtocolType protocol)
        {
            // apply a default filter to the response
            currentCompleteDevices.RowFilter = String.Format(CultureInfo.InvariantCulture, " Specifications = '{0}'", "ECT-L");
        }
    }
}
