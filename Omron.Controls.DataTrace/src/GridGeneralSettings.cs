/*
 * Builds and maintains a settings tab: a grid with parameter, value and units columns. Its rows
 * show sampling time, initial, final and total trace time, data size, X axis scale and display
 * type, and the traces picked for the left and right Y axes. Initialize reads device parameters
 * and the X axis settings, adds the rows in a fixed order while recording each row's index, then
 * subscribes to trace, capture and axis events; ClearSettings removes those subscriptions and the
 * rows. Edits arrive through CellValueChanged, are dispatched by row index, checked and written
 * back to the device parameters or the axis properties, and change events from those objects
 * update the cells in turn.
 */
namespace Omron.Controls.DataTrace
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;

    using Omron.Common.DataModel;
    using Omron.Common.Resources;

    /// <summary>
    /// Implementation of General settings grid view.
    /// </summary>
    public partial class GridGeneralSettings : GridParameters
    {
        /// <summary>
        /// Position keys passed to RefreshAxis, GetCboTraceByPosition and GetUnitByPosition. They
        /// are compared by value against the switch cases, so any other string returns no cell.
        /// </summary>
        private const string LeftPosition = "left";
        private const string RightPosition = "right";
        /// <summary>
        /// Number of decimal places shown by the sampling-time spin cell.
        /// </summary>
        private const int SamplingDecimals = 3;
        /// <summary>
        /// Value of precisionParameter that doubles the spin step and forces the sampling time onto
        /// multiples of that doubled step. It is compared with AreAlmostEqual because the parameter
        /// value is a double.
        /// </summary>
        private const int BpServoDoublePrecision = 2;
        
        /// <summary>
        /// Keys under which OnSettingsSave stores the three column widths and OnSettingsLoad reads
        /// them back. Both methods must use the same key for a width to survive a save and load.
        /// </summary>
        private const string UnitsColumnWidthSetting = "GeneralTab.UnitsColumn.Width";
        private const string ValueColumnWidthSetting = "GeneralTab.ValueColumn.Width";
        private const string ParameterColumnWidthSetting = "GeneralTab.ParameterColumn.Width";

        /// <summary>
        /// Analog traces listed in the left and right axis combos, in the same order as the combo
        /// items after the leading no-trace entry. The axis handlers map combo index k to
        /// traceInfos[k - 1], so this list and the combo items must be rebuilt together.
        /// </summary>
        private readonly List<ICATracePlot> traceInfos = new List<ICATracePlot>();
        /// <summary>
        /// Set while OnLeftAxisCellValueChanged or OnRightAxisCellValueChanged clears other traces'
        /// selection flags. RefreshAxis returns at once while it is true, so those intermediate
        /// flag changes do not rewrite the combo being edited.
        /// </summary>
        private bool updatingSelectedAxis;
        /// <summary>
        /// X axis settings taken from the view in InitParams. PopulateXAxisProperties subscribes to
        /// its PropertyChanged and ClearSettings unsubscribes.
        /// </summary>
        private XAxisProperties axisProperties;

        /// <summary>
        /// Device parameters looked up in InitParams; each stays null when the device lacks it.
        /// precisionParameter is also cleared when the parameter lacks the role InitParams checks,
        /// so every use first tests for null.
        /// </summary>
        private ICAParameter precisionParameter;
        private ICAParameter cyclec;
        private ICADataTraceManager dataTraceManager;
        private ICAParameter maxPoints;
        /// <summary>
        /// Last AxisMinimum and AxisMaximum received from the X axis settings. UpdateTotalTraceTime
        /// subtracts them for velocity-torque traces, and the initial and final time rows show
        /// them.
        /// </summary>
        private double maximumRttTime = 0d;
        private double minimumRttTime = 0d;
        private ICAParameter paramDataSize;
        private ICAParameter sampDist;
        private ICAParameter sampling;
        /// <summary>
        /// Grid row index of each setting, set as its row is added. A value of -1 means the row was
        /// never created, and lookups such as GetCboTraceByPosition return null in that case.
        /// </summary>
        private int indexAxisDisplayTypeRow = -1;
        private int indexAxisScaleRow = -1;
        private int indexDataSizeRow = -1;
        private int indexFinalTimeRow = -1;
        private int indexInitialTimeRow = -1;
        private int indexLeftAxisRow = -1;
        private int indexRightAxisRow = -1;
        private int indexSamplingTimeRow = -1;
        private int indexTotalTimeRow = -1;
        /// <summary>
        /// Defaults until Initialize replaces them with the configured read-only colours;
        /// EnableRow, OnGridRowsAdded and the read-only rows paint cells with them.
        /// </summary>
        private Color readOnlyBackColor = Color.LightGray;
        private Color readOnlyForeColor = Color.Gray;
        /// <summary>
        /// Owning trace control; supplies the X axis settings, the event aggregator, the parent
        /// application for dialogs, history availability and whether a setting may change.
        /// </summary>
        private DataTraceController view;

        #region Constructors

        /// <summary>
        /// Builds the designer controls first so the column objects exist before LoadStrings writes
        /// their header texts.
        /// </summary>
        public GridGeneralSettings()
        {
            InitializeComponent();
            this.LoadStrings();
        }

        #endregion Constructors

        #region Public properties and methods

        /// <summary>
        /// Gets the caption of the current tab.
        /// </summary>
        public override string Caption
        {
            get
            {
                // Localised tab caption from the resource table.
                return Resources.Control_DataTrace_TabGeneralSettings;
            }
        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        public override string GridName
        {
            get
            {
                return "GeneralSettingsGrid";
            }
        }

        /// <summary>
        /// Gets the grid view.
        /// </summary>
        public override Control GridView
        {
            get
            {
                // Exposes the designer-built grid so the owner can place or inspect it.
                return this.gridView;
            }
        }

        /// <summary>
        /// Clears the settings.
        /// </summary>
        public override void ClearSettings()
        {
            // Detaches from every event source Initialize and PopulateXAxisProperties attached to,
            // so a later Initialize does not leave duplicate handlers that would update the grid
            // twice.
            if (this.axisProperties != null)
            {
                this.axisProperties.PropertyChanged -= this.XAxisPropertyChanged;
            }

            // The capture collection and the current capture are read from dataTraceManager, so
            // this method needs Initialize to have run first.
            this.dataTraceManager.TraceCaptureCollection.CollectionChanged -=
                this.TraceCaptureCollectionOnCollectionChanged;

            IEnumerable<ICATracePlot> traces = this.dataTraceManager.CurrentTraceCapture.Traces;
            foreach (ICATracePlot trace in traces)
            {
                trace.PropertyChanged -= this.TraceStylePropertyChanged;
            }

            // Traces in every capture of the collection are also detached, covering history traces
            // as well as the current capture.
            foreach (ICATraceCapture captura in this.dataTraceManager.TraceCaptureCollection)
            {
                foreach (ICATracePlot trace in captura.Traces)
                {
                    trace.PropertyChanged -= this.TraceStylePropertyChanged;
                    trace.CollectionChanged -= this.OnTracePlotCollectionChanged;
                }
            }

            if (this.view != null && this.view.EventAggregator != null)
            {
                this.view.EventAggregator.CollectionChanged -= this.OnTracePlotCollectionChanged;
                this.view.EventAggregator.PropertyChanged -= this.TraceStylePropertyChanged;
            }

            // Removes all rows; the grid is then empty until PopulateParameters runs again.
            this.gridView.Rows.Clear();
            this.gridView.Update();
        }

        /// <summary>
        /// Disables the graphic component.
        /// </summary>
        public override void DisableGraphicComponent()
        {
            // Setting Enabled raises EnabledChanged, and OnGridEnabledChanged then recolours and
            // locks or unlocks the rows.
            this.gridView.Enabled = false;
        }

        /// <summary>
        /// Enables the graphic component.
        /// </summary>
        public override void EnableGraphicComponent()
        {
            this.gridView.Enabled = true;
        }

        /// <summary>
        /// Initializes the specified data manager.
        /// </summary>
        /// <param name="dataManager">the data trace component.</param>
        /// <param name="controlView">the trace control.</param>
        /// <param name="settings">control configuration properties</param>
        /// <returns>A value indicating if the initialization was successful.</returns>
        public override bool Initialize(
            ICADataTraceManager dataManager, DataTraceController controlView, ConfigurationProperty settings)
        {
            // Header texts are reloaded here as well as in the constructor, so a change of
            // resource culture between construction and initialisation is picked up.
            this.LoadStrings();

            this.dataTraceManager = dataManager;
            this.view = controlView;

            // Colours are stored before any row is added, because the populate methods and
            // EnableRow paint read-only cells with them.
            this.readOnlyBackColor = settings.ReadOnlyBackgroundColor;
            this.readOnlyForeColor = settings.ReadOnlyForegroundColor;

            this.gridView.AllowUserToResizeColumns = settings.AllowColumnMove;

            // With ColumnAutoWidth the columns size to all their cells, which overrides the widths
            // restored by OnSettingsLoad.
            this.gridView.AutoSizeColumnsMode = settings.ColumnAutoWidth
                                                    ? DataGridViewAutoSizeColumnsMode.AllCells
                                                    : DataGridViewAutoSizeColumnsMode.None;

            // InitParams must run before PopulateParameters: the rows read the sampling, cycle,
            // data size and precision parameters, the analog trace list and the axis properties it
            // sets.
            this.InitParams();
            this.PopulateParameters();

            // Subscribed after the rows exist, because the handler rewrites the axis combo cells
            // through the stored row indexes.
            this.dataTraceManager.TraceCaptureCollection.CollectionChanged +=
                this.TraceCaptureCollectionOnCollectionChanged;

            // DevExpress eventAggregator is subscribed to collection changed and trace style changed,
            // if this tab subscribe to first then the other tabs will not be updated.
            if (this.view.EventAggregator != null)
            {
                // Trace changes are received through the view's aggregator here rather than on
                // each trace; ClearSettings removes these two handlers.
                this.view.EventAggregator.CollectionChanged += this.OnTracePlotCollectionChanged;
                this.view.EventAggregator.PropertyChanged += this.TraceStylePropertyChanged;
            }

            // Always reports success; failures would surface as exceptions from the steps above.
            return true;
        }
        
        /// <summary>
        /// Loads the strings.
        /// </summary>
        public override void LoadStrings()
        {
            // Only the three columns placed in the grid get localised headers.
            this.columnDescription.HeaderText = Resources.Control_DataTrace_Parameter;
            this.columnValue.HeaderText = Resources.Control_DataTrace_Value;
            this.columnUnits.HeaderText = Resources.Control_DataTrace_Units;         
        }

        /// <summary>
        /// Handles the settings for loading the control state.
        /// </summary>
        /// <param name="props">The repository, containing the saved settings.</param>
        public override void OnSettingsLoad(IDictionary<string, object> props)
        {
            // Each width is applied only when its key is present, so a store missing any key keeps
            // the designer or current width. The stored object is unboxed with a cast, so a value
            // that is not a boxed int raises InvalidCastException.
            object obj;
            if (props.TryGetValue(ParameterColumnWidthSetting, out obj))
            {
                this.columnDescription.Width = (int)obj;
            }

            if (props.TryGetValue(ValueColumnWidthSetting, out obj))
            {
                this.columnValue.Width = (int)obj;
            }

            if (props.TryGetValue(UnitsColumnWidthSetting, out obj))
            {
                this.columnUnits.Width = (int)obj;
            }
        }

        /// <summary>
        /// Handles the settings for saving the control state.
        /// </summary>
        /// <param name="props">The dictionary where the properties will be saved.</param>
        public override void OnSettingsSave(IDictionary<string, object> props)
        {
            // Indexer assignment adds or overwrites each key, so saving twice keeps one entry per
            // column.
            props[ParameterColumnWidthSetting] = this.columnDescription.Width;
            props[ValueColumnWidthSetting] = this.columnValue.Width;
            props[UnitsColumnWidthSetting] = this.columnUnits.Width;
        }

        /// <summary>
        /// Called when the tab page is enabled or disabled.
        /// </summary>
        /// <param name="tabState">the new state of the tab page.</param>
        public override void OnTabStateChanged(TabCtrlConfig tabState)
        {
            // Only Enable and Disable act; any other tab state leaves the grid unchanged.
            switch (tabState)
            {
                case TabCtrlConfig.Enable:
                    this.EnableGraphicComponent();
                    break;
                case TabCtrlConfig.Disable:
                    this.DisableGraphicComponent();
                    break;
            }
        }

        /// <summary>
        /// Populates the parameters.
        /// </summary>
        public override void PopulateParameters()
        {
            // 1. Sampling time
            this.PopulateSamplingTime();

            // 2. Trace Initial time (visible only to RTT data). Non-editable
            this.PopulateTraceInitialTime();

            // 3. Trace Final time (visible only to RTT data). Non-editable
            this.PopulateTraceFinalTime();

            // 4. Total Trace time. Non-editable
            this.PopulateTotalTraceTime();

            // 5. Data Size.
            this.PopulateDataSize();

            // 6. X Axis scale
            this.PopulateXAxisProperties();

            // 7. Left Axis
            this.PopulateLeftAxis();

            // 8. Right Axis
            this.PopulateRightAxis();
        }

        /// <summary>
        /// Refreshes the parameter values of the General tab.
        /// </summary>
        public void RefreshParameterValues()
        {
            // Sampling distance / time
            if (this.indexSamplingTimeRow != -1)
            {
                // Resyncs the sampling-time cell with the device parameters. When the precision
                // parameter equals two it also snaps the stored sampling value onto the doubled
                // step, the same rule PopulateRowSamplingCell applies when the row is built.
                NumericUpDownCell cell =
                    this.gridView.Rows[this.indexSamplingTimeRow].Cells[this.columnValue.Index] as NumericUpDownCell;

                // The sampling row's value cell is expected to be the spin cell built by
                // PopulateRowSamplingCell; any other cell type ends the refresh.
                if (cell == null)
                {
                    return;
                }

                decimal maxSpin = this.MaxSamplingSpin;
                decimal spinStep = this.SpinStep;

                if (this.sampling != null && this.cyclec != null)
                {
                    // Example with cycle 250 and sampling 5: sample is 1.25 ms, spinStep 0.5 and
                    // 1.25 % 0.5 = 0.25, so the value is off-step and gets snapped below.
                    double sample = this.GetSamplingTime();
                    if (this.precisionParameter != null)
                    {
                        if (this.precisionParameter.CurrentValue.AreAlmostEqual(BpServoDoublePrecision))
                        {
                            // Adjust the value if required
                            if (Convert.ToDecimal(sample) % spinStep != 0)
                            {
                                // Values at or above the spin maximum are left as they are and the
                                // cell is not written.
                                if (Convert.ToDecimal(sample) < maxSpin)
                                {
                                    if (Convert.ToDecimal(sample) < spinStep)
                                    {
                                        // Below one step the value rises to exactly one step: with
                                        // step 0.5 and cycle 250, newSampling is 0.5 * 1000 / 250
                                        // = 2, which reads back as 0.5 ms.
                                        double newSampling =
                                            (Convert.ToDouble(spinStep) * 1000d) / this.cyclec.CurrentValue;
                                        SetSamplingValue(newSampling);
                                        cell.Value = this.GetSamplingTime();
                                    }
                                    else
                                    {
                                        // Otherwise the value drops to the lower whole multiple of
                                        // the step: with 1.25 ms and step 0.5, (int)(1.25 / 0.5) =
                                        // 2 gives 1.0 ms, so newSampling is 1.0 * 1000 / 250 = 4.
                                        double newSampling =
                                            (Convert.ToDouble((int)(sample / Convert.ToDouble(spinStep)) * spinStep)
                                             * 1000d) / this.cyclec.CurrentValue;
                                        SetSamplingValue(newSampling);
                                        cell.Value = this.GetSamplingTime();
                                    }
                                }
                            }
                            else
                            {
                                cell.Value = sample;
                            }
                        }
                        else
                        {
                            cell.Value = sample;
                        }
                    }
                    else
                    {
                        cell.Value = sample;
                    }
                }
            }
        }

        /// <summary>
        /// Updates the bp precision change.
        /// </summary>
        public void UpdateBpPrecisionChange()
        {
            // Called when the precision parameter changes. It re-applies the spin bounds and, for
            // off-step sampling values, either reverts the precision change or snaps the sampling
            // value, depending on whether the view allows settings to change.
            if (this.indexSamplingTimeRow != -1)
            {
                DataGridViewRow row = this.gridView.Rows[this.indexSamplingTimeRow];
                NumericUpDownCell cell = row.Cells[this.columnValue.Index] as NumericUpDownCell;

                // All four objects are needed: the step and bounds use cycle and precision, the
                // sampling time uses sampling and cycle.
                if (this.precisionParameter == null || this.sampling == null || this.cyclec == null || cell == null)
                {
                    return;
                }

                // The bounds and step are read now, so they already reflect the new precision
                // value.
                decimal minSpin = this.MinSamplingSpin;
                decimal maxSpin = this.MaxSamplingSpin;
                decimal spinStep = this.SpinStep;
                double sample = this.GetSamplingTime();

                // Adjust the value if required
                if (Convert.ToDecimal(sample) % spinStep != 0)
                {
                    // Roll-back the change from the colsen GUI
                    if (!this.view.CanChangeSettingValue())
                    {
                        // When the view refuses changes, a precision set to two is put back to its
                        // default and the cell shows the unchanged sampling time; the spin bounds
                        // are not updated on this path.
                        if (this.precisionParameter.CurrentValue.AreAlmostEqual(BpServoDoublePrecision))
                        {
                            this.precisionParameter.CurrentValue = this.precisionParameter.DefaultValue;
                        }
                        
                        cell.Value = sample;
                        this.gridView.RefreshEdit();
                    }
                    else
                    {
                        if (Convert.ToDecimal(sample) < maxSpin)
                        {
                            // Bounds are applied before the value is written so the new value lies
                            // inside the spin range.
                            cell.Increment = spinStep;
                            cell.Minimum = minSpin;
                            cell.Maximum = maxSpin;

                            if (Convert.ToDecimal(sample) < spinStep)
                            {
                                // The result is truncated to int here: with step 0.5 and cycle 250
                                // it is 2; with step 0.4 and cycle 300 it is (int)1.33 = 1, so the
                                // stored value reads back as 0.3 ms.
                                int newSampling = (int)((Convert.ToDouble(spinStep) * 1000d)
                                                        / this.cyclec.CurrentValue);
                                this.sampling.CurrentValue = newSampling;
                                if (this.sampDist != null)
                                {
                                    this.sampDist.CurrentValue = newSampling;
                                }

                                cell.Value = this.GetSamplingTime();
                            }
                            else
                            {
                                // Same rounding down to the lower multiple as in
                                // RefreshParameterValues; sampDist is kept equal to sampling when
                                // that parameter exists.
                                double newSampling =
                                    (Convert.ToDouble((int)(sample / Convert.ToDouble(spinStep)) * spinStep)
                                     * 1000d) / this.cyclec.CurrentValue;
                                this.sampling.CurrentValue = newSampling;
                                if (this.sampDist != null)
                                {
                                    this.sampDist.CurrentValue = newSampling;
                                }

                                cell.Value = this.GetSamplingTime();
                            }
                        }
                    }
                }
                else
                {
                    // An on-step value needs no change; only the spin's step and limits are
                    // refreshed for the new precision.
                    cell.Increment = spinStep;
                    cell.Minimum = minSpin;
                    cell.Maximum = maxSpin;
                }
            }
        }

        #endregion Public properties and methods

        #region Private properties

        /// <summary>
        /// Gets the step of the sampling time spin.
        /// </summary>
        private decimal SpinStep
        {
            get
            {
                // The step is one cycle expressed in milliseconds, doubled when precision is two.
                // Example: cycle 250 gives 0.25, or 0.5 with precision two. Without a cycle
                // parameter the step is 1, doubled to 2.
                decimal step = 1;
                if (this.cyclec != null)
                {
                    step = Convert.ToDecimal(this.cyclec.CurrentValue / 1000d);
                }

                if (this.precisionParameter != null
                    && this.precisionParameter.CurrentValue.AreAlmostEqual(BpServoDoublePrecision))
                {
                    step *= 2;
                }

                return step;
            }
        }

        /// <summary>
        /// Gets the minimum value of the sampling time spin.
        /// </summary>
        private decimal MinSamplingSpin
        {
            get
            {
                // The minimum is the sampling parameter's lower limit in milliseconds; it stays 0
                // without both parameters.
                decimal minimum = 0;
                decimal step = this.SpinStep;
                if (this.cyclec != null && this.sampling != null)
                {
                    minimum = Convert.ToDecimal(this.sampling.Minimum * this.cyclec.CurrentValue) / 1000;
                }

                if (this.precisionParameter != null
                    && this.precisionParameter.CurrentValue.AreAlmostEqual(BpServoDoublePrecision))
                {
                    // With precision two, a minimum that is not a multiple of the step becomes one
                    // step: sampling minimum 1 at cycle 250 gives 0.25, and 0.25 % 0.5 is not 0,
                    // so the minimum is 0.5.
                    minimum = minimum % step == 0 ? minimum : step;
                }

                return minimum;
            }
        }

        /// <summary>
        /// Gets the maximum value of the sampling time spin.
        /// </summary>
        private decimal MaxSamplingSpin
        {
            get
            {
                decimal maximum = 0;
                decimal step = this.SpinStep;
                if (this.cyclec != null && this.sampling != null)
                {
                    // Upper limit in milliseconds: a sampling maximum of 1000 at cycle 250 gives
                    // 250.
                    maximum = Convert.ToDecimal(this.sampling.Maximum * this.cyclec.CurrentValue) / 1000;
                }

                if (this.precisionParameter != null
                    && this.precisionParameter.CurrentValue.AreAlmostEqual(BpServoDoublePrecision))
                {
                    // With precision two an off-step maximum is cut to its integer part and then
                    // divided by and multiplied by the step: 12.75 with step 0.5 gives 12 / 0.5 *
                    // 0.5 = 12.
                    maximum = maximum % step == 0 ? maximum : (int)maximum / step * step;
                }

                return maximum;
            }
        }

        #endregion Private properties

        #region Private methods

        /// <summary>
        /// Populates the row with axis information.
        /// </summary>
        /// <param name="traces">
        /// The axis.
        /// </param>
        /// <param name="position">
        /// The position.
        /// </param>
        /// <param name="dataGridRow">
        /// The data grid row.
        /// </param>
        private static void PopulateRowTrace(
            IEnumerable<ICATracePlot> traces, string position, DataGridViewRow dataGridRow)
        {
            // Builds the axis combo for a new row. Item 0 is the no-trace entry and each following
            // item is one trace in list order, matching the index mapping used by the axis
            // handlers.
            DataGridViewComboBoxCell cboAxis = new DataGridViewComboBoxCell();
            string value = string.Empty;
            string units = "--";
            cboAxis.Items.Add(Resources.Control_DataTrace_NoTrace);

            foreach (ICATracePlot trace in traces)
            {
                string axisValue = GetAxisFormattedValue(trace);
                cboAxis.Items.Add(axisValue);

                // No break here, so when several traces carry the flag for this side the last one
                // met becomes the shown value and units.
                if ((trace.Style.IsSelectedLeft && position == LeftPosition)
                    || (trace.Style.IsSelectedRight && position == RightPosition))
                {
                    value = axisValue;
                    units = trace.SignalUnits;
                }
            }

            // Without a selected trace the combo shows the no-trace entry and the units cell shows
            // "--".
            cboAxis.Value = !string.IsNullOrEmpty(value) ? value : cboAxis.Items[0];
            dataGridRow.Cells.Add(cboAxis);
            UtilityFunctions.PopulateRowTextCell(dataGridRow, units);
        }

        /// <summary>
        /// Puts a typed time span into the scale combo. A text not yet listed takes slot 0: it
        /// replaces the custom entry already there, or is inserted ahead of the full-scale entry so
        /// that entry is kept. An empty item list skips this and only sets the value.
        /// </summary>
        private static void ValidateScaleTimeSpanValue(DataGridViewComboBoxCell cell, TimeSpan ts)
        {
            string newValue = UtilityFunctions.FormatAbsoluteTime(ts);
            if (!cell.Items.Contains(newValue) && cell.Items.Count > 0)
            {
                if (!cell.Items[0].Equals(Resources.Control_DataTrace_Full))
                {
                    cell.Items[0] = newValue;
                }
                else
                {
                    cell.Items.Insert(0, newValue);
                }

                cell.Value = cell.Items[0];
            }
            else
            {
                cell.Value = newValue;
            }
        }
      
        /// <summary>
        /// Combo text for a trace is "name - description", with the history suffix appended to the
        /// name for history traces, so a current and a history trace of the same signal get
        /// distinct items.
        /// </summary>
        private static string GetAxisFormattedValue(ICATracePlot trace)
        {
            // first get name and units and description of trace.
            string name = trace.SignalName;
            if (trace.IsHistory)
            {
                name = string.Format(
                    CultureInfo.CurrentCulture, "{0} {1}", trace.SignalName, Resources.Control_DataTrace_History);
            }

            // tag and description
            string axisFormattedText = string.Format(CultureInfo.CurrentCulture, "{0} - {1}", name, trace.SignalDescription);

            return axisFormattedText;
        }

        /// <summary>
        /// Rewrites the axis combo and units for one side. With fullUpdate the item list is rebuilt
        /// from traceInfos; otherwise only the selected value changes, which is enough when just a
        /// selection flag moved.
        /// </summary>
        private void RefreshAxis(string position, bool fullUpdate)
        {
            if (this.updatingSelectedAxis)
            {
                return;
            }
            
            // Either cell may be null when its row was not created; a missing combo skips the
            // whole refresh.
            DataGridViewComboBoxCell cbo = this.GetCboTraceByPosition(position);
            DataGridViewTextBoxCell cboUnits = this.GetUnitByPosition(position);
            if (cbo != null)
            {
                string axisValue = string.Empty;
                string units = "--";
                if (fullUpdate)
                {
                    cbo.Items.Clear();

                    // axis element selection changed
                    cbo.Items.Add(Resources.Control_DataTrace_NoTrace);

                    // insert the new options.
                    foreach (ICATracePlot trace in this.traceInfos)
                    {
                        string axisOption = GetAxisFormattedValue(trace);
                        cbo.Items.Add(axisOption);
                    }
                }

                // The first analog trace carrying this side's flag is shown. The value must be one
                // of the combo items, so a full update is needed after the trace list changes.
                ICATracePlot currTrace = null;
                foreach (ICATracePlot trace in this.traceInfos)
                {
                    if (position == LeftPosition && trace.Style.IsSelectedLeft)
                    {
                        currTrace = trace;
                        break;
                    }

                    if (position == RightPosition && trace.Style.IsSelectedRight)
                    {
                        currTrace = trace;
                        break;
                    }
                }

                if (currTrace != null)
                {
                    axisValue = GetAxisFormattedValue(currTrace);
                    units = currTrace.SignalUnits;
                }

                // With no flagged trace the combo falls back to item 0, the no-trace entry.
                string cboCurrentValue = !string.IsNullOrEmpty(axisValue) ? axisValue : cbo.Items[0].ToString();
                cbo.Value = cboCurrentValue;

                if (cboUnits != null)
                {
                    cboUnits.Value = units;
                }
            }
        }

        /// <summary>
        /// Only collection changes raised by history traces rebuild the trace list and both combos;
        /// other senders are ignored.
        /// </summary>
        private void OnTracePlotCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            ICATracePlot trace = sender as ICATracePlot;
            if (trace != null && trace.IsHistory)
            {
                this.GetAnalogTraces();
                this.RefreshAxis(LeftPosition, true);
                this.RefreshAxis(RightPosition, true);
            }
        }

        /// <summary>
        /// Enables the given DataGridView row.
        /// </summary>
        /// <param name="row">the row to be enabled.</param>
        /// <param name="enabled">if <c>true</c>, enables the row. Otherwise, disables the row.</param>
        private void EnableRow(DataGridViewRow row, bool enabled)
        {
            // For disable
            if (!enabled)
            {
                // Disabling locks every cell of the row, including the parameter and units text.
                foreach (DataGridViewCell cell in row.Cells)
                {
                    cell.ReadOnly = true;
                    cell.Style.BackColor = this.readOnlyBackColor;
                    cell.Style.ForeColor = this.readOnlyForeColor;
                }
            }
            
            // For enable
            if (enabled)
            {
                // If row is Sample/Distance/Data Size and is a J3, then row must not be enabled
                if ((row.Index == this.indexTotalTimeRow || row.Index == this.indexInitialTimeRow
                     || row.Index == this.indexFinalTimeRow || row.Index == this.indexDataSizeRow
                     || row.Index == this.indexSamplingTimeRow) && (this.dataTraceManager.TraceType & TraceFunctionType.FreqData) > 0)
                {
                    return;
                }

                // Those rows must never get enabled.
                if (row.Index == this.indexTotalTimeRow || row.Index == this.indexInitialTimeRow
                    || row.Index == this.indexFinalTimeRow)
                {
                    return;
                }

                foreach (DataGridViewCell cell in row.Cells)
                {
                    // Only the value column becomes editable; the parameter and units cells keep
                    // their read-only state and only get their colours back.
                    if (cell.ColumnIndex == this.columnValue.Index)
                    {
                        cell.ReadOnly = false;
                    }

                    cell.Style.BackColor = row.DefaultCellStyle.BackColor;
                    cell.Style.ForeColor = row.DefaultCellStyle.ForeColor;
                }
            }
        }

        /// <summary>
        /// Fixes the invalid sampling time value set by user.
        /// </summary>
        /// <param name="cell">the cell.</param>
        /// <param name="increment">the increment value.</param>
        /// <param name="minSampling">the minimum sampling.</param>
        /// <param name="maxSampling">the maximum sampling.</param>
        /// <param name="decimalValue">the value to fix.</param>
        /// <param name="doubleValue">the double value.</param>
        private void FixInvalidSamplingTimeCellvalue(
            DataGridViewCell cell,
            decimal increment,
            decimal minSampling,
            decimal maxSampling,
            decimal decimalValue,
            double doubleValue)
        {
            // Offers a corrected sampling time after an invalid entry. An in-range value is moved
            // to the nearest multiple of the step; an out-of-range value is clamped to the nearer
            // bound. The user confirms or cancels in a dialog.
            double fixedValue = 0d;

            if (decimalValue >= minSampling && decimalValue <= maxSampling)
            {
                // IEEERemainder gives a signed remainder to the nearest multiple, working in
                // thousandths to keep the values integral. Step 0.5: 1.4 gives 1400 - 1500 = -100,
                // so 1.4 + 0.1 = 1.5; 1.25 gives 1250 - 1000 = 250, so 1.0, since the tie at 2.5
                // rounds to the even quotient.
                fixedValue = Convert.ToDouble(decimalValue)
                             -
                             (Math.IEEERemainder(
                                 Convert.ToDouble(decimalValue * 1000m),
                                 Convert.ToDouble(increment * 1000m))
                              / 1000d);
            }
            else
            {
                // A value outside the range is clamped: above the maximum becomes the maximum,
                // below the minimum becomes the minimum.
                if (decimalValue > maxSampling)
                {
                    fixedValue =
                        Convert.ToDouble(maxSampling, CultureInfo.InvariantCulture);
                }

                if (decimalValue < minSampling)
                {
                    fixedValue =
                        Convert.ToDouble(minSampling, CultureInfo.InvariantCulture);
                }
            }

            // The message shows the allowed range, the step and the proposed value, formatted into
            // the localised error text.
            string message = string.Format(
                CultureInfo.CurrentCulture, Resources.Control_DataTrace_ErrorSampling, minSampling, maxSampling, increment, fixedValue);

            CADialogResult result = UtilityFunctions.ShowDialog(this.dataTraceManager,
                this.view.ParentApplication,
                message,
                CAMessageBoxButtons.OKCancel,
                CAMessageBoxIcon.Exclamation, 
                false);
            
            if (result == CADialogResult.OK)
            {
                // On OK the corrected milliseconds are written to the cell and converted back to
                // sampling units: 1.5 ms at cycle 250 gives 6. The total trace time row is
                // refreshed because it depends on sampling.
                cell.Value = fixedValue.ToString(CultureInfo.CurrentCulture);

                // Subject to change
                double cyclecValue = (fixedValue * 1000d) / this.cyclec.CurrentValue;
                SetSamplingValue(cyclecValue);

                this.gridView.RefreshEdit();

                // Update total time when the sampling time is updated
                this.UpdateTotalTraceTime();
            }
            else
            {
                // On cancel the cell returns to the sampling time still held by the parameter,
                // discarding the typed value.
                cell.Value = UtilityFunctions.FormatDoubleForGui(this.GetSamplingTime());
            }
        }

        /// <summary>
        /// Gets the sampling time by multiplying the sampling 
        /// parameter value by the cyclec value.
        /// </summary>
        /// <returns>
        /// Sampling time value.
        /// </returns>
        private double GetSamplingTime()
        {
            // Sampling time in milliseconds is sampling units times cycle divided by 1000: 5 units
            // at cycle 250 give 1.25 ms. Both parameters must exist.
            double sampling = (this.sampling.CurrentValue * this.cyclec.CurrentValue) / 1000d;

            return sampling;
        }

        /// <summary>
        /// Gets the analog trace information.
        /// </summary>
        private void GetAnalogTraces()
        {
            // The list is rebuilt from scratch, so callers must also rebuild the axis combo items
            // to keep the index mapping aligned.
            this.traceInfos.Clear();

            // Digital traces are left out, so only analog traces can be chosen for a Y axis.
            foreach (ICATracePlot trace in this.dataTraceManager.CurrentTraceCapture.Traces)
            {
                if (!trace.IsDigital)
                {
                    this.traceInfos.Add(trace);
                }
            }

            // History traces follow the current capture's traces only when the view reports
            // history data.
            if (this.view.HasHistoryData())
            {
                foreach (ICATraceCapture capture in this.dataTraceManager.TraceCaptureCollection)
                {
                    foreach (ICATracePlot trace in capture.Traces)
                    {
                        if (!trace.IsDigital)
                        {
                            this.traceInfos.Add(trace);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the ComboBox contained in the given position.
        /// </summary>
        /// <param name="position">the position.</param>
        /// <returns>the combobox in the given position.</returns>
        private DataGridViewComboBoxCell GetCboTraceByPosition(string position)
        {
            // Returns the value cell of the left or right axis row; null for a null or unknown
            // position, a missing row, or a value cell that is not a combo.
            DataGridViewComboBoxCell cbo = null;
            if (position == null)
            {
                return null;
            }

            switch (position)
            {
                case LeftPosition:
                    if (this.indexLeftAxisRow != -1)
                    {
                        cbo =
                            this.gridView.Rows[this.indexLeftAxisRow].Cells[this.columnValue.Index] as
                            DataGridViewComboBoxCell;
                    }

                    break;
                case RightPosition:
                    if (this.indexRightAxisRow != -1)
                    {
                        cbo =
                            this.gridView.Rows[this.indexRightAxisRow].Cells[this.columnValue.Index] as
                            DataGridViewComboBoxCell;
                    }

                    break;
            }

            return cbo;
        }

        /// <summary>
        /// Gets the DataGridViewTextBoxCell that contains the axis units.
        /// </summary>
        /// <param name="position">the position.</param>
        /// <returns>the text cell contained in the given position.</returns>
        private DataGridViewTextBoxCell GetUnitByPosition(string position)
        {
            // Returns the units cell of the left or right axis row, with the same null cases as
            // GetCboTraceByPosition.
            DataGridViewTextBoxCell cboUnits = null;
            if (position == null)
            {
                return null;
            }

            switch (position)
            {
                case LeftPosition:
                    if (this.indexLeftAxisRow != -1)
                    {
                        cboUnits =
                            this.gridView.Rows[this.indexLeftAxisRow].Cells[this.columnUnits.Index] as
                            DataGridViewTextBoxCell;
                    }

                    break;
                case RightPosition:
                    if (this.indexRightAxisRow != -1)
                    {
                        cboUnits =
                            this.gridView.Rows[this.indexRightAxisRow].Cells[this.columnUnits.Index] as
                            DataGridViewTextBoxCell;
                    }

                    break;
            }

            return cboUnits;
        }

        /// <summary>
        /// Gets the total number of samples.
        /// </summary>
        /// <returns>the total number of samples.</returns>
        private int GetSamplesNumber()
        {
            // In case there's no DataSize param, consider default as 1K
            int totalSamples = 1000;
            // Without a data size parameter the count is maxPoints' default, or 1000 when that is
            // missing too. With one but without maxPoints it stays 1000 and the data size is not
            // used.
            if (this.paramDataSize != null)
            {
                // Online devices report the value held by the drive, offline ones the value being
                // edited.
                double dataSize = this.dataTraceManager.Device.IsOnline
                                      ? this.paramDataSize.DriveValue
                                      : this.paramDataSize.CurrentValue;

                // A data size of zero is treated as 1 so the division below cannot divide by zero.
                if (dataSize.AreAlmostEqual(0d))
                {
                    dataSize = 1;
                }

                if (this.maxPoints != null)
                {
                    // Points are shared by the data size: maxPoints default 4000 and data size 2
                    // give 2000 samples.
                    totalSamples = (int)this.maxPoints.DefaultValue;

                    // Number of total points (divided by current Data Size)
                    totalSamples = (int)(totalSamples / dataSize);
                }
            }
            else if (this.maxPoints != null)
            {
                totalSamples = (int)this.maxPoints.DefaultValue;
            }

            return totalSamples;
        }

        /// <summary>
        /// Handling the event, even with an empty body, keeps the grid from showing its default
        /// data error dialog; such errors are ignored.
        /// </summary>
        private void GridGeneralSettingsDataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        /// <summary>
        /// Inits the params.
        /// </summary>
        private void InitParams()
        {
            // Reads the axis settings and device parameters every populate step relies on, then
            // fills the analog trace list.
            this.axisProperties = this.view.XAxisSettings;

            if (this.dataTraceManager.Device != null && this.dataTraceManager.Device.Parameters != null)
            {
                // Each lookup fills its field only through the out argument; callers check these
                // fields for null before use.
                this.dataTraceManager.Device.Parameters.TryGetValue(
                    "CYCLEC", out this.cyclec);
               
                this.dataTraceManager.Device.Parameters.TryGetValue(
                    "SMPTMS", out this.sampling);
                
                this.dataTraceManager.Device.Parameters.TryGetValue(
                    "SMPDIST", out this.sampDist);

                this.dataTraceManager.Device.Parameters.TryGetValue(
                    "DTRACE_DATA_SIZE", out this.paramDataSize); 
                               
                this.dataTraceManager.Device.Parameters.TryGetValue(
                    "DTRACE_MAX_P", out this.maxPoints);

                if (this.dataTraceManager.Device.Parameters.TryGetValue(
                    "Pn02", out this.precisionParameter))
                {
                    // The precision parameter is kept only when its roles include the listed role,
                    // so the doubled-step rules apply only to such devices.
                    if (!this.precisionParameter.Roles.Contains("HIGHPRE"))
                    {
                        this.precisionParameter = null;
                    }
                }                
            }

            this.GetAnalogTraces();
        }

        /// <summary>
        /// Called when [axis display type cell value changed].
        /// </summary>
        /// <param name="cell">The cell.</param>
        private void OnAxisDisplayTypeCellValueChanged(DataGridViewCell cell)
        {
            DataGridViewComboBoxCell cbo = cell as DataGridViewComboBoxCell;
            if (cbo != null)
            {
                // The item index is cast straight to the enum, so the display type options must be
                // listed in enum value order, as PopulateXAxisProperties assumes when it selects
                // the option by the enum's integer value.
                int displayType = cbo.Items.IndexOf(cbo.Value);
                AxisDisplayType displayTypeEnum = (AxisDisplayType)displayType;

                // For velocity-torque traces the Absolute choice is stored as AbsoluteRelative.
                if ((this.dataTraceManager.TraceType & TraceFunctionType.VelocityTorque) != 0
                    && displayTypeEnum == AxisDisplayType.Absolute)
                {
                    displayTypeEnum = AxisDisplayType.AbsoluteRelative;
                }

                this.axisProperties.DisplayType = displayTypeEnum;
            }
        }

        /// <summary>
        /// Called when [axis scale cell value changed].
        /// </summary>
        /// <param name="cell">The cell.</param>
        private void OnAxisScaleCellValueChanged(DataGridViewCell cell)
        {
            // The full-scale entry resets the scale to its default; any other text is parsed
            // according to the current display type.
            if (cell.Value.ToString().Equals(Resources.Control_DataTrace_Full))
            {
                this.axisProperties.Scale = this.axisProperties.ScaleDefault;
                return;
            }

            switch (this.axisProperties.DisplayType)
            {
                case AxisDisplayType.Absolute:
                    {
                        TimeSpan ts;
                        // In Absolute mode the text is read as a time span and stored in seconds:
                        // "00:01:30" gives 90. Text that does not parse leaves the scale
                        // unchanged.
                        if (TimeSpan.TryParse(cell.Value.ToString(), out ts))
                        {
                            this.axisProperties.Scale = ts.TotalSeconds;
                        }

                        break;
                    }

                case AxisDisplayType.Relative:
                case AxisDisplayType.AbsoluteRelative:
                    {
                        double temp;
                        // In the relative modes the text is read as a plain number; text that does
                        // not parse leaves the scale unchanged.
                        if (double.TryParse(cell.Value.ToString(), out temp))
                        {
                            this.axisProperties.Scale = temp;
                        }

                        break;
                    }
            }
        }

        /// <summary>
        /// Called when [data size cell value changed].
        /// </summary>
        /// <param name="cell">The cell.</param>
        private void OnDataSizeCellValueChanged(DataGridViewCell cell)
        {
            if (this.paramDataSize != null)
            {
                string newValue = cell.Value.ToString();
                int optionValue = -1;

                // Search for the option on the array of values.
                if (this.paramDataSize.Options.Count > 0)
                {
                    // The first option, in Options order, whose caption appears anywhere in the
                    // cell text supplies the value; without a match the parameter is left as it
                    // is.
                    foreach (ICAOption option in this.paramDataSize.Options)
                    {
                        if (newValue.Contains(option.Caption))
                        {
                            optionValue = option.Value;
                            break;
                        }
                    }
                }

                // If the option is inside the array, sets the parameter
                // value and recalculates the trace time (X Axis Maximum).
                if (optionValue != -1)
                {
                    // A new data size changes the sample count, so the total trace time row is
                    // recomputed.
                    this.paramDataSize.CurrentValue = optionValue;
                    this.UpdateTotalTraceTime();
                }
            }
        }

        /// <summary>
        /// Called when [grid cell validating].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DataGridViewCellValidatingEventArgs"/> instance containing the event data.</param>
        private void OnGridCellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Only the value cell of the axis scale row is validated; typed text elsewhere passes
            // through.
            if (this.gridView.CurrentCell.ColumnIndex != this.columnValue.Index
                || this.gridView.CurrentCell.RowIndex != this.indexAxisScaleRow)
            {
                return;
            }

            DataGridViewComboBoxCell cell = this.gridView.CurrentCell as DataGridViewComboBoxCell;
            if (cell == null || this.axisProperties == null)
            {
                return;
            }

            double dblValue;
            // Numeric text is tried first, so "5" goes down the number path and only text such as
            // "00:00:05" reaches the time span path. Text that parses as neither is not added to
            // the list.
            if (double.TryParse(e.FormattedValue.ToString(), out dblValue))
            {
                this.ValidateScaleDoubleValue(this.axisProperties, dblValue, cell);
            }
            else
            {
                TimeSpan ts;
                if (TimeSpan.TryParse(e.FormattedValue.ToString(), out ts))
                {
                    ValidateScaleTimeSpanValue(cell, ts);
                }
            }
        }

        /// <summary>
        /// Called when [grid cell value changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DataGridViewCellEventArgs"/> instance containing the event data.</param>
        private void OnGridCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // The following indexes can only be the columns, as the first one is no longer RowSelected
            int rowIndex = e.RowIndex;
            // Header cells report negative indexes and are ignored.
            int colIndex = e.ColumnIndex;

            if (rowIndex < 0 || colIndex < 0)
            {
                return;
            }

            DataGridViewCell cell = this.gridView.Rows[rowIndex].Cells[colIndex];

            // Those columns are always Read-Only or Undefined (skipped)
            if (this.gridView.Columns[colIndex].Name == this.columnValue.Name)
            {
                if (rowIndex == this.indexSamplingTimeRow)
                {
                    this.OnSamplingTimeCellValueChanged(cell);
                }

                if (rowIndex == this.indexAxisScaleRow)
                {
                    this.OnAxisScaleCellValueChanged(cell);
                }

                if (rowIndex == this.indexDataSizeRow)
                {
                    this.OnDataSizeCellValueChanged(cell);
                }

                if (rowIndex == this.indexAxisDisplayTypeRow)
                {
                    this.OnAxisDisplayTypeCellValueChanged(cell);
                }

                if (rowIndex == this.indexLeftAxisRow)
                {
                    this.OnLeftAxisCellValueChanged(cell);
                }

                if (rowIndex == this.indexRightAxisRow)
                {
                    this.OnRightAxisCellValueChanged(cell);
                }
            }
        }

        /// <summary>
        /// Called when [grid current cell dirty state changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void OnGridCurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Commits each edit immediately so combo selections and spin clicks raise
            // CellValueChanged straight away rather than when the cell loses focus.
            this.gridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        /// <summary>
        /// Called when [grid editing control showing].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DataGridViewEditingControlShowingEventArgs"/> instance containing the event data.</param>
        private void OnGridEditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Column 1 is the value column, being the second column added to the grid.
            if (this.gridView.CurrentCell.ColumnIndex == 1
                && this.gridView.CurrentCell.RowIndex == this.indexAxisScaleRow)
            {
                this.gridView.EditMode = DataGridViewEditMode.EditOnEnter;
                DataGridViewComboBoxEditingControl cbo = e.Control as DataGridViewComboBoxEditingControl;
                if (cbo != null)
                {
                    // A DropDown style lets the user type a scale that is not in the list;
                    // OnGridCellValidating then checks that text.
                    cbo.DropDownStyle = ComboBoxStyle.DropDown;
                }
            }
        }

        /// <summary>
        /// Called when [grid enabled changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void OnGridEnabledChanged(object sender, EventArgs e)
        {
            // If the Tab is being disabled, then it is necessary to grey the enabled rows
            if (!this.gridView.Enabled)
            {
                // Disabling paints every cell with fixed gray colours rather than the configured
                // read-only colours, deselects it and locks it.
                foreach (DataGridViewRow row in this.gridView.Rows)
                {
                    foreach (DataGridViewCell cell in row.Cells)
                    {
                        cell.Style.BackColor = Color.LightGray;
                        cell.Style.ForeColor = Color.Gray;
                        cell.Selected = false;
                        cell.ReadOnly = true;
                    }
                }

                return;
            }

            // When the tab is being enabled...
            foreach (DataGridViewRow row in this.gridView.Rows)
            {
                // All rows should remain disabled if the device is a J3
                if ((row.Index == this.indexTotalTimeRow || row.Index == this.indexInitialTimeRow
                     || row.Index == this.indexFinalTimeRow || row.Index == this.indexDataSizeRow
                     || row.Index == this.indexSamplingTimeRow)
                    && (this.dataTraceManager.TraceType & TraceFunctionType.FreqData) > 0)
                {
                    this.EnableRow(row, false);
                    continue;
                }

                // Additionally, all rows that refer to bode data as time, should disable the Display Type row.
                if ((this.dataTraceManager.TraceType != TraceFunctionType.Bode)
                    && row.Index == this.indexAxisDisplayTypeRow)
                {
                    this.EnableRow(row, false);
                    continue;
                }

                // Those rows must never get enabled.
                if (row.Index == this.indexTotalTimeRow || row.Index == this.indexInitialTimeRow
                    || row.Index == this.indexFinalTimeRow)
                {
                    continue;
                }

                // All other rows are enabled.
                foreach (DataGridViewCell cell in row.Cells)
                {
                    cell.Style.BackColor = row.DefaultCellStyle.BackColor;
                    cell.Style.ForeColor = row.DefaultCellStyle.ForeColor;

                    if (cell.ColumnIndex == this.columnValue.Index)
                    {
                        cell.ReadOnly = false;
                    }
                }
            }
        }

        /// <summary>
        /// Called when rows are added to the grid.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event arguments.</param>
        private void OnGridRowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // Rows added while the grid is disabled are locked at once, so a populate during a
            // disabled state does not leave editable cells.
            if (!this.gridView.Enabled)
            {
                for (int i = 0; i < e.RowCount; i++)
                {
                    foreach (DataGridViewCell cell in this.gridView.Rows[e.RowIndex + i].Cells)
                    {
                        cell.Style.BackColor = this.readOnlyBackColor;
                        cell.Style.ForeColor = this.readOnlyForeColor;
                        cell.ReadOnly = true;
                    }
                }
            }
        }

        /// <summary>
        /// Called when [left axis cell value changed].
        /// </summary>
        /// <param name="cell">The cell.</param>
        private void OnLeftAxisCellValueChanged(DataGridViewCell cell)
        {
            DataGridViewComboBoxCell cbo = cell as DataGridViewComboBoxCell;
            if (cbo == null)
            {
                return;
            }

            // Item 0 is the no-trace entry, so choosing it clears the left flag on every analog
            // trace.
            int index = cbo.Items.IndexOf(cbo.Value);
            if (index == 0)
            {
                foreach (ICATracePlot traceInfo in this.traceInfos)
                {
                    traceInfo.Style.IsSelectedLeft = false;
                }
            }
            else
            {
                // Item k maps to traceInfos[k - 1]; an index outside the list, including -1 for a
                // value not in the items, changes nothing.
                index--;
                if (index < this.traceInfos.Count && index >= 0)
                {
                    ICATracePlot plot = this.traceInfos[index];

                    // Ugly hack to remove duplicate event triggers of the plot setter
                    this.updatingSelectedAxis = true;

                    // Deselect all other traces in the left axis
                    // (only 1 trace is allowwed for left Y Axis).
                    foreach (ICATracePlot traceInfo in this.traceInfos)
                    {
                        // Every trace other than the chosen one loses its flag.
                        if (traceInfo != plot)
                        {
                            traceInfo.Style.IsSelectedLeft = false;
                        }
                    }

                    // The chosen trace's flag is set after the guard is cleared, so a notification
                    // from that setter, if raised, can refresh the combo once with the final
                    // choice.
                    this.updatingSelectedAxis = false;

                    plot.Style.IsSelectedLeft = true;
                }
            }
        }

        /// <summary>
        /// Called when [right axis cell value changed].
        /// </summary>
        /// <param name="cell">The cell.</param>
        private void OnRightAxisCellValueChanged(DataGridViewCell cell)
        {
            DataGridViewComboBoxCell cbo = cell as DataGridViewComboBoxCell;
            if (cbo == null)
            {
                return;
            }

            // Mirrors the left axis handler for the right axis flag, with item 0 clearing the flag
            // on every analog trace.
            int index = cbo.Items.IndexOf(cbo.Value);
            if (index == 0)
            {
                foreach (ICATracePlot traceInfo in this.traceInfos)
                {
                    traceInfo.Style.IsSelectedRight = false;
                }
            }
            else
            {
                index--;
                if (index < this.traceInfos.Count && index >= 0)
                {
                    ICATracePlot plot = this.traceInfos[index];

                    // Ugly hack to remove duplicate event triggers of the plot setter
                    this.updatingSelectedAxis = true;

                    // Deselect all other traces in the right axis
                    // (only 1 trace is allowed for right Y Axis).
                    foreach (ICATracePlot traceInfo in this.traceInfos)
                    {
                        // Every trace other than the chosen one loses its right flag.
                        if (traceInfo != plot)
                        {
                            traceInfo.Style.IsSelectedRight = false;
                        }
                    }

                    this.updatingSelectedAxis = false;

                    // As on the left side, the final flag is set after the guard is cleared so a
                    // resulting refresh is not suppressed.
                    plot.Style.IsSelectedRight = true;
                }
            }
        }

        /// <summary>
        /// Called when [sampling time cell value changed].
        /// </summary>
        /// <param name="cell">The cell.</param>
        private void OnSamplingTimeCellValueChanged(DataGridViewCell cell)
        {
            double doubleValue;
            decimal decimalValue;

            // Both a double and a decimal are parsed with the current culture; text that fails
            // either parse is ignored and the parameter keeps its value.
            string value = cell.Value.ToString();
            if (!double.TryParse(
                    value,
                    NumberStyles.Any,
                    CultureInfo.CurrentCulture,
                    out doubleValue)
                || !decimal.TryParse(
                       value,
                       NumberStyles.Any,
                       CultureInfo.CurrentCulture,
                       out decimalValue))
            {
                return;
            }

            // If the value has not really changed, then skip all the logic.
            if (decimalValue == Convert.ToDecimal(this.GetSamplingTime()))
            {
                return;
            }

            // When the view refuses setting changes, the cell is reverted, and a precision of two
            // is reset: to 0 when its default is also two, otherwise to its default.
            if (!this.view.CanChangeSettingValue())
            {
                // Roll-back the change from the colsen GUI
                cell.Value = UtilityFunctions.FormatDoubleForGui(this.GetSamplingTime());
                this.gridView.RefreshEdit();
                if (this.precisionParameter != null
                    && this.precisionParameter.CurrentValue.AreAlmostEqual(BpServoDoublePrecision))
                {
                    this.precisionParameter.CurrentValue =
                        this.precisionParameter.DefaultValue.AreAlmostEqual(BpServoDoublePrecision) 
                            ? 0d
                            : this.precisionParameter.DefaultValue;
                }
            }
            else
            {
                // If the current value differs from the closen value, then update it.
                decimal minSampling = this.MinSamplingSpin;
                decimal maxSampling = this.MaxSamplingSpin;
                // The cell's own increment is used as the step; it was set from SpinStep when the
                // cell or its bounds were last refreshed.
                decimal increment = ((NumericUpDownCell)cell).Increment;

                // 1. if mod to 1ms in ms != 0, then
                double modResult = Math.IEEERemainder(
                    Convert.ToDouble(decimalValue * 1000m), 
                    Convert.ToDouble(increment * 1000m));
                // A value accepted as is must be a whole multiple of the increment and inside the
                // spin range: with step 0.5 and range 0.5 to 250, 1.5 passes and 1.4 does not.
                if (modResult.AreAlmostEqual(0d) && decimalValue >= minSampling
                    && decimalValue <= maxSampling)
                {
                    // Subject to change
                    double sampleValue = (doubleValue * 1000d) / this.cyclec.CurrentValue;
                    // Milliseconds are converted back to sampling units: 1.5 ms at cycle 250 gives
                    // 6.
                    this.SetSamplingValue(sampleValue);

                    this.gridView.RefreshEdit();

                    // Update total time when the sampling time is updated
                    this.UpdateTotalTraceTime();
                }
                else
                {
                    // 2. Adjust sample to the next valid value (by subtracting the rest of the division
                    // of the current value with the step).
                    // 3. message box (sampling error)
                    // 4. if yes, newValue is saved on paramCyclec
                    // 5. if no, newValue is set to Sampling/Dist and sampling time grid
                    // 6. TotalTraceTime si updated
                    this.FixInvalidSamplingTimeCellvalue(
                        cell, increment, minSampling, maxSampling, decimalValue, doubleValue);
                }
            }
        }

        /// <summary>
        /// Called when [scale changed].
        /// </summary>
        /// <param name="param">The param.</param>
        private void OnScaleChanged(XAxisProperties param)
        {
            // Writes a new scale into the scale combo. A value not yet listed takes slot 0,
            // inserted ahead of a leading full-scale entry or replacing an existing custom entry.
            if (this.indexAxisScaleRow > 0)
            {
                DataGridViewRow row = this.gridView.Rows[this.indexAxisScaleRow];
                DataGridViewComboBoxCell cbo = (DataGridViewComboBoxCell)row.Cells[this.columnValue.Index];

                // GetTimeValue returns an empty string for a display type it does not format, and
                // then the combo is left untouched.
                string value = this.GetTimeValue(param.Scale);
                if (!string.IsNullOrEmpty(value))
                {
                    if (!cbo.Items.Contains(value) && cbo.Items.Count > 0)
                    {
                        if (cbo.Items[0].Equals(Resources.Control_DataTrace_Full))
                        {
                            cbo.Items.Insert(0, value);
                        }
                        else
                        {
                            cbo.Items[0] = value;
                        }
                    }

                    // A scale equal to the default is shown as the full-scale entry rather than as
                    // a number.
                    cbo.Value = param.Scale.AreAlmostEqual(param.ScaleDefault)
                                    ? Resources.Control_DataTrace_Full
                                    : value;
                }
            }
        }

        /// <summary>
        /// Called when [scale options changed].
        /// </summary>
        /// <param name="param">The param.</param>
        private void OnScaleOptionsChanged(XAxisProperties param)
        {
            // Replaces the scale combo items when the axis supplies new options; the bounds check
            // skips the work if the row does not exist.
            int rowOfAxisScale = this.indexAxisScaleRow;

            if (rowOfAxisScale >= 0 && rowOfAxisScale < this.gridView.RowCount)
            {
                DataGridViewRow row = this.gridView.Rows[rowOfAxisScale];
                DataGridViewComboBoxCell cbo = (DataGridViewComboBoxCell)row.Cells[this.columnValue.Index];

                // Without options only the full-scale entry remains and the row is locked.
                if (param.ScaleOptions == null)
                {
                    cbo.Items.Clear();
                    cbo.Items.Insert(0, Resources.Control_DataTrace_Full);
                    cbo.Value = cbo.Items[0];
                    EnableRow(row, false);
                }
                else
                {
                    cbo.Items.Clear();
                    foreach (string scaleOption in param.ScaleOptions)
                    {
                        cbo.Items.Add(scaleOption);
                    }

                    // The full-scale entry is chosen only when the scale is at its default and the
                    // new options contain that entry; otherwise OnScaleChanged places the current
                    // scale.
                    if (this.axisProperties.Scale.AreAlmostEqual(this.axisProperties.ScaleDefault)
                        && param.ScaleOptions.Contains(Resources.Control_DataTrace_Full))
                    {
                        cbo.Value = Resources.Control_DataTrace_Full;
                    }
                    else
                    {
                        this.OnScaleChanged(this.axisProperties);
                    }

                    EnableRow(row, true);
                }

                // The units cell is refreshed as well, because the options change together with
                // the axis units.
                row.Cells[this.columnUnits.Index].Value = this.axisProperties.Units;
            }
        }

        /// <summary>
        /// Populates the data size.
        /// </summary>
        private void PopulateDataSize()
        {
            ICAParameter dataSize;
            // The data size row is added only when the device has the parameter; it is looked up
            // again here rather than read from paramDataSize.
            if (this.dataTraceManager.Device != null
                &&
                this.dataTraceManager.Device.Parameters.TryGetValue(
                    "DTRACE_DATA_SIZE", out dataSize))
            {
                int newRowIndex = this.gridView.RowCount;
                this.indexDataSizeRow = newRowIndex;
                DataGridViewRow dataGridRow = new DataGridViewRow();
                UtilityFunctions.PopulateRowTextCell(dataGridRow, dataSize.ShortDescription);
                // The value cell is built from the parameter's options by a helper, so
                // OnDataSizeCellValueChanged later matches the chosen text against those option
                // captions.
                UtilityFunctions.PopulateRowParameterSelection(dataSize, this.dataTraceManager, dataGridRow);
                UtilityFunctions.PopulateRowTextCell(dataGridRow, dataSize.Unit);

                this.gridView.Rows.Add(dataGridRow);

                // Disables the Data Size parameter for J3
                if ((this.dataTraceManager.TraceType & TraceFunctionType.FreqData) > 0)
                {
                    this.EnableRow(dataGridRow, false);
                }
            }
        }

        /// <summary>
        /// Populates the left axis.
        /// </summary>
        private void PopulateLeftAxis()
        {
            // Axis rows are created locked; OnGridEnabledChanged unlocks their value cells when
            // the grid is enabled.
            this.indexLeftAxisRow = this.gridView.RowCount;
            DataGridViewRow dataGridRow = new DataGridViewRow();
            UtilityFunctions.PopulateRowTextCell(dataGridRow, Resources.Control_DataTrace_SetAsLeftAxis);
            PopulateRowTrace(this.traceInfos, LeftPosition, dataGridRow);
            this.gridView.Rows.Add(dataGridRow);
            this.EnableRow(dataGridRow, false);
        }

        /// <summary>
        /// Populates the right axis.
        /// </summary>
        private void PopulateRightAxis()
        {
            this.indexRightAxisRow = this.gridView.RowCount;
            DataGridViewRow dataGridRow = new DataGridViewRow();
            UtilityFunctions.PopulateRowTextCell(dataGridRow, Resources.Control_DataTrace_SetAsRightAxis);
            PopulateRowTrace(this.traceInfos, RightPosition, dataGridRow);
            this.gridView.Rows.Add(dataGridRow);
            this.EnableRow(dataGridRow, false);
        }

        /// <summary>
        /// Populates the data grid row with a sampling cell.
        /// </summary>
        /// <param name="dataGridRow">the row where to populate the sampling time.</param>
        private void PopulateRowSamplingCell(DataGridViewRow dataGridRow)
        {
            // Builds the sampling spin with step and bounds from SpinStep, MinSamplingSpin and
            // MaxSamplingSpin, snapping an off-step value when precision is two.
            NumericUpDownCell cellValue = new NumericUpDownCell();

            decimal maxSpin = this.MaxSamplingSpin;
            decimal spinStep = this.SpinStep;

            cellValue.Increment = spinStep;
            cellValue.Minimum = this.MinSamplingSpin;
            cellValue.Maximum = maxSpin;

            if (this.sampling != null && this.cyclec != null)
            {
                decimal sampling = Convert.ToDecimal(this.GetSamplingTime());
                if (this.precisionParameter != null
                    && this.precisionParameter.CurrentValue.AreAlmostEqual(BpServoDoublePrecision))
                {
                    // Adjust the value if required
                    if (sampling % spinStep != 0)
                    {
                        if (sampling < maxSpin)
                        {
                            if (sampling < spinStep)
                            {
                                // The snapped value is truncated to whole sampling units and
                                // written to the parameters before the cell shows it; with step
                                // 0.5 and cycle 250 the result is 2 units, or 0.5 ms.
                                double newSampling =
                                    (int)((Convert.ToDouble(spinStep) * 1000d) / this.cyclec.CurrentValue);
                                this.SetSamplingValue(newSampling);
                                sampling =
                                    Convert.ToDecimal(
                                        (newSampling * this.cyclec.CurrentValue) / 1000d);
                            }
                            else
                            {
                                // Above one step the value is cut to the lower multiple of the
                                // step, as in RefreshParameterValues.
                                double newSampling =
                                    (Convert.ToDouble((int)(sampling / spinStep) * spinStep)
                                     * 1000d) / this.cyclec.CurrentValue;
                                this.SetSamplingValue(newSampling);
                                sampling =
                                    Convert.ToDecimal(
                                        (newSampling * this.cyclec.CurrentValue) / 1000d);
                            }
                        }
                    }
                }

                // Without sampling or cycle parameters the spin cell keeps its default value.
                cellValue.Value = sampling;
            }

            cellValue.DecimalPlaces = SamplingDecimals;

            dataGridRow.Cells.Add(cellValue);
            cellValue.ReadOnly = false;
        }

        /// <summary>
        /// Writes the same value to sampling and, when present, to sampDist so the two stay equal.
        /// The sampling parameter must exist.
        /// </summary>
        private void SetSamplingValue(double samplingValue)
        {
            this.sampling.CurrentValue = samplingValue;
            if (this.sampDist != null)
            {
                this.sampDist.CurrentValue = samplingValue;
            }
        }

        /// <summary>
        /// Populates the data grid row with the combobox axis units.
        /// </summary>
        /// <param name="param">The parameter.</param>
        /// <param name="dataGridRow">The data grid row.</param>
        private void PopulateRowScale(XAxisProperties param, DataGridViewRow dataGridRow)
        {
            // Builds the scale combo. It selects the option that matches the current scale as
            // formatted by GetTimeValue, else the first option; with no options only the
            // full-scale entry is listed.
            DataGridViewComboBoxCell cellValue = new DataGridViewComboBoxCell();

            string scaleValue = this.GetTimeValue(param.Scale);
            bool rowSelected = false;

            if (param.ScaleOptions == null)
            {
                cellValue.Items.Insert(0, Resources.Control_DataTrace_Full);
                cellValue.Value = cellValue.Items[0];
            }
            else
            {
                foreach (string option in param.ScaleOptions)
                {
                    cellValue.Items.Add(option);
                    if (scaleValue == option)
                    {
                        rowSelected = true;
                    }
                }

                if (rowSelected)
                {
                    cellValue.Value = scaleValue;
                }
                else
                {
                    if (cellValue.Items.Count > 0)
                    {
                        cellValue.Value = cellValue.Items[0];
                    }
                }
            }

            dataGridRow.Cells.Add(cellValue);
        }

        /// <summary>
        /// Populates the sampling time.
        /// </summary>
        private void PopulateSamplingTime()
        {
            // The sampling row is skipped for velocity-torque traces and when the device has no
            // sampling parameter, leaving its index at -1.
            if ((this.dataTraceManager.TraceType & TraceFunctionType.VelocityTorque) == 0 && this.sampling != null)
            {
                int newRowIndex = this.gridView.RowCount;
                DataGridViewRow dataGridRow = new DataGridViewRow();
                this.indexSamplingTimeRow = newRowIndex;

                UtilityFunctions.PopulateRowTextCell(dataGridRow, this.sampling.ShortDescription);
                this.PopulateRowSamplingCell(dataGridRow);
                UtilityFunctions.PopulateRowTextCell(dataGridRow, Resources.Control_DataTrace_Miliseconds);
                this.gridView.Rows.Add(dataGridRow);

                // Disables the Sampling Time parameter for J3
                if ((this.dataTraceManager.TraceType & TraceFunctionType.FreqData) > 0)
                {
                    this.EnableRow(dataGridRow, false);
                }
            }
        }

        /// <summary>
        /// Populates the total trace time.
        /// </summary>
        private void PopulateTotalTraceTime()
        {
            // The total time row is always created, so indexTotalTimeRow is valid after
            // population; UpdateTotalTraceTime relies on this.
            int newRowIndex = this.gridView.RowCount;
            this.indexTotalTimeRow = newRowIndex;

            DataGridViewRow row = new DataGridViewRow();

            // (Monitor 2 mode || "bufw" mode in monitor 3)
            if ((this.dataTraceManager.TraceType & TraceFunctionType.FireAndForget) != 0 && this.sampling != null)
            {
                this.PopulateTotalTimeWithSampling(row);
            }
            else
            {
                this.PopulateTotalTimeWithTimeDifference(row);
            }

            // Always disables the row, as it serves just as a read-only info.
            this.gridView.Rows.Add(row);
            // Painted and locked after being added, since the row is display-only.
            foreach (DataGridViewCell cell in row.Cells)
            {
                cell.Style.BackColor = this.readOnlyBackColor;
                cell.Style.ForeColor = this.readOnlyForeColor;
                cell.ReadOnly = true;
            }
        }

        /// <summary>
        /// Populates the total trace time with time difference.
        /// </summary>
        /// <param name="dataGridRow">the value cell that contains the value.</param>
        private void PopulateTotalTimeWithTimeDifference(DataGridViewRow dataGridRow)
        {
            // Takes the earliest and latest timestamps across all traces of the current capture.
            // With no traces the starting extremes are kept and their difference overflows to
            // negative infinity.
            double minimum = double.MaxValue;
            double maximum = double.MinValue;
            foreach (ICATracePlot trace in this.dataTraceManager.CurrentTraceCapture.Traces)
            {
                if (trace.MinimumTimestampPoint.Timestamp < minimum)
                {
                    minimum = trace.MinimumTimestampPoint.Timestamp;
                }

                if (trace.MaximumTimestampPoint.Timestamp > maximum)
                {
                    maximum = trace.MaximumTimestampPoint.Timestamp;
                }
            }

            double xTimeValue = maximum - minimum;

            UtilityFunctions.PopulateRowTextCell(dataGridRow, Resources.Control_DataTrace_TotalTraceTime);
            PopulateTimeValue(xTimeValue, dataGridRow);
            UtilityFunctions.PopulateRowTextCell(dataGridRow, this.axisProperties.Units);
        }

        /// <summary>
        /// Populates the total trace time with sampling.
        /// </summary>
        /// <param name="dataGridRow">the value cell that contains the value.</param>
        private void PopulateTotalTimeWithSampling(DataGridViewRow dataGridRow)
        {
            // Total time is samples times sampling time: 2000 samples of 1.0 ms give 2000 ms.
            // Without a cycle parameter the sampling value divided by 1000 stands in for the
            // sampling time.
            int totalSamples = this.GetSamplesNumber();

            UtilityFunctions.PopulateRowTextCell(dataGridRow, Resources.Control_DataTrace_TotalTraceTime);
            // The row's format is restored at once, so it has no effect on the cells added here.
            string originalFormat = dataGridRow.DefaultCellStyle.Format;
            dataGridRow.DefaultCellStyle.Format = UtilityFunctions.DecimalStringFormat;
                   
            dataGridRow.DefaultCellStyle.Format = originalFormat;
            if (this.cyclec != null)
            {
                string formatted = UtilityFunctions.FormatDoubleForGui(totalSamples * this.GetSamplingTime());
                UtilityFunctions.PopulateRowTextCell(dataGridRow, formatted);
            }
            else
            {
                string formatted =
                    UtilityFunctions.FormatDoubleForGui(
                        totalSamples * this.sampling.CurrentValue / 1000d);
                UtilityFunctions.PopulateRowTextCell(dataGridRow, formatted);
            }

            UtilityFunctions.PopulateRowTextCell(dataGridRow, Resources.Control_DataTrace_Miliseconds);
        }

        /// <summary>
        /// Populates the trace final time.
        /// </summary>
        private void PopulateTraceFinalTime()
        {
            // Initial and final time rows exist only for velocity-torque traces;
            // UpdateTraceFinalTime and UpdateTraceInitialTime check the same flag before using
            // their indexes.
            if ((this.dataTraceManager.TraceType & TraceFunctionType.VelocityTorque) != 0)
            {
                int newRowIndex = this.gridView.RowCount;
                this.indexFinalTimeRow = newRowIndex;
                DataGridViewRow dataGridRow = new DataGridViewRow();

                // The latest timestamp over all traces of the current capture; with no traces it
                // stays at double.MinValue.
                double maximum = double.MinValue;
                foreach (ICATracePlot trace in this.dataTraceManager.CurrentTraceCapture.Traces)
                {
                    if (trace.MaximumTimestampPoint.Timestamp > maximum)
                    {
                        maximum = trace.MaximumTimestampPoint.Timestamp;
                    }
                }

                UtilityFunctions.PopulateRowTextCell(dataGridRow, Resources.Control_DataTrace_TraceFinalTime);
                PopulateTimeValue(maximum, dataGridRow);
                UtilityFunctions.PopulateRowTextCell(dataGridRow, this.axisProperties.Units);
                this.gridView.Rows.Add(dataGridRow);

                foreach (DataGridViewCell cell in dataGridRow.Cells)
                {
                    cell.Style.BackColor = this.readOnlyBackColor;
                    cell.Style.ForeColor = this.readOnlyForeColor;
                    cell.ReadOnly = true;
                }
            }
        }

        /// <summary>
        /// Adds one value cell for a time. Absolute mode uses absolute time text; the relative
        /// modes use a decimal row format and plain number text. Any other display type adds no
        /// cell, which would shift the units cell into the value column.
        /// </summary>
        private void PopulateTimeValue(double value, DataGridViewRow dataGridRow)
        {
            switch (this.axisProperties.DisplayType)
            {
                case AxisDisplayType.Absolute:
                {
                    // Yes, the formatting changes with regards to the data view mode.
                    string formatted = UtilityFunctions.FormatAbsoluteTime(value);
                    UtilityFunctions.PopulateRowTextCell(dataGridRow, formatted);
                    break;
                }

                case AxisDisplayType.Relative:
                case AxisDisplayType.AbsoluteRelative:
                {
                    dataGridRow.DefaultCellStyle.Format = UtilityFunctions.DecimalStringFormat;
                    UtilityFunctions.PopulateRowTextCell(dataGridRow, UtilityFunctions.FormatDoubleForGui(value));
                    break;
                }
            }
        }

        /// <summary>
        /// Populates the trace init time.
        /// </summary>
        private void PopulateTraceInitialTime()
        {
            // Mirrors PopulateTraceFinalTime with the earliest timestamp; with no traces the
            // minimum stays at double.MaxValue.
            if ((this.dataTraceManager.TraceType & TraceFunctionType.VelocityTorque) != 0)
            {
                int newRowIndex = this.gridView.RowCount;
                this.indexInitialTimeRow = newRowIndex;
                DataGridViewRow dataGridRow = new DataGridViewRow();

                double minimum = double.MaxValue;
                foreach (ICATracePlot trace in this.dataTraceManager.CurrentTraceCapture.Traces)
                {
                    if (trace.MinimumTimestampPoint.Timestamp < minimum)
                    {
                        minimum = trace.MinimumTimestampPoint.Timestamp;
                    }
                }

                UtilityFunctions.PopulateRowTextCell(dataGridRow, Resources.Control_DataTrace_TraceInitialTime);
                PopulateTimeValue(minimum, dataGridRow);
                UtilityFunctions.PopulateRowTextCell(dataGridRow, this.axisProperties.Units);
                this.gridView.Rows.Add(dataGridRow);

                foreach (DataGridViewCell cell in dataGridRow.Cells)
                {
                    cell.Style.BackColor = this.readOnlyBackColor;
                    cell.Style.ForeColor = this.readOnlyForeColor;
                    cell.ReadOnly = true;
                }
            }
        }

        /// <summary>
        /// Populates the X axis properties.
        /// </summary>
        private void PopulateXAxisProperties()
        {
            // Adds two rows: the scale combo and the display type selector, both locked until the
            // grid is enabled.
            int newRowIndex = this.gridView.RowCount;
            DataGridViewRow dataGridRow = new DataGridViewRow();
            this.indexAxisScaleRow = newRowIndex;

            UtilityFunctions.PopulateRowTextCell(dataGridRow, this.axisProperties.Description);
            this.PopulateRowScale(this.axisProperties, dataGridRow);
            UtilityFunctions.PopulateRowTextCell(dataGridRow, this.axisProperties.Units);

            this.gridView.Rows.Add(dataGridRow);
            this.EnableRow(dataGridRow, false);

            newRowIndex = this.gridView.RowCount;
            dataGridRow = new DataGridViewRow();
            this.indexAxisDisplayTypeRow = newRowIndex;
            UtilityFunctions.PopulateRowTextCell(dataGridRow, this.axisProperties.TimescaleDescription);
            // The display type option is selected by the enum's integer value, which
            // OnAxisDisplayTypeCellValueChanged later casts back from the item index.
            UtilityFunctions.PopulateRowParameterSelection(
                this.axisProperties.DisplayTypeOptions, (int)this.axisProperties.DisplayType, false, dataGridRow);
            UtilityFunctions.PopulateRowTextCell(dataGridRow, this.axisProperties.Units);

            this.gridView.Rows.Add(dataGridRow);
            this.EnableRow(dataGridRow, false);

            // Subscribed after both rows exist, because the handler writes to them by index;
            // ClearSettings removes it.
            this.axisProperties.PropertyChanged += this.XAxisPropertyChanged;
        }

        /// <summary>
        /// Checks a typed numeric scale. A listed value is simply selected. An unlisted value
        /// outside the axis scale limits shows an error dialog and leaves the cell as typed; one
        /// inside the limits takes slot 0 like the time span path.
        /// </summary>
        private void ValidateScaleDoubleValue(XAxisProperties axisParameter, double value, DataGridViewComboBoxCell cell)
        {
            string newValue = UtilityFunctions.FormatDoubleForGui(value);
            if (!cell.Items.Contains(newValue) && cell.Items.Count > 0)
            {
                if (value < axisParameter.ScaleMinimum)
                {
                    UtilityFunctions.ShowDialog(
                        this.dataTraceManager,
                        this.view.ParentApplication,
                        Resources.Control_DataTrace_ErrorScaleLimit,
                        CAMessageBoxButtons.OK,
                        CAMessageBoxIcon.Error,
                        false);
                }
                else if (value > axisParameter.ScaleMaximum)
                {
                    UtilityFunctions.ShowDialog(
                        this.dataTraceManager,
                        this.view.ParentApplication,
                        Resources.Control_DataTrace_ErrorScaleLimit,
                        CAMessageBoxButtons.OK,
                        CAMessageBoxIcon.Error,
                        false);
                }
                else
                {
                    if (!cell.Items[0].Equals(Resources.Control_DataTrace_Full))
                    {
                        cell.Items[0] = newValue;
                    }
                    else
                    {
                        cell.Items.Insert(0, newValue);
                    }

                    cell.Value = cell.Items[0];
                }
            }
            else
            {
                cell.Value = newValue;
            }

            // A pending edit is committed so CellValueChanged runs and OnAxisScaleCellValueChanged
            // stores the new scale.
            if (this.gridView.IsCurrentCellDirty)
            {
                this.gridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        private void TraceCaptureCollectionOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // A change to the capture collection may add or remove history traces, so the list and
            // both combos are rebuilt together to keep the index mapping.
            this.GetAnalogTraces();
            this.RefreshAxis(LeftPosition, true);
            this.RefreshAxis(RightPosition, true);
        }

        private void TraceStylePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            ICATracePlot plot = sender as ICATracePlot;
            // Digital traces are never listed in the axis combos, so their changes are ignored.
            if (plot == null || plot.IsDigital)
            {
                return;
            }

            switch (e.PropertyName)
            {
                // Selection changes only move the shown value; a description change alters the
                // item texts, so both combos are rebuilt.
                case "IsSelectedLeft":
                    this.RefreshAxis(LeftPosition, false);
                    break;
                case "IsSelectedRight":
                    this.RefreshAxis(RightPosition, false);
                    break;
                case "SignalDescription":
                    this.RefreshAxis(LeftPosition, true);
                    this.RefreshAxis(RightPosition, true);
                    break;
            }
        }

        /// <summary>
        /// Updates the total trace time.
        /// </summary>
        private void UpdateTotalTraceTime()
        {
            // Needs the total time row to exist; PopulateTotalTraceTime always creates it.
            DataGridViewCell cell = this.gridView.Rows[this.indexTotalTimeRow].Cells[this.columnValue.Index];

            if ((this.dataTraceManager.TraceType & TraceFunctionType.FireAndForget) != 0)
            {
                // Fire-and-forget traces use the same formula as PopulateTotalTimeWithSampling, so
                // the row tracks data size and sampling edits.
                int count = this.GetSamplesNumber();
                double doubleValue;
                if (this.cyclec != null)
                {
                    doubleValue = count * this.GetSamplingTime();
                }
                else
                {
                    doubleValue = (count * this.sampling.CurrentValue) / 1000d;
                }

                cell.Value = UtilityFunctions.FormatDoubleForGui(doubleValue);
            }
            else
            {
                if ((this.dataTraceManager.TraceType & TraceFunctionType.VelocityTorque) != 0)
                {
                    // Velocity-torque traces show the axis span: AxisMinimum 2 and AxisMaximum 10
                    // give 8, formatted for the current display type, with the axis units written
                    // alongside. Other trace types leave the row as it is.
                    double xAxisMaximum = this.maximumRttTime - this.minimumRttTime;
                    cell.Value = this.GetTimeValue(xAxisMaximum);
                    this.gridView.Rows[this.indexTotalTimeRow].Cells[this.columnUnits.Index].Value =
                        this.axisProperties.Units;
                }
            }
        }

        /// <summary>
        /// Updates the display units.
        /// </summary>
        private void UpdateDisplayUnits()
        {
            // The display type row carries the axis units, which change with the display type.
            int rowOfAxisMax = this.indexAxisDisplayTypeRow;

            if (rowOfAxisMax >= 0 && rowOfAxisMax < this.gridView.Rows.Count)
            {
                DataGridViewRow row = this.gridView.Rows[rowOfAxisMax];
                row.Cells[this.columnUnits.Index].Value = this.axisProperties.Units;
            }
        }

        /// <summary>
        /// Formats a time for the current display type; any display type other than the three
        /// listed yields an empty string.
        /// </summary>
        private string GetTimeValue(double timeValue)
        {
            string value = string.Empty;

            switch (this.axisProperties.DisplayType)
            {
                case AxisDisplayType.Relative:
                case AxisDisplayType.AbsoluteRelative:
                    value = UtilityFunctions.FormatRelativeTime(timeValue);
                    break;
                case AxisDisplayType.Absolute:
                    value = UtilityFunctions.FormatAbsoluteTime(timeValue);
                    break;
            }

            return value;
        }

        /// <summary>
        /// Updates the trace final time.
        /// </summary>
        private void UpdateTraceFinalTime()
        {
            if ((this.dataTraceManager.TraceType & TraceFunctionType.VelocityTorque) != 0)
            {
                // Shows the stored AxisMaximum in the final time row together with the axis units.
                this.gridView.Rows[this.indexFinalTimeRow].Cells[this.columnValue.Index].Value =
                    this.GetTimeValue(this.maximumRttTime);
                this.gridView.Rows[this.indexFinalTimeRow].Cells[this.columnUnits.Index].Value =
                    this.axisProperties.Units;
            }
        }

        /// <summary>
        /// Updates the trace initial time.
        /// </summary>
        private void UpdateTraceInitialTime()
        {
            if ((this.dataTraceManager.TraceType & TraceFunctionType.VelocityTorque) != 0)
            {
                // Shows the stored AxisMinimum in the initial time row together with the axis
                // units.
                this.gridView.Rows[this.indexInitialTimeRow].Cells[this.columnValue.Index].Value =
                    this.GetTimeValue(this.minimumRttTime);
                this.gridView.Rows[this.indexInitialTimeRow].Cells[this.columnUnits.Index].Value =
                    this.axisProperties.Units;
            }
        }

        /// <summary>
        /// Handles the changes of the X axis properties.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.ComponentModel.PropertyChangedEventArgs"/> instance containing the event data.</param>
        private void XAxisPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            XAxisProperties param = sender as XAxisProperties;
            if (param == null)
            {
                return;
            }

            // Routes each axis property to the rows it affects; other property names are ignored.
            switch (e.PropertyName)
            {
                case "Scale":
                    this.OnScaleChanged(param);
                    break;
                case "ScaleOptions":
                    this.OnScaleOptionsChanged(param);
                    break;
                case "DisplayType":
                    this.UpdateDisplayUnits();
                    break;
                case "AxisMinimum":
                    // Each bound is stored before the rows update, because UpdateTotalTraceTime
                    // reads both stored bounds.
                    this.minimumRttTime = param.AxisMinimum;
                    this.UpdateTraceInitialTime();
                    this.UpdateTotalTraceTime();
                    break;
                case "AxisMaximum":
                    this.maximumRttTime = param.AxisMaximum;
                    this.UpdateTraceFinalTime();
                    this.UpdateTotalTraceTime();
                    break;
            }
        }
        #endregion Private methods
    }
}
