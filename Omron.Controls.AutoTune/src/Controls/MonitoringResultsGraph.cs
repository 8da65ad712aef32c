/*
 * Shows tuning monitor values as labels laid over a background picture, next to a collapsible tab
 * panel that holds a delta monitor and a configuration view. Initialize finds the device
 * parameters with the role "TUNE_GRAPH" and binds each one whose Index is TUN01 to TUN15 to a
 * value label and a description label. DisplayData, RefreshData and Reset then write text only
 * through those bindings, so before Initialize they change no labels. Both DisplayData overloads
 * also pass the values on to deltaMonitor. The context menu toggles the description labels, and
 * TabsVisible collapses or expands the tab panel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

using Omron.Controls.AutoTune;
using Omron.Common.DataModel;
using System.Globalization;
using Omron.Common.Resources;

namespace Omron.Controls.AutoTune.Controls
{
    public partial class MonitoringResultsGraph : UserControl
    {
        /// <summary>
        /// Maps each bound parameter to its value label. Entries are added only by LoadLabels and
        /// cleared at each LoadMonitorings; Dictionary.Add throws if the same parameter object is
        /// bound twice.
        /// </summary>
        private readonly Dictionary<ICAParameter, DevExpress.XtraEditors.LabelControl> paramLabels;
        /// <summary>
        /// Description labels of bound parameters only; the hints toggle shows or hides these, so
        /// tip labels with no matching parameter keep their designer visibility.
        /// </summary>
        private readonly List<DevExpress.XtraEditors.LabelControl> tipLabels;
        /// <summary>
        /// Tracks whether the tab panel is shown; written by SetTabsVisible and by the collapse
        /// event when the panel is expanded.
        /// </summary>
        private bool tabsVisible;
        private bool toolTipLabelsVisible = true;
        private ICAAutoTuneManager tuneManager;
        public MonitoringResultsGraph()
        {
            InitializeComponent();
            LoadStrings();
            Caption = Resources.Control_AutoTune_resAutoTuneMonitor;

            paramLabels = new Dictionary<ICAParameter, DevExpress.XtraEditors.LabelControl>();
            tipLabels = new List<DevExpress.XtraEditors.LabelControl>();
        }
        public string Caption
        {
            get;
            set;
        }
        public bool TabsVisible
        {
            get { return tabsVisible; }
            // The setter goes through SetTabsVisible, which collapses or expands the split panel
            // and moves the splitter as well as storing the flag.
            set { this.SetTabsVisible(value); }
        }
        public bool ToolTipLabelsVisible
        {
            get { return toolTipLabelsVisible; }
            set
            {
                toolTipLabelsVisible = value;
                ShowToolTipLabels(value);
            }
        }
        /// <summary>
        /// Forwards to the configuration view only; the delta monitor is not closed here.
        /// </summary>
        public void Close()
        {
            configureMonitor.Close();
        }
        /// <summary>
        /// Values are looked up by parameter object; labels whose parameter is missing from data
        /// keep their previous text. A null dictionary returns before deltaMonitor is updated.
        /// </summary>
        public void DisplayData(Dictionary<ICAParameter, string> data)
        {
            if (data == null)
            {
                return;
            }
            string value;
            foreach (KeyValuePair<ICAParameter, DevExpress.XtraEditors.LabelControl> pair in paramLabels)
            {
                if (data.TryGetValue(pair.Key, out value))
                {
                    pair.Value.Text = value;
                }

            }

            deltaMonitor.DisplayData(data);
        }
        /// <summary>
        /// Stores the manager before LoadMonitorings and the child Initialize calls, which all read
        /// it; calling again clears and rebinds the labels.
        /// </summary>
        public void Initialize(ICAAutoTuneManager autoTuneManager)
        {
            tuneManager = autoTuneManager;

            LoadMonitorings();
            deltaMonitor.Initialize(tuneManager);
            configureMonitor.Initialize(tuneManager);
            LoadStrings();
        }
        public void OnLanguageChanged()
        {
            LoadStrings();
            deltaMonitor.LoadStrings();
        }
        /// <summary>
        /// Reads each parameter's CurrentValue and formats it with the current culture, then has
        /// deltaMonitor refresh itself.
        /// </summary>
        public void RefreshData()
        {
            foreach (KeyValuePair<ICAParameter, DevExpress.XtraEditors.LabelControl> pair in paramLabels)
            {
                pair.Value.Text = pair.Key.CurrentValue.ToString(CultureInfo.CurrentCulture);
            }
            deltaMonitor.RefreshData();
        }
        /// <summary>
        /// Sets only the bound value labels to "0"; deltaMonitor is left as it is.
        /// </summary>
        public void Reset()
        {
            foreach (KeyValuePair<ICAParameter, DevExpress.XtraEditors.LabelControl> pair in paramLabels)
            {
                pair.Value.Text = "0";
            }
        }
        /// <summary>
        /// Setting TabsVisible first expands the panel, so the chosen page is visible when
        /// selected.
        /// </summary>
        public void ShowConfigureTab()
        {
            TabsVisible = true;
            this.tabControl.SelectedTabPage = tabPageConfigure;
        }
        public void ShowDeltaTab()
        {
            TabsVisible = true;
            this.tabControl.SelectedTabPage = tabPageDelta;
        }
        #region Implementation

        /// <summary>
        /// Looks up each bound parameter by its Index string and shows the value at position index.
        /// If index is not below the item's count, as with index 5 and three values, that label
        /// keeps its old text and the parameter is left out of the dictionary sent to deltaMonitor.
        /// </summary>
        internal void DisplayData(Dictionary<string, HistoryItem> history, int index)
        {
            if (history == null)
            {
                return;
            }

            Dictionary<ICAParameter, string> params2 = new Dictionary<ICAParameter, string>();
            HistoryItem item;
            foreach (KeyValuePair<ICAParameter, DevExpress.XtraEditors.LabelControl> pair in paramLabels)
            {
                if (history.TryGetValue(pair.Key.Index, out item))
                {
                    if (index < item.HistoryValues.Count)
                    {
                        pair.Value.Text = item.HistoryValues[index].ToString(CultureInfo.CurrentCulture);
                        params2[pair.Key] = item.HistoryValues[index].ToString(CultureInfo.CurrentCulture);
                    }
                }
            }

            deltaMonitor.DisplayData(params2);
        }

        /// <summary>
        /// Refreshes the menu text on every open, because LoadStrings always resets it to the
        /// show-hints text whatever the current state is.
        /// </summary>
        private void ContextMenuStrip1_Opened(object sender, System.EventArgs e)
        {
            showHintsToolStripMenuItem.Text = ToolTipLabelsVisible ? Resources.Control_AutoTune_resHideHints : Resources.Control_AutoTune_resShowHints;
        }
        /// <summary>
        /// A null parameter binds nothing. Otherwise the value label shows the current value, and
        /// the description label's designer text is replaced with ShortDescription[Unit].
        /// </summary>
        private void LoadLabels(ICAParameter param, DevExpress.XtraEditors.LabelControl valueLabel, DevExpress.XtraEditors.LabelControl descriptionLabel)
        {
            if (param != null)
            {
                paramLabels.Add(param, valueLabel);
                tipLabels.Add(descriptionLabel);
                valueLabel.Text = param.CurrentValue.ToString(CultureInfo.CurrentCulture);

                descriptionLabel.Text = param.ShortDescription + "[" + param.Unit + "]";
            }
        }
        /// <summary>
        /// If the manager or device is null this returns before clearing, so existing bindings
        /// stay. A null ParameterManager leaves the list empty, so all bindings are cleared and
        /// none are added.
        /// </summary>
        private void LoadMonitorings()
        {
            if (tuneManager == null)
            {
                return;
            }
            if (tuneManager.Device == null)
            {
                return;
            }

            ICollection<ICAParameter> monitoringParams = new List<ICAParameter>();
            if (tuneManager.Device.ParameterManager != null)
            {
                monitoringParams = tuneManager.Device.ParameterManager.FindParametersByRole("TUNE_GRAPH");
            }

            paramLabels.Clear();
            tipLabels.Clear();
            // Only Index values TUN01 to TUN15 have labels; any other parameter with the role is
            // skipped.
            foreach (ICAParameter param in monitoringParams)
            {
                string key = param.Index;
                switch (key)
                {
                    case "TUN01":
                        LoadLabels(param, lblTUN01, tipTUN01);
                        break;
                    case "TUN02":
                        LoadLabels(param, lblTUN02, tipTUN02);
                        break;
                    case "TUN03":
                        LoadLabels(param, lblTUN03, tipTUN03);
                        break;
                    case "TUN04":
                        LoadLabels(param, lblTUN04, tipTUN04);
                        break;
                    case "TUN05":
                        LoadLabels(param, lblTUN05, tipTUN05);
                        break;
                    case "TUN06":
                        LoadLabels(param, lblTUN06, tipTUN06);
                        break;
                    case "TUN07":
                        LoadLabels(param, lblTUN07, tipTUN07);
                        break;
                    case "TUN08":
                        LoadLabels(param, lblTUN08, tipTUN08);
                        break;
                    case "TUN09":
                        LoadLabels(param, lblTUN09, tipTUN09);
                        break;
                    case "TUN10":
                        LoadLabels(param, lblTUN10, tipTUN10);
                        break;
                    case "TUN11":
                        LoadLabels(param, lblTUN11, tipTUN11);
                        break;
                    case "TUN12":
                        LoadLabels(param, lblTUN12, tipTUN12);
                        break;
                    case "TUN13":
                        LoadLabels(param, lblTUN13, tipTUN13);
                        break;
                    case "TUN14":
                        LoadLabels(param, lblTUN14, tipTUN14);
                        break;
                    case "TUN15":
                        LoadLabels(param, lblTUN15, tipTUN15);
                        break;
                }
            }

            // Horizontal autosize replaces the designer's fixed sizing, so a value label widens to
            // fit its text up to its 50-pixel maximum width.
            foreach (KeyValuePair<ICAParameter, DevExpress.XtraEditors.LabelControl> pair in paramLabels)
            {
                pair.Value.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
                pair.Value.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;

                // The plain tooltip and the SuperTip carry the same Index, ShortDescription and
                // Unit text, split into a title and a body in the SuperTip.
                pair.Value.ToolTip = pair.Key.Index + " : " + pair.Key.ShortDescription + "[" + pair.Key.Unit + "]";

                DevExpress.Utils.SuperToolTip superTip = new DevExpress.Utils.SuperToolTip();

                DevExpress.Utils.ToolTipTitleItem titleItem = new DevExpress.Utils.ToolTipTitleItem();
                titleItem.Text = pair.Key.Index;
                superTip.Items.Add(titleItem);
                DevExpress.Utils.ToolTipItem normalItem = new DevExpress.Utils.ToolTipItem();
                normalItem.Text = pair.Key.ShortDescription + "[" + pair.Key.Unit + "]";
                superTip.Items.Add(normalItem);
                pair.Value.SuperTip = superTip;
            }
        }
        /// <summary>
        /// Called from the constructor and on language change; resource strings follow the current
        /// UI culture.
        /// </summary>
        private void LoadStrings()
        {
            this.showHintsToolStripMenuItem.Text = Resources.Control_AutoTune_resShowHints;


            Caption = Resources.Control_AutoTune_resAutoTuneMonitor;
            tabPageConfigure.Text = Resources.Control_AutoTune_resConfigure;
            tabPageDelta.Text = Resources.Control_AutoTune_resDelta;
            this.lblTime.Text = Resources.Control_AutoTune_resTime;
        }
        /// <summary>
        /// Collapsed true hides the tab panel. The splitter is placed to leave 200 pixels for the
        /// tabs: a width of 632 gives position 432, and a width of 250 or less gives position 0.
        /// </summary>
        private void SetTabsVisible(bool visible)
        {
            tabsVisible = visible;
            splitContainerControl1.Collapsed = !visible;
            Size control1Size = splitContainerControl1.Size;
            if (control1Size.Width > 250)
            {
                splitContainerControl1.SplitterPosition = splitContainerControl1.Size.Width - 200;
            }
            else
            {
                this.splitContainerControl1.SplitterPosition = 0;
            }
        }
        /// <summary>
        /// Flips the state through the property so the description labels' visibility updates, then
        /// sets the menu text to match the new state.
        /// </summary>
        private void ShowHintsToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            ToolTipLabelsVisible = !ToolTipLabelsVisible;
            showHintsToolStripMenuItem.Text = ToolTipLabelsVisible ? Resources.Control_AutoTune_resHideHints : Resources.Control_AutoTune_resShowHints;
        }
        private void ShowToolTipLabels(bool visible)
        {
            if (tipLabels != null)
            {
                foreach (DevExpress.XtraEditors.LabelControl label in tipLabels)
                {
                    label.Visible = visible;
                }
            }
        }
        /// <summary>
        /// Only an expand sets the flag here; a collapse made by the user leaves tabsVisible
        /// unchanged.
        /// </summary>
        private void SplitContainerControl1_SplitGroupPanelCollapsed(object sender, DevExpress.XtraEditors.SplitGroupPanelCollapsedEventArgs e)
        {
            if (!e.Collapsed)
            {
                tabsVisible = true;
            }
        }
        #endregion Implementation
    }
}
