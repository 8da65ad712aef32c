/*
 * Keeps a history of monitored auto-tune values, adding one sample from every monitored parameter
 * each time a trial-number parameter moves to a new nonzero value. The constructor looks up the
 * monitored parameters and the trial-number parameter by role, then subscribes to the manager's
 * state and monitor-result events. OnClose removes those subscriptions. Entering the Monitoring
 * state clears all histories and counters. Each reset or new sample raises MonitoringSetChanged so
 * listeners can redraw from MonitoringHistory.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using Omron.Common.DataModel;
using Omron.Controls.AutoTune.Controls;

#endregion

namespace Omron.Controls.AutoTune
{
    public class AutomaticAutoTuneModel
    {
        readonly ICAAutoTuneManager tuneManager;
        /// <summary>
        /// Keyed by parameter Index, so two parameters with the same index share one entry and the
        /// last one found wins.
        /// </summary>
        Dictionary<string, HistoryItem> monitoringHistory = new Dictionary<string, HistoryItem>();

        /// <summary>
        /// The first parameter found with the trial-status role. While it is null,
        /// RefreshMonitorings does nothing.
        /// </summary>
        ICAParameter trialNoParameter;
        double trialNoLastValue;
        /// <summary>
        /// Incremented whenever the trial number drops below its last nonzero value.
        /// </summary>
        int trialSetNumber;
        int numberOfTrials;

        public AutomaticAutoTuneModel(ICAAutoTuneManager autoTuneManager)
        {
            tuneManager = autoTuneManager;
            // With no manager or no device, nothing is loaded or subscribed, and the model stays
            // empty.
            if (tuneManager == null)
                return;

            if (tuneManager.Device == null)
                return;

            LoadMonitorings();

            tuneManager.StateChanged += TuneManager_StateChanged;
            tuneManager.MonitorResultsChanged += TuneManager_MonitorResultsChanged;
        }

        public event EventHandler MonitoringSetChanged;

        /// <summary>
        /// Equals the length of each history list, because every refresh appends to all lists
        /// together.
        /// </summary>
        public int MonitoringHistoryTrials { get { return numberOfTrials; } }
        internal Dictionary<string, HistoryItem> MonitoringHistory { get { return monitoringHistory; } }

        public void OnClose()
        {
            if (tuneManager != null)
            {
                tuneManager.StateChanged -= TuneManager_StateChanged;
                tuneManager.MonitorResultsChanged -= TuneManager_MonitorResultsChanged;
            }
        }

        void InvokeMonitoringSetChanged(EventArgs e)
        {
            EventHandler handler = MonitoringSetChanged;
            if (handler != null)
                handler(this, e);
        }

        void TuneManager_MonitorResultsChanged(object sender, ParameterChangedEventArgs e)
        {
            if (e != null && e.Parameters != null)
                RefreshMonitorings();
        }

        void TuneManager_StateChanged(object sender, Common.DataModel.StateChangedEventArgs e)
        {
            StateType newState = e.State;

            switch (newState)
            {
                case StateType.Monitoring:
                    OnStartMonitoring();
                    return;
            }
        }

        void OnStartMonitoring()
        {
            trialNoLastValue = 0;
            trialSetNumber = 0;
            numberOfTrials = 0;

            foreach (var hi in monitoringHistory)
                hi.Value.HistoryValues.Clear();

            InvokeMonitoringSetChanged(EventArgs.Empty);
        }

        void LoadMonitorings()
        {
            if (tuneManager.Device == null)
                return;

            ICollection<ICAParameter> monitorParams = new List<ICAParameter>();
            if (tuneManager.Device.ParameterManager != null)
                monitorParams = tuneManager.Device.ParameterManager.FindParametersByRole("AUTOTUNESTATUSMON");

            foreach (ICAParameter param in monitorParams)
                monitoringHistory[param.Index] = (new HistoryItem(param));

            var autoTuneStatus0 = new List<ICAParameter>();
            if (tuneManager.Device.ParameterManager != null)
                autoTuneStatus0 = (List<ICAParameter>)tuneManager.Device.ParameterManager.FindParametersByRole("AUTOTUNESTATUS0");
            if (autoTuneStatus0.Count > 0)
            {
                trialNoParameter = autoTuneStatus0[0];
                trialNoLastValue = 0;
                trialSetNumber = 0;
                numberOfTrials = 0;
            }
        }

        void RefreshMonitorings()
        {
            if (trialNoParameter == null)
                return;

            // A zero reading resets the last value without sampling. A later nonzero reading then
            // counts as a new trial even if it matches the earlier one. For example, readings 3,
            // 0, 3 add two samples.
            if (trialNoParameter.CurrentValue == 0)
            {
                trialNoLastValue = 0;
                return;
            }

            if (trialNoParameter.CurrentValue != trialNoLastValue)
            {
                // For example, a last value of 5 and a current value of 1 increments
                // trialSetNumber, stores 1 and adds one sample.
                if (trialNoParameter.CurrentValue < trialNoLastValue)
                    trialSetNumber++;
                trialNoLastValue = trialNoParameter.CurrentValue;

                numberOfTrials++;
                foreach (var hi in monitoringHistory)
                    hi.Value.HistoryValues.Add(hi.Value.Parameter.CurrentValue);
                InvokeMonitoringSetChanged(EventArgs.Empty);
            }
        }
    }
}
