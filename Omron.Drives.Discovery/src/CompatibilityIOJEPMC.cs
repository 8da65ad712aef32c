namespace Omron.Drives.Discovery
{
   using System;

   /// <summary>
   /// Class representing the behavior for a compatibility in the IO class modules for JEPMC device.
   /// </summary>
   class CompatibilityIOJEPMC : CompatibilityIO
   {
      /// <summary>
      /// Field containing the model name.
      /// </summary>
      private const string DefaultModelName = "JEPMC-IO2310/IO2330";

      /// <summary>
      /// Initializes a new instance of the CompatibilityIOJEPMC class.
      /// </summary>
      /// <param name="detail">Type that defines how to select the compatible device.</param>
      public CompatibilityIOJEPMC(CompatibilityDetail detail)
         : base(detail)
      {
      }

      /// <summary>
      /// Gets the device settings based on the device value.
      /// </summary>
      /// <param name="devModelString">String containing the device series name.</param>
      /// <param name="devFirmware">Firmware of the device.</param>
      /// <param name="identificatorSetup">Protocol, application and zone of the device.</param>
      /// <returns>
      /// The settings that match the module. It should be only one, but is the developer responsibility to assure the uniqueness.
      /// </returns>
      public override ICompleteDeviceDetails GetDeviceSettings(string devModelString, CompleteFirmware devFirmware, MISetupStruct identificatorSetup)
      {
         // A device reporting this identifier string is looked up under the fixed catalogue model
         // name instead; devModelString must not be null here.
         if (devModelString.Contains("SIO-64-00-00-00"))
         {
            devModelString = CompatibilityIOJEPMC.DefaultModelName;
         }

         return base.GetDeviceSettings(devModelString, devFirmware, identificatorSetup);
      }
   }
}
