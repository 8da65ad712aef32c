/*
 * Static helpers shared by the trace view for formatting numbers and times, choosing plot colors
 * and styles, and building the cells of DataGridView rows. Each Populate method appends at most
 * one cell to the row it is given. The order of the caller's calls therefore decides which column
 * each cell lands in. Combo-box helpers share the "value: caption" format from ComboEntryFormat,
 * so a selected value matches one of the item strings. ShowDialog sends messages through the
 * device's message service when one exists, and otherwise uses a WinForms message box. The XSD
 * schema for configuration files is read from an embedded resource.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using WinForms = System.Windows.Forms;
using NationalInstruments.UI;
using Omron.Common.DataModel;
using Omron.Common.Resources;
using System.Reflection;
using System.Collections.ObjectModel;

#endregion

namespace Omron.Controls.DataTrace
{
    /// <summary>
    /// Defines static utility methods for use by all parts of the trace visualization
    /// implementation.
    /// </summary>
    public class UtilityFunctions
    {        
        #region Private Fields

        private const string ConfigFileValidatorName = "CXDriveConfigFileValidator.xsd";
        private const string ComboEntryFormat = "{0}: {1}";
        private const int DefaultPrecision = 3;
        private const string UtilitiesFolderName = ".Utilities.";
        /// <summary>
        /// Line widths 1 to 5, each mapped to its own digit string. The same shared instance is
        /// returned by WidthStyleOptions on every call, so a change made by one caller is seen by
        /// every other caller.
        /// </summary>
        private static readonly Dictionary<int, string> WidthOptions = new Dictionary<int, string>
                                                                           {
                                                                               {1, "1"},
                                                                               {2, "2"},
                                                                               {3, "3"},
                                                                               {4, "4"},
                                                                               {5, "5"},
                                                                           };

        #endregion

        #region Private Members

        /// <summary>
        /// Maps the plotting library's PointStyle values to the integer codes that are stored for a
        /// trace. GetPointStyleFromCode is the reverse mapping and must be kept in step with this
        /// table, so that a style converted to a code and back returns the same style.
        /// </summary>
        private static readonly IDictionary<PointStyle, int> PointStyleCodes = new Dictionary<PointStyle, int>
                                                                                   {
                                                                                       {PointStyle.Plus, 0},
                                                                                       {PointStyle.Cross, 1},
                                                                                       {PointStyle.SolidCircle, 3},
                                                                                       {PointStyle.EmptyDiamond, 4},
                                                                                       {PointStyle.SolidDiamond, 5},
                                                                                       {PointStyle.EmptySquare, 6},
                                                                                       {PointStyle.SolidSquare, 7},
                                                                                       {PointStyle.None, 8},
                                                                                       {PointStyle.EmptyCircle, 9},
                                                                                       {PointStyle.EmptyTriangleDown, 10},
                                                                                       {PointStyle.EmptyTriangleLeft, 11},
                                                                                       {PointStyle.EmptyTriangleRight, 12},
                                                                                       {PointStyle.EmptyTriangleUp, 13},
                                                                                       {PointStyle.SolidTriangleDown, 14},
                                                                                       {PointStyle.SolidTriangleLeft, 15},
                                                                                       {PointStyle.SolidTriangleRight, 16},
                                                                                       {PointStyle.SolidTriangleUp, 17}
                                                                                   };

        #endregion

        #region Interface

        /// <summary>
        /// Sixteen colors for digital traces. The ReadOnlyCollection wrapper stops callers from
        /// changing the shared list, and an index past the last entry throws.
        /// </summary>
        public static readonly ReadOnlyCollection<Color> DigitalTraceColor =
            new ReadOnlyCollection<Color>(new List<Color>
                                              {
                                                  Color.LightYellow,
                                                  Color.Coral,
                                                  Color.Orange,
                                                  Color.Pink,
                                                  Color.Chocolate,
                                                  Color.Firebrick,
                                                  Color.Khaki,
                                                  Color.Fuchsia,
                                                  Color.HotPink,
                                                  Color.LimeGreen,
                                                  Color.BlueViolet,
                                                  Color.LightGreen,
                                                  Color.DarkViolet,
                                                  Color.ForestGreen,
                                                  Color.Blue,
                                                  Color.DarkGreen
                                              });

        /// <summary>
        /// Colors for monitor traces. Its first six entries are the same colors, in the same order,
        /// as TraceColors.
        /// </summary>
        public static readonly ReadOnlyCollection<Color> MonitorColors =
            new ReadOnlyCollection<Color>(new List<Color>
                                              {
                                                  Color.Magenta,
                                                  Color.Turquoise,
                                                  Color.Yellow,
                                                  Color.Red,
                                                  Color.LimeGreen,
                                                  Color.Blue,
                                                  Color.Orange,
                                                  Color.Pink,
                                                  Color.Violet,
                                                  Color.Gold,
                                                  Color.Khaki,
                                                  Color.Chocolate,
                                                  Color.Firebrick,
                                                  Color.ForestGreen,
                                                  Color.HotPink,
                                                  Color.Indigo,
                                                  Color.HotPink,
                                                  Color.LavenderBlush,
                                                  Color.Lime,
                                                  Color.LightBlue,
                                                  Color.LightCoral,
                                                  Color.LightCyan,
                                                  Color.LightGreen,
                                                  Color.LightPink,
                                                  Color.LightSeaGreen,
                                                  Color.LightSalmon,
                                                  Color.LightSteelBlue,
                                                  Color.LightYellow,
                                                  Color.MediumAquamarine,
                                                  Color.MediumOrchid,
                                                  Color.MediumPurple,
                                                  Color.MediumSeaGreen,
                                                  Color.MediumSpringGreen,
                                                  Color.MediumBlue,
                                                  Color.MediumVioletRed,
                                                  Color.MediumTurquoise,
                                                  Color.DarkBlue,
                                                  Color.DarkCyan,
                                                  Color.DarkGreen,
                                                  Color.DarkKhaki,
                                                  Color.DarkMagenta,
                                                  Color.DarkOliveGreen,
                                                  Color.DarkOrange,
                                                  Color.DarkRed,
                                                  Color.DarkSeaGreen,
                                                  Color.DarkTurquoise,
                                                  Color.DarkSalmon,
                                                  Color.DarkViolet
                                              });

        /// <summary>
        /// Six trace colors, equal to the first six entries of MonitorColors. A caller that cycles
        /// through more traces than this must wrap the index itself.
        /// </summary>
        public static readonly ReadOnlyCollection<Color> TraceColors =
            new ReadOnlyCollection<Color>(new List<Color>
                                              {
                                                  Color.Magenta, Color.Turquoise, Color.Yellow, Color.Red,
                                                  Color.LimeGreen, Color.Blue
                                              });

        /// <summary>
        /// The list separator of the current culture, read again on each access so that it follows
        /// culture changes, for example "," for en-US and ";" in many cultures that use a comma as
        /// the decimal mark.
        /// </summary>
        public static string ListSeparator
        {
            get { return CultureInfo.CurrentCulture.TextInfo.ListSeparator; }
        }

        /// <summary>
        /// Hours, minutes and seconds, each padded to two digits, for example 1, 2, 3 gives
        /// "01:02:03".
        /// </summary>
        public const string TimeFormatSeconds = "{0:D2}:{1:D2}:{2:D2}";

        /// <summary>
        /// Same as TimeFormatSeconds with a three-digit fraction, so 1, 2, 3, 45 gives
        /// "01:02:03.045". Both FormatAbsoluteTime overloads use it.
        /// </summary>
        public const string TimeFormatMilliseconds = "{0:D2}:{1:D2}:{2:D2}.{3:D3}";

        /// <summary>
        /// Same as TimeFormatSeconds with a seven-digit fraction, so a fourth argument of 1234 is
        /// written as "0001234".
        /// </summary>
        public const string TimeFormatMicroseconds = "{0:D2}:{1:D2}:{2:D2}.{3:D7}";

        /// <summary>
        /// Builds "F3" from DefaultPrecision. The pattern keeps trailing zeros, so 2.5 becomes
        /// "2.500", unlike FormatDoubleForGui, which gives "2.5".
        /// </summary>
        public static string DecimalStringFormat
        {
            get { return "F" + DefaultPrecision; }
        }
        /// <summary>
        /// A new numeric FormatString is built on every access, using the current culture and the
        /// F3 pattern, so plot labels show three decimals.
        /// </summary>
        public static FormatString LabelFormat
        {
            get
            {
                return new FormatString(
                    CultureInfo.CurrentCulture, FormatStringMode.Numeric, DecimalStringFormat);
            }
        }

        /// <summary>
        /// Creates a throwaway instance only because CreateConfigFileValidator is an instance
        /// method that reads GetType(). The result is null when the resource is not embedded. Each
        /// access opens a new stream, and the caller must dispose it.
        /// </summary>
        public static Stream ConfigFileValidator
        {
            get { return new UtilityFunctions().CreateConfigFileValidator(); }
        }

        /// <summary>
        /// Builds a new dictionary from the semicolon-separated resource string on every access,
        /// keyed by position. The result is null when the resource string is null or empty.
        /// </summary>
        public static Dictionary<int, string> LineStyleOptions
        {
            get { return GetStyleDictionary (Resources.Control_DataTrace_LineStyleOptions); }
        }

        public static Dictionary<int, string> PointStyleOptions
        {
            get { return GetStyleDictionary (Resources.Control_DataTrace_PointStyleOptions); }
        }

        public static Dictionary<int, string> WidthStyleOptions
        {
            get { return WidthOptions; }
        }

        /// <summary>
        /// Returns true only when the parameter is editable and the setter accepts the value. A
        /// CAException from the setter is turned into false, while any other exception propagates
        /// to the caller.
        /// </summary>
        public static bool ChangeParameterValue(ICAParameter par, double newValue)
        {
            bool changed = false;
            if (par.IsEditable)
            {
                try
                {
                    par.CurrentValue = newValue;
                    changed = true;
                }
                catch (CAException)
                {
                    changed = false;
                }
            }
            return changed;
        }

        /// <summary>
        /// Uses only the Hours, Minutes, Seconds and Milliseconds components, so days drop out of
        /// the text. For example, 1 day 1 h 1 min 1.5 s is shown as "01:01:01.500".
        /// </summary>
        public static string FormatAbsoluteTime(TimeSpan timestamp)
        {
            return string.Format(CultureInfo.CurrentCulture,
                                 TimeFormatMilliseconds,
                                 timestamp.Hours,timestamp.Minutes,
                                 timestamp.Seconds,
                                 timestamp.Milliseconds);
        }

        /// <summary>
        /// Rounds to three decimals with Math.Round's default to-even midpoint rule, then formats
        /// in the current culture with trailing zeros dropped. For example, 2.34567 becomes
        /// "2.346", or "2,346" in a culture that uses a comma as the decimal mark.
        /// </summary>
        public static string FormatDoubleForGui(double value)
        {
            return Math.Round(value, DefaultPrecision).ToString(CultureInfo.CurrentCulture);
        }

        public static string FormatIntegerForGui(int value)
        {
            return value.ToString(CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Treats the value as seconds, so 3723.25 becomes "01:02:03.250". As in the TimeSpan
        /// overload, whole days are not shown.
        /// </summary>
        public static string FormatAbsoluteTime(double timestamp)
        {
            TimeSpan time = TimeSpan.FromSeconds(timestamp);
            string value = string.Format(CultureInfo.CurrentCulture,
                                         TimeFormatMilliseconds,
                                         time.Hours, time.Minutes, time.Seconds, time.Milliseconds);
            return value;
        }

        /// <summary>
        /// Relative times are plain seconds rounded to three decimals in the current culture, for
        /// example 0.12349 gives "0.123". The hh:mm:ss layout is not used here.
        /// </summary>
        public static string FormatRelativeTime(double timestamp)
        {
            return
                Math.Round(timestamp, DefaultPrecision).ToString(CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// A style missing from PointStyleCodes falls back to the code of PointStyle.None, which is
        /// 8.
        /// </summary>
        public static int GetPointStyleCode(PointStyle style)
        {
            if (!PointStyleCodes.ContainsKey(style))
            {
                return PointStyleCodes[PointStyle.None];
            }
            return PointStyleCodes[style];
        }

        /// <summary>
        /// Any code outside 0 to 17 gives PointStyle.None, for example a stored value of 42 or -1.
        /// </summary>
        public static PointStyle GetPointStyleFromCode(int code)
        {
            switch (code)
            {
                case 0:
                    return PointStyle.Plus;
                case 1:
                    return PointStyle.Cross;
                case 2:
                    return PointStyle.Cross;
                case 3:
                    return PointStyle.SolidCircle;
                case 4:
                    return PointStyle.EmptyDiamond;
                case 5:
                    return PointStyle.SolidDiamond;
                case 6:
                    return PointStyle.EmptySquare;
                case 7:
                    return PointStyle.SolidSquare;
                case 8:
                    return PointStyle.None;
                case 9:
                    return PointStyle.EmptyCircle;
                case 10:
                    return PointStyle.EmptyTriangleDown;
                case 11:
                    return PointStyle.EmptyTriangleLeft;
                case 12:
                    return PointStyle.EmptyTriangleRight;
                case 13:
                    return PointStyle.EmptyTriangleUp;
                case 14:
                    return PointStyle.SolidTriangleDown;
                case 15:
                    return PointStyle.SolidTriangleLeft;
                case 16:
                    return PointStyle.SolidTriangleRight;
                case 17:
                    return PointStyle.SolidTriangleUp;
            }
            return PointStyle.None;
        }

        /// <summary>
        /// Chooses the cell kind by exact runtime type, so a subclass of List&lt;string&gt; adds no
        /// cell. A type that is not handled also adds nothing, which leaves the row one cell short.
        /// A null element throws when GetType is called. A string list becomes a plain-caption
        /// combo with index 0 selected.
        /// </summary>
        public static void PopulateObjectCell(WinForms.DataGridViewRow dataGridRow, object element)
        {
            if (element.GetType() == typeof (Color))
            {
                PopulateRowButtonColor((Color) element, dataGridRow, true);
            }
            if (element.GetType() == typeof (string))
            {
                PopulateRowTextCell(dataGridRow,(string)element);
            }
            if (element.GetType() == typeof(List<string>))
            {
                PopulateRowParameterSelection((IList<string>)element,0,false,dataGridRow);
            }
        }

        public static void PopulateRowButtonColor(Color color, WinForms.DataGridViewRow dataGridRow, bool button)
        {
            // An empty color is replaced by the row's default background, so an unset color shows
            // as a blank cell instead of a colored one.
            if (color == Color.Empty)
            {
                color = dataGridRow.DefaultCellStyle.BackColor;
            }
            if (button)
            {
                var col = new WinForms.DataGridViewButtonCell
                              {
                                  Style = {BackColor = color},
                                  // Mono refuses Popup on a grid button cell; Flat is its nearest look there.
                                  FlatStyle = Type.GetType("Mono.Runtime") == null ? WinForms.FlatStyle.Popup : WinForms.FlatStyle.Flat
                              };
                dataGridRow.Cells.Add(col);
            }
            else
            {
                // When no button is wanted, an empty read-only text cell shows the color as its
                // background only.
                var col = new WinForms.DataGridViewTextBoxCell
                              {
                                  Style = {BackColor = color},
                                  Value = string.Empty
                              };
                dataGridRow.Cells.Add(col);
                col.ReadOnly = true;
            }
        }

        public static void PopulateRowCheckBoxFixCursor(CursorGridElement parameter, WinForms.DataGridViewRow dataGridRow)
        {
            // A cursor element that has no trace plot gets a read-only "-" text cell instead of a
            // check box. A null element still gets an editable, unchecked box.
            if (parameter != null && parameter.TracePlot == null)
            {
                PopulateRowTextCell(dataGridRow, null);
                return;
            }

            var col = new WinForms.DataGridViewCheckBoxCell
                {
                    Value = false
                };

            dataGridRow.Cells.Add(col);
            col.ReadOnly = false;
        }

        public static void PopulateRowCheckBoxSelection(bool selected, WinForms.DataGridViewRow dataGridRow)
        {
            var col = new WinForms.DataGridViewCheckBoxCell
                          {
                              Value = selected
                          };
            dataGridRow.Cells.Add(col);
        }

        /// <summary>
        /// Uses "--" when the signal has no name. A history trace gets the localized history suffix
        /// only when completeHistoryName is true, for example "Speed" plus a space and the suffix.
        /// </summary>
        public static void PopulateRowParameterName(ICATracePlot parameter, WinForms.DataGridViewRow dataGridRow,
                                                    bool completeHistoryName)
        {
            var col = new WinForms.DataGridViewTextBoxCell();
            col.Value = "--";
            string paramName = parameter.SignalName ?? "--";
            if (parameter.IsHistory)
            {
                if (completeHistoryName)
                {
                    paramName = string.Format(CultureInfo.CurrentCulture, "{0} {1}", paramName,
                                              Resources.Control_DataTrace_History);
                }
            }
            col.Value = paramName;
            dataGridRow.Cells.Add(col);
            col.ReadOnly = true;
        }

        /// <summary>
        /// Items are numbered by list position, not by any option value. A null list adds no cell
        /// at all.
        /// </summary>
        public static void PopulateRowParameterSelection(IList<string> options, int currentValue, bool fullOptionDisplay,
                                                         WinForms.DataGridViewRow dataGridRow)
        {
            if (options == null)
            {
                return;
            }
            string value = string.Empty;
            var col = new WinForms.DataGridViewComboBoxCell();
            for (int j = 0; j < options.Count; j++)
            {
                string caption = options[j];
                // With full display, options ["Off","On"] and currentValue 1 give the items "0:
                // Off" and "1: On", with "1: On" selected. A currentValue outside the list leaves
                // an empty selection.
                if (fullOptionDisplay)
                {
                    col.Items.Add(string.Format(CultureInfo.CurrentCulture, ComboEntryFormat, j, caption));
                    if (j == currentValue)
                    {
                        value = string.Format(CultureInfo.CurrentCulture, ComboEntryFormat, j, caption);
                    }
                }
                else
                {
                    col.Items.Add(caption);
                    if (j == currentValue)
                    {
                        value = caption;
                    }
                }
            }
            col.Value = value;
            dataGridRow.Cells.Add(col);
        }

        /// <summary>
        /// A null trace plot adds no cell. Otherwise exactly one cell is added, and
        /// RefreshRowParameterSelection later updates that same cell using the same tests.
        /// </summary>
        public static void PopulateRowParameterSelection(ICATracePlot parameter, ICADataTraceManager dataTraceManager,
                                                         WinForms.DataGridViewRow dataGridRow)
        {
            if (parameter == null)
            {
                return;
            }
            // The || operator stops at the first true test, so MonitoredParameter is only read for
            // traces that are neither history nor monitor. The Static test is a bit-flag check on
            // the manager's trace type.
            if (parameter.IsHistory || parameter.IsMonitor || parameter.MonitoredParameter.Options.Count == 1 ||
                (dataTraceManager.TraceType & DataTraceManagerType.Static) > 0)
            {
                var col = new WinForms.DataGridViewTextBoxCell();
                col.Value = parameter.SignalDescription;
                dataGridRow.Cells.Add(col);
                col.ReadOnly = true;
            }
            else if (parameter.MonitoredParameter.Options.Count > 1)
            {
                // Options with empty captions are left out of the list. The cell's value is the
                // signal description, not an index.
                var col = new WinForms.DataGridViewComboBoxCell();
                string value = parameter.SignalDescription;
                foreach (ICAOption option in parameter.MonitoredParameter.Options)
                {
                    if (option.Caption.Length > 0)
                    {
                        col.Items.Add(option.Caption);
                    }
                }
                col.Value = value;
                dataGridRow.Cells.Add(col);
            }
            else
            {
                var col = new WinForms.DataGridViewTextBoxCell();
                col.Value = "--";
                dataGridRow.Cells.Add(col);
                col.ReadOnly = true;
            }
        }

        /// <summary>
        /// The current value is cast to int, which truncates toward zero, and is then matched
        /// against the option values. Entries are shown as "value: caption", and the selected text
        /// is built by GetComboValueFromOptionInformation with the same format, so it equals one of
        /// the items.
        /// </summary>
        public static void PopulateRowParameterSelection(ICAParameter parameter, ICADataTraceManager dataTraceManager,
                                                         WinForms.DataGridViewRow dataGridRow)
        {
            if (parameter.Options.Count > 0)
            {
                ICAOption option = FindOption(parameter, (int)parameter.CurrentValue);

                if (option != null)
                {
                    string value = GetComboValueFromOptionInformation(option);

                    // Only a manager without the Static flag gets an editable combo. A static
                    // trace shows the same text in a plain text cell, which this branch does not
                    // mark read-only.
                    if ((dataTraceManager.TraceType & DataTraceManagerType.Static) == 0)
                    {
                        var col = new WinForms.DataGridViewComboBoxCell();
                        foreach (ICAOption entry in parameter.Options)
                        {
                            if (entry.Caption.Length > 0)
                            {
                                col.Items.Add(string.Format(CultureInfo.CurrentCulture, ComboEntryFormat, entry.Value,
                                                            entry.Caption));
                            }
                        }

                        col.Value = value;
                        dataGridRow.Cells.Add(col);
                    }
                    else
                    {
                        var col = new WinForms.DataGridViewTextBoxCell
                                      {
                                          Value = value
                                      };

                        dataGridRow.Cells.Add(col);
                    }
                }
                else
                {
                    // When the current value matches no option, an extra item with an empty
                    // caption is appended and selected so that the value can still be shown. For
                    // example, current value 7 adds and selects "7: ".
                    var col = new WinForms.DataGridViewComboBoxCell();
                    foreach (ICAOption entry in parameter.Options)
                    {
                        if (entry.Caption.Length > 0)
                        {
                            col.Items.Add(string.Format(CultureInfo.CurrentCulture, ComboEntryFormat, entry.Value,
                                                        entry.Caption));
                        }
                    }
                    col.Items.Add(string.Format(CultureInfo.CurrentCulture, ComboEntryFormat, parameter.CurrentValue,
                                                string.Empty));
                    col.Value = string.Format(CultureInfo.CurrentCulture, ComboEntryFormat, parameter.CurrentValue,
                                              string.Empty);
                    dataGridRow.Cells.Add(col);
                }
            }
            else
            {
                // A parameter with no options gets its short description, or "--" if that is null,
                // in a read-only text cell.
                var col = new WinForms.DataGridViewTextBoxCell();
                col.Value = parameter.ShortDescription ?? "--";
                dataGridRow.Cells.Add(col);
                col.ReadOnly = true;
            }
        }

        /// <summary>
        /// Selects the entry whose int key equals selectedValue, after widening the key to long.
        /// With no match the selection is an empty string. A null list still adds a combo cell,
        /// with no items and no value.
        /// </summary>
        public static void PopulateRowStyle(IDictionary<int, string> valueList, long selectedValue,
                                            WinForms.DataGridViewRow dataGridRow)
        {
            var col = new WinForms.DataGridViewComboBoxCell();
            if (valueList != null)
            {
                var value = string.Empty;
                foreach (KeyValuePair<int, string> kvp in valueList)
                {
                    col.Items.Add(kvp.Value);
                    if (selectedValue == kvp.Key)
                    {
                        value = kvp.Value;
                    }
                }
                col.Value = value;
            }
            dataGridRow.Cells.Add(col);
        }

        public static void PopulateRowTextCell(WinForms.DataGridViewRow dataGridRow, string text)
        {
            // A null text shows as "-". PopulateRowCheckBoxFixCursor relies on this for cursor
            // elements that have no trace plot.
            var col = new WinForms.DataGridViewTextBoxCell
                          {
                              Value = text ?? "-"
                          };
            dataGridRow.Cells.Add(col);
            col.ReadOnly = true;
        }

        /// <summary>
        /// Updates a cell that already exists instead of adding one, using the same tests as the
        /// ICATracePlot overload of PopulateRowParameterSelection. Only the last branch marks the
        /// cell read-only. The parameter is not checked for null.
        /// </summary>
        public static void RefreshRowParameterSelection(ICATracePlot parameter, ICADataTraceManager dataTraceManager,
                                                        WinForms.DataGridViewCell cell)
        {
            if (parameter.IsHistory || parameter.IsMonitor || parameter.MonitoredParameter.Options.Count == 1 ||
                (dataTraceManager.TraceType & DataTraceManagerType.Static) > 0)
            {
                cell.Value = parameter.SignalDescription;
            }
            else if (parameter.MonitoredParameter.Options.Count > 1)
            {
                cell.Value = parameter.SignalDescription;
            }
            else
            {
                cell.Value = "--";
                cell.ReadOnly = true;
            }
        }

        public static CADialogResult ShowDialog(ICADataTraceManager dataManager, ApplicationType applicationType,
                                                string message, CAMessageBoxButtons buttons, CAMessageBoxIcon icon,
                                                bool rightAlign = false)
        {
            CADialogResult result;
            // The device's message service is used only when the manager, its device and the
            // service all exist. In that case rightAlign has no effect.
            if (dataManager != null && dataManager.Device != null && dataManager.Device.Messages != null)
            {
                result = dataManager.Device.Messages.Show(ApplicationCaption.GetApplicationCaption(applicationType), message, buttons,
                                                          icon);
            }
            else
            {
                string caption = ApplicationCaption.GetApplicationCaption(applicationType);
                // Maps the enum values by member name, ignoring case. A name with no matching
                // WinForms member makes Enum.Parse throw ArgumentException.
                var btns = (WinForms.MessageBoxButtons) Enum.Parse(typeof (WinForms.MessageBoxButtons),
                                                                   buttons.ToString(), true);
                var icn = (WinForms.MessageBoxIcon) Enum.Parse(typeof (WinForms.MessageBoxIcon), icon.ToString(), true);

                WinForms.DialogResult dialogResult;
                if (rightAlign)
                {
                    // With right alignment the first button is the default, and RtlReading is set
                    // as well as RightAlign.
                    dialogResult =
                        WinForms.MessageBox.Show(message, caption, btns, icn, WinForms.MessageBoxDefaultButton.Button1,
                                                 WinForms.MessageBoxOptions.RightAlign | WinForms.MessageBoxOptions.RtlReading);
                }
                else
                {
                    dialogResult = WinForms.MessageBox.Show(message, caption, btns, icn);
                }
                // The WinForms result is converted back by name in the same way, so each possible
                // DialogResult needs a matching CADialogResult member.
                result = (CADialogResult) Enum.Parse(typeof (CADialogResult), dialogResult.ToString(), true);
            }
            return result;
        }

        public static bool TriggerHasFilter(ICAParameter parameter)
        {
            // The value is cast to int and looked up in a fixed table. Codes 0 to 4, 9, 12 to 14
            // and 16 to 18 return true. Every other code, including anything outside 0 to 19,
            // returns false.
            switch ((int) parameter.CurrentValue)
            {
                case 0:
                    return true;
                case 1:
                    return true;
                case 2:
                    return true;
                case 3:
                    return true;
                case 4:
                    return true;
                case 5:
                    return false;
                case 6:
                    return false;
                case 7:
                    return false;
                case 8:
                    return false;
                case 9:
                    return true;
                case 10:
                    return false;
                case 11:
                    return false;
                case 12:
                    return true;
                case 13:
                    return true;
                case 14:
                    return true;
                case 15:
                    return false;
                case 16:
                    return true;
                case 17:
                    return true;
                case 18:
                    return true;
                case 19:
                    return false;
            }
            return false;
        }

        #endregion

        #region Internal Members

        /// <summary>
        /// Returns the first option whose Value equals the given value, or null when none matches.
        /// PopulateRowParameterSelection uses the null result to add an extra combo entry for the
        /// unmatched value.
        /// </summary>
        internal static ICAOption FindOption(ICAParameter param, int value)
        {
            foreach (ICAOption option in param.Options)
            {
                if (option.Value == value)
                {
                    return option;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the caption of the first matching option. No match gives an empty string, which
        /// callers cannot tell apart from an option whose caption is empty.
        /// </summary>
        internal static string FindOptionString(ICollection<ICAOption> options, int value)
        {
            foreach (ICAOption option in options)
            {
                if (option.Value == value)
                {
                    return option.Caption;
                }
            }
            return string.Empty;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Splits on ';' and keys each piece by its position. For example, "Solid;Dash;Dot" gives
        /// {0: Solid, 1: Dash, 2: Dot], and a trailing ';' adds an empty last entry. These keys are
        /// what PopulateRowStyle compares with selectedValue.
        /// </summary>
        private static Dictionary<int, string> GetStyleDictionary(string resource)
        {
            Dictionary<int, string> styles = null;
            if (!string.IsNullOrEmpty(resource))
            {
                string[] splittedString = resource.Split(';');
                if (splittedString.Length > 0)
                {
                    styles = new Dictionary<int, string>();
                    for (int i = 0; i < splittedString.Length; i++)
                    {
                        styles.Add(i, splittedString[i]);
                    }
                }
            }
            return styles;
        }

        /// <summary>
        /// Produces the same "value: caption" text that the combo items are built with, so the
        /// returned string can be assigned as a combo cell's value. A null option gives an empty
        /// string.
        /// </summary>
        internal static string GetComboValueFromOptionInformation(ICAOption option)
        {
            string value = string.Empty;
            if (option != null)
            {
                value = string.Format(CultureInfo.CurrentCulture, ComboEntryFormat, option.Value,
                                      option.Caption);
            }
            return value;
        }

        private Stream CreateConfigFileValidator()
        {
            Type configType = GetType();
            Assembly assembly = configType.Assembly;
            // The manifest resource name is this class's namespace, then ".Utilities.", then the
            // schema file name. Renaming the namespace or moving the embedded file changes the
            // name, and GetManifestResourceStream then returns null.
            string resourcePath = configType.Namespace + UtilitiesFolderName + ConfigFileValidatorName;

            Stream stream = assembly.GetManifestResourceStream(resourcePath);
            return stream;
        }

        #endregion
    }
}
