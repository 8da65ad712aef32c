using System;
using System.Windows.Forms;
using Omron.Common.DataModel;
using Omron.Common.Resources;

namespace Omron.Controls.AutoTune.Controls
{
    /// <summary>
    /// The configure tab of the monitoring results: whether the tuning monitoring stops by
    /// itself when its criteria are met (<see cref="ICAAutoTuneManager.StopWithCriteria"/>).
    /// </summary>
    public class MonitoringConfiguration : UserControl
    {
        private readonly CheckBox checkStopWithCriteria;
        private ICAAutoTuneManager tuneManager;

        public MonitoringConfiguration()
        {
            checkStopWithCriteria = new CheckBox { Dock = DockStyle.Top, AutoSize = true, Name = "checkStopWithCriteria", Text = Resources.Control_AutoTune_resFinishCriteria };
            checkStopWithCriteria.CheckedChanged += CheckStopWithCriteriaCheckedChanged;
            Controls.Add(checkStopWithCriteria);
        }

        public void Initialize(ICAAutoTuneManager autoTuneManager)
        {
            tuneManager = autoTuneManager;
            checkStopWithCriteria.Checked = tuneManager != null && tuneManager.StopWithCriteria;
        }

        /// <summary>
        /// Detaches the tab from the manager.
        /// </summary>
        public void Close()
        {
            tuneManager = null;
        }

        private void CheckStopWithCriteriaCheckedChanged(object sender, EventArgs e)
        {
            if (tuneManager != null)
            {
                tuneManager.StopWithCriteria = checkStopWithCriteria.Checked;
            }
        }
    }
}
