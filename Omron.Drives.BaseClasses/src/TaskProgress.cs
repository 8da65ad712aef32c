/*
 * Tracks the progress of one named task and reports it through three events, whose sender is the
 * task name string rather than this object. BeginTask with a new name ends any open task before
 * starting the next one. Worked updates the count, and EndTask clears the name and resets the
 * count.
 */
using System;
using Omron.Common.DataModel;

namespace Omron.Drives.BaseClasses
{
    public class TaskProgress : ICATask, ICAProgressMonitor
    {
        private string _taskName;
        private int _currentProgress;
        public bool Canceled { get; private set; }
        public int CurrentProgress { get { return _currentProgress; } private set { _currentProgress = value; } }
        public string TaskName { get { return _taskName; } private set { _taskName = value; } }
        public int TotalProgress { get; private set; }
        #region IProgressMonitor Members
        public event EventHandler TaskFinished;
        public event EventHandler<TaskProgressChangedEventArgs> TaskProgressChanged;
        public event EventHandler TaskStarted;
        public void BeginTask(string taskName, int total)
        {
            // Names are compared ordinally and without regard to case, so calling BeginTask again
            // with the same name in any casing is ignored; it neither resets progress nor raises
            // TaskStarted.
            if (string.Compare(this.TaskName, taskName, StringComparison.OrdinalIgnoreCase) != 0)
            {
                // Closing the open task first means each TaskStarted is preceded by a TaskFinished
                // for any task still running.
                EndTask();
                this.TaskName = taskName;
                this.TotalProgress = total;
                if (this.TaskStarted != null)
                {
                    this.TaskStarted(this.TaskName, EventArgs.Empty);
                }
            }
        }
        public void EndTask()
        {
            if (!String.IsNullOrEmpty(this.TaskName))
            {
                this.TaskName = string.Empty;
                this.CurrentProgress = 0;
                if (this.TaskFinished != null)
                {
                    this.TaskFinished(this.TaskName, EventArgs.Empty);
                }
            }
        }
        public void Subtask(string taskName)
        {
        }
        public void Worked(int unitsWorked)
        {
            // Any value other than 1 replaces the progress as an absolute count; for example,
            // after Worked(5), Worked(1) gives 6 while Worked(2) gives 2.
            if (unitsWorked == 1)
            {
                // Special case: client just wants to add one unit to existing work.
                unitsWorked = CurrentProgress + unitsWorked;
            }
            CurrentProgress = unitsWorked;
            if (TaskProgressChanged != null)
            {
                TaskProgressChanged(this.TaskName, new TaskProgressChangedEventArgs(CurrentProgress));
            }
        }
        #endregion
    }
}
