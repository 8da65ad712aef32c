/*
 * Wraps a WinForms ProgressBar, forwarding its range, value, increments, repaints and Invoke calls
 * to the control, so worker threads can check InvokeRequired and marshal updates onto the
 * control's UI thread.
 */
using System.Windows.Forms;

namespace Omron.Controls.DataTrace
{
	public class ProgressBarManager : IProgressBarManager
	{
		private readonly ProgressBar progressBar;

		public ProgressBarManager(ProgressBar progressBar)
		{
			this.progressBar = progressBar;
		}

		public bool InvokeRequired
		{
			get { return progressBar.InvokeRequired;  }
		}

		public int Maximum
		{
			get { return progressBar.Maximum; }
			set { progressBar.Maximum = value; }
		}

		public int Minimum
		{
			get { return progressBar.Minimum; }
			set { progressBar.Minimum = value; }
		}

		public int Value
		{
			get { return progressBar.Value; }
			// The ProgressBar rejects values outside Minimum..Maximum with an exception.
			set { progressBar.Value = value; }
		}

		/// <summary>
		/// These do nothing here; subclasses may override them.
		/// </summary>
		public virtual void StartAnimation()
		{ }

		public virtual void StopAnimation()
		{ }

		public void Invoke(System.Delegate method)
		{
			progressBar.Invoke(method);
		}

		public void Invoke(System.Delegate method, params object[] args)
		{
			progressBar.Invoke(method, args);
		}

		public void Increment(int unitsWorked)
		{
			// Unlike Value, the control clamps the result into range.
			progressBar.Increment(unitsWorked);
		}

		public void Invalidate()
		{
			progressBar.Invalidate();
		}
	}
}
