/*
 * Name matching between vendor model codes, motor codes and database device names.
 * ConvertModelName normalises a model name into an upper-case pattern with '%' in place of spaces.
 * CheckDeviceModelName narrows a list of device names in stages, from direct regex matches of each
 * name against the code to looser wildcard and prefix searches, and returns the first non-empty
 * stage. The ConvertFamilyName rules decide whether a family code takes a -L suffix, and the Check
 * methods compare against them.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Omron.Common.DataModel;

namespace Omron.Drives.Discovery
{
    public class ModelNamePatcher
    {
        public bool CheckModelMotorName(ICADeviceModel model, string motorCode)
        {
            // The check passes only when no -L rule fires. For example, family SGDH with a motor
            // code containing SGL becomes SGDH-L, so the result is false.
            string patch2Family = ConvertFamilyName(model.Family.Code, motorCode, model.Caption);
            return model.Family.Code == patch2Family;
        }

        public bool CheckModelName(ICADeviceModel model, string modelName)
        {
            // The result is false only when the model caption contains -L and the given name does
            // not.
            return !model.Caption.Contains("-L") || (modelName.Contains("-L"));
        }
        #region private methods
        public string ConvertModelName(string modelName)
        {
            string patchedModelName = modelName;

            if (modelName.EndsWith("-OY", StringComparison.CurrentCulture))
            {
                patchedModelName = modelName.Substring(0, modelName.Length - 3);
            }
            // The ECT test reads the original name, but the replacement runs on the already
            // trimmed name. Every ECT occurrence gets a dash, so R88D-KN01HECT becomes
            // R88D-KN01H-ECT.
            if (modelName.Contains("ECT") && (!modelName.Contains("-ECT")))
            {
                patchedModelName = patchedModelName.Replace("ECT", "-ECT");
            }
            // The name is trimmed and upper-cased, inner spaces become '%', and '%' wraps both
            // ends. For example, "ab c" becomes %AB%C%.
            return "%" + patchedModelName.Trim().ToUpper(CultureInfo.InvariantCulture).Replace(' ', '%') + "%";
        }

        public IList<ICADeviceName> CheckDeviceModelName(string modelCode, List<ICADeviceName> devicesNames)
        {
            IEnumerable<ICADeviceName> currentResult;
            List<ICADeviceName> patch;
            // case of perfect match
            currentResult = from currentDevice in devicesNames
                            where Regex.Match(modelCode, currentDevice.DeviceFullName, RegexOptions.CultureInvariant).Success
                            select currentDevice;
            patch = new List<ICADeviceName>(currentResult);
            if (patch.Count > 0)
            {
                return patch;
            }
            // A space or '?' in the code marks a wildcard. Each becomes '.', which matches any
            // single character, and the code then serves as the pattern against each full name.
            if (modelCode.Contains(" ") || modelCode.Contains("?"))
            {
                string vendorModelPattern = modelCode;
                vendorModelPattern = vendorModelPattern.Replace(" ", ".").Replace("?", ".");

                // we only need to change " " and ? to "."
                // Search for a pattern
                currentResult = from currentDevice in devicesNames
                                where Regex.Match(currentDevice.DeviceFullName, vendorModelPattern, RegexOptions.CultureInvariant).Success
                                select currentDevice;
                patch = new List<ICADeviceName>(currentResult);
                if (patch.Count > 0)
                {
                    return patch;
                }
            }
            else
            {
                // This branch runs only for codes without spaces or '?', so the replacements
                // change nothing, and the names are tested as prefixes anchored at the start of
                // the code.
                string vendorModelToCheck = modelCode.Replace(" ", ".").Replace("?", "."); //prepare the comparation

                currentResult = from currentDevice in devicesNames
                                select new { currentDevice, deviceFullNameMaxLength = devicesNames.Max(r => r.DeviceFullName.Length) } into currentData
                                where
                                Regex.Match(vendorModelToCheck, string.Format(CultureInfo.InvariantCulture, "^({0})", currentData.currentDevice.DeviceFullName), RegexOptions.CultureInvariant).Success
                                select currentData.currentDevice;

                patch = new List<ICADeviceName>(currentResult);
                if (patch.Count > 0)
                {
                    return patch;
                }
            }
            // When no stage matches, the looser two-way search below runs. It can return an empty
            // list.
            return GetCompatibleModelName(modelCode, devicesNames);
        }

        private IList<ICADeviceName> GetCompatibleModelName(string modelCode, List<ICADeviceName> devicesNames)
        {
            // The pattern is anchored, so a full name matches when it starts with the code, with
            // spaces and '?' acting as single-character wildcards.
            string pattern = string.Format(CultureInfo.InvariantCulture, "^({0})", modelCode.Replace(" ", ".").Replace("?", "."));

            IEnumerable<ICADeviceName> currentResult = from currentDevice in devicesNames
                                                       select new { currentDevice, deviceFullNameMaxLength = devicesNames.Max(r => r.DeviceFullName.Length) } into currentData
                                                       where
                                                       Regex.Match(currentData.currentDevice.DeviceFullName, pattern, RegexOptions.CultureInvariant).Success ||
                                                       Regex.Match(modelCode, currentData.currentDevice.DeviceFullName, RegexOptions.CultureInvariant).Success
                                                       select currentData.currentDevice;

            return currentResult.ToList();
        }

        private string ConvertFamilyName(string family, string motor, string model)
        {
            if (family == "SGDH")
            {
                if (motor.Contains("SGL") || motor.Contains("SGTMM"))
                {
                    return family + "-L";
                }
            }
            else if (family == "SGDS")
            {
                // The check reads the two characters at index 8 of the model caption, so a caption
                // shorter than ten characters throws ArgumentOutOfRangeException.
                if (model.Substring(8, 2) == "15")
                {
                    return family + "-L";
                }
            }
            else if (family == "SGDV")
            {
                // An SGDV caption ending in 15A or 05A, such as SGDV-R70A05A, takes the -L suffix.
                string regex = @"15A$|05A$";

                if (Regex.Match(model, regex).Success)
                {
                    return family + "-L";
                }
            }
            // Families without a rule, and rule families whose test fails, come back unchanged.
            return family; 
        }
        #endregion
    }
}
