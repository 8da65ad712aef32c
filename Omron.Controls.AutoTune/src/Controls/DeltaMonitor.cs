/*
 * Lists every parameter the drive's parameter manager returns for role "TUNE_GRAPH" in a
 * three-column list: description, value, and change since the value shown before. Initialize
 * builds one row per parameter and stores each current value as the starting baseline. DisplayData
 * (parsed text values) and RefreshData (the parameters' current values) then route through Show,
 * which writes the value and delta and moves that row's baseline forward. The lastValues map is
 * the only state carried between calls, so Initialize must run before either display method.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using Omron.Common.DataModel;
using Omron.Common.Resources;

namespace Omron.Controls.AutoTune.Controls
{
    /// <summary>
    /// Lists the tuning monitor values (role TUNE_GRAPH) with the change of each since the values
    /// shown before.
    /// </summary>
    public class DeltaMonitor : UserControl
    {
        /// <summary>
        /// Holds the value last shown for each row's parameter. Show reads it by index, so a row is
        /// only valid while its parameter has an entry here.
        /// </summary>
        private readonly Dictionary<ICAParameter, double> lastValues = new Dictionary<ICAParameter, double>();
        private readonly ListView list;
        private ICAAutoTuneManager tuneManager;

        public DeltaMonitor()
        {
            list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, Name = "list" };
            list.Columns.Add(string.Empty, 90);
            list.Columns.Add(string.Empty, 45);
            list.Columns.Add(string.Empty, 45);
            Controls.Add(list);
            // LoadStrings writes Columns[0] to Columns[2], so it can only run after the three
            // columns above exist.
            LoadStrings();
        }

        public void Initialize(ICAAutoTuneManager autoTuneManager)
        {
            tuneManager = autoTuneManager;
            // Clearing both the map and the rows keeps a second Initialize from leaving rows or
            // baselines from the previous manager.
            lastValues.Clear();
            list.Items.Clear();
            // With no manager, device or parameter manager, the list stays empty and both display
            // methods then do nothing.
            if (tuneManager == null || tuneManager.Device == null || tuneManager.Device.ParameterManager == null)
            {
                return;
            }

            foreach (ICAParameter param in tuneManager.Device.ParameterManager.FindParametersByRole("TUNE_GRAPH"))
            {
                // The starting value is the baseline, so the delta column starts at "0".
                lastValues[param] = param.CurrentValue;
                var item = new ListViewItem(new[] { param.ShortDescription, param.CurrentValue.ToString(CultureInfo.CurrentCulture), "0" }) { Tag = param };
                list.Items.Add(item);
            }
        }

        public void LoadStrings()
        {
            list.Columns[0].Text = Resources.Control_DataTrace_Description;
            list.Columns[1].Text = Resources.Control_DataTrace_Value;
            list.Columns[2].Text = Resources.Control_AutoTune_resDelta;
        }

        /// <summary>
        /// Shows the given values; a parameter not in data keeps its row as it was.
        /// </summary>
        public void DisplayData(Dictionary<ICAParameter, string> data)
        {
            foreach (ListViewItem item in list.Items)
            {
                var param = (ICAParameter)item.Tag;
                string text;
                double value;
                // A parameter missing from data, or text that does not parse as a number in the
                // current culture, leaves the row and its baseline unchanged.
                if (data.TryGetValue(param, out text) && double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out value))
                {
                    Show(item, param, value);
                }
            }
        }

        /// <summary>
        /// Shows the current values of the parameters.
        /// </summary>
        public void RefreshData()
        {
            foreach (ListViewItem item in list.Items)
            {
                var param = (ICAParameter)item.Tag;
                Show(item, param, param.CurrentValue);
            }
        }

        private void Show(ListViewItem item, ICAParameter param, double value)
        {
            item.SubItems[1].Text = value.ToString(CultureInfo.CurrentCulture);
            // Delta is measured against the last value shown, not the one from Initialize. If the
            // baseline is 10 and the value is 12.5, it shows 2.5; showing 12.5 again then shows 0.
            item.SubItems[2].Text = (value - lastValues[param]).ToString(CultureInfo.CurrentCulture);
            // The baseline moves only after the delta is computed from the old one.
            lastValues[param] = value;
        }
    }
}
