/*
 * Builds the cursors grid from CursorGridElement objects, where each element drives the
 * DataGridViewRow at the same index in the rows list and in the grid. PopulateParameters adds rows
 * in a fixed order: one time or frequency cursor row, a row for each trace of the stored captures
 * and then of the current capture, and four cursor style rows. Cell edits are routed by row index
 * to the matching element, and element errors appear in a warning box. Initialize must run first,
 * because population needs the data manager and the controller. ClearSettings disposes the
 * elements so the grid can be rebuilt.
 */
namespace Omron.Controls.DataTrace
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Omron.Common.DataModel;
    using Omron.Common.Resources;

    /// <summary>
    /// The cursors tab: the time (or frequency) of both cursors, the value of every trace at
    /// each cursor and their difference, and the look of the cursors.
    /// </summary>
    public class GridCursorSettings : GridParameters
    {
        #region Private Fields

        /// <summary>
        /// elements[i] fills rows[i], which becomes gridView.Rows[i]. GridViewCellValueChanged
        /// depends on this index match.
        /// </summary>
        private readonly List<CursorGridElement> elements = new List<CursorGridElement>();

        private readonly List<DataGridViewRow> rows = new List<DataGridViewRow>();

        /// <summary>
        /// This and readOnlyForeColor are the defaults until Initialize receives settings. They are
        /// copied into each element when it is created, so a later change reaches only new
        /// elements.
        /// </summary>
        private Color readOnlyBackColor = Color.LightGray;

        private Color readOnlyForeColor = Color.Gray;

        private ICADataTraceManager dataTraceManager;

        private DataTraceController controller;

        /// <summary>
        /// Kept so that elements created by a later repopulate start with the same history
        /// visibility.
        /// </summary>
        private bool historyVisible;

        private DataGridView gridView;

        private DataGridViewTextBoxColumn columnIndex;

        private DataGridViewTextBoxColumn columnDescription;

        private DataGridViewTextBoxColumn columnColor;

        private DataGridViewTextBoxColumn columnFix;

        private DataGridViewTextBoxColumn columnValue1;

        private DataGridViewTextBoxColumn columnValue2;

        private DataGridViewTextBoxColumn columnDifference;

        private DataGridViewTextBoxColumn columnUnits;

        #endregion

        public GridCursorSettings()
        {
            this.InitializeComponent();
        }

        #region Properties

        public override string Caption
        {
            get { return Resources.Control_DataTrace_TabCursors; }
        }

        public override string GridName
        {
            get { return "CursorSettingsGrid"; }
        }

        public override Control GridView
        {
            get { return this.gridView; }
        }

        #endregion

        #region Methods

        public override void LoadStrings()
        {
            this.columnIndex.HeaderText = Resources.Control_DataTrace_Trace;
            this.columnDescription.HeaderText = Resources.Control_DataTrace_Description;
            this.columnColor.HeaderText = Resources.Control_DataTrace_Color;
            this.columnFix.HeaderText = Resources.Control_DataTrace_JustifyCursors;
            this.columnValue1.HeaderText = ControlConstants.Cursor1Name;
            this.columnValue2.HeaderText = ControlConstants.Cursor2Name;
            this.columnDifference.HeaderText = Resources.Control_DataTrace_Value;
            this.columnUnits.HeaderText = Resources.Control_DataTrace_Units;
        }

        /// <summary>
        /// Returns false when no controller is given. In that case PopulateParameters exits early
        /// and the grid stays empty.
        /// </summary>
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
            return this.controller != null;
        }

        public override void CleanAndRepopulate()
        {
            this.ClearSettings();
            this.PopulateParameters();
        }

        /// <summary>
        /// The elements are disposed before the lists are emptied. Emptying elements lets the guard
        /// in PopulateParameters allow the next rebuild.
        /// </summary>
        public override void ClearSettings()
        {
            foreach (var element in this.elements)
            {
                element.Dispose();
            }

            this.elements.Clear();
            this.rows.Clear();
            this.gridView.Rows.Clear();
        }

        /// <summary>
        /// Disables row by row through each element, not the whole grid control.
        /// </summary>
        public override void DisableGraphicComponent()
        {
            foreach (var element in this.elements)
            {
                element.EnableRow(false, false);
            }
        }

        public override void EnableGraphicComponent()
        {
            foreach (var element in this.elements)
            {
                element.EnableRow(true, false);
            }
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
            // Once rows exist, further calls do nothing. For example, Initialize followed by
            // another PopulateParameters adds the rows only once, which is why CleanAndRepopulate
            // clears first.
            if (this.dataTraceManager == null || this.controller == null || this.elements.Count > 0)
            {
                return;
            }

            // Tests the TraceFft bit of the trace type flags. An FFT trace gets a frequency cursor
            // row, any other trace gets a time cursor row, and element 0 has exactly one of the
            // two flags set.
            bool fft = (this.dataTraceManager.TraceType & ICATraceType.TraceFft) != 0;
            // AddElement returns the new element, so its cursor flags are set before InitializeRow
            // runs in the loop below.
            this.AddElement(null).FrequencyCursor = fft;
            this.elements[0].TimeCursor = !fft;
            // Traces of the stored captures get rows before the traces of the current capture.
            foreach (var capture in this.dataTraceManager.TraceCaptureCollection)
            {
                foreach (var plot in capture.Traces)
                {
                    this.AddElement(plot);
                }
            }

            foreach (var plot in this.dataTraceManager.CurrentTraceCapture.Traces)
            {
                this.AddElement(plot);
            }

            this.AddElement(null).ColorCursor = true;
            this.AddElement(null).LineStyleCursor = true;
            this.AddElement(null).LineWidthCursor = true;
            this.AddElement(null).PointStyleCursor = true;

            // Rows go into the grid only after all elements exist. For example, two stored traces
            // and three current traces give 1 + 2 + 3 + 4 = 10 rows.
            for (int i = 0; i < this.elements.Count; i++)
            {
                this.elements[i].InitializeRow();
                this.gridView.Rows.Add(this.rows[i]);
                // Applies the remembered history visibility to each new row.
                this.elements[i].ShowReadOnly(this.historyVisible);
            }
        }

        /// <summary>
        /// Shows or hides the rows of the history traces.
        /// </summary>
        public void ShowHistoryElements(bool show)
        {
            // Stored first so that elements created by a later repopulate inherit the setting.
            this.historyVisible = show;
            foreach (var element in this.elements)
            {
                element.IsHistoryVisible = show;
                element.ShowReadOnly(show);
            }
        }

        private CursorGridElement AddElement(ICATracePlot plot)
        {
            var row = new DataGridViewRow();
            // Every element shares the controller's two cursors and X axis settings and gets its
            // own row. plot is null for the cursor row and the four style rows.
            var element = new CursorGridElement(this.controller.EventAggregator, plot, this.controller.Cursor1, this.controller.Cursor2, this.controller.XAxisSettings, row)
            {
                ReadOnlyBackColor = this.readOnlyBackColor,
                ReadOnlyForeColor = this.readOnlyForeColor,
                IsHistoryVisible = this.historyVisible
            };
            element.ErrorOccurred += this.ElementErrorOccurred;
            this.elements.Add(element);
            this.rows.Add(row);
            return element;
        }

        private void ElementErrorOccurred(object sender, ErrorDataEventArgs e)
        {
            MessageBox.Show(this, e.ErrorMessage, Resources.Control_DataTrace_TabCursors, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void GridViewCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Events for the header row (index -1) and for rows without an element are ignored.
            if (e.RowIndex >= 0 && e.RowIndex < this.elements.Count)
            {
                this.elements[e.RowIndex].CellValueChanged(e.ColumnIndex);
            }
        }

        private void GridViewCurrentCellDirtyStateChanged(object sender, System.EventArgs e)
        {
            // Check box and combo box cells raise CellValueChanged only when their edit is
            // committed. Committing as soon as the cell becomes dirty applies the change at once.
            if (this.gridView.CurrentCell is DataGridViewCheckBoxCell || this.gridView.CurrentCell is DataGridViewComboBoxCell)
            {
                this.gridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// The order of AddRange fixes the column indices that elements receive in
        /// CellValueChanged: index 0, description 1, colour 2, fix 3, cursor 1 value 4, cursor 2
        /// value 5, difference 6 and units 7.
        /// </summary>
        private void InitializeComponent()
        {
            this.gridView = new DataGridView();
            this.columnIndex = new DataGridViewTextBoxColumn { Name = "columnIndex" };
            this.columnDescription = new DataGridViewTextBoxColumn { Name = "columnDescription", Width = 160 };
            this.columnColor = new DataGridViewTextBoxColumn { Name = "columnColor" };
            this.columnFix = new DataGridViewTextBoxColumn { Name = "columnFix" };
            this.columnValue1 = new DataGridViewTextBoxColumn { Name = "columnValue1" };
            this.columnValue2 = new DataGridViewTextBoxColumn { Name = "columnValue2" };
            this.columnDifference = new DataGridViewTextBoxColumn { Name = "columnDifference" };
            this.columnUnits = new DataGridViewTextBoxColumn { Name = "columnUnits" };
            ((ISupportInitialize)this.gridView).BeginInit();
            this.SuspendLayout();

            this.gridView.AllowUserToAddRows = false;
            this.gridView.AllowUserToDeleteRows = false;
            this.gridView.RowHeadersVisible = false;
            this.gridView.Columns.AddRange(new DataGridViewColumn[] { this.columnIndex, this.columnDescription, this.columnColor, this.columnFix, this.columnValue1, this.columnValue2, this.columnDifference, this.columnUnits });
            this.gridView.Dock = DockStyle.Fill;
            this.gridView.Name = "gridView";
            this.gridView.CellValueChanged += this.GridViewCellValueChanged;
            this.gridView.CurrentCellDirtyStateChanged += this.GridViewCurrentCellDirtyStateChanged;

            this.Controls.Add(this.gridView);
            this.Name = "GridCursorSettings";
            ((ISupportInitialize)this.gridView).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
