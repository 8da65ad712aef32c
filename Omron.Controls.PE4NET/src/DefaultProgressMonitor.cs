using System;
using Omron.Common.DataModel;
using System.Diagnostics;

namespace Omron.Controls.PE4NET
{
    /// <summary>
    /// Default Progress Monitor.
    /// </summary>
    public class DefaultProgressMonitor : ICAProgressMonitor
    {
        #region FIELDS

        /// <summary>
        /// Current Task Name.
        /// </summary>
        private string taskName;

        /// <summary>
        /// Current Task Start time.
        /// </summary>
        private DateTime startTime;

        #endregion FIELDS

        #region CONSTRUCTOR

        /// <summary>
        /// Class constructor.
        /// </summary>
        public DefaultProgressMonitor() : base()
        { }

        #endregion CONSTRUCTOR

        #region ICAProgressMonitor MEMBERS

        /// <summary>
        /// Indicate Status.
        /// </summary>
        public Boolean Canceled
        {
            // Always false, so work reported through this monitor can never be cancelled.
            get { return false; }
        }

        /// <summary>
        /// Start Task.
        /// </summary>
        /// <param name="taskName">Task Name.</param>
        /// <param name="total">Total Steps.</param>
        public void BeginTask(String taskName, int total)
        {
            this.taskName = taskName;
            // Only one start time is kept, so nested BeginTask calls overwrite the outer task's
            // timing.
            startTime = DateTime.Now;
            // ToLongDateString writes the date only, so the log lines carry no time of day.
            Trace.WriteLine("[" + startTime.ToLongDateString() + "] DefaultProgressMonitor - BEGIN " + this.taskName);
        }

        /// <summary>
        /// End current Task.
        /// </summary>
        public void EndTask()
        {
            DateTime now = DateTime.Now;
            // Measured against the last BeginTask; if BeginTask was never called, startTime is
            // DateTime.MinValue.
            TimeSpan ts = now - startTime;
            // TotalMinutes is fractional and includes the seconds, so 90.5 s prints as
            // "1.50833333333333:30:500".
            Trace.WriteLine("[" + now.ToLongDateString() + "] DefaultProgressMonitor - END " + taskName + " in " + ts.TotalMinutes + ":" + ts.Seconds + ":" + ts.Milliseconds);
        }

        /// <summary>
        /// Start Task.
        /// </summary>
        /// <param name="taskName">Task Name.</param>
        public void Subtask(String taskName)
        {

        }

        /// <summary>
        /// Add completed steps.
        /// </summary>
        /// <param name="unitsWorked">completed steps.</param>
        public void Worked(int unitsWorked)
        {

        }
        #endregion ICAProgressMonitor MEMBERS
    }
}
