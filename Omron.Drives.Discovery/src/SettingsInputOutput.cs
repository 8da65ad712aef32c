namespace Omron.Drives.Discovery
{
  using System;
  using System.Globalization;
  using System.Linq;

   /// <summary>
   /// This class is the setting extraction strategy for the input output cards default behavior.
   /// </summary>
  public class SettingsInputOutput : DeviceSettingsProviderStrategy
  {
      /// <summary>
      /// Initializes a new instance of the SettingsInputOutput class.
      /// </summary>
     public SettingsInputOutput()
     {
        this.Strategy = DeviceSettingsStrategyType.DeviceString;
     }

      /// <summary>
      /// Gets the device firmware number and case number from the device firmware text based on the firmware number format.
      /// </summary>
      /// <param name="devFirmwareString">String containing the device firmware.</param>
      /// <param name="firmwareFormat">Number format used for the device firmware.</param>
      /// <param name="completeFirmware">Firmware extracted from the device.</param>
      /// <returns>True if the extraction could be made, false in other case.</returns>
      /// <exception cref="T:System.ArgumentNullException">The returned device firmware string cannot be null or empty.</exception>
      public override bool GetFWSettings(string devFirmwareString, DeviceFirmwareFormat firmwareFormat, ref CompleteFirmware completeFirmware)
      {
         bool valuesToNumberExtractedOk = false;

         if (string.IsNullOrEmpty(devFirmwareString))
         {
            throw new ArgumentNullException("devFirmwareString", "The returned device firmware string cannot be null or empty");
         }

         string internalFirmwareString = string.Empty;

         // If the firmware number is in special format (like V1.1 or v1.01), then it is converted to the y0rr form.
         if (firmwareFormat == DeviceFirmwareFormat.Special || devFirmwareString.ToUpper(CultureInfo.InvariantCulture).Contains('V'))
         {
            // A four-character text such as "V1.1" is padded to "V1.10" so the two revision digits
            // can be read from fixed positions.
            if (devFirmwareString.Length < 5)
            {
               devFirmwareString += "0";
            }

            // y digit
            string part1 = devFirmwareString.Substring(1, 1);

            // rr digits
            string part2 = devFirmwareString.Substring(3, 2);

            // "V1.10" gives y "1" and rr "10", so "1010", later read as hex 0x1010. Inputs shorter
            // than four characters make Substring throw.
            internalFirmwareString = part1 + "0" + part2;
         }
         else if (firmwareFormat == DeviceFirmwareFormat.Hexadecimal)
         {
            internalFirmwareString = devFirmwareString;
         }
         else if (firmwareFormat == DeviceFirmwareFormat.Integer)
         {
            int decimalFWNumber = 0;
            bool useHexChangeFormat = true;

            if (devFirmwareString.Contains("."))
            {
               // A dotted value such as "1.23" becomes "1023" and is kept as decimal text, later
               // read as hex 0x1023; a plain integer such as 4660 is converted to hex text "1234"
               // instead.
               devFirmwareString = devFirmwareString.Replace('.', '0');
               useHexChangeFormat = false;
            }

            valuesToNumberExtractedOk = int.TryParse(devFirmwareString, NumberStyles.Integer, CultureInfo.InvariantCulture, out decimalFWNumber);
            if (!valuesToNumberExtractedOk)
            {
               return valuesToNumberExtractedOk;
            }

            if (useHexChangeFormat)
            {
               internalFirmwareString = decimalFWNumber.ToString("X4", CultureInfo.InvariantCulture);
            }
            else
            {
               internalFirmwareString = Convert.ToString(decimalFWNumber, CultureInfo.InvariantCulture);
            }
         }

         // Only the first four hex digits are used, so longer strings are truncated. An
         // unrecognised format leaves the text empty and parsing fails.
         internalFirmwareString = internalFirmwareString.Substring(0, Math.Min(4, internalFirmwareString.Length));
         valuesToNumberExtractedOk = int.TryParse(internalFirmwareString, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out completeFirmware.FirmwareNumber);

         return valuesToNumberExtractedOk;
      }
  }
}
