/*
 * Groups the damping control's UI helpers. The look-and-feel controller maps each registered
 * DevExpress skin to a display key and applies one of three modes: a named skin, the Windows XP
 * theme or the flat style. UpdateStyle calls CurrentTheme, which reads the current user's
 * registry, and forces the flat style when no XP visual theme is active. HTMLHelpBuilder turns a
 * parameter into an HTML page by filling placeholders in its long description.
 * ShowParameterDialogHelp keeps one static help popup and replaces it on each new request.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Omron.Common.DataModel;
using Omron.Common.Resources;
using Omron.Controls.PE4NET;
using Omron.Controls.Jog;
using Microsoft.Win32;

namespace Omron.Controls.DampingControl
{ 
/// <summary>
/// This class provides some utilities
/// </summary>
    public static class Utilities
{
        internal enum ValidSkin
        {
        Caramel,
        MoneyTwins,
        Lilian,
        TheAsphaltWorld,
        Imaginary,
        Black,
        Blue
        }
    /// <summary>
    /// The Windows themes that can be detected
    /// </summary>
    internal enum Theme
    {
        /// <summary>
        /// Windows classic
        /// </summary>
        WindowsClassic,
        /// <summary>
        /// XP blue
        /// </summary>
        XPBlue,
        /// <summary>
        /// XP green
        /// </summary>
        XPGreen,
        /// <summary>
        /// XP silver
        /// </summary>
        XPSilver
    }
    /// <summary>
    /// Provides an utility to control the visual aspect
    /// </summary>
        [ExcludeFromCodeCoverage]
        internal class LookAndFeelController
        {
        /// <summary>
        /// Seeds lockedStyles. Because the array is empty and the list is never changed here,
        /// LoadStyles lists every registered skin.
        /// </summary>
        private static readonly string[] HiddenStyles = new string[0];

        /// <summary>
        /// Stays null when the constructor receives null; every public method then returns without
        /// changing the look.
        /// </summary>
        private readonly DevExpress.LookAndFeel.UserLookAndFeel style;
        /// <summary>
        /// Maps a display key such as "* Caramel" to the skin name passed to ChangeLookAndFeel. The
        /// "noskin" value stands for the XP theme.
        /// </summary>
        private readonly Dictionary<string, string> styleNames;
        private readonly List<string> lockedStyles = new List<string>(HiddenStyles);

        /// <summary>
        /// Initializes a new instance of the <see cref="LookAndFeelController"/> class
        /// </summary>
        /// <param name="lookAndFeel">LookAndFeel class</param>
        public LookAndFeelController(DevExpress.LookAndFeel.DefaultLookAndFeel lookAndFeel)
        {
            // A null argument leaves style null, but styleNames is still built, so construction
            // does not fail.
            if (lookAndFeel != null)
            {
                this.style = lookAndFeel.LookAndFeel;
            }

            this.styleNames = new Dictionary<string, string>();
            // Must run after styleNames is created. Besides listing skins, it reapplies whatever
            // style is already active.
            this.LoadStyles();
        }

        /// <summary>
        /// It sets the new style
        /// </summary>
        /// <param name="styleName">The style name to set</param>
        public void ChangeLookAndFeel(string styleName)
        {
            if (this.style == null)
            {
                return;
            }

            bool useXPTheme = false;
            bool usingFlatTheme = false;
            // Null, empty or "noskin" selects the XP theme and "flat" selects the flat style. Any
            // other string is treated as a skin name.
            if (string.IsNullOrEmpty(styleName) || styleName == "noskin")
            {
                useXPTheme = true;
            }

            if (styleName == "flat")
            {
                usingFlatTheme = true;
            }

            if (!useXPTheme && !usingFlatTheme)
            {
                this.style.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Skin;
                this.style.UseWindowsXPTheme = false;
                // SetSkinStyle runs only when the name differs, so reselecting the active skin
                // leaves it untouched.
                if (this.style.SkinName != styleName)
                {
                    this.style.SetSkinStyle(styleName);
                }

                return;
            }

            if (useXPTheme)
            {
                // The XP mode keeps Style as Skin and only raises UseWindowsXPTheme.
                this.style.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Skin;
                this.style.UseWindowsXPTheme = true;
                return;
            }

            if (usingFlatTheme)
            {
                // The XP flag is cleared first, so the flat style is not overridden by the XP
                // theme.
                this.style.UseWindowsXPTheme = false;
                this.style.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            }
        }

        /// <summary>
        /// This method refreshes the skins
        /// </summary>
        public void LoadStyles()
        {
            // Clearing first lets LoadStyles be called again; otherwise Dictionary.Add would throw
            // on the keys already present.
            this.styleNames.Clear();
            this.styleNames.Add("* WindowsXPTheme", "noskin");
            foreach (DevExpress.Skins.SkinContainer container in DevExpress.Skins.SkinManager.Default.Skins)
            {
                if (!this.lockedStyles.Contains(container.SkinName))
                {
                    styleNames.Add("* " + container.SkinName, container.SkinName);
                }
            }

            // Second pass: reapplies the entry that matches the current state. With the XP flag
            // on, that is "noskin"; otherwise it is the entry whose value equals ActiveSkinName.
            // For example, an active skin "Blue" matches "* Blue", and ChangeLookAndFeel("Blue")
            // sets Style to Skin with SetSkinStyle skipped. ChangeLookAndFeel does not modify the
            // dictionary, so the enumeration stays valid.
            foreach (KeyValuePair<string, string> kvp in this.styleNames)
            {
                if (this.style != null)
                {
                    if (this.style.UseWindowsXPTheme)
                    {
                        if (kvp.Value != null && kvp.Value == "noskin")
                        {
                            this.ChangeLookAndFeel(kvp.Value);
                        }
                    }
                    else if (kvp.Value == this.style.ActiveSkinName)
                    {
                            this.ChangeLookAndFeel(kvp.Value);
                    }
                }
            }
        }

        /// <summary>
        /// To update the style
        /// </summary>
        public void UpdateStyle()
        {
            // A classic Windows theme forces the flat style before style is checked;
            // ChangeLookAndFeel itself returns when style is null.
            if (CurrentTheme() == Theme.WindowsClassic)
            {
                this.ChangeLookAndFeel("flat");
                return;
            }

            if (this.style == null)
            {
                return;
            }

            if (this.style.UseWindowsXPTheme)
            {
                this.ChangeLookAndFeel("noskin");
                return;
            }

            // Otherwise reapplies the current skin name, which restores Style to Skin and clears
            // the XP flag.
            if (this.style.SkinName != null)
            {
                this.ChangeLookAndFeel(this.style.SkinName);
            }
        }
    }

        /// <summary>
        /// Fixed role identifier strings. Being const, their values are compiled into every caller.
        /// </summary>
        internal static class TuneRoles
        {
            public const string RoleATune = "ATUNE";
            public const string RoleBasicGain = "TUNE_BASIC_GAIN";
            public const string RoleBasicResults = "TUNE_BR";
            public const string RoleDisturbance = "TUNE_DISTURBANCE";
            public const string RoleFilterPosition = "TUNE_FILTER_POS";
            public const string RoleFollowingError = "TUNE_FE";
            public const string RoleFriction = "TUNE_FRICTION";
            public const string RoleGainSwitch = "TUNE_2G";
            public const string RoleGearRatio = "TUNE_GEAR_RATIO";
            public const string RoleInertia = "TUNE_INERTIA";
            public const string RoleInertiaEstimation = "TUNE_IE";
            public const string RoleResonance = "TUNE_RESONANCE";
            public const string RoleTuneAutoConf = "AUTO_CONF";
            public const string RoleTuneCustom = "TUNE_CUSTOM";
            public const string RoleTuneGraph = "TUNE_GRAPH";
            public const string RoleTuneMonitoring = "AUTOTUNESTATUSMON";
            public const string RoleTuneMonitorTrialNo = "AUTOTUNESTATUS0";
            public const string RoleVibration = "TUNE_VIBRATION";
            public const string RoleTuneCmdSetting = "ATUNE_CMD_SETTING";
        }

        /// <summary>
    /// Detect if the current theme is classic
    /// </summary>
    /// <returns>The current theme</returns>
    internal static Theme CurrentTheme()
    {
        const string RegistryKey = @"Software\Microsoft\Windows\CurrentVersion\ThemeManager";

        // Opened under HKEY_CURRENT_USER. A missing key returns null and falls through to classic.
        RegistryKey theme = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(RegistryKey);
        if (theme != null)
        {
            // Only the string value "1" counts as an active theme. A missing value casts to null,
            // fails the comparison and also ends in classic.
            if ("1" == (string)theme.GetValue("ThemeActive"))
            {
                string colorScheme = (string)theme.GetValue("ColorName");
                if (colorScheme != null)
                {
                    // Color names are compared case-insensitively. For example, "metallic" returns
                    // XPSilver, while any other name falls through to classic.
                    if (string.Compare(colorScheme, "NormalColor", StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        

                        return Theme.XPBlue;
                    }

                    if (string.Compare(colorScheme, "HomeStead", StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        return Theme.XPGreen;
                    }

                    if (string.Compare(colorScheme, "Metallic", StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        return Theme.XPSilver;
                    }
                }
            }
        }

        // A missing key, an inactive theme or an unmatched color name all end here, and
        // UpdateStyle turns that into the flat look.
        return Theme.WindowsClassic;
    }

        /// <summary>
        /// Provides an utility to show HTML help as a popup
        /// </summary>
        internal class HTMLHelpBuilder
        {
            /// <summary>
            /// Formats each option when GetHelpBody expands the option-list placeholder.
            /// </summary>
            private ICAFormatProvider provider;

            protected internal HTMLHelpBuilder(ICAFormatProvider provider)
            {
                this.provider = provider;
            }

            /// <summary>
            /// Builds the help from parameter
            /// </summary>
            /// <param name="p">The parameter to show</param>
            /// <param name="addIndex">Include the index</param>
            /// <returns>HTML formatter text</returns>
            public string Build(ICAParameter p, bool addIndex)
            {
                if (p == null)
                {
                    return string.Empty;
                }

                // With addIndex, an Index of 5 and a ShortDescription of "Gain" give "5 - Gain";
                // without it, the title is just "Gain".
                string title = addIndex ? p.Index + " - " + p.ShortDescription : p.ShortDescription;

                // The embedded script returns false from the context-menu handler, which
                // suppresses the browser's right-click menu.
                string helpText = "<html><script language=\"JavaScript\">";
                // Disable the context menu
                helpText += "function context(){return false;}";
                helpText += "document.oncontextmenu=context";
                // The page title always includes the index, whatever addIndex is.
                helpText += "</script><head><title>" + p.Index + " Parameter Help";
                helpText += "</title></head>";

                // Get help text from resources
                string helpBody = this.GetHelpBody(p);
                if (string.IsNullOrEmpty(helpBody))
                {
                    // Covers both a null and an empty long description from GetHelpBody.
                    helpBody = "Documentation not available. Sorry.";
                }

                // Get the format and replace variables
                helpText += "<body><p align=\"center\"><b><font size=\"5\">";
                helpText += title;
                helpText += "</font></b></p>";
                // Title and body are concatenated as raw markup, so any HTML in descriptions is
                // rendered rather than shown as text.
                helpText += "<p>" + helpBody + "</p>";
                helpText += "</body></html>";
                return helpText;
            }

            private string GetHelpBody(ICAParameter p)
            {
                if (p == null)
                {
                    return string.Empty;
                }

                // Get help text from resources
                string helpBody = p.LongDescription;
                // Replaces the placeholder with every option formatted by the provider, each
                // followed by a line break. Two options A and B give "A<br>B<br>".
                if (helpBody != null && helpBody.Contains("[SDC_ADD_OPTION_LIST]"))
                {
                    string options = string.Empty;
                    foreach (ICAOption item in p.Options)
                    {
                        options += this.provider.FormatOption(item) + "<br>";
                    }

                    helpBody = helpBody.Replace("[SDC_ADD_OPTION_LIST]", options);
                }

                if (helpBody != null && helpBody.Contains("[PARAMETER_NAME]"))
                {
                    // Example: Index 5 and ShortDescription "Gain" produce "5: Gain" in place of
                    // the tag.
                    helpBody = helpBody.Replace("[PARAMETER_NAME]", p.Index + ": " + p.ShortDescription);
                }

                // Returns null when LongDescription is null; Build then substitutes its fallback
                // message.
                return helpBody;
            }
        }

        /// <summary>
        /// Shared across calls, so at most one help popup from this method is open at a time.
        /// </summary>
        private static PopupDialog helpBrowser;

        internal static void ShowParameterDialogHelp(ICAParameter parameter, bool fullFormat, IWin32Window parentForm)
        {
            // A null parameter does nothing and leaves any existing popup open.
            if (parameter != null)
            {
                // Generate help page
                HtmlBrowser browser = new HtmlBrowser(new NormalFormatProvider(new PELogger()));
                browser.LoadHtmlHelp(parameter, fullFormat);

                // close an existing help dialog, if any:
                if (helpBrowser != null)
                {
                    // The previous dialog is hidden and disposed before it is replaced, so
                    // repeated requests show only the latest help.
                    helpBrowser.Hide();
                    helpBrowser.Dispose();
                }

                // Create a new help dialog
                string title = fullFormat ? parameter.Index + Resources.Controls_Damping_resParameterHelp : parameter.ShortDescription;
                helpBrowser = new PopupDialog(browser, title);
                helpBrowser.Show(parentForm);
            }
        }
    }
}
