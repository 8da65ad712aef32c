namespace Omron.Drives.Comm.MiddlewareProviders
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Helper methods to generate and parse CXServer config strings.
    /// </summary>
    /// <example>
    /// ConfigString: "COMO:DRV1;CLIENT:01;EPORT:9603;EPADDRESS:0.0.0.0;[DRV1]SUNIT:00;BAUDRATE:500;INTYPE:DIRECT;LNET:3;SNET:0;FINS:2;TMO:2000;[GDEV]ITEM:1;SERIALNO:12345678;"
    /// Becomes the following dictionary:
    /// Key: ".COMO" , value: "DRV1"
    /// Key: ".CLIENT" , value: "01"
    /// Key: ".EPORT" , value: "9603"
    /// Key: ".EPADDRESS" , value: "0.0.0.0"
    /// Key: "DRV1.SUNIT" , value: "00"
    /// Key: "DRV1.BAUDRATE" , value: "500"
    /// Key: "DRV1.INTYPE" , value: "DIRECT"
    /// Key: "DRV1.LNET" , value: "3"
    /// Key: "DRV1.SNET" , value: "0"
    /// Key: "DRV1.FINS" , value: "2"
    /// Key: "DRV1.TMO" , value: "2000"
    /// Key: "GDEV.ITEM" , value: "1"
    /// Key: "GDEV.SERIALNO" , value: "12345678"
    /// </example>
    /// <remarks>
    /// <p>Keys are structured in two levels, like this: "&lt;Section&gt;.&lt;Option&gt;". So any configuration string will be parsed to a list of strings of the form "Section.Option", with their respective key. Options outside any section get an empty section name.</p>
    /// <p>Section is determined by an spcecial token where the section's name should be inside square brackets, e.g.: "[COMO]" specifies a section called "COMO", and the option, is specified as &lt;option name&gt;+colon+&lt;option value&gt;+semicolon, e.g.: the text "GPORT:1310;" specifies an option called "GPORT" with value 1310.</p>
    /// </remarks>
    public static class ConfigStringHelper
    {
        /// <summary>
        /// Regular expression for to get options in a configuration string.
        /// </summary>
        private static readonly Regex optionRegex = new Regex(@"(?<option>[a-zA-Z0-9]+)[:](?<value>[a-zA-Z0-9/:\.-]+)[;]", RegexOptions.Compiled | RegexOptions.ECMAScript | RegexOptions.CultureInvariant | RegexOptions.IgnoreCase);

        /// <summary>
        /// Regular expression to parse sections in a configuration string.
        /// </summary>
        private static readonly Regex sectionRegex = new Regex(@"\[(?<section>[a-zA-Z0-9]+)\]", RegexOptions.Compiled | RegexOptions.ECMAScript | RegexOptions.CultureInvariant | RegexOptions.IgnoreCase);

        /// <summary>
        /// Generates a configuration string from a dictionary of options.
        /// </summary>
        /// <param name="properties">Dictionary options to generate a config string from.</param>
        /// <returns>
        /// <para>A string with properties in the form [key][colon][value][semicolon], grouped by section.</para>
        /// <para> If properties is empty an empty string is returned.</para>
        /// </returns>
        public static string Generate(Dictionary<string, string> properties)
        {
            // Sorting by the full key groups each section's options together. A duplicate key
            // cannot happen because the source keys come from a Dictionary.
            SortedList<string, string> sortedProperties = new SortedList<string, string>();
            foreach (KeyValuePair<string, string> p in properties)
            {
                sortedProperties.Add(p.Key, p.Value);
            }

            // The code reaches the return only through this inner block; an empty dictionary
            // returns string.Empty.
            string result = string.Empty;
            {
                List<string> sectionList = new List<string>();
                foreach (KeyValuePair<string, string> pair in sortedProperties)
                {
                    // Every key must contain a '.', or Substring gets -1 and throws.
                    int pos = pair.Key.IndexOf('.');
                    string section = pair.Key.Substring(0, pos);
                    string key = pair.Key.Substring(pos + 1);

                    if (!sectionList.Contains(section))
                    {
                        // Keys with an empty section sort first and produce a bare "[]" header,
                        // which Parse does not read back as a section.
                        result += "[" + section + "]";
                        sectionList.Add(section);
                    }

                    result += key + ":" + pair.Value + ";";
                }

                return result;
            }
        }

        /// <summary>
        /// Parses a configuration string and generates a dictionary of key,value pairs.
        /// </summary>
        /// <param name="configString">The configuration string to be parsed.</param>
        /// <returns>A dictionary containing the key-value pairs of the string.</returns>
        /// <example>
        /// ParseConfigString("COMO:DRV1;CLIENT:01;EPORT:9603;EPADDRESS:0.0.0.0;");
        /// will result in a dictionary 
        /// <c>
        /// { 
        /// ".COMO" : "DRV1",
        /// ".CLIENT" : "01",
        /// ".EPORT" : "9603",
        /// ".EPADDRESS" : "0.0.0.0",
        /// } 
        /// </c>
        /// </example>
        public static Dictionary<string, string> Parse(string configString)
        {
            Dictionary<string, string> properties = new Dictionary<string, string>();
            List<KeyValuePair<int, string>> sectionPositions = new List<KeyValuePair<int, string>>();

            MatchCollection results = sectionRegex.Matches(configString);
            foreach (Match result in results)
            {
                string section = result.Groups["section"].Value;
                sectionPositions.Add(new KeyValuePair<int, string>(result.Index, section));
            }

            // Sorted by descending position so the first header that comes before an option is the
            // nearest one, which is that option's section.
            sectionPositions.Sort((o1, o2) => o2.Key - o1.Key);
            results = optionRegex.Matches(configString);
            foreach (Match result in results)
            {
                string section = string.Empty;
                foreach (KeyValuePair<int, string> o in sectionPositions)
                {
                    // Options before every header keep the empty section and are stored as
                    // ".OPTION".
                    if (result.Index > o.Key)
                    {
                        section = o.Value;
                        break;
                    }
                }

                string option = result.Groups["option"].Value;
                string value = result.Groups["value"].Value;
                // A repeated option in the same section makes Dictionary.Add throw
                // ArgumentException.
                properties.Add(section + "." + option, value);
            }

            return properties;
        }

        /// <summary>
        /// Deletes all lines from a section from a dictionary of options and settings.
        /// </summary>
        /// <param name="properties">The dictionary of options and values that make up the configuration string.</param>
        /// <param name="sectionName">The section to remove from the properties dictionary.</param>
        /// <remarks>
        /// If the section doesn't exist the properties dictionary is not modified. This is option is useful
        /// to create different sets of options and values from an original dictionary.
        /// </remarks>
        /// <example>
        /// If you have a dictionary with the following data:
        /// { DRV1.COMO:DRV1, DRV1.OTHERPARAM:VALUE, SECTION.OTHERPARAM2:VALUE } 
        /// Calling 
        /// <code language="cs">
        /// ConfigStringHelper.DeleteSection(myProperties, "DRV1"); 
        /// </code>
        /// will remove the options "DRV1.COMO" and "DRV1.OTHERPARAM".
        /// 
        /// Then generate a configuration string with:
        /// <code language="cs">
        /// ConfigStringHelper.Generate(myProperties);  
        /// </code>
        /// that will result in the string "[SECTION]OTHERPARAM2:VALUE;"
        /// </example>
        public static void DeleteSection(Dictionary<string, string> properties, string sectionName)
        {
            // ToString of a KeyValuePair gives "[key, value]", so a pair also matches when its
            // value or a longer section name contains "name."; "DRV1" would also match
            // "XDRV1.OPT".
            var values = from value in properties where (value.ToString().Contains(sectionName + ".")) select value;
            // The matches are copied to an array first, because removing while the query runs
            // would change the dictionary under the enumerator.
            var pair = values.ToArray();
            for (int i = 0; i < pair.Length; i++)
            {
                properties.Remove(pair[i].Key);
            }
        }
    }
}
