/*
 * Turns parameter index text into identifiers usable in generated code, and counts lines in script
 * text. Both the preprocessor's field and Sub names come from ConvertIndexName.
 */
using System;
using System.Globalization;
using System.Text;

namespace Omron.Drives.Scripting
{
    internal static class ScriptHelper
    {
        /// <summary>
        /// Upper-cases the index, then rewrites characters not allowed in an identifier. "--"
        /// becomes "PP" before any single "-" is removed, and "#" becomes "Starp". Example:
        /// "a--b.c[1]" gives "APPBPTC1". Different indexes can yield the same name, such as "P-1"
        /// and "P1".
        /// </summary>
        internal static string ConvertIndexName(string index)
        {
            if (String.IsNullOrEmpty(index))
            {
                throw new ArgumentNullException("index", "index cannot be null.");
            }

            return index.ToUpper(CultureInfo.CurrentCulture).Replace("--", "PP")
                                                            .Replace('/', '_')
                                                            .Replace("-", String.Empty)
                                                            .Replace("[", String.Empty)
                                                            .Replace("]", String.Empty)
                                                            .Replace("(", String.Empty)
                                                            .Replace(")", String.Empty)
                                                            .Replace(" ", String.Empty)
                                                            .Replace("#", "Starp")
                                                            .Replace(".", "PT")
                                                            .Replace(":", "DPT");
        }

        /// <summary>
        /// Counts lines as newlines plus one. A '\n' at position 0 is not counted, since the search
        /// starts at position 1.
        /// </summary>
        internal static int CountLines(String str)
        {
            if (str == null)
            {
                throw new ArgumentNullException("str", "str cannot be null.");
            }

            int count = 0;
            // Math.Min lets an empty string search from 0, which IndexOf allows. Example: "a\nb\n"
            // finds newlines at 1 and 3, so count is 2 and the result is 3; an empty string gives
            // 1.
            int index = str.IndexOf('\n', Math.Min(1, str.Length));

            while (index > 0)
            {
                index = str.IndexOf('\n', index + 1);

                count++;
            }

            return count + 1; //the last line processed earlier does not have a \n as terminal
        }

        /// <summary>
        /// Unlike the string overload, this returns the bare number of '\n' characters, with no
        /// plus one, and it counts a newline at position 0.
        /// </summary>
        internal static int CountLines(StringBuilder builder)
        {
            if (builder == null)
            {
                throw new ArgumentNullException("builder", "builder cannot be null.");
            }

            int count = 0;

            for (int i = 0; i < builder.Length; i++)
            {
                if (builder[i] == '\n')
                {
                    count++;
                }
            }

            return count;
        }
    }
}
