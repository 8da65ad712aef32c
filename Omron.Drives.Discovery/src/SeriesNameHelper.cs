/*
 * Maps a device model string to a series name, builds a regex pattern from a model name, and
 * parses an eight-character hex firmware string into one number. The methods are static and share
 * no state. Series detection is an ordered chain of substring tests where the first hit wins, so
 * moving a test can change which series a string maps to.
 */
namespace Omron.Drives.Discovery
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using Omron.Common.DataModel;
    
    /// <summary>
    /// Class to help calculate series name from device model string and viceversa
    /// It concentrates the most specific and complex rules that the settings are not able to address 
    /// </summary>
    internal static class SeriesNameHelper
    {
        /// <summary>
        /// Searchs the series name from device string.
        /// </summary>
        /// <param name="devstring">The devstring.</param>
        /// <returns></returns>
        internal static string SearchSeriesNameFromDeviceString(string devstring)
        {
            //If the device string is empty, something is going wrong. At this point we must have a device string.
            if (string.IsNullOrEmpty(devstring))
            {
                // Null or empty input is rejected here, so every later test can call Contains and
                // StartsWith without null checks.
                throw new ArgumentException("The method SeriesNameHelper.SearchSeriesNameFromDeviceString must be providied with a not-null\r\n                 not-empty parameter.", "devstring");
            }

            if (devstring.Contains("CIMR-3G3MX2") || devstring.Contains("CIMR-MX2") || devstring.StartsWith("3G3MX2") || devstring.StartsWith("MX2"))
            {
                return "3G3MX2";
            }

            if (devstring.Contains("3G3RX"))
            {
                return "3G3RX";
            }

            if (devstring.Contains("R88D-KN") || devstring.Contains("R88DKN"))
            {
                // Within the KN family, the three suffixed variants are tested before the plain
                // "R88D-KN" fallback, in either dashed or undashed spelling.
                if (devstring.Contains("ECT-L") || devstring.Contains("R88DKNL"))
                {
                    return "R88D-KN-L";
                }

                if (devstring.Contains("ECT-SK") || devstring.Contains("R88DKNSK"))
                {
                    return "R88D-KN-SK";
                }

                if (devstring.Contains("ECT-SG") || devstring.Contains("R88DKNSG"))
                {
                    return "R88D-KN-SG";
                }

                return "R88D-KN";
            }

            if (devstring.Contains("CIMR-G"))
            {
                return "CIMR-G";
            }

            if (devstring.Contains("CIMR-F7"))
            {
                return "CIMR-F7";
            }

            //Vector7
            if (devstring.Contains("CIMR-V7") || devstring.Contains("CIMR-V7A") || devstring.Contains("CIMR-V7Z"))
            {
                return "CIMR-V7";
            }

            // This test must stay after the CIMR-V7 test, because "CIMR-V7AZ" also contains
            // "CIMR-V" and "AZ"; placed earlier, it would return "V1000" instead of "CIMR-V7".
            if (devstring.Contains("V1000") || devstring.Contains("CIMR-V") || devstring.Contains("VZ"))
            {
                return "V1000";
            }

            if (devstring.Contains("CIMR-A") || devstring.Contains("A1000") || devstring.Contains("AZ"))
            {
                return "A1000";
            }

            if (devstring.Contains("GX"))
            {
                return "GX";
            }

            if (devstring.Contains("GRT1"))
            {
                return "GRT1";
            }

            if (devstring.Contains("FZM1"))
            {
                return "FZM1";
            }
            
            if (devstring.Contains("FQ-M"))
            {
                return "FQ-M";
            }
            
            if (devstring.Contains("Generic"))
            {
                return "Generic";
            }

            if (devstring.Contains("JEPMC") || devstring.Contains("SIO-64-00-00-00"))
            {
                return "JEPMC";
            }

            // This is the broadest test and comes last, so any string containing "AN" that matched
            // none of the earlier tests lands here.
            if (devstring.Contains("AN"))
            {
                return "AN";
            }
            
            // An unrecognized string yields an empty result rather than an exception.
            return string.Empty;
        }

        /// <summary>
        /// Wildchar the device string with wildcards % in the case that it didn't match the exactly one.
        /// </summary>
        /// <param name="devModelString">The dev model string.</param>
        /// <returns></returns>
        internal static string SetModelNameWildChar(string devModelString)
        {
            var patcher = new ModelNamePatcher();
            string pattern = patcher.ConvertModelName(devModelString);

            // Drops the first and last characters of the patcher output and turns each '%' into
            // '.', which matches any single character in a regex.
            pattern = pattern.Remove(0, 1);
            pattern = pattern.Remove(pattern.Length - 1, 1);
            pattern = pattern.Replace("%", ".");

            return pattern;
        }

        /// <summary>
        /// Returns true only when both four-character halves parse as hex; the combined value is
        /// computed even on failure.
        /// </summary>
        internal static bool ParseMX2VendorFirmware(string vendorFirmware, out int parsedFirmware)
        {
            int low;
            int high;

            // Needs at least eight characters, or Substring throws. Example: "00100005" gives low
            // 0x0010 = 16 and high 5, so the result is 16 * 10000 + 5 = 160005.
            bool success = int.TryParse(vendorFirmware.Substring(0, 4), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out low);
            // With &=, a failure in the first half still leaves the result false, although this
            // second parse still runs.
            success &= int.TryParse(vendorFirmware.Substring(4, 4), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out high);

            parsedFirmware = low * 10000 + high;

            return success;
        }
   }

}
