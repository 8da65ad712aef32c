/*
 * Shows progress reports on a WinForms ProgressBar, with each call moved onto the bar's UI thread
 * through Invoke and a matching private delegate. BeginTask sets the range to 0..total and clears
 * the cancel flag, Worked advances the bar, and EndTask resets it and raises the cancel flag.
 * Worked calls made after EndTask are ignored until the next BeginTask. Every call ends with
 * Application.DoEvents on the calling thread.
 */
using System.Windows.Forms;
using Omron.Common.DataModel;

namespace Omron.Controls
{
    public class StatusProgressMonitor : ICAProgressMonitor
    {
        private readonly ProgressBar progressBar;

        /// <summary>
        /// Set only by EndTask and cleared only by BeginTask, so it reads true between tasks as
        /// well as after an end.
        /// </summary>
        private bool canceled;

        public StatusProgressMonitor(ProgressBar progressBar)
        {
            // With a null bar every method returns at once, so Working is never set and Canceled
            // stays false.
            this.progressBar = progressBar;
        }

        public bool Working { get; private set; }

        public bool Canceled
        {
            get { return this.canceled; }
        }

        public void BeginTask(string taskName, int total)
        {
            if (this.progressBar == null)
            {
                return;
            }

            // Set before marshaling, so the caller sees true even while the Invoke is still
            // pending.
            this.Working = true;

            if (this.progressBar.InvokeRequired)
            {
                this.progressBar.Invoke(new BeginTaskDelegate(this.BeginTask), new object[] { taskName, total });
            }
            else
            {
                this.canceled = false;
                this.progressBar.Minimum = 0;
                // With total 10, three Worked(3) calls leave Value at 9.
                this.progressBar.Maximum = total;
                this.progressBar.Value = 0;
            }
            Application.DoEvents();

            return;
        }

        /// <summary>
        /// Subtask names are ignored and leave the bar unchanged.
        /// </summary>
        public void Subtask(string taskName) { }
        
        public void Worked(int unitsWorked)
        {
            if (this.Canceled)
            {
                return;
            }

            if (this.progressBar == null)
            {
                return;
            }

            if (this.progressBar.InvokeRequired)
            {
                this.progressBar.Invoke(new WorkedDelegate(this.Worked), new object[] { unitsWorked });
            }
            else
            {
                this.progressBar.Increment(unitsWorked);
            }
            Application.DoEvents();

            return;
        }

        public void EndTask()
        {
            if (this.progressBar == null)
            {
                return;
            }

            if (this.progressBar.InvokeRequired)
            {
                this.progressBar.Invoke(new EndTaskDelegate(this.EndTask));
            }
            else
            {
                this.progressBar.Value = 0;
                this.progressBar.Invalidate();
                this.canceled = true;
            }

            // Runs on the calling thread after the marshaled call returns.
            this.Working = false;
            Application.DoEvents();
        }

        private delegate void BeginTaskDelegate(string taskName, int total);

        private delegate void EndTaskDelegate();

        private delegate void WorkedDelegate(int unitWorked);
    }
}
