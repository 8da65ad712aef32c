/*
 * Relays progress reports to an optional parent monitor and mirrors them on the AutoTuneView
 * status bar. BeginTask shows the bar and sets its range, Worked advances it, and EndTask hides it
 * again. Calls made from a worker thread are passed to the UI thread through view.Invoke. The
 * Canceled flag stops further Worked and Subtask reports from reaching the parent.
 */
#region using

using System.Windows.Forms;

using Omron.Controls.AutoTune;
using Omron.Common.DataModel;

#endregion

// ReSharper disable CheckNamespace
namespace Omron.Drives.Views.AutoTune
// ReSharper restore CheckNamespace
{
    internal class ProgressMonitor : ICAProgressMonitor
    {
        private readonly ICAProgressMonitor parent;
        private readonly AutoTuneView view;
        /// <summary>
        /// Set through Canceled and reset to false only when TuneBeginTask opens a visible task.
        /// </summary>
        private bool canceled;

        protected internal ProgressMonitor(ICAProgressMonitor parent, AutoTuneView view)
        {
            this.parent = parent;
            this.view = view;
        }

        #region Implementation of ICAProgressMonitor

        public bool Working { get; private set; }

        public bool Canceled
        {
            get { return canceled; }
            set { canceled = value; }
        }

        private delegate void BeginTaskDelegate(string taskName, int total);

        public void BeginTask(string taskName, int total)
        {
            Working = true;
            if (parent != null) parent.BeginTask(taskName, total);

            // A total of 0 or 1 leaves the bar hidden and the control enabled, so Worked and
            // EndTask skip their bar updates for that task.
            if (total > 1)
                if (view.InvokeRequired)
                    view.Invoke(new BeginTaskDelegate(TuneBeginTask), taskName, total);
                else
                    TuneBeginTask(taskName, total);

            Application.DoEvents();
        }

        public void Subtask(string taskName)
        {
            if (!Canceled && parent != null) parent.Subtask(taskName);
        }

        private delegate void WorkedDelegate(int unitWorked);

        public void Worked(int unitsWorked)
        {
            if (view.InvokeRequired)
            {
                // Re-enters Worked on the UI thread, so the code below only ever runs there.
                view.Invoke(new WorkedDelegate(Worked), unitsWorked);
                return;
            }

            if (Canceled) return;
            if (parent != null) parent.Worked(unitsWorked);

            if (view.statusBar.Visible)
            {
                Application.DoEvents();
                // Adds to the current value, for example 3 plus 2 units gives 5, with the bar's
                // range set to 0..total.
                view.barStatusProgressBar.EditValue = (int) view.barStatusProgressBar.EditValue + unitsWorked;
            }
        }

        private delegate void EndTaskDelegate();

        public void EndTask()
        {
            if (view.InvokeRequired)
            {
                view.Invoke(new EndTaskDelegate(EndTask));
                return;
            }

            if (parent != null) parent.EndTask();

            // The control is only re-enabled here if BeginTask showed the bar.
            if (view.statusBar.Visible)
            {
                view.AutoTuneControl.Enabled = true;
                view.statusBar.Visible = false;
                view.barStatusText.Caption = string.Empty;
            }
            // Working is cleared whether or not the bar was shown.
            Working = false;
            Application.DoEvents();
        }

        #endregion

        private void TuneBeginTask(string taskName, int total)
        {
            canceled = false;
            view.AutoTuneControl.Enabled = false;
            view.statusBar.Visible = true;
            view.barStatusText.Caption = taskName;
            view.repositoryProgressBar.Minimum = 0;
            view.repositoryProgressBar.Maximum = total;
            view.barStatusProgressBar.EditValue = 0;
        }
    }
}
