/*
 * Firmware matching and candidate filtering for the KN drive family. Both firmware overloads end
 * in the long overload, which scores a connected firmware against a database firmware as a bit
 * value: 0xC0 for the same firmware, 0x40 for a compatible one, 0 otherwise. The score depends on
 * the Compatibility level kept by the base class. The filtering hook narrows the candidate device
 * view by protocol before device settings are looked up.
 */
using System;
using System.Data;
using System.Globalization;
using Omron.Common.DataModel;

namespace Omron.Drives.Discovery
{
    internal class CompatibilityKN : CompatibilityDefault
    {
        public CompatibilityKN(CompatibilityDetail detail)
            : base(detail)
        { }

        protected override int FirmwareCompatibilityQuantifier(CompleteFirmware devFirmware, ICompleteDeviceDetails compatibleItem)
        {
            // Only the firmware number is compared; case number and version play no part. The call
            // is virtual, so subclass overrides of the long overload apply here too.
            return FirmwareCompatibilityQuantifier(devFirmware.FirmwareNumber, compatibleItem.DeviceVariations_FirmwareNumber);
        }

        protected override void OnPreDeviceSettingsFiltering(DataView currentCompleteDevices, ProtocolType protocol)
        {
            // apply a default filter depending on the protocol
            if (protocol == ProtocolType.CANopen)
            {
                base.OnPreDeviceSettingsFiltering(currentCompleteDevices, protocol);
                
            }
            else if (protocol == ProtocolType.EtherCat)
            {
                // EtherCAT limits the view to rows whose Specifications is ECT. Protocols other
                // than CANopen and EtherCAT leave the view untouched in this override.
                currentCompleteDevices.RowFilter = string.Format(CultureInfo.InvariantCulture, " Specifications = '{0}'", "ECT");
            }
        }

        protected override int FirmwareCompatibilityQuantifier(long connectedDeviceFirmware, long databaseDeviceFirmware)
        {
            int retValue = 0;
            if (connectedDeviceFirmware == databaseDeviceFirmware)
            {
                // Base-2 "11000000" is 0xC0, the same-firmware score.
                retValue |= Convert.ToInt32("11000000", 2);
            }
            else
            {
                // normalize firmware values, by removing the patch firmware information
                connectedDeviceFirmware &= 0xFFF0;
                // Masking with 0xFFF0 clears the lowest hex digit and every bit above bit 15, so
                // 0x1023 becomes 0x1020.
                databaseDeviceFirmware &= 0xFFF0;

                // Compare patchless firmware if compatibility is setted by Default
                if (Compatibility == CompatibilityDetail.DefaultCompatibility && connectedDeviceFirmware == databaseDeviceFirmware)
                {
                    retValue |= Convert.ToInt32("11000000", 2);
                }
                if (Compatibility == CompatibilityDetail.DefaultFirmwareCompatibility)
                {
                    if (connectedDeviceFirmware == databaseDeviceFirmware)
                    {
                        retValue |= Convert.ToInt32("11000000", 2);
                    }
                    else if (databaseDeviceFirmware < connectedDeviceFirmware)
                    {
                        // Base-2 "01000000" is 0x40. For example, connected 0x1023 and database
                        // 0x1011 mask to 0x1020 and 0x1010, and the older database entry scores as
                        // compatible. Only DefaultFirmwareCompatibility accepts older firmware;
                        // other levels return 0 here.
                        retValue |= Convert.ToInt32("01000000", 2);
                    }
                }
            }
            return retValue;
        }
    }
}
