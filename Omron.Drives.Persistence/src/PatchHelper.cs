/*
 * Static compatibility helpers that adjust values kept with drive data: they match certain
 * trace-control parameter indexes, rewrite one parameter value, convert model names to and from a
 * prefixed and suffixed form, read a slave address out of a configuration string, and gate hex
 * handling by file version. The methods share no state and need no call order.
 */
using Omron.Common.DataModel;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Omron.Drives.Persistence
{
    internal static class PatchHelper
    {
        /// <summary>
        /// Anchored at both ends, so only the exact indexes TRACE1CTRL to TRACE4CTRL match;
        /// TRACE5CTRL, or a longer index that contains one of them, does not.
        /// </summary>
        const string IgnoredParameterIndexesPattern = @"^TRACE[1-4]{1}CTRL$";

        /// <summary>
        /// True means the index is one of the four trace-control indexes matched by the pattern
        /// above.
        /// </summary>
        public static bool IgnoreParameterBackwardCompatibilityWith107b(string parameterIndex)
        {
            Match match = Regex.Match(parameterIndex, IgnoredParameterIndexesPattern);
            return match.Success;
        }

        const string MX2DocInverterMode = "DOC_INVERTER_MODE";

        /// <summary>
        /// Edits the dictionary in place: a zero DOC_INVERTER_MODE value becomes 1.0, while any
        /// other value, a missing key or a null dictionary leaves it as it was.
        /// </summary>
        public static void ModifyParameterBackwardCompatibility(Dictionary<string, double> parameterValues)
        {
            if (parameterValues == null)
                return;
            if (parameterValues.ContainsKey(MX2DocInverterMode))
            {
                double val = parameterValues[MX2DocInverterMode];
                // Zero is tested with a 1e-11 tolerance rather than ==, so 0.0 and 5e-12 both
                // become 1.0 while 2.0 stays 2.0.
                parameterValues[MX2DocInverterMode] = Math.Abs(val - 0.0) < 0.00000000001 ? 1.0 : val;//0 => 1
            }
        }

        const string CIMRNomenclature = "CIMR-";

        /// <summary>
        /// For the family code tested here only, the trailing "-E" is stripped first and then the
        /// leading "CIMR-" prefix, so "CIMR-ABC-E" becomes "ABC". Other families, an empty family
        /// code, or a name without these parts are left unchanged.
        /// </summary>
        public static void MX2ModelNameBackwardsCompatibility(string familyCode, ref string modelName)
        {
            if (!string.IsNullOrEmpty(familyCode))
            {
                if (familyCode.Equals("3G3MX2"))
                {
                    if (modelName.EndsWith("-E"))
                    {
                        modelName = modelName.Substring(0, modelName.Length - 2);//remove -E
                    }
                    if (modelName.StartsWith(CIMRNomenclature))
                    {
                        modelName = modelName.Substring(CIMRNomenclature.Length);//remove CIMR -
                    }
                }
            }
        }

        /// <summary>
        /// Reverse direction of the method above for the same family. It appends "-E" when firmware
        /// equals the one value tested and the name lacks it. Then, when the saved zone Id is not 1
        /// or firmware is one of two other values, it turns "2/B" into "2" and adds the "CIMR-"
        /// prefix. For example, with zone Id 2 and another firmware, "X2/B" becomes "CIMR-X2".
        /// </summary>
        public static void MX2ModelNameForwardsCompatibility(string familyCode, int firmware, ref string modelNameIdentifier, ICAZone savedZone)
        {
            if (!string.IsNullOrEmpty(familyCode))
            {
                if (familyCode.Equals("3G3MX2"))
                {
                    if (firmware == 45894588 && !modelNameIdentifier.EndsWith("-E"))
                    {
                        modelNameIdentifier = modelNameIdentifier + "-E";
                    }

                    bool isMX2_3G3MV = firmware == 46734672 || firmware == 46734732;

                    if (((savedZone.Id != 1) || isMX2_3G3MV))
                    {
                        modelNameIdentifier = modelNameIdentifier.Replace("2/B", "2");
                        modelNameIdentifier = CIMRNomenclature + modelNameIdentifier;
                    }
                }
            }
        }

        /// <summary>
        /// Fills address only when it is still 0 and the string holds "SUNIT:&lt;digits&gt;;", so
        /// "A;SUNIT:12;" sets address to 12. Returns false only when digits are found but overflow
        /// int. No match, an empty string or a nonzero address leave address unchanged and return
        /// true.
        /// </summary>
        public static bool RetrieveSlaveAddress(string configStr, ref int address)
        {
            bool isOperationSucceeded = true;
            if (address == 0 && !string.IsNullOrEmpty(configStr))
            {
                const string regex = "SUNIT:(?<value>[0-9]+);";
                Regex r = new Regex(regex, RegexOptions.CultureInvariant);
                var m = r.Match(configStr);
                if (m.Success)
                {
                    string value = m.Groups["value"].Value;
                    if (!string.IsNullOrEmpty(value))
                    {
                        int slaveAddres = 0;
                        if (int.TryParse(value, out slaveAddres))
                        {
                            address = slaveAddres;
                        }
                        else
                        {
                            isOperationSucceeded = false;
                        }
                    }
                }
            }

            return isOperationSucceeded;
        }

        /// <summary>
        /// True only when isAsianHex is set and fileVersion is at least 3.1; for example, version
        /// 3.0 gives false even when isAsianHex is true.
        /// </summary>
        public static bool BackwardsCompatibilityForAsianHexValues(double fileVersion, bool isAsianHex)
        {
            return isAsianHex && fileVersion >= 3.1;
        }
    }
}
