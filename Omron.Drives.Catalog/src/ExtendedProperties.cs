/*
 * Parses strings of the form "[Section]Name:Value;Name:Value" into named sections of name/value
 * pairs and answers lookups by section and property. Each AddProperties call finds every bracketed
 * section, parses its body into a fresh PropertyList, and either stores that list or merges it
 * into an existing section with the same name. Values are kept as the matched strings. Text
 * outside the matched patterns is ignored.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Omron.Drives.Catalog
{
    public class ExtendedProperties
    {
        private const string Property = "Property";
        private const string Value = "Value";
        private const string Section = "Section";
        private const string Content = "Content";

        /// <summary>
        /// Append overwrites existing names and adds new ones, so when a section name repeats, the
        /// later value of a name wins.
        /// </summary>
        private class PropertyList : Dictionary<string, object>
        {
            public void Append(Dictionary<string, object> properties)
            {
                foreach (string name in properties.Keys)
                {
                    if (ContainsKey(name))
                    {
                        this[name] = properties[name];
                    }
                    else
                    {
                        Add(name, properties[name]);
                    }
                }
            }
        }

        private readonly Dictionary<string, PropertyList> properties;

        private static void ParseProperties(PropertyList propertyList, string content)
        {
            // Each "Name:Value" pair of word characters becomes one entry; for "A:1;B:2" this
            // yields A="1" and B="2". Add throws if the same name occurs twice within one section
            // body.
            MatchCollection matches = Regex.Matches(content, @"(?<Property>\w+):(?<Value>\w+)", RegexOptions.CultureInvariant);
            foreach (Match match in matches)
            {
                propertyList.Add(match.Groups[Property].Value, match.Groups[Value].Value);
            }
        }

        public ExtendedProperties(string propertyString)
        {
            properties = new Dictionary<string, PropertyList>();
            this.AddProperties(propertyString);
        }
        /// <summary>
        /// Returns null when either the section or the property is absent.
        /// </summary>
        public object GetValue(string section, string property)
        {
            object val = null;
            if (properties.ContainsKey(section))
            {
                if (properties[section].ContainsKey(property))
                {
                    val = properties[section][property];
                }
            }
            return val;
        }

        /// <summary>
        /// A missing section yields a new empty dictionary; an existing one is returned as the live
        /// internal list, not a copy.
        /// </summary>
        public Dictionary<string, object> GetProperties(string section)
        {
            Dictionary<string, object> props = new Dictionary<string, object>();
            if (properties.ContainsKey(section))
            {
                props = properties[section];
            }
            return props;
        }

        public void AddProperties(string propertyString)
        {
            if (string.IsNullOrEmpty(propertyString))
            {
                return; // Nothing to add
            }
            // The section body runs over word characters, colons and semicolons and stops at any
            // other character, such as the next "[". For "[X]A:1[Y]B:2" this gives sections X and
            // Y.
            MatchCollection matches = Regex.Matches(propertyString, @"\[(?<Section>\w+)\](?<Content>[\w:;]+)", RegexOptions.CultureInvariant);
            foreach (Match match in matches)
            {
                PropertyList props = new PropertyList();
                string sectionName = match.Groups[Section].Value;
                string sectionContent = match.Groups[Content].Value;
                ParseProperties(props, sectionContent);
                if (properties.ContainsKey(sectionName))
                {
                    properties[sectionName].Append(props);
                }
                else
                {
                    properties.Add(sectionName, props);
                }
            }
        }
    }
}
