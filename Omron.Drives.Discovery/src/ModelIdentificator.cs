using System;
using System.Collections.Generic;
using Omron.Common.DataModel;
namespace Omron.Drives.Discovery
{
    /// <summary>
    /// Omron Drives Model Identificator, look for compatible model in the database looking for the device model name and firmware.
    /// </summary>
    public class ModelIdentificator
    {
        /// <summary>
        /// Module setup for the identification.
        /// </summary>
        private MISetupStruct moduleSetup;

        /// <summary>
        /// Initializes a new instance of the <see cref="ModelIdentificator" /> class.
        /// </summary>
        /// <param name="setup">The setup.</param>
        public ModelIdentificator(MISetupStruct setup)
            : this(setup.Application, setup.Zone, setup.Protocol, setup.FirmwareFormat)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ModelIdentificator" /> class.
        /// </summary>
        /// <param name="application">The application.</param>
        /// <param name="zone">The zone.</param>
        public ModelIdentificator(ICAApplication application, ICAZone zone)
            : this(application, zone, ProtocolType.C200H, DeviceFirmwareFormat.Special)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ModelIdentificator" /> class.
        /// </summary>
        /// <param name="application">The application.</param>
        /// <param name="zone">The zone.</param>
        /// <param name="protocol">The protocol.</param>
        /// <param name="firmwareFormat">Firmware string format.</param>
        public ModelIdentificator(ICAApplication application, ICAZone zone, ProtocolType protocol, DeviceFirmwareFormat firmwareFormat)
        {
            moduleSetup.Application = application;
            moduleSetup.Zone = zone;
            moduleSetup.Protocol = protocol;
            moduleSetup.FirmwareFormat = firmwareFormat;
        }

        /// <summary>
        /// Gets or sets the protocol used for procedure.
        /// </summary>
        /// <value>The protocol type.</value>
        public ProtocolType Protocol
        {
            get { return moduleSetup.Protocol; }
            set { moduleSetup.Protocol = value; }
        }

        /// <summary>
        /// Gets or sets the Firmware string format.
        /// </summary>
        /// <value>The Firmware string format.</value>
        public DeviceFirmwareFormat FirmwareFormat
        {
            get { return moduleSetup.FirmwareFormat; }
            set { moduleSetup.FirmwareFormat = value; }
        }

        /// <summary>
        /// Detects if a model name has wildchars
        /// </summary>
        /// <param name="modelName">Name of the model.</param>
        /// <returns>True if there is a wildChar</returns>
        public static bool ModelNameCointainsWildChar(string modelName)
        {
            return modelName.Contains(" ");
        }

        /// <summary>
        /// Gets the device details using device model string and firmware string.
        /// </summary>
        /// <param name="devModelString">Device model string contained in pre/post boot information</param>
        /// <param name="devFirmwareString">Device firmware string contained in the pre/post boot information</param>
        /// <returns>
        /// Complete Device Details of the compatible family device identified.
        /// </returns>
        public ICompleteDeviceDetails GetDeviceDetails(string devModelString, string devFirmwareString)
        {
            // By default firmware compatibility is checked, so an older catalogue firmware may
            // still match.
            return GetCompatibleDeviceDetails(devModelString, devFirmwareString, CompatibilityDetail.DefaultFirmwareCompatibility);
        }

        /// <summary>
        /// Gets the device details completing all the settings variations using the core device settings.
        /// </summary>
        /// <param name="coredevsettings">The coredevsettings.</param>
        public ICompleteDeviceDetails GetDeviceDetails(ICoreDeviceSettings coredevsettings)
        {
            return GetCompatibleDeviceDetails(coredevsettings, CompatibilityDetail.DefaultFirmwareCompatibility);
        }

        /// <summary>
        /// Gets the device details for the compatible identified device.
        /// </summary>
        /// <param name="devModelString">Device model in string format of the current Omron Device.</param>
        /// <param name="devFirmwareString">Device firmware in string format of the current Omron device.</param>
        /// <param name="detailOfCompatibility">The compatibility level for global identification of the device models.</param>
        /// <returns>Complete Device Settings for drive identification.</returns>
        public ICompleteDeviceDetails GetCompatibleDeviceDetails(string devModelString, string devFirmwareString, CompatibilityDetail detailOfCompatibility)
        {
            ICompleteDeviceDetails motionDevice = null;

            // Both strategies are chosen from the series name found in the same model string, so
            // they belong to one family.
            DeviceSettingsProviderStrategy strategyProvider = DeviceSettingsProviderStrategyFactory.Create(devModelString);
            IDeviceCompatibilityStrategy strategyCompatibility = DeviceCompatibilityStrategyFactory.Create(devModelString, detailOfCompatibility, false);
            // Strategy types not listed in the switch return null.
            switch (strategyProvider.Strategy)
            {
                case DeviceSettingsStrategyType.DeviceString:
                    CompleteFirmware completeFirmwareSettings = new CompleteFirmware();
                    if (detailOfCompatibility != CompatibilityDetail.ModelSearch)
                    {
                        // A firmware string that cannot be parsed ends the search with null,
                        // except in model search mode, which skips firmware.
                        if (!strategyProvider.GetFWSettings(devFirmwareString, moduleSetup.FirmwareFormat, ref completeFirmwareSettings))
                        {
                            return null;
                        }
                    }
                    // Wildcards are applied only after the firmware check and only for
                    // string-based strategies; the separate-parameter path parses the raw string
                    // itself.
                    devModelString = SeriesNameHelper.SetModelNameWildChar(devModelString);
                    motionDevice = strategyCompatibility.GetDeviceSettings(devModelString, completeFirmwareSettings, moduleSetup);
                    break;

                case DeviceSettingsStrategyType.SeparateParameters:
                    // Provider output can be null (for example an empty model string); it is
                    // passed to the compatibility strategy as is.
                    ICoreDeviceSettings coreDeviceSettings = strategyProvider.GetSettings(devModelString, devFirmwareString, moduleSetup.FirmwareFormat, detailOfCompatibility);
                    motionDevice = strategyCompatibility.GetDeviceSettings(coreDeviceSettings, moduleSetup);
                    break;
            }

            return motionDevice;
        }

        public List<ICompleteDeviceDetails> GetCompatibleDevicesDetails(string devModelString, string devFirmwareString, CompatibilityDetail detailOfCompatibility)
        {
            // Null when the firmware cannot be parsed. The cast throws if the strategy is not a
            // CompatibilityDefault.
            List<ICompleteDeviceDetails> motionDevicesList = null;

            DeviceSettingsProviderStrategy strategyProvider = DeviceSettingsProviderStrategyFactory.Create(devModelString);
            IDeviceCompatibilityStrategy strategyCompatibility = DeviceCompatibilityStrategyFactory.Create(devModelString, detailOfCompatibility, false);
            CompleteFirmware completeFirmwareSettings = new CompleteFirmware();
            if (detailOfCompatibility != CompatibilityDetail.ModelSearch)
            {
                if (!strategyProvider.GetFWSettings(devFirmwareString, moduleSetup.FirmwareFormat, ref completeFirmwareSettings))
                {
                    return null;
                }
            }
            devModelString = SeriesNameHelper.SetModelNameWildChar(devModelString);
            List<ICompleteDeviceDetails> completeDevicesDetails = null;
            motionDevicesList = (strategyCompatibility as CompatibilityDefault).GetDevicesSettings(
                                                                                        devModelString,
                                                                                        ref completeFirmwareSettings,
                                                                                        ref moduleSetup,
                                                                                        ref completeDevicesDetails);

            return motionDevicesList;
        }

        /// <summary>
        /// Gets the device details for the compatible identified device.
        /// </summary>
        /// <param name="coredevsettings">The core device settings.</param>
        /// <param name="detailOfCompatibility">The compatibility level for global identification of the device models.</param>
        /// <returns>Complete Device Settings for drive identification.</returns>
        public ICompleteDeviceDetails GetCompatibleDeviceDetails(ICoreDeviceSettings coredevsettings, CompatibilityDetail detailOfCompatibility)
        {
            ICompleteDeviceDetails motionDevice = null;
            CompleteFirmware completeFirmwareSettings = new CompleteFirmware();
            // The series name is already a family name, so the factory skips searching the string
            // for one.
            IDeviceCompatibilityStrategy strategyCompatibility = DeviceCompatibilityStrategyFactory.Create(coredevsettings.SeriesName, detailOfCompatibility, true);
            DeviceSettingsProviderStrategy strategyProvider = DeviceSettingsProviderStrategyFactory.Create(coredevsettings.SeriesName);
            
            // The firmware number is parsed back through the provider as decimal, so family
            // mapping tables (such as the MX2 one) turn it into the catalogue value.
            if (!strategyProvider.GetFWSettings(coredevsettings.FirmwareNumber.ToString(), DeviceFirmwareFormat.Decimal, ref completeFirmwareSettings))
            {
                return null;
            }

            // rebuild the casesettings struct as the database, could be different because of cased
            if (coredevsettings.FirmwareNumber != completeFirmwareSettings.FirmwareNumber)
            {
                coredevsettings = new CoreDeviceSettings(
                                                coredevsettings.SeriesName, coredevsettings.TypeOption, coredevsettings.Voltage,
                                                coredevsettings.MotorCapacity, coredevsettings.Specifications,
                                                coredevsettings.SpecialSpecifications, completeFirmwareSettings.FirmwareNumber);
            }
            motionDevice = strategyCompatibility.GetDeviceSettings(coredevsettings, moduleSetup);

            return motionDevice;
        }

        public string ApplyDeviceModelChanges(string currentVendorModel, string currentVendorFirmware)
        {
             IDeviceCompatibilityStrategy strategy = DeviceCompatibilityStrategyFactory.Create(currentVendorModel, CompatibilityDetail.ModelSearch, false);
             return strategy.ApplyDeviceModelChanges(currentVendorModel, currentVendorFirmware);
        }

        public string GetCompatibleModelByProductCode(ICABaseDevice createdDevice, string productCode, string currentVendorModel)
        {
            IDeviceCompatibilityStrategy strategy = DeviceCompatibilityStrategyFactory.Create(currentVendorModel, CompatibilityDetail.ModelSearch, false);
            return strategy.GetDeviceModelByProductCode(createdDevice, productCode, currentVendorModel);
        }

        /// <summary>
        /// Gets a complete device details based in the motor string code string.
        /// </summary>
        /// <param name="modelCode">Model information, extracted from Encoder writtings.</param>
        /// <returns>Compatible Model if is found</returns>
        public ICompleteDeviceDetails GetCompatibleModel(string modelCode)
        {
            // Model search skips firmware, so an empty firmware string is enough.
            return GetCompatibleDeviceDetails(modelCode, string.Empty, CompatibilityDetail.ModelSearch);
        }

        public List<ICompleteDeviceDetails> GetCompatibleModels(string modelCode)
        {
            return GetCompatibleDevicesDetails(modelCode, string.Empty, CompatibilityDetail.ModelSearch);
        }

        /// <summary>
        /// Gets a complete device details based in the fw and model information.
        /// </summary>
        /// <param name="modelCode">Model information, extracted from Encoder writtings.</param>
        /// <param name="firmware">The firmware.</param>
        /// <returns>Compatible Model if is found</returns>
        public ICompleteDeviceDetails GetCompatibleModel(string modelCode, string firmware)
        {
            // The firmware argument is ignored in practice, because model search mode never parses
            // firmware.
            return GetCompatibleDeviceDetails(modelCode, firmware, CompatibilityDetail.ModelSearch);
        }

        /// <summary>
        /// Gets a complete device model (string) using the model
        /// </summary>
        /// <param name="modelCode">Device representation model in string format.</param>
        /// <returns>Device Model string representation</returns>
        public string GetCompatibleModelName(string modelCode)
        {
            string compatibleModelName = string.Empty;
            DeviceSettingsProviderStrategy strategyProvider = DeviceSettingsProviderStrategyFactory.Create(modelCode);
            IDeviceCompatibilityStrategy strategyCompatibility = DeviceCompatibilityStrategyFactory.Create(modelCode, CompatibilityDetail.ModelSearch, false);
            switch (strategyProvider.Strategy)
            {
                case DeviceSettingsStrategyType.DeviceString:
                    string localModelCode = SeriesNameHelper.SetModelNameWildChar(modelCode);
                    // Only the string-based strategies get the wildcard form; the
                    // separate-parameter ones also receive the provider to parse the name.
                    compatibleModelName = strategyCompatibility.GetDeviceModelName(localModelCode, moduleSetup);
                    break;
                case DeviceSettingsStrategyType.SeparateParameters:
                    compatibleModelName = strategyCompatibility.GetDeviceModelName(modelCode, moduleSetup, strategyProvider);
                    break;
            }
            return compatibleModelName;
        }

        /// <summary>
        /// Compares the firmwares of a current connected device against the device information in the Dx/Dw
        /// </summary>
        /// <param name="currentDevice">Current connected device.</param>
        /// <param name="connectedSlaveDetails">Device settings information.</param>
        /// <param name="compatibilityDetails">The compatibility level used to find a compatible slave.</param>
        public FirmwareCompatibility CompareFirmwares(ICABaseDevice currentDevice, ICompleteDeviceDetails connectedSlaveDetails, CompatibilityDetail compatibilityDetails)
        {
            if (currentDevice == null)
            {
                throw new ArgumentNullException("currentDevice");
            }

            if (connectedSlaveDetails == null)
            {
                throw new ArgumentNullException("connectedSlaveDetails");
            }

            // The strategy comes from the connected device's family code, not from the catalogue
            // details.
            IDeviceCompatibilityStrategy strategy = DeviceCompatibilityStrategyFactory.Create(currentDevice.Connection.Firmware.Model.Family.Code, compatibilityDetails, true);
            return strategy.CheckFirmwareComaptibility(currentDevice, connectedSlaveDetails);
        }
    }
}
