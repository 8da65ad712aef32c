/*
 * Rotary EtherCAT variant of the KN scoring that rejects database entries at firmware 0x1000
 * unless the connected firmware masks to the same value.
 */
using Omron.Common.DataModel;

namespace Omron.Drives.Discovery
{
    internal class CompatibilityKNRotaryECT : CompatibilityKN
    {
        private const int UncompatibleFirmwareNumber = 0x1000;

        public CompatibilityKNRotaryECT(CompatibilityDetail detail)
            : base(detail)
        { }

        protected override int FirmwareCompatibilityQuantifier(long connectedDeviceFirmware, long databaseDeviceFirmware)
        {
            // Both values are masked before the base call as well, so the base's exact-equality
            // test compares patchless values. For example, 0x1005 and 0x1003 both become 0x1000
            // and score 0xC0.
            connectedDeviceFirmware &= 0xFFF0;
            databaseDeviceFirmware  &= 0xFFF0;
            if (Compatibility == CompatibilityDetail.DefaultFirmwareCompatibility
                && connectedDeviceFirmware != databaseDeviceFirmware
                && databaseDeviceFirmware == UncompatibleFirmwareNumber)
            {
                // Under DefaultFirmwareCompatibility, a 0x1000 database entry would otherwise
                // score 0x40 against any newer connected firmware; here it scores 0.
                return 0;
            }
            else
            {
                return base.FirmwareCompatibilityQuantifier(connectedDeviceFirmware, databaseDeviceFirmware);
            }
        }
    }
}
