namespace Omron.Drives.Discovery
{
   using System;
   using System.Collections.Generic;
   using System.Globalization;
   using Omron.Common.DataModel;

   /// <summary>
   /// This class is the strategy definition for the settings extraction.
   /// </summary>
   public abstract class DeviceSettingsProviderStrategy : ISettingsProvider
   {
      /// <summary>
      /// Gets or sets an enumeration value that defines the way to extract device parameters.
      /// </summary>
      public DeviceSettingsStrategyType Strategy
      {
         get;
         set;
      }

      #region Methods

      /// <summary>
      /// Gets the device settings from the device model and firmware. It assumes the SeparateParameters strategy type.
      /// </summary>
      /// <param name="devModelString">String containing the device series name.</param>
      /// <param name="devFirmwareString">String containing the device firmware.</param>
      /// <param name="firmwareFormat">Number format used for the device firmware.</param>
      /// <param name="detailOfCompatibility">Compatibility degree of the devices that will be used.</param>
      /// <returns>The settings for the device, or null if none exist.</returns>
      public virtual ICoreDeviceSettings GetSettings(string devModelString, string devFirmwareString, DeviceFirmwareFormat firmwareFormat, CompatibilityDetail detailOfCompatibility)
      {
         // The base never identifies a device; derived strategies override this to build settings
         // from the model and firmware strings, so callers must handle null.
         return null;
      }

      /// <summary>
      /// Gets the device firmware number and case number from the device firmware text based on the firmware number format.
      /// </summary>
      /// <param name="devFirmwareString">String containing the device firmware.</param>
      /// <param name="firmwareFormat">Number format used for the device firmware.</param>
      /// <param name="completeFirmware">Firmware extracted from the device.</param>
      /// <returns>True if the extraction could be made, false in other case.</returns>
      /// <exception cref="T:System.ArgumentNullException">The returned device firmware string cannot be null or empty.
      /// or
      /// The returned device firmware string cannot be decoded (wrong format)</exception>
      public virtual bool GetFWSettings(string devFirmwareString, DeviceFirmwareFormat firmwareFormat, ref CompleteFirmware completeFirmware)
      {
         bool valuesToNumberExtractedOk = false;
         NumberStyles numberFormat = NumberStyles.Any;

         if (string.IsNullOrEmpty(devFirmwareString))
         {
            valuesToNumberExtractedOk = false;
            // Throwing here means the method never returns false for empty input; callers must
            // catch the exception instead.
            throw new ArgumentNullException("devFirmwareString", "The returned device firmware string cannot be null or empty");
         }

         // If the firmware number is in integer format, then use an Integer conversion else Hexadecimal
         if (firmwareFormat == DeviceFirmwareFormat.Integer)
         {
            numberFormat = NumberStyles.Integer;
         }
         else if (firmwareFormat == DeviceFirmwareFormat.Hexadecimal)
         {
            numberFormat = NumberStyles.HexNumber;
         }
         else
         {
            valuesToNumberExtractedOk = false;

            // Any format other than Integer or Hexadecimal is rejected here, so the Special format
            // is not accepted by this base parser.
            throw new ArgumentNullException("firmwareFormat", "The returned device firmware string cannot be decoded (wrong format)");
         }

         int numberPosition;
         string internalFirmwareString = devFirmwareString;
         string caseNumberString = "0";
         string versionString = "0";

         numberPosition = internalFirmwareString.IndexOf('-');
         if (numberPosition != -1)
         {
            // Text is split on the first two dashes: "1A2-3-4" gives firmware "1A2", case "3" and
            // version "4"; a missing part stays "0".
            caseNumberString = internalFirmwareString.Substring(numberPosition + 1, internalFirmwareString.Length - numberPosition - 1);
            internalFirmwareString = internalFirmwareString.Substring(0, numberPosition);
            numberPosition = caseNumberString.IndexOf('-');
            if (numberPosition != -1)
            {
               versionString = caseNumberString.Substring(numberPosition + 1, caseNumberString.Length - numberPosition - 1);
               caseNumberString = caseNumberString.Substring(0, numberPosition);
            }
         }

         // All three parses run even after a failure, so the out fields are always written, with 0
         // for any part that did not parse; the result is true only when every part parsed.
         valuesToNumberExtractedOk = int.TryParse(internalFirmwareString, numberFormat, CultureInfo.InvariantCulture, out completeFirmware.FirmwareNumber);
         valuesToNumberExtractedOk &= int.TryParse(caseNumberString, numberFormat, CultureInfo.InvariantCulture, out completeFirmware.CaseNumber);
         valuesToNumberExtractedOk &= int.TryParse(versionString, numberFormat, CultureInfo.InvariantCulture, out completeFirmware.CaseVersion);

         return valuesToNumberExtractedOk;
      }

      /// <summary>
      /// Gets the name of the device model from the string.
      /// </summary>
      /// <param name="devModelString">String containing the device series name.</param>
      /// <returns>Model name that will be shown to the user.</returns>
      public virtual string GetModelNamefromString(string devModelString)
      {
         // The patched name is expected to carry one wrapping character at each end, which are
         // dropped, and "%" stands for "." in it. A result shorter than two characters makes the
         // second Remove throw.
         string modelName = new ModelNamePatcher().ConvertModelName(devModelString);

         modelName = modelName.Remove(0, 1);
         modelName = modelName.Remove(modelName.Length - 1, 1);
         modelName = modelName.Replace("%", ".");

         return modelName;
      }
      #endregion
   }
}
