/*
 * Static helpers shared by the auto-tune views. Message boxes go through the device's message
 * service when one exists and otherwise through WinForms. Parameter edits and editor commands call
 * the device's parameter manager and swallow its CAException failures. Grid layout is saved to and
 * restored from a settings dictionary under matching key names, so whatever SaveSettings writes,
 * LoadSettings reads back. Both help methods share one static PopupDialog, so opening help closes
 * and disposes the previous popup first.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Omron.Common.DataModel;
using Omron.Common.Resources;
using Omron.Controls.PE4NET;
using Omron.Controls.Jog;

#endregion

namespace Omron.Controls.AutoTune.Controls
{
    static class Utilities
    {
        #region Constants & Statics

        /// <summary>
        /// Fixed file name in the temp folder; each LoadHtmlFirstTime call overwrites the same
        /// file.
        /// </summary>
        private const string HtmlTmpFile = "cxdrivehelp.html";
        /// <summary>
        /// Holds the last popup opened by either help method so the next call can hide and dispose
        /// it.
        /// </summary>
        private static PopupDialog helpBrowser;

        #endregion

        #region Message box

        /// <summary>
        /// The device path passes defaultResult on; the WinForms fallback does not, so there the
        /// message box picks its own default button. The CA enums are mapped to and from the
        /// WinForms enums by member name, ignoring case. Both sides therefore need matching names,
        /// or Enum.Parse throws ArgumentException.
        /// </summary>
        public static CADialogResult ShowDialog(ICADevice device, string message, CAMessageBoxButtons buttons, CAMessageBoxIcon icon, CADialogResult? defaultResult)
        {
            CADialogResult caResult;
            if (device != null && device.Messages != null)
            {
                caResult = device.Messages.Show(ApplicationCaption.GetApplicationCaption(AutoTuneControl.ParentApplication),
                    message,
                    buttons,
                    icon,
                    defaultResult
                    );
            }
            else
            {
                DialogResult result = MessageBox.Show(
                    message,
                    ApplicationCaption.GetApplicationCaption(AutoTuneControl.ParentApplication),
                    (MessageBoxButtons)Enum.Parse(typeof(MessageBoxButtons), buttons.ToString(), true),
                    (MessageBoxIcon)Enum.Parse(typeof(MessageBoxIcon), icon.ToString(), true));
                // The reverse mapping is also by name; for example, DialogResult.Cancel becomes
                // CADialogResult.Cancel.
                caResult = (CADialogResult)Enum.Parse(typeof(CADialogResult), result.ToString(), true);
            }

            return caResult;
        }

        /// <summary>
        /// Uses the same routing and name-based enum mapping as the overload above, but passes no
        /// default result to either path.
        /// </summary>
        public static CADialogResult ShowDialog(ICADevice device, string message, CAMessageBoxButtons buttons, CAMessageBoxIcon icon)
        {
            CADialogResult caResult;
            if (device != null && device.Messages != null)
            {
                caResult = device.Messages.Show(ApplicationCaption.GetApplicationCaption(AutoTuneControl.ParentApplication),
                    message,
                    buttons,
                    icon
                    );
            }
            else
            {
                DialogResult result = MessageBox.Show(
                    message,
                    ApplicationCaption.GetApplicationCaption(AutoTuneControl.ParentApplication),
                    (MessageBoxButtons)Enum.Parse(typeof(MessageBoxButtons), buttons.ToString(), true),
                    (MessageBoxIcon)Enum.Parse(typeof(MessageBoxIcon), icon.ToString(), true));
                caResult = (CADialogResult)Enum.Parse(typeof(CADialogResult), result.ToString(), true);
            }

            return caResult;
        }

        #endregion

        /// <summary>
        /// Returns null for zero or negative steps. The first and last entries are exactly the two
        /// colours. Each entry between adds i times the per-channel difference divided by steps,
        /// using integer division, so the inner colours stop short of the final colour. Example:
        /// red 0 to 255 in 5 steps gives 0, 51, 102, 153, 255. One step returns only the initial
        /// colour, two steps return just the pair. Inner colours are built without alpha, so they
        /// come out opaque.
        /// </summary>
        public static Color[] CalculateGradient(Color initialColor, Color finalColor, int steps)
        {
            if (steps <= 0) return null;
            List<Color> colors = new List<Color>(steps);
            for (int i = 0; i < steps; i++)
            {
                if (i == 0)
                    colors.Add(initialColor);
                else if (i == (steps - 1))
                    colors.Add(finalColor);
                else
                {
                    int r = initialColor.R + (((finalColor.R - initialColor.R) / steps) * i);
                    int g = initialColor.G + (((finalColor.G - initialColor.G) / steps) * i);
                    int b = initialColor.B + (((finalColor.B - initialColor.B) / steps) * i);

                    colors.Add(Color.FromArgb(r, g, b));
                }
            }
            return colors.ToArray();
        }

        /// <summary>
        /// Does nothing for a null parameter, an unchanged value (compared as exact doubles) or a
        /// non-editable parameter. The new value is written locally first. It is sent to the device
        /// only when the parameter is downloadable, the device is online, a parameter manager
        /// exists and its AutoDownload is off. A CAException from the write or the download is
        /// swallowed, so the caller gets no failure signal.
        /// </summary>
        public static void ChangeParameterValue(ICAAutoTuneManager tuneManager, ICAParameter parameter, double newValue)
        {
            if (parameter == null) return;

            if ((parameter.CurrentValue != newValue) && (parameter.IsEditable))
            {
                try
                {
                    parameter.CurrentValue = newValue;

                    if ((parameter.IsDownloadable) &&
                        (tuneManager != null) &&
                        (tuneManager.Device.IsOnline) &&
                        (tuneManager.Device.ParameterManager != null) &&
                        !tuneManager.Device.ParameterManager.AutoDownload)
                    {
                        tuneManager.Device.ParameterManager.DownloadParameter(
                            new string[] { parameter.Index },
                            null);
                    }
                }
                catch (CAException)
                {
                }
            }
        }

        /// <summary>
        /// Runs the editor command named by id. Copy, paste and the three print commands go
        /// straight to the control. Upload and download may ask for confirmation and then act on
        /// the selected parameters; reset acts on the selection without asking. Only
        /// Parameter.Export leaves the switch to reach the file-writing code below, and unknown ids
        /// return with no effect. The save dialog is created on every call and disposed in the
        /// finally block on every path, including early returns.
        /// </summary>
        public static void ExecutePEditorAction(ICAAutoTuneManager tuneManager, PEControl parameterEditorControl, string id)
        {
            if (parameterEditorControl == null) return;

            SaveFileDialog saveFileDialog = new SaveFileDialog();
            // The filter order fixes FilterIndex, which is 1-based: 1 writes .xls, 2 writes .pdf,
            // 3 writes .html.
            saveFileDialog.Filter = "Excel 2003 files|*.xls|PDF files|*.pdf|HTML files|*.html";

            try
            {
                switch (id)
                {
                    case "Parameter.Export":
                        // Cancelling returns before anything is written; OK breaks out of the
                        // switch to the export step.
                        if (saveFileDialog.ShowDialog() != DialogResult.OK) return;
                        break;
                    case "Edit.Copy":
                        parameterEditorControl.Copy();
                        return;
                    case "Edit.Paste":
                        parameterEditorControl.Paste();
                        return;
                    case "File.Print":
                        parameterEditorControl.Print();
                        return;
                    case "File.PrintPreview":
                        parameterEditorControl.ShowPrintPreview();
                        return;
                    case "File.PrintSetup":
                        parameterEditorControl.ShowPrintSetup();
                        return;
                    case "Parameter.Upload":
                        {
                            // With no tune manager nothing is transferred, but the editor is still
                            // refreshed.
                            if (tuneManager != null)
                            {
                                // The warning appears only when device, message service and
                                // parameter manager all exist and the transfer warning is enabled.
                                // Cancel returns with no transfer and no refresh; any other answer
                                // continues.
                                if (tuneManager.Device != null && tuneManager.Device.Messages != null &&
                                    tuneManager.Device.ParameterManager != null &&
                                    tuneManager.Device.ParameterManager.EnableTransferWarning &&
                                    tuneManager.Device.Messages.Show(
                                        Resources.Core_NotifyRestartTitle,
                                        Resources.Core_TransferFromWarningMessage,
                                        CAMessageBoxButtons.OKCancel,
                                        CAMessageBoxIcon.Warning) ==
                                    CADialogResult.Cancel)
                                {
                                    return;
                                }

                                // Collects the indexes of the rows selected in the editor; an
                                // empty selection passes an empty array to the manager.
                                List<string> indexes = new List<string>();

                                foreach (ICAParameter p in parameterEditorControl.SelectedParameters)
                                {
                                    indexes.Add(p.Index);
                                }

                                // A null manager only short-circuits the warning check above, so
                                // this guard is what keeps the upload call from running without
                                // one.
                                if (tuneManager.Device.ParameterManager != null)
                                {
                                    tuneManager.Device.ParameterManager.UploadParameter(indexes.ToArray(), null);
                                }
                            }
                            parameterEditorControl.Refresh();
                            return;
                        }
                    // Same flow as the upload case, but with the transfer-to warning text and
                    // DownloadParameter.
                    case "Parameter.Download":
                        {
                            if (tuneManager != null)
                            {
                                if (tuneManager.Device != null && tuneManager.Device.Messages != null &&
                                    tuneManager.Device.ParameterManager != null &&
                                    tuneManager.Device.ParameterManager.EnableTransferWarning &&
                                    tuneManager.Device.Messages.Show(
                                        Resources.Core_NotifyRestartTitle,
                                        Resources.Core_TransferToWarningMessage,
                                        CAMessageBoxButtons.OKCancel,
                                        CAMessageBoxIcon.Warning) ==
                                    CADialogResult.Cancel)
                                {
                                    return;
                                }

                                List<string> indexes = new List<string>();

                                foreach (ICAParameter p in parameterEditorControl.SelectedParameters)
                                {
                                    indexes.Add(p.Index);
                                }

                                if (tuneManager.Device.ParameterManager != null)
                                {
                                    tuneManager.Device.ParameterManager.DownloadParameter(indexes.ToArray(), null);
                                }
                            }
                            parameterEditorControl.Refresh();
                            return;
                        }
                    // No confirmation is asked before a reset.
                    case "Parameter.Reset":
                        {
                            if (tuneManager != null)
                            {
                                List<string> indexes = new List<string>();

                                foreach (ICAParameter p in parameterEditorControl.SelectedParameters)
                                {
                                    indexes.Add(p.Index);
                                }

                                if (tuneManager.Device.ParameterManager != null)
                                {
                                    try
                                    {
                                        // ResetSelectionMode is on only for the duration of this
                                        // call. The finally block turns it off even if the reset
                                        // throws, and any exception is discarded.
                                        tuneManager.Device.ParameterManager.ResetSelectionMode = true;
                                        tuneManager.Device.ParameterManager.ResetParameter(indexes.ToArray(), null, false);
                                    }
                                    catch (Exception)
                                    {
                                    }
                                    finally
                                    {
                                        tuneManager.Device.ParameterManager.ResetSelectionMode = false;
                                    }
                                }
                            }
                            parameterEditorControl.Refresh();
                            return;
                        }
                    default:
                        return;
                }

                // Reached only from Parameter.Export after the user pressed OK.
                if (!string.IsNullOrEmpty(saveFileDialog.FileName))
                {
                    try
                    {
                        // FileMode.Create makes a new file or truncates an existing one, and
                        // FileShare.Read lets other processes read it meanwhile. An IOException
                        // raised from here to the close is discarded.
                        FileStream saveStream = new FileStream(saveFileDialog.FileName, FileMode.Create, FileAccess.Write, FileShare.Read);

                        // A FilterIndex outside 1 to 3 writes nothing and leaves an empty file
                        // behind.
                        switch (saveFileDialog.FilterIndex)
                        {
                            case 1:
                                parameterEditorControl.ExportToXls(saveStream);
                                break;
                            case 2:
                                parameterEditorControl.ExportToPdf(saveStream);
                                break;
                            case 3:
                                parameterEditorControl.ExportToHtml(saveStream);
                                break;
                        }

                        saveStream.Close();
                    }
                    catch (IOException)
                    {
                    }
                }
            }
            catch (CAException)
            {
            }
            finally
            {
                saveFileDialog.Dispose();
            }
        }

        /// <summary>
        /// Restores column widths and the splitter position stored under componentId-prefixed keys;
        /// for example, componentId "Main" reads "Main.StatusColumn.Width". A missing key leaves
        /// the grid's current value unchanged. A present value is unboxed directly as int, so any
        /// other stored type throws InvalidCastException. A null dictionary or grid returns with no
        /// changes.
        /// </summary>
        public static void LoadSettings(string componentId, PEControl grid, IDictionary<string, object> props)
        {
            if (props == null) return;
            if (grid == null) return;

            object val;

            if (props.TryGetValue(componentId + ".StatusColumn.Width", out val))
            {
                grid.StatusColumnWidth = (int)val;
            }
            if (props.TryGetValue(componentId + ".IndexColumn.Width", out val))
            {
                grid.IndexColumnWidth = (int)val;
            }
            if (props.TryGetValue(componentId + ".DescriptionColumn.Width", out val))
            {
                grid.DescriptionColumnWidth = (int)val;
            }
            if (props.TryGetValue(componentId + ".CurrentValueColumn.Width", out val))
            {
                grid.CurrentValueColumnWidth = (int)val;
            }
            if (props.TryGetValue(componentId + ".DriveValueColumn.Width", out val))
            {
                grid.DriveValueColumnWidth = (int)val;
            }
            if (props.TryGetValue(componentId + ".DefaultValueColumn.Width", out val))
            {
                grid.DefaultValueColumnWidth = (int)val;
            }
            if (props.TryGetValue(componentId + ".RangeColumn.Width", out val))
            {
                grid.RangeColumnWidth = (int)val;
            }
            if (props.TryGetValue(componentId + ".MoreInfoColumn.Width", out val))
            {
                grid.MoreInfoColumnWidth = (int)val;
            }
            if (props.TryGetValue(componentId + ".AddressColumn.Width", out val))
            {
                grid.AddressColumnWidth = (int)val;
            }
            if (props.TryGetValue(componentId + ".UnitColumn.Width", out val))
            {
                grid.UnitColumnWidth = (int)val;
            }
            if (props.TryGetValue(componentId + ".SplitterPosition", out val))
            {
                grid.SplitterPosition = (int)val;
            }
        }

        /// <summary>
        /// Writes the same eleven keys LoadSettings reads, overwriting earlier values. The values
        /// are stored as ints, so LoadSettings can unbox them. Nothing is written when the grid is
        /// null.
        /// </summary>
        public static void SaveSettings(string componentId, PEControl grid, IDictionary<string, object> props)
        {
            if (props == null) return;

            if (grid != null)
            {
                props[componentId + ".StatusColumn.Width"] = grid.StatusColumnWidth;
                props[componentId + ".IndexColumn.Width"] = grid.IndexColumnWidth;
                props[componentId + ".DescriptionColumn.Width"] = grid.DescriptionColumnWidth;
                props[componentId + ".CurrentValueColumn.Width"] = grid.CurrentValueColumnWidth;
                props[componentId + ".DriveValueColumn.Width"] = grid.DriveValueColumnWidth;
                props[componentId + ".DefaultValueColumn.Width"] = grid.DefaultValueColumnWidth;
                props[componentId + ".RangeColumn.Width"] = grid.RangeColumnWidth;
                props[componentId + ".MoreInfoColumn.Width"] = grid.MoreInfoColumnWidth;
                props[componentId + ".AddressColumn.Width"] = grid.AddressColumnWidth;
                props[componentId + ".UnitColumn.Width"] = grid.UnitColumnWidth;
                props[componentId + ".SplitterPosition"] = grid.SplitterPosition;
            }
        }

        /// <summary>
        /// Builds the help page for the parameter, hides and disposes any popup already opened from
        /// this class, then shows a new one over parentForm. With fullFormat the title is the index
        /// plus a help suffix from resources; otherwise it is the short description. A null
        /// parameter does nothing and leaves any existing popup open.
        /// </summary>
        public static void ShowParameterDialogHelp(ICAParameter parameter, bool fullFormat, IWin32Window parentForm)
        {
            if (parameter != null)
            {
                HtmlBrowser browser = new HtmlBrowser(new NormalFormatProvider(new PELogger()));
                browser.LoadHtmlHelp(parameter, fullFormat);

                if (helpBrowser != null)
                {
                    helpBrowser.Hide();
                    helpBrowser.Dispose();
                }

                string formatedDriveParameterIndex = fullFormat ? parameter.Index + Resources.Control_AutoTune_resParameterHelp : parameter.ShortDescription;
                helpBrowser = new PopupDialog(browser, formatedDriveParameterIndex);
                helpBrowser.Show(parentForm);
            }
        }

        /// <summary>
        /// Example: minimum 0 and maximum 100 give "[ 0 - 100 ]"; a null parameter gives an empty
        /// string.
        /// </summary>
        internal static string GetFormattedRange(ICAParameter parameter)
        {
            string formattedRange = string.Empty;

            if (parameter != null)
                formattedRange = "[ " + parameter.Minimum + " - " + parameter.Maximum + " ]";

            return formattedRange;
        }

        internal static void LoadHtmlFirstTime(int language, PEControl parameterEditorControl)
        {
            if (language != 5 && language != 6 && parameterEditorControl != null)
            {
                string tmpWritePathHtml = System.IO.Path.GetTempPath() + HtmlTmpFile;

                StreamWriter sw = new StreamWriter(System.IO.File.Open(tmpWritePathHtml, FileMode.Create, FileAccess.Write),
                    Encoding.Unicode);

                string content = parameterEditorControl.CurrentHelpDescription;
                sw.Write(content);
                sw.Close();

                string urlpath = string.Format("file:///{0}", tmpWritePathHtml.Replace('\\', '/'));
                parameterEditorControl.WebBrowser.Navigate(urlpath);
            }
        }

        /// <summary>
        /// Shows raw HTML text instead of a parameter page. Like ShowParameterDialogHelp, it
        /// replaces any popup already opened from this class.
        /// </summary>
        internal static void ShowHelpDialog(string helpText, string caption, Control parentForm)
        {
            HtmlBrowser browser = new HtmlBrowser(new NormalFormatProvider(new PELogger()));
            browser.LoadHtmlContent(helpText);

            if (helpBrowser != null)
            {
                helpBrowser.Hide();
                helpBrowser.Dispose();
            }

            helpBrowser = new PopupDialog(browser, caption);
            helpBrowser.Show(parentForm);
        }
    }
}
