namespace Omron.Drives.Discovery
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Class to calculate settings from the vendor device firmware for 7Gen device
    /// </summary>
    public class SettingsProvider7Gen : DeviceSettingsProviderStrategy
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SettingsProvider7Gen"/> class.
        /// </summary>
        public SettingsProvider7Gen()
        {
            // Settings are derived from the device string, not from separate parameters.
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
        public override bool GetFWSettings(string devFirmwareString, DeviceFirmwareFormat firmwareFormat, ref CompleteFirmware completeFirmware)
        {
           bool success = false;
            if (string.IsNullOrEmpty(devFirmwareString))
            {
                return false;
            }
            else if (devFirmwareString.Length < 8)
            {
                success = false;
            }

            // A trailing "0000" is dropped before the base parse. Example: "10200000" becomes
            // "1020". A string with no such suffix passes through unchanged.
            if (devFirmwareString.Length >= 4 && devFirmwareString.Substring(devFirmwareString.Length - 4, 4) == "0000")
            {
                devFirmwareString = devFirmwareString.Remove(devFirmwareString.Length - 4);
            }

            // The result comes only from the base parse of the possibly trimmed string.
            success = base.GetFWSettings(devFirmwareString, firmwareFormat, ref completeFirmware);

            return success;
        }

        #endregion
    }

    /// <summary>
    /// Class to calculate settings from vendor device firmware for G Device G7 series
    /// </summary>
    public class SettingsProviderG7 : SettingsProvider7Gen
    {
        #region Public Methods

        /// <summary>
        /// Takes the device model firmware and calculate the corresponding device firmware
        /// </summary>
        /// <param name="devFirmwareString"></param>
        /// <param name="firmwareFormat"></param>
        /// <param name="completeFirmware"></param>
        /// <returns></returns>
        public override bool GetFWSettings(string devFirmwareString, DeviceFirmwareFormat firmwareFormat, ref CompleteFirmware completeFirmware)
        {
            // G7 firmware goes through the 7Gen trimming first, then gets the offset.
            bool success = base.GetFWSettings(devFirmwareString, firmwareFormat, ref completeFirmware);

            /* Check if the device firmware has to sum up 20000 to receive a correct one*/
            if (success && completeFirmware.FirmwareNumber < 20000)
            {
                completeFirmware.FirmwareNumber += 20000;
            }

            return success;
        }
        #endregion
    }
}
