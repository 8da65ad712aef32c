using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using Omron.Common.DataModel;

namespace Omron.Drives.Discovery
{
    /// <summary>
    /// Settings provider for Omron MX2 family of drives.
    /// </summary>
    public class SettingsProviderMX2 : SettingsProviderByParameters
    {
        /// <summary>
        /// Series, type "A", voltage (2/B, 4, 2 or B), three-digit capacity and an optional
        /// "-suffix". The suffix group is named "Specification", so a lookup of "Specifications"
        /// finds no group.
        /// </summary>
        private const string ModelNameExpression = @"(?<Seriesname>(CIMR\-)?(3G3)?MX2)\-(?<TypeOption>A)(?<Voltage>2/B|4|2|B)(?<Capacity>[0-9]{3})(?<Specification>(\-\w{1,}))?";
        /// <summary>
        /// Get device settings analyzing the model name strings.
        /// </summary>
        /// <param name="devModelString">Device model in string format.</param>
        /// <param name="detailOfCompatibility">Compatibility detail will be the strategy to find the compatible device.</param>
        public override ICoreDeviceSettings GetSettings(string devModelString, string devFirmwareString, DeviceFirmwareFormat firmwareFormat, CompatibilityDetail detailOfCompatibility)
        {
            // Returns null for an empty model string; an unparsable model still yields settings
            // with empty fields and capacity 0.
            if (string.IsNullOrEmpty(devModelString))
            {
                return null;
            }

            DeviceStringSettings coreDeviceModelSettings = GetMX2CoreDeviceModelSettings(devModelString);
            CompleteFirmware completeFirmwareSettings = new CompleteFirmware();

            // A model search needs no firmware, so the firmware number stays 0.
            if (detailOfCompatibility != CompatibilityDetail.ModelSearch)
            {
                if (!GetFWSettings(devFirmwareString, firmwareFormat, ref completeFirmwareSettings))
                {
                    return null;
                }
            }
            
            CoreDeviceSettings coredevsets = new CoreDeviceSettings(
                                 coreDeviceModelSettings.SeriesName,
                                 coreDeviceModelSettings.TypeOption,
                                 coreDeviceModelSettings.Voltage,
                                 coreDeviceModelSettings.Capacity,
                                 coreDeviceModelSettings.Specifications,
                                 coreDeviceModelSettings.Specialspecifications,
                                 completeFirmwareSettings.FirmwareNumber);
            return coredevsets;
        }

        #region private methods

        /// <summary>
        /// Parses the firmware string of the device and maps it to the firmware number of the database.
        /// </summary>
        /// <param name="devFirmwareString">Firmware of the device in string format.</param>
        /// <param name="firmwareFormat">Format of the firmware string.</param>
        /// <param name="completeFirmware">The parsed firmware.</param>
        public override bool GetFWSettings(string devFirmwareString, DeviceFirmwareFormat firmwareFormat, ref CompleteFirmware completeFirmware)
        {
            if (string.IsNullOrEmpty(devFirmwareString))
            {
                return false;
            }

            // Spaces are removed, then the string is left-padded with zeros to at least 8
            // characters, which the hex parser receives in that form.
            devFirmwareString = devFirmwareString.Replace(" ", string.Empty);

            if (devFirmwareString.Length < 8)
            {
                devFirmwareString = devFirmwareString.PadLeft(0x8, '0');
            }

            bool success;
            switch (firmwareFormat)
            {
                case DeviceFirmwareFormat.Hexadecimal:
                    success = SeriesNameHelper.ParseMX2VendorFirmware(devFirmwareString, out completeFirmware.FirmwareNumber);
                    break;
                case DeviceFirmwareFormat.Decimal:
                    success = Int32.TryParse(devFirmwareString, NumberStyles.Integer, CultureInfo.InvariantCulture, out completeFirmware.FirmwareNumber);
                    break;
                default:
                    return false;
            }

            // Some parsed numbers map to catalogue firmware numbers; numbers not in the table pass
            // through unchanged.
            if (firmwareDictionaryMX2.ContainsKey(completeFirmware.FirmwareNumber))
            {
                completeFirmware.FirmwareNumber = firmwareDictionaryMX2[completeFirmware.FirmwareNumber];
            }
            // On a failed parse the field holds whatever the parser left, and the table lookup
            // still runs on it.
            return success;
        }

        /// <summary>
        /// Evaluates the string representing the Omron device and parses it in order to return its settings.
        /// </summary>
        /// <param name="devModelString">String representation of the Omron device.</param>
        private static DeviceStringSettings GetMX2CoreDeviceModelSettings(string devModelString)
        {
            DeviceStringSettings currentModelSettings = new DeviceStringSettings()
                                      {
                                        Capacity = 0,
                                        SeriesName = string.Empty,
                                        Specialspecifications = string.Empty,
                                        Specifications = string.Empty,
                                        TypeOption = string.Empty,
                                        Voltage = string.Empty,
                                      }; // initialization of output

            // preprocess input string removing square brakets
            string localDevModelString = Regex.Replace(devModelString, @"[\[\]]", string.Empty);

            // analyze the input string
            Match match = Regex.Match(localDevModelString, ModelNameExpression);
            if (match.Success)
            {
                // Every accepted prefix (CIMR-, 3G3 or none) is normalised to the single series
                // name "3G3MX2".
                currentModelSettings.SeriesName = "3G3MX2";
                currentModelSettings.TypeOption = RetrieveGroupValue(match, "TypeOption");
                currentModelSettings.Voltage = RetrieveGroupValue(match, "Voltage");
                currentModelSettings.Specifications = RetrieveGroupValue(match, "Specification");
                currentModelSettings.Specialspecifications = string.Empty;
                // A failed parse leaves capacity at 0, but the regex only accepts three digits.
                Int32.TryParse(RetrieveGroupValue(match, "Capacity"), out currentModelSettings.Capacity);

                // for the MX2 drives, 2/B description is meaningless
                if (Regex.IsMatch(currentModelSettings.Voltage, "2|B"))
                {
                    currentModelSettings.Voltage = "2/B";
                }
            }
            return currentModelSettings;
        }

        /// <summary>
        /// Extracts the value from a given group in an executed regex.
        /// </summary>
        /// <param name="match">The match of the executed regex.</param>
        /// <param name="groupName">Regex Group name.</param>
        /// <returns>String representation of the current regex group, if there is no outputs string.empty.</returns>
        private static string RetrieveGroupValue(Match match, string groupName)
        {
            string output = string.Empty;
            Group currentGroup = match.Groups[groupName];

            if (currentGroup.Success)
            {
                output = currentGroup.Value;
            }
            return output;
        }

        /// <summary>
        /// Keys are parsed device firmware numbers; values are the catalogue firmware numbers they
        /// correspond to.
        /// </summary>
        private IDictionary<int, int> firmwareDictionaryMX2 = new Dictionary<int, int>
        {
                { 4192, 41934192 },
                { 4222, 42294222 },
                { 4228, 42304228 },
                { 4308, 43244308 },
                { 4309, 42294309 },
                { 4413, 43234413 },
                { 4588, 45894588 },
                { 4672, 46734672 },
                { 4732, 46734732 }
        };


        private struct DeviceStringSettings
        {
            public string SeriesName;
            public string TypeOption;
            public string Voltage;
            public int Capacity;
            public string Specifications;
            public string Specialspecifications;
        }
        #endregion
    }
}
