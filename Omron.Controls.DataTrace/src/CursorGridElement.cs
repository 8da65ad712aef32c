/*
 * Binds one DataGridView row to a pair of cursors and, for signal rows, one trace plot, showing
 * either cursor readings or the cursors' drawing styles in fixed column positions. Changes flow
 * both ways: cursor and trace PropertyChanged notifications arrive at CursorElementPropertyChanged
 * and OnTracePlotPropertyChanged and rewrite cells, while the grid owner calls CellValueChanged to
 * push user edits back into the cursors. The role of a row comes from TracePlot and the boolean
 * flags, which the getters test in a fixed priority. Flags must be set before InitializeRow, which
 * fills the cells from those getters. Dispose removes the handlers the constructor added.
 */
namespace Omron.Controls.DataTrace
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Forms;
    using Omron.Common.DataModel;
    using Omron.Common.Resources;

    /// <summary>
    /// Class for the Custom DataGridView cell in Trace Plot Curve Panel 
    /// </summary>
    public class CursorGridElement : INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Column positions within the row; InitializeRow fills cells in the same order, with the
        /// Index text in column 0, so changing a constant requires changing that call order too.
        /// </summary>
        private const int ColorCell = 2;
        private const int DescriptionCell = 1;
        private const int DifferenceCell = 6;
        private const int FixCell = 3;
        private const int UnitsCell = 7;
        private const int Value1Cell = 4;
        private const int Value2Cell = 5;
        /// <summary>
        /// Both cursors are dereferenced in the constructor and in Dispose without a null check, so
        /// they must be non-null when the row is created.
        /// </summary>
        private readonly CursorElement cursor1;
        private readonly CursorElement cursor2;
        private readonly DataGridViewRow row;
        private readonly XAxisProperties xaxisProperties;
        /// <summary>
        /// Shared source of plot property notifications; OnTracePlotPropertyChanged filters its
        /// events down to those sent by this row's TracePlot.
        /// </summary>
        private readonly TraceEventAggregator aggregator;
        /// <summary>
        /// True only while OnFixCellValueChanged resets the Fix checkbox itself, so that if the
        /// grid reports that reset back through CellValueChanged it is not treated as a user edit.
        /// </summary>
        private bool manualCellValueChange = false;

        /// <summary>
        /// Last reading computed for cursor 1 on this trace; the Value1 getter returns it for trace
        /// rows, and it stays 0.0 until a position handler runs.
        /// </summary>
        private double value1 = 0.0;

        private double value2 = 0.0;

        /// <summary>
        /// Backing field for Difference; the position handlers write their difference straight into
        /// the cell, not through this property.
        /// </summary>
        private double difference = 0.0;

        /// <summary>
        /// Cleared for the duration of OnFixCellValueChanged so OnSelectedTraceChanged does not
        /// rewrite the checkbox while the cursors are being reassigned one at a time.
        /// </summary>
        private bool updateCell = true;
        /// <summary>
        /// Copied from the last EnableRow call; while true, OnReadOnlyChanged no longer enables or
        /// disables the row when the trace's read-only state changes.
        /// </summary>
        private bool ignoreEnableChange = false;

        /// <summary>
        /// Initializes a new instance of the <see cref="CursorGridElement" /> class. 
        /// </summary>
        /// <param name="aggregator">The trace event aggregator.</param>
        /// <param name="tracePlot">The Plot Curve</param>
        /// <param name="cursor1">The First cursor.</param>
        /// <param name="cursor2">The Second Cursor.</param>
        /// <param name="properties">The X axis Properties.</param>
        /// <param name="row">The row from the grid in which to insert the plot curve.</param>
        public CursorGridElement(TraceEventAggregator aggregator, ICATracePlot tracePlot, CursorElement cursor1, CursorElement cursor2, XAxisProperties properties, DataGridViewRow row)
        {
            // Color.Empty in a cell style means the cell inherits its color, so a disabled row
            // keeps normal colors until the caller sets these.
            this.ReadOnlyBackColor = System.Drawing.Color.Empty;
            this.ReadOnlyForeColor = System.Drawing.Color.Empty;
            this.TracePlot = tracePlot;
            this.row = row;
            this.cursor1 = cursor1;
            this.cursor2 = cursor2;
            this.xaxisProperties = properties;
            this.aggregator = aggregator;

            // Both cursors share one handler; the sender tells them apart.
            this.cursor1.PropertyChanged += this.CursorElementPropertyChanged;
            this.cursor2.PropertyChanged += this.CursorElementPropertyChanged;
            // Without an aggregator the row gets no trace notifications, so units, description,
            // read-only state, color, scale and offset changes are not reflected.
            if (aggregator != null)
            {
                aggregator.PropertyChanged += this.OnTracePlotPropertyChanged;
            }
        }

        /// <summary>
        /// Occurs when an error occurred.
        /// </summary>
        public event EventHandler<ErrorDataEventArgs> ErrorOccurred;

        /// <summary>
        /// PropertyChanged event used by the grid.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Gets the color.
        /// </summary>
        public Color Color
        {
            get
            {
                // Rows without a trace (time, frequency and style rows) have no swatch color.
                if (this.TracePlot != null)
                {
                    return this.TracePlot.Style.LineColor;
                }

                return System.Drawing.Color.Empty;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [color cursor].
        /// </summary>
        public bool ColorCursor { get; set; }

        /// <summary>
        /// Gets the description.
        /// </summary>
        public string Description
        {
            get
            {
                // Checked in priority order: a trace row shows the signal description even if a
                // flag is set; time before frequency; any style flag shows "--"; a row with
                // nothing set gets an empty string.
                string localDescription = string.Empty;
                if (this.TracePlot != null)
                {
                    localDescription = this.TracePlot.SignalDescription;
                }
                else if (this.TimeCursor)
                {
                    localDescription = Resources.Control_DataTrace_CursorTimeDifference;
                }
                else if (this.FrequencyCursor)
                {
                    localDescription = Resources.Control_DataTrace_CursorFrequencyDifference;
                }
                else if (this.LineStyleCursor || this.LineWidthCursor || this.ColorCursor || this.PointStyleCursor)
                {
                    localDescription = "--";
                }

                return localDescription;
            }
        }

        /// <summary>
        /// Gets or sets the difference.
        /// </summary>
        public double Difference
        {
            get 
            { 
                return this.difference; 
            }

            set 
            { 
                this.difference = value;
                if (this.PropertyChanged != null)
                {
                    // Only this setter raises PropertyChanged; the other setters and the cell
                    // writes elsewhere do not.
                    this.PropertyChanged(this, new PropertyChangedEventArgs("Difference"));
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether [fix cursors].
        /// </summary>
        public bool FixCursors
        {
            get
            {
                // True only when both cursors are fixed to this exact trace; one cursor alone is
                // not enough, and rows without a trace always report false.
                return this.TracePlot == null ? false : (this.cursor1.SelectedTrace == this.TracePlot) && (this.cursor2.SelectedTrace == this.TracePlot);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [frequency cursor].
        /// </summary>
        public bool FrequencyCursor { get; set; }

        /// <summary>
        /// Gets the index.
        /// </summary>
        public string Index
        {
            get
            {
                // Same priority as Description, but each style flag has its own label.
                string localIndex = string.Empty;
                if (this.TracePlot != null)
                {
                    localIndex = this.TracePlot.SignalName;
                    // History traces get a history suffix, except those carrying an FFT gain or
                    // phase reference role; for example a history signal named "Pos" shows "Pos"
                    // followed by the history text.
                    if (this.TracePlot.IsHistory && !(this.TracePlot.MonitoredParameter.Roles.Contains("FFT_GAINREF") || this.TracePlot.MonitoredParameter.Roles.Contains("FFT_PHASEREF")))
                    {
                        localIndex = string.Format(CultureInfo.CurrentCulture, "{0} {1}", localIndex, Resources.Control_DataTrace_History);
                    }
                }
                else if (this.TimeCursor)
                {
                    localIndex = Resources.Control_DataTrace_CursorTime;
                }
                else if (this.FrequencyCursor)
                {
                    localIndex = Resources.Control_DataTrace_CursorFrequency;
                }
                else if (this.LineStyleCursor)
                {
                    localIndex = Resources.Control_DataTrace_CursorLineStyle;
                }
                else if (this.LineWidthCursor)
                {
                    localIndex = Resources.Control_DataTrace_CursorLineWidth;
                }
                else if (this.ColorCursor)
                {
                    localIndex = Resources.Control_DataTrace_CursorColors;
                }
                else if (this.PointStyleCursor)
                {
                    localIndex = Resources.Control_DataTrace_CursorPointStyle;
                }

                return localIndex;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [line style cursor].
        /// </summary>
        public bool LineStyleCursor { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [line width cursor].
        /// </summary>
        public bool LineWidthCursor { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [point style cursor].
        /// </summary>
        public bool PointStyleCursor { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [read only back color].
        /// </summary>
        public Color ReadOnlyBackColor { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [read only fore color].
        /// </summary>
        public Color ReadOnlyForeColor { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [time cursor].
        /// </summary>
        public bool TimeCursor { get; set; }

        /// <summary>
        /// Gets the trace plot.
        /// </summary>
        public ICATracePlot TracePlot { get; private set; }

        /// <summary>
        /// Gets the units.
        /// </summary>
        public string Units 
        { 
            get
            {
                // Trace rows show the parameter's unit, other rows "--"; time and frequency rows
                // then override either with the x-axis units, falling back to the milliseconds
                // text only when no x-axis properties were given.
                string unitString = "--";
                if (this.TracePlot != null)
                {
                    unitString = this.TracePlot.MonitoredParameter.Unit;
                }

                if (this.TimeCursor || this.FrequencyCursor)
                {
                    unitString = Resources.Control_DataTrace_Miliseconds;
                    if (this.xaxisProperties != null)
                    {
                        unitString = this.xaxisProperties.Units;
                    }
                }

                return unitString;
            }
        }

        /// <summary>
        /// Gets the Value1.
        /// </summary>
        public object Value1 
        { 
            get
            {
                // Style flags are tested before time/frequency and before the trace, so a row with
                // several flags reports the first match. Trace rows return the cached reading,
                // which may lag the cell text if the cell was blanked by a visibility change.
                if (this.ColorCursor)
                {
                    return this.cursor1.LineColor;
                }

                if (this.LineStyleCursor)
                {
                    return this.cursor1.LineStyle;
                }

                if (this.LineWidthCursor)
                {
                    return this.cursor1.LineWidth;
                }

                if (this.PointStyleCursor)
                {
                    return this.cursor1.PointStyle;
                }

                if (this.TimeCursor || this.FrequencyCursor)
                {
                    return this.cursor1.XPosition;
                }

                if (this.TracePlot != null)
                {
                    return this.value1;
                }

                return "--";
            }
        }

        /// <summary>
        /// Gets the Value1Options.
        /// </summary>
        public object Value1Options
        {
            get
            {
                // Seeds cell 4 in InitializeRow: the color for the color row, or the list of
                // option values for combo rows. The cell handlers turn the chosen item's position
                // back into an enum value or width, so these lists must stay in the order of those
                // values.
                if (this.ColorCursor)
                {
                    return this.cursor1.LineColor;
                }

                if (this.LineStyleCursor)
                {
                    return UtilityFunctions.LineStyleOptions.Select(lineStyleOption => lineStyleOption.Value).ToList();
                }

                if (this.LineWidthCursor)
                {
                    return UtilityFunctions.WidthStyleOptions.Select(widthStyleOption => widthStyleOption.Value).ToList();
                }

                if (this.PointStyleCursor)
                {
                    return UtilityFunctions.PointStyleOptions.Select(pointStyleOption => pointStyleOption.Value).ToList();
                }

                return "--";
            }
        }

        /// <summary>
        /// Gets the Value2.
        /// </summary>
        public object Value2
        {
            // Mirror of Value1 for cursor 2, with the same priority order.
            get
            {
                if (this.ColorCursor)
                {
                    return this.cursor2.LineColor;
                }

                if (this.LineStyleCursor)
                {
                    return this.cursor2.LineStyle;
                }

                if (this.LineWidthCursor)
                {
                    return this.cursor2.LineWidth;
                }

                if (this.PointStyleCursor)
                {
                    return this.cursor2.PointStyle;
                }

                if (this.TimeCursor || this.FrequencyCursor)
                {
                    return this.cursor2.XPosition;
                }

                if (this.TracePlot != null)
                {
                    return this.value2;
                }

                return "--";
            }
        }

        /// <summary>
        /// Gets the Value2Options.
        /// </summary>
        public object Value2Options
        {
            // Mirror of Value1Options for cell 5; the lists must keep the same order for the same
            // reason.
            get
            {
                if (this.ColorCursor)
                {
                    return this.cursor2.LineColor;
                }

                if (this.LineStyleCursor)
                {
                    return UtilityFunctions.LineStyleOptions.Select(lineStyleOption => lineStyleOption.Value).ToList();
                }

                if (this.LineWidthCursor)
                {
                    return UtilityFunctions.WidthStyleOptions.Select(widthStyleOption => widthStyleOption.Value).ToList();
                }

                if (this.PointStyleCursor)
                {
                    return UtilityFunctions.PointStyleOptions.Select(pointStyleOption => pointStyleOption.Value).ToList();
                }

                return "--";
            }
        }

        /// <summary>
        /// A value indicating if the associated trace should be displayed.
        /// </summary>
        /// <remarks>This is used for traces with history, where we need to hide only the history traces.</remarks>
        public bool IsHistoryVisible { get; set; }

        /// <summary>
        /// Shows the read only.
        /// </summary>
        /// <param name="showReadOnlyItems">if set to <c>true</c> [show read only items].</param>
        public void ShowReadOnly(bool showReadOnlyItems)
        {
            // Rows without a trace are never hidden or shown here.
            if (this.TracePlot != null)
            {
                // Normally a row is visible unless its trace is read-only and the caller hides
                // read-only items.
                var isVisible = this.TracePlot.Style.IsReadOnly == false || showReadOnlyItems;
                if (this.TracePlot.IsHistory)
                {
                    // For a non-digital history trace the read-only rule is ignored and
                    // IsHistoryVisible alone decides; for a digital one both must hold. Example: a
                    // read-only digital history trace with showReadOnlyItems false stays hidden
                    // even when IsHistoryVisible is true.
                    isVisible = !this.TracePlot.IsDigital ? this.IsHistoryVisible : (isVisible && this.IsHistoryVisible);
                }

                this.row.Visible = isVisible;
            }
        }

        /// <summary>
        /// Cells the value changed.
        /// </summary>
        /// <param name="cellIndex">Index of the cell.</param>
        public void CellValueChanged(int cellIndex)
        {
            // The grid owner passes the column index of the edited cell; only the Fix column and
            // the two value columns react, all others are ignored.
            if (cellIndex == FixCell)
            {
                this.OnFixCellValueChanged(cellIndex);
            }

            // Each matching flag runs its handler; each handler only acts if the cell is of the
            // type it expects.
            if (cellIndex == Value1Cell || cellIndex == Value2Cell)
            {
                if (this.ColorCursor)
                {
                    this.OnColorCursorCellValueChanged(cellIndex);
                }

                if (this.LineStyleCursor)
                {
                    this.OnLineStyleCursorCellValueChanged(cellIndex);
                }

                if (this.LineWidthCursor)
                {
                    this.OnLineWidthCursorCellValueChanged(cellIndex);
                }

                if (this.PointStyleCursor)
                {
                    this.OnPointStyleCursorCellValueChanged(cellIndex);
                }
            }
        }

        /// <summary>
        /// Dispose used by IDisposeable
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Enables the row.
        /// </summary>
        /// <param name="enabled">if set to <c>true</c> [enabled].</param>
        /// <param name="ignoreOtherUpdates">if set to <c>true</c> [ignore other updates].</param>
        public void EnableRow(bool enabled, bool ignoreOtherUpdates)
        {
            // Stored first so the choice holds for later IsReadOnly notifications, whether or not
            // the row state changes now.
            this.ignoreEnableChange = ignoreOtherUpdates;

            if (enabled == false)
            {
                // Disabling locks every cell, including checkboxes and combos, and paints it with
                // the read-only colors.
                foreach (DataGridViewCell dataGridCell in this.row.Cells)
                {
                    dataGridCell.ReadOnly = true;
                    dataGridCell.Style.BackColor = this.ReadOnlyBackColor;
                    dataGridCell.Style.ForeColor = this.ReadOnlyForeColor;
                }
            }
            else
            {
                // Enabling is skipped entirely for a read-only trace, so such a row keeps whatever
                // state it already had.
                if (this.TracePlot == null || !this.TracePlot.Style.IsReadOnly)
                {
                    foreach (DataGridViewCell dataGridCell in this.row.Cells)
                    {
                        // Start from the row's default colors, then let the column-specific cases
                        // override.
                        dataGridCell.Style.BackColor = this.row.DefaultCellStyle.BackColor;
                        dataGridCell.Style.ForeColor = this.row.DefaultCellStyle.ForeColor;
                        switch (dataGridCell.ColumnIndex)
                        {
                            case Value1Cell:
                                // Value cells become editable only in the color row, where they
                                // are buttons painted in the cursor's line color.
                                if (dataGridCell.GetType() == typeof(DataGridViewButtonCell))
                                {
                                    dataGridCell.Style.BackColor = this.cursor1.LineColor;
                                    dataGridCell.ReadOnly = false;
                                }

                                break;
                            case Value2Cell:
                                if (dataGridCell.GetType() == typeof(DataGridViewButtonCell))
                                {
                                    dataGridCell.Style.BackColor = this.cursor2.LineColor;
                                    dataGridCell.ReadOnly = false;
                                }

                                break;
                            case ColorCell:
                                // The swatch always shows the trace color and is never editable.
                                dataGridCell.Style.BackColor = this.Color;
                                dataGridCell.ReadOnly = true;
                                break;
                        }

                        // Checkbox and combo cells in any column are unlocked; text cells keep
                        // their current ReadOnly flag, so text locked by an earlier disable stays
                        // locked.
                        if (dataGridCell.GetType() == typeof(DataGridViewCheckBoxCell) || dataGridCell.GetType() == typeof(DataGridViewComboBoxCell))
                        {
                            dataGridCell.ReadOnly = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Initialize Row in DataGridView.
        /// </summary>
        public void InitializeRow()
        {
            // Each call fills the next cell, so the order must match the column constants; the
            // difference cell starts as "--".
            UtilityFunctions.PopulateRowTextCell(this.row, this.Index);
            UtilityFunctions.PopulateRowTextCell(this.row, this.Description);
            UtilityFunctions.PopulateRowButtonColor(this.Color, this.row, false);
            UtilityFunctions.PopulateRowCheckBoxFixCursor(this, this.row);
            UtilityFunctions.PopulateObjectCell(this.row, this.Value1Options);
            UtilityFunctions.PopulateObjectCell(this.row, this.Value2Options);
            UtilityFunctions.PopulateObjectCell(this.row, "--");
            UtilityFunctions.PopulateRowTextCell(this.row, this.Units);

            if (this.TracePlot != null)
            {
                // Applies the trace's current read-only state through EnableRow, unless a previous
                // EnableRow call asked to ignore such updates.
                this.OnReadOnlyChanged(this.TracePlot);
            }

            // Replays the current cursor styles into the cells; each handler returns at once
            // unless its own flag is set, so only the matching one changes anything.
            if (this.cursor1 != null)
            {
                this.OnCursorLineColorChanged(this.cursor1);
                this.OnCursorLineStyleChanged(this.cursor1);
                this.OnCursorLineWidthChanged(this.cursor1);
                this.OnCursorPointStyleChanged(this.cursor1);
            }

            if (this.cursor2 != null)
            {
                this.OnCursorLineColorChanged(this.cursor2);
                this.OnCursorLineStyleChanged(this.cursor2);
                this.OnCursorLineWidthChanged(this.cursor2);
                this.OnCursorPointStyleChanged(this.cursor2);
            }
        }

        /// <summary>
        /// Dispose locigal implementation used by IDisposeable
        /// </summary>
        /// <param name="disposing">true if disposing</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unhooks the handlers so the cursors and aggregator stop updating this row after
                // disposal.
                this.cursor1.PropertyChanged -= this.CursorElementPropertyChanged;
                this.cursor2.PropertyChanged -= this.CursorElementPropertyChanged;
                if (this.TracePlot != null)
                {
                    this.TracePlot.PropertyChanged -= this.OnTracePlotPropertyChanged;
                }

                if (this.aggregator != null)
                {
                    this.aggregator.PropertyChanged -= this.OnTracePlotPropertyChanged;
                }
            }
        }

        /// <summary>
        /// Cursor Element Property Changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="PropertyChangedEventArgs" /> instance containing the event data.</param>
        private void CursorElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Notifications from anything other than a cursor are ignored.
            var traceElement = sender as CursorElement;
            if (traceElement == null)
            {
                return;
            }
            else
            {
                switch (e.PropertyName)
                {
                    case "XPosition":
                        this.OnXPositionChanged();
                        break;

                    case "YPosition":
                        this.OnYPositionChanged();
                        break;

                    // Visibility changes blank the hidden readings, then reapply the button color
                    // for the color row.
                    case "IsVisible":
                        this.OnCursorVisibleChanged();
                        this.OnCursorLineColorChanged(traceElement);
                        break;

                    case "LineColor":
                        this.OnCursorLineColorChanged(traceElement);
                        break;

                    case "LineStyle":
                        this.OnCursorLineStyleChanged(traceElement);
                        break;

                    case "LineWidth":
                        this.OnCursorLineWidthChanged(traceElement);
                        break;

                    case "PointStyle":
                        this.OnCursorPointStyleChanged(traceElement);
                        break;

                    // A new selected trace changes how readings are taken, so the checkbox is
                    // synchronized and both X and Y readings are recomputed.
                    case "SelectedTrace":
                        this.OnSelectedTraceChanged(traceElement);
                        this.OnXPositionChanged();
                        this.OnYPositionChanged();
                        break;

                    case "HasVerticalLine":
                        this.OnHasVerticalLineChanged();
                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Notifies the error occurred.
        /// </summary>
        /// <param name="message">The message.</param>
        private void NotifyErrorOccurred(string message)
        {
            // Nothing is reported when no one subscribes.
            if (this.ErrorOccurred != null)
            {
                this.ErrorOccurred(this, new ErrorDataEventArgs(message));
            }
        }

        /// <summary>
        /// Called when [point style cursor cell value changed].
        /// </summary>
        /// <param name="cellIndex">The cell index.</param>
        private void OnPointStyleCursorCellValueChanged(int cellIndex)
        {
            var comboCell = this.row.Cells[cellIndex] as DataGridViewComboBoxCell;
            if (comboCell != null)
            {
                if (cellIndex == Value1Cell)
                {
                    // The position of the chosen item becomes the enum value, so item 0 maps to
                    // enum value 0.
                    this.cursor1.PointStyle = (PointStyleOption)comboCell.Items.IndexOf(comboCell.Value);
                }

                if (cellIndex == Value2Cell)
                {
                    this.cursor2.PointStyle = (PointStyleOption)comboCell.Items.IndexOf(comboCell.Value);
                }
            }
        }

        /// <summary>
        /// Called when [line width cursor cell value changed].
        /// </summary>
        /// <param name="cellIndex">The cell index.</param>
        private void OnLineWidthCursorCellValueChanged(int cellIndex)
        {
            var comboCell = this.row.Cells[cellIndex] as DataGridViewComboBoxCell;
            if (comboCell != null)
            {
                if (cellIndex == Value1Cell)
                {
                    // Widths start at 1: the first item sets width 1 and the third width 3;
                    // OnCursorLineWidthChanged applies the inverse.
                    this.cursor1.LineWidth = comboCell.Items.IndexOf(comboCell.Value) + 1;
                    return;
                }

                if (cellIndex == Value2Cell)
                {
                    this.cursor2.LineWidth = comboCell.Items.IndexOf(comboCell.Value) + 1;
                }
            }
        }

        /// <summary>
        /// Called when [line style cursor cell value changed].
        /// </summary>
        /// <param name="cellIndex">The cell index.</param>
        private void OnLineStyleCursorCellValueChanged(int cellIndex)
        {
            var comboCell = this.row.Cells[cellIndex] as DataGridViewComboBoxCell;
            if (comboCell != null)
            {
                if (cellIndex == Value1Cell)
                {
                    // Same position-to-enum mapping as point style, inverted by
                    // OnCursorLineStyleChanged.
                    this.cursor1.LineStyle = (LineStyleOption)comboCell.Items.IndexOf(comboCell.Value);
                }

                if (cellIndex == Value2Cell)
                {
                    this.cursor2.LineStyle = (LineStyleOption)comboCell.Items.IndexOf(comboCell.Value);
                }
            }
        }

        /// <summary>
        /// Called when [color cursor cell value changed].
        /// </summary>
        /// <param name="cellIndex">The cell index.</param>
        private void OnColorCursorCellValueChanged(int cellIndex)
        {
            // The color row uses buttons; a click arrives here as a value change and opens a modal
            // color picker.
            var buttonCell = this.row.Cells[cellIndex] as DataGridViewButtonCell;
            if (buttonCell != null)
            {
                ColorDialog prompt = new ColorDialog();
                DialogResult res = prompt.ShowDialog();
                if (res == DialogResult.OK)
                {
                    // Only an OK result changes anything; cancelling leaves the cell and cursor
                    // colors untouched.
                    buttonCell.Style.BackColor = prompt.Color;
                    Color color = prompt.Color;
                    // The chosen color is read into a local before Reset clears the dialog.
                    prompt.Reset();
                    if (cellIndex == Value1Cell)
                    {
                        this.cursor1.LineColor = color;
                    }
                    else if (cellIndex == Value2Cell)
                    {
                        this.cursor2.LineColor = color;
                    }
                }

                // Deselected in both outcomes, so the button is not left highlighted.
                buttonCell.Selected = false;
            }
        }

        /// <summary>
        /// Called when [fix cell value changed].
        /// </summary>
        /// <param name="cellIndex">The cell index.</param>
        private void OnFixCellValueChanged(int cellIndex)
        {
            // Held false until the end so the SelectedTrace assignments below do not flip the
            // checkbox back mid-update.
            this.updateCell = false;
            var cell = this.row.Cells[cellIndex] as DataGridViewCheckBoxCell;
            if (cell != null && !this.manualCellValueChange)
            {
                // Checking fixes both cursors to this trace; unchecking releases both.
                if (cell.Value.Equals(true))
                {
                    // Fixing requires trace items; otherwise the user sees an error and the check
                    // is undone.
                    if (this.TracePlot.NumberOfTraceItems > 0)
                    {
                        // Both are cleared before assignment, so each cursor goes from null to
                        // this trace even if it already pointed at it.
                        this.cursor1.SelectedTrace = null;
                        this.cursor2.SelectedTrace = null;
                        this.cursor1.SelectedTrace = this.TracePlot;
                        this.cursor2.SelectedTrace = this.TracePlot;
                        this.TracePlot.Style.IsSelected = true;
                    }
                    else
                    {
                        // The message depends on whether the trace has points at all.
                        this.NotifyErrorOccurred(this.TracePlot.HasPoints ? Resources.Control_DataTrace_CursorVisibleError1 : Resources.Control_DataTrace_CursorVisibleError2);
                        // The flag brackets the reset so a change notification caused by it is not
                        // handled as a new user edit.
                        this.manualCellValueChange = true;
                        cell.Value = false;
                        if (cell.DataGridView != null)
                        {
                            // RefreshEdit makes the cell currently being edited show the unchecked
                            // value.
                            cell.DataGridView.RefreshEdit();
                        }

                        this.manualCellValueChange = false;
                    }
                }
                else
                {
                    this.cursor1.SelectedTrace = null;
                    this.cursor2.SelectedTrace = null;
                }
            }

            this.updateCell = true;
        }

        /// <summary>
        /// Called when [has vertical line changed].
        /// </summary>
        private void OnHasVerticalLineChanged()
        {
            // Only time and frequency rows react; when neither cursor draws a vertical line there
            // is no X reading, so all three values show "--".
            if (this.TimeCursor || this.FrequencyCursor)
            {
                if (this.cursor1 != null && this.cursor2 != null)
                {
                    if (!this.cursor1.HasVerticalLine && !this.cursor2.HasVerticalLine)
                    {
                        this.row.Cells[Value1Cell].Value = "--";
                        this.row.Cells[Value2Cell].Value = "--";                        
                        this.row.Cells[DifferenceCell].Value = "--"; 
                    }
                }
            }
        }

        /// <summary>
        /// Called when [cursor line color changed].
        /// </summary>
        /// <param name="param">The param.</param>
        private void OnCursorLineColorChanged(CursorElement param)
        {
            // Only the color row paints its value buttons.
            if (param == null || !this.ColorCursor)
            {
                return;
            }

            DataGridViewCell cell;
            if (param == this.cursor1)
            {
                cell = this.row.Cells[Value1Cell];
                // Read-only cells keep the disabled colors EnableRow gave them.
                if (!cell.ReadOnly)
                {
                    cell.Style.BackColor = this.cursor1.LineColor;
                }
            }

            if (param == this.cursor2)
            {
                cell = this.row.Cells[Value2Cell];
                if (!cell.ReadOnly)
                {
                    cell.Style.BackColor = this.cursor2.LineColor;
                }
            }
        }

        /// <summary>
        /// Called when [cursor line style changed].
        /// </summary>
        /// <param name="param">The param.</param>
        private void OnCursorLineStyleChanged(CursorElement param)
        {
            if (param == null || !this.LineStyleCursor)
            {
                return;
            }

            DataGridViewComboBoxCell cell;
            if (param == this.cursor1)
            {
                cell = this.row.Cells[Value1Cell] as DataGridViewComboBoxCell;
                if (cell != null)
                {
                    // The enum value is used as the item position, the inverse of
                    // OnLineStyleCursorCellValueChanged.
                    cell.Value = cell.Items[(int)this.cursor1.LineStyle];
                }
            }

            if (param == this.cursor2)
            {
                cell = this.row.Cells[Value2Cell] as DataGridViewComboBoxCell;
                if (cell != null)
                {
                    cell.Value = cell.Items[(int)this.cursor2.LineStyle];
                }
            }
        }

        /// <summary>
        /// Called when [cursor line width changed].
        /// </summary>
        /// <param name="param">The param.</param>
        private void OnCursorLineWidthChanged(CursorElement param)
        {
            if (param == null || !this.LineWidthCursor)
            {
                return;
            }

            DataGridViewComboBoxCell cell;
            if (param == this.cursor1)
            {
                cell = this.row.Cells[Value1Cell] as DataGridViewComboBoxCell;
                if (cell != null)
                {
                    // Width 1 selects item 0, the inverse of OnLineWidthCursorCellValueChanged.
                    cell.Value = cell.Items[this.cursor1.LineWidth - 1];
                }
            }

            if (param == this.cursor2)
            {
                cell = this.row.Cells[Value2Cell] as DataGridViewComboBoxCell;
                if (cell != null)
                {
                    cell.Value = cell.Items[this.cursor2.LineWidth - 1];                    
                }
            }
        }

        /// <summary>
        /// Called when [cursor point style changed].
        /// </summary>
        /// <param name="param">The param.</param>
        private void OnCursorPointStyleChanged(CursorElement param)
        {
            if (param == null || !this.PointStyleCursor)
            {
                return;
            }

            DataGridViewComboBoxCell cell;
            if (param == this.cursor1)
            {
                cell = this.row.Cells[Value1Cell] as DataGridViewComboBoxCell;
                if (cell != null)
                {
                    // The enum value is used as the item position, the inverse of
                    // OnPointStyleCursorCellValueChanged.
                    cell.Value = cell.Items[(int)this.cursor1.PointStyle];
                }
            }

            if (param == this.cursor2)
            {
                cell = this.row.Cells[Value2Cell] as DataGridViewComboBoxCell;
                if (cell != null)
                {
                    cell.Value = cell.Items[(int)this.cursor2.PointStyle];
                }
            }
        }

        /// <summary>
        /// Descriptions the changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        private void OnDescriptionChanged(object sender)
        {
            var traceElement = sender as ICATracePlot;
            if (traceElement == null)
            {
                return;
            }

            var cell = this.row.Cells[DescriptionCell] as DataGridViewTextBoxCell;
            if (cell != null)
            {
                // Re-reads the Description getter, so the same priority rules apply as at
                // initialization.
                cell.Value = this.Description;
            }
        }

        /// <summary>
        /// Lines the color changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        private void OnLineColorChanged(object sender)
        {
            var traceElement = sender as ICATracePlot;
            if (traceElement != null)
            {
                // The sender is this row's trace, since OnTracePlotPropertyChanged already checked
                // that.
                this.row.Cells[ColorCell].Style.BackColor = traceElement.Style.LineColor;
            }
        }

        /// <summary>
        /// Readonlies the changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        private void OnReadOnlyChanged(object sender)
        {
            var traceElement = sender as ICATracePlot;
            if (traceElement != null)
            {
                // Passes the stored flag, which is false on this path, so EnableRow keeps it
                // false.
                if (!this.ignoreEnableChange)
                {
                    this.EnableRow(!traceElement.Style.IsReadOnly, this.ignoreEnableChange);
                }
            }
        }

        /// <summary>
        /// Called when [selected trace changed].
        /// </summary>
        /// <param name="param">The param.</param>
        private void OnSelectedTraceChanged(CursorElement param)
        {
            // Rows without a trace have no Fix checkbox to synchronize.
            if (param == null || this.TracePlot == null)
            {
                return;
            }

            // Skipped while OnFixCellValueChanged is reassigning the cursors.
            if (!this.updateCell)
            {
                return;
            }

            DataGridViewCheckBoxCell cell = this.row.Cells[FixCell] as DataGridViewCheckBoxCell;
            if (cell != null)
            {
                // Checked only when both cursors point at this trace, matching FixCursors.
                cell.Value = (this.cursor1.SelectedTrace == this.TracePlot) && (this.cursor2.SelectedTrace == this.TracePlot);
            }
        }

        /// <summary>
        /// Unitses the changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        private void OnUnitsChanged(object sender)
        {
            var traceElement = sender as ICATracePlot;
            if (traceElement == null)
            {
                return;
            }

            var cell = this.row.Cells[UnitsCell] as DataGridViewTextBoxCell;
            if (cell != null)
            {
                // Re-reads Units, so time and frequency rows keep showing the x-axis units.
                cell.Value = this.Units;
            }
        }

        /// <summary>
        /// Called when [cursor visible changed].
        /// </summary>
        private void OnCursorVisibleChanged()
        {
            // Pure style rows are skipped, since their values are settings rather than readings.
            if (this.TimeCursor || this.FrequencyCursor || this.TracePlot != null)
            {
                // Each hidden cursor blanks its own value; the difference is blanked only when
                // both are hidden, so one visible cursor leaves the old difference in place.
                var cursorVisibility1 = this.cursor1 != null && !this.cursor1.IsVisible;
                if (cursorVisibility1)
                {
                    this.row.Cells[Value1Cell].Value = "--";
                }

                var cursorVisibility2 = this.cursor2 != null && !this.cursor2.IsVisible;
                if (cursorVisibility2)
                {
                    this.row.Cells[Value2Cell].Value = "--";
                }

                if (cursorVisibility1 && cursorVisibility2)
                {
                    this.row.Cells[DifferenceCell].Value = "--";
                }
            }
        }

        /// <summary>
        /// Called when [X position changed].
        /// </summary>
        private void OnXPositionChanged()
        {
            // With no vertical line on either cursor there is no X reading, so nothing changes.
            if (!this.cursor1.HasVerticalLine && !this.cursor2.HasVerticalLine)
            {
                return;
            }

            // Trace readings are taken only for editable traces that have points.
            if (this.TracePlot != null && !this.TracePlot.Style.IsReadOnly && this.TracePlot.HasPoints)
            {
                // In cut mode each cursor reads the first point whose timestamp is at or after its
                // X. Example: points at 0, 10 and 20 with cursor 1 at 12 and cursor 2 at 0 read
                // the points at 20 and 0, and the difference is the absolute gap between their
                // values.
                if (this.IsCutValueActive())
                {
                    var traceValue1 = this.TracePlot.GetPoints().ToList().Find(trace => this.cursor1.XPosition <= trace.Timestamp);
                    var traceValue2 = this.TracePlot.GetPoints().ToList().Find(trace => this.cursor2.XPosition <= trace.Timestamp);
                    // If either cursor lies past the last point, its search finds nothing and the
                    // cells keep their previous values.
                    if (traceValue1 != null && traceValue2 != null)
                    {
                        this.value1 = traceValue1.Value;
                        this.value2 = traceValue2.Value;
                        this.row.Cells[Value1Cell].Value = UtilityFunctions.FormatDoubleForGui(this.value1);
                        this.row.Cells[Value2Cell].Value = UtilityFunctions.FormatDoubleForGui(this.value2);
                        this.row.Cells[DifferenceCell].Value = UtilityFunctions.FormatDoubleForGui(Math.Abs(this.value1 - this.value2));                        
                    }
                }
            }

            // Time and frequency rows show the cursors' X positions formatted for the axis display
            // type. Example: X1 = 5 and X2 = 2 give a difference of 3, formatted the same way.
            if (this.TimeCursor || this.FrequencyCursor)
            {
                var stringValue1 = string.Empty;
                var stringValue2 = string.Empty;
                var stringDifference = string.Empty;
                // Without x-axis properties, or for a display type not listed, the three cells are
                // set to empty strings.
                if (this.xaxisProperties != null)
                {
                    switch (this.xaxisProperties.DisplayType)
                    {
                        case AxisDisplayType.Relative:
                        case AxisDisplayType.Logarithmic:
                        case AxisDisplayType.AbsoluteRelative:
                            stringValue1 = UtilityFunctions.FormatRelativeTime(this.cursor1.XPosition);
                            stringValue2 = UtilityFunctions.FormatRelativeTime(this.cursor2.XPosition);
                            stringDifference = UtilityFunctions.FormatRelativeTime(Math.Abs(this.cursor1.XPosition - this.cursor2.XPosition));
                            break;
                        case AxisDisplayType.Absolute:
                            stringValue1 = UtilityFunctions.FormatAbsoluteTime(this.cursor1.XPosition);
                            stringValue2 = UtilityFunctions.FormatAbsoluteTime(this.cursor2.XPosition);
                            stringDifference = UtilityFunctions.FormatAbsoluteTime(Math.Abs(this.cursor1.XPosition - this.cursor2.XPosition));
                            break;
                    }
                }

                this.row.Cells[Value1Cell].Value = stringValue1;
                this.row.Cells[Value2Cell].Value = stringValue2;
                this.row.Cells[DifferenceCell].Value = stringDifference;
            }
        }

        /// <summary>
        /// Checks if the Cursor1 and Cursor2 are vertical and if they are correct.
        /// </summary>
        /// <returns>Return true if both cursors are vertical and correct.</returns>
        private bool OnlyVerticalCursors()
        {
            // False when either cursor is missing.
            bool isVertical = false;

            if (this.cursor1 != null && this.cursor2 != null)
            {
                // Both cursors must draw only a vertical line; a horizontal line on either
                // disables cut mode.
                isVertical = this.cursor1.HasVerticalLine && !this.cursor1.HasHorizontalLine && this.cursor2.HasVerticalLine && !this.cursor2.HasHorizontalLine;
            }

            return isVertical;
        }

        /// <summary>
        /// Called when [Y position changed].
        /// </summary>
        private void OnYPositionChanged()
        {
            if (this.TracePlot != null && !this.TracePlot.Style.IsReadOnly && this.TracePlot.HasPoints)
            {
                // In cut mode the readings come from OnXPositionChanged, so this handler leaves
                // them alone.
                if (this.IsCutValueActive())
                {
                    return;
                }

                this.value1 = 0.0;
                this.value2 = 0.0;

                // When both cursors are fixed to this trace, their Y positions are used directly.
                if ((this.cursor1.SelectedTrace == this.TracePlot) && (this.cursor2.SelectedTrace == this.TracePlot))
                {
                    this.value1 = this.cursor1.YPosition;
                    this.value2 = this.cursor2.YPosition;
                }
                else
                {
                    // Otherwise a free cursor with a horizontal line is converted with the trace's
                    // offset and scale: Y = 7, Offset = 2, Scale = 0.5 gives (7 - 2) * 0.5 = 2.5.
                    // A cursor fixed to any trace, or one without a horizontal line, reads 0.0.
                    this.value1 = (this.cursor1.SelectedTrace == null) && this.cursor1.HasHorizontalLine ? ((this.cursor1.YPosition - this.TracePlot.Style.Offset) * this.TracePlot.Style.Scale) : 0.0;
                    this.value2 = (this.cursor2.SelectedTrace == null) && this.cursor2.HasHorizontalLine ? ((this.cursor2.YPosition - this.TracePlot.Style.Offset) * this.TracePlot.Style.Scale) : 0.0;
                }

                this.row.Cells[Value1Cell].Value = UtilityFunctions.FormatDoubleForGui(this.value1);
                this.row.Cells[Value2Cell].Value = UtilityFunctions.FormatDoubleForGui(this.value2);
                // The difference is always absolute, so cursor order does not matter.
                this.row.Cells[DifferenceCell].Value = UtilityFunctions.FormatDoubleForGui(Math.Abs(this.value1 - this.value2));
            }
        }

        /// <summary>
        /// Determines whether [is cut value active].
        /// </summary>
        /// <returns>Return true if cut values are active.</returns>
        private bool IsCutValueActive()
        {
            // Cut mode means both cursors are purely vertical and neither is fixed to a trace.
            return this.OnlyVerticalCursors() && this.cursor1.SelectedTrace == null && this.cursor2.SelectedTrace == null;
        }

        /// <summary>
        /// Called when [TracePlot property changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="PropertyChangedEventArgs" /> instance containing the event data.</param>
        private void OnTracePlotPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The aggregator relays notifications from every plot; only those from this row's
            // trace are handled.
            if (sender != null && sender == this.TracePlot)
            {
                switch (e.PropertyName)
                {
                    case "SignalUnits":
                        this.OnUnitsChanged(sender);
                        break;

                    case "SignalDescription":
                        this.OnDescriptionChanged(sender);
                        break;

                    case "IsReadOnly":
                        this.OnReadOnlyChanged(sender);
                        break;

                    case "LineColor":
                        this.OnLineColorChanged(sender);
                        break;

                    // Scale and offset feed the Y conversion, so both readings are recomputed.
                    case "Scale":
                    case "Offset":
                        this.OnXPositionChanged();
                        this.OnYPositionChanged();
                        break;

                    default:

                        break;
                }
            }
        }
    }
}
