using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

using Omron.Common.DataModel;

namespace Omron.Drives.BaseClasses
{
    /// <summary>
    /// Implements the trace manager common (drive extensions should inherit from this class).
    /// </summary>
    public abstract class TraceManagerBase : ICADataTraceManager
    {
        #region CONSTANTS

        /// <summary>
        /// Default capture shown when not connceted
        /// </summary>
        protected const int DefaultTraceCapture = 00;
        #endregion CONSTANTS

        #region FIELDS

        /// <summary>
        /// Backing value for State. Assign through the State property so that subscribers are
        /// notified.
        /// </summary>
        StateType state;

        /// <summary>
        /// Explicit backing delegate for the custom StateChanged accessors. Null means no
        /// subscriber is left, and OnListenerRemoved relies on that.
        /// </summary>
        EventHandler<StateChangedEventArgs> stateChangedDelegate;

        #endregion FIELDS

        #region CONSTRUCTORS

        /// <summary>
        /// Initializes a new instance of the <see cref="TraceManagerBase"/> class.
        /// </summary>
        /// <param name="device">The device.</param>
        protected TraceManagerBase(ICADevice device)
        {
            this.AppType = ApplicationType.NotSpecified;
            this.Device = device;

            // Device is assigned before this check, but the throw comes before any event
            // subscription, so a failed construction leaves nothing attached to a device.
            if (this.Device == null)
            {
                throw new ArgumentNullException("device", "device cannot be null.");
            }

            // These three subscriptions are removed only in Dispose(bool). Until then the device's
            // events keep this manager reachable.
            this.Device.PropertyChanged += this.DevicePropertyChanged;
            this.Device.ParameterManager.ParameterChanged += this.ParameterManagerParameterChanged;
            // Single changes and bulk actions share one handler, so derived classes see both
            // through OnParameterValueChanged.
            this.Device.ParameterManager.ParameterBulkActionExecuted += this.ParameterManagerParameterChanged;

            // The collection starts with one empty capture, which is a different object from
            // CurrentTraceCapture.
            this.TraceCaptureCollection = new ObservableCollection<ICATraceCapture> { new TraceCapture() };
            this.CurrentTraceCapture = new TraceCapture();
            // This calls the abstract CloneParameters from the base constructor, before any
            // derived constructor body has run. An override must not depend on fields set there.
            this.FillTraceCaptureParameters(this.CurrentTraceCapture);

            // The event fires here only if this differs from the field's default value. No handler
            // can be attached yet.
            this.State = StateType.WaitingUpload;

            this.TaskMonitor = new TaskProgress();
            // The task begun here is ended in OnProcessCancel.
            this.TaskMonitor.BeginTask(Omron.Common.Resources.Resources.Core_DataTraceSettingUp, 0);
        }

        #endregion CONSTRUCTORS

        #region PROPERTIES

        /// <summary>
        /// Occurs when [state changed].
        /// </summary>
        public event EventHandler<StateChangedEventArgs> StateChanged
        {
            // OnListenerAdded runs on every add, including a handler that is already subscribed.
            add
            {
                this.stateChangedDelegate += value;
                this.OnListenerAdded();
            }

            // OnListenerRemoved runs even when the handler was never subscribed. Removing the last
            // handler may stop the trace.
            remove
            {
                this.stateChangedDelegate -= value;
                this.OnListenerRemoved();
            }
        }

        /// <summary>
        /// Gets the application type.
        /// </summary>
        public ApplicationType AppType
        {
            get;
            set;
        }
        public ICATraceCapture CurrentTraceCapture
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="ICADataTraceManager"/> is cyclic.
        /// </summary>
        /// <value><c>true</c> if cyclic; otherwise, <c>false</c>.</value>
        public bool Cyclic { get; set; }

        /// <summary>
        /// Gets the device.
        /// </summary>        
        public ICADevice Device
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets or sets the logger.
        /// </summary>
        public ICALogger Logger { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [save drive parameters after process data].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [save drive parameters after process data]; otherwise, <c>false</c>.
        /// </value>
        public virtual bool SaveDriveParametersAfterProcess { get; set; }

        /// <summary>
        /// Gets or sets the state.
        /// </summary>
        /// <value>The state.</value>
        public StateType State
        {
            get
            {
                return this.state;
            }
            set
            {
                // Assigning the current value raises no event.
                if (this.state != value)
                {
                    // The field is updated before handlers run, so a handler reading State sees
                    // the new value.
                    this.state = value;

                    var args = new StateChangedEventArgs {State = this.state, Message = string.Empty};

                    switch (this.state)
                    {
                        case StateType.WaitingUpload:
                            args.Message = Omron.Common.Resources.Resources.Core_DataTraceSettingUp;
                            break;

                        case StateType.TraceFinished:
                            args.Message = Omron.Common.Resources.Resources.Core_DataTraceCompleted;
                            break;

                        default:
                            args.Message = string.Empty;
                            break;
                    }

                    // Handlers run synchronously on the thread that set State.
                    if (this.stateChangedDelegate != null)
                    {
                        this.stateChangedDelegate(this, args);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the task progress.
        /// </summary>        
        public ICATask TaskMonitor
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets or sets the trace capture collection.
        /// </summary>
        /// <value>The trace capture collection.</value>
        public ObservableCollection<ICATraceCapture> TraceCaptureCollection
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets or sets the type of the trace.
        /// </summary>
        /// <value>
        /// The type of the trace.
        /// </value>
        public TraceFunctionType TraceType { get; protected set; }
        #endregion PROPERTIES

        #region REFERENCES
        protected internal int NumberOfListeners
        {
            get
            {
                // Counts invocation list entries, so a handler added twice counts as two.
                return this.stateChangedDelegate == null ? 0 : this.stateChangedDelegate.GetInvocationList().Length;
            }
        }
        #endregion REFERENCES

        #region PUBLIC METHODS

        /// <summary>
        /// Clears the data on all traces.
        /// </summary>
        public void ClearData()
        {
            // Points are cleared but trace objects are kept. Clearing the current capture also
            // returns State to WaitingUpload.
            this.ClearTraceCapture(false, this.CurrentTraceCapture);

            // The count is read once. This is sound because a non-full clear never removes
            // captures from the collection.
            for (int i = TraceCaptureCollection.Count, j = DefaultTraceCapture; j < i; j++)
            {
                ICATraceCapture capture = TraceCaptureCollection[j];
                this.ClearTraceCapture(false, capture);
            }
        }

        /// <summary>
        /// Every trace must be a TracePlotBase, or the foreach cast throws InvalidCastException. A
        /// full clean also removes the traces and drops the capture from the collection, but never
        /// for CurrentTraceCapture.
        /// </summary>
        public void ClearTraceCapture(bool fullClean, ICATraceCapture capture)
        {
            foreach (TracePlotBase trace in capture.Traces)
            {
                trace.ClearPoints();
            }

            if (fullClean)
            {                
                if (capture != this.CurrentTraceCapture)
                {
                    capture.Traces.Clear();
                    this.TraceCaptureCollection.Remove(capture);
                }
            }

            // Clearing the current capture, full or not, always resets State to WaitingUpload.
            if (capture == this.CurrentTraceCapture)
            {
                this.State = StateType.WaitingUpload;
            }
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        public virtual void SaveToReference()
        {
        }

        /// <summary>
        /// Saves the trace.
        /// </summary>
        /// <returns><c>true</c> if sucessful, otherwise <c>false</c>.</returns>
        public virtual bool SaveTrace()
        {
            return true;
        }

        /// <summary>
        /// Starts the trace.
        /// </summary>
        public virtual void StartTrace()
        {
            // Initial setup only if the device is online
            if (!this.Device.IsOnline)
            {
                // Offline, nothing is cleared and no monitoring starts.
                this.State = StateType.WaitingUpload; 
                return;
            }

            // Cyclic runs keep earlier points. A non-cyclic start clears them, which raises
            // WaitingUpload before MonitoringTrace.
            if (!Cyclic)
            {
                this.ClearTraceCapture(false, this.CurrentTraceCapture);
            }

            this.State = StateType.MonitoringTrace;
        }

        public virtual void StopTrace()
        {
            OnProcessCancel();
        }
        public virtual void OnListenerRemoved()
        {

            // The trace is stopped only when the trace type lacks the AllowStopTrace flag and the
            // last StateChanged handler has gone.
            if ( ((TraceType & TraceFunctionType.AllowStopTrace) == 0) && (this.stateChangedDelegate == null) )
            {
                // When stateChangedDelegate == null, it means there are no controls showing trace result.
                StopTrace();
                //DriveMonitor 
                if (this.AppType == ApplicationType.LocatorApp)
                {
                    // A LocatorApp also drops the recorded points once nobody displays them.
                    ClearData();
                }
            }
        }

        public virtual void OnListenerAdded() { }
        #endregion PUBLIC METHODS

        #region PROTECTED METHODS

        /// <summary>
        /// Ons the online changed.
        /// </summary>
        /// <param name="online">if set to <c>true</c> [online].</param>
        protected virtual void OnOnlineChanged(bool online)
        {
            // Going online starts nothing here. Only the offline transition is handled.
            if (!online)
            {
                StopTrace();
            }
        }

        /// <summary>
        /// Called when [parameter value changed].
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        protected virtual void OnParameterValueChanged(ICollection<ICAParameter> parameter) { }

        protected void OnProcessCancel()
        {
            // The task is ended before the state changes, so handlers see a finished task.
            this.TaskMonitor.EndTask();

            // A capture with no traces counts as having no data.
            bool isValidPoint = CurrentTraceCapture.Traces.Any(trace => trace.NumberOfTraceItems > 0);

            if (Cyclic)
            {
                // A cyclic run with data ends as TraceFinished. Without data, it is cleared and
                // waits again.
                if (isValidPoint)
                {
                    this.State = StateType.TraceFinished;
                    return;
                }

                this.ClearTraceCapture(false, this.CurrentTraceCapture);
                this.State = StateType.WaitingUpload;
                return;
            }
          
            //CA-794 - Drive Manager goes to wrong trace setting state
            if (!isValidPoint)
            {
                // A non-cyclic run that already has points keeps its current State.
                this.State = StateType.WaitingUpload;
            }

        }

        /// <summary>
        /// Processes the data.
        /// </summary>
        /// <returns>Sucess Flag</returns>
        protected virtual bool ProcessData()
        {
            return true;
        }

        // <summary>
        // Performs common work when the trace is complete (reads the parameters from the drive and fires the appropriate events)
        // </summary>
        protected void OnProcessCompleted()
        {
            // The parameter snapshot is taken before ProcessData, so the capture holds the drive
            // settings that match its data.
            this.SaveDriveParameters();

            var allDataParsedSuccessfully = this.ProcessData();

            if (Cyclic)
            {
                // A cyclic run restarts whatever ProcessData returned and never reaches
                // TraceFinished from here.
                this.StartTrace();
                return;
            }

            // If parsing fails, the state is left unchanged.
            if (allDataParsedSuccessfully)
            {
                // Move the state to trace finished
                this.State = StateType.TraceFinished;
            }
        }
        #endregion PROTECTED METHODS

        #region PRIVATE METHODS

        // <summary>
        // All parameters will be upload from drive and will be kept in GUI.
        // This method must be call in SaveToReference method or else
        // parameter will be overwrite when registering Trace data.
        // </summary>
        private void SaveDriveParameters()
        {
            // The upload must come first so that the snapshot clones refreshed values. When it is
            // skipped, the values already held by the device are cloned.
            this.UploadDriveParameters();

            this.FillTraceCaptureParameters(CurrentTraceCapture);
        }

        /// <summary>
        /// Wrapper method around the upload method (necessary as virtual methods cannot have default parameter values)
        /// </summary>        
        private void UploadDriveParameters()
        {
            // Because not all traces reset the state back to online we need to check here as well
            // CA-800 : DriveMonitor
            if (SaveDriveParametersAfterProcess && this.Device.ParameterManager != null)
            {
                // Progress of the upload is reported through TaskMonitor.
                this.Device.ParameterManager.UploadParameter(this.TaskMonitor);
            }
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing">
        /// <c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.
        /// </param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Device cannot be null after construction. The unsubscriptions are skipped only
                // when ParameterManager is null.
                if (this.Device != null && this.Device.ParameterManager != null)
                {
                    Device.PropertyChanged -= this.DevicePropertyChanged;
                    this.Device.ParameterManager.ParameterChanged -= this.ParameterManagerParameterChanged;
                    this.Device.ParameterManager.ParameterBulkActionExecuted -= ParameterManagerParameterChanged;
                }

                this.DisposeTraceCaptures();
            }
        }

        private void DisposeTraceCaptures()
        {
            // An exception from any plot ends disposal early and is not rethrown, so Dispose does
            // not throw from here.
            try
            {
                foreach (TracePlotBase plot in this.CurrentTraceCapture.Traces)
                {
                    plot.Dispose();
                }

                this.CurrentTraceCapture.Traces.Clear();

                foreach (ICATraceCapture capture in this.TraceCaptureCollection)
                {
                    foreach (TracePlotBase plot in capture.Traces)
                    {
                        plot.Dispose();
                    }

                    capture.Traces.Clear();
                }

                this.TraceCaptureCollection.Clear();
            }
            catch (Exception)
            {}
        }

        /// <summary>
        /// Clones the parameters.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        /// <returns></returns>
        protected abstract Collection<ICAParameter> CloneParameters(ICollection<ICAParameter> parameters);

        /// <summary>
        /// Method to fill drive parameters in Trace Capture 
        /// </summary>
        protected void FillTraceCaptureParameters(ICATraceCapture traceCapture)
        {
            // Old entries are removed first, so the capture holds only the latest snapshot.
            traceCapture.Parameters.Clear();
            Collection<ICAParameter> copiedParameters = this.CloneParameters(this.Device.Parameters.Values);
            foreach (var parameter in copiedParameters)
            {
                traceCapture.Parameters.Add(parameter);
            }
        }

        #endregion PRIVATE METHODS

        #region EVENT HANDLERS

        private void DevicePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // The match is on the property name string, so renaming IsOnline on the device
                // would stop this call without a compile error.
                case "IsOnline":
                    this.OnOnlineChanged(this.Device.IsOnline);
                    break;
            }
        }

        private void ParameterManagerParameterChanged(object sender, ParameterChangedEventArgs e)
        {
            this.OnParameterValueChanged(e.Parameters);
        }

        private void ParameterManagerParameterChanged(object sender, BulkActionEventArgs e)
        {
            this.OnParameterValueChanged(e.Parameters);
        }

        #endregion EVENT HANDLERS
    }
}
