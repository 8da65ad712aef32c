/*
 * Shows a drive's current alarm in a label and its alarm history, trace, life and concurrency
 * records in grids on tab pages, reading everything from the ICADevice and ICAAlarmManager passed
 * to Initialize. Initialize decides once, from the manager's capability flags and the device's
 * trace parameters, which tab pages stay and which extra columns are added, and records those
 * choices in private flags. UpdateData later reads the manager, clears and refills the grids with
 * rows shaped to those columns, and enables the buttons from the manager's clearable flags.
 * Monitoring subscribes to the manager's AlarmChanged event, whose handler may run off the UI
 * thread and is marshalled back through Invoke. Resizing recomputes the layout by hand from parent
 * sizes and margins.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Omron.Common.DataModel;
using Omron.Common.Resources;
using Omron.Drives.BaseClasses;

namespace Omron.Controls.Alarms
{
    /// <summary>
    /// Panel showing a drive's current alarm with history, trace, life and concurrency grids. Call
    /// Initialize once with a device and an alarm manager before any member that calls
    /// CheckIsReady; until then those members throw CAException.
    /// </summary>
    public class AlarmsControl : UserControl
    {
        /// <summary>
        /// Positions follow the order in which InitializeComponent adds the pages: history 0, trace
        /// 1, life 2, concurrency 3. The indices hold only while no page has been removed, which is
        /// why InitializeGrid removes pages from the end first.
        /// </summary>
        private const int TabPageAlarmConcurrencyIndex = 3;
        private const int TabPageAlarmLifeIndex = 2;
        /// <summary>
        /// Role name passed to the device's parameter manager. The units of the parameters it finds
        /// decide whether the trace grid gets a unit column when there is no life info.
        /// </summary>
        private const string AlarmTrace = "ALARMTRACE";

        private readonly int rightMarginHack;

        /// <summary>
        /// -1 matches no real device type; it stays that way until DeviceType is assigned, and it
        /// is what LoadStrings passes for the value caption if that never happens.
        /// </summary>
        private EnDeviceType deviceType = (EnDeviceType) (-1);
        /// <summary>
        /// Initialize sets both references together, and IsReady is true only while both are
        /// non-null. The AlarmManager setter can replace or clear the manager later, which changes
        /// IsReady as well.
        /// </summary>
        private ICAAlarmManager alarmManager;
        private ICADevice device;
        /// <summary>
        /// Guards Initialize against a second run. It is set only after InitializeGrid returns, so
        /// an exception there leaves it false.
        /// </summary>
        private bool initialized;
        /// <summary>
        /// Holds the value assigned to Language. LoadStrings reads its texts from the Resources
        /// class's Culture, not from this field.
        /// </summary>
        private int languageID;

        /// <summary>
        /// Controls and columns built in InitializeComponent. The column fields back the width
        /// properties, while LoadStrings finds the same columns again through their Name strings.
        /// </summary>
        private TabPage traceTabPage;
        private DataGridView traceDataGridView;
        private GroupBox groupBox2;
        private Button clearHistoryButton;
        private TabControl tabControl;
        private TabPage historyTabPage;
        private Button resetAlarmButton;
        private Label currentAlarmLabel;
        private GroupBox groupBox1;
        private DataGridView historyDataGridView;
        private TabPage concurrencyTabPage;
        private DataGridView concurrencyDataGridView;
        private TabPage lifeTabPage;
        private DataGridView lifeInfoDataGridView;
        private DataGridViewTextBoxColumn alarmConcurrencyIndexColumn;
        private DataGridViewTextBoxColumn alarmConcurrencyDescriptionColumn;
        private DataGridViewTextBoxColumn alarmConcurrencyDriveValuecolumn;
        private DataGridViewTextBoxColumn alarmTraceIndexColumn;
        private DataGridViewTextBoxColumn alarmTraceDescriptionColumn;
        private DataGridViewTextBoxColumn alarmTraceDriveValueColumn;
        private DataGridViewTextBoxColumn alarmHistoryIndexColumn;
        private DataGridViewTextBoxColumn alarmHistoryDescriptionColumn;
        private DataGridViewTextBoxColumn alarmHistoryDriveValueColumn;
        private DataGridViewTextBoxColumn alarmLifeInfoIndexColumn;
        private DataGridViewTextBoxColumn alarmLifeInfoDescriptionColumn;
        private DataGridViewTextBoxColumn alarmLifeInfoDriveValueColumn;

        public AlarmsControl()
        {
            // This must run first, because it creates every child control that the next line and
            // all other members use.
            this.InitializeComponent();
            // Records the gap between the label's right edge and its parent's right edge as laid
            // out by the designer. With the designer sizes this is 629 - (10 + 531) = 88.
            this.rightMarginHack = this.currentAlarmLabel.Parent.Width - this.currentAlarmLabel.Right;
        }

        /// <summary>
        /// Pushes a single text colour to the group boxes, the label and both buttons, so they
        /// match the panel.
        /// </summary>
        public override Color ForeColor
        {
            get { return base.ForeColor; }
            set
            {
                base.ForeColor = value;
                this.groupBox1.ForeColor = value;
                this.groupBox2.ForeColor = value;
                this.currentAlarmLabel.ForeColor = value;
                this.clearHistoryButton.ForeColor = value;
                this.resetAlarmButton.ForeColor = value;
                // The grids keep black text whatever colour the panel uses. Their cell background
                // is not taken from this property, so light text could become unreadable.
                this.historyDataGridView.ForeColor = Color.Black;
                this.lifeInfoDataGridView.ForeColor = Color.Black;
                this.traceDataGridView.ForeColor = Color.Black;
            }
        }

        public override Color BackColor
        {
            get { return base.BackColor; }
            set
            {
                // Only the group boxes and the label follow the panel background; buttons and
                // grids keep their own.
                base.BackColor = value;
                this.groupBox1.BackColor = value;
                this.groupBox2.BackColor = value;
                this.currentAlarmLabel.BackColor = value;
            }
        }

        /// <summary>
        /// Initialize has already chosen tabs and columns from the first manager's flags. A manager
        /// assigned later is read with that layout unchanged, so its rows must still fit those
        /// columns.
        /// </summary>
        public ICAAlarmManager AlarmManager
        {
            get { return this.alarmManager; }
            set { this.alarmManager = value; }
        }

        /// <summary>
        /// Only Initialize assigns the device, so this stays false until Initialize has run with a
        /// non-null device, even if a manager was assigned through AlarmManager.
        /// </summary>
        public bool IsReady
        {
            get { return this.alarmManager != null && this.device != null; }
        }

        /// <summary>
        /// Reads the device's live state on every call. UpdateCurrentAlarm and
        /// UpdateAlarmHistoryTraceConcurrencyAndLife both branch on it, and it throws before either
        /// one touches the device when the control is not ready.
        /// </summary>
        public bool Online
        {
            get
            {
                this.CheckIsReady("Alarms component not correctly initialized - Online property failed");
                return this.device.IsOnline;
            }
        }

        /// <summary>
        /// Reports the manager's flag, which StartMonitoringCurrentAlarm and
        /// StopMonitoringCurrentAlarm switch on and off.
        /// </summary>
        public bool IsMonitoringCurrentAlarm
        {
            get
            {
                this.CheckIsReady("Alarms component not correctly initialized - IsMonitoringCurrentAlarm property failed");
                return this.alarmManager.IsMonitoringEnabled;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Language
        {
            get { return this.languageID; }
            set
            {
                this.languageID = value;
                // Headers are reloaded from the resources before the repaint, so the new texts
                // show at once.
                this.LoadStrings();
                this.Refresh();
            }
        }

        /// <summary>
        /// The getter and setter use the Resources class's Culture rather than a field of this
        /// control, so a new value also affects every other reader of those resources.
        /// </summary>
        [RefreshProperties(RefreshProperties.All)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Category("Appearance"), Description("Language of the Component")]
        public System.Globalization.CultureInfo Culture
        {
            get { return Omron.Common.Resources.Resources.Culture; }
            set
            {
                Omron.Common.Resources.Resources.Culture = value;
                this.LoadStrings();
                this.Refresh();
            }
        }

        /// <summary>
        /// Forwards straight to the designer column. DataGridView rejects a width below the
        /// column's MinimumWidth, which is 75 here, with ArgumentOutOfRangeException.
        /// </summary>
        [Description("Alarm Trace Index column width"), Category("Appearance")]
        [RefreshProperties(RefreshProperties.All)]
        public int AlarmTraceIndexColumnWidth
        {
            get { return this.alarmTraceIndexColumn.Width; }
            set { this.alarmTraceIndexColumn.Width = value; }
        }

        /// <summary>
        /// The minimum for this column is 50 pixels. Smaller values throw in the same way as for
        /// the index column.
        /// </summary>
        [Category("Appearance"), Description("Alarm Trace Description column width")]
        [RefreshProperties(RefreshProperties.All)]
        public int AlarmTraceDescriptionColumnWidth
        {
            get { return this.alarmTraceDescriptionColumn.Width; }
            set { this.alarmTraceDescriptionColumn.Width = value; }
        }

        /// <summary>
        /// The designer sets no width here, only a minimum of 100 pixels. The getter returns
        /// DataGridView's default width until a value is assigned.
        /// </summary>
        [Description("Alarm Trace Drive Value column width"), Category("Appearance")]
        [RefreshProperties(RefreshProperties.All)]
        public int AlarmTraceDriveValueColumnWidth
        {
            get { return this.alarmTraceDriveValueColumn.Width; }
            set { this.alarmTraceDriveValueColumn.Width = value; }
        }

        [RefreshProperties(RefreshProperties.All)]
        [Description("Alarm History Index column width"), Category("Appearance")]
        public int AlarmHistoryIndexColumnWidth
        {
            get { return this.alarmHistoryIndexColumn.Width; }
            set { this.alarmHistoryIndexColumn.Width = value; }
        }

        [Description("Alarm History Description column width"), Category("Appearance")]
        [RefreshProperties(RefreshProperties.All)]
        public int AlarmHistoryDescriptionColumnWidth
        {
            get { return this.alarmHistoryDescriptionColumn.Width; }
            set { this.alarmHistoryDescriptionColumn.Width = value; }
        }

        [Category("Appearance"), RefreshProperties(RefreshProperties.All)]
        [Description("Alarm History Drive Value column width")]
        public int AlarmHistoryDriveValueColumnWidth
        {
            get { return this.alarmHistoryDriveValueColumn.Width; }
            set { this.alarmHistoryDriveValueColumn.Width = value; }
        }

        /// <summary>
        /// InitializeGrid sets these private flags from the manager's capabilities. The update
        /// methods read them to decide how many values each row gets, so they must agree with the
        /// columns actually added.
        /// </summary>
        [Browsable(false)]
        private bool ShowConcurrenceInfo { get; set; }

        [Browsable(false)] private bool ShowOccurrenceInfo { get; set; }

        [Browsable(false)] private bool ShowLifeInfo { get; set; }

        [Browsable(false)] private bool ShowAlarmsUnits { get; set; }

        /// <summary>
        /// The value only affects the value-column captions, and only the next time LoadStrings
        /// runs through Language or Culture. Assigning it alone does not relabel the grids.
        /// </summary>
        public EnDeviceType DeviceType
        {
            get { return this.deviceType; }
            set { this.deviceType = value; }
        }

        public void Initialize(ICADevice dev, ICAAlarmManager manager)
        {
            // Initialize adds grid columns and removes tab pages, so a second run would add
            // duplicate columns and remove the wrong pages; it is refused instead.
            if (this.initialized) throw new CAException("Cannot initialize Alarms Control twice");
            // Neither argument is checked for null. A null manager makes InitializeGrid throw
            // before initialized is set, although both fields already hold the given values.
            this.device = dev;
            this.alarmManager = manager;
            this.InitializeGrid();
            this.initialized = true;
        }

        public void UpdateData()
        {
            this.CheckIsReady("Alarms component not correctly initialized - UpdateData method failed");
            // Runs in this order: current alarm label, then grids, then buttons. The grid method
            // has no readiness check of its own and relies on the check above and the one inside
            // Online.
            this.UpdateCurrentAlarm();
            this.UpdateAlarmHistoryTraceConcurrencyAndLife();
            this.UpdateButtonState();
        }

        /// <summary>
        /// Each call attaches the handler again. Two starts without a stop make every change run
        /// UpdateCurrentAlarm twice, and one stop removes only one of the two.
        /// </summary>
        public void StartMonitoringCurrentAlarm()
        {
            this.CheckIsReady("Alarms component not correctly initialized - StartMonitoringCurrentAlarm method failed");
            // The handler is attached before monitoring is switched on, so a change raised as
            // monitoring starts is not missed.
            this.alarmManager.AlarmChanged += this.AlarmChanged;
            this.alarmManager.IsMonitoringEnabled = true;
        }

        public void StopMonitoringCurrentAlarm()
        {
            this.CheckIsReady("Alarms component not correctly initialized - StopMonitoringCurrentAlarm method failed");
            // The handler is detached so this control no longer receives updates after monitoring
            // stops.
            this.alarmManager.AlarmChanged -= this.AlarmChanged;
            this.alarmManager.IsMonitoringEnabled = false;
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            Color cc = BackColor;
        }

        /// <summary>
        /// Runs once from Initialize, while the designer layout still has four pages and three
        /// columns per grid. It removes pages the manager cannot fill and appends the extra columns
        /// whose cell counts the update methods later depend on.
        /// </summary>
        private void InitializeGrid()
        {
            this.ShowConcurrenceInfo = this.alarmManager.HasConcurrencyInfo;
            // Life info and units start false. Only the branches below that add the matching
            // column set them to true.
            this.ShowLifeInfo = false;
            this.ShowAlarmsUnits = false;
            this.ShowOccurrenceInfo = this.alarmManager.HasOccurrenceInfo;

            // The concurrency page (index 3) must be removed before the life page (index 2).
            // Removing the life page first would leave only three pages, so index 3 would be out
            // of range.
            if (!this.alarmManager.HasConcurrencyInfo) this.tabControl.TabPages.Remove(this.tabControl.TabPages[TabPageAlarmConcurrencyIndex]);

            // Occurrence info adds a fourth history column. From then on, each history row carries
            // occurrence and unit in that cell.
            if (this.alarmManager.HasOccurrenceInfo)
            {
                DataGridViewTextBoxColumn historyOccurrence = new DataGridViewTextBoxColumn();
                historyOccurrence.Name = "alarmHistoryOccurrenceColumn";
                historyOccurrence.HeaderText = Omron.Common.Resources.Resources.Alarm_Occurrence_Text;
                historyOccurrence.MinimumWidth = 100;
                this.historyDataGridView.Columns.Add(historyOccurrence);

            }

            // With life info, both the trace and life grids get a unit column, and the trace page
            // and clear button take different resource texts than in the branch without life info.
            if (this.alarmManager.HasLifeInfo)
            {
                DataGridViewTextBoxColumn tracesColumn = new DataGridViewTextBoxColumn();
                tracesColumn.Name = "alarmTraceUnitsColumn";
                tracesColumn.HeaderText = Omron.Common.Resources.Resources.Alarm_Unit_Text;
                tracesColumn.MinimumWidth = 100;
                this.traceDataGridView.Columns.Add(tracesColumn);

                DataGridViewTextBoxColumn lifeColumn = new DataGridViewTextBoxColumn();
                lifeColumn.Name = "alarmLifeInfoUnitsColumn";
                lifeColumn.HeaderText = Omron.Common.Resources.Resources.Alarm_Unit_Text;
                lifeColumn.MinimumWidth = 100;
                this.lifeInfoDataGridView.Columns.Add(lifeColumn);

                this.clearHistoryButton.Text = Omron.Common.Resources.Resources.Alarm_ClearHistory_Text;
                this.traceTabPage.Text = Omron.Common.Resources.Resources.Alarm_AlarmIncidental_Text;
                this.ShowLifeInfo = true;
            }
            else
            {
                // Index 2 still points at the life page here, because the only earlier removal was
                // the page at index 3, which sits after it.
                this.tabControl.TabPages.Remove(this.tabControl.TabPages[TabPageAlarmLifeIndex]);
                this.clearHistoryButton.Text = Omron.Common.Resources.Resources.Alarm_ClearHistoryTrace_Text;
                this.traceTabPage.Text = Omron.Common.Resources.Resources.Alarm_AlarmTrace_Text;
                // Without life info, the trace grid gets a unit column only if some ALARMTRACE
                // parameter has a unit. For example, one parameter with unit "A" among several
                // without a unit gives four trace columns.
                if (this.ShowAlarmTraceWithUnits())
                {
                    DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
                    column.Name = "alarmTraceUnitsColumn";
                    column.HeaderText = Omron.Common.Resources.Resources.Alarm_Unit_Text;
                    column.MinimumWidth = 100;
                    this.traceDataGridView.Columns.Add(column);
                    this.ShowAlarmsUnits = true;
                }
            }

            // Column dragging is enabled in all four grids, including grids whose pages were
            // removed above, since those grids still exist.
            this.historyDataGridView.AllowUserToResizeColumns = true;
            this.traceDataGridView.AllowUserToResizeColumns = true;
            this.concurrencyDataGridView.AllowUserToResizeColumns = true;
            this.lifeInfoDataGridView.AllowUserToResizeColumns = true;
        }
        /// <summary>
        /// Returns true when at least one parameter with the ALARMTRACE role has a non-empty unit.
        /// It returns false when no parameter has that role or when none of them has a unit.
        /// </summary>
        private bool ShowAlarmTraceWithUnits()
        {
            // The query goes through the device stored by Initialize, so this must run after both
            // fields are set.
            ICollection<ICAParameter> alarmTrace = this.device.ParameterManager.FindParametersByRole(AlarmTrace);
            if (alarmTrace.Count == 0)
            {
                return false;
            }

            foreach (ICAParameter parameter in alarmTrace)
            {
                if (!string.IsNullOrEmpty(parameter.Unit))
                {
                    return true;
                }
            }
            return false;
        }



        private void ResetAlarmButtonClick(object sender, EventArgs e)
        {
            this.CheckIsReady("Alarms component not correctly initialized - m_resetAlarmButton_Click method failed");
            // Clearing is attempted only when the manager allows it. The display is refreshed
            // either way, so the button state follows the manager.
            if (this.alarmManager.IsAlarmClearable) this.alarmManager.ClearAlarm();
            this.UpdateData();
        }

        private void UpdateCurrentAlarm()
        {
            // When called off the UI thread (for example from AlarmChanged), the call is re-run on
            // the control's thread through Invoke. Invoke blocks the caller until the update
            // finishes.
            if (InvokeRequired)
            {
                this.Invoke(new ThreadStart(delegate { this.UpdateCurrentAlarm();}));
                return;
            }
            this.CheckIsReady("Alarms component not correctly initialized - UpdateCurrentAlarm method failed");
            
            // Online throws CAException if the control is not ready, so the readiness check above
            // must stay before it.
            if (this.Online)
            {
                // Stays null when the read throws. The caption check below treats that the same as
                // having no alarm.
                ICAAlarm current = null;
                try
                {
                    // A failed read is swallowed so that one bad poll does not break monitoring.
                    // The error is logged only while the device still reports online, so a
                    // disconnect during the read is not reported as an error.
                    current = this.alarmManager.CurrentAlarm;
                }
                catch (Exception)
                {
                    if (device.IsOnline) Trace.TraceError("Cannot update the alarm state");
                }

                // A null alarm leaves the previous caption on screen. The text is assigned only
                // when it differs, which avoids repainting on every change notification.
                if (current != null && current.Caption != this.currentAlarmLabel.Text) this.currentAlarmLabel.Text = current.Caption;
            }
            else
            {
                // Offline always blanks the label, unlike a null alarm while online, which keeps
                // the old text.
                this.currentAlarmLabel.Text = string.Empty;
            }
        }

        /// <summary>
        /// Called only from UpdateData. Each grid is cleared before it is refilled, so rows never
        /// pile up across updates. The cell counts depend on the flags that InitializeGrid set.
        /// </summary>
        private void UpdateAlarmHistoryTraceConcurrencyAndLife()
        {
            // While offline, none of the grids are cleared, so they keep the last rows that were
            // read.
            if (this.Online)
            {
                // The manager reloads history and trace from the device here, before the
                // collections below are enumerated.
                this.alarmManager.UpdateAlarmHistoryTrace();
                this.historyDataGridView.Rows.Clear();
                // With no columns, DataGridView.Rows.Add would throw, so the filling is skipped.
                if (this.historyDataGridView.ColumnCount > 0)
                {
                    foreach (ICAAlarm alarm in this.alarmManager.AlarmHistory)
                    {
                        // The number of cells must match the grid's columns. The fourth history
                        // column exists only when the manager has occurrence info. Occurrence and
                        // unit share one cell, e.g. 12 and "h" give "12 h".
                        if (this.ShowOccurrenceInfo)
                        {
                            this.historyDataGridView.Rows.Add(alarm.Index, alarm.Description, alarm.Caption,
                                alarm.Occurrence + " " + alarm.Unit);
                        }
                        else
                        {
                            this.historyDataGridView.Rows.Add(alarm.Index, alarm.Description, alarm.Caption);
                        }
                    }
                }

                // Trace rows come from the manager's AlarmTrace collection, which the call above
                // has just refreshed.
                this.traceDataGridView.Rows.Clear();
                if (this.traceDataGridView.ColumnCount > 0)
                {
                    foreach (ICAAlarm alarm in this.alarmManager.AlarmTrace)
                    {
                        // The trace grid has a fourth unit column whenever InitializeGrid added
                        // one, which happens in the life-info branch or when a trace parameter has
                        // a unit. Rows must then carry four values.
                        if (this.ShowAlarmsUnits || this.ShowLifeInfo)
                        {
                            this.traceDataGridView.Rows.Add(alarm.Index, alarm.Description, alarm.Caption, alarm.Unit);
                        }
                        else
                        {
                            this.traceDataGridView.Rows.Add(alarm.Index, alarm.Description, alarm.Caption);
                        }
                    }
                }

                // Without concurrency info the concurrency grid is neither cleared nor refilled,
                // and InitializeGrid has already removed its page.
                if (this.ShowConcurrenceInfo)
                {
                    this.concurrencyDataGridView.Rows.Clear();
                    if (this.concurrencyDataGridView.ColumnCount > 0)
                    {
                        foreach (ICAAlarm alarm in this.alarmManager.AlarmConcurrency)
                        {
                            this.concurrencyDataGridView.Rows.Add(alarm.Index, alarm.Description, alarm.Caption);
                        }
                    }
                }

                // Unlike the concurrency grid, the life grid is refreshed whether or not the
                // manager has life info.
                this.lifeInfoDataGridView.Rows.Clear();
                if (this.lifeInfoDataGridView.ColumnCount > 0)
                {
                    foreach (ICAAlarm alarm in this.alarmManager.AlarmLifeInfo)
                    {
                        // The life grid has four columns only when the manager has life info.
                        // Otherwise the life tab has already been removed from view, but the grid
                        // is still filled.
                        this.lifeInfoDataGridView.Rows.Add(alarm.Index, alarm.Description,
                            alarm.Caption, alarm.Unit);
                    }
                }
            }
        }

        private void UpdateButtonState()
        {
            this.CheckIsReady("Alarms component not correctly initialized - UpdatButtonState method failed");
            this.resetAlarmButton.Enabled = this.alarmManager.IsAlarmClearable;
            // The reset button is enabled only when the manager reports the alarm as clearable.
            // The clear-history button is enabled when history or trace can be cleared.
            this.clearHistoryButton.Enabled = this.alarmManager.IsHistoryClearable || this.alarmManager.IsTraceClearable;
        }

        private void ClearHistoryButtonClick(object sender, EventArgs e)
        {
            this.CheckIsReady("Alarms component not correctly initialized - Clear History button click method failed");
            // History and trace are cleared independently. One button serves both, and it is
            // enabled when either one can be cleared.
            if (this.alarmManager.IsHistoryClearable) this.alarmManager.ClearAlarmHistory();
            if (this.alarmManager.IsTraceClearable) this.alarmManager.ClearAlarmTrace();
            this.UpdateData();
        }

        /// <summary>
        /// Called from the Language and Culture setters. It sets group, page and header texts for
        /// the current culture. The trace page text, the clear-history button text and the headers
        /// of columns added by InitializeGrid are not set here, so they keep the texts chosen at
        /// Initialize.
        /// </summary>
        private void LoadStrings()
        {
            this.groupBox1.Text = Omron.Common.Resources.Resources.Alarm_CurrentAlarmInformation_Text;
            this.groupBox2.Text = Omron.Common.Resources.Resources.Alarm_AlarmHistoryTrace_Text;
            this.resetAlarmButton.Text = Omron.Common.Resources.Resources.Alarm_Clear_Text;
            this.historyTabPage.Text = Omron.Common.Resources.Resources.Alarm_AlarmHistory_Text;
            this.lifeTabPage.Text = Omron.Common.Resources.Resources.Alarm_AlarmLife_Text;
            this.concurrencyTabPage.Text = Omron.Common.Resources.Resources.Alarm_AlarmConcurrence_Text;

            // One caption, derived from the device type, heads the value column of all four grids.
            // With the initial -1 this is whatever GridHelper returns for that value.
            string valueCaption = GridHelper.GetDriveValueCaption(this.deviceType);

            // Columns are looked up by their Name values as set in InitializeComponent. Renaming a
            // column there without changing it here makes the lookup return null.
            this.historyDataGridView.Columns["AlarmHistoryIndexColumn"].HeaderText = Omron.Common.Resources.Resources.Alarm_Index_Text;
            this.historyDataGridView.Columns["AlarmHistoryDescriptionColumn"].HeaderText = Omron.Common.Resources.Resources.Alarm_Description_Text;
            this.historyDataGridView.Columns["AlarmHistoryDriveValueColumn"].HeaderText = valueCaption;

            this.traceDataGridView.Columns["AlarmTraceIndexColumn"].HeaderText = Omron.Common.Resources.Resources.Alarm_Index_Text;
            this.traceDataGridView.Columns["AlarmTraceDescriptionColumn"].HeaderText = Omron.Common.Resources.Resources.Alarm_Description_Text;
            this.traceDataGridView.Columns["AlarmTraceDriveValueColumn"].HeaderText = valueCaption;

            this.concurrencyDataGridView.Columns["alarmConcurrencyIndexColumn"].HeaderText = Omron.Common.Resources.Resources.Alarm_Index_Text;
            this.concurrencyDataGridView.Columns["alarmConcurrencyDescriptionColumn"].HeaderText = Omron.Common.Resources.Resources.Alarm_Description_Text;
            this.concurrencyDataGridView.Columns["alarmConcurrencyDriveValuecolumn"].HeaderText = valueCaption;
            // Only the three designer columns are guaranteed, so the extra column is touched only
            // when the grid has more than three.
            if (this.concurrencyDataGridView.Columns.Count > 3)
            {
                this.concurrencyDataGridView.Columns["alarmHistoryOccurrenceColumn"].HeaderText = Omron.Common.Resources.Resources.Alarm_AlarmConcurrence_Text;
            }

            this.lifeInfoDataGridView.Columns["AlarmLifeInfoIndexColumn"].HeaderText = Omron.Common.Resources.Resources.Alarm_Index_Text;
            this.lifeInfoDataGridView.Columns["AlarmLifeInfoDescriptionColumn"].HeaderText = Omron.Common.Resources.Resources.Alarm_Description_Text;
            this.lifeInfoDataGridView.Columns["AlarmLifeInfoDriveValueColumn"].HeaderText = valueCaption;
        }

        /// <summary>
        /// Every member that touches the device or manager comes through here. The message names
        /// the failing member, so the CAException shows which call came before Initialize.
        /// </summary>
        private void CheckIsReady(string failureMessage)
        {
            if (!this.IsReady) throw new CAException(failureMessage);
        }

        /// <summary>
        /// Raised by the manager, possibly on another thread. Only the label is updated; the grids
        /// and buttons wait for the next UpdateData.
        /// </summary>
        private void AlarmChanged(object sender, EventArgs e)
        {
            this.UpdateCurrentAlarm();
        }

        private void AlarmsControlResized(object sender, EventArgs e)
        {
            // Resize can also be raised through code off the UI thread, so the layout is always
            // done on the control's own thread.
            if (InvokeRequired)
            {
                this.Invoke(new ThreadStart(delegate { this.AlarmsControlResized(sender, e);}));
                return;
            }

            // The tab control fills the parent's width less its own side margins, e.g. 629 - (3 +
            // 3) = 623. Its height leaves room for the clear button and its vertical margins, and
            // 15 more pixels are taken off below.
            int tabControlWidth = this.tabControl.Parent.Width - (this.tabControl.Margin.Left + this.tabControl.Margin.Right);
            int tabControlHeight = this.tabControl.Parent.Height
                - (this.clearHistoryButton.Margin.Top + this.clearHistoryButton.Margin.Bottom + this.clearHistoryButton.Height);

            // The X position adds the parent's own Location.X. With groupBox2 at X 0 and a 3-pixel
            // margin, the tab control lands at 3.
            this.tabControl.Location = new Point(this.tabControl.Parent.Location.X + this.tabControl.Margin.Left, this.tabControl.Top);
            // With the designer sizes, groupBox2's height 370 minus the button's 23 and its
            // margins 3 + 3 gives 341, and 341 - 15 = 326 for the tab control.
            this.tabControl.Height = tabControlHeight - 15;
            this.tabControl.Width = tabControlWidth;
            // The label takes the parent's width minus the reset button's width, its margins and
            // 15 pixels, e.g. 629 - (75 + 3 + 3 + 15) = 533 with 3-pixel margins.
            this.currentAlarmLabel.Width = this.currentAlarmLabel.Parent.Width
                                           - (this.resetAlarmButton.Width + this.resetAlarmButton.Margin.Left + this.resetAlarmButton.Margin.Right
                                              + 15);
            // The X position is the parent's X plus the label's right margin. With groupBox1 at X
            // 0 and a 3-pixel margin, the label sits at 3.
            this.currentAlarmLabel.Location = new Point(this.currentAlarmLabel.Parent.Location.X + this.currentAlarmLabel.Margin.Right,
                this.currentAlarmLabel.Top);

        }

        /// <summary>
        /// Builds the fixed layout. Four tab pages are added as history, trace, life, concurrency,
        /// the order the index constants assume. Each grid gets three read-only columns whose Name
        /// values LoadStrings looks up. Both button Click handlers and the Resize handler are wired
        /// here. SuspendLayout and BeginInit are paired with ResumeLayout and EndInit at the end,
        /// so every setting is applied before layout runs.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle lifeRowHeaderStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle concurrencyRowHeaderStyle = new DataGridViewCellStyle();
            this.traceTabPage = new TabPage();
            this.traceDataGridView = new DataGridView();
            this.alarmTraceIndexColumn = new DataGridViewTextBoxColumn();
            this.alarmTraceDescriptionColumn = new DataGridViewTextBoxColumn();
            this.alarmTraceDriveValueColumn = new DataGridViewTextBoxColumn();
            this.groupBox2 = new GroupBox();
            this.clearHistoryButton = new Button();
            this.tabControl = new TabControl();
            this.historyTabPage = new TabPage();
            this.historyDataGridView = new DataGridView();
            this.alarmHistoryIndexColumn = new DataGridViewTextBoxColumn();
            this.alarmHistoryDescriptionColumn = new DataGridViewTextBoxColumn();
            this.alarmHistoryDriveValueColumn = new DataGridViewTextBoxColumn();
            this.lifeTabPage = new TabPage();
            this.lifeInfoDataGridView = new DataGridView();
            this.alarmLifeInfoIndexColumn = new DataGridViewTextBoxColumn();
            this.alarmLifeInfoDescriptionColumn = new DataGridViewTextBoxColumn();
            this.alarmLifeInfoDriveValueColumn = new DataGridViewTextBoxColumn();
            this.concurrencyTabPage = new TabPage();
            this.concurrencyDataGridView = new DataGridView();
            this.alarmConcurrencyIndexColumn = new DataGridViewTextBoxColumn();
            this.alarmConcurrencyDescriptionColumn = new DataGridViewTextBoxColumn();
            this.alarmConcurrencyDriveValuecolumn = new DataGridViewTextBoxColumn();
            this.resetAlarmButton = new Button();
            this.currentAlarmLabel = new Label();
            this.groupBox1 = new GroupBox();
            this.traceTabPage.SuspendLayout();
            ((ISupportInitialize)this.traceDataGridView).BeginInit();
            this.groupBox2.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.historyTabPage.SuspendLayout();
            ((ISupportInitialize)this.historyDataGridView).BeginInit();
            this.lifeTabPage.SuspendLayout();
            ((ISupportInitialize)this.lifeInfoDataGridView).BeginInit();
            this.concurrencyTabPage.SuspendLayout();
            ((ISupportInitialize)this.concurrencyDataGridView).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();

            this.traceTabPage.Controls.Add(this.traceDataGridView);
            this.traceTabPage.Location = new Point(4, 22);
            this.traceTabPage.Name = "traceTabPage";
            this.traceTabPage.Padding = new Padding(3);
            this.traceTabPage.Size = new Size(615, 298);
            this.traceTabPage.TabIndex = 1;
            this.traceTabPage.Text = "Alarm Trace";
            this.traceTabPage.UseVisualStyleBackColor = true;

            this.traceDataGridView.AllowUserToAddRows = false;
            this.traceDataGridView.AllowUserToDeleteRows = false;
            this.traceDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.traceDataGridView.Columns.AddRange(new DataGridViewColumn[]
            {
                this.alarmTraceIndexColumn,
                this.alarmTraceDescriptionColumn,
                this.alarmTraceDriveValueColumn
            });
            this.traceDataGridView.Dock = DockStyle.Fill;
            this.traceDataGridView.Location = new Point(3, 3);
            this.traceDataGridView.Name = "traceDataGridView";
            this.traceDataGridView.ReadOnly = true;
            this.traceDataGridView.Size = new Size(609, 292);
            this.traceDataGridView.TabIndex = 1;

            this.alarmTraceIndexColumn.HeaderText = "Index";
            this.alarmTraceIndexColumn.MinimumWidth = 75;
            this.alarmTraceIndexColumn.Name = "AlarmTraceIndexColumn";
            this.alarmTraceIndexColumn.ReadOnly = true;
            this.alarmTraceIndexColumn.Resizable = DataGridViewTriState.True;
            this.alarmTraceIndexColumn.Width = 75;

            this.alarmTraceDescriptionColumn.HeaderText = "Description";
            this.alarmTraceDescriptionColumn.MinimumWidth = 50;
            this.alarmTraceDescriptionColumn.Name = "AlarmTraceDescriptionColumn";
            this.alarmTraceDescriptionColumn.ReadOnly = true;
            this.alarmTraceDescriptionColumn.Width = 300;

            this.alarmTraceDriveValueColumn.HeaderText = "Drive Value";
            this.alarmTraceDriveValueColumn.MinimumWidth = 100;
            this.alarmTraceDriveValueColumn.Name = "AlarmTraceDriveValueColumn";
            this.alarmTraceDriveValueColumn.ReadOnly = true;

            this.groupBox2.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.groupBox2.Controls.Add(this.clearHistoryButton);
            this.groupBox2.Controls.Add(this.tabControl);
            this.groupBox2.Dock = DockStyle.Fill;
            this.groupBox2.Location = new Point(0, 110);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(629, 370);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "<Alarm History/Trace>";

            this.clearHistoryButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.clearHistoryButton.Location = new Point(432, 14);
            this.clearHistoryButton.Name = "clearHistoryButton";
            this.clearHistoryButton.Size = new Size(194, 23);
            this.clearHistoryButton.TabIndex = 1;
            this.clearHistoryButton.Text = "<Clear History/Trace>";
            this.clearHistoryButton.UseVisualStyleBackColor = true;
            this.clearHistoryButton.Click += this.ClearHistoryButtonClick;

            this.tabControl.Controls.Add(this.historyTabPage);
            this.tabControl.Controls.Add(this.traceTabPage);
            this.tabControl.Controls.Add(this.lifeTabPage);
            this.tabControl.Controls.Add(this.concurrencyTabPage);
            this.tabControl.Location = new Point(3, 40);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new Size(623, 324);
            this.tabControl.TabIndex = 0;

            this.historyTabPage.Controls.Add(this.historyDataGridView);
            this.historyTabPage.Location = new Point(4, 22);
            this.historyTabPage.Name = "historyTabPage";
            this.historyTabPage.Padding = new Padding(3);
            this.historyTabPage.Size = new Size(615, 298);
            this.historyTabPage.TabIndex = 0;
            this.historyTabPage.Text = "Alarm History";
            this.historyTabPage.UseVisualStyleBackColor = true;

            this.historyDataGridView.AllowUserToAddRows = false;
            this.historyDataGridView.AllowUserToDeleteRows = false;
            this.historyDataGridView.Columns.AddRange(new DataGridViewColumn[]
            {
                this.alarmHistoryIndexColumn,
                this.alarmHistoryDescriptionColumn,
                this.alarmHistoryDriveValueColumn
            });
            this.historyDataGridView.Dock = DockStyle.Fill;
            this.historyDataGridView.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.historyDataGridView.Location = new Point(3, 3);
            this.historyDataGridView.Name = "historyDataGridView";
            this.historyDataGridView.ReadOnly = true;
            this.historyDataGridView.Size = new Size(609, 292);
            this.historyDataGridView.TabIndex = 0;

            this.alarmHistoryIndexColumn.HeaderText = "Index";
            this.alarmHistoryIndexColumn.MinimumWidth = 75;
            this.alarmHistoryIndexColumn.Name = "AlarmHistoryIndexColumn";
            this.alarmHistoryIndexColumn.ReadOnly = true;
            this.alarmHistoryIndexColumn.Width = 75;

            this.alarmHistoryDescriptionColumn.HeaderText = "Description";
            this.alarmHistoryDescriptionColumn.MinimumWidth = 50;
            this.alarmHistoryDescriptionColumn.Name = "AlarmHistoryDescriptionColumn";
            this.alarmHistoryDescriptionColumn.ReadOnly = true;
            this.alarmHistoryDescriptionColumn.Width = 300;

            this.alarmHistoryDriveValueColumn.HeaderText = "Drive Value";
            this.alarmHistoryDriveValueColumn.MinimumWidth = 100;
            this.alarmHistoryDriveValueColumn.Name = "AlarmHistoryDriveValueColumn";
            this.alarmHistoryDriveValueColumn.ReadOnly = true;

            this.lifeTabPage.Controls.Add(this.lifeInfoDataGridView);
            this.lifeTabPage.Location = new Point(4, 22);
            this.lifeTabPage.Name = "lifeTabPage";
            this.lifeTabPage.Padding = new Padding(3);
            this.lifeTabPage.Size = new Size(615, 298);
            this.lifeTabPage.TabIndex = 3;
            this.lifeTabPage.Text = "Alarm Life Information";
            this.lifeTabPage.UseVisualStyleBackColor = true;

            this.lifeInfoDataGridView.AllowUserToAddRows = false;
            this.lifeInfoDataGridView.AllowUserToDeleteRows = false;
            this.lifeInfoDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.lifeInfoDataGridView.Columns.AddRange(new DataGridViewColumn[]
            {
                this.alarmLifeInfoIndexColumn,
                this.alarmLifeInfoDescriptionColumn,
                this.alarmLifeInfoDriveValueColumn
            });
            this.lifeInfoDataGridView.Dock = DockStyle.Fill;
            this.lifeInfoDataGridView.Location = new Point(3, 3);
            this.lifeInfoDataGridView.Name = "lifeInfoDataGridView";
            this.lifeInfoDataGridView.ReadOnly = true;
            lifeRowHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            lifeRowHeaderStyle.BackColor = SystemColors.Control;
            lifeRowHeaderStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lifeRowHeaderStyle.ForeColor = SystemColors.WindowText;
            lifeRowHeaderStyle.SelectionBackColor = SystemColors.Highlight;
            lifeRowHeaderStyle.SelectionForeColor = SystemColors.HighlightText;
            lifeRowHeaderStyle.WrapMode = DataGridViewTriState.False;
            this.lifeInfoDataGridView.RowHeadersDefaultCellStyle = lifeRowHeaderStyle;
            this.lifeInfoDataGridView.Size = new Size(609, 292);
            this.lifeInfoDataGridView.TabIndex = 3;

            this.alarmLifeInfoIndexColumn.HeaderText = "Index";
            this.alarmLifeInfoIndexColumn.MinimumWidth = 100;
            this.alarmLifeInfoIndexColumn.Name = "AlarmLifeInfoIndexColumn";
            this.alarmLifeInfoIndexColumn.ReadOnly = true;

            this.alarmLifeInfoDescriptionColumn.HeaderText = "Description";
            this.alarmLifeInfoDescriptionColumn.MinimumWidth = 50;
            this.alarmLifeInfoDescriptionColumn.Name = "AlarmLifeInfoDescriptionColumn";
            this.alarmLifeInfoDescriptionColumn.ReadOnly = true;
            this.alarmLifeInfoDescriptionColumn.Width = 300;

            this.alarmLifeInfoDriveValueColumn.HeaderText = "Drive Value";
            this.alarmLifeInfoDriveValueColumn.MinimumWidth = 150;
            this.alarmLifeInfoDriveValueColumn.Name = "AlarmLifeInfoDriveValueColumn";
            this.alarmLifeInfoDriveValueColumn.ReadOnly = true;
            this.alarmLifeInfoDriveValueColumn.Width = 150;

            this.concurrencyTabPage.Controls.Add(this.concurrencyDataGridView);
            this.concurrencyTabPage.Location = new Point(4, 22);
            this.concurrencyTabPage.Name = "concurrencyTabPage";
            this.concurrencyTabPage.Padding = new Padding(3);
            this.concurrencyTabPage.Size = new Size(615, 298);
            this.concurrencyTabPage.TabIndex = 2;
            this.concurrencyTabPage.Text = "Alarm Concurrency";
            this.concurrencyTabPage.UseVisualStyleBackColor = true;

            this.concurrencyDataGridView.AllowUserToAddRows = false;
            this.concurrencyDataGridView.AllowUserToDeleteRows = false;
            this.concurrencyDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.concurrencyDataGridView.Columns.AddRange(new DataGridViewColumn[]
            {
                this.alarmConcurrencyIndexColumn,
                this.alarmConcurrencyDescriptionColumn,
                this.alarmConcurrencyDriveValuecolumn
            });
            this.concurrencyDataGridView.Dock = DockStyle.Fill;
            this.concurrencyDataGridView.Location = new Point(3, 3);
            this.concurrencyDataGridView.Name = "concurrencyDataGridView";
            this.concurrencyDataGridView.ReadOnly = true;
            concurrencyRowHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            concurrencyRowHeaderStyle.BackColor = SystemColors.Control;
            concurrencyRowHeaderStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            concurrencyRowHeaderStyle.ForeColor = SystemColors.WindowText;
            concurrencyRowHeaderStyle.SelectionBackColor = SystemColors.Highlight;
            concurrencyRowHeaderStyle.SelectionForeColor = SystemColors.HighlightText;
            concurrencyRowHeaderStyle.WrapMode = DataGridViewTriState.False;
            this.concurrencyDataGridView.RowHeadersDefaultCellStyle = concurrencyRowHeaderStyle;
            this.concurrencyDataGridView.Size = new Size(609, 292);
            this.concurrencyDataGridView.TabIndex = 2;

            this.alarmConcurrencyIndexColumn.HeaderText = "Index";
            this.alarmConcurrencyIndexColumn.MinimumWidth = 50;
            this.alarmConcurrencyIndexColumn.Name = "alarmConcurrencyIndexColumn";
            this.alarmConcurrencyIndexColumn.ReadOnly = true;

            this.alarmConcurrencyDescriptionColumn.HeaderText = "Description";
            this.alarmConcurrencyDescriptionColumn.MinimumWidth = 300;
            this.alarmConcurrencyDescriptionColumn.Name = "alarmConcurrencyDescriptionColumn";
            this.alarmConcurrencyDescriptionColumn.ReadOnly = true;
            this.alarmConcurrencyDescriptionColumn.Width = 300;

            this.alarmConcurrencyDriveValuecolumn.HeaderText = "Drive Value";
            this.alarmConcurrencyDriveValuecolumn.MinimumWidth = 150;
            this.alarmConcurrencyDriveValuecolumn.Name = "alarmConcurrencyDriveValuecolumn";
            this.alarmConcurrencyDriveValuecolumn.ReadOnly = true;
            this.alarmConcurrencyDriveValuecolumn.Width = 150;

            this.resetAlarmButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.resetAlarmButton.Location = new Point(547, 78);
            this.resetAlarmButton.Name = "resetAlarmButton";
            this.resetAlarmButton.Size = new Size(75, 23);
            this.resetAlarmButton.TabIndex = 0;
            this.resetAlarmButton.Text = "<Clear>";
            this.resetAlarmButton.UseVisualStyleBackColor = true;
            this.resetAlarmButton.Click += this.ResetAlarmButtonClick;

            this.currentAlarmLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.currentAlarmLabel.BackColor = Color.Transparent;
            this.currentAlarmLabel.BorderStyle = BorderStyle.Fixed3D;
            this.currentAlarmLabel.Location = new Point(10, 16);
            this.currentAlarmLabel.Name = "currentAlarmLabel";
            this.currentAlarmLabel.Size = new Size(531, 85);
            this.currentAlarmLabel.TabIndex = 1;

            this.groupBox1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.groupBox1.Controls.Add(this.currentAlarmLabel);
            this.groupBox1.Controls.Add(this.resetAlarmButton);
            this.groupBox1.Dock = DockStyle.Top;
            this.groupBox1.Location = new Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(629, 110);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "<Current Alarm Information>";

            this.AutoScaleMode = AutoScaleMode.None;
            this.AutoScroll = true;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.DoubleBuffered = true;
            this.Name = "AlarmsControl";
            this.Size = new Size(629, 480);
            this.Resize += this.AlarmsControlResized;
            this.traceTabPage.ResumeLayout(false);
            ((ISupportInitialize)this.traceDataGridView).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.historyTabPage.ResumeLayout(false);
            ((ISupportInitialize)this.historyDataGridView).EndInit();
            this.lifeTabPage.ResumeLayout(false);
            ((ISupportInitialize)this.lifeInfoDataGridView).EndInit();
            this.concurrencyTabPage.ResumeLayout(false);
            ((ISupportInitialize)this.concurrencyDataGridView).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
