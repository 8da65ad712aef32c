/*
 * Shows the progress of an ICATask on an optional progress bar manager and an optional label.
 * Initialize subscribes to the task's start, progress and finish events, and Dispose removes those
 * handlers, so Initialize must come first. Each handler does its UI work on the constructing
 * thread, either directly or through the captured context. StartTask sets CurrentTask and the bar
 * range, UpdateTask moves the bar only while CurrentTask is non-empty, and FinishTask clears
 * CurrentTask, which stops further updates.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Threading;
using DevExpress.XtraEditors;
using Omron.Common.DataModel;

namespace Omron.Controls.DataTrace
{
    public class DataTraceProgress
    {
        private readonly IProgressBarManager progressBarManager;
        private readonly Dispatcher dispatcher;
        private readonly SynchronizationContext context;

        private readonly Label lblTaskName;
        private ICATask taskMonitor;

        private delegate void UpdateControlDelegate();

        public DataTraceProgress(IProgressBarManager progressBarManager, Label label)
        {
            this.progressBarManager = progressBarManager;
            this.lblTaskName = label;
            // Captures the creating thread's dispatcher and Windows Forms context, so construct this
            // on the UI thread that owns the controls.
            dispatcher = Dispatcher.CurrentDispatcher;
            context = SynchronizationContext.Current;
        }

        public string CurrentTask { get; set; }

        public void Dispose()
        {
            // Requires a prior Initialize, and it removes handlers only from the monitor stored by
            // the most recent Initialize.
            taskMonitor.TaskProgressChanged -= OnTaskMonitorProgressChanged;
            taskMonitor.TaskStarted -= OnTaskStarted;
            taskMonitor.TaskFinished -= OnTaskFinished;
        }

        public void Initialize(ICATask monitor)
        {
            taskMonitor = monitor;
            taskMonitor.TaskProgressChanged += OnTaskMonitorProgressChanged;
            taskMonitor.TaskStarted += OnTaskStarted;
            taskMonitor.TaskFinished += OnTaskFinished;
        }

        private void OnTaskStarted(object sender, EventArgs e)
        {
            // Task events may arrive on a worker thread; Send blocks it until the UI update has
            // run on the owner thread.
            if (!dispatcher.CheckAccess())
            {
                context.Send(state => StartTask(), null);
                return;
            }

            StartTask();
        }

        private void StartTask()
        {
            // Set before the bar and label, so a progress event handled later by UpdateTask sees a
            // non-empty name.
            CurrentTask = taskMonitor.TaskName;

            if (progressBarManager != null)
            {
                // A negative TotalProgress leaves the previous bar range untouched, but the bar is
                // still reset to its Minimum and animated.
                if (taskMonitor.TotalProgress >= 0)
                {
                    progressBarManager.Minimum = 0;
                    progressBarManager.Maximum = taskMonitor.TotalProgress;
                    progressBarManager.Value = progressBarManager.Minimum;
                }
                progressBarManager.StartAnimation();
            }

            if (lblTaskName != null)
            {
                lblTaskName.Text = taskMonitor.TaskName;
                lblTaskName.Invalidate();
            }

        }

        private void OnTaskFinished(object sender, EventArgs e)
        {
            if (!dispatcher.CheckAccess())
            {
                context.Send(state => FinishTask(), null);
                return;
            }

            FinishTask();
        }

        private void FinishTask()
        {
            // Clearing CurrentTask makes UpdateTask ignore any progress events that arrive after
            // the finish.
            CurrentTask = string.Empty;
            if (lblTaskName != null)
            {
                lblTaskName.Text = string.Empty;
            }
            if (progressBarManager != null)
            {
                progressBarManager.StopAnimation();
                progressBarManager.Value = progressBarManager.Minimum;
            }
        }

        private void OnTaskMonitorProgressChanged(object sender, EventArgs e)
        {
            if (!dispatcher.CheckAccess())
            {
                context.Send(state => UpdateTask(), null);
                return;
            }

            UpdateTask();
        }

        private void UpdateTask()
        {
            // Skips updates outside a started task, and also whenever the task's name was null or
            // empty.
            if (!string.IsNullOrEmpty(CurrentTask) && progressBarManager != null)
            {

                if (taskMonitor.TotalProgress >= 0)
                {
                    progressBarManager.Minimum = 0;
                    progressBarManager.Maximum = taskMonitor.TotalProgress;
                }
                // Clamps the bar at Maximum. With TotalProgress 100, CurrentProgress 120 shows 100
                // and 40 shows 40. With a negative TotalProgress the comparison fails for any
                // non-negative progress, so the bar sits at the previous Maximum.
                progressBarManager.Value = taskMonitor.CurrentProgress < taskMonitor.TotalProgress ? taskMonitor.CurrentProgress : progressBarManager.Maximum;
            }
        }
    }
}
