namespace Omron.Drives.Core
{
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Diagnostics;
    using Omron.Common.Resources;
    using Omron.Drives.BaseClasses;
    using Omron.Common.DataModel;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Manage workers to process data.
    /// </summary>
    public class DataTraceManagerServoG :
        TraceManagerBase
    {
        /// <summary>
        /// Work to process. IOA-2281 - Change to use workers (FFT)
        /// </summary>
        private BackgroundWorker traceWorker;

        /// <summary>
        /// Work events. IOA-2281 - Change to use workers (FFT)
        /// </summary>
        private DoWorkEventArgs workEvents;

        /// <summary>
        /// <para>Initializes a new instance of the <see cref="DataTraceManagerServoG"/> class.</para>
        /// </summary>
        /// <param name="device">Device associated.</param>
        public DataTraceManagerServoG(ICoreDevice device)
            : base(device as ICADevice)
        {
            this.SaveDriveParametersAfterProcess = true;
        }

        /// <summary>
        /// <para>Start trace.</para>
        /// </summary>
        public override void StartTrace()
        {
            base.StartTrace();

            this.traceWorker = new BackgroundWorker
            {
                WorkerReportsProgress = true,
                WorkerSupportsCancellation = true
            };

            this.traceWorker.DoWork += this.ProcessWork;
            this.traceWorker.RunWorkerCompleted += this.ProcessCompleted;
            this.traceWorker.ProgressChanged += this.ProcessProgressChanged;

            // Start MFC process in the background
            this.traceWorker.RunWorkerAsync();
        }

        /// <summary>
        /// <para>Stop trace.</para>
        /// </summary>
        public override void StopTrace()
        {
            if (this.traceWorker != null)
            {
                // The cancel is only requested. The worker must poll IsCancellationPending to
                // stop.
                this.traceWorker.CancelAsync();
            }

            base.StopTrace();
        }

        /// <summary>
        /// <para>Report back a work progress to a indicate bar.</para>
        /// </summary>
        /// <param name="workProgress">Work progress.</param>
        protected void ReportWorkProgress(int workProgress)
        {
            if (this.traceWorker != null)
            {
                this.traceWorker.ReportProgress(workProgress);
            }
        }

        /// <summary>
        /// <para>Is cancellation pending?.</para>
        /// </summary>
        /// <returns>True if cancellation is pending.</returns>
        protected bool IsCancellationPending()
        {
            bool isCancellationPending = false;
            // Cancel is set on the work arguments here, so the worker is reported as Cancelled
            // even if TraceFunction returns normally.
            if (this.traceWorker != null && this.traceWorker.CancellationPending)
            {
                isCancellationPending = true;
                if (this.workEvents != null)
                {
                    this.workEvents.Cancel = true;
                }
            }

            return isCancellationPending;
        }

        /// <summary>
        /// <para>Run action to data trace: set parameters values.</para>
        /// </summary>
        /// <returns>True if operation succeeded.</returns>
        protected virtual bool TraceFunction()
        {
            return true;
        }

        /// <summary>
        /// <para>Clone parameters.</para>
        /// </summary>
        /// <param name="parametersToClone">Parameters to clone.</param>
        /// <returns>List of cloned parameters.</returns>
        protected override Collection<ICAParameter> CloneParameters(ICollection<ICAParameter> parametersToClone)
        {
            Collection<ICAParameter> clonedParams = new Collection<ICAParameter>();

            foreach (ICAParameter parameter in parametersToClone)
            {
                Parameter clonedParam, p = parameter as Parameter;
                if (p != null)
                {
                    clonedParam = p.Clone();

                    // Integer parameters in the saved copy are made read-only. Parameters that are
                    // not Parameter instances are left out of the copy.
                    if (clonedParam.Type == ParameterType.Int)
                    {
                        clonedParam.ParameterDataManager.ReadOnly = true;
                    }

                    clonedParams.Add(clonedParam);
                }
            }

            return clonedParams;
        }

        /// <summary>
        /// <para>Process finished with progress changed. IOA-2281 - Change to use workers (FFT)</para>
        /// </summary>
        /// <param name="sender">Worker sender.</param>
        /// <param name="e">Progress changed.</param>
        private void ProcessProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e != null)
            {
                this.TaskMonitor.Worked(e.ProgressPercentage);
            }
        }

        /// <summary>
        /// <para>Process finished/cancelled. IOA-2281 - Change to use workers (FFT)</para>
        /// </summary>
        /// <param name="sender">Work sender.</param>
        /// <param name="e">Work event completed.</param>
        private void ProcessCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.State = StateType.Completed;
            // An exception, a cancel, a false result or a non-bool result all end in
            // OnProcessCancel. Only a true result completes.
            if (e.Error != null)
            {
                this.OnProcessCancel();
            }
            else if (e.Cancelled)
            {
                this.OnProcessCancel();
            }
            else if (e.Result != null)
            {
                bool internalResult;
                if (bool.TryParse(e.Result.ToString(), out internalResult))
                {
                    if (internalResult)
                    {
                        this.OnProcessCompleted();
                    }
                    else
                    {
                        this.OnProcessCancel();
                    }
                }
                else
                {
                    this.OnProcessCancel();
                }
            }
        }

        /// <summary>
        /// <para>Do work over data in background. IOA-2281 - Change to use workers (FFT)</para>
        /// </summary>
        /// <param name="sender">Work sender.</param>
        /// <param name="e">Work event.</param>
        private void ProcessWork(object sender, DoWorkEventArgs e)
        {
            this.workEvents = e;
            e.Result = this.TraceFunction();
        }
    }
}
