/*
 * Fills the trace settings grid with one row per trace of the current capture, keeping traces[i]
 * paired with grid row i. Edits flow from the cells back to the trace. The check column sets
 * monitoring for an oscilloscope trace type and selection otherwise, the signal cell picks a
 * parameter option by its caption, and clicking the colour cell opens a colour dialog. The
 * populating flag silences the change handler while code writes cells, so redisplaying values
 * never feeds back into the traces. Initialize must supply the data manager before any rows
 * appear, and CleanAndRepopulate rebuilds them.
 */
namespace Omron.Controls.DataTrace
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using Omron.Common.DataModel;
    using Omron.Common.Resources;

    /// <summary>
    /// The trace settings tab: one row per trace of the current capture, where the user shows or
    /// hides the trace (monitors it or not, in a real-time trace), chooses the signal it records
    /// and its colour.
    /// </summary>
    public class GridTraceSettings : GridParameters
    {
        #region Constants

        /// <summary>
        /// These indices must match the column order set in InitializeComponent: selected 0, trace
        /// 1, signal 2, colour 3 and units 4. The handlers and RefreshParameterValues address cells
        /// by these numbers.
        /// </summary>
        private const int SelectedColumn = 0;
        private const int SignalColumn = 2;
        private const int ColorColumn = 3;
        private const int UnitsColumn = 4;

        #endregion

        #region Private Fields

        /// <summary>
        /// traces[i] is the plot shown in gridView.Rows[i].
        /// </summary>
        private readonly List<ICATracePlot> traces = new List<ICATracePlot>();

        private Color readOnlyBackColor = Color.LightGray;

        private Color readOnlyForeColor = Color.Gray;

        private ICADataTraceManager dataTraceManager;

        private DataTraceController controller;

        /// <summary>
        /// True while code writes cells, so GridViewCellValueChanged ignores those writes.
        /// </summary>
        private bool populating;

        private DataGridView gridView;

        private DataGridViewCheckBoxColumn columnSelected;

        private DataGridViewTextBoxColumn columnTrace;

        private DataGridViewTextBoxColumn columnSignal;

        private DataGridViewTextBoxColumn columnColor;

        private DataGridViewTextBoxColumn columnUnits;

        #endregion

        public GridTraceSettings()
        {
            this.InitializeComponent();
        }

        #region Properties

        public override string Caption
        {
            get { return Resources.Control_DataTrace_TabParameterSettings; }
        }

        public override string GridName
        {
            get { return "TraceSettingsGrid"; }
        }

        public override Control GridView
        {
            get { return this.gridView; }
        }

        /// <summary>
        /// Gets whether the check column switches each trace's monitoring (a real-time trace
        /// records the signals monitored) rather than its visibility.
        /// </summary>
        private bool Monitors
        {
            // Tests the TraceOscilloscope bit of the trace type. It reads dataTraceManager, so it
            // can be used only after Initialize has set a manager.
            get { return (this.dataTraceManager.TraceType & ICATraceType.TraceOscilloscope) != 0; }
        }

        #endregion

        #region Methods

        public override void LoadStrings()
        {
            this.columnSelected.HeaderText = Resources.Control_DataTrace_Visible;
            this.columnTrace.HeaderText = Resources.Control_DataTrace_Trace;
            this.columnSignal.HeaderText = Resources.Control_DataTrace_Description;
            this.columnColor.HeaderText = Resources.Control_DataTrace_Color;
            this.columnUnits.HeaderText = Resources.Control_DataTrace_Units;
        }

        public override bool Initialize(ICADataTraceManager dataManager, DataTraceController controlView, ConfigurationProperty settings)
        {
            this.LoadStrings();
            this.dataTraceManager = dataManager;
            this.controller = controlView;
            if (settings != null)
            {
                this.readOnlyBackColor = settings.ReadOnlyBackgroundColor;
                this.readOnlyForeColor = settings.ReadOnlyForegroundColor;
                this.gridView.AllowUserToResizeColumns = settings.AllowColumnMove;
            }

            this.PopulateParameters();
            // Returns true whatever the arguments are. With a null manager, the grid just stays
            // empty.
            return true;
        }

        public override void CleanAndRepopulate()
        {
            this.ClearSettings();
            this.PopulateParameters();
        }

        public override void ClearSettings()
        {
            this.traces.Clear();
            this.gridView.Rows.Clear();
        }

        public override void DisableGraphicComponent()
        {
            this.gridView.Enabled = false;
        }

        public override void EnableGraphicComponent()
        {
            this.gridView.Enabled = true;
        }

        public override void OnTabStateChanged(TabCtrlConfig tabState)
        {
            if (tabState == TabCtrlConfig.Disable)
            {
                this.DisableGraphicComponent();
            }
            else if (tabState == TabCtrlConfig.Enable)
            {
                this.EnableGraphicComponent();
            }
        }

        public override void PopulateParameters()
        {
            // Once rows exist, repeated calls do nothing. CleanAndRepopulate empties traces first
            // so that rows are rebuilt.
            if (this.dataTraceManager == null || this.traces.Count > 0)
            {
                return;
            }

            // Set so that any CellValueChanged raised while rows are filled is not written back to
            // the traces.
            this.populating = true;
            foreach (var plot in this.dataTraceManager.CurrentTraceCapture.Traces)
            {
                var row = new DataGridViewRow();
                // Makes the same choice the change handler uses when it writes back: monitoring
                // for an oscilloscope trace type, the style's selection otherwise.
                UtilityFunctions.PopulateRowCheckBoxSelection(this.Monitors ? plot.IsMonitorEnabled : plot.Style.IsSelected, row);
                UtilityFunctions.PopulateRowParameterName(plot, row, false);
                UtilityFunctions.PopulateRowParameterSelection(plot, this.dataTraceManager, row);
                UtilityFunctions.PopulateRowButtonColor(plot.Style.LineColor, row, true);
                UtilityFunctions.PopulateRowTextCell(row, plot.SignalUnits);
                // A read-only plot gets every cell locked and shown in the configured read-only
                // colours. The locked colour cell also blocks the colour dialog in
                // GridViewCellContentClick.
                if (plot.Style.IsReadOnly)
                {
                    foreach (DataGridViewCell cell in row.Cells)
                    {
                        cell.ReadOnly = true;
                        cell.Style.BackColor = this.readOnlyBackColor;
                        cell.Style.ForeColor = this.readOnlyForeColor;
                    }
                }

                // The list and the grid grow together, which keeps row indices aligned with
                // traces.
                this.traces.Add(plot);
                this.gridView.Rows.Add(row);
            }

            this.populating = false;
        }

        /// <summary>
        /// Shows again the signal, colour and selection of every trace, after they were changed
        /// outside the grid.
        /// </summary>
        public void RefreshParameterValues()
        {
            this.populating = true;
            // Bounded by both counts, so a grid with fewer rows than traces cannot be indexed past
            // its end.
            for (int i = 0; i < this.traces.Count && i < this.gridView.Rows.Count; i++)
            {
                var plot = this.traces[i];
                var row = this.gridView.Rows[i];
                row.Cells[SelectedColumn].Value = this.Monitors ? plot.IsMonitorEnabled : plot.Style.IsSelected;
                UtilityFunctions.RefreshRowParameterSelection(plot, this.dataTraceManager, row.Cells[SignalColumn]);
                row.Cells[ColorColumn].Style.BackColor = plot.Style.LineColor;
                row.Cells[UnitsColumn].Value = plot.SignalUnits;
            }

            this.populating = false;
        }

        private void GridViewCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Skips writes made by code while populating, events for the header row and rows
            // beyond the trace list.
            if (this.populating || e.RowIndex < 0 || e.RowIndex >= this.traces.Count)
            {
                return;
            }

            var plot = this.traces[e.RowIndex];
            var cell = this.gridView.Rows[e.RowIndex].Cells[e.ColumnIndex];
            // Convert.ToBoolean turns a null cell value into false.
            if (e.ColumnIndex == SelectedColumn && this.Monitors)
            {
                plot.IsMonitorEnabled = Convert.ToBoolean(cell.Value);
            }
            else if (e.ColumnIndex == SelectedColumn)
            {
                plot.Style.IsSelected = Convert.ToBoolean(cell.Value);
            }
            else if (e.ColumnIndex == SignalColumn && cell is DataGridViewComboBoxCell)
            {
                // The cell holds an option caption, and the first option with an equal caption is
                // chosen. If two options share a caption, the first one's value is used. If none
                // match, the trace is left unchanged.
                var option = plot.MonitoredParameter.Options.FirstOrDefault(o => o.Caption == Convert.ToString(cell.Value));
                if (option != null)
                {
                    plot.SignalValue = option.Value;
                    // Redisplays every row from the traces. It sets populating, so this rewrite
                    // does not re-enter the handler.
                    this.RefreshParameterValues();
                    if (this.controller != null)
                    {
                        // Guarded because Initialize accepts a null controller.
                        this.controller.UpdateParallelStatus();
                    }
                }
            }
        }

        private void GridViewCellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= this.traces.Count)
            {
                return;
            }

            var cell = this.gridView.Rows[e.RowIndex].Cells[e.ColumnIndex];
            // The colour column is a plain text column used as a button. The dialog starts at the
            // current line colour, and the trace and the cell background change only on OK.
            if (e.ColumnIndex == ColorColumn && !cell.ReadOnly)
            {
                using (var colorPicker = new ColorDialog { Color = this.traces[e.RowIndex].Style.LineColor })
                {
                    if (colorPicker.ShowDialog(this) == DialogResult.OK)
                    {
                        this.traces[e.RowIndex].Style.LineColor = colorPicker.Color;
                        cell.Style.BackColor = colorPicker.Color;
                    }
                }
            }
            else if (e.ColumnIndex == SelectedColumn)
            {
                // Commits the check box edit at once, so CellValueChanged applies the new state
                // without the user leaving the cell.
                this.gridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// The order of AddRange must match the column constants at the top of the class.
        /// </summary>
        private void InitializeComponent()
        {
            this.gridView = new DataGridView();
            this.columnSelected = new DataGridViewCheckBoxColumn();
            this.columnTrace = new DataGridViewTextBoxColumn();
            this.columnSignal = new DataGridViewTextBoxColumn();
            this.columnColor = new DataGridViewTextBoxColumn();
            this.columnUnits = new DataGridViewTextBoxColumn();
            ((ISupportInitialize)this.gridView).BeginInit();
            this.SuspendLayout();

            this.gridView.AllowUserToAddRows = false;
            this.gridView.AllowUserToDeleteRows = false;
            this.gridView.RowHeadersVisible = false;
            this.gridView.Columns.AddRange(new DataGridViewColumn[] { this.columnSelected, this.columnTrace, this.columnSignal, this.columnColor, this.columnUnits });
            this.gridView.Dock = DockStyle.Fill;
            this.gridView.Name = "gridView";
            this.gridView.CellValueChanged += this.GridViewCellValueChanged;
            this.gridView.CellContentClick += this.GridViewCellContentClick;
            this.columnSelected.Name = "columnSelected";
            this.columnTrace.Name = "columnTrace";
            this.columnSignal.Name = "columnSignal";
            this.columnSignal.Width = 200;
            this.columnColor.Name = "columnColor";
            this.columnUnits.Name = "columnUnits";

            this.Controls.Add(this.gridView);
            this.Name = "GridTraceSettings";
            ((ISupportInitialize)this.gridView).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
