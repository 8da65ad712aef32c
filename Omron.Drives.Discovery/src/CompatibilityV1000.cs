/*
 * V1000 firmware matching that folds the firmware number, case number and case version into one
 * long value, and then scores those values with the inherited long comparison. The firmware check
 * maps that score to a FirmwareCompatibility value.
 */
using Omron.Common.DataModel;

namespace Omron.Drives.Discovery
{
    /// <summary>
    /// Model identification to identify variations models for V1000 drive.
    /// </summary>
    internal class CompatibilityV1000 : CompatibilityDefault
    {
        public CompatibilityV1000(CompatibilityDetail detail)
            : base(detail)
        { }

        /// <summary>
        /// Checks the firmware compatibility between the current device and the connected device.
        /// </summary>
        /// <param name="currentDevice">The current device.</param>
        /// <param name="connectedDevice">The connected device details.</param>
        public override FirmwareCompatibility CheckFirmwareComaptibility(ICABaseDevice currentDevice, ICompleteDeviceDetails connectedDevice)
        {
            FirmwareCompatibility completeFirmareCompatibility = FirmwareCompatibility.None;
            // The current device's live firmware is packed the same way as the database details,
            // so both sides of the comparison share one layout.
            CompleteFirmware compatibleItem = new CompleteFirmware(currentDevice.Connection.Firmware);
            int result = FirmwareCompatibilityQuantifier(GetCompleteFirmware(connectedDevice), GetCompleteFirmware(compatibleItem));
            // A score of 0x40 maps to Compatibles, 0 to NoCompatibles and 0xC0 to SameFirmware.
            // Any other score leaves None.
            switch (result)
            {
                case 0x40:
                    completeFirmareCompatibility = FirmwareCompatibility.Compatibles;
                    break;

                case 0x0:
                    completeFirmareCompatibility = FirmwareCompatibility.NoCompatibles;
                    break;

                case 0xC0:
                    completeFirmareCompatibility = FirmwareCompatibility.SameFirmware;
                    break;
            }

            return completeFirmareCompatibility;
        }

        protected override int FirmwareCompatibilityQuantifier(CompleteFirmware devFirmware, ICompleteDeviceDetails compatibleitem)
        {
            // Unlike the KN family, case number and version take part in the comparison because
            // both sides are packed first.
            return FirmwareCompatibilityQuantifier(GetCompleteFirmware(devFirmware), GetCompleteFirmware(compatibleitem));
        }

        private long GetCompleteFirmware(CompleteFirmware firmware)
        {
            return GetCompleteFirmware(firmware.FirmwareNumber, firmware.CaseNumber, firmware.CaseVersion);
        }

        private long GetCompleteFirmware(ICompleteDeviceDetails firmware)
        {
            return GetCompleteFirmware(firmware.DeviceVariations_FirmwareNumber, firmware.DeviceVariations_CASENumber, firmware.DeviceVariations_CASEVersion);
        }

        private long GetCompleteFirmware(int firmware, int caseNum, int caseVer)
        {
            long completeFirmware = firmware;
            // A firmware value whose low 16 bits are all zero is shifted down first, so 0x12340000
            // and 0x1234 pack to the same value.
            if ((completeFirmware & 0xFFFF) == 0)
            {
                completeFirmware >>= 16;
            }
            completeFirmware = (completeFirmware << 16) + caseNum;
            // The layout is firmware, then case number, then case version, 16 bits each. Firmware
            // 0x1234 with case 2 and version 3 gives 0x123400020003. The fields stay separate only
            // while each case value is below 0x10000.
            completeFirmware = (completeFirmware << 16) + caseVer;
            return completeFirmware;
        }
    }
}
