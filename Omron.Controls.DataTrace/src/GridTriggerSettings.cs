/*
 * Shows a device's trigger parameters in a five-column grid and writes the user's edits back to
 * those parameters. InitParameters gathers the trigger parameters by role into the triggers
 * dictionary, keyed by parameter Index, and records which indexes fill the A/B selection, level,
 * edge and multiple-selection roles. PopulateParameters then picks one of three row layouts,
 * depending on whether TRGONOFF or the multiple-selection key is present, and adds one row per
 * existing key. RefreshGrid runs after population, after each committed edit, and when modified
 * parameters overlap the dictionary; it resyncs cell values and units and enables, disables or
 * hides rows according to which trigger is active. SetCursorTrigger passes the enabled state, the
 * traced signal and the trigger position to the DataTraceController. Initialize must run before
 * anything else, because it sets the manager, the controller and the rowEnableStates list that the
 * handlers use.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

using Omron.Common.DataModel;
using Omron.Common.Resources;

/// <summary>
/// Contains classes related to the trace functionality
/// </summary>
namespace Omron.Controls.DataTrace {
    #region Class GridTriggerSettings

    /// <summary>
    /// Controls for modifying data trace setings
    /// </summary>
    public class GridTriggerSettings : GridParameters {
        #region Constants
        /// <summary>
        /// Bounds, in percent, accepted for PTRGNO edits. The cell shows a percentage of the
        /// trace's maximum point number, while the device parameter holds a point number.
        /// </summary>
        private const int MinimumPercentageValue = 0;
        private const int MaximumPercentageValue = 100;

        /// <summary>
        /// Values of the DTRACEDATASIZE parameter that GetTriggerSelectedParam maps to the LOWPRE
        /// and HIGHPRE role variants. Any other value keeps the first parameter of the role.
        /// </summary>
        private const double LowPrecisionDataSize = 1;
        private const double HighPrecisionDataSize = 2;

        //When Trigger selection is Table1, the maximum value for trigger selection
        private const int KSeriesDigitalSignalIndex = 64;

        /// <summary>
        /// Keys into the settings dictionary through which OnSettingsLoad and OnSettingsSave
        /// persist column widths. The widths are stored as boxed ints.
        /// </summary>
        private const string ValueColumnWidthSetting = "TriggersTab.ValueColumn.Width";
        private const string SelectionColumnWidthSetting = "TriggersTab.SelectionColumn.Width";
        private const string ParameterColumnWidthSetting = "TriggersTab.ParameterColumn.Width";
        private const string UnitsColumnWidthSetting = "TriggersTab.UnitsColumn.Width";
        #endregion

        #region Enums
        /// <summary>
        /// GetEnabledTrigger skips a selection parameter whose current value equals
        /// TriggerDisabled.
        /// </summary>
        private const int TriggerDisabled = 0;
        private const int TriggerCombinationTriggerA = 1;
        private const int TriggerCombinationTriggerB = 2;
        #endregion

        #region Designer Fields
        private IContainer components;
        private DataGridView gridView;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        /// <summary>
        /// Columns are added to the grid in the order parameter, selection, value, units, parameter
        /// index. PopulateRow builds its cells in exactly this order, so changing one requires
        /// changing the other.
        /// </summary>
        private DataGridViewTextBoxColumn columnParameter;
        private DataGridViewComboBoxColumn columnSelection;
        private DataGridViewTextBoxColumn columnValue;
        private DataGridViewTextBoxColumn columnUnits;
        /// <summary>
        /// Hidden read-only column holding each row's parameter Index. The cell-change handler and
        /// RefreshGrid use it as the key into triggers.
        /// </summary>
        private DataGridViewTextBoxColumn columnParamIndex;
        #endregion

        #region Fields
        /// <summary>
        /// Filled by InitParameters. Almost every layout, enable and units decision tests
        /// membership here to tell which trigger mode the device uses.
        /// </summary>
        private readonly Dictionary<string, ICAParameter> triggers = new Dictionary<string, ICAParameter>();

        /// <summary>
        /// InitParameters sets these to the Index of the parameter that fills each role. This lets
        /// the same layout and enable logic serve both the DTRACETRG and the MONTRG naming sets.
        /// </summary>
        private string triggerEdgeA = string.Empty;
        private string triggerEdgeB = string.Empty;
        private string triggerLevelA = string.Empty;
        private string triggerLevelB = string.Empty;
        private string triggerMultipleSelection = string.Empty;
        private string triggerSelectionA = string.Empty;
        private string triggerSelectionB = string.Empty;

        /// <summary>
        /// Provides the device, its parameter manager, the trace type and the current capture.
        /// Assigned in Initialize.
        /// </summary>
        private ICADataTraceManager dataTraceManager;

        /// <summary>
        /// Set while InitParameters rebuilds the dictionary. RefreshParameterValues ignores
        /// notifications that arrive during that time.
        /// </summary>
        private volatile bool initializing;
        /// <summary>
        /// Set around programmatic writes in the cell-change handler, so that writing a value back
        /// to the cell does not run the handler's update path a second time.
        /// </summary>
        private bool manualChange;

        /// <summary>
        /// Colors for disabled rows. Initialize replaces these defaults with the values from the
        /// supplied settings.
        /// </summary>
        private Color readOnlyBackColor = Color.LightGray;
        private Color readOnlyForeColor = Color.Gray;

        //Parameter which determines the monitoring value for selected trigger source
        private ICAParameter paramTrgSelMonitoring;

        // Stores the enable-state for rows
        private ArrayList rowEnableStates;
        /// <summary>
        /// True for the whole Initialize call. While it is set, UpdateCurrentParameterValues
        /// returns at once, so RefreshGrid leaves the cells that PopulateRow just built unchanged.
        /// </summary>
        private bool beingInitialized;
        #endregion

        #region Constructor

        /// <summary>
        /// initialise the control
        /// </summary>
        public GridTriggerSettings() {
            // LoadStrings sets the column headers from resources. Initialize calls it again, so
            // the headers follow the current resources.
            InitializeComponent();
            LoadStrings();
        }

        #endregion

        #region Component Designer generated code

        protected override void Dispose(bool disposing) {
            if(disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the grid with its five visible-or-hidden columns and wires the handlers for value
        /// changes, dirty state, row addition, enabled changes and data errors.
        /// </summary>
        private void InitializeComponent() {
            var columnHeadersCellStyle = new DataGridViewCellStyle();
            var defaultCellStyle = new DataGridViewCellStyle();
            var rowHeadersCellStyle = new DataGridViewCellStyle();
            this.gridView = new DataGridView();
            this.columnParameter = new DataGridViewTextBoxColumn();
            this.columnSelection = new DataGridViewComboBoxColumn();
            this.columnValue = new DataGridViewTextBoxColumn();
            this.columnUnits = new DataGridViewTextBoxColumn();
            this.columnParamIndex = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            ((ISupportInitialize)(this.gridView)).BeginInit();
            this.SuspendLayout();
            //
            // gridView
            //
            this.gridView.AllowUserToAddRows = false;
            this.gridView.AllowUserToDeleteRows = false;
            this.gridView.AllowUserToResizeRows = false;
            this.gridView.BackgroundColor = SystemColors.ControlDark;
            columnHeadersCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            columnHeadersCellStyle.BackColor = SystemColors.Control;
            columnHeadersCellStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            columnHeadersCellStyle.ForeColor = SystemColors.WindowText;
            columnHeadersCellStyle.SelectionBackColor = SystemColors.Highlight;
            columnHeadersCellStyle.SelectionForeColor = SystemColors.HighlightText;
            columnHeadersCellStyle.WrapMode = DataGridViewTriState.True;
            this.gridView.ColumnHeadersDefaultCellStyle = columnHeadersCellStyle;
            this.gridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridView.Columns.AddRange(new DataGridViewColumn[] {
                this.columnParameter,
                this.columnSelection,
                this.columnValue,
                this.columnUnits,
                this.columnParamIndex});
            defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = SystemColors.Window;
            defaultCellStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            defaultCellStyle.ForeColor = SystemColors.ControlText;
            defaultCellStyle.SelectionBackColor = SystemColors.Highlight;
            defaultCellStyle.SelectionForeColor = SystemColors.HighlightText;
            defaultCellStyle.WrapMode = DataGridViewTriState.False;
            this.gridView.DefaultCellStyle = defaultCellStyle;
            this.gridView.Dock = DockStyle.Fill;
            this.gridView.EditMode = DataGridViewEditMode.EditOnEnter;
            this.gridView.ImeMode = ImeMode.Off;
            this.gridView.Location = new Point(0, 0);
            this.gridView.MultiSelect = false;
            this.gridView.Name = "gridView";
            rowHeadersCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            rowHeadersCellStyle.BackColor = SystemColors.Control;
            rowHeadersCellStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            rowHeadersCellStyle.ForeColor = SystemColors.WindowText;
            rowHeadersCellStyle.SelectionBackColor = SystemColors.Highlight;
            rowHeadersCellStyle.SelectionForeColor = SystemColors.HighlightText;
            rowHeadersCellStyle.WrapMode = DataGridViewTriState.True;
            this.gridView.RowHeadersDefaultCellStyle = rowHeadersCellStyle;
            this.gridView.RowHeadersVisible = false;
            this.gridView.RowHeadersWidth = 25;
            this.gridView.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.gridView.ShowCellToolTips = false;
            this.gridView.Size = new Size(626, 281);
            this.gridView.TabIndex = 1;
            this.gridView.CellValueChanged += new DataGridViewCellEventHandler(this.GridTriggerSettingsCellValueChanged);
            this.gridView.EnabledChanged += new EventHandler(this.GridTriggerSettingsEnabledChanged);
            this.gridView.RowsAdded += new DataGridViewRowsAddedEventHandler(this.GridTriggerSettingsRowsAdded);
            this.gridView.CurrentCellDirtyStateChanged += new EventHandler(this.GridTriggerSettingsCurrentCellDirtyStateChanged);
            this.gridView.DataError += new DataGridViewDataErrorEventHandler(this.GridTriggerSettingsDataError);
            //
            // columnParameter
            //
            this.columnParameter.HeaderText = "";
            this.columnParameter.MinimumWidth = 20;
            this.columnParameter.Name = "columnParameter";
            this.columnParameter.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.columnParameter.Width = 150;
            //
            // columnSelection
            //
            this.columnSelection.AutoComplete = false;
            this.columnSelection.HeaderText = "";
            this.columnSelection.MinimumWidth = 20;
            this.columnSelection.Name = "columnSelection";
            this.columnSelection.Width = 200;
            //
            // columnValue
            //
            this.columnValue.HeaderText = "";
            this.columnValue.MinimumWidth = 20;
            this.columnValue.Name = "columnValue";
            this.columnValue.Resizable = DataGridViewTriState.True;
            this.columnValue.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.columnValue.Width = 150;
            //
            // columnUnits
            //
            this.columnUnits.HeaderText = "";
            this.columnUnits.MinimumWidth = 20;
            this.columnUnits.Name = "columnUnits";
            this.columnUnits.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.columnUnits.Width = 50;
            //
            // columnParamIndex
            //
            this.columnParamIndex.HeaderText = "";
            this.columnParamIndex.MinimumWidth = 2;
            this.columnParamIndex.Name = "columnParamIndex";
            this.columnParamIndex.ReadOnly = true;
            this.columnParamIndex.Resizable = DataGridViewTriState.False;
            this.columnParamIndex.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.columnParamIndex.Visible = false;
            //
            // dataGridViewTextBoxColumn1
            //
            this.dataGridViewTextBoxColumn1.HeaderText = "";
            this.dataGridViewTextBoxColumn1.MinimumWidth = 20;
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn1.Width = 150;
            //
            // dataGridViewTextBoxColumn2
            //
            this.dataGridViewTextBoxColumn2.HeaderText = "";
            this.dataGridViewTextBoxColumn2.MinimumWidth = 20;
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn2.Width = 50;
            //
            // GridTriggerSettings
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.gridView);
            this.Name = "GridTriggerSettings";
            this.Size = new Size(626, 281);
            ((ISupportInitialize)(this.gridView)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        #region Properties
        /// <summary>
        /// Tab caption taken from resources.
        /// </summary>
        public override string Caption { get { return Resources.Control_DataTrace_TabTriggerSettings; } }
        public override string GridName { get { return "TriggerSettingsGrid"; } }
        public override Control GridView { get { return gridView; } }

        /// <summary>
        /// Receives trigger cursor data from SetCursorTrigger and decides, through
        /// CanChangeSettingValue, whether edits may be applied. Set in Initialize.
        /// </summary>
        private DataTraceController view;
        #endregion

        #region Methods
        /// <summary>
        /// Rebuilds the rows from the current device parameters. Unlike Initialize, it leaves
        /// beingInitialized false, so the RefreshGrid at the end of population also rewrites cell
        /// values from the parameters.
        /// </summary>
        public override void CleanAndRepopulate() {
            ClearSettings();
            
            if(InitParameters()) {
                // Hide the value column if it is multiple selection mode
                if (triggers.ContainsKey(triggerMultipleSelection)) {
                    // Once hidden, the value column is not shown again here.
                    // UpdateCurrentParameterValues skips writing value cells while the column is
                    // invisible.
                    gridView.Columns[columnValue.Index].Visible = false;
                }

                PopulateParameters();
                                
            }
        }

        /// <summary>
        /// Only the rows and the dictionary are cleared. Column visibility and the role index
        /// fields keep their values until the next InitParameters.
        /// </summary>
        public override void ClearSettings() {
            gridView.Rows.Clear();
            triggers.Clear();
        }

        public override void DisableGraphicComponent() {
            gridView.Enabled = false;
        }

        public override void EnableGraphicComponent() {
            gridView.Enabled = true;
        }

        /// <summary>
        /// Returns false without touching the grid when there is no manager or no device. Otherwise
        /// it applies the color and column settings, builds the dictionary and rows, and returns
        /// true only when at least one trigger parameter was stored. settings must be non-null
        /// whenever a device is present.
        /// </summary>
        public override bool Initialize(ICADataTraceManager dataManager, DataTraceController controlView, ConfigurationProperty settings) {
            var initialized = false;

            beingInitialized = true;

            LoadStrings();

            view = controlView;
            this.dataTraceManager = dataManager;
            if (this.dataTraceManager != null && this.dataTraceManager.Device != null) {
                // Must exist before any row is added, because the RowsAdded handler appends to it
                // and EnableRow indexes it by row index.
                this.rowEnableStates = new ArrayList();
                this.readOnlyBackColor = settings.ReadOnlyBackgroundColor;
                this.readOnlyForeColor = settings.ReadOnlyForegroundColor;

                this.gridView.AllowUserToResizeColumns = settings.AllowColumnMove;
                // With ColumnAutoWidth set, every column is sized to fit all of its cells instead
                // of keeping a fixed width.
                this.gridView.AutoSizeColumnsMode = settings.ColumnAutoWidth
                                                      ? DataGridViewAutoSizeColumnsMode.AllCells
                                                      : DataGridViewAutoSizeColumnsMode.None;

                if(InitParameters()) {
                    if(triggers.ContainsKey(triggerMultipleSelection)) {
                        // Hide the value column if it is multiple selection mode
                        gridView.Columns[columnValue.Index].Visible = false;
                    }

                    PopulateParameters();
                    initialized = true;
                }
            } else {
                beingInitialized = false;
                return false;
            }
            

            beingInitialized = false;
            return initialized;
        }

        public override void LoadStrings() {
            this.columnValue.HeaderText = Resources.Control_DataTrace_Value;
            this.columnSelection.HeaderText = Resources.Control_DataTrace_Selection;
            this.columnParameter.HeaderText = Resources.Control_DataTrace_Parameter;
            this.columnUnits.HeaderText = Resources.Control_DataTrace_Units;
        }

        /// <summary>
        /// Each stored width is unboxed as int, so an entry of any other boxed type throws
        /// InvalidCastException. A missing key keeps the current width.
        /// </summary>
        public override void OnSettingsLoad(IDictionary<string, object> props) {
            object e;

            if(props.TryGetValue(ValueColumnWidthSetting, out e)) {
                columnValue.Width = (int)e;
            }

            if(props.TryGetValue(SelectionColumnWidthSetting, out e)) {
                columnSelection.Width = (int)e;
            }

            if(props.TryGetValue(ParameterColumnWidthSetting, out e)) {
                columnParameter.Width = (int)e;
            }

            if(props.TryGetValue(UnitsColumnWidthSetting, out e)) {
                columnUnits.Width = (int)e;
            }
        }

        /// <summary>
        /// Writes all four widths every time, overwriting any earlier entries. The hidden index
        /// column is not stored.
        /// </summary>
        public override void OnSettingsSave(IDictionary<string, object> props) {
            props[ValueColumnWidthSetting] = columnValue.Width;
            props[SelectionColumnWidthSetting] = columnSelection.Width;
            props[ParameterColumnWidthSetting] = columnParameter.Width;
            props[UnitsColumnWidthSetting] = columnUnits.Width;
        }


        /// <summary>
        /// Any TabCtrlConfig value other than Enable or Disable leaves the grid unchanged.
        /// </summary>
        public override void OnTabStateChanged(TabCtrlConfig tabState) {
            switch (tabState) {
                case TabCtrlConfig.Enable:
                    EnableGraphicComponent();
                    break;

                case TabCtrlConfig.Disable:
                    DisableGraphicComponent();
                    break;
            }
        }

        /// <summary>
        /// TRGONOFF takes priority over multiple selection; only when neither key exists is the
        /// normal two-trigger layout used. RefreshGrid and SetCursorTrigger both need the rows to
        /// exist first, because they read each row's hidden index cell.
        /// </summary>
        public override void PopulateParameters() {
            // Are we configuring trigger on/off?
            if(triggers.ContainsKey("TRGONOFF")) {
                PopulateTriggerOnOff();
            }

            // Is multiple selection mode?
            else if (triggers.ContainsKey(triggerMultipleSelection)) {
                PopulateTriggerMultipleSelection();
            }

            // then it is other type of trigger selection mode
            else {
                PopulateAllOtherTriggers();
            }

            RefreshGrid();
            SetCursorTrigger();
        }

        /// <summary>
        /// Refreshes the whole grid when the Index of any modified parameter is a key in triggers.
        /// Unrelated notifications cost nothing beyond the scan.
        /// </summary>
        public void RefreshParameterValues(IEnumerable<ICAParameter> modifiedParameters) {
            if(initializing) {
                return;
            }

            if(modifiedParameters.Any<ICAParameter>(parameter => triggers.ContainsKey(parameter.Index))) {
                RefreshGrid();
            }
        }

        /// <summary>
        /// TriggerPosition is reset to 0, then overwritten by PTRGNO when present, then by TRGPOS
        /// when present. When both exist, the TRGPOS result wins.
        /// </summary>
        public void SetCursorTrigger() {
            var hasTrigger = IsTriggerEnabled();

            view.HasTrigger = hasTrigger;
            view.TriggerPosition = 0;
            if(hasTrigger) {
                var triggerParameter = GetEnabledTrigger();
                if(triggerParameter != null) {
                    var param = GetTriggerSelectedParameter(triggerParameter);
                    // Gets the Index of the signal parameter resolved from the enabled trigger's
                    // selection. When nothing resolves, it gets the trigger parameter's own Index.
                    view.TriggerTrace = param.Index;
                }

                //Reference point number
                if(triggers.ContainsKey("PTRGNO")) {
                    view.TriggerPosition = (int)triggers["PTRGNO"].CurrentValue;
                }

                //Maximum sampling point
                int totalPointNumber = view.TraceMaximumPointNumber;

                // Adjust the trigger position for multiple selection mode
                if(triggers.ContainsKey("TRGPOS")) {
                    if (triggers.ContainsKey(triggerMultipleSelection)) {
                        // In multiple-selection mode, TRGPOS counts eighths of the trace. For
                        // example, a value of 3 with 1000 points gives 3 * 1000 / 8 = 375.
                        view.TriggerPosition = (int)((triggers["TRGPOS"].CurrentValue) * totalPointNumber / 8);
                    }
                    else {
                        var index = (int)triggers["TRGPOS"].CurrentValue;

                        // In other modes, TRGPOS holds a TriggerPosition value that maps to a
                        // fraction, truncated by the int cast. For example, P87_5 with 1001 points
                        // gives 875.875, which becomes 875. Unmatched values give 0.
                        switch(index) {
                            case (int)TriggerPosition.P0: view.TriggerPosition = 0; break;
                            case (int)TriggerPosition.P12_5: view.TriggerPosition = (int)(0.125 * totalPointNumber); break;
                            case (int)TriggerPosition.P25: view.TriggerPosition = (int)(0.25 * totalPointNumber); break;
                            case (int)TriggerPosition.P50: view.TriggerPosition = (int)(0.5 * totalPointNumber); break;
                            case (int)TriggerPosition.P75: view.TriggerPosition = (int)(0.75 * totalPointNumber); break;
                            case (int)TriggerPosition.P87_5: view.TriggerPosition = (int)(0.875 * totalPointNumber); break;
                            default: view.TriggerPosition = 0; break;
                        }
                    }
                } 
            }
        }

        /// <summary>
        /// Returns selection A when it exists and is not TriggerDisabled. Otherwise it returns
        /// selection B under the same test, or null. The test compares the double value directly
        /// against the constant.
        /// </summary>
        private ICAParameter GetEnabledTrigger() {
            ICAParameter triggerParameter = null;

            if(triggers.ContainsKey(triggerSelectionA) && (triggers[triggerSelectionA].CurrentValue != TriggerDisabled)) {
                triggerParameter = triggers[triggerSelectionA];
            }
            if(triggerParameter == null && triggers.ContainsKey(triggerSelectionB)
                && (triggers[triggerSelectionB].CurrentValue != TriggerDisabled)) {
                triggerParameter = triggers[triggerSelectionB];
            }

            return triggerParameter;
        }

        /// <summary>
        /// Checks in this order: TRGONOFF, then the multiple-selection parameter, then selection A,
        /// falling back to selection B only when A is absent. In the last two cases the value is
        /// compared against OnOffStatus.Off.
        /// </summary>
        private bool IsTriggerEnabled() {
            var isEnabled = false;

            if(triggers.ContainsKey("TRGONOFF")) {
                isEnabled = !triggers["TRGONOFF"].CurrentValue.AreAlmostEqual((double)OnOffStatus.Off);
            } else if(triggers.ContainsKey(triggerMultipleSelection)) {
                isEnabled = !triggers[triggerMultipleSelection].CurrentValue.AreAlmostEqual((double)TriggerMultipleStatus.Disable);
            } else if(!triggers.ContainsKey("TRGONOFF") && !triggers.ContainsKey(triggerMultipleSelection)) {
                if(triggers.ContainsKey(triggerSelectionA)) {
                    isEnabled = !triggers[triggerSelectionA].CurrentValue.AreAlmostEqual((double)OnOffStatus.Off);
                } else if(triggers.ContainsKey(triggerSelectionB)) {
                    isEnabled = !triggers[triggerSelectionB].CurrentValue.AreAlmostEqual((double)OnOffStatus.Off);
                }
            }
            return isEnabled;
        }

        /// <summary>
        /// Normal two-trigger layout. PopulateRow adds nothing for keys the dictionary lacks, so a
        /// device without one of these parameters simply shows fewer rows.
        /// </summary>
        private void PopulateAllOtherTriggers() {
            PopulateRow(triggerSelectionA);
            PopulateRow(triggerLevelA);
            PopulateRow("TRGC2IO");
            PopulateRow(triggerEdgeA);
            PopulateRow(triggerSelectionB);
            PopulateRow(triggerLevelB);
            PopulateRow("TRG2C2IO");
            PopulateRow(triggerEdgeB);
            PopulateRow("PTRGNO");
            PopulateRow("TRGMULTITRIGGEROP");
        }

        /// <summary>
        /// Multiple-selection layout. The mode and position rows come first, then the full A group,
        /// including its filter, followed by the B group.
        /// </summary>
        private void PopulateTriggerMultipleSelection() {
            PopulateRow(triggerMultipleSelection);
            PopulateRow("TRGPOS");
            PopulateRow(triggerSelectionA);
            PopulateRow(triggerLevelA);
            PopulateRow("TRGC2IO");
            PopulateRow("TRG1_FILTER");
            PopulateRow(triggerEdgeA);
            PopulateRow(triggerSelectionB);
            PopulateRow(triggerLevelB);
            PopulateRow("TRG2C2IO");
            PopulateRow("TRG2_FILTER");
            PopulateRow(triggerEdgeB);
        }

        /// <summary>
        /// On/off layout, which has only trigger A, with the position row between its level and
        /// edge rows.
        /// </summary>
        private void PopulateTriggerOnOff() {
            PopulateRow("TRGONOFF");
            PopulateRow(triggerSelectionA);
            PopulateRow(triggerLevelA);
            PopulateRow("TRGPOS");
            PopulateRow(triggerEdgeA);
        }
        
        
        
        /// <summary>
        /// Disabling makes every cell read-only and grey. Enabling clears ReadOnly only on the
        /// selection column and restores the row's default colors, so cells in other columns stay
        /// read-only once the row has been disabled. The row's entry in rowEnableStates must
        /// already exist.
        /// </summary>
        private void EnableRow(DataGridViewRow row, bool enable) {
            if(!enable) {
                rowEnableStates[row.Index] = false;
                foreach(DataGridViewCell cell in row.Cells) {
                    cell.ReadOnly = true;
                    cell.Style.BackColor = readOnlyBackColor;
                    cell.Style.ForeColor = readOnlyForeColor;
                }
            }

            if(enable) {
                rowEnableStates[row.Index] = true;
                foreach(DataGridViewCell cell in row.Cells) {
                    if(cell.ColumnIndex == columnSelection.Index) {
                        cell.ReadOnly = false;
                    }

                    cell.Style.BackColor = row.DefaultCellStyle.BackColor;
                    cell.Style.ForeColor = row.DefaultCellStyle.ForeColor;
                }
            }
        }

        /// <summary>
        /// Multiple-selection mode is checked first. The single-trigger path runs only when
        /// selection A exists, even when index names selection B. Otherwise the result is null with
        /// an empty role.
        /// </summary>
        private ICAParameter GetSelectedParam(out string role, string index) {
            role = string.Empty;
            ICAParameter selectedParam = null;

            if(triggers.ContainsKey(triggerMultipleSelection)) {
                selectedParam = GetSelectedParameterMultipleSelection(index, out role);
            } else if(triggers.ContainsKey(triggerSelectionA)) {
                selectedParam = GetSelectedParameterSingleTrigger(index, out role);
            }

            return selectedParam;
        }

       
       
       
       
       
        /// <summary>
        /// Maps the current value of selection A or B to a DTRACETVAL role suffix. For example,
        /// value 1 gives DTRACETVAL1 and value 2 gives DTRACETVAL3. Value 0 resolves, to suffix 1,
        /// only when TRGONOFF exists; otherwise both the role and the result stay empty.
        /// </summary>
        private ICAParameter GetSelectedParameterSingleTrigger(string index, out string role) {
            ICAParameter triggerValue = null;
            ICAParameter trigger2Value = null;
            ICAParameter selectedParam = null;

            role = string.Empty;

            if(index == triggerSelectionA && triggers.ContainsKey(triggerSelectionA)) {
                trigger2Value = triggers[triggerSelectionA];
                triggers.TryGetValue(("TRGC2IO"), out triggerValue);
            } else if (index == triggerSelectionB && triggers.ContainsKey(triggerSelectionB)) {
                trigger2Value = triggers[triggerSelectionB];
                triggers.TryGetValue(("TRG2C2IO"), out triggerValue);
            }

            if(trigger2Value != null) {
                var value = trigger2Value.CurrentValue;
                if(value.AreAlmostEqual(0)) { // Step Act-SW signal
                    if(triggers.ContainsKey("TRGONOFF")) {
                        role = "DTRACETVAL" + 1;
                        selectedParam = GetTriggerSelectedParam(role);
                    } else {
                        role = string.Empty;
                    }
                } else if(value.AreAlmostEqual(1)) { // AD trigger
                    role = "DTRACETVAL" + 1;
                    selectedParam = GetTriggerSelectedParam(role);
                } else if(value.AreAlmostEqual(2)) {
                    role = "DTRACETVAL" + 3;
                    selectedParam = GetTriggerSelectedParam(role);
                } else if((value.AreAlmostEqual((double)TriggerSelection.Table0) &&
                           trigger2Value.Maximum.AreAlmostEqual((double)TriggerSelection.Table0)) ||
                          (value.AreAlmostEqual((double)TriggerSelection.Table2) &&
                           trigger2Value.Maximum.AreAlmostEqual((double)TriggerSelection.Table2))) {
                    // The companion IO parameter (TRGC2IO or TRG2C2IO) chooses the suffix: 1 gives
                    // 2, 2 gives 4, 3 gives 6. Here the first parameter of the role is taken
                    // directly, without the LOWPRE/HIGHPRE choice.
                    if(triggers.ContainsKey("TRGC2IO") && triggerValue != null) {
                        value = triggerValue.CurrentValue;
                        if(value.AreAlmostEqual(1)) {
                            role = "DTRACETVAL" + 2;
                            selectedParam =
                                dataTraceManager.Device.ParameterManager.FindParametersByRole(role).FirstOrDefault();
                        } else if(value.AreAlmostEqual(2)) {
                            role = "DTRACETVAL" + 4;
                            selectedParam =
                                dataTraceManager.Device.ParameterManager.FindParametersByRole(role).FirstOrDefault();
                        } else if(value.AreAlmostEqual(3)) {
                            role = "DTRACETVAL" + 6;
                            selectedParam =
                                dataTraceManager.Device.ParameterManager.FindParametersByRole(role).FirstOrDefault();
                        }
                    }
                } else if(value.AreAlmostEqual((double)TriggerSelection.Table0) &&
                          trigger2Value.Maximum.AreAlmostEqual((double)TriggerSelection.Table2)) {
                    // This branch is reached only when the selection is at Table0 and its maximum
                    // is Table2. It resolves DTRACETVAL5 through the data-size-aware lookup.
                    role = "DTRACETVAL" + 5;
                    selectedParam = GetTriggerSelectedParam(role);
                }
            }
            return selectedParam;
        }

        
        /// <summary>
        /// Scans every parameter with role DTRACETVAL for one whose current value equals the
        /// selection's value and which has a longer role containing DTRACETVAL, such as
        /// DTRACETVAL3. The break leaves only the inner loop, so the last matching parameter and
        /// its role win.
        /// </summary>
        private ICAParameter GetSelectedParameterMultipleSelection(string index, out string role) {
            ICAParameter selectedParam = null;
            ICAParameter triggerValue = null;

            role = string.Empty;

            if (index == triggerSelectionA && triggers.ContainsKey(triggerSelectionA)) {
                triggerValue = triggers[triggerSelectionA];
            } else if (index == triggerSelectionB && triggers.ContainsKey(triggerSelectionB)) {
                triggerValue = triggers[triggerSelectionB];
            }

            if (triggerValue != null) {
                var parameters = dataTraceManager.Device.ParameterManager.FindParametersByRole("DTRACETVAL");

                foreach (var ctrlParam in parameters) {
                    if (ctrlParam.CurrentValue.AreAlmostEqual(triggerValue.CurrentValue)) {
                        foreach (var param in ctrlParam.Roles) {
                            if (param.Contains("DTRACETVAL") &&
                               param.Length > "DTRACETVAL".Length)
                            {
                                role = param;
                                selectedParam = ctrlParam;
                                break;
                            }
                        }
                    }
                }
            }

            return selectedParam;
        }

        /// <summary>
        /// Returns the Unit of the first trace in the current capture whose monitored parameter
        /// carries signalRole. Returns "--" when no trace matches.
        /// </summary>
        private string GetTraceUnits(string signalRole) {
            foreach(ICATracePlot trace in dataTraceManager.CurrentTraceCapture.Traces) {
                if(trace.MonitoredParameter.Roles.Contains(signalRole)) {
                    return trace.MonitoredParameter.Unit;
                }
            }
            return "--";
        }

        /// <summary>
        /// Returns empty text for non-selection parameters and in multiple-selection mode. In
        /// waveform trace-data mode with a monitoring parameter, it returns that parameter's
        /// description. Otherwise it returns the caption of the current option of the resolved
        /// signal parameter.
        /// </summary>
        private string GetTriggerSelectedName(ICAParameter triggerParameter) {
            var selectionText = string.Empty;
            if(triggerParameter.Index == triggerSelectionA || triggerParameter.Index == triggerSelectionB) {
                if(dataTraceManager.TraceType == (TraceFunctionType.TraceData | TraceFunctionType.Waveform) && paramTrgSelMonitoring != null) {
                    selectionText = paramTrgSelMonitoring.ShortDescription;
                } else {
                    var optionString = string.Empty;

                    // If it is other mode rather than multiple selection
                    // then we don't need to listed combo box items
                    if (!triggers.ContainsKey(triggerMultipleSelection)) {
                        var param = GetTriggerSelectedParameter(triggerParameter);
                        optionString = UtilityFunctions.FindOptionString(param.Options, (int)param.CurrentValue);
                    }

                    selectionText = optionString;
                }
            }

            return selectionText;
        }

        /// <summary>
        /// Works only for selection A/B; other parameters return empty. Without the TraceData bit,
        /// units come from the trace carrying the resolved role. With it, they come from the first
        /// trace whose name or description appears in the current option's caption. param.Unit is
        /// the fallback.
        /// </summary>
        private string GetTriggerSelectedUnit(ICAParameter param) {
            var units = string.Empty;

            if(param != null) {
                var index = param.Index;
                if(index == triggerSelectionA || index == triggerSelectionB) {
                    if((dataTraceManager.TraceType & TraceFunctionType.TraceData) == TraceFunctionType.NotDefined) {
                        var selectedParam = GetSelectedParam(out string role, index);
                        if(selectedParam != null) {
                            units = GetTraceUnits(role);
                        }
                    } else {
                        if(param.Options != null && string.IsNullOrEmpty(units)) {
                            var infoString = string.Empty;

                            foreach(var option in param.Options) {
                                // Exact comparison between the parameter's double value and the
                                // option's value. The first equal option supplies the caption that
                                // is searched against trace names.
                                if(param.CurrentValue == option.Value) {
                                    infoString = option.Caption;
                                    break;
                                }
                            }

                            foreach(var tracePlot in dataTraceManager.CurrentTraceCapture.Traces) {
                                if(infoString.Contains(tracePlot.SignalName) ||
                                    infoString.Contains(tracePlot.SignalDescription)) {
                                    units = tracePlot.SignalUnits;
                                    break;
                                }
                            }
                        }
                    }

                    if(string.IsNullOrEmpty(units)) {
                        units = param.Unit;
                    }
                }
            }

            return units;
        }

        /// <summary>
        /// Returns the resolved signal parameter for a selection. In every other case it returns
        /// param itself, so a non-null argument never yields null.
        /// </summary>
        private ICAParameter GetTriggerSelectedParameter(ICAParameter param) {
            if(param != null) {
                var index = param.Index;
                if(index == triggerSelectionA || index == triggerSelectionB) {
                    var selectedParam = GetSelectedParam(out var role, index);
                    if(selectedParam != null) {
                        return selectedParam;
                    }
                }
            }

            return param;
        }

        /// <summary>
        /// Takes the first parameter of the role. When DTRACEDATASIZE is 1 or 2, it takes the one
        /// that also carries LOWPRE or HIGHPRE instead. First throws InvalidOperationException if
        /// none carries that role. Returns null when there is no device.
        /// </summary>
        private ICAParameter GetTriggerSelectedParam(string role) {
            ICAParameter selectedParam = null;
            if(dataTraceManager.Device != null) {
                var triggerSize =
                    dataTraceManager.Device.ParameterManager.FindParametersByRole("DTRACEDATASIZE").FirstOrDefault();

                var parameterCollection = dataTraceManager.Device.ParameterManager.FindParametersByRole(role);
                selectedParam = parameterCollection.FirstOrDefault();

                if(triggerSize != null) {
                    if(triggerSize.CurrentValue.AreAlmostEqual(LowPrecisionDataSize)) { // Low resolution
                        selectedParam =
                            parameterCollection.First(p => p.Roles.Contains("LOWPRE"));
                    } else if(triggerSize.CurrentValue.AreAlmostEqual(HighPrecisionDataSize)) { // High resolution
                        selectedParam =
                            parameterCollection.First(p => p.Roles.Contains("HIGHPRE"));
                    }
                }
            }

            return selectedParam;
        }

       
       

        /// <summary>
        /// Ignores programmatic writes, out-of-range indices, and every column except selection.
        /// The hidden index cell identifies the parameter; an id missing from triggers throws
        /// KeyNotFoundException.
        /// </summary>
        private void GridTriggerSettingsCellValueChanged(object sender, DataGridViewCellEventArgs e) {
            if(manualChange) {
                return;
            }

            int col = e.ColumnIndex, row = e.RowIndex;
            if(row < 0 || row >= gridView.RowCount || col < 0 || col >= gridView.ColumnCount) {
                return;
            }

            if(gridView.Columns[col].Name == columnSelection.Name) {

                //Get the trigger id associated to the cell that was modified
                string id = gridView.Rows[row].Cells[columnParamIndex.Index].Value.ToString();

                //Get the grid cell
                var cell = gridView.Rows[row].Cells[col];

                //Get the parameter
                ICAParameter param = triggers[id];

                // When the controller refuses the change, the cell is reverted to the parameter's
                // current value, as a combo caption or as the raw value. manualChange keeps this
                // write from being processed as an edit.
                if(!view.CanChangeSettingValue()) {
                    //Set the value silently
                    manualChange = true;
                    if(param.Options != null && param.Options.Count > 0) {
                        ICAOption caOption = UtilityFunctions.FindOption(param, (int)param.CurrentValue);
                        cell.Value = UtilityFunctions.GetComboValueFromOptionInformation(caOption);
                    } else {
                        cell.Value = param.CurrentValue;
                    }
                    gridView.RefreshEdit();
                    manualChange = false;
                } else {

                    // Each handler receives null from the as-cast for the other cell type and
                    // returns, so only the matching one writes the parameter.
                    OnComboboxValueChanged(param, gridView.Rows[row].Cells[col] as DataGridViewComboBoxCell);
                    OnTextCellValueChanged(param, gridView.Rows[row].Cells[col] as DataGridViewTextBoxCell);

                    // A new selection can enable, disable or hide other rows and change units and
                    // the cursor. That is why both are recomputed after the write.
                    SetCursorTrigger();

                    // Refresh the grid enable state
                    RefreshGrid();
                }
            }
        }

        /// <summary>
        /// Computes value * 100 / total, truncated. For example, 250 points of 1000 gives 25.
        /// Returns 0 when the total is 0.
        /// </summary>
        private int FromValueToPercentage(double value) {
            var totalPointNumber = view.TraceMaximumPointNumber;
            var percentage = 0;

            if(totalPointNumber != 0) {
                percentage = (int)(value * 100 / totalPointNumber);
            }

            return percentage;
        }

        /// <summary>
        /// Integer arithmetic: 33 percent of 250 gives 8250 / 100 = 82. Converting back gives 82 *
        /// 100 / 250 = 32.8, which becomes 32, so the displayed percentage can fall by one after a
        /// round trip. With a total of 0, the percentage itself is returned.
        /// </summary>
        private double FromPercentageToValue(int val) {
            var refTrigPoint = (double)val;
            var totalPointNumber = view.TraceMaximumPointNumber;

            if(totalPointNumber != 0) {
                //Convert percentage to point ref value
                var newValue = (val * totalPointNumber / MaximumPercentageValue);
                refTrigPoint = newValue;
            }

            return refTrigPoint;
        }

        /// <summary>
        /// Values that do not parse as double are silently ignored. PTRGNO accepts 0 to 100
        /// inclusive, and the int cast truncates fractions, so 12.9 is stored as 12 percent. All
        /// other parameters receive the parsed value unchanged.
        /// </summary>
        private void OnTextCellValueChanged(ICAParameter modifiedParameter, DataGridViewTextBoxCell textCell) {
            if(textCell != null && textCell.Value != null) {
                // Is it a valid double value?
                double newValue;
                if(double.TryParse(textCell.Value.ToString(), out newValue)) {
                    if(modifiedParameter.Index != "PTRGNO") {
                        UtilityFunctions.ChangeParameterValue(modifiedParameter, newValue);
                    } else {
                        if(newValue >= MinimumPercentageValue && newValue <= MaximumPercentageValue) {
                            // because of device working with device point we need to convert the value
                            double refTrigPoint = FromPercentageToValue((int)newValue);

                            UtilityFunctions.ChangeParameterValue(modifiedParameter, refTrigPoint);
                        } else {
                            // The message shows the rejected value, the bounds and the PTRGNO
                            // unit. The cell is then restored to the percentage of the device's
                            // current point number.
                            var msg = string.Format(
                                CultureInfo.CurrentCulture,
                                Resources.Control_DataTrace_ErrorOutOfRange,
                                newValue,
                                MinimumPercentageValue,
                                MaximumPercentageValue,
                                triggers["PTRGNO"].Unit
                            );

                            UtilityFunctions.ShowDialog(dataTraceManager, view.ParentApplication, msg,
                                CAMessageBoxButtons.OK, CAMessageBoxIcon.Error, false
                            );

                            var value = FromValueToPercentage(triggers["PTRGNO"].CurrentValue);
                            textCell.Value = value;

                            gridView.RefreshEdit();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// An option matches when its caption occurs anywhere in the combo text. The last matching
        /// option in Options order wins. -1 means no option matched, and the parameter is left
        /// unchanged.
        /// </summary>
        private void OnComboboxValueChanged(ICAParameter modifiedParameter, DataGridViewComboBoxCell combo) {
            if(combo != null) {
                string optionCaption = combo.Value.ToString();
                int optionValue = -1;
                foreach(ICAOption caOption in modifiedParameter.Options) {
                    if(optionCaption.Contains(caOption.Caption)) {
                        optionValue = caOption.Value;
                    }
                }

                if(optionValue > -1) {
                    UtilityFunctions.ChangeParameterValue(modifiedParameter, optionValue);
                }
            }
        }

        /// <summary>
        /// Commits combo edits as soon as they become dirty. This makes CellValueChanged fire on
        /// selection instead of when the cell loses focus.
        /// </summary>
        private void GridTriggerSettingsCurrentCellDirtyStateChanged(object sender, EventArgs e) {
            if(gridView.CurrentCell is DataGridViewComboBoxCell) {
                gridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// Acts only when the editing control is a TextBox, for example when typed text cannot be
        /// converted to a value cell's int or double type. It shows the error and re-enters editing
        /// with the text selected.
        /// </summary>
        private void GridTriggerSettingsDataError(object sender, DataGridViewDataErrorEventArgs e) {
            var textBox = gridView.EditingControl as TextBox;
            if(textBox != null) {
                UtilityFunctions.ShowDialog(dataTraceManager, view.ParentApplication, Resources.Control_DataTrace_ErrorIncorrectValue,
                    CAMessageBoxButtons.OK, CAMessageBoxIcon.Error, false
                );

                //Only going to re-enter editing mode
                gridView.BeginEdit(true);
                textBox.SelectAll();
            }
        }

        /// <summary>
        /// Disabling greys and deselects every cell. Enabling restores colors only for rows
        /// recorded as enabled in rowEnableStates, so rows disabled by EnableRow stay grey.
        /// </summary>
        private void GridTriggerSettingsEnabledChanged(object sender, EventArgs e) {
            if(!gridView.Enabled) {
                foreach(DataGridViewRow row in gridView.Rows) {
                    foreach(DataGridViewCell cell in row.Cells) {
                        cell.Style.BackColor = readOnlyBackColor;
                        cell.Style.ForeColor = readOnlyForeColor;
                        cell.Selected = false;
                    }
                }
            } else {
                foreach(DataGridViewRow row in gridView.Rows) {
                    if((bool)rowEnableStates[row.Index]) {
                        foreach(DataGridViewCell cell in row.Cells) {
                            cell.Style.BackColor = row.DefaultCellStyle.BackColor;
                            cell.Style.ForeColor = row.DefaultCellStyle.ForeColor;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// PopulateRow adds one row per call, so each call appends exactly one state entry,
        /// starting as enabled. Rows added while the grid is disabled are greyed at once.
        /// </summary>
        private void GridTriggerSettingsRowsAdded(object sender, DataGridViewRowsAddedEventArgs e) {
            rowEnableStates.Add(true);
            
            if(!gridView.Enabled) {
                for(var i = 0; i < e.RowCount; i++) {
                    foreach(DataGridViewCell cell in gridView.Rows[e.RowIndex + i].Cells) {
                        cell.Style.BackColor = readOnlyBackColor;
                        cell.Style.ForeColor = readOnlyForeColor;
                    }
                }
            }
        }

        /// <summary>
        /// Clears and refills the dictionary, writing each parameter's current value back through
        /// ChangeParameterValue. TRGADD is kept out of the dictionary but still goes through role
        /// mapping. A duplicate Index makes Add throw ArgumentException. Returns true when at least
        /// one parameter was stored.
        /// </summary>
        private bool InitParameters() {
            initializing = true;
            
            triggers.Clear();

            if(dataTraceManager.Device.Parameters == null) {
                return false;
            }

            // --- Trigger Settings

            var triggerSettings = GetTriggerParameters();

            if(triggerSettings != null) {
                foreach(var param in triggerSettings) {
                    if(param.Index != "TRGADD") {
                        UtilityFunctions.ChangeParameterValue(param, param.CurrentValue);
                        triggers.Add(param.Index, param);
                    }

                    // Each role accepts one name from each naming set, and the edge roles also
                    // accept a slope name. A later match for the same role overwrites an earlier
                    // one.
                    if (param.Index == "TRGCOMBINATION" || param.Index == "MONTRGCOMBO") {
                        triggerMultipleSelection = param.Index;
                    } else if(param.Index == "TRGC1SEL" || param.Index == "MONTRGASEL") {
                        triggerSelectionA = param.Index;
                    } else if(param.Index == "TRGC2" || param.Index == "MONTRGALVL") {
                        triggerLevelA = param.Index;
                    } else if(param.Index == "TRGC1EDGE" || param.Index == "MONTRGAEDGE" || param.Index == "TRGSLOPE") {
                        triggerEdgeA = param.Index;
                    } else if(param.Index == "TRG2C1SEL" || param.Index == "MONTRGBSEL") {
                        triggerSelectionB = param.Index;
                    } else if(param.Index == "TRG2C2" || param.Index == "MONTRGBLVL") {
                        triggerLevelB = param.Index;
                    } else if(param.Index == "TRG2C1EDGE" || param.Index == "MONTRGBEDGE" || param.Index == "TRG2SLOPE") {
                        triggerEdgeB = param.Index;
                    }
                }
            }

            initializing = false;
            return (triggers.Count > 0);
        }

        /// <summary>
        /// The data trace (LogicAnalyzer) reads the DTRACETRG parameters, the real-time trace
        /// (TraceData) the MONTRG ones. Returns null for other traces.
        /// </summary>
        private ICollection<ICAParameter> GetTriggerParameters() {
            // When both the TraceData and LogicAnalyzer bits are set, the DTRACETRG set wins
            // because it is assigned second. paramTrgSelMonitoring is set only for exactly
            // TraceData plus Waveform, and only when a TRGMONITORING parameter exists.
            ICollection<ICAParameter> triggerSettings = null;

            if((dataTraceManager.TraceType & TraceFunctionType.TraceData) != TraceFunctionType.NotDefined) {
                triggerSettings =
                    dataTraceManager.Device.ParameterManager.FindParametersByRole("MONTRG");

                if(dataTraceManager.TraceType == (TraceFunctionType.TraceData | TraceFunctionType.Waveform)) {
                    var monitoring =
                        dataTraceManager.Device.ParameterManager.FindParametersByRole(
                            "TRGMONITORING");

                    if(monitoring.Count > 0) {
                        paramTrgSelMonitoring = monitoring.First();
                    }
                }
            }

            if((dataTraceManager.TraceType & TraceFunctionType.LogicAnalyzer) != TraceFunctionType.NotDefined) {
                triggerSettings = dataTraceManager.Device.ParameterManager.FindParametersByRole(
                    "DTRACETRG");
            }

            return triggerSettings;
        }

        /// <summary>
        /// Builds the cells in column order: description, then the selection cell (monitoring Index
        /// text, option combo or value text box), then the value text, units and parameter Index.
        /// param.Options must be non-null, because its Count is read.
        /// </summary>
        private void PopulateRow(string index) {
            if(!triggers.TryGetValue(index, out ICAParameter param)) {
                return;
            }
            var dataGridRow = new DataGridViewRow();

            UtilityFunctions.PopulateRowTextCell(dataGridRow, param.ShortDescription);

            // In waveform trace-data mode, selection A shows the monitoring parameter's Index as
            // plain text instead of a combo.
            if(dataTraceManager.TraceType == (TraceFunctionType.TraceData | TraceFunctionType.Waveform) && param.Index == triggerSelectionA &&
                paramTrgSelMonitoring != null) {
                UtilityFunctions.PopulateRowTextCell(dataGridRow, paramTrgSelMonitoring.Index);
            } else if(param.Options.Count > 0) {
                UtilityFunctions.PopulateRowParameterSelection(param, dataTraceManager, dataGridRow);
            } else {
                PopulateRowValue(param, dataGridRow);
            }

            // Only selection rows get value text. It is the monitoring description in waveform
            // mode, empty in multiple-selection mode, and otherwise the resolved signal's current
            // option caption.
            if(param.Index == triggerSelectionA || param.Index == triggerSelectionB) {
                if(dataTraceManager.TraceType == (TraceFunctionType.TraceData | TraceFunctionType.Waveform) && paramTrgSelMonitoring != null) {
                    UtilityFunctions.PopulateRowTextCell(dataGridRow, paramTrgSelMonitoring.ShortDescription);
                } else {
                    var optionString = string.Empty;
                    if(!triggers.ContainsKey(triggerMultipleSelection)) {
                        var selectedParam = GetTriggerSelectedParameter(param);
                        optionString = UtilityFunctions.FindOptionString(selectedParam.Options, (int)selectedParam.CurrentValue);
                    }

                    UtilityFunctions.PopulateRowTextCell(dataGridRow, optionString);
                }
            } else {
                UtilityFunctions.PopulateRowTextCell(dataGridRow, string.Empty);
            }

            PopulateRowUnits(param, dataGridRow);
            UtilityFunctions.PopulateRowTextCell(dataGridRow, param.Index);

            gridView.Rows.Add(dataGridRow);
        }

       
       
        /// <summary>
        /// Waveform mode uses the parameter's own Unit. Selection, level and IO rows use their
        /// selection's resolved units. Other rows get a cell with no value. The cell is always
        /// read-only.
        /// </summary>
        private void PopulateRowUnits(ICAParameter param, DataGridViewRow dataGridRow) {
            var cell = new DataGridViewTextBoxCell();
            if(dataTraceManager.TraceType == (TraceFunctionType.TraceData | TraceFunctionType.Waveform)) {
                cell.Value = param.Unit;
            } else if(param.Index == triggerSelectionA || param.Index == triggerSelectionB) {
                cell.Value = GetTriggerSelectionUnits(param.Index);
            } else if (param.Index == triggerLevelA || param.Index == "TRGC2IO") {
                cell.Value = GetTriggerSelectionUnits(triggerSelectionA);
            } else if (param.Index == triggerLevelB || param.Index == "TRG2C2IO") {
                cell.Value = GetTriggerSelectionUnits(triggerSelectionB);
            }

            dataGridRow.Cells.Add(cell);
            cell.ReadOnly = true;
        }

        /// <summary>
        /// In multiple-selection mode the selection's own Unit is used. Otherwise the units come
        /// from its resolved signal. Returns empty when the selection key is absent.
        /// </summary>
        private string GetTriggerSelectionUnits(string triggerSelection) {
            var triggerSelectionUnits = string.Empty;

            if (triggers.ContainsKey(triggerSelection)) {
                triggerSelectionUnits = triggers.ContainsKey(triggerMultipleSelection)
                    ? triggers[triggerSelection].Unit
                    : GetTriggerSelectedUnit(triggers[triggerSelection]);
            }

            return triggerSelectionUnits;
        }

        /// <summary>
        /// PTRGNO is shown as an int percentage of the trace length. Other values are shown as
        /// formatted doubles. ReadOnly follows IsEditable until EnableRow changes it.
        /// </summary>
        private void PopulateRowValue(ICAParameter param, DataGridViewRow dataGridRow) {
            var cell = new DataGridViewTextBoxCell();

            if(param.Index == "PTRGNO") {
                cell.ValueType = typeof(int);
                var percentage = FromValueToPercentage(triggers["PTRGNO"].CurrentValue);
                cell.Value = percentage;
            } else {
                cell.ValueType = typeof(double);
                cell.Value = UtilityFunctions.FormatDoubleForGui(param.CurrentValue);
            }

            dataGridRow.Cells.Add(cell);
            cell.ReadOnly = !param.IsEditable;
        }

        /// <summary>
        /// For each row, first syncs cell values and units from the parameters, then sets enable
        /// state and visibility by parameter index. When the trace type includes Waveform, every
        /// row is disabled afterwards, overriding the earlier decisions.
        /// </summary>
        private void RefreshGrid() {
            var recordingWaveform = (dataTraceManager.TraceType & TraceFunctionType.Waveform) != TraceFunctionType.NotDefined;

            foreach(DataGridViewRow row in gridView.Rows) {
                var parameterIndex = (string)row.Cells[columnParamIndex.Index].Value;

                // Update the selected param with the device param current value
                UpdateCurrentParameterValues(row, parameterIndex);

                var isTriggerAEnabled = GetTriggerAEnabled();
                var isTriggerBEnabled = GetTriggerBEnabled();
                // True only in the normal two-trigger layout. There the selection rows stay
                // enabled even when their trigger is at Step, so the user can select it again.
                var checkTrigger = !triggers.ContainsKey("TRGONOFF") && !triggers.ContainsKey(triggerMultipleSelection);
                switch(parameterIndex) {
                    case "TRGC2IO":
                        UpdateTriggerLevelIo(triggerSelectionA, row, isTriggerAEnabled);
                        break;
                    case "TRG2C2IO":
                        UpdateTriggerLevelIo(triggerSelectionB, row, isTriggerBEnabled);
                        break;
                    case "TRG1_FILTER":
                        UpdateTriggerFilter(triggerSelectionA, row, isTriggerAEnabled);
                        break;
                    case "TRG2_FILTER":
                        UpdateTriggerFilter(triggerSelectionB, row, isTriggerBEnabled);
                        break;
                    case "TRGPOS":
                        UpdateTriggerPosition(row);
                        break;
                    case "PTRGNO":
                    case "TRGMULTITRIGGEROP":
                        UpdateTriggerMultiple(row);
                        break;
                    default:
                        if(parameterIndex == triggerSelectionA) {
                            var isEnabled = isTriggerAEnabled ? true : checkTrigger;

                            //Don't show trigger selection table 0 when it is single trigger A enabled mode (Step ActSW, etc)
                            if (triggers.ContainsKey(triggerSelectionA) && triggers[triggerSelectionA].Minimum == triggers[triggerSelectionA].Maximum && triggers[triggerSelectionA].Minimum == 0) {
                                isEnabled = false;
                            }

                            UpdateTriggerSelection(row, isEnabled);
                        } else if(parameterIndex == triggerSelectionB) {
                            var isEnabled = isTriggerBEnabled ? true : checkTrigger;
                            UpdateTriggerSelection(row, isEnabled);
                        } else if(parameterIndex == triggerLevelA) {
                            UpdateTriggerLevel(triggerSelectionA, row, isTriggerAEnabled);
                        } else if(parameterIndex == triggerLevelB) {
                            UpdateTriggerLevel(triggerSelectionB, row, isTriggerBEnabled);
                        } else if(parameterIndex == triggerEdgeA) {
                            UpdateTriggerEdge(triggerSelectionA, row, isTriggerAEnabled);
                        } else if(parameterIndex == triggerEdgeB) {
                            UpdateTriggerEdge(triggerSelectionB, row, isTriggerBEnabled);
                        }

                        break;
                }

                // Apply the read-only setting to waveform recording rows
                if (recordingWaveform) {
                    // This runs after the per-index logic, so in waveform recording every row ends
                    // up read-only and grey.
                    EnableRow(row, false);
                }
            }
        }

        /// <summary>
        /// TRGONOFF enables A unless it is Off. In multiple-selection mode, A is enabled unless the
        /// mode is Disable or TriggerB. In normal mode, A is enabled when selection A is not Step,
        /// compared as an exact double.
        /// </summary>
        private bool GetTriggerAEnabled() {
            var triggerAEnabled = false;

            if(triggers.ContainsKey("TRGONOFF")) {
                var value = triggers["TRGONOFF"].CurrentValue;
                triggerAEnabled = !value.AreAlmostEqual((double)OnOffStatus.Off);
            } else if(triggers.ContainsKey(triggerMultipleSelection)) {
                var multipleSelectionValue = triggers[triggerMultipleSelection].CurrentValue;
                triggerAEnabled = !multipleSelectionValue.AreAlmostEqual((double)TriggerMultipleStatus.Disable) &&
                            !multipleSelectionValue.AreAlmostEqual((double)TriggerMultipleStatus.TriggerB);
            } else if(triggers.ContainsKey(triggerSelectionA)) {
                triggerAEnabled = triggers[triggerSelectionA].CurrentValue != (double)TriggerSelection.Step;
            }

            return triggerAEnabled;
        }

        /// <summary>
        /// There is no TRGONOFF branch, so B is never enabled in the on/off layout. In
        /// multiple-selection mode, B is enabled unless the mode is Disable or TriggerA.
        /// </summary>
        private bool GetTriggerBEnabled() {
            var triggerBEnabled = false;

            if(triggers.ContainsKey(triggerMultipleSelection)) {
                var multipleSelectionValue = triggers[triggerMultipleSelection].CurrentValue;
                triggerBEnabled = !multipleSelectionValue.AreAlmostEqual((double)TriggerMultipleStatus.Disable) &&
                            !multipleSelectionValue.AreAlmostEqual((double)TriggerMultipleStatus.TriggerA);
            } else if(triggers.ContainsKey(triggerSelectionB)) {
                triggerBEnabled = triggers[triggerSelectionB].CurrentValue != (double)TriggerSelection.Step;
            }

            return triggerBEnabled;
        }

        /// <summary>
        /// In the on/off and multiple-selection layouts, the edge row follows its trigger's enabled
        /// flag. In normal mode it is enabled unless the selection is at Step.
        /// </summary>
        private void UpdateTriggerEdge(string triggerSelection, DataGridViewRow row, bool triggerSelectionEnabled) {
            if(triggers.ContainsKey("TRGONOFF")) {
                EnableRow(row, triggerSelectionEnabled);
            } else if(triggers.ContainsKey(triggerMultipleSelection)) {
                EnableRow(row, triggerSelectionEnabled);
            } else if(triggers.ContainsKey(triggerSelection)) {
                EnableRow(row, !triggers[triggerSelection].CurrentValue.AreAlmostEqual((double)TriggerSelection.Step));
            }
        }

        /// <summary>
        /// In normal mode the level row is hidden when the selection equals its maximum, exactly
        /// when UpdateTriggerLevelIo shows the IO row instead. In multiple-selection mode without
        /// TraceData, it is hidden at KSeriesDigitalSignalIndex or above, again exactly when the IO
        /// row shows.
        /// </summary>
        private void UpdateTriggerLevel(string triggerSelection, DataGridViewRow row, bool triggerSelectionEnabled) {
            if(triggers.ContainsKey(triggerSelection)) {
                var value = triggers[triggerSelection].CurrentValue;

                // --- Hide the step act-SW signal, the Trigger source and Trigger table are being configured on only one trigger-On/Off parameter
                if(triggers.ContainsKey("TRGONOFF")) {
                    EnableRow(row, triggerSelectionEnabled);
                } else if(triggers.ContainsKey(triggerMultipleSelection)) {
                    //It is not hiding row for Act-SW signal if mode is trace data
                    if((dataTraceManager.TraceType & TraceFunctionType.TraceData) != TraceFunctionType.NotDefined) {
                        row.Visible = true;
                    } else {
                        row.Visible = value < KSeriesDigitalSignalIndex;
                    }

                    EnableRow(row, triggerSelectionEnabled);
                } else { // --- Normal Mode
                    var maximumValue = triggers[triggerSelection].Maximum;
                    row.Visible = !value.AreAlmostEqual(maximumValue);
                    EnableRow(row, !value.AreAlmostEqual((double)TriggerSelection.Step));
                }
            }
        }

        private void UpdateTriggerSelection(DataGridViewRow row, bool triggerSelectionEnabled) {
            EnableRow(row, triggerSelectionEnabled);
        }

        // Trigger Monitoring Mode parameter enable logic
        private void UpdateTriggerMultiple(DataGridViewRow row) {
            var rowEnable = false;
            if(triggers.ContainsKey(triggerSelectionA)) {
                rowEnable = !triggers[triggerSelectionA].CurrentValue.AreAlmostEqual((double)TriggerSelection.Step);
            }

            if(triggers.ContainsKey(triggerSelectionB)) {
                rowEnable = rowEnable || !triggers[triggerSelectionB].CurrentValue.AreAlmostEqual((double)TriggerSelection.Step);
            }

            EnableRow(row, rowEnable);
        }

        /// <summary>
        /// In the normal layout the position row's state is left as it was.
        /// </summary>
        private void UpdateTriggerPosition(DataGridViewRow row) {
            if(triggers.ContainsKey("TRGONOFF")) {
                EnableRow(row, !triggers["TRGONOFF"].CurrentValue.AreAlmostEqual((double)OnOffStatus.Off));
            } else if(triggers.ContainsKey(triggerMultipleSelection)) {
                var curValue = triggers[triggerMultipleSelection].CurrentValue;
                EnableRow(row, !curValue.AreAlmostEqual((double)TriggerMultipleStatus.Disable));
            }
        }

        /// <summary>
        /// Filter rows exist only in multiple-selection mode. They are enabled when their trigger
        /// is enabled and TriggerHasFilter reports a filter for its selection.
        /// </summary>
        private void UpdateTriggerFilter(string triggerSelection, DataGridViewRow row, bool triggerSelectionEnabled) {
            if(triggers.ContainsKey(triggerMultipleSelection) && triggers.ContainsKey(triggerSelection)) {
                EnableRow(row, triggerSelectionEnabled && UtilityFunctions.TriggerHasFilter(triggers[triggerSelection]));
            }
        }

        /// <summary>
        /// The IO row shows in place of the level row. In multiple-selection mode that happens at
        /// KSeriesDigitalSignalIndex or above, for example a value of 70 shows it and 10 hides it.
        /// In normal mode it happens at the selection's maximum, and the enable state is left
        /// untouched.
        /// </summary>
        private void UpdateTriggerLevelIo(string triggerSelection, DataGridViewRow row, bool triggerSelectionEnabled) {
            if(triggers.ContainsKey(triggerSelection)) {
                if(triggers.ContainsKey(triggerMultipleSelection)) {
                    row.Visible = triggers[triggerSelection].CurrentValue >= KSeriesDigitalSignalIndex;
                    EnableRow(row, triggerSelectionEnabled);
                } else {
                    row.Visible = triggers[triggerSelection].CurrentValue.AreAlmostEqual(triggers[triggerSelection].Maximum);
                }
            }
        }

        /// <summary>
        /// Does nothing during Initialize. For option parameters, it selects the combo item
        /// containing the caption of the option equal to the current value. Text cells are
        /// rewritten only when their parsed number differs from the parameter, which avoids
        /// reformatting a value that already matches.
        /// </summary>
        private void UpdateCurrentParameterValues(DataGridViewRow row, string index) {
            if(beingInitialized) {
                return;
            }

            if(triggers.TryGetValue(index, out var param)) {
                if(param.Options.Count > 0) {
                    var cell = row.Cells[columnSelection.Index] as DataGridViewComboBoxCell;
                    if(cell != null) {
                        foreach(var option in param.Options) {
                            if(((double)option.Value).AreAlmostEqual(param.CurrentValue)) {
                                foreach(string item in cell.Items) {
                                    if(item.Contains(option.Caption)) {
                                        cell.Value = item;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                } else {
                    var cell = row.Cells[columnSelection.Index] as DataGridViewTextBoxCell;
                    if(cell != null) {
                        if(param.Index == "PTRGNO") {
                            var value = FromValueToPercentage(param.CurrentValue);
                            // Avoid to overwrite the value when both cell value and parameter value is the same
                            // since it generates conversion accuracy error.
                            if(int.TryParse(cell.Value.ToString(), NumberStyles.Number, CultureInfo.CurrentCulture, out var cellValue)) {
                                if(cellValue != value) {
                                    cell.Value = UtilityFunctions.FormatIntegerForGui(value);
                                }
                            }
                        } else {
                            var paramValue = param.CurrentValue;

                            // Avoid to overwrite the value when both cell value and parameter value is the same
                            // since it may generate conversion accuracy error.
                            if (double.TryParse(cell.Value.ToString(), NumberStyles.Number, CultureInfo.CurrentCulture, out var cellValue)) {
                                if (cellValue != paramValue) {
                                    cell.Value = UtilityFunctions.FormatDoubleForGui(paramValue);
                                }
                            }  
                        }
                    }
                }

                //Update Value cell in case that Trigger Selection parameter has been changed
                if (columnValue.Visible) {
                    // Selection rows get the caption of their resolved signal. Other rows get
                    // empty text.
                    row.Cells[columnValue.Index].Value = GetTriggerSelectedName(param);
                }

                // Update the param units since it could have been changed
                UpdateParameterUnits(param, row);
            }
        }

        /// <summary>
        /// Mirrors the units choices of PopulateRowUnits without its waveform branch, so on refresh
        /// selection and level rows always get their selection's resolved units. Other rows keep
        /// their units cell as it is.
        /// </summary>
        private void UpdateParameterUnits(ICAParameter parameter, DataGridViewRow row) {
            if (parameter == null || row == null) {
                return;
            }

            if (parameter.Index == triggerSelectionA || parameter.Index == triggerSelectionB) {
                row.Cells[columnUnits.Index].Value = GetTriggerSelectionUnits(parameter.Index);
            } else if (parameter.Index == triggerLevelA || parameter.Index == "TRGC2IO") {
                row.Cells[columnUnits.Index].Value = GetTriggerSelectionUnits(triggerSelectionA);
            } else if (parameter.Index == triggerLevelB || parameter.Index == "TRG2C2IO") {
                row.Cells[columnUnits.Index].Value = GetTriggerSelectionUnits(triggerSelectionB);
            }
        }
        #endregion
    }

    #endregion
}
