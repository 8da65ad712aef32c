/*
 * Supplies static helpers. One builds an array of colours stepping from a start colour to an end
 * colour. The other reads the current user's registry to classify the active Windows visual style.
 */
namespace Omron.Controls.BaseWizard
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using Microsoft.Win32;

    public static class Utilities
    {
        private const string CxDriveHtmlTmpFile = "cxdrivehelp.html";

        /// <summary>
        /// Computes the integer gradient.
        /// </summary>
        /// <param name="initialColor">The initial color.</param>
        /// <param name="finalColor">The final color.</param>
        /// <param name="steps">The steps.</param>
        /// <returns>An array of color values.</returns>
        public static Color[] CalculateGradient(Color initialColor, Color finalColor, int steps)
        {
            // Zero or negative steps return null rather than an empty array, so callers must check
            // for null.
            if (steps <= 0)
            {
                return null;
            }

            List<Color> colorList = new List<Color>(steps);

            for (int i = 0; i < steps; i++)
            {
                // The first and last entries are the exact endpoint colours. With steps of 1, only
                // the initial colour is returned, because the loop ends before the last-entry
                // branch is reached.
                if (i == 0)
                {
                    colorList.Add(initialColor);
                }
                else if (i == (steps - 1))
                {
                    colorList.Add(finalColor);
                }
                else
                {
                    // The per-channel delta is divided by steps, not steps minus one, and
                    // truncated before it is multiplied by i. For example, red from 0 to 255 over
                    // 5 steps gives 255 / 5 = 51, so the entries are 0, 51, 102, 153 and then 255.
                    int newR = initialColor.R + ((finalColor.R - initialColor.R) / steps) * i;
                    int newG = initialColor.G + ((finalColor.G - initialColor.G) / steps) * i;
                    int newB = initialColor.B + ((finalColor.B - initialColor.B) / steps) * i;

                    colorList.Add(Color.FromArgb(newR, newG, newB));
                }
            }

            return colorList.ToArray();
        }

        /// <summary>
        /// Current windows theme
        /// </summary>
        /// <returns>
        /// Windows theme (Classic, XPGreen, etc.)
        /// </returns>
        internal static Theme CurrentTheme()
        {
            // OpenSubKey opens the key read-only and returns null when the key does not exist.
            RegistryKey regKey = Registry.CurrentUser.OpenSubKey(
                @"Software\Microsoft\Windows\CurrentVersion\ThemeManager");

            // ThemeActive must hold the string "1"; otherwise the classic theme is reported.
            if (regKey != null && "1" == (string)regKey.GetValue("ThemeActive"))
            {
                string themeName = (string)regKey.GetValue("ColorName");

                if (themeName != null)
                {
                    // ColorName is matched case-insensitively: NormalColor maps to blue, HomeStead
                    // to green and Metallic to silver.
                    if (String.Compare(
                        themeName, "NormalColor",
                        StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        return Theme.XPBlue;
                    }
                    else if (String.Compare(
                        themeName, "HomeStead",
                        StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        return Theme.XPGreen;
                    }
                    else if (String.Compare(
                        themeName, "Metallic",
                        StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        return Theme.XPSilver;
                    }
                }
            }

            // This is the fallback for a missing key, an inactive theme, or a missing or
            // unrecognised colour name.
            return Theme.WindowsClassic;
        }

        internal enum Theme
        {
            WindowsClassic,
            XPBlue,
            XPGreen,
            XPSilver
        }
    }
}
