namespace Omron.Controls.DataTrace
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Forms;

    using Omron.Common.DataModel;
    using Omron.Common.Resources;
    
    using Resources = Omron.Common.Resources.Resources;

    /// <summary>
    /// Configuration settings Tab.
    /// </summary>
    public partial class GridConfigurationSettings : GridParameters
    {
        #region Attributes
        /// <summary>
        /// Reflects the row number a non valid number is.
        /// </summary>
        private readonly List<int> valuesNotAvailables = new List<int> { 21, 23 };

        /// <summary>
        /// An instance of the manager for gathering data from selected device.
        /// </summary>
        private ICADataTraceManager dataTraceManager;

        /// <summary>
        /// Feedback for a cell value to be show change.
        /// </summary>
        private bool editing = false;

        /// <summary>
        /// Current index of Smoothing parameter into grid.
        /// </summary>
        private int indexSmoothingRow = 3;

        /// <summary>
        /// Last value set to Smoothing parameter into grid.
        /// </summary>
        private int lastSmooth;

        /// <summary>
        /// Variable that configures the collection of parameters that will be used to populate the grid.
        /// The configuration of the order of the parameters is given by this collection.
        /// </summary>
        private List<ICAParameter> parameters = new List<ICAParameter>();

        /// <summary>
        /// Instance to the parameter FFT Smoothing.
        /// </summary>
        private ICAParameter paramSmooth;

        /// <summary>
        /// Background read-only color.
        /// </summary>
        private Color readOnlyBackColor;

        /// <summary>
        /// Foreground read-only color.
        /// </summary>
        private Color readOnlyForeColor;

        /// <summary>
        /// Instance of the controller, so it is able to notify clicks on the links ('Typical value' and 'Recommended value').
        /// </summary>
        private DataTraceController view;
        #endregion Attributes

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the GridConfigurationSettings class.
        /// </summary>
        public GridConfigurationSettings()
        {
            this.InitializeComponent();
            this.LoadStrings();
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets the name of the Tab.
        /// </summary>
        public override string Caption
        {
            get
            {
                return Omron.Common.Resources.Resources.Control_DataTrace_TabGeneralSettings;
            }
        }

        /// <summary>
        /// Gets the name of the grid.
        /// </summary>
        public override string GridName
        {
            get
            {
                return "ConfigSettingsGrid";
            }
        }

        #endregion Properties

        /// <summary>
        /// Gets the grid view.
        /// </summary>
        public override System.Windows.Forms.Control GridView
        {
            get
            {
                return this.gridView;
            }
        }

        #region Methods

        /// <summary>
        /// Clean Grid and clears its rows.
        /// </summary>
        public override void CleanAndRepopulate()
        {
        }

        /// <summary>
        /// Clears Grid of its rows.
        /// </summary>
        public override void ClearSettings()
        {
            this.gridView.Rows.Clear();
            // Repaints at once so the empty grid shows without waiting for the next paint.
            this.gridView.Update();
        }

        /// <summary>
        /// Perform the actions to disable the grid view.
        /// </summary>
        public override void DisableGraphicComponent()
        {
            this.gridView.Enabled = false;
        }

        /// <summary>
        /// Perform the actions to enable the grid view.
        /// </summary>
        public override void EnableGraphicComponent()
        {
            this.gridView.Enabled = true;
        }

        /// <summary>
        /// <see cref="GridParameters.Initialize"/>
        /// </summary>
        /// <param name="dataManager">Instance of dataTraceManager.</param>
        /// <param name="controlView">Instance of Controller.</param>
        /// <param name="settings">Object with configuration properties.</param>
        /// <returns>true if initialized, false if not.</returns>
        public override bool Initialize(ICADataTraceManager dataManager, DataTraceController controlView, ConfigurationProperty settings)
        {
            // Headers are loaded again here so they take the resource strings current at
            // initialization.
            this.LoadStrings();

            this.dataTraceManager = dataManager;

            this.view = controlView;

            this.readOnlyBackColor = settings.ReadOnlyBackgroundColor;
            this.readOnlyForeColor = settings.ReadOnlyForegroundColor;

            this.gridView.AllowUserToResizeColumns = settings.AllowColumnMove;
            // With automatic width every column sizes to its cells, so widths restored from
            // settings do not hold.
            this.gridView.AutoSizeColumnsMode = settings.ColumnAutoWidth ? System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells : System.Windows.Forms.DataGridViewAutoSizeColumnsMode.None;

            this.PopulateParameters();

            return true;
        }

        /// <summary>
        /// This function is used to reload width of the columns.
        /// </summary>
        /// <param name="props">Dictionary with grid configuration.</param>
        public override void OnSettingsLoad(IDictionary<string, object> props)
        {
            object value;
            // The keys must match those written in OnSettingsSave. Stored values are cast straight
            // to int.
            if (props.TryGetValue("ConfigurationTab.DescriptionColumn.Width", out value))
            {
                this.columnDescription.Width = (int)value;
            }

            if (props.TryGetValue("ConfigurationTab.ValueColumn.Width", out value))
            {
                this.columnValue.Width = (int)value;
            }

            if (props.TryGetValue("ConfigurationTab.UnitsColumn.Width", out value))
            {
                this.columnUnits.Width = (int)value;
            }

            if (props.TryGetValue("ConfigurationTab.RangeColumn.Width", out value))
            {
                this.columnRange.Width = (int)value;
            }
        }

        /// <summary>
        /// Save column width into the dictionary.
        /// </summary>
        /// <param name="props">Dictionary with grid configuration.</param>
        public override void OnSettingsSave(IDictionary<string, object> props)
        {
            props["ConfigurationTab.DescriptionColumn.Width"] = this.columnDescription.Width;
            props["ConfigurationTab.ValueColumn.Width"] = this.columnValue.Width;
            props["ConfigurationTab.UnitsColumn.Width"] = this.columnUnits.Width;
            props["ConfigurationTab.RangeColumn.Width"] = this.columnRange.Width;
        }

        /// <summary>
        /// <see cref="GridParameters.OnTabStateChanged"/>
        /// </summary>
        /// <param name="tabState">Configuration of the tab.</param>
        public override void OnTabStateChanged(TabCtrlConfig tabState)
        {
            switch (tabState)
            {
                case TabCtrlConfig.Enable:
                    this.EnableGraphicComponent();
                    break;
                case TabCtrlConfig.Disable:
                    this.DisableGraphicComponent();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Populate rows with respective information of the parameter calls device.
        /// </summary>
        public override void PopulateParameters()
        {
            // Without a manager or a device nothing is added and the grid is left unchanged.
            if (this.dataTraceManager == null)
            {
                return;
            }

            if (this.dataTraceManager.Device == null)
            {
                return;
            }

            // False when none of the four FFT parameters exists on the device. In that case no
            // rows are added.
            if (this.InitParameters())
            {
                foreach (ICAParameter param in this.parameters)
                {
                    this.PopulateRow(param);
                    if (this.paramSmooth != null && param.Index == this.paramSmooth.Index)
                    {
                        // Records the grid row that holds smoothing, taken right after that row is
                        // added. The default of 3 matches the fourth position used when all four
                        // parameters exist.
                        this.indexSmoothingRow = this.gridView.RowCount - 1;
                    }
                }
            }
        }

        /// <summary>
        /// This method is used in the main control the need to access the method Parent.
        /// </summary>
        public void SelectParent()
        {
            this.Parent.Select();
            this.Parent.Focus();
        }

        /// <summary>
        /// Load strings that are candidates for auto-translation.
        /// </summary>
        public override void LoadStrings()
        {
            this.columnDescription.HeaderText = Omron.Common.Resources.Resources.Control_DataTrace_Parameter;
            this.columnValue.HeaderText = Omron.Common.Resources.Resources.Control_DataTrace_Value;
            this.columnRange.HeaderText = Omron.Common.Resources.Resources.Control_DataTrace_Range;
            this.columnUnits.HeaderText = Omron.Common.Resources.Resources.Control_DataTrace_Units;
        }

        /// <summary>
        /// Function that compose the string to use for range in grid.
        /// </summary>
        /// <param name="min">Minimum value from the parameter.</param>
        /// <param name="max">Maximum value from the parameter.</param>
        /// <returns>String representing the range.</returns>
        private static string ComposeRangeString(double min, double max)
        {
            // The numbers are formatted with the current culture, for example min 0 and max 100
            // give "[ 0 : 100 ]".
            return Convert.ToString("[ " + min + " : " + max + " ]", CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Populates a row with the information of the parameter 'value' column.
        /// </summary>
        /// <param name="param">Current value of the parameter chosen.</param>
        /// <param name="dataGridRow">The grid row to populate.</param>
        private static void PopulateValue(ICAParameter param, DataGridViewRow dataGridRow)
        {
            // A parameter with a non-empty Index gets a spinner with step 1, bounded by its
            // minimum and maximum. Anything else gets a text cell.
            if (!string.IsNullOrEmpty(param.Index))
            {
                NumericUpDownCell numericCell = new NumericUpDownCell();
                numericCell.Value = param.CurrentValue;
                numericCell.Increment = Convert.ToDecimal(1);
                numericCell.Minimum = Convert.ToDecimal(param.Minimum);
                numericCell.Maximum = Convert.ToDecimal(param.Maximum);

                dataGridRow.Cells.Add(numericCell);
                numericCell.ReadOnly = false;
            }
            else
            {
                DataGridViewTextBoxCell dataGridCell = new DataGridViewTextBoxCell();
                dataGridCell.Value = param.CurrentValue.ToString(CultureInfo.CurrentCulture);

                dataGridRow.Cells.Add(dataGridCell);
                dataGridCell.ReadOnly = false;
                // Typing the cell as double makes the grid parse the entry. Text that is not a
                // number raises DataError instead of reaching CellValueChanged.
                dataGridCell.ValueType = typeof(double);
            }
        }

        /// <summary>
        /// Disables a row with enable/disable .
        /// </summary>
        /// <param name="row">The grid row to deactivate/activate.</param>
        /// <param name="enable">If is enable or not.</param>
        private void EnableRow(DataGridViewRow row, bool enable)
        {
            // The enable branch reads the row's default style through cell.RowIndex, so the row
            // must already be in the grid. Before that the index is -1.
            if (enable)
            {
                foreach (DataGridViewCell cell in row.Cells)
                {
                    cell.ReadOnly = false;
                    cell.Style.BackColor = this.gridView.Rows[cell.RowIndex].DefaultCellStyle.BackColor;
                    cell.Style.ForeColor = this.gridView.Rows[cell.RowIndex].DefaultCellStyle.ForeColor;
                }
            }

            if (!enable)
            {
                foreach (DataGridViewCell cell in row.Cells)
                {
                    cell.ReadOnly = true;
                    cell.Style.BackColor = this.readOnlyBackColor;
                    cell.Style.ForeColor = this.readOnlyForeColor;
                }
            }
        }

        /// <summary>
        /// Initializes list of parameters.
        /// </summary>
        /// <returns>true if any parameter found for this tab configuration, false if not.</returns>
        private bool InitParameters()
        {
            bool result = false;

            // Rebuilt on every call so parameters from a previous device do not stay in the list.
            // The order of the lookups below fixes the row order: amplitude, offset, sampling
            // rate, smoothing.
            this.parameters.Clear();

            ICAParameter parameter;
            if (this.dataTraceManager.Device.Parameters.TryGetValue("FFT_AMPLITUDE", out parameter))
            {
                this.parameters.Add(parameter);
                result = true;
            }

            if (this.dataTraceManager.Device.Parameters.TryGetValue("FFT_OFFSET", out parameter))
            {
                this.parameters.Add(parameter);
                result = true;
            }

            if (this.dataTraceManager.Device.Parameters.TryGetValue("FFT_SAMPLINGRATE", out parameter))
            {
                this.parameters.Add(parameter);
                result = true;
            }

            // The smoothing parameter is stored in a field, because the edit handlers need it
            // later, not just during population.
            if (this.dataTraceManager.Device.Parameters.TryGetValue("FFT_SMOOTHING", out this.paramSmooth))
            {
                this.parameters.Add(this.paramSmooth);
                // Seeds the last smoothing value from the device, so the first edit already has a
                // direction to compare against.
                this.lastSmooth = (int)this.paramSmooth.CurrentValue;
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Populates a row in the inner Grid.
        /// </summary>
        /// <param name="parameter">A parameter instance.</param>
        private void PopulateRow(ICAParameter parameter)
        {
            if (parameter == null)
            {
                return;
            }

            DataGridViewRow newRow = new DataGridViewRow();
            UtilityFunctions.PopulateRowTextCell(newRow, parameter.ShortDescription);
            PopulateValue(parameter, newRow);
            UtilityFunctions.PopulateRowTextCell(newRow, ComposeRangeString(parameter.Minimum, parameter.Maximum)); //// Range
            UtilityFunctions.PopulateRowTextCell(newRow, parameter.Unit); //// Units

            this.gridView.Rows.Add(newRow);
            // The lock is applied after Rows.Add. In high-speed tracing every row except smoothing
            // becomes read-only and uses the read-only colors.
            if (this.dataTraceManager.TraceType == TraceFunctionType.HighSpeedTracing && parameter.Index != "FFT_SMOOTHING")
            {
                this.EnableRow(newRow, false);
            }
        }

        /// <summary>
        /// Perform the appropriate actions when some cell value is modified.
        /// </summary>
        /// <param name="sender">Grid view object.</param>
        /// <param name="e">Cell event argument.</param>
        private void OnCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Set only while this class writes a cell itself. It keeps programmatic writes from
            // being treated as user edits.
            if (this.editing)
            {
                return;
            }

            int col = e.ColumnIndex;
            int row = e.RowIndex;

            // Header cells report an index of -1 and carry no parameter.
            if (col < 0 || row < 0)
            {
                return;
            }

            ICAParameter parameter = null;
            // Rows are added in the same order as the parameters list, so a row index is also the
            // index into that list.
            if (row >= 0 && row < this.parameters.Count)
            {
                parameter = this.parameters[row];
            }

            if (parameter == null)
            {
                return;
            }

            // Only the value column maps to a parameter value. Edits in other columns are ignored.
            if (this.gridView.Columns[col].Name == this.columnValue.Name)
            {
                this.OnValueCellValueChanged(col, row, parameter);
            }
        }

        /// <summary>
        /// Performs value modification.
        /// </summary>
        /// <param name="col">The column that send the event.</param>
        /// <param name="row">The row that send the event.</param>
        /// <param name="parameter">Value of the parameter.</param>
        private void OnValueCellValueChanged(int col, int row, ICAParameter parameter)
        {
            double value;
            if (double.TryParse(this.gridView.Rows[row].Cells[col].Value.ToString(), out value))
            {
                // The smoothing row is always applied and never asks the controller through
                // CanChangeSettingValue, which is why it stays editable in high-speed tracing.
                if (row == this.indexSmoothingRow)
                {
                    // Smoothing values 21 and 23 are unavailable, so an entry on one of them is
                    // moved one step further in the direction the user was going. For example, 20
                    // to 21 becomes 22, 22 to 21 becomes 20, and 22 to 23 becomes 24. One step is
                    // enough only because the two values are not adjacent. The int cast truncates,
                    // so 21.5 also counts as 21.
                    if (this.valuesNotAvailables.Contains((int)value))
                    {
                        if (this.lastSmooth < value)
                        {
                            value++;
                        }
                        else
                        {
                            value--;
                        }
                    }

                    // Writing the cell raises CellValueChanged again. The editing flag makes that
                    // nested call return at once, so the corrected value is not processed a second
                    // time.
                    this.editing = true;
                    this.gridView.Rows[this.indexSmoothingRow].Cells[this.columnValue.Index].Value = value;
                    this.editing = false;
                    // Pushes the corrected value into the active editing control, which otherwise
                    // keeps showing the skipped number.
                    this.gridView.RefreshEdit();
                    parameter.CurrentValue = value;
                    // Remembers the accepted value so the next edit's direction is measured from
                    // it.
                    this.lastSmooth = (int)value;
                }
                else if (this.view.CanChangeSettingValue())
                {
                    parameter.CurrentValue = value;
                }
                else
                {
                    /* discard changes */
                    this.editing = true;
                    this.gridView.Rows[row].Cells[col].Value = parameter.CurrentValue;
                    this.editing = false;
                    this.gridView.RefreshEdit();
                }
            }
        }

        /// <summary>
        /// Response to the "Current cell dirty state changed" event.
        /// </summary>
        /// <param name="sender">Grid view object.</param>
        /// <param name="e">Event argument.</param>
        private void OnCurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            NumericUpDownCell cell = this.gridView.CurrentCell as NumericUpDownCell;

            if (cell == null)
            {
                return;
            }

            // Commits numeric cells as soon as they become dirty, so CellValueChanged fires on
            // each spin step rather than only when the cell loses focus.
            this.gridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        /// <summary>
        /// Show a message in the event of an erroneous entry of value in grid.
        /// </summary>
        /// <param name="sender">Grid view object.</param>
        /// <param name="e">Event argument.</param>
        private void OnGridDataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Only text editing is handled here. The dialog is shown, then editing reopens with
            // the text selected so the user can retype at once.
            TextBox text = this.gridView.EditingControl as TextBox;
            if (text != null)
            {
                UtilityFunctions.ShowDialog(this.dataTraceManager, this.view.ParentApplication, Omron.Common.Resources.Resources.Control_DataTrace_ErrorIncorrectValue, CAMessageBoxButtons.OK, CAMessageBoxIcon.Error, false);

                this.gridView.BeginEdit(true);
                text.SelectAll();
            }
        }

        /// <summary>
        /// Response to the "Rows added" event.
        /// </summary>
        /// <param name="sender">Grid view object.</param>
        /// <param name="e">Event argument.</param>
        private void OnRowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // Rows added while the grid is disabled get the read-only colors here, because the
            // enabled-changed handler only repaints rows that already exist.
            if (!this.gridView.Enabled)
            {
                for (int i = 0; i < e.RowCount; i++)
                {
                    foreach (DataGridViewCell cell in this.gridView.Rows[e.RowIndex + i].Cells)
                    {
                        cell.Style.BackColor = this.readOnlyBackColor;
                        cell.Style.ForeColor = this.readOnlyForeColor;
                    }
                }
            }
        }

        /// <summary>
        /// Response to the "Grid enabled changed" event.
        /// </summary>
        /// <param name="sender">Grid view object.</param>
        /// <param name="e">Event argument.</param>
        private void OnGridEnabledChanged(object sender, EventArgs e)
        {
            if (!this.gridView.Enabled)
            {
                foreach (DataGridViewRow row in this.gridView.Rows)
                {
                    foreach (DataGridViewCell cell in row.Cells)
                    {
                        cell.Style.BackColor = this.readOnlyBackColor;
                        cell.Style.ForeColor = this.readOnlyForeColor;
                        // Clears the selection so no highlighted cell shows while the grid is
                        // disabled.
                        cell.Selected = false;
                    }
                }
            }
            else
            {
                // On re-enable, high-speed tracing locks every row again except the smoothing row.
                // Other rows get their default colors back and a writable value cell. Only the
                // value cell is made writable, and the range column stays read-only at column
                // level.
                int index = 0;
                if (this.gridView.Enabled)
                {
                    foreach (DataGridViewRow row in this.gridView.Rows)
                    {
                        if (this.dataTraceManager.TraceType == TraceFunctionType.HighSpeedTracing && index != this.indexSmoothingRow)
                        {
                            this.EnableRow(row, false);
                        }
                        else
                        {
                            foreach (DataGridViewCell cell in row.Cells)
                            {
                                cell.Style.BackColor = row.DefaultCellStyle.BackColor;
                                cell.Style.ForeColor = row.DefaultCellStyle.ForeColor;
                            }

                            row.Cells[this.columnValue.Index].ReadOnly = false;
                        }

                        index++;
                    }
                }
            }
        }
        #endregion Methods
    }
}
