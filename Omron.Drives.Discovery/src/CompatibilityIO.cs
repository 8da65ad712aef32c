namespace Omron.Drives.Discovery
{
   using System;

   /// <summary>
   /// Class representing the behavior for a compatibility in the IO class modules.
   /// </summary>
   class CompatibilityIO : CompatibilityDefault
   {
      /// <summary>
      /// Initializes a new instance of the CompatibilityIO class.
      /// </summary>
      /// <param name="detail">Type that defines how to select the compatible device.</param>
      public CompatibilityIO(CompatibilityDetail detail)
         : base(detail)
      {
      }

      /// <summary>
      /// Quantify the device from a list of values into a defined range of values in this case the IO
      /// firmware is a defined range.
      /// </summary>
      /// <param name="devFirmware">Firmware of the device.</param>
      /// <param name="compatibleItem">Information of the suitable Devide.</param>
      /// <returns>Complatibility degree between 0 (no compatibility), 64 (proper compatibility) and 192 (highest degree of compatibility).</returns>
      protected override int FirmwareCompatibilityQuantifier(CompleteFirmware devFirmware, ICompleteDeviceDetails compatibleItem)
      {
         // No compatibility
         int compatibility = 0;
         // An exact match on the full firmware always scores 192 regardless of detail level.
         int fwTemporalValue = devFirmware.FirmwareNumber;

         if (fwTemporalValue == compatibleItem.DeviceVariations_FirmwareNumber)
         {
            compatibility |= Convert.ToInt32("11000000", 2);
         }
         else
         {
            // Making XXX0 the fw
            fwTemporalValue &= 0xFFF0;

            // With the enum's default detail only the masked exact match counts; older catalogue
            // firmware scores 0 instead of 64.
            if (this.Compatibility == default(CompatibilityDetail) && fwTemporalValue == compatibleItem.DeviceVariations_FirmwareNumber)
            {
               compatibility |= Convert.ToInt32("11000000", 2);
            }

            // The masked comparisons run only at this detail level; others score 0 unless the full
            // firmware matched exactly.
            if (this.Compatibility == CompatibilityDetail.DefaultFirmwareCompatibility)
            {
               if (fwTemporalValue == compatibleItem.DeviceVariations_FirmwareNumber)
               {
                  compatibility |= Convert.ToInt32("11000000", 2);
               }
               else if (compatibleItem.DeviceVariations_FirmwareNumber < fwTemporalValue)
               {
                  compatibility |= Convert.ToInt32("01000000", 2);
               }
            }
         }

         return compatibility;
      }
   }
}
