/*
 * Mirrors a long-running job's progress on the parameter editor view and forwards each call to an
 * optional parent monitor. BeginTask, Subtask, Worked and EndTask can arrive on a worker thread,
 * and each call that touches controls re-invokes itself on the UI thread through the view. The two
 * calls then split the work: the parent is notified only on the thread that will not be
 * re-invoked, so it hears each call once. Callers are expected to run BeginTask, then
 * Subtask/Worked, then EndTask. Another thread can call Join to wait, up to five seconds, for the
 * closeEvent that EndTask sets.
 */
using System;
using System.Threading;
using System.Reflection;
using System.Windows.Forms;
using System.Diagnostics;
using Omron.Common.Resources;
using Omron.Common.DataModel;
using Omron.Controls.PE4NET;

namespace Omron.Drives.Views.ParameterEditor
{
    /// <summary>
    /// View.cs の中で使用する Delegate の委譲先を定義するクラス
    /// </summary>
    internal class ProgressMonitor : ICAProgressMonitor
    {

        #region constructor & destructor

        /// <summary>
        /// AutoResetEvent を初期化する
        /// </summary>
        private AutoResetEvent closeEvent = new AutoResetEvent(false);

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="view"></param>
        protected internal ProgressMonitor(ICAProgressMonitor parent, ParameterEditorView view)
        {
            // The parent may be null; every forwarding call checks for it before use.
            this.parent = parent;
            this.view = view;
        }

        #endregion

        #region fields

        /// <summary>例外判定時の待機時間（ミリ秒）</summary>
        private const int JoinTimout = 5000;

        /// <summary>パラメータ編集ビュー</summary>
        private ParameterEditorView view;

        /// <summary>親の進捗情報</summary>
		private ICAProgressMonitor parent;

        /// <summary>キャンセルフラグ</summary>
        private bool canceled;

        #endregion

        #region properties

        /// <summary>
        /// 親のモニタ情報
        /// </summary>
        public ICAProgressMonitor ParentMonitor
        {
            get
            {
                return parent;
            }
        }

        /// <summary>
        /// 作業中かどうかのフラグ
        /// </summary>
        public bool Working
        {
            // Set true at the start of BeginTask and false only after EndTask has restored the
            // view.
            get;
            private set;
        }

        /// <summary>
        /// キャンセルフラグ
        /// </summary>
        public bool Canceled
        {
            get
            {
                return canceled;
            }
            set
            {
                // The setter is public, so any caller can cancel, but only the UI-thread path of
                // BeginTask with total > 1 clears the flag again.
                canceled = value;
            }
        }

        #endregion

        #region methods

        /// <summary>
        /// 進捗の開始処理
        /// </summary>
        /// <param name="taskName">タスク名</param>
        /// <param name="total">合計</param>
        public void BeginTask(string taskName, int total)
        {
            Working = true;
            // Clears any leftover signal so that Join waits for this task's EndTask rather than an
            // earlier one.
            closeEvent.Reset();

            // When the call is passed to the UI thread below, the parent is notified there.
            if (this.parent != null && !(total > 1 && this.view.InvokeRequired))
            {
                parent.BeginTask(taskName, total);
            }

            // A task of total 1 or less only notifies the parent and pumps messages; the status
            // bar stays hidden.
            if (total > 1)
            {
                if (this.view.InvokeRequired)
                {
                    // Invoke blocks until the UI thread has run BeginTask again. That second run
                    // sets Working, resets the event and notifies the parent itself.
                    this.view.Invoke(new BeginTaskDelegate(BeginTask), taskName, total);
                }
                else
                {
                    this.canceled = false; //データロード以外で使用しているのでこの位置でキャンセルフラグをリセットでOK
                    // Editing and the toolbar stay disabled until EndTask re-enables them.
                    this.view.m_peControl.Enabled = false;
                    this.view.m_toolBar.Enabled = false;
                    this.view.m_toolStripContainer.BottomToolStripPanelVisible = true;
                    this.view.m_statusBar.Visible = true;
                    this.view.m_statusLabel.Text = taskName;
                    this.view.m_statusCancelButton.Visible = true;
                    this.view.m_statusProgressBar.Minimum = 0;
                    // The bar counts in the caller's units. For example, with total 10, three
                    // Worked(3) calls show 9 of 10.
                    this.view.m_statusProgressBar.Maximum = total;
                    this.view.m_statusProgressBar.Value = 0;
                    this.view.m_statusProgressBar.Visible = true;
                }
            }

            // Lets pending window messages run so the status bar repaints before the job
            // continues.
            Application.DoEvents();
        }

        /// <summary>
        /// サブタスク開始処理
        /// </summary>
        /// <param name="taskName"></param>
        public void Subtask(string taskName)
        {
            // After cancellation, subtask names are no longer passed on.
            if (Canceled)
            {
                return;
            }

            if (this.parent != null)
            {
                parent.Subtask(taskName);
            }
        }

        /// <summary>
        /// 進捗の更新処理
        /// </summary>
        /// <param name="unitsWorked"></param>
        public void Worked(int unitsWorked)
        {
            if (this.Canceled)
            {
                return;
            }

            // Unlike BeginTask, the test here is AdvancedView rather than total, and the same rule
            // applies: the parent is notified only on the call that is not re-invoked.
            if (this.parent != null && !(this.view.AdvancedView && this.view.InvokeRequired))
            {
                this.parent.Worked(unitsWorked);
            }

            if (this.view.AdvancedView)
            {
                if (this.view.InvokeRequired)
                {
                    this.view.Invoke(new WorkedDelegate(Worked), unitsWorked);
                }
                else
                {
                    // ProgressBar.Increment stops at Maximum, so overshooting units cannot throw.
                    this.view.m_statusProgressBar.Increment(unitsWorked);
                }
            }

            Application.DoEvents();
        }

        /// <summary>
        /// 処理の終了処理
        /// </summary>
        public void EndTask()
        {
            // EndTask ignores Canceled, so a cancelled job still restores the view and releases
            // Join.
            if (this.parent != null && !(this.view.AdvancedView && this.view.InvokeRequired))
            {
                this.parent.EndTask();
            }

            // The event is signalled before the UI is restored, so a Join caller can return while
            // the status bar is still shown.
            closeEvent.Set();

            if (this.view.AdvancedView)
            {
                if (this.view.InvokeRequired)
                {
                    this.view.Invoke(new EndTaskDelegate(EndTask));
                }
                else
                {
                    // ステータスバーのパージとバーの非表示、プレビュー表示ボタンの有効化
                    this.view.m_peControl.Enabled = true;
                    this.view.m_toolBar.Enabled = true;
                    // Hiding the bottom panel hides the status bar with it, without clearing each
                    // control's own Visible flag.
                    this.view.m_toolStripContainer.BottomToolStripPanelVisible = false;
                    this.view.m_statusLabel.Text = "";

                    try
                    {
                        //ボタンのフォーカスが残っていると終了時に Exception が出るため、クリアする。
                        MethodInfo methodInfo = typeof(ToolStrip).GetMethod("ClearAllSelections", BindingFlags.NonPublic | BindingFlags.Instance);
                        // Calls a non-public ToolStrip method by reflection. An exception thrown
                        // inside it reaches this code wrapped in a TargetInvocationException; a
                        // framework without the method (Mono) has no selection to clear.
                        if (methodInfo != null) methodInfo.Invoke(this.view.m_toolBar, null);
                    }
                    catch(TargetInvocationException)
                    {
                        // 表示されていない列選択ボタンへのアクセスで発生するため無視する。
                    }
                }
            }

            // Cleared only after the controls are re-enabled.
            this.Working = false;
            Application.DoEvents();
        }

        /// <summary>最大待機時間後に AutoResetEvent を処理する</summary>
        /// <remarks>最大待機時間を経過するとエラートレースを出力して終了</remarks>
        public void Join()
        {
            // WaitOne returns false after the 5000 ms timeout. Join then only writes the warning
            // and returns, so a caller cannot tell a timeout from a finished task.
            if (!closeEvent.WaitOne(JoinTimout))
            {
                // Thread内でMessageBoxを表示すると.NETの制限でアプリケーションが落ちるため、トレース出力とする
                Trace.TraceWarning("Monitor not synchronized.");
            }
        }

        #endregion

        #region 委譲先のメソッド定義

        /// <summary> 開始 委譲先 </summary>
        /// <param name="taskName">タスク名称</param>
        /// <param name="total">値</param>
        private delegate void BeginTaskDelegate(string taskName, int total);

        /// <summary> 終了 委譲先 </summary>
        private delegate void EndTaskDelegate();

        /// <summary> Worked 委譲先 </summary>
        /// <param name="unitWorked">作業量</param>
        private delegate void WorkedDelegate(int unitWorked);

        #endregion
    }
}
