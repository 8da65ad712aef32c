namespace Omron.Drives.Discovery
{
    using Omron.Common.DataModel;

    /// <summary>
    /// Interface to settup device compatibility strategy
    /// </summary>
    internal interface IDeviceCompatibilityStrategy
    {
        #region Methods
        /// <summary>
        /// Gets the device settings.
        /// </summary>
        /// <param name="coreDevSettings">The core dev settings.</param>
        /// <param name="identificatorSetup">The identificator setup.</param>
        /// <returns></returns>
        ICompleteDeviceDetails GetDeviceSettings(ICoreDeviceSettings coreDevSettings, MISetupStruct identificatorSetup);
        
        /// <summary>
        /// Gets the device settings.
        /// </summary>
        /// <param name="devModelString">The dev model string.</param>
        /// <param name="devFirmware">The dev firmware.</param>
        /// <param name="identificatorSetup">The identificator setup.</param>
        /// <returns></returns>
        ICompleteDeviceDetails GetDeviceSettings(string devModelString, CompleteFirmware devFirmware, MISetupStruct identificatorSetup);
        
        /// <summary>
        /// Checks the firmware comaptibility.
        /// </summary>
        /// <param name="currentDevice">The current device.</param>
        /// <param name="connectedDevice">The connected device.</param>
        /// <returns></returns>
        FirmwareCompatibility CheckFirmwareComaptibility(ICABaseDevice currentDevice, ICompleteDeviceDetails connectedDevice);
        
        /// <summary>
        /// Applies the device model changes.
        /// </summary>
        /// <param name="currentVendorName">Current name of the vendor.</param>
        /// <param name="currentVendorFirmware">The current vendor firmware.</param>
        /// <returns> </returns>
        string ApplyDeviceModelChanges(string currentVendorName, string currentVendorFirmware);
       
        /// <summary>
        /// Gets the device model name by connection Product Code
        /// </summary>
        /// <param name="currentDevice">The current device</param>
        /// <param name="productCode">The product code</param>
        /// <param name="currentVendorName"></param>
        /// <returns></returns>
        string GetDeviceModelByProductCode(ICABaseDevice currentDevice, string productCode, string currentVendorName);
        /// <summary>
        /// Gets the name of the device model.
        /// </summary>
        /// <param name="devModelString">The dev model string.</param>
        /// <param name="identificatorSetup">The identificator setup.</param>
        /// <returns></returns>
        string GetDeviceModelName(string devModelString, MISetupStruct identificatorSetup);
        
        /// <summary>
        /// Gets the name of the device model.
        /// </summary>
        /// <param name="devModelString">The dev model string.</param>
        /// <param name="identificatorSetup">The identificator setup.</param>
        /// <param name="settingsStrategy">The settings provider.</param>
        /// <returns></returns>
        string GetDeviceModelName(string devModelString, MISetupStruct identificatorSetup, ISettingsProvider settingsStrategy);
        #endregion
    }
}
