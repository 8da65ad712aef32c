namespace Omron.Controls.MotorSetup.Pages
{
    using System.Windows.Controls;
    using System.Windows.Threading;
    using Omron.Common.DataModel;

    /// <summary>
    /// OnlineTuningProgress manages the progress bar to display the progress in terms of Online tuning
    /// </summary>
    /// <seealso cref="Omron.Common.DataModel.ICAProgressMonitor" />
    public class OnlineTuningProgress : ICAProgressMonitor
    {
        /// <summary>
        /// The progress bar
        /// </summary>
        private readonly ProgressBar progressBar;

        /// <summary>
        /// Task label
        /// </summary>
        private readonly Label taskLabel;

        /// <summary>
        /// Dispatcher object
        /// </summary>
        private Dispatcher dispatcher;

        /// <summary>
        /// Flag indicating subtask cancelation
        /// </summary>
        private bool canceled;

        /// <summary>
        /// Initializes a new instance of the <see cref="OnlineTuningProgress"/> class.
        /// </summary>
        /// <param name="progressBar">The progress bar.</param>
        /// <param name="taskLabel">Name of the task.</param>
        /// <param name="dispatcher">The dispatcher.</param>
        public OnlineTuningProgress(ProgressBar progressBar, Label taskLabel, Dispatcher dispatcher)
        {
            this.progressBar = progressBar;
            this.dispatcher = dispatcher;
            this.taskLabel = taskLabel;
        }

        /// <summary>
        /// Gets a value indicating whether this instance is working.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is working; <c>false</c> otherwise.
        /// </value>
        public bool Working { get; private set; }

        /// <summary>
        /// Gets a value indicating whether this instance is canceled.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is canceled; <c>false</c> otherwise.
        /// </value>
        public bool Canceled
        {
            get
            {
                return this.canceled;
            }
        }

        /// <summary>
        /// Sets the progress value
        /// </summary>
        /// <param name="taskName">Name of the task.</param>
        /// <param name="total">The total.</param>
        public void BeginTask(string taskName, int total)
        {
            // Without a progress bar the call is a no-op and Working stays unchanged.
            if (this.progressBar == null)
            {
                return;
            }

            // Working is set before the UI update and is cleared again by EndTask.
            this.Working = true;
            // Invoke blocks the calling worker thread until the UI thread has applied the new
            // range, so progress set later cannot arrive before the reset.
            this.dispatcher.Invoke(
                    (System.Action)(() =>
                    {
                        this.progressBar.Minimum = 0;
                        this.progressBar.Maximum = total;
                        this.progressBar.Value = 0;
                    }),
                                    DispatcherPriority.Normal,
                                    null);
        }

        /// <summary>
        /// Pass the sub task
        /// </summary>
        /// <param name="taskName">Name of the task.</param>
        public void Subtask(string taskName)
        {
            // The label is optional; task names are dropped when it is absent.
            if (this.taskLabel == null)
            {
                return;
            }

            this.dispatcher.Invoke(
            (System.Action)(() =>
            {
                this.taskLabel.Content = taskName;
            }),
                            DispatcherPriority.Normal,
                            null);
        }

        /// <summary>
        /// Indicated the percentage of task completed
        /// </summary>
        /// <param name="unitsWorked">The units worked.</param>
        public void Worked(int unitsWorked)
        {
            // After cancellation further progress is ignored; nothing shown here sets the canceled
            // flag, so it stays false.
            if (this.Canceled)
            {
                return;
            }

            if (this.progressBar == null)
            {
                return;
            }

            this.dispatcher.Invoke(
            (System.Action)(() =>
            {
                // Units add to the current value; the bar clamps at Maximum, so overshooting the
                // total from BeginTask stops at full.
                this.progressBar.Value += unitsWorked;
            }),
                            DispatcherPriority.Normal,
                            null);
        }

        /// <summary>
        /// Clears the progress value
        /// </summary>
        public void EndTask()
        {
            if (this.progressBar == null)
            {
                return;
            }

            this.Working = false;

            this.dispatcher.Invoke(
            (System.Action)(() =>
            {
                // The range from BeginTask is kept; only the value is cleared.
                this.progressBar.Value = 0;
            }),
                            DispatcherPriority.Normal,
                            null);
        }

        /// <summary>
        /// Delegate to BeginTask
        /// </summary>
        /// <param name="taskName">Name of the task.</param>
        /// <param name="total">The total.</param>
        private delegate void BeginTaskDelegate(string taskName, int total);

        /// <summary>
        /// Delegate to EndTask
        /// </summary>
        private delegate void EndTaskDelegate();

        /// <summary>
        /// Delegate to Worked
        /// </summary>
        /// <param name="unitWorked">The unit worked.</param>
        private delegate void WorkedDelegate(int unitWorked);
    }
}
