using System.Linq;

namespace Omron.Drives.Discovery
{
    /// <summary>
    /// Class to calculate settings from the vendor device firmware for Machine and IO Device
    /// </summary>
    public class SettingsInputOutputML : SettingsInputOutput
    {
        private const string DefaultFirmware = "v1.0";
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SettingsInputOutputML"/> class.
        /// </summary>
        public SettingsInputOutputML()
            : base()
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Firmwares the settings.
        /// </summary>
        /// <param name="devFirmwareString">The dev firmware string.</param>
        /// <param name="firmwareFormat">The firmware format.</param>
        /// <param name="completeFirmware">The complete firmware.</param>
        /// <returns></returns>
        public override bool GetFWSettings(string devFirmwareString, DeviceFirmwareFormat firmwareFormat, ref CompleteFirmware completeFirmware)
        {
            if (string.IsNullOrEmpty(devFirmwareString))
            {
                // A missing firmware falls back to "v1.0", so the base parser always receives a
                // value.
                devFirmwareString = DefaultFirmware;
            }

            return base.GetFWSettings(devFirmwareString, firmwareFormat, ref completeFirmware);
        }
        #endregion
    }
}
