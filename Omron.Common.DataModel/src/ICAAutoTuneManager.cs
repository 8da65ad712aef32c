using System;

namespace Omron.Common.DataModel
{
    /// <summary>
    /// Runs auto-tuning on one device and reports its progress through StateChanged and
    /// MonitorResultsChanged; it is disposable, so release it when tuning is finished.
    /// </summary>
    public interface ICAAutoTuneManager : IDisposable
    {
        #region Events

        /// <summary>
        /// Occurs when the property <see cref="State"/> value changed.
        /// </summary>
        event EventHandler<StateChangedEventArgs> StateChanged;

        /// <summary>
        /// Occurs when the values of parameters monitored were changed.
        /// </summary>
        event EventHandler<ParameterChangedEventArgs> MonitorResultsChanged;
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the selected mechanical system on tune
        /// </summary>
        /// <value>The selected mechanical system value.</value>
        string DefaultMechanicalSystem { get; set; }

        /// <summary>
        /// The device associated with this capture.
        /// </summary>
        ICADevice Device { get; }

        /// <summary>
        /// Gets the current state of this tuner.
        /// </summary>
        /// <value>The current state.</value>
        StateType State { get; }

        /// <summary>
        /// Gets or sets a value of criteria needed to stop on first try
        /// </summary>
        /// <value>The value of StopWithCriteria property.</value>
        bool StopWithCriteria { get; set; }

        /// <summary>
        /// The logger associated with trial operation.
        /// </summary>
        ICALogger Logger { get; set; }
        #endregion
        #region Methods

        /// <summary>
        /// Starts an Normal Tuning Operation.
        /// </summary>
        void StartMonitoring(bool enableTrials);

        /// <summary>
        /// Stops the Default Tuning Operation.
        /// </summary>
        void StopMonitoring();

        /// <summary>
        /// Switches the tuner into monitoring mode; the StartMonitoring parameter decides
        /// separately whether trials are allowed.
        /// </summary>
        void SetMonitoringMode();

        #endregion
    }
}
