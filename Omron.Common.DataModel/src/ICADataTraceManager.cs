using System;
using System.Collections.ObjectModel;

namespace Omron.Common.DataModel
{
    /// <summary>
    /// This class must be used to configure and operate a data trace, allows to get the trace file or buffer and save in its original
    /// or CSV formats.
    /// </summary>
    public interface ICADataTraceManager : IDisposable
    {
        #region Events

        /// <summary>
        /// The event that occurs when the state value changes.
        /// </summary>
        event EventHandler<StateChangedEventArgs> StateChanged;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the processment state.
        /// </summary>
        /// <value>The state.</value>
        StateType State { get; }

        /// <summary>
        /// Gets the device associated with this manager.
        /// </summary>
        /// <value>The device.</value>
        ICADevice Device { get; }

        /// <summary>
        /// Gets the type of the function.
        /// </summary>
        /// <value>The type of the function.</value>
        TraceFunctionType TraceType { get; }

        /// <summary>
        /// Gets the task monitor.
        /// </summary>
        /// <value>The task monitor.</value>
        ICATask TaskMonitor { get; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is in loop.
        /// </summary>
        /// <value><c>true</c> if this instance is loop; otherwise, <c>false</c>.</value>
        bool Cyclic { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to save device parameters.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if save device parameters; otherwise, <c>false</c>.
        /// </value>
        bool SaveDriveParametersAfterProcess { get; set; }

        /// <summary>
        /// Gets the current trace capture.
        /// </summary>
        /// <value>The current trace capture.</value>
        ICATraceCapture CurrentTraceCapture { get; }

        /// <summary>
        /// Gets the trace capture collection.
        /// </summary>
        /// <value>The trace capture collection.</value>
        ObservableCollection<ICATraceCapture> TraceCaptureCollection { get; }

        /// <summary>
        /// Gets or sets the logger.
        /// </summary>
        /// <value>The logger.</value>
        ICALogger Logger { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Starts the tracing process.
        /// </summary>
        void StartTrace();

        /// <summary>
        /// Stops the tracing process.
        /// </summary>
        void StopTrace();



        /// <summary>
        /// Saves the trace.
        /// </summary>
        /// <returns>A value indicating whether the save was successful.</returns>
        bool SaveTrace();

        /// <summary>
        /// Saves to reference.
        /// </summary>
        void SaveToReference();

        

        /// <summary>
        /// Clear all trace captures.
        /// </summary>
        /// <param name="fullClean">if set to <c>true</c> [full clean].</param>
        /// <param name="capture">The capture.</param>
        void ClearTraceCapture(bool fullClean, ICATraceCapture capture);

        #endregion
    }
}
