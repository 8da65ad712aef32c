/*
 * Drives the monitoring step of the automatic tuning wizard: the user starts and stops monitoring
 * runs, and each finished trial adds one column of monitored values to the results grid.
 * Initialize stores the tune manager, builds the grid rows once and subscribes to tune-state,
 * device-property, motor-state and monitoring-set events. Each handler first moves itself onto the
 * UI thread with Invoke, then updates the arrow animation and recomputes which of Start and Stop
 * are enabled and where Next leads. The finishedOk flag, set only by the FEEDBACK_RETRIEVED state,
 * links the state handler to the Next button and to the jump to the data trace page. Close removes
 * the event subscriptions that Initialize added.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using DevExpress.Utils;
using Omron.Common.DataModel;
using Omron.Common.Resources;
using Omron.Controls.AutoTune;
using Omron.Controls.AutoTune.Controls;

namespace Omron.Controls.AutoTune.G5Pages
{
    /// <summary>
    /// Tab Page that presents the user with the tuning result
    /// </summary>
    public partial class TuningMonitoringSimple : AutoTuneStepPage
    {
        /// <summary>
        /// Prefix for parameter role names; a number is appended to it, so 26 becomes
        /// "AUTOTUNESTATUS26".
        /// </summary>
        private const string AUTOTUNESTATUS_Role = "AUTOTUNESTATUS";

        #region Members
        /// <summary>
        /// Holds a string per monitored parameter, seeded with "0" when the rows are built and
        /// cleared before each rebuild.
        /// </summary>
        private readonly Dictionary<ICAParameter, string> currentColumn;
        /// <summary>
        /// Maps a grid row index to the parameter whose value RefreshMonitorings writes into that
        /// row; rows without an entry are skipped.
        /// </summary>
        private readonly Dictionary<int, ICAParameter> parameterRows;
        /// <summary>
        /// Toggled on every blink tick to alternate the Start button's text colour.
        /// </summary>
        bool blinked;
        /// <summary>
        /// Grid row indexes of the min/max interval rows. They stay at -1, which never equals a
        /// real row index, when the pair was not found, so RefreshMonitorings then shows the
        /// parameter's own value.
        /// </summary>
        int indexRowInstructSpeed = -1;
        int indexRowMotorSpeed = -1;
        int indexRowTorque = -1;
        /// <summary>
        /// Each min/max pair feeds one row, which shows the larger absolute value of the two.
        /// </summary>
        private ICAParameter instructSpeedMax;
        private ICAParameter instructSpeedMin;
        /// <summary>
        /// Ensures LoadMonitorings builds the rows only once, even if Initialize runs again.
        /// </summary>
        private bool monitoringsLoaded;
        private ICAMotorManager motorManager;
        private ICAParameter motorSpeedMax;
        private ICAParameter motorSpeedMin;
        private List<ICAParameter> parameterList;
        /// <summary>
        /// Counts animation ticks from 1 to 3 and then wraps back to 0.
        /// </summary>
        int tickCounter;
        private ICAParameter torqueMax;
        private ICAParameter torqueMin;
        /// <summary>
        /// First parameter with role suffix 0. Its current value becomes the name of each new
        /// result column.
        /// </summary>
        private ICAParameter trialNoParameter;
        private ICAAutoTuneManager tuneManager;
        /// <summary>
        /// True only after the FEEDBACK_RETRIEVED state and reset by LOCAL and STARTED. It gates
        /// the Next button and the automatic jump to the data trace page.
        /// </summary>
        private bool finishedOk;
        #endregion

        /// <summary>
        /// Initializes a new instance of the TuningMonitoringSimple class.
        /// </summary>
        public TuningMonitoringSimple()
        {
            // Must run before LoadStrings, because LoadStrings writes to the controls created
            // here.
            this.InitializeComponent();

            // Id is the target used in the back buttons of other pages, and it is compared with
            // ParentContainer.ActivePage to decide whether this page reacts to events.
            Id = "PageName.TuningMonitoringSimple";
            this.parameterRows = new Dictionary<int, ICAParameter>();
            this.currentColumn = new Dictionary<ICAParameter, string>();

            // The strings are loaded here for the empty page and loaded again in Initialize.
            LoadNavigationButtons();
            LoadStrings();
        }

        /// <summary>
        /// Performs closing procedures.
        /// </summary>
        public override void Close()
        {
            base.Close();

            // Undoes the subscriptions made in Initialize. The motor subscription is removed only
            // when a tune manager is present, because that is the only case in which it can have
            // been added.
            if (this.tuneManager != null)
            {
                this.tuneManager.StateChanged -= this.TuneManager_StateChanged;

                if (this.tuneManager.Device != null)
                {
                    this.tuneManager.Device.PropertyChanged -= this.Device_PropertyChanged;
                }

                if (this.motorManager != null)
                {
                    this.motorManager.MotorStateChanged -= this.MotorManager_MotorStateChanged;
                }
            }
        }

        /// <summary>
        /// Initializes this instance of the TuningMonitoringSimple class.
        /// </summary>
        /// <param name="autoTuneManager">
        /// The AutoTuning Manager which provides communication tools to interact with a Drive.
        /// </param>
        public override void Initialize(ICAAutoTuneManager autoTuneManager)
        {
            // The base class is initialized even for a null manager; the rest of the setup needs a
            // manager and is skipped without one.
            base.Initialize(autoTuneManager);

            if (autoTuneManager == null)
            {
                return;
            }

            this.tuneManager = autoTuneManager;

            LoadStrings();
            // LoadMonitorings reads parameters through tuneManager, so it must follow the
            // assignment above.
            LoadMonitorings();

            this.tuneManager.StateChanged += this.TuneManager_StateChanged;

            // Feeds the current state through the handler once, so the buttons and arrows match a
            // run that may already be in progress. The handler acts only while this page is the
            // active one.
            StateChangedEventArgs e = new StateChangedEventArgs
            {
                State = this.tuneManager.State
            };

            this.TuneManager_StateChanged(this.tuneManager, e);

            if (ParentContainer != null)
            {
                // Each change of the model's monitoring set either appends a result column or
                // clears all result columns, depending on the trial count.
                this.ParentContainer.AutomaticTuneModel.MonitoringSetChanged += new EventHandler(this.AutomaticTuneModel_MonitoringSetChanged);
            }

            if (this.tuneManager.Device != null)
            {
                // Applies the current online status before subscribing, so later changes arrive
                // only through Device_PropertyChanged.
                OnOnlineChanged(tuneManager.Device.IsOnline);
                this.tuneManager.Device.PropertyChanged += this.Device_PropertyChanged;
                // The motor manager is cached here so that Close can unsubscribe from the same
                // object.
                this.motorManager = this.tuneManager.Device.MotorManager;

                if (this.motorManager != null)
                {
                    this.motorManager.MotorStateChanged += this.MotorManager_MotorStateChanged;
                }
            }
        }

        #region Events
        /// <summary>
        /// Raised whenever the device online status changes.
        /// </summary>
        /// <param name="online">true if the device is online or false otherwise.</param>
        public override void OnOnlineChanged(bool online)
        {
            // Re-enters this method on the UI thread; the return stops the body from also running
            // on the calling thread.
            if (InvokeRequired)
            {
                this.Invoke(new OnOnlineHasChanged(OnOnlineChanged), new object[] { online });
                return;
            }

            base.OnOnlineChanged(online);

            this.btnStartAutoTune.Enabled = CanStartTune();
            this.btnStopAutoTune.Enabled = CanStopTune();

            // Emergency Stop is disabled by default and enabled only while online under internal
            // motion control.
            btnEmergencyStop.Enabled = false;
            if (ParentContainer != null && !ParentContainer.IsExternalMotionController)
            {
                btnEmergencyStop.Enabled = online;
            }

            // Going offline clears the waiting text and resets the arrows to grey.
            if (!online)
            {
                lblWaitingTrigger.Text = string.Empty;
                StopAnimation();
            }

            // Recomputes the Next target and the Start button blinking for the new online status.
            CanActivateNext();
        }

        /// <summary>
        /// Raised whenever this page is activated.
        /// </summary>
        public override void OnSetActive()
        {
            base.OnSetActive();

            if (this.tuneManager != null && ParentContainer != null)
            {
                // The offline prompt is informational only; the page still activates.
                if (!this.tuneManager.Device.IsOnline)
                {
                    Utilities.ShowDialog(
                        this.tuneManager.Device,
                        Resources.Control_AutoTune_resOnlinePrompt,
                        CAMessageBoxButtons.OK,
                    CAMessageBoxIcon.Information);
                }

                if (!ParentContainer.IsExternalMotionController)
                {
                    btnEmergencyStop.Enabled = this.tuneManager.Device.IsOnline;
                }

                // The search-origin option only feeds MotorStart, which is called only under
                // internal motion control.
                checkEditSearchOrigin.Enabled = !ParentContainer.IsExternalMotionController;

                // Makes the Back button of the finish page return to this page.
                AutoTuneStepPage tuningPage = ParentContainer.GetPage("PageName.FinishSimple");
                if (tuningPage != null)
                {
                    tuningPage.BackButton = new NavButton(Id);
                }
            }

            this.btnStartAutoTune.Enabled = CanStartTune();
            this.btnStopAutoTune.Enabled = CanStopTune();

            CanActivateNext();
        }

        /// <summary>
        /// Loads the strings.
        /// </summary>
        protected override void LoadStrings()
        {
            // The "5: " prefix numbers this step in the caption, and the caption is reused as the
            // page title.
            Caption = "5: " + Resources.Control_AutoTune_resAutoTuneMonitor;
            PageTitle = Caption;
            HelpTitle = Resources.Control_AutoTune_resAutoTuneMonitor;
            HelpContents = Resources.Control_AutoTune_resMonitorResultsHelpContent;
            lblWaitingTrigger.Text = " ";
            // The warning text has the Start button caption substituted into its format
            // placeholder.
            lblStartWarning.Text = string.Format(CultureInfo.CurrentCulture, Resources.Control_AutoTune_resStartCaution, Resources.Control_AutoTune_resStart);

            lblStartWarning.Appearance.Image = ImageResources.warning;
            lblStartWarning.Appearance.ImageAlign = ContentAlignment.MiddleLeft;

            this.btnStartAutoTune.Image = ImageResources.start;
            this.btnStartAutoTune.Text = Resources.Control_AutoTune_resStart;
            // Gives the Start button a rich tooltip with a title line and a description line; the
            // Stop button gets the same treatment below.
            DevExpress.XtraEditors.SimpleButton sbA = btnStartAutoTune;
            DevExpress.Utils.SuperToolTip ttA = new DevExpress.Utils.SuperToolTip();
            ttA.Items.Add(new DevExpress.Utils.ToolTipTitleItem() { Text = Resources.Control_AutoTune_resStart });
            ttA.Items.Add(new DevExpress.Utils.ToolTipItem() { Text = Resources.Control_AutoTune_resStartDescription });
            sbA.SuperTip = ttA;


            this.btnStopAutoTune.Image = ImageResources.stop;
            this.btnStopAutoTune.Text = Resources.Control_AutoTune_resStop;
            DevExpress.XtraEditors.SimpleButton sbS = btnStopAutoTune;
            DevExpress.Utils.SuperToolTip ttS = new DevExpress.Utils.SuperToolTip();
            ttS.Items.Add(new DevExpress.Utils.ToolTipTitleItem() { Text = Resources.Control_AutoTune_resStop });
            ttS.Items.Add(new DevExpress.Utils.ToolTipItem() { Text = Resources.Control_AutoTune_resStopDescription });
            sbS.SuperTip = ttS;


            this.btnEmergencyStop.Text = Resources.Control_AutoTune_resForceStop;
            btnEmergencyStop.Image = ImageResources.emergencyStop;
            checkDataTrace.Text = Resources.Control_AutoTune_resDataTraceResults;
            checkEditSearchOrigin.Text = Resources.Control_AutoTune_resSearchOriginCheck;
        }
        #endregion

        private void AnimationTimer_Tick(object sender, EventArgs e)
        {
            // Lights one arrow per tick. Tick 1 lights arrow1, tick 2 lights arrow2, and tick 3
            // lights arrow3 and resets the counter so the next tick lights arrow1 again. With the
            // 1000 ms interval set in the designer, each arrow stays lit for one second.
            tickCounter++;

            if (tickCounter == 1)
            {
                arrowPanel1.BackgroundImage = ImageResources.HArrowGreen;
                arrowPanel2.BackgroundImage = ImageResources.HArrowGray;
                arrowPanel3.BackgroundImage = ImageResources.HArrowGray;
            }

            if (tickCounter == 2)
            {
                arrowPanel1.BackgroundImage = ImageResources.HArrowGray;
                arrowPanel2.BackgroundImage = ImageResources.HArrowGreen;
                arrowPanel3.BackgroundImage = ImageResources.HArrowGray;
            }

            if (tickCounter == 3)
            {
                arrowPanel1.BackgroundImage = ImageResources.HArrowGray;
                arrowPanel2.BackgroundImage = ImageResources.HArrowGray;
                arrowPanel3.BackgroundImage = ImageResources.HArrowGreen;
                tickCounter = 0;
            }
        }

        /// <summary>
        /// Gets if can start Tune.
        /// </summary>
        /// <returns>Return True if can start.</returns>
        private bool CanStartTune()
        {
            // All flags start false, so a missing tune manager disables Start. Under internal
            // control, a missing motor manager or a null ParentContainer leaves motorInactive
            // false and also disables it.
            bool onlineTune = false;
            bool motorInactive = false;
            bool stateInactive = false;

            if (this.tuneManager != null)
            {
                onlineTune = this.tuneManager.Device.IsOnline;
                stateInactive = this.tuneManager.State != StateType.STARTED;
                if (this.tuneManager.Device.MotorManager != null)
                {
                    if (this.ParentContainer != null && !ParentContainer.IsExternalMotionController)
                    {
                        motorInactive = this.tuneManager.Device.MotorManager.MotorStatus == MotorState.INACTIVE;
                    }
                }
            }

            // External motion control ignores motor status. Otherwise the motor must also be
            // INACTIVE: online, STOPPED and motor READY gives false.
            bool result =
                ParentContainer != null && ParentContainer.IsExternalMotionController
                ? onlineTune && stateInactive
                : onlineTune && stateInactive && motorInactive;

            return result;
        }

        /// <summary>
        /// Gets if can stop Tune.
        /// </summary>
        /// <returns>Return True if can stop.</returns>
        private bool CanStopTune()
        {
            // Mirrors CanStartTune: Stop needs the STARTED state and, under internal control, a
            // motor that is READY or ACTIVE.
            bool onlineTune = false;
            bool motorReady = false;
            bool activeState = false;

            if (this.tuneManager != null)
            {
                onlineTune = this.tuneManager.Device.IsOnline;
                activeState = this.tuneManager.State == StateType.STARTED;
                if (this.tuneManager.Device.MotorManager != null)
                {
                    if (this.ParentContainer != null && !ParentContainer.IsExternalMotionController)
                    {
                        motorReady = this.tuneManager.Device.MotorManager.MotorStatus == MotorState.READY ||
                                     this.tuneManager.Device.MotorManager.MotorStatus == MotorState.ACTIVE;
                    }
                }
            }

            bool result =
                ParentContainer != null && ParentContainer.IsExternalMotionController
                ? onlineTune && activeState
                : onlineTune && motorReady && activeState;

            return result;
        }

        private void AutomaticTuneModel_MonitoringSetChanged(object sender, EventArgs e)
        {
            // Re-enters on the UI thread through the matching private delegate.
            if (this.InvokeRequired)
            {
                this.Invoke(new MonitoringSetChanged(this.AutomaticTuneModel_MonitoringSetChanged), sender, e);
                return;
            }

            if (this.ParentContainer != null)
            {
                // Zero history trials clears every result column but keeps column 0, the hidden
                // Index column. The loop runs backwards so the remaining indexes stay valid; with
                // 4 columns it removes 3, then 2, then 1. Otherwise one column for the latest
                // trial is appended.
                if (this.ParentContainer.AutomaticTuneModel.MonitoringHistoryTrials == 0)
                {
                    if (this.dataGridSelectResults.ColumnCount > 0)
                    {
                        this.dataGridSelectResults.SuspendLayout();
                        for (int columnIndex = this.dataGridSelectResults.ColumnCount - 1; columnIndex >= 1; columnIndex--)
                        {
                            this.dataGridSelectResults.Columns.RemoveAt(columnIndex);
                        }

                        this.dataGridSelectResults.ResumeLayout();
                    }
                }
                else
                {
                    this.RefreshMonitorings();
                }
            }
        }

        private void BlinkTimer_Tick(object sender, EventArgs e)
        {
            // Alternates between red and black on each tick. CanActivateNext keeps this timer
            // running only while the device is online and no run is started.
            this.btnStartAutoTune.ForeColor = this.blinked ? Color.Black : Color.Red;
            this.blinked = !this.blinked;
        }

        private void DisableStartStop()
        {
            // The buttons are enabled again by the state, motor and online handlers, which call
            // CanStartTune and CanStopTune.
            this.btnStopAutoTune.Enabled = false;
            this.btnStartAutoTune.Enabled = false;
        }

        private void BtnEmergencyStop_Click(object sender, EventArgs e)
        {
            // Disables both buttons, switches the servo off, then stops monitoring. Unlike
            // StartAutoTune, this path does not check for external motion control.
            DisableStartStop();
            
            if (this.tuneManager != null)
            {
                if (this.tuneManager.Device.MotorManager != null)
                {
                    this.tuneManager.Device.MotorManager.ServoOff();
                }

                this.tuneManager.StopMonitoring();
            }
        }

        private void CheckDataTrace_CheckedChanged(object sender, EventArgs e)
        {
            // Runs first so the Next target follows the new checkbox value even when no navigation
            // happens below.
            CanActivateNext();

            // Jumps to the data trace page only after a finished run. It chains the back buttons
            // first: data trace goes back to this page, and the finish page goes back to data
            // trace.
            if (checkDataTrace.Checked && finishedOk)
            {
                if (ParentContainer != null)
                {
                    AutoTuneStepPage dataTrace = ParentContainer.GetPage("PageName.DataTrace");
                    if (dataTrace != null)
                    {
                        // Needed to activate back navigation
                        dataTrace.BackButton = new NavButton(Id);
                        AutoTuneStepPage finish = ParentContainer.GetPage("PageName.FinishSimple");
                        if (finish != null)
                        {
                            finish.BackButton = new NavButton("PageName.DataTrace");
                        }

                        ParentContainer.ActivePage = "PageName.DataTrace";
                    }
                }
            }
        }

        private void CreateColumn(string name, string headerText)
        {
            // Starts narrow and unsortable. The grid's designer auto-size mode then widens the
            // column to fit its cells.
            DataGridViewTextBoxColumn colMonitoringResults = new DataGridViewTextBoxColumn
                {
                    HeaderText = headerText,
                    Name = name,
                    SortMode = DataGridViewColumnSortMode.NotSortable,
                    Width = 5
                };

            this.dataGridSelectResults.Columns.Add(colMonitoringResults);
        }

        private void Device_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the IsOnline property is acted on; every other property change is ignored.
            if (e == null)
            {
                return;
            }

            if (e.PropertyName == "IsOnline")
            {
                if (this.tuneManager != null)
                {
                    if (this.tuneManager.Device != null)
                    {
                        OnOnlineChanged(tuneManager.Device.IsOnline);
                    }
                }
            }
        }

        private void LoadMonitorings()
        {
            // Only first time
            if (this.monitoringsLoaded)
            {
                return;
            }

            // Load monitorings roles
            if (this.tuneManager != null && this.tuneManager.Device != null && this.tuneManager.Device.ParameterManager != null)
            {
                // Role suffixes to collect. The order of this array sets the order of the grid
                // rows.
                int[] autotuneStatus = new int[] { 0, 26, 1, 34, 2, 4, 5, 6, 16 };

                this.parameterList = new List<ICAParameter>();
                foreach (int indexStatus in autotuneStatus)
                {
                    // A role can match several parameters or none; all of them are appended in
                    // order.
                    this.parameterList.AddRange(this.tuneManager.Device.ParameterManager.FindParametersByRole(AUTOTUNESTATUS_Role + indexStatus));
                }

                // Load Last values parameters
                tuneManager.Device.Parameters.TryGetValue("TUN08", out instructSpeedMax);
                // TryGetValue leaves a field null when its code is absent. The pair checks below
                // then skip that interval row.
                tuneManager.Device.Parameters.TryGetValue("TUN09", out instructSpeedMin);
                tuneManager.Device.Parameters.TryGetValue("TUN10", out motorSpeedMax);
                tuneManager.Device.Parameters.TryGetValue("TUN11", out motorSpeedMin);
                tuneManager.Device.Parameters.TryGetValue("TUN12", out torqueMax);
                tuneManager.Device.Parameters.TryGetValue("TUN13", out torqueMin);

                // Load trial selected
                List<ICAParameter> specificParameters = (List<ICAParameter>)this.tuneManager.Device.ParameterManager.FindParametersByRole(AUTOTUNESTATUS_Role + "0");
                // If no parameter has role suffix 0, trialNoParameter stays null.
                if (specificParameters.Count > 0)
                {
                    this.trialNoParameter = specificParameters[0];
                }
            }

            // Both maps are emptied before rebuilding, so their Add calls cannot hit a duplicate
            // key.
            this.parameterRows.Clear();
            this.currentColumn.Clear();

            // A DataGridView needs at least one column before rows can be added. This hidden Index
            // column is column 0, which the history-clear loop keeps, and every trial column is
            // appended after it.
            CreateColumn("Index", "Monitor parameter");
            if (this.dataGridSelectResults.Columns.Contains("Index"))
            {
                DataGridViewColumn indexColumn = this.dataGridSelectResults.Columns["Index"];
                if (indexColumn != null)
                {
                    indexColumn.Width = indexColumn.MinimumWidth;
                    indexColumn.Visible = false;
                }
            }

            // Normal monitorings
            if (this.parameterList != null)
            {
                // This counter is the row key shared by the normal rows and the interval rows. The
                // grid starts with no rows and the user cannot add any, so each key equals the
                // grid row index.
                int indexMinSpeed = 0;
                for (; indexMinSpeed < this.parameterList.Count; indexMinSpeed++)
                {
                    // Row header text is the short description plus the unit in brackets, e.g.
                    // "Speed" and "r/min" give "Speed [r/min] ".
                    string monitoringDescription = this.parameterList[indexMinSpeed].ShortDescription + " [" + this.parameterList[indexMinSpeed].Unit + "] ";
                    DataGridViewRow monitoringRow = new DataGridViewRow();
                    monitoringRow.HeaderCell.Value = monitoringDescription;
                    
                    this.dataGridSelectResults.Rows.Add(monitoringRow);
                    this.parameterRows.Add(indexMinSpeed, this.parameterList[indexMinSpeed]);
                    this.currentColumn.Add(this.parameterList[indexMinSpeed], "0");
                }

                // Monitoring by interval
                if (this.instructSpeedMax != null && this.instructSpeedMin != null)
                {
                    // Keeps only the description text before the first '(', so "Speed (min)"
                    // becomes "Speed " followed by the unit. The row is keyed by the min
                    // parameter, but RefreshMonitorings reads both min and max.
                    string monitoringDescription = instructSpeedMin.ShortDescription.Remove(instructSpeedMin.ShortDescription.IndexOf('(')) + " [" + instructSpeedMin.Unit + "] ";
                    DataGridViewRow monitoringRow = new DataGridViewRow();
                    monitoringRow.HeaderCell.Value = monitoringDescription;
                    
                    this.dataGridSelectResults.Rows.Add(monitoringRow);
                    // Remembers this row so RefreshMonitorings can substitute the max-absolute
                    // value here.
                    this.indexRowInstructSpeed = this.dataGridSelectResults.RowCount - 1;
                    this.parameterRows.Add(indexMinSpeed, this.instructSpeedMin);
                    this.currentColumn.Add(this.instructSpeedMin, "0");
                    // Advances the key so the next interval row gets the following row index.
                    indexMinSpeed++;
                }

                if (this.motorSpeedMin != null && this.motorSpeedMax != null)
                {
                    string monitoringDescription = motorSpeedMin.ShortDescription.Remove(motorSpeedMin.ShortDescription.IndexOf('(')) + " [" + motorSpeedMin.Unit + "] ";
                    DataGridViewRow monitoringRow = new DataGridViewRow();
                    monitoringRow.HeaderCell.Value = monitoringDescription;
                    
                    this.dataGridSelectResults.Rows.Add(monitoringRow);
                    this.indexRowMotorSpeed = this.dataGridSelectResults.RowCount - 1;
                    this.parameterRows.Add(indexMinSpeed, this.motorSpeedMin);
                    this.currentColumn.Add(this.motorSpeedMin, "0");
                    indexMinSpeed++;
                }

                // Last interval row, so the counter is not advanced after it.
                if (this.torqueMin != null && this.torqueMax != null)
                {
                    string monitoringDescription = torqueMin.ShortDescription.Remove(torqueMin.ShortDescription.IndexOf('(')) + " [" + torqueMin.Unit + "] ";
                    DataGridViewRow monitoringRow = new DataGridViewRow();
                    monitoringRow.HeaderCell.Value = monitoringDescription;

                    this.dataGridSelectResults.Rows.Add(monitoringRow);
                    this.indexRowTorque = this.dataGridSelectResults.RowCount - 1;
                    this.parameterRows.Add(indexMinSpeed, this.torqueMin);
                    this.currentColumn.Add(this.torqueMin, "0");
                }
            }

            // Set even when the tune manager had no parameter data, so a later call does not
            // rebuild the rows.
            this.monitoringsLoaded = true;
        }

        private void LoadNavigationButtons()
        {
            // Back returns to the behaviour configuration page; Next stays hidden until a run
            // finishes OK.
            BackButton = new NavButton("PageName.BehaviorConfiguration");
            NextButton = null;
        }

        private void MotorManager_MotorStateChanged(object sender, MotorStateChangedEventArgs e)
        {
            // Ignores motor events that arrive before a motor manager has been cached.
            if (this.motorManager == null)
            {
                return;
            }

            if (InvokeRequired)
            {
                this.Invoke(new MotorStateChanged(this.MotorManager_MotorStateChanged), sender, e);
                return;
            }

            // While this page is active, a motor that becomes INACTIVE during a started run ends
            // the monitoring. The buttons are then re-evaluated.
            if (ParentContainer != null && ParentContainer.ActivePage == Id)
            {
                if (this.motorManager.MotorStatus == MotorState.INACTIVE &&
                    this.tuneManager.State == StateType.STARTED)
                {
                    this.tuneManager.StopMonitoring();
                }

                this.btnStartAutoTune.Enabled = this.CanStartTune();
                this.btnStopAutoTune.Enabled = this.CanStopTune();
            }
        }

        private void RefreshMonitorings()
        {
            // A new result has arrived, so the waiting text is cleared.
            this.lblWaitingTrigger.Text = string.Empty;

            // Appends a column named after the current trial number, e.g. trial 3 gives a column
            // named "3". Its header text is empty because column headers are hidden.
            this.CreateColumn(this.trialNoParameter.CurrentValue.ToString(CultureInfo.InvariantCulture), string.Empty);

            ICAParameter parameter;
            foreach (DataGridViewRow row in this.dataGridSelectResults.Rows)
            {
                if (this.parameterRows.TryGetValue(row.Index, out parameter))
                {
                    double currentValue = parameter.CurrentValue;
                    if (row.Index == this.indexRowInstructSpeed)
                    {
                        // Interval rows show the larger magnitude of the pair: max 1200 and min
                        // -1500 give 1500.
                        currentValue = Math.Max(
                            Math.Abs(this.instructSpeedMax.CurrentValue),
                            Math.Abs(this.instructSpeedMin.CurrentValue));
                    }

                    if (row.Index == this.indexRowMotorSpeed)
                    {
                        currentValue = Math.Max(
                            Math.Abs(this.motorSpeedMax.CurrentValue),
                            Math.Abs(this.motorSpeedMin.CurrentValue));
                    }

                    if (row.Index == this.indexRowTorque)
                    {
                        currentValue = Math.Max(
                            Math.Abs(this.torqueMin.CurrentValue),
                            Math.Abs(this.torqueMax.CurrentValue));
                    }

                    // Writes into the last column, which is the one just created above.
                    row.Cells[this.dataGridSelectResults.ColumnCount - 1].Value = currentValue;
                    row.Cells[this.dataGridSelectResults.ColumnCount - 1].ReadOnly = true;

                    // Row 0 is shaded light grey in every trial column.
                    if (row.Index == 0)
                    {
                        row.Cells[this.dataGridSelectResults.ColumnCount - 1].Style.BackColor = Color.LightGray;
                    }
                }
            }

            // Columns that do not fit on screen. With 10 columns and 4 displayed the value is 6,
            // so scrolling to column 6 brings the newest columns into view. The grid throws if
            // this is set to a hidden or frozen column, which is why those cases are excluded.
            int firstColScrollVis = this.dataGridSelectResults.Columns.Count - this.dataGridSelectResults.DisplayedColumnCount(false);
            if (firstColScrollVis > 0 &&
                firstColScrollVis < this.dataGridSelectResults.Columns.Count &&
                this.dataGridSelectResults.Columns[firstColScrollVis].Visible &&
                !this.dataGridSelectResults.Columns[firstColScrollVis].Frozen)
            {
                this.dataGridSelectResults.FirstDisplayedScrollingColumnIndex =
                    firstColScrollVis;
            }
        }

        private void StartAnimation()
        {
            // Resetting the counter makes the first tick light arrow1.
            this.tickCounter = 0;
            this.animationTimer.Enabled = true;
        }

        private void StartAutoTune_Click(object sender, EventArgs e)
        {
            // Resets the blink colour to black before the run starts.
            this.btnStartAutoTune.ForeColor = Color.Black;
            this.lblWaitingTrigger.Text = Resources.Control_AutoTune_resWaitingTrigger;

            DisableStartStop();
            // The motor is started only under internal motion control, with the search-origin
            // choice passed to it.
            if (ParentContainer != null && this.motorManager != null && !ParentContainer.IsExternalMotionController)
            {
                this.motorManager.MotorStart(this.checkEditSearchOrigin.Checked);
            }

            if (this.tuneManager != null)
            {
                // The trials end when the behaviour page's criteria are met (FEEDBACK_RETRIEVED).
                this.tuneManager.StopWithCriteria = true;
                this.tuneManager.StartMonitoring(true);
            }
        }

        private void StopAnimation()
        {
            this.animationTimer.Enabled = false;
            // All arrows are reset to grey after the timer stops.
            this.arrowPanel1.BackgroundImage = ImageResources.HArrowGray;
            this.arrowPanel2.BackgroundImage = ImageResources.HArrowGray;
            this.arrowPanel3.BackgroundImage = ImageResources.HArrowGray;
        }

        private void StopAutoTune_Click(object sender, EventArgs e)
        {
            // Unlike the emergency stop, this uses the cached motor manager to switch the servo
            // off.
            DisableStartStop();
            this.lblWaitingTrigger.Text = string.Empty;

            if (this.motorManager != null)
            {
                this.motorManager.ServoOff();
            }

            if (this.tuneManager != null)
            {
                this.tuneManager.StopMonitoring();
            }
        }

        private void CanActivateNext()
        {
            if (finishedOk)
            {
                // Next leads to the data trace page when its box is checked, otherwise to the
                // finish page. The back buttons are chained the same way as in
                // CheckDataTrace_CheckedChanged.
                NextButton = checkDataTrace.Checked ? new NavButton("PageName.DataTrace") : new NavButton("PageName.FinishSimple");

                if (checkDataTrace.Checked)
                {
                    AutoTuneStepPage dataTrace = ParentContainer.GetPage("PageName.DataTrace");
                    if (dataTrace != null)
                    {
                        // Needed to activate back navigation
                        dataTrace.BackButton = new NavButton(Id);
                        AutoTuneStepPage finish = ParentContainer.GetPage("PageName.FinishSimple");
                        if (finish != null)
                        {
                            finish.BackButton = new NavButton("PageName.DataTrace");
                        }

                    }
                }
            }
            else
            {
                NextButton = null;
            }

            // The Start button blinks while the device is online and no run is started; the timer
            // is off in every other case.
            blinkTimer.Enabled = false;
            if (tuneManager != null)
            {
                blinkTimer.Enabled = tuneManager.Device.IsOnline && tuneManager.State != StateType.STARTED;
            }
        }

        private void TuneManager_StateChanged(object sender, StateChangedEventArgs e)
        {
            if (e == null)
            {
                return;
            }

            if (InvokeRequired)
            {
                this.Invoke(new StateChangedDelegate(this.TuneManager_StateChanged), sender, e);
                return;
            }

            // State changes are ignored while another page is active, so finishedOk is not updated
            // then.
            if (ParentContainer != null && ParentContainer.ActivePage == Id)
            {
                switch (e.State)
                {
                    // LOCAL clears the finished flag and greys the arrows.
                    case StateType.LOCAL:
                        this.finishedOk = false;
                        this.arrowPanel1.BackgroundImage = ImageResources.HArrowGray;
                        this.arrowPanel2.BackgroundImage = ImageResources.HArrowGray;
                        this.arrowPanel3.BackgroundImage = ImageResources.HArrowGray;
                        break;
                    case StateType.STARTED:
                        this.finishedOk = false;
                        this.StartAnimation();
                        break;
                    case StateType.STOPPED:
                        this.lblWaitingTrigger.Text = string.Empty;
                        this.StopAnimation();
                        break;
                    // FEEDBACK_RETRIEVED is the only state that sets finishedOk; CanActivateNext
                    // below then enables Next.
                    case StateType.FEEDBACK_RETRIEVED:
                        this.finishedOk = true;
                        break;
                }

                
                this.btnStartAutoTune.Enabled = CanStartTune();
                this.btnStopAutoTune.Enabled = CanStopTune();

                CanActivateNext();
            }
        }

        /// <summary>
        /// These delegates let each handler pass itself to Invoke and re-run on the UI thread.
        /// </summary>
        private delegate void MonitoringSetChanged(object sender, EventArgs e);
        private delegate void MotorStateChanged(object sender, MotorStateChangedEventArgs e);
        private delegate void OnOnlineHasChanged(bool online);
        private delegate void StateChangedDelegate(object sender, StateChangedEventArgs e);
    }
}
