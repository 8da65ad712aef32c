using Omron.Drives.FunctionBlocks.TextEditor.EzSQDomain;
using System.Collections.Generic;
using System;
namespace Omron.Drives.FunctionBlocks.TextEditor
{
    /// <summary>
    /// Helpers for splitting text-editor lines into words.
    /// </summary>
    public class TextEditorTextUtilities
    {
        /// <summary>
        /// Gets the first word on a line.
        /// </summary>
        /// <param name="line"></param>
        /// <returns></returns>
        public static string StartWord(string line)
        {
            // The word is uppercased, so "end" and "end x" both give "END".
            line = line.Trim();
            if (line.Length == 0)
            {
                return string.Empty;
            }
            // Only spaces separate words here, so a tab-separated first word is not split off.
            if (line.IndexOf(' ') > -1)
            {
                return line.Substring(0, line.IndexOf(' ')).ToUpperInvariant();
            }
            else
            {
                return line.ToUpperInvariant();
            }
        }
        
        /// <summary>
        /// Splits the textLine at blank spaces.
        /// </summary>
        /// <param name="textLine"></param>
        /// <returns></returns>
        public static List<string> Split(string textLine)
        {
            List<string> retVal = new List<string>();
            // Tabs become spaces, and empty pieces from repeated blanks are dropped. For example,
            // "a\t\tb" gives ["a","b"].
            string[] split = textLine.Replace('\t', ' ').Split(' ');
            foreach (string splitElement in split)
            {
                if (splitElement.Length > 0)
                {
                    retVal.Add(splitElement);
                }

            }
            return retVal;
        }
    }
}
