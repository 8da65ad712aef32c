using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using Omron.Common.DataModel;

namespace Omron.Drives.Dbl
{
    /// <summary>
    /// Modifies a configuration string previously obtained from a Drives connection.
    /// </summary>
    /// <remarks>
    /// This class does not validate the combination of options which are incompatible or invalid in all scenarios, thus
    /// this class is basic in its current form.
    /// </remarks>
    public class ConfigStringConfigurator
    {
        /// <summary>
        /// Matches "name:value;" pairs; values may contain '/', ':', '\', ',', '.' and '-', which
        /// allows IP addresses and memory area lists.
        /// </summary>
        readonly Regex optionRegex = new Regex(@"(?<option>[a-zA-Z0-9]+)[:](?<value>[a-zA-Z0-9/:\\\,.-]+)[;]",
            RegexOptions.IgnoreCase | RegexOptions.CultureInvariant |
            RegexOptions.Compiled | RegexOptions.ECMAScript);

        /// <summary>
        /// Matches a bracketed section header such as "[DEV]"; only letters and digits are allowed
        /// inside the brackets.
        /// </summary>
        readonly Regex sectionRegex = new Regex(@"\[(?<section>[a-zA-Z0-9]+)\]",
            RegexOptions.IgnoreCase | RegexOptions.CultureInvariant |
            RegexOptions.Compiled | RegexOptions.ECMAScript);

        /// <summary>
        /// The device number in your drives device name registry, not to be confused with any device addressing.
        /// </summary>
        public int UnitNumber { get; set; }

        /// <summary>
        /// The Omron Drive address of the device.
        /// </summary>
        public int DeviceAddress { get; set; }

        /// <summary>
        /// Gateway modified configuration string; your ICADevice or ICADeviceConnection instance will copy this
        /// configuration string to the ConfigString property after you have modified it.
        /// </summary>
        public string GatewayConfigString { get; set; }

        /// <summary>
        /// Configures the device or device connection.
        /// </summary>
        /// <param name="connection"></param>
        public void Configure(ICADeviceConnection connection)
        {
            System.Diagnostics.Trace.WriteLine("GatewayConfigString: " + this.GatewayConfigString);

            System.Diagnostics.Trace.WriteLine("DeviceConfigString: " + connection.ConfigString);

            string GatewayConfig = this.GatewayConfigString;

            // The gateway string is used only if it has an [ADDRESS] section; otherwise the
            // connection keeps its own string.
            int addressIndex = GatewayConfig.IndexOf("[ADDRESS]");
            if (addressIndex != -1)
            {
                addressIndex += "[ADDRESS]".Length;
                // Both inserts use the same index, so MUNIT, inserted second, ends up before
                // SUNIT: "[ADDRESS]MUNIT:u;SUNIT:d;".
                GatewayConfig = GatewayConfig.Insert(addressIndex, "SUNIT:" + this.DeviceAddress.ToString() + ";");
                GatewayConfig = GatewayConfig.Insert(addressIndex, "MUNIT:" + this.UnitNumber.ToString() + ";");
                connection.ConfigString = GatewayConfig;
            }

            System.Diagnostics.Trace.WriteLine("MasterConfigString: " + connection.ConfigString);
        }

         /// <summary>
         /// Flattens the string into "SECTION.OPTION" keys, for example "[NET]TMO:2000;" becomes
         /// "NET.TMO" = "2000".
         /// </summary>
         Dictionary<string, string> Parse(string configString)
        {
            Dictionary<string, string> properties = new Dictionary<string, string>();
            List<KeyValuePair<int, string>> optionSectionMap = new List<KeyValuePair<int, string>>();

            MatchCollection c = sectionRegex.Matches(configString);
            foreach (Match match in c)
            {
                string section = match.Groups["section"].Value;

                // I know a dictionary seems to be the obvious choice, but it has no organization and this is already sorted, however
                // a Dictionary can ALWAYS be produced in the future.
                optionSectionMap.Add(new KeyValuePair<int, string>(match.Index, section));
            }

            // sort by the area where this option was found in descending order.
            optionSectionMap.Sort(delegate(KeyValuePair<int, string> o1, KeyValuePair<int, string> o2) { return o2.Key - o1.Key; });

            c = optionRegex.Matches(configString);
            foreach (Match match in c)
            {
                string section = string.Empty;

                // find the current section that this option belongs too.
                foreach (KeyValuePair<int, string> kvSection in optionSectionMap)
                {
                    // An option placed before any header keeps an empty section name and gets the
                    // key ".option".
                    if (match.Index > kvSection.Key)
                    {
                        section = kvSection.Value;
                        break;
                    }
                }

                string option = match.Groups["option"].Value;
                string value = match.Groups["value"].Value;

                // Dictionary.Add throws if the same section and option pair appears twice.
                properties.Add(section + "." + option, value);
            }

            return properties;
        }

        /// <summary>
        /// Rebuilds a string from Parse output; the keys are sorted, so sections and options come
        /// out in alphabetical order rather than in their original order.
        /// </summary>
        string Generate(Dictionary<string, string> properties)
        {
            SortedList<string, string> sorted = new SortedList<string, string>();

            foreach (KeyValuePair<string, string> kv in properties)
            {
                sorted.Add(kv.Key, kv.Value);
            }

            string results = string.Empty;
            List<string> sectionList = new List<string>();

            foreach (KeyValuePair<string, string> kv in sorted)
            {
                int location = kv.Key.IndexOf('.');
                string section = kv.Key.Substring(0, location);
                string option = kv.Key.Substring(location + 1);
                // Sorting keeps each section's keys next to each other, so each header is written
                // once.
                if (!sectionList.Contains(section))
                {
                    results += "[" + section + "]";
                    sectionList.Add(section);
                }

                results += option + ":" + kv.Value + ";";
            }

            return results;
        }
    }
}
