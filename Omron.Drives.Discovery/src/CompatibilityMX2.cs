/*
 * MX2 strategy that uses the default device-settings lookup, then extends the found model caption
 * with its specification codes.
 */
using Omron.Common.DataModel;

namespace Omron.Drives.Discovery
{
    internal class CompatibilityMX2 : CompatibilityDefault
    {
        public CompatibilityMX2(CompatibilityDetail detail)
            : base(detail)
        { }

        public override ICompleteDeviceDetails GetDeviceSettings(ICoreDeviceSettings coreDevSettings, MISetupStruct identificatorSetup)
        {
            CompleteDeviceDetails currentCompleteDeviceDetail = base.GetDeviceSettings(coreDevSettings, identificatorSetup) as CompleteDeviceDetails;
            // The as cast yields null when the base returns null or a type other than
            // CompleteDeviceDetails, and that null is what the method returns.
            if (currentCompleteDeviceDetail != null)
            {
                if (!string.IsNullOrEmpty(currentCompleteDeviceDetail.Devices_Specifications))
                {
                    // Each non-empty suffix is appended with a dash, so caption X with
                    // Specifications E and SpecialSpecifications S becomes X-E-S.
                    currentCompleteDeviceDetail.Devices_ModelNameCaption += string.Format("-{0}", currentCompleteDeviceDetail.Devices_Specifications);
                }

                if (!string.IsNullOrEmpty(currentCompleteDeviceDetail.Devices_SpecialSpecifications))
                {
                    currentCompleteDeviceDetail.Devices_ModelNameCaption += string.Format("-{0}", currentCompleteDeviceDetail.Devices_SpecialSpecifications);
                }
            }
            return currentCompleteDeviceDetail;
        }
    }
}
