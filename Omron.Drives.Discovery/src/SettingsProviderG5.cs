namespace Omron.Drives.Discovery
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Linq;

    /// <summary>
    /// Class to calculate settings from the vendor device firmware for G Device G5 series
    /// </summary>
    public class SettingsProviderG5 : DeviceSettingsProviderStrategy
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SettingsProviderG5"/> class.
        /// </summary>
        public SettingsProviderG5()
        {
            this.Strategy = DeviceSettingsStrategyType.DeviceString;
        }

        #region Public Methods

        /// <summary>
        /// Gets the firmware settings.
        /// </summary>
        /// <param name="devFirmwareString">The dev firmware string.</param>
        /// <param name="firmwareFormat">The firmware format.</param>
        /// <param name="completeFirmware">The complete firmware.</param>
        /// <returns>
        /// Depending True or False
        /// </returns>
        /// <exception cref="ArgumentNullException">The returned device firmware string cannot be null or empty</exception>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="No problem.")]
        public override bool GetFWSettings(string devFirmwareString, DeviceFirmwareFormat firmwareFormat, ref CompleteFirmware completeFirmware)
        {
            bool success = false;

            //v1.04  or 0100 or 1056
            if (string.IsNullOrEmpty(devFirmwareString))
            {
                // An empty firmware string is an error here, unlike the ML provider, which
                // substitutes a default.
                throw new ArgumentNullException("devFirmwareString", "The returned device firmware string cannot be null or empty");
            }
            
			string formatedFirmware = string.Empty;
            // The Special format takes this branch whatever the string looks like. It expects a
            // prefix character, a digit, '.', then two digits, so at least 5 characters. Example:
            // "v1.04" gives "1" + "0" + "04" = "1004".
            if (firmwareFormat == DeviceFirmwareFormat.Special || devFirmwareString.ToUpper(CultureInfo.InvariantCulture).Contains('V'))
            {
                string firstDigit = devFirmwareString.Substring(1, 1);
                string lastDigits = devFirmwareString.Substring(3, 2);
                formatedFirmware = firstDigit + "0" + lastDigits;
            }
            else if (devFirmwareString.ToUpper(CultureInfo.InvariantCulture).Contains('.'))
            {
                // Plain dotted form: "1.04" gives "1004", as in the 'v' branch but without the
                // prefix.
                string firstDigit = devFirmwareString.Substring(0, 1);
                string lastDigits = devFirmwareString.Substring(2, 2);
                formatedFirmware = firstDigit + "0" + lastDigits;               
            }
            else if (firmwareFormat == DeviceFirmwareFormat.Hexadecimal)
            {
                formatedFirmware = devFirmwareString;
            }
            else if (firmwareFormat == DeviceFirmwareFormat.Decimal)
            {
              int decFirmware = 0;
              success = int.TryParse(devFirmwareString, NumberStyles.Integer, CultureInfo.InvariantCulture, out decFirmware);
              if (!success) { return success; }
              // A decimal value is turned into 4 hex digits. Example: 1056 becomes "0420".
              formatedFirmware = decFirmware.ToString("X4", CultureInfo.InvariantCulture);
            }

            // The last hex digit is forced to zero, so minor differences in it are ignored.
            // Example: "1004" becomes "1000", which is 0x1000 = 4096, and "0420" is 1056. Fewer
            // than 3 characters makes Substring throw.
            formatedFirmware = formatedFirmware.Substring(0, 3) + "0";
            success = int.TryParse(formatedFirmware, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out completeFirmware.FirmwareNumber);
            
            return success;
        }

        /// <summary>
        /// Gets the name of the model for G5 calls the base but checks if the device was a compatible with kn that needs to change from R88DKN to R88D-KN
        /// </summary>
        /// <param name="devModelString">The dev model string.</param>
        /// <returns></returns>
        public override string GetModelNamefromString(string devModelString)
        {
            // "R88D-KN".Remove(5, 2) is "R88D-", so a name starting with "KN" becomes
            // "R88D-KN...". The prefix test is case-sensitive.
            if (devModelString.StartsWith("KN"))
            {
                devModelString = "R88D-KN".Remove(5, 2) + devModelString;
            }
             
            return base.GetModelNamefromString(devModelString);
        }

        #endregion
    }
}
