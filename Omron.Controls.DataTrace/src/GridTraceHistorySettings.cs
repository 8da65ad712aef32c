namespace Omron.Controls.DataTrace
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Globalization;
	using System.Windows.Forms;
	using Omron.Common.DataModel;
	using Omron.Common.Resources;
	using Omron.Controls;

	/// <summary>
	/// Provides and handles the grid with the settings of the history traces.
	/// </summary>
	public class GridTraceHistorySettings : GridParameters
	{
		#region Constants

		/// <summary>
		/// These values are the offset spin range for traces without points.
		/// </summary>
		private const int DefaultMinimumSpinValue = -100;
		private const int DefaultMaximumSpinValue = 100;
		private const int DefaultIncrementSpin = 1;

		/// <summary>
		/// These keys are shared by OnSettingsLoad and OnSettingsSave. Renaming one drops the width
		/// saved under the old name.
		/// </summary>
		private const string TraceColumnWidthSetting = "HistoryTab.TraceColumn.Width";
		private const string DescriptionColumnWidthSetting = "HistoryTab.DescriptionColumn.Width";
		private const string ColorColumnWidthSetting = "HistoryTab.ColorColumn.Width";
		private const string StyleColumnWidthSetting = "HistoryTab.StyleColumn.Width";
		private const string WidthColumnWidthSetting = "HistoryTab.WidthColumn.Width";
		private const string PointStyleColumnWidthSetting = "HistoryTab.PointStyleColumn.Width";
		private const string UnitsColumnsWidthSetting = "HistoryTab.UnitsColumn.Width";
		private const string ScaleColumnWidthSetting = "HistoryTab.ScaleColumn.Width";
		private const string OffsetColumnWidthSetting = "HistoryTab.OffsetColumn.Width";
		#endregion
		#region Private Fields

		private Color readOnlyBackColor = Color.LightGray;
		private Color readOnlyForeColor = Color.Gray;

		private ICADataTraceManager dataTraceManager;
		/// <summary>
		/// Row i of gridView always shows listTraceSettings[i]. PopulateRow appends to both in the
		/// same order, and ClearSettings empties both. Every handler maps between a trace and its
		/// row through this index, so rows must never be added, removed or sorted on their own.
		/// </summary>
		private List<ICATracePlot> listTraceSettings;

		private DataGridViewCell mouseCell;
		private DataGridViewCellEventArgs mouseLocation;
		private DataTraceController controller;
		#endregion

		#region Designer Fields

		private IContainer components;
		private DataGridView gridView;
		private ColorDialog colorPicker;
		private ContextMenuStrip contextMenu;
		private ToolStripMenuItem setAsLeftAxisToolStripMenuItem;
		private ToolStripMenuItem setAsRightAxisToolStripMenuItem;
		private DataGridViewCheckBoxColumn columnSelected;
		private DataGridViewTextBoxColumn columnTrace;
		private DataGridViewTextBoxColumn columnDescription;
		private DataGridViewTextBoxColumn columnUnits;
		private DataGridViewButtonColumn columnColor;
		private DataGridViewComboBoxColumn columnScale;
		private DataGridViewTextBoxColumn columnOffset;
		private DataGridViewComboBoxColumn columnStyle;
		private DataGridViewTextBoxColumn columnWidth;
		private DataGridViewComboBoxColumn columnPointStyle;
		#endregion

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="GridTraceHistorySettings"/> class.
		/// </summary>
		public GridTraceHistorySettings()
		{
			InitializeComponent();
			// Localization:
			LoadStrings();
		}
		#endregion

		#region Properties
		/// <summary>
		/// Gets the Caption.
		/// </summary>
		/// <value>The Caption.</value>
		public override string Caption
		{
			get
			{
				return Resources.Control_DataTrace_HistorySettings;
			}
		}

		/// <summary>
		/// Gets the name of the Grid.
		/// </summary>
		/// <value>The name of the Grid.</value>
		public override string GridName
		{
			get
			{
				return "HistorySettingsGrid";
			}
		}

		/// <summary>
		/// Gets the GridView.
		/// </summary>
		/// <value>The GridView.</value>
		public override Control GridView
		{
			get
			{
				return gridView;
			}
		}
		#endregion

		#region Methods

		/// <summary>
		/// Loads the localized strings.
		/// </summary>
		public override void LoadStrings()
		{
			columnSelected.HeaderText = Resources.Control_DataTrace_Visible;
			columnTrace.HeaderText = Resources.Control_DataTrace_Trace;
			columnDescription.HeaderText = Resources.Control_DataTrace_Description;
			columnColor.HeaderText = Resources.Control_DataTrace_Color;
			columnStyle.HeaderText = Resources.Control_DataTrace_Style;
			columnWidth.HeaderText = Resources.Control_DataTrace_STR_WIDTH;
			columnPointStyle.HeaderText = Resources.Control_DataTrace_PointStyle;
			columnUnits.HeaderText = Resources.Control_DataTrace_Units;
			columnScale.HeaderText = Resources.Control_DataTrace_Scale;
			columnOffset.HeaderText = Resources.Control_DataTrace_Offset;
			setAsLeftAxisToolStripMenuItem.Text = Resources.Control_DataTrace_SetAsLeftAxis;
			setAsRightAxisToolStripMenuItem.Text = Resources.Control_DataTrace_SetAsRightAxis;
		}

		/// <summary>
		/// Cleans and repopulates the Settings.
		/// </summary>
		public override void CleanAndRepopulate()
		{
			// Cleared first so repopulating starts from empty rows and an empty list, keeping the
			// index mapping intact.
			ClearSettings();
			PopulateParameters();

			if (controller != null && controller.EventAggregator != null)
			{
				controller.EventAggregator.PropertyChanged += TracePlotPropertyChanged;
			}
		}

		/// <summary>
		/// Clears the Settings.
		/// </summary>
		public override void ClearSettings()
		{
			// Once detached, trace changes no longer reach the grid.
			if (controller != null && controller.EventAggregator != null)
			{
				controller.EventAggregator.PropertyChanged -= TracePlotPropertyChanged;
			}

			listTraceSettings.Clear();
			gridView.Rows.Clear();
			// Update repaints at once so the emptied grid shows before the next population.
			gridView.Update();
		}

		/// <summary>
		/// Disables the graphic component.
		/// </summary>
		public override void DisableGraphicComponent()
		{
			gridView.Enabled = false;
		}
		/// <summary>
		/// Enables the graphic component.
		/// </summary>
		public override void EnableGraphicComponent()
		{
			gridView.Enabled = true;
		}

		/// <summary>
		/// Initializes the specified data manager.
		/// </summary>
		/// <param name="dataManager">The data manager.</param>
		/// <param name="controlView">The control view.</param>
		/// <param name="settings">The settings.</param>
		/// <returns>
		/// Always <c>true</c>.
		/// </returns>
		public override bool Initialize(ICADataTraceManager dataManager, DataTraceController controlView, ConfigurationProperty settings)
		{
			LoadStrings();

			dataTraceManager = dataManager;
			controller = controlView;

			readOnlyBackColor = settings.ReadOnlyBackgroundColor;
			readOnlyForeColor = settings.ReadOnlyForegroundColor;
			// Column resizing follows the AllowColumnMove setting.
			gridView.AllowUserToResizeColumns = settings.AllowColumnMove;
			// With auto width, every column fits its cells and saved widths may be overridden.
			gridView.AutoSizeColumnsMode = settings.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.AllCells : DataGridViewAutoSizeColumnsMode.None;
			// The list is created here, so Initialize must run before rows can be populated or
			// cleared.
			listTraceSettings = new List<ICATracePlot>();
			PopulateParameters();

			// Attach equipment changes to notify the parameters of modifications
			if (controller != null && controller.EventAggregator != null)
			{
				// The handler is attached after the first population; ClearSettings detaches it.
				controller.EventAggregator.PropertyChanged += TracePlotPropertyChanged;
			}

			return true;
		}

		/// <summary>
		/// Called when [settings load].
		/// </summary>
		/// <param name="props">The props.</param>
		public override void OnSettingsLoad(IDictionary<string, object> props)
		{
			object outValue;
			// A missing key leaves the designer width; OnSettingsSave stores each width as an int.
			if (props.TryGetValue(TraceColumnWidthSetting, out outValue))
			{
				columnTrace.Width = (int)outValue;
			}

			if (props.TryGetValue(DescriptionColumnWidthSetting, out outValue))
			{
				columnDescription.Width = (int)outValue;
			}

			if (props.TryGetValue(ColorColumnWidthSetting, out outValue))
			{
				columnColor.Width = (int)outValue;
			}

			if (props.TryGetValue(StyleColumnWidthSetting, out outValue))
			{
				columnStyle.Width = (int)outValue;
			}

			if (props.TryGetValue(WidthColumnWidthSetting, out outValue))
			{
				columnWidth.Width = (int)outValue;
			}

			if (props.TryGetValue(PointStyleColumnWidthSetting, out outValue))
			{
				columnPointStyle.Width = (int)outValue;
			}

			if (props.TryGetValue(UnitsColumnsWidthSetting, out outValue))
			{
				columnUnits.Width = (int)outValue;
			}

			if (props.TryGetValue(ScaleColumnWidthSetting, out outValue))
			{
				columnScale.Width = (int)outValue;
			}

			if (props.TryGetValue(OffsetColumnWidthSetting, out outValue))
			{
				columnOffset.Width = (int)outValue;
			}
		}

		/// <summary>
		/// Called when [settings save].
		/// </summary>
		/// <param name="props">The props.</param>
		public override void OnSettingsSave(IDictionary<string, object> props)
		{
			props[TraceColumnWidthSetting] = columnTrace.Width;
			props[DescriptionColumnWidthSetting] = columnDescription.Width;
			props[ColorColumnWidthSetting] = columnColor.Width;
			props[StyleColumnWidthSetting] = columnStyle.Width;
			props[WidthColumnWidthSetting] = columnWidth.Width;
			props[PointStyleColumnWidthSetting] = columnPointStyle.Width;
			props[UnitsColumnsWidthSetting] = columnUnits.Width;
			props[ScaleColumnWidthSetting] = columnScale.Width;
			props[OffsetColumnWidthSetting] = columnOffset.Width;
		}

		/// <summary>
		/// Called when [tab state changed].
		/// </summary>
		/// <param name="tabState">State of the tab.</param>
		public override void OnTabStateChanged(TabCtrlConfig tabState)
		{
			switch (tabState)
			{
				case TabCtrlConfig.Disable:
					// Other tab states leave the grid as it is.
					DisableGraphicComponent();
					break;
				case TabCtrlConfig.Enable:
					EnableGraphicComponent();
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Populates the Parameters in the Grid.
		/// </summary>
		public override void PopulateParameters()
		{
			// Nothing is shown until Initialize supplies the manager.
			if (dataTraceManager == null)
			{
				return;
			}

			foreach (ICATraceCapture trace in dataTraceManager.TraceCaptureCollection)
			{
				foreach (ICATracePlot param in trace.Traces)
				{
					PopulateRow(param);
				}
			}
		}

		/// <summary>
		/// Populates the row scale.
		/// </summary>
		/// <param name="param">The param.</param>
		/// <param name="dataGridRow">The data grid row.</param>
		private static void PopulateRowScale(ICATraceStyle param, DataGridViewRow dataGridRow)
		{
            // Populate Scale
			DataGridViewComboBoxCell scaleCell = new DataGridViewComboBoxCell();
			bool find = false;

			// Without scale options, "Full" is the only choice.
			if (param.ScaleOptions == null)
			{
				scaleCell.Items.Clear();
				scaleCell.Items.Add(Resources.Control_DataTrace_Full);
				scaleCell.Value = scaleCell.Items[0];
			}
			else
			{
				foreach (string item in param.ScaleOptions)
				{
					scaleCell.Items.Add(item);

                    double tempValue;
                    // The options are parsed with the current culture and compared exactly with
                    // the scale.
                    if (Double.TryParse(item, out tempValue) && param.Scale == tempValue)
					{
						find = true;
					}
				}

				if (find)
				{
					if (!scaleCell.Items.Contains(Resources.Control_DataTrace_Full))
					{
						scaleCell.Items.Insert(0, Resources.Control_DataTrace_Full);
					}

					// A matching default scale is shown as "Full"; any other matching scale is
					// shown as its current-culture text.
					scaleCell.Value = param.Scale == param.ScaleDefault ? Resources.Control_DataTrace_Full : param.Scale.ToString(CultureInfo.CurrentCulture);
				}
				else if (scaleCell.Items.Count > 0)
				{
					// When no option matches, the first option is shown.
					scaleCell.Value = scaleCell.Items[0];
				}
			}

			dataGridRow.Cells.Add(scaleCell);
		}

		/// <summary>
		/// Populates the row offset.
		/// </summary>
		/// <param name="param">The param.</param>
		/// <param name="dataGridRow">The data grid row.</param>
		private void PopulateRowOffset(ICATracePlot param, DataGridViewRow dataGridRow)
		{
			// Populate Offset Spin
			NumericUpDownCell offsetCell = new NumericUpDownCell();

			offsetCell.Value = param.Style.Offset;
			offsetCell.Increment = DefaultIncrementSpin;
			// Traces with points use the offset range of their style; all others get the fixed
			// -100..100 range.
			offsetCell.Minimum = param.HasPoints ? param.Style.OffsetMinimum : DefaultMinimumSpinValue;
			offsetCell.Maximum = param.HasPoints ? param.Style.OffsetMaximum : DefaultMaximumSpinValue;
			dataGridRow.Cells.Add(offsetCell);

			// The disabled path of EnableCell does not read RowIndex, so it can run before the row
			// is in the grid. PopulateRow later calls OnReadOnlyChanged, which enables the whole
			// row again unless the trace is read-only.
			EnableCell(offsetCell, false);
		}

		/// <summary>
		/// Enables the cell.
		/// </summary>
		/// <param name="cell">The cell.</param>
		/// <param name="enable">if set to <c>true</c> [enable].</param>
		private void EnableCell(DataGridViewCell cell, bool enable)
		{
			if (enable)
			{
				cell.ReadOnly = false;

				// restore default colors.
				cell.Style.BackColor = gridView.Rows[cell.RowIndex].DefaultCellStyle.BackColor;
				cell.Style.ForeColor = gridView.Rows[cell.RowIndex].DefaultCellStyle.ForeColor;

				// set default colors again but keep in read only mode.
				if (gridView.Columns[cell.ColumnIndex].Name == columnColor.Name)
				{
					// The colour button shows the trace's line colour as its back colour.
					cell.Style.BackColor = listTraceSettings[cell.RowIndex].Style.LineColor;
				}

				// set different cells as read only
				if (gridView.Columns[cell.ColumnIndex].Name == columnTrace.Name ||
					gridView.Columns[cell.ColumnIndex].Name == columnUnits.Name ||
					gridView.Columns[cell.ColumnIndex].Name == columnDescription.Name)
				{
					cell.ReadOnly = true;
				}
			}
			else
			{
				// Disabled cells use the read-only colours configured in Initialize.
				cell.ReadOnly = true;
				cell.Style.BackColor = readOnlyBackColor;
				cell.Style.ForeColor = readOnlyForeColor;
			}
		}

		/// <summary>
		/// Enables the row.
		/// </summary>
		/// <param name="row">The row.</param>
		/// <param name="enabled">if set to <c>true</c> [enabled].</param>
		private void EnableRow(DataGridViewRow row, bool enabled)
		{
			foreach (DataGridViewCell cell in row.Cells)
			{
				EnableCell(cell, enabled);
			}
		}

		/// <summary>
		/// Change LineStyle
		/// </summary>
		/// <param name="col">index of the column.</param>
		/// <param name="row">index of the row.</param>
		private void LineStyleCellValueChanged(int col, int row)
		{
			if (gridView.Columns[col].Name == columnStyle.Name)
			{
				DataGridViewComboBoxCell cell = (DataGridViewComboBoxCell)gridView.Rows[row].Cells[col];
				// The index of the chosen combo item is taken as the LineStyleOption value, so the
				// item order must match the enum.
				listTraceSettings[row].Style.LineStyle = (LineStyleOption)cell.Items.IndexOf(cell.Value);
			}
		}

		/// <summary>
		/// Change LineWidth
		/// </summary>
		/// <param name="col">index of the column.</param>
		/// <param name="row">index of the row.</param>
		private void LineWidthCellValueChanged(int col, int row)
		{
			if (gridView.Columns[col].Name == columnWidth.Name)
			{
				DataGridViewComboBoxCell cell = (DataGridViewComboBoxCell)gridView.Rows[row].Cells[col];
				// The shown text is mapped back to its width key; text that matches no entry
				// leaves the width unchanged.
				foreach (KeyValuePair<int, string> entry in UtilityFunctions.WidthStyleOptions)
				{
					if (entry.Value.Equals(cell.Value.ToString()))
					{
						listTraceSettings[row].Style.LineWidth = entry.Key;
						break;
					}
				}
			}
		}

		/// <summary>
		/// Change Offset
		/// </summary>
		/// <param name="col">index of the column.</param>
		/// <param name="row">index of the row.</param>
		private void OffsetCellValueChanged(int col, int row)
		{
			if (gridView.Columns[col].Name == columnOffset.Name)
			{
				NumericUpDownCell cell = (NumericUpDownCell)gridView.Rows[row].Cells[col];
				long value;
				// A value that does not parse as a whole number leaves the offset unchanged.
				if (long.TryParse(cell.Value.ToString(), out value))
				{
					listTraceSettings[row].Style.Offset = value;
				}
			}
		}

		/// <summary>
		/// Called when [color changed].
		/// </summary>
		/// <param name="param">The param.</param>
		private void OnColorChanged(ICATracePlot param)
		{
			int i = listTraceSettings.IndexOf(param);
			// A trace that is not in the grid is ignored.
			if (i >= 0 && i < gridView.RowCount)
			{
				DataGridViewRow row = gridView.Rows[i];
				DataGridViewButtonCell cell = (DataGridViewButtonCell)row.Cells[columnColor.Index];

				// Read-only traces keep the read-only back colour instead of the line colour.
				if (!param.Style.IsReadOnly)
				{
					cell.Style.BackColor = param.Style.LineColor;
				}
			}
		}

		/// <summary>
		/// Called when [line style changed].
		/// </summary>
		/// <param name="param">The param.</param>
		private void OnLineStyleChanged(ICATracePlot param)
		{
			int i = listTraceSettings.IndexOf(param);
			if (i >= 0 && i < gridView.RowCount)
			{
				DataGridViewRow row = gridView.Rows[i];
				DataGridViewComboBoxCell cell = (DataGridViewComboBoxCell)row.Cells[columnStyle.Index];
				// Styles outside the item list leave the cell unchanged.
				if ((int)param.Style.LineStyle >= 0 && (int)param.Style.LineStyle < cell.Items.Count)
				{
					cell.Value = cell.Items[(int)param.Style.LineStyle];
					gridView.RefreshEdit();
				}
			}
		}

		/// <summary>
		/// Called when [line width changed].
		/// </summary>
		/// <param name="param">The param.</param>
		private void OnLineWidthChanged(ICATracePlot param)
		{
			int i = listTraceSettings.IndexOf(param);
			if (i >= 0 && i < gridView.RowCount)
			{
				DataGridViewRow row = gridView.Rows[i];
				DataGridViewComboBoxCell cell = (DataGridViewComboBoxCell)row.Cells[columnWidth.Index];
				string value;
				// A width without a display entry leaves the cell unchanged.
				if (UtilityFunctions.WidthStyleOptions.TryGetValue(param.Style.LineWidth, out value))
				{
					cell.Value = value;
					gridView.RefreshEdit();
				}
			}
		}

		/// <summary>
		/// Called when [offset changed].
		/// </summary>
		/// <param name="param">The param.</param>
		private void OnOffsetChanged(ICATracePlot param)
		{
			int i = listTraceSettings.IndexOf(param);
			if (i >= 0 && i < gridView.RowCount)
			{
				DataGridViewRow row = gridView.Rows[i];
				NumericUpDownCell cell = (NumericUpDownCell)row.Cells[columnOffset.Index];
				// The grid changes only when the offset lies inside the trace's own range. The
				// cell bounds are first widened to cover both the old and the new range, so
				// assigning Value cannot fall outside them. They are then narrowed to the new
				// range. Example: cell range -100..100, new range 0..500, offset 300. Maximum goes
				// to 500 and Minimum stays at -100. Value becomes 300, and then the range becomes
				// 0..500.
				if (param.Style.OffsetMinimum <= param.Style.Offset && param.Style.Offset <= param.Style.OffsetMaximum)
				{
					if (cell.Minimum > param.Style.OffsetMinimum)
					{
						cell.Minimum = param.Style.OffsetMinimum;
					}

					if (cell.Maximum < param.Style.OffsetMaximum)
					{
						cell.Maximum = param.Style.OffsetMaximum;
					}

					cell.Value = param.Style.Offset;
					cell.Minimum = param.Style.OffsetMinimum;
					cell.Maximum = param.Style.OffsetMaximum;
					gridView.RefreshEdit();
				}
			}
		}

		/// <summary>
		/// Called when [point style changed].
		/// </summary>
		/// <param name="param">The param.</param>
		private void OnPointStyleChanged(ICATracePlot param)
		{
			int i = listTraceSettings.IndexOf(param);
			if (i >= 0 && i < gridView.RowCount)
			{
				DataGridViewRow row = gridView.Rows[i];
				DataGridViewComboBoxCell cell = (DataGridViewComboBoxCell)row.Cells[columnPointStyle.Index];
				if ((int)param.Style.PointStyle >= 0 && (int)param.Style.PointStyle < cell.Items.Count)
				{
					cell.Value = cell.Items[(int)param.Style.PointStyle];
					gridView.RefreshEdit();
				}
			}
		}

		/// <summary>
		/// Called when [read only changed].
		/// </summary>
		/// <param name="param">The param.</param>
		private void OnReadOnlyChanged(ICATracePlot param)
		{
			int i = listTraceSettings.IndexOf(param);
			if (i >= 0 && i < gridView.RowCount)
			{
				DataGridViewRow row = gridView.Rows[i];
				EnableRow(row, !param.Style.IsReadOnly);
			}
		}

		/// <summary>
		/// Called when [scale changed].
		/// </summary>
		/// <param name="param">The param.</param>
		private void OnScaleChanged(ICATracePlot param)
		{
			int i = listTraceSettings.IndexOf(param);
			if (i >= 0 && i < gridView.RowCount)
			{
				DataGridViewRow row = gridView.Rows[i];
				DataGridViewComboBoxCell cell = (DataGridViewComboBoxCell)row.Cells[columnScale.Index];
				double scale = param.Style.Scale;
				string value = scale.ToString(CultureInfo.CurrentCulture);
				// A non-default scale that is missing from the list is kept as one custom entry at
				// index 0. It is inserted ahead of "Full" when "Full" is first; otherwise it
				// replaces the earlier custom entry. Example: [Full, 1, 2] with scale 3.5 becomes
				// [3.5, Full, 1, 2], and a later scale of 4 gives [4, Full, 1, 2].
				if (param.Style.Scale != param.Style.ScaleDefault && cell.Items.Count > 0)
				{
                    if (!cell.Items.Contains(value))
                    {
					if (cell.Items[0].Equals(Resources.Control_DataTrace_Full))
					{
							cell.Items.Insert(0, value);
					}
					else
					{
							cell.Items[0] = value;
					}
				}
				}

				// The default scale is shown as "Full", and any other scale as its current-culture
				// text.
				cell.Value = scale == param.Style.ScaleDefault ? Resources.Control_DataTrace_Full : scale.ToString(CultureInfo.CurrentCulture);

				gridView.RefreshEdit();
			}
		}

		/// <summary>
		/// Called when [scale options changed].
		/// </summary>
		/// <param name="param">The param.</param>
		private void OnScaleOptionsChanged(ICATracePlot param)
		{
            int i = listTraceSettings.IndexOf(param);
			if (i >= 0 && i < gridView.RowCount)
			{
				DataGridViewRow row = gridView.Rows[i];
				DataGridViewComboBoxCell cellScale = (DataGridViewComboBoxCell)row.Cells[columnScale.Index];
				NumericUpDownCell cellOffset = (NumericUpDownCell)row.Cells[columnOffset.Index];
				// With no scale options, the scale shows "0", the offset is reset, and both cells
				// are disabled.
				if (param.Style.ScaleOptions == null)
				{
					cellScale.Items.Clear();
					cellScale.Items.Insert(0, "0");
					cellScale.Value = cellScale.Items[0];
					// The offset is reset to "0" together with the scale.
					cellOffset.Value = "0";

					EnableCell(cellScale, false);
					EnableCell(cellOffset, false);
				}
				else
				{
					cellScale.Items.Clear();
					// The existing items are replaced wholesale by the new options.
					foreach (string entry in param.Style.ScaleOptions)
					{
						cellScale.Items.Add(entry);
					}

					// "Full" is always the first entry and the selected one after the options
					// change.
					if (!cellScale.Items.Contains(Resources.Control_DataTrace_Full))
					{
						cellScale.Items.Insert(0, Resources.Control_DataTrace_Full);
					}

					cellScale.Value = Resources.Control_DataTrace_Full;
				}
			}
		}

        /// <summary>
        /// Called when [selected changed].
        /// </summary>
        /// <param name="param">The param.</param>
		private void OnSelectedChanged(ICATracePlot param)
		{
			int i = listTraceSettings.IndexOf(param);
			if (i >= 0 && i < gridView.RowCount)
			{
				DataGridViewRow row = gridView.Rows[i];
				DataGridViewCheckBoxCell cell = (DataGridViewCheckBoxCell)row.Cells[columnSelected.Index];
				cell.Value = param.Style.IsSelected;
				gridView.RefreshEdit();
			}
		}

		/// <summary>
		/// Gets the parameter row.
		/// </summary>
		/// <param name="param">The param.</param>
		/// <returns>The selected Parameter Row</returns>
		private DataGridViewRow GetParameterRow(ICATracePlot param)
		{
			DataGridViewRow row = null;
			if (param != null)
			{
				// Returns null for a null trace or one that is not in the grid.
				int i = listTraceSettings.IndexOf(param);
				if (i >= 0 && i < gridView.RowCount)
				{
					row = gridView.Rows[i];
				}
			}

			return row;
		}

		/// <summary>
		/// Called when [value changed].
		/// </summary>
		/// <param name="param">The param.</param>
		private void OnValueChanged(ICATracePlot param)
		{
			DataGridViewRow row = GetParameterRow(param);
			if (row != null)
			{
				DataGridViewCell cell = row.Cells[columnDescription.Index];
				cell.Value = param.SignalDescription;
			}
		}

		/// <summary>
		/// Called when [units changed].
		/// </summary>
		/// <param name="param">The param.</param>
		private void OnUnitsChanged(ICATracePlot param)
		{
			DataGridViewRow row = GetParameterRow(param);
			if (row != null)
			{
				DataGridViewTextBoxCell cell = (DataGridViewTextBoxCell)row.Cells[columnUnits.Index];
				cell.Value = param.MonitoredParameter.Unit;
			}
		}

		/// <summary>
		/// Change PointStyle.
		/// </summary>
		/// <param name="col">index of the column.</param>
		/// <param name="row">index of the row.</param>
		private void PointStyleCellValueChanged(int col, int row)
		{
            if (gridView.Columns[col].Name == columnPointStyle.Name)
			{
                DataGridViewComboBoxCell cell = (DataGridViewComboBoxCell)gridView.Rows[row].Cells[col];
                // A cell with no value leaves the trace unchanged.
                if (cell.Value == null)
				{
                    return;
                }

                // The index of the chosen combo item is taken as the PointStyleOption value, so
                // the item order must match the enum.
                listTraceSettings[row].Style.PointStyle = (PointStyleOption)cell.Items.IndexOf(cell.Value);
			}
		}


        /// <summary>
        /// Populates the row.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        private void PopulateRow(ICATracePlot parameter)
		{
			if (parameter == null)
			{
				return;
			}

			listTraceSettings.Add(parameter);

			DataGridViewRow dataGridRow = new DataGridViewRow();

			// Populate Selection CheckBox
			UtilityFunctions.PopulateRowCheckBoxSelection(parameter.Style.IsSelected, dataGridRow);

			// Populate Parameter Name
			UtilityFunctions.PopulateRowParameterName(parameter, dataGridRow, true);

			// Populate Parameter Selection.
			UtilityFunctions.PopulateRowParameterSelection(parameter, dataTraceManager, dataGridRow);

			// Populate Units Cell
			UtilityFunctions.PopulateRowTextCell(dataGridRow, parameter.MonitoredParameter.Unit);

			// Populate Color Button
			UtilityFunctions.PopulateRowButtonColor(parameter.Style.LineColor, dataGridRow, true);

			// Populate Scale
			PopulateRowScale(parameter.Style, dataGridRow);

			// Populate Offset Spin
			PopulateRowOffset(parameter, dataGridRow);

			// Populate Style
			UtilityFunctions.PopulateRowStyle(UtilityFunctions.LineStyleOptions, (int)parameter.Style.LineStyle, dataGridRow);

			// Populate Width
			UtilityFunctions.PopulateRowStyle(UtilityFunctions.WidthStyleOptions, parameter.Style.LineWidth, dataGridRow);

			// Populate PointStyle
			UtilityFunctions.PopulateRowStyle(UtilityFunctions.PointStyleOptions, (int)parameter.Style.PointStyle, dataGridRow);

			gridView.Rows.Add(dataGridRow);

            // Only non-digital traces get the axis menu.
            if (!parameter.IsDigital)
            {
                dataGridRow.ContextMenuStrip = contextMenu;
            }

			#region Check if description-cell needs to be disabled.
			// The description is read-only whenever the trace type includes the History flag.
			if ((dataTraceManager.TraceType & ICATraceType.TraceHistory) > 0)
			{
				dataGridRow.Cells[columnDescription.Index].ReadOnly = true;
			}
			#endregion Check if description-cell needs to be disabled.

			// These calls must follow Rows.Add. Both look the row up by its index in the grid, and
			// enabling a cell reads gridView.Rows[cell.RowIndex].
			OnReadOnlyChanged(parameter);
			OnSelectedChanged(parameter);
		}

		/// <summary>
		/// Change scale.
		/// </summary>
		/// <param name="col">index of the column.</param>
		/// <param name="row">index of the row.</param>
		private void ScaleCellValueChanged(int col, int row)
		{
			if (gridView.Columns[col].Name == columnScale.Name)
			{
				DataGridViewComboBoxCell cell = (DataGridViewComboBoxCell)gridView.Rows[row].Cells[col];
				ICATracePlot param = listTraceSettings[row];

				// "Full" stands for the default scale. Any other text must parse as a number, or
				// the scale stays as it was.
				if (cell.Value.ToString().Equals(Resources.Control_DataTrace_Full))
				{
					param.Style.Scale = param.Style.ScaleDefault;
					return;
				}

				double value;
				if (double.TryParse(cell.Value.ToString(), out value))
				{
				param.Style.Scale = value;
			}
		}
		}

		/// <summary>
		/// Change Selected Parameter.
		/// </summary>
		/// <param name="col">index of the column.</param>
		/// <param name="row">index of the row.</param>
		private void SelectedCellValueChanged(int col, int row)
		{
			if (gridView.Columns[col].Name == columnSelected.Name)
			{
				DataGridViewCheckBoxCell cell = (DataGridViewCheckBoxCell)gridView.Rows[row].Cells[col];
				// Values other than true or false leave the selection unchanged.
				if (cell.Value.Equals(true))
				{
					listTraceSettings[row].Style.IsSelected = true;
				}
				else if (cell.Value.Equals(false))
				{
					listTraceSettings[row].Style.IsSelected = false;
				}
			}
		}

		/// <summary>
		/// Context Menu is being shown: check the checkboxes if needed and buffer the cell the user right-clicked on.
		/// </summary>
		/// <param name="sender">The object which raised this event.</param>
		/// <param name="e">The event arguments.</param>
		private void ContextMenuOpened(object sender, EventArgs e)
		{
			// mouseLocation holds the last cell the mouse entered, which identifies the row the
			// menu was opened on.
			int row = mouseLocation.RowIndex;

			// mouseCell must be set before Checked is assigned. Assigning Checked raises
			// CheckedChanged, and those handlers write the state back to the trace in mouseCell's
			// row.
			mouseCell = gridView.Rows[mouseLocation.RowIndex].Cells[mouseLocation.ColumnIndex];
			setAsLeftAxisToolStripMenuItem.Checked = listTraceSettings[row].Style.IsSelectedLeft;
			setAsRightAxisToolStripMenuItem.Checked = listTraceSettings[row].Style.IsSelectedRight;
		}

		/// <summary>
		/// On Grid Cell Click.
		/// </summary>
		/// <param name="sender">The object which raised the event.</param>
		/// <param name="e">The event arguments.</param>
		private void OnGridCellClick(object sender, DataGridViewCellEventArgs e)
		{
			if (gridView.CurrentCell != null)
			{
				int row = e.RowIndex;
				int col = e.ColumnIndex;

				if (col >= 0 && row >= 0)
				{
					if (gridView.Columns[col].Name == columnColor.Name)
					{
						DataGridViewButtonCell cell = (DataGridViewButtonCell)gridView.Rows[row].Cells[col];

						// Clicks on a read-only colour cell do not open the picker.
						if (cell.ReadOnly)
						{
							return;
						}

						colorPicker.Color = cell.Style.BackColor;
						// The trace is changed only when the dialog is confirmed.
						if (colorPicker.ShowDialog() == DialogResult.OK)
						{
							cell.Style.BackColor = colorPicker.Color;
							// Setting LineColor on the trace raises a change that reaches
							// OnColorChanged, which sets the same colour again.
							listTraceSettings[row].Style.LineColor = colorPicker.Color;
						}

						cell.Selected = false;
					}
				}
			}
		}

		/// <summary>
		/// On Grid Cell Validating.
		/// </summary>
		/// <param name="sender">The object which raised the event.</param>
		/// <param name="e">The event arguments.</param>
		private void OnGridCellValidating(object sender, DataGridViewCellValidatingEventArgs e)
		{
			if (gridView.CurrentCell.ColumnIndex == columnScale.Index)
			{
				// Other cell types in this column are ignored.
				DataGridViewComboBoxCell cell = gridView.CurrentCell as DataGridViewComboBoxCell;
				if (cell == null)
				{
					return;
				}

				// With no traces, there is nothing to validate.
				if (listTraceSettings.Count == 0)
				{
					return;
				}

				ICATracePlot param = listTraceSettings[gridView.CurrentCell.RowIndex];
				if (param == null)
				{
					return;
				}

				double value;
				if (double.TryParse(e.FormattedValue.ToString(), out value))
				{
					// A typed value follows the same single-custom-entry rule as OnScaleChanged,
					// so at most one custom value sits at the top of the list.
					if (!cell.Items.Contains(value.ToString(CultureInfo.CurrentCulture)) && cell.Items.Count > 0)
					{
						if (!cell.Items[0].Equals(Resources.Control_DataTrace_Full))
						{
							cell.Items[0] = value.ToString(CultureInfo.CurrentCulture);
						}
						else
						{
							cell.Items.Insert(0, value.ToString(CultureInfo.CurrentCulture));
						}

						cell.Value = cell.Items[0];
					}
					else
					{
						cell.Value = value.ToString(CultureInfo.CurrentCulture);
					}

					// Committing here makes CellValueChanged hand the typed value to
					// ScaleCellValueChanged.
					if (gridView.IsCurrentCellDirty)
					{
						gridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
					}
				}
			}
		}

		/// <summary>
		/// On Grid Cell ValueChanged.
		/// </summary>
		/// <param name="sender">The object which raised the event.</param>
		/// <param name="e">The event arguments.</param>
		private void OnGridellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			int col = e.ColumnIndex;
			int row = e.RowIndex;
			// Header cells report -1 and are ignored.
			if (col < 0 || row < 0)
			{
				return;
			}

			// Update values

			SelectedCellValueChanged(col, row);
			// Each helper checks its own column, so only the one for the changed column acts.
			LineStyleCellValueChanged(col, row);
			LineWidthCellValueChanged(col, row);
			PointStyleCellValueChanged(col, row);

			ScaleCellValueChanged(col, row);
			OffsetCellValueChanged(col, row);
		}

		/// <summary>
		/// On Grid CurrentCellDirtyState Changed.
		/// </summary>
		/// <param name="sender">The object which raised the event.</param>
		/// <param name="e">The event arguments.</param>
		private void OnGridCurrentCellDirtyStateChanged(object sender, EventArgs e)
		{
			// Every dirty change is committed at once, so checkbox and combo edits raise
			// CellValueChanged immediately instead of when the cell is left.
			gridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
		}

		/// <summary>
		/// On Grid DataError.
		/// </summary>
		/// <param name="sender">The object which raised the event.</param>
		/// <param name="e">The event arguments.</param>
		private void OnGridDataError(object sender, DataGridViewDataErrorEventArgs e)
		{
		}

		/// <summary>
		/// On Grid Enabled Changed.
		/// </summary>
		/// <param name="sender">The object which raised the event.</param>
		/// <param name="e">The event arguments.</param>
		private void OnGridEnabledChanged(object sender, EventArgs e)
		{
			// All rows must be enabled/disabled individually.
			foreach (DataGridViewRow row in gridView.Rows)
			{
				// EnableRow with true makes every cell editable and restores the row colours.
				// Because of that, the per-trace read-only state and the checkbox have to be
				// reapplied below.
				EnableRow(row, gridView.Enabled);
			}

			// Check if the control has been enabled to update the readonly-state of the cells.
			// If enabled is false, EnableRow(row, false) has already done everything above.
			if (gridView.Enabled)
			{
				foreach (ICATracePlot param in listTraceSettings)
				{
					OnSelectedChanged(param);
					// Reapplying read-only state after selection keeps read-only traces locked
					// once the grid is enabled again.
					OnReadOnlyChanged(param);
				}
			}
		}

		/// <summary>
		/// On Grid RowsAdded.
		/// </summary>
		/// <param name="sender">The object which raised the event.</param>
		/// <param name="e">The event arguments.</param>
		private void OnGridRowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
		{
			// Set to disabled style.
			if (!gridView.Enabled)
			{
				// Rows added while the grid is disabled get the read-only colours straight away,
				// since OnGridEnabledChanged will not run for them.
				for (int i = 0; i < e.RowCount; i++)
				{
					foreach (DataGridViewCell cell in gridView.Rows[e.RowIndex + i].Cells)
					{
						cell.Style.BackColor = readOnlyBackColor;
						cell.Style.ForeColor = readOnlyForeColor;
					}
				}
			}
		}

		/// <summary>
		/// On Grid CellMouseEnter
		/// </summary>
		/// <param name="sender">The object which raised the event.</param>
		/// <param name="e">The event arguments.</param>
		private void OnGridCellMouseEnter(object sender, DataGridViewCellEventArgs e)
		{
			mouseLocation = e;
		}

		/// <summary>
		/// Equipment Properties Changed.
		/// </summary>
		/// <param name="sender">The object which raised the event.</param>
		/// <param name="e">The event arguments.</param>
		private void TracePlotPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			ICATracePlot param = sender as ICATracePlot;
			// Only history traces are shown in this grid. The property names below must match
			// those raised by the traces.
			if (param == null || !param.IsHistory)
			{
				return;
			}

			switch (e.PropertyName)
			{
				// Each case refreshes only the cell for that property.
				case "LineColor":
					OnColorChanged(param);
					break;
				case "LineStyle":
					OnLineStyleChanged(param);
					break;
				case "LineWidth":
					OnLineWidthChanged(param);
					break;
				case "PointStyle":
					OnPointStyleChanged(param);
					break;
				case "IsReadOnly":
					OnReadOnlyChanged(param);
					break;
				case "IsSelected":
					OnSelectedChanged(param);
					break;
				case "Offset":
				// A change to either bound re-runs the same range and value update as an offset
				// change.
				case "OffsetMinimum":
				case "OffsetMaximum":
					OnOffsetChanged(param);
					break;
				case "ScaleOptions":
					OnScaleOptionsChanged(param);
					break;
				case "Scale":
					OnScaleChanged(param);
					break;
				case "SignalUnits":
					OnUnitsChanged(param);
					break;
				case "SignalValue":
					OnValueChanged(param);
					break;
				default:
					break;
			}
		}

        /// <summary>
        /// Button set as left axis clicked.
        /// </summary>
        /// <param name="sender">The object which raised the event.</param>
        /// <param name="e">The event arguments.</param>
        private void SetAsLeftAxisToolStripMenuItemCheckedChanged(object sender, EventArgs e)
		{
			// mouseCell stays null until the menu has been opened once.
			if (mouseCell != null)
			{
				listTraceSettings[mouseCell.RowIndex].Style.IsSelectedLeft = setAsLeftAxisToolStripMenuItem.Checked;
			}
		}

        /// <summary>
        /// Button set as right axis clicked.
        /// </summary>
        /// <param name="sender">The object which raised the event.</param>
        /// <param name="e">The event arguments.</param>
        private void SetAsRightAxisToolStripMenuItemCheckedChanged(object sender, EventArgs e)
		{
			if (mouseCell != null)
			{
				listTraceSettings[mouseCell.RowIndex].Style.IsSelectedRight = setAsRightAxisToolStripMenuItem.Checked;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing"><c>true</c> if managed resources should be disposed; otherwise, <c>false</c>.</param>
		protected override void Dispose(bool disposing)
		{
			// The context menu was created with components, so it is disposed here as well.
			if (disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}
		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			DataGridViewCellStyle columnHeadersCellStyle = new DataGridViewCellStyle();
			DataGridViewCellStyle defaultCellStyle = new DataGridViewCellStyle();
			DataGridViewCellStyle rowHeadersCellStyle = new DataGridViewCellStyle();
			DataGridViewCellStyle pointStyleCellStyle = new DataGridViewCellStyle();
			gridView = new DataGridView();
			colorPicker = new ColorDialog();
			contextMenu = new ContextMenuStrip(components);
			setAsLeftAxisToolStripMenuItem = new ToolStripMenuItem();
			setAsRightAxisToolStripMenuItem = new ToolStripMenuItem();
			columnSelected = new DataGridViewCheckBoxColumn();
			columnTrace = new DataGridViewTextBoxColumn();
			columnDescription = new DataGridViewTextBoxColumn();
			columnUnits = new DataGridViewTextBoxColumn();
			columnColor = new DataGridViewButtonColumn();
			columnScale = new DataGridViewComboBoxColumn();
			columnOffset = new DataGridViewTextBoxColumn();
			columnStyle = new DataGridViewComboBoxColumn();
			columnWidth = new DataGridViewTextBoxColumn();
			columnPointStyle = new DataGridViewComboBoxColumn();
			((ISupportInitialize)gridView).BeginInit();
			contextMenu.SuspendLayout();
			SuspendLayout();
			//
			// gridView
			//
			gridView.AllowUserToAddRows = false;
			gridView.AllowUserToDeleteRows = false;
			gridView.AllowUserToResizeRows = false;
			gridView.BackgroundColor = SystemColors.ControlDark;
			columnHeadersCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			columnHeadersCellStyle.BackColor = SystemColors.Control;
			columnHeadersCellStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
			columnHeadersCellStyle.ForeColor = SystemColors.WindowText;
			columnHeadersCellStyle.SelectionBackColor = SystemColors.Highlight;
			columnHeadersCellStyle.SelectionForeColor = SystemColors.HighlightText;
			columnHeadersCellStyle.WrapMode = DataGridViewTriState.True;
			gridView.ColumnHeadersDefaultCellStyle = columnHeadersCellStyle;
			gridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			gridView.Columns.AddRange(new DataGridViewColumn[]
			{
				columnSelected,
				columnTrace,
				columnDescription,
				columnUnits,
				columnColor,
				columnScale,
				columnOffset,
				columnStyle,
				columnWidth,
				columnPointStyle
			});
			defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			defaultCellStyle.BackColor = SystemColors.Window;
			defaultCellStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
			defaultCellStyle.ForeColor = SystemColors.ControlText;
			defaultCellStyle.SelectionBackColor = SystemColors.Highlight;
			defaultCellStyle.SelectionForeColor = SystemColors.HighlightText;
			defaultCellStyle.WrapMode = DataGridViewTriState.False;
			gridView.DefaultCellStyle = defaultCellStyle;
			gridView.Dock = DockStyle.Fill;
			gridView.EditMode = DataGridViewEditMode.EditOnEnter;
			gridView.ImeMode = ImeMode.Off;
			gridView.Location = new Point(0, 0);
			gridView.MultiSelect = false;
			gridView.Name = "gridView";
			rowHeadersCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			rowHeadersCellStyle.BackColor = SystemColors.Control;
			rowHeadersCellStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
			rowHeadersCellStyle.ForeColor = SystemColors.WindowText;
			rowHeadersCellStyle.SelectionBackColor = SystemColors.Highlight;
			rowHeadersCellStyle.SelectionForeColor = SystemColors.HighlightText;
			rowHeadersCellStyle.WrapMode = DataGridViewTriState.True;
			gridView.RowHeadersDefaultCellStyle = rowHeadersCellStyle;
			gridView.RowHeadersVisible = false;
			gridView.RowHeadersWidth = 20;
			gridView.SelectionMode = DataGridViewSelectionMode.CellSelect;
			gridView.ShowCellToolTips = false;
			gridView.Size = new Size(699, 390);
			gridView.TabIndex = 2;
			gridView.CellValueChanged += OnGridellValueChanged;
			gridView.EnabledChanged += OnGridEnabledChanged;
			gridView.CellValidating += OnGridCellValidating;
			gridView.RowsAdded += OnGridRowsAdded;
			gridView.CellMouseEnter += OnGridCellMouseEnter;
			gridView.CellClick += OnGridCellClick;
			gridView.CurrentCellDirtyStateChanged += OnGridCurrentCellDirtyStateChanged;
			gridView.DataError += OnGridDataError;
			//
			// colorPicker
			//
			colorPicker.AnyColor = true;
			//
			// contextMenu
			//
			contextMenu.Items.AddRange(new ToolStripItem[]
			{
				setAsLeftAxisToolStripMenuItem,
				setAsRightAxisToolStripMenuItem
			});
			contextMenu.Name = "contextMenu";
			contextMenu.Size = new Size(61, 48);
			contextMenu.Opened += ContextMenuOpened;
			//
			// setAsLeftAxisToolStripMenuItem
			//
			setAsLeftAxisToolStripMenuItem.CheckOnClick = true;
			setAsLeftAxisToolStripMenuItem.Name = "setAsLeftAxisToolStripMenuItem";
			setAsLeftAxisToolStripMenuItem.ShowShortcutKeys = false;
			setAsLeftAxisToolStripMenuItem.Size = new Size(60, 22);
			setAsLeftAxisToolStripMenuItem.CheckedChanged += SetAsLeftAxisToolStripMenuItemCheckedChanged;
			//
			// setAsRightAxisToolStripMenuItem
			//
			setAsRightAxisToolStripMenuItem.CheckOnClick = true;
			setAsRightAxisToolStripMenuItem.Name = "setAsRightAxisToolStripMenuItem";
			setAsRightAxisToolStripMenuItem.ShowShortcutKeys = false;
			setAsRightAxisToolStripMenuItem.Size = new Size(60, 22);
			setAsRightAxisToolStripMenuItem.CheckedChanged += SetAsRightAxisToolStripMenuItemCheckedChanged;
			//
			// columnSelected
			//
			columnSelected.HeaderText = "";
			columnSelected.MinimumWidth = 10;
			columnSelected.Name = "columnSelected";
			columnSelected.Resizable = DataGridViewTriState.True;
			columnSelected.Width = 25;
			//
			// columnTrace
			//
			columnTrace.HeaderText = "";
			columnTrace.MinimumWidth = 20;
			columnTrace.Name = "columnTrace";
			columnTrace.SortMode = DataGridViewColumnSortMode.NotSortable;
			columnTrace.Width = 150;
			//
			// columnDescription
			//
			columnDescription.HeaderText = "";
			columnDescription.MinimumWidth = 20;
			columnDescription.Name = "columnDescription";
			columnDescription.Resizable = DataGridViewTriState.True;
			columnDescription.SortMode = DataGridViewColumnSortMode.NotSortable;
			columnDescription.Width = 150;
			//
			// columnUnits
			//
			columnUnits.HeaderText = "";
			columnUnits.MinimumWidth = 20;
			columnUnits.Name = "columnUnits";
			columnUnits.SortMode = DataGridViewColumnSortMode.NotSortable;
			columnUnits.Width = 80;
			//
			// columnColor
			//
			columnColor.FlatStyle = FlatStyle.Popup;
			columnColor.HeaderText = "";
			columnColor.MinimumWidth = 20;
			columnColor.Name = "columnColor";
			columnColor.Width = 40;
			//
			// columnScale
			//
			columnScale.HeaderText = "";
			columnScale.MinimumWidth = 20;
			columnScale.Name = "columnScale";
			columnScale.Resizable = DataGridViewTriState.True;
			//
			// columnOffset
			//
			columnOffset.HeaderText = "";
			columnOffset.MinimumWidth = 20;
			columnOffset.Name = "columnOffset";
			columnOffset.SortMode = DataGridViewColumnSortMode.NotSortable;
			//
			// columnStyle
			//
			columnStyle.AutoComplete = false;
			columnStyle.HeaderText = "";
			columnStyle.MinimumWidth = 20;
			columnStyle.Name = "columnStyle";
			//
			// columnWidth
			//
			columnWidth.HeaderText = "";
			columnWidth.MinimumWidth = 20;
			columnWidth.Name = "columnWidth";
			columnWidth.SortMode = DataGridViewColumnSortMode.NotSortable;
			columnWidth.Width = 50;
			//
			// columnPointStyle
			//
			pointStyleCellStyle.ForeColor = Color.Black;
			columnPointStyle.DefaultCellStyle = pointStyleCellStyle;
			columnPointStyle.HeaderText = "";
			columnPointStyle.MinimumWidth = 20;
			columnPointStyle.Name = "columnPointStyle";
			//
			// GridTraceHistorySettings
			//
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(gridView);
			Name = "GridTraceHistorySettings";
			Size = new Size(699, 390);
			((ISupportInitialize)gridView).EndInit();
			contextMenu.ResumeLayout(false);
			ResumeLayout(false);
		}
		#endregion
	}
}
