using System;
using System.Collections.Generic;

namespace Omron.Drives.Dbl
{
    /// <summary>
    /// Helper class to provide utility methods to convert, and manipulate Omron Configuration Strings.  
    /// </summary>
    public class ConfigStringHelper
    {
        /// <summary>
        /// Since the configuration string is in <b>[section][option]:[value]</b> format, this method 
        /// allows the programmer to set a value that is already exists, or create a new option, and 
        /// assign it with a value.   
        /// </summary>
        /// <param name="cnfgStr">Configuration string to modify.</param>
        /// <param name="section">Config String section.</param>
        /// <param name="option">Configuration option.</param>
        /// <param name="value">Assigned value to the option.</param>
        public static void SetValue(ref string cnfgStr, string section, string option, string value)
        {
            // first find the section.
            int optionIndex = cnfgStr.IndexOf("[" + section + "]");
            // if there was a section index found set the optionIndex to end of the section name.
            if (optionIndex >= 0)
            {
                // Skip past "[" + section + "]", so options are inserted directly after the
                // closing bracket; for section "DEV" that is 5 characters.
                optionIndex += 2 + section.Length; // add two characters for brackets.
            }
            else
            {
                // append the section to the end of the string.
                cnfgStr = cnfgStr + "[" + section + "]";
                // A new section is appended empty, so the option search below starts at the end of
                // the string and finds nothing.
                optionIndex = cnfgStr.Length;
            }

            // find the option and remove.
            int optionStrtIndex = FindOption(cnfgStr, option, optionIndex);
            // The search from optionIndex is bounded by the next section and only matches whole
            // option names.
            if (optionStrtIndex >= 0)
            {
                int optionEndIndex = cnfgStr.IndexOf(';', optionStrtIndex);
                // Removes "option:value;" including the semicolon; the length is end minus start
                // plus one.
                cnfgStr = cnfgStr.Remove(optionStrtIndex, (optionEndIndex - optionStrtIndex) + 1);
            }
            else
            {
                optionStrtIndex = optionIndex;
            }

            // The new pair always goes right after the section header, so a replaced option moves
            // to the front of its section.
            cnfgStr = cnfgStr.Insert(optionIndex, option + ":" + value + ";");
        }

        /// <summary>
        /// Attempts to remove the given option key pair from the given section.
        /// </summary>
        /// <param name="cnfgStr">Configuration string to modify.</param>
        /// <param name="section">Config String section.</param>
        /// <param name="option">Configuration option.</param>
        public static void RemoveValue(ref string cnfgStr, string section, string option)
        {
            // first find the section.
            int optionIndex = cnfgStr.IndexOf("[" + section + "]");

            // if there was a section index found set the optionIndex to end of the section name.
            if (optionIndex >= 0)
            {
                // Same offset as in SetValue: the section name plus its two brackets.
                optionIndex += 2 + section.Length; // add two characters for brackets.
            }
            else
            {
                // append the section to the end of the string.
                cnfgStr = cnfgStr + "[" + section + "]";
                // A missing section is still appended, so this method can grow the string even
                // when there is nothing to remove.
                optionIndex = cnfgStr.Length;
            }

            // find the option and remove.
            int optionStrtIndex = FindOption(cnfgStr, option, optionIndex);
            if (optionStrtIndex >= 0)
            {
                int optionEndIndex = cnfgStr.IndexOf(';', optionStrtIndex);
                // Removes through the terminating ';' so no stray separator remains.
                cnfgStr = cnfgStr.Remove(optionStrtIndex, (optionEndIndex - optionStrtIndex) + 1);
            }
        }

        /// <summary>
        /// Removes a section from the config string if it exists. If it does not exist nothing is modified. 
        /// </summary>
        /// <param name="cnfgStr">The config string to have the section removed from.</param>
        /// <param name="section">The name of the section to remove.</param>
        public static void RemoveSection(ref string cnfgStr, string section)
        {
            int sectionIndex = cnfgStr.IndexOf("[" + section + "]");
            if (sectionIndex >= 0)
            {
                // The search starts after the header, so the section's own '[' is not found; the
                // next '[' marks where the following section begins.
                int nextSectionIndex = cnfgStr.IndexOf("[", sectionIndex + ("[" + section + "]").Length);
                if (nextSectionIndex != -1)
                {
                    // Only the section and its options are removed; later sections keep their
                    // order.
                    cnfgStr = cnfgStr.Remove(sectionIndex, nextSectionIndex - sectionIndex);
                }
                else
                {
                    // With no following section, everything to the end of the string belongs to
                    // this one.
                    cnfgStr = cnfgStr.Remove(sectionIndex);
                }
            }
        }

        private static int FindOption(string cnfgStr, string option, int optionIndex)
        {
            int sectionEnd = cnfgStr.IndexOf('[', optionIndex);
            if (sectionEnd < 0)
            {
                sectionEnd = cnfgStr.Length;
            }
            int index = optionIndex;
            while (index < sectionEnd)
            {
                index = cnfgStr.IndexOf(option + ":", index, sectionEnd - index);
                if (index < 0)
                {
                    return -1;
                }
                if (index == optionIndex || cnfgStr[index - 1] == ';')
                {
                    return index;
                }
                index++;
            }
            return -1;
        }
    }
}
