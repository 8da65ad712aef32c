using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using Omron.Common.DataModel;

namespace Omron.Drives.Core {
    /// <summary>
    /// AutoTune Manager for devices
    /// </summary>
    public abstract class AutoTuneManagerBase : ICAAutoTuneManager, IDisposable {
        /// <summary>
        /// This is the timer period in milliseconds. The timer also fires immediately at start
        /// because its due time is 0.
        /// </summary>
        private const int CommandRefreshTime = 300;
        private Timer autoTuneTimer;
        /// <summary>
        /// This flag is volatile because timer callbacks run on thread pool threads while Start and
        /// Stop run on the caller's thread.
        /// </summary>
        private volatile bool executingTuneProcess;
        private StateType state;

        /// <summary>
        /// Event raised when any of the monitor parameter results changes
        /// </summary>
        public event EventHandler<ParameterChangedEventArgs> MonitorResultsChanged;

        /// <summary>
        /// Event raised when the state of the AutoTuneManager changes
        /// </summary>
        public event EventHandler<StateChangedEventArgs> StateChanged;

        /// <summary>
        /// Gets or sets mechanical system default to use in case the device
        /// does not have one connected
        /// </summary>
        public string DefaultMechanicalSystem { get; set; }
        /// <summary>
        /// Gets AutoTune's device
        /// </summary>
        public ICADevice Device { get; protected set; }
        /// <summary>
        /// Gets or sets the logger
        /// </summary>
        public ICALogger Logger { get; set; }
        /// <summary>
        /// Gets state
        /// </summary>
        public StateType State {
            get { return state; }
            // Every assignment raises StateChanged, even when the value is unchanged.
            protected set {
                state = value;
                RaiseStateChanged(state, string.Empty);
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether StopMonitoring should be called when calculation criteria are fulfilled 
        /// </summary>
        public bool StopWithCriteria { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether trial monitoring is enabled 
        /// </summary>
        protected bool TrialMonitoring { get; set; }

        protected AutoTuneManagerBase() {
            // No subscriber can exist yet, so this only sets the initial state.
            State = StateType.Offline;
        }

        /// <summary>
        /// Inits monitoring
        /// </summary>
        /// <param name="enableMonitor">flag whether trial monitoring is started</param>
        public virtual void StartMonitoring(bool enableMonitor) {
            if (Device == null) {
                return;
            }
            if (Device.IsOnline) {
                TrialMonitoring = enableMonitor;

                // The timer is created only once. A repeated start reuses the running timer and
                // only updates the mode and state.
                if (autoTuneTimer == null)
                    autoTuneTimer = new Timer(AutoTuneProcess, null, 0, CommandRefreshTime);

                executingTuneProcess = false;
                // Trial monitoring reports Online, and plain monitoring reports Monitoring.
                State = enableMonitor ? StateType.Online : StateType.Monitoring;
            }
            else {
                State = StateType.Offline;
            }
        }

        /// <summary>
        /// Tell device to finish moitoring
        /// </summary>
        public void StopMonitoring() {
            if (Device == null) {
                return;
            }
            // After this the field is null, so a callback that is already queued returns without
            // tuning.
            if (autoTuneTimer != null) {
                autoTuneTimer.Dispose();
                autoTuneTimer = null;
            }
            executingTuneProcess = false;
            // Stopping leaves the state at Monitoring, not Offline, even when it is triggered by
            // the device going offline.
            State = StateType.Monitoring;
        }

        /// <summary>
        /// Sets device in order to return monitoring values
        /// </summary>
        public abstract void SetMonitoringMode();

        #region IDisposable Members
        /// <summary>
        /// Implements the Dispose method
        /// </summary> 
        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this); // avoid going to finalization queue
        }

        /// <summary>
        /// Override to implement the logic that free the unmanaged resources.
        /// </summary> 
        protected abstract void Dispose(bool disposing);

        #endregion

        /// <summary>
        /// Called when online state changes
        /// </summary>
        protected void OnOnlineChanged() {
            if (Device == null) {
                return;
            }
            if (!Device.IsOnline) {
                StopMonitoring();
            }
            else {
                bool MonitorResultsHasSubscriber = false;
                // A non-null delegate always has at least one entry, so this is true whenever
                // anyone has subscribed.
                if (MonitorResultsChanged != null) {
                    MonitorResultsHasSubscriber = MonitorResultsChanged.GetInvocationList().Length > 0;
                }
                // Monitoring restarts automatically only outside trial mode and only if someone
                // listens for results.
                if (!this.TrialMonitoring) {
                    if (MonitorResultsHasSubscriber) {
                        this.StartMonitoring(false);
                    }
                }
            }
        }

        /// <summary>
        /// Raises an event when some of the monitor parameter results changes
        /// </summary>
        protected void RaiseMonitorResultsChanged(ICollection<ICAParameter> parameters) {
            if (MonitorResultsChanged != null) {
                ParameterChangedEventArgs e = new ParameterChangedEventArgs(parameters);
                MonitorResultsChanged(this, e);
            }
        }

        /// <summary>
        /// Raises an event when state changes
        /// </summary>
        protected void RaiseStateChanged(StateType stateType, string message) {
            if (StateChanged != null) {
                StateChangedEventArgs e = new StateChangedEventArgs(stateType, message);
                StateChanged(this, e);
            }
        }

        /// <summary>
        /// Any descendant class must implement functionAutoTune according to firmware capabilities
        /// </summary>
        protected abstract void FunctionAutoTune();

        /// <summary>
        /// Handle AutoTune Process
        /// </summary>
        /// <param name="timer"></param>
        private void AutoTuneProcess(object timer) {
            if (Device == null) {
                return;
            }
            // A tick that arrives while the previous FunctionAutoTune is still running is skipped,
            // so calls do not overlap.
            if (Device.IsOnline && autoTuneTimer != null && !executingTuneProcess) {
                executingTuneProcess = true;
                FunctionAutoTune();
                executingTuneProcess = false;
            }
        }
    }
}
