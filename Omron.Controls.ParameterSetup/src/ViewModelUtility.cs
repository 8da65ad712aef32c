/*
 * Builds and maintains WPF DataGrids that map I/O signal functions, one per row, to numbered
 * signal columns, each grid sitting in a tab of a TabControl, and moves those allocations between
 * IOFunctionMappingViewModel rows and an IDriveModel. InitializeSignalFunctionMapDataGrid creates
 * the columns and rows and stores the SignalContext in DataGrid.Tag. The mouse-up, restriction and
 * synchronization methods read that Tag back to learn which context a grid serves, so a grid must
 * be initialized before they run. The load and save methods exchange allocations with the drive
 * model through a per-ControlMode dictionary of row collections. ApplyRestrictions grays out every
 * signal cell and then re-enables only the cells that no restriction forbids.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows;
using System.Windows.Media;
using Omron.Controls.ParameterSetup.G5ParameterSetup.ViewModels;

namespace Omron.Controls.ParameterSetup
{
    /// <summary>
    ///     This class offers methods that handle ViewModel classes.
    /// </summary>
    public static class ViewModelUtility
    {
        #region Public method

        /// <summary>
        ///     Initialize specified DataGrid.
        /// </summary>
        /// <param name="dataGrid">
        ///     DataGrid to be initialized.
        /// </param>
        /// <param name="signalNameHeaderText">
        ///     Header text in signal name column.
        /// </param>
        /// <param name="symbolHeaderText">
        ///     Header text in symbol column.
        /// </param>
        /// <param name="signalHeaderBaseText">
        ///     String which can be concatenated for creating header text.
        /// </param>
        /// <param name="driveModel">
        ///     Drive model for a selected axis.
        /// </param>
        /// <param name="signalContext">
        ///     Signal context.
        /// </param>
        /// <param name="unabledCellStyle">
        ///     Unabled cell style.
        /// </param>
        /// <param name="signalCellStyle">
        ///     Signal cell style.
        /// </param>
        /// <param name="signalCellDataTemplates">
        ///     Collection of DataTemplate, which is assigned signal cell style.
        /// </param>
        /// <param name="signalFunctionMappings">
        ///     Out argument, which is signal function mapping.
        /// </param>
        public static void InitializeSignalFunctionMapDataGrid(
            DataGrid dataGrid,
            String signalNameHeaderText,
            String symbolHeaderText,
            String signalHeaderBaseText,
            IDriveModel driveModel,
            SignalContext signalContext,
            Style unabledCellStyle,
            Style signalCellStyle,
            ReadOnlyCollection<DataTemplate> signalCellDataTemplates,
            out ObservableCollection<IOFunctionMappingViewModel> signalFunctionMappings)
        {
            //  Add columns.
            AddTextColumn(
                dataGrid, signalNameHeaderText, unabledCellStyle,
                "SignalName", null, BindingMode.TwoWay);
            // Both text columns use the same non-editable cell style, and the signal template
            // columns are appended after them, so signal columns start two positions after any
            // columns the grid already had.
            AddTextColumn(
                dataGrid, symbolHeaderText, unabledCellStyle,
                "Symbol", null, BindingMode.TwoWay);

            // The column count follows the I/O direction; for example, an Input context with
            // InSignalCount 8 produces eight signal columns.
            int cellCount =
                signalContext.IOType == IOType.Input ?
                driveModel.InSignalCount :
                driveModel.OutSignalCount;
            // Headers are numbered from 1 while templates are picked from index 0, so column i
            // uses template i - 1. For example, base text "IN" and i = 3 give header "IN3" with
            // template [2]. signalCellDataTemplates must hold at least cellCount entries, or the
            // indexer throws.
            for (int i = 1; i <= cellCount; i++)
            {
                AddTemplateColumn(
                    dataGrid, signalHeaderBaseText + i.ToString(CultureInfo.InvariantCulture),
                    signalCellStyle, signalCellDataTemplates[i - 1]);
            }

            //  Add rows.
            dataGrid.Tag = signalContext;
            // A new collection is created on every call and handed back through the out parameter,
            // with one row per function of the matching direction, each built with the same
            // cellCount used for the columns.
            signalFunctionMappings = new ObservableCollection<IOFunctionMappingViewModel>();
            if (signalContext.IOType == IOType.Input)
            {
                foreach (var function in driveModel.InputSignalFunctions)
                {
                    signalFunctionMappings.Add(
                        new IOFunctionMappingViewModel(signalContext, function, cellCount));
                }
            }
            else
            {
                foreach (var function in driveModel.OutputSignalFunctions)
                {
                    signalFunctionMappings.Add(
                        new IOFunctionMappingViewModel(signalContext, function, cellCount));
                }
            }
            // ItemsSource is assigned only after every row has been added, so the grid binds to a
            // complete collection.
            dataGrid.ItemsSource = signalFunctionMappings;
        }

        /// <summary>
        ///     Process when mouse button is up on signal cell.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <param name="signalColumnStartIndex"></param>
        /// <param name="useSameSettings"></param>
        /// <param name="signalContext"></param>
        public static void OnSignalCellMouseUp(
            Object sender, RoutedEventArgs e, int signalColumnStartIndex,
            Boolean useSameSettings, out SignalContext signalContext)
        {
            // The out context stays null unless all four controls are identified, so callers must
            // check it for null.
            signalContext = null;
            TabControl tabControl;
            DataGrid dataGrid;
            DataGridRow dataGridRow;
            DataGridCell dataGridCell;
            // Identification succeeds only when the sender is a TabControl whose selected content
            // is a DataGrid, and the original source lies inside both a row and a cell.
            if (TryIdentifyMouseUpedControls(sender, e, out tabControl,
                out dataGrid, out dataGridRow, out dataGridCell))
            {
                // The Tag was set by InitializeSignalFunctionMapDataGrid; a grid tagged with
                // anything else yields a null context here.
                signalContext = dataGrid.Tag as SignalContext;
                // Only a click on a cell that is already selected changes logic; a click on an
                // unselected cell changes nothing.
                if (dataGridCell.IsSelected && dataGrid != null)
                {
                    // DisplayIndex gives the visual position, so the zero-based signal index still
                    // matches after columns are reordered. For example, DisplayIndex 5 with
                    // signalColumnStartIndex 2 gives signal index 3.
                    int signalIndex = dataGridCell.Column.DisplayIndex - signalColumnStartIndex;
                    // The bound row object is the view model built during initialization; rows of
                    // any other type are ignored.
                    IOFunctionMappingViewModel clickedViewModel = dataGridRow.Item as IOFunctionMappingViewModel;
                    if (clickedViewModel != null)
                    {
                        //  Switch function logic.
                        if (clickedViewModel.IsUsedForDisablingRow)
                        {
                            //  Case all-disabled setting row was clicked.
                            DisableAllOtherVerticalAllocations(dataGrid.Items, clickedViewModel.Id, signalIndex);
                        }
                        else if (clickedViewModel.SwitchLogics(signalIndex))
                        {
                            // A normal row clears the same column in all other rows only when
                            // SwitchLogics reports a change. A click on the disabling row clears
                            // the column unconditionally. Either way, a signal column keeps at
                            // most one function active.
                            DisableAllOtherVerticalAllocations(dataGrid.Items, clickedViewModel.Id, signalIndex);
                        }

                        // Synchronization runs after the local edit, so the other tabs receive the
                        // already-adjusted allocation.
                        if (useSameSettings)
                        {
                            // Copies the selected tab's grid into every other tab whose grid has a
                            // different context and the same row and signal counts.
                            SynchronizeFunctionAllocations(tabControl);
                        }
                    }
                }
            }
        }

        /// <summary>
        ///     Load all signal settings from drive model to view model resides when
        ///     PE4NET specific wizard is updated.
        /// </summary>
        /// <param name="driveModel"></param>
        /// <param name="signalContext"></param>
        /// <param name="functionMappings"></param>
        /// <param name="isFirstUpdate"></param>
        public static void LoadSignalSettingsFromWizardModels(IDriveModel driveModel,
        SignalContext signalContext,
        Dictionary<ControlMode,
        ObservableCollection<IOFunctionMappingViewModel>> functionMappings,
        Boolean isFirstUpdate)
        {
            // A null drive model or dictionary makes the call do nothing; signalContext is used
            // without a null check and must be supplied.
            if (driveModel != null && functionMappings != null)
            {
                // These locals stay null or empty when the ControlMode has no mappings, in which
                // case nothing is loaded.
                ReadOnlyCollection<SignalLogicAllocation> signalLogicAssignments = null;
                ReadOnlyCollection<SignalLogicAllocation> defaultAssignments = null;
                // Collects one change-history entry for each not-default allocation that has a
                // default at the same index.
                List<SignalLogicAllocation> changedAssignments = new List<SignalLogicAllocation>();
                ObservableCollection<IOFunctionMappingViewModel> mappings;
                // Only the row collection registered for the context's ControlMode is updated; the
                // other modes' collections are untouched.
                if (functionMappings.TryGetValue(signalContext.ControlMode, out mappings))
                {
                    //  Set NA in all logic signal cells.
                    foreach (var mapping in mappings)
                    {
                        // Every cell of every row is first reset to NA, so any signal without an
                        // allocation from the drive model ends up empty instead of keeping a stale
                        // value.
                        for (int i = 0; i < mapping.SignalLogics.Count; i++)
                        {
                            // The empty history string marks these resets as plain clears.
                            mapping.ModifySpecificSignalLogic(i, SignalLogic.NA, isFirstUpdate, string.Empty);
                        }
                    }

                    //  Retrieve signal arrangement as assignments.
                    //  Overwrite previous assignments by new assignments.
                    signalLogicAssignments = driveModel.GetSignalLogicAllocations(
                        signalContext, ParameterValueAssign.NotDefault);
                    // Two snapshots are read: the current (not-default) arrangement and the
                    // default one. Both are needed to compute the change history.
                    defaultAssignments = driveModel.GetSignalLogicAllocations(
                        signalContext, ParameterValueAssign.Default);
                    // If either snapshot is null, the grid keeps the all-NA state from the reset
                    // above.
                    if (signalLogicAssignments != null && defaultAssignments != null)
                    {
                        //  Assign by not-default values.
                        ModifySignalLogicAllocation(isFirstUpdate, mappings, signalLogicAssignments, string.Empty);

                        //  Check differences between not-default values and default ones.
                        foreach (var assignment in signalLogicAssignments)
                        {
                            // Pairs each current allocation with the default allocation at the
                            // same signal index. The nested scan is linear in the size of each
                            // list for every current entry.
                            foreach (var defaultAssignment in defaultAssignments)
                            {
                                // Matching is by signal index only; the symbol is compared
                                // afterwards to decide what kind of history entry to record.
                                if (assignment.Index == defaultAssignment.Index)
                                {
                                    // A different symbol at the same index means the default
                                    // function was replaced. The entry puts NA into the default
                                    // function's cell and records the default logic name as its
                                    // history. For example, current (A, 3) against default (B, 3,
                                    // X) yields (B, 3, NA, "X").
                                    if (assignment.Symbol != defaultAssignment.Symbol)
                                    {
                                        // The history text is the enum name of the default logic,
                                        // produced by ToString.
                                        changedAssignments.Add(
                                            new SignalLogicAllocation(
                                                defaultAssignment.Symbol, defaultAssignment.Index,
                                                SignalLogic.NA, defaultAssignment.Logic.ToString()));
                                    }
                                    else
                                    {
                                        // When the symbols agree, the entry keeps the default
                                        // logic in that cell and records the name of NA as its
                                        // history text.
                                        changedAssignments.Add(
                                            new SignalLogicAllocation(
                                                defaultAssignment.Symbol, defaultAssignment.Index,
                                                defaultAssignment.Logic, SignalLogic.NA.ToString()));
                                    }

                                    // Only the first default with a matching index is used; later
                                    // duplicates at that index are ignored.
                                    break;
                                }
                            }
                        }

                        //  Set change history in the specified cells.
                        ModifySignalLogicAllocation(
                            isFirstUpdate, mappings, changedAssignments.AsReadOnly(), "default");
                    }
                }
            }
        }

        /// <summary>
        ///     Disable all signal cell in the corresponding row and disable some cell that
        ///     contains duplicated settings.
        /// </summary>
        /// <param name="driveModel"></param>
        /// <param name="signalContext"></param>
        /// <param name="functionMappings"></param>
        public static void EmphasizeDisabledCell(IDriveModel driveModel, SignalContext signalContext,
            Dictionary<ControlMode, ObservableCollection<IOFunctionMappingViewModel>> functionMappings)
        {
            // The row collection is found the same way as in the load method, by the context's
            // ControlMode.
            ObservableCollection<IOFunctionMappingViewModel> mappings;
            if (driveModel != null && functionMappings != null &&
                functionMappings.TryGetValue(signalContext.ControlMode, out mappings))
            {
                // Only the first row flagged as the disabling row is updated; if no such row
                // exists, the method does nothing.
                IOFunctionMappingViewModel viewModel =
                    mappings.FirstOrDefault(p => p.IsUsedForDisablingRow);
                if (viewModel != null)
                {
                    // The loop runs over the direction's signal count, so every row's SignalLogics
                    // must hold at least this many entries.
                    int signalCount =
                        signalContext.IOType == IOType.Input ?
                        driveModel.InSignalCount : driveModel.OutSignalCount;
                    // A column counts as disabled while no ordinary row has a non-NA logic in it.
                    // For example, if every ordinary row holds NA in column 2, the disabling row
                    // marks column 2 as disabled.
                    for (int signalIndex = 0; signalIndex < signalCount; signalIndex++)
                    {
                        bool disabled = true;
                        // The disabling row itself is skipped, so its own cell values never decide
                        // its status.
                        for (int functionIndex = 0; functionIndex < mappings.Count; functionIndex++)
                        {
                            if (!mappings[functionIndex].IsUsedForDisablingRow &&
                                mappings[functionIndex].SignalLogics[signalIndex]
                                != SignalLogic.NA)
                            {
                                // One active logic in any ordinary row is enough, so the scan
                                // stops at the first one found.
                                disabled = false;
                                break;
                            }
                        }

                        // The read-only default indexes are fetched from the drive model again on
                        // every column iteration and passed along with the status.
                        viewModel.ChangeAllocationDisabledStatus(
                            signalIndex, disabled,
                            driveModel.GetReadOnlySignalIndexesByDefault(signalContext));
                    }
                }
            }
        }

        /// <summary>
        ///     Compare between two signal logic allocations.
        /// </summary>
        /// <param name="allocationA"></param>
        /// <param name="allocationB"></param>
        /// <returns></returns>
        public static Boolean CompareSignalLogicAllocations(
            ObservableCollection<IOFunctionMappingViewModel> allocationA,
            ObservableCollection<IOFunctionMappingViewModel> allocationB)
        {
            // A null on either side counts as unequal, even when both are null.
            if (allocationA == null || allocationB == null)
            {
                return false;
            }

            // Equality requires the same row count, then, for each row in order, the same number
            // of signals and the same logic at every position. Two empty collections compare
            // equal.
            Boolean ret = (allocationA.Count == allocationB.Count);
            if (ret)
            {
                for (int i = 0; i < allocationA.Count; i++)
                {
                    // Rows are compared by position, not by symbol, so the same rows in a
                    // different order compare unequal.
                    ret = (allocationA[i].SignalLogics.Count == allocationB[i].SignalLogics.Count);
                    if (ret)
                    {
                        for (int j = 0; j < allocationA[i].SignalLogics.Count; j++)
                        {
                            if (allocationA[i].SignalLogics[j] != allocationB[i].SignalLogics[j])
                            {
                                // The first differing cell decides the result; the inner loop
                                // stops there.
                                ret = false;
                                break;
                            }
                        }
                    }

                    // Any mismatch in the current row ends the outer loop, leaving ret false.
                    if (!ret)
                    {
                        break;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        ///     Save signal setting in the ViewModel to the wizard model.
        /// </summary>
        /// <param name="driveModel"></param>
        /// <param name="signalContext"></param>
        /// <param name="functionMappings"></param>
        public static void SaveSignalSettingsToWizardModels(IDriveModel driveModel,
            SignalContext signalContext, Dictionary<ControlMode,
            ObservableCollection<IOFunctionMappingViewModel>> functionMappings)
        {
            // A null drive model or dictionary, or a ControlMode with no mappings, leaves the
            // drive model unchanged, because the setter below is never reached.
            ObservableCollection<IOFunctionMappingViewModel> mappings;
            if (driveModel != null && functionMappings != null &&
                functionMappings.TryGetValue(signalContext.ControlMode, out mappings))
            {
                // Gathers every allocation to save, in row order, before making a single write to
                // the drive model.
                List<SignalLogicAllocation> signalLogicAllocations = new List<SignalLogicAllocation>();
                foreach (var mapping in mappings)
                {
                    // Rows that allow several signals save one allocation for each non-NA cell,
                    // with that cell's index.
                    if (mapping.CanMultiSignalAllocation)
                    {
                        for (int i = 0; i < mapping.SignalLogics.Count; i++)
                        {
                            // NA cells are not saved, so an all-NA row contributes nothing.
                            if (mapping.SignalLogics[i] != SignalLogic.NA)
                            {
                                signalLogicAllocations.Add(
                                    new SignalLogicAllocation(
                                        mapping.Symbol, i, mapping.SignalLogics[i], string.Empty));
                            }
                        }
                    }
                    else
                    {
                        // A single-allocation row is saved only when exactly one cell is non-NA.
                        // Rows with zero active cells, or with several, are left out of the saved
                        // list.
                        List<SignalLogic> activeLogics =
                            mapping.SignalLogics.Where(p => p != SignalLogic.NA).ToList();
                        if (activeLogics.Count() == 1)
                        {
                            // For example, logics [NA, X, NA] give one active logic X, which is
                            // saved at index 1.
                            SignalLogic logic = activeLogics.FirstOrDefault();
                            // IndexOf finds the first cell holding that value; this is the only
                            // non-NA cell, so the index is exact.
                            signalLogicAllocations.Add(
                                new SignalLogicAllocation(
                                    mapping.Symbol, mapping.SignalLogics.IndexOf(logic), logic, string.Empty));
                        }
                    }
                }

                // The whole list is written in one call, even when it is empty.
                driveModel.SetSignalLogicAllocation(signalContext, signalLogicAllocations.AsReadOnly());
            }
        }

        /// <summary>
        ///     Apply restrictions to control signal settings.
        /// </summary>
        /// <param name="driveModel"></param>
        /// <param name="tab"></param>
        /// <param name="signalColumnStartIndex"></param>
        /// <param name="unabledAndGrayedOutCellStyle"></param>
        /// <param name="enabledCellStyle"></param>
        /// <param name="functionMappings"></param>
        public static void ApplyRestrictions(IDriveModel driveModel,
            TabControl tab, int signalColumnStartIndex,
            Style unabledAndGrayedOutCellStyle, Style enabledCellStyle,
            Dictionary<ControlMode, ObservableCollection<IOFunctionMappingViewModel>> functionMappings)
        {
            // Returns without any change when a required argument is missing or when either style
            // does not target DataGridCell.
            if (driveModel == null || tab == null || functionMappings == null ||
                unabledAndGrayedOutCellStyle.TargetType != typeof(DataGridCell) ||
                enabledCellStyle.TargetType != typeof(DataGridCell))
            {
                return;
            }

            // Only the grid in the currently selected tab is restyled; the other tabs keep their
            // cell styles.
            DataGrid dataGrid = tab.SelectedContent as DataGrid;
            // The start index must point at an existing column, or there are no signal cells to
            // style.
            if (dataGrid != null && signalColumnStartIndex < dataGrid.Columns.Count)
            {
                SignalContext signalContext = dataGrid.Tag as SignalContext;
                if (signalContext != null && unabledAndGrayedOutCellStyle != null)
                {
                    // Order matters: every signal cell is grayed first, prohibitions are collected
                    // next, and only the cells not prohibited are switched back to the enabled
                    // style at the end.
                    DisableAllSignalCells(dataGrid, signalColumnStartIndex, unabledAndGrayedOutCellStyle);
                    // Starts the prohibited set with cells that restricted rows may not use.
                    // Column indexes include the signal column offset.
                    GridIndexInfo prohibitedSignalIndexInfo = 
                        CreateFunctionDependentProhibitedIndexInfo(
                        signalContext, signalColumnStartIndex, functionMappings);
                    // Read-only default signals are prohibited as whole columns. Signal indexes
                    // are shifted by the start index; for example, index 0 with start 2 becomes
                    // column 2.
                    foreach (var index in driveModel.GetReadOnlySignalIndexesByDefault(signalContext))
                    {
                        prohibitedSignalIndexInfo.AddColumnIndex(index + signalColumnStartIndex);
                    }

                    // Set when a restricted allocation points past the last column. The enabling
                    // step is then skipped and every signal cell stays grayed.
                    bool invalidStatusDetected = false;
                    // Only parameters that belong to the grid's I/O direction are examined.
                    foreach (var parameterIndex in
                        signalContext.IOType == IOType.Input ?
                        driveModel.InputSignalParameterIndexes :
                        driveModel.OutputSignalParameterIndexes)
                    {
                        ParameterRestriction restriction;
                        SignalLogicAllocation allocation;
                        SignalContext actualSignalContext;
                        // A parameter counts only if it has a restriction and that restriction
                        // resolves to a concrete allocation, together with the context that
                        // allocation actually lives in.
                        if (driveModel.ParameterRestrictions.TryGetValue(parameterIndex, out restriction) &&
                            driveModel.TryGetSignalLogicAllocation(
                            restriction.Index, restriction.Value, signalContext.IOType,
                            out allocation, out actualSignalContext))
                        {
                            // Allocations that resolve to a different context are ignored, so each
                            // grid enforces only its own restrictions.
                            if (actualSignalContext == signalContext)
                            {
                                // The zero-based signal index is converted to a grid column; for
                                // example, allocation index 4 with start 2 gives column 6.
                                int signalIndex = signalColumnStartIndex + allocation.Index;
                                if (signalIndex < dataGrid.Columns.Count)
                                {
                                    // The whole column is prohibited because its content is fixed
                                    // by the restriction.
                                    prohibitedSignalIndexInfo.AddColumnIndex(signalColumnStartIndex + allocation.Index);
                                }
                                else
                                {
                                    // The loop stops at the first out-of-range allocation, and no
                                    // remaining parameter is processed.
                                    invalidStatusDetected = true;
                                    break;
                                }

                                // Forces the restricted allocation into the rows. The row with the
                                // matching symbol receives the logic, and every other row loses
                                // any logic in that column.
                                for (int rowIndex = 0; rowIndex < dataGrid.Items.Count; rowIndex++)
                                {
                                    IOFunctionMappingViewModel viewModel = dataGrid.Items[rowIndex] as IOFunctionMappingViewModel;
                                    if (viewModel != null)
                                    {
                                        // Symbols are matched exactly, using an invariant-culture
                                        // comparison.
                                        if (viewModel.Symbol.Equals(allocation.Symbol, StringComparison.InvariantCulture))
                                        {
                                            // The matching row is given the restricted logic at
                                            // the allocated index.
                                            viewModel.ModifyLogics(
                                                allocation.Index, allocation.Logic);

                                            // A row that may hold only one signal is locked
                                            // entirely, because its single allowed cell is now
                                            // taken.
                                            if (!viewModel.CanMultiSignalAllocation)
                                            {
                                                prohibitedSignalIndexInfo.AddRowIndex(rowIndex);
                                            }
                                        }
                                        else
                                        {
                                            // The other rows are cleared at that index only when
                                            // the restricted logic is not NA, so a restricted NA
                                            // leaves them unchanged.
                                            if (allocation.Logic != SignalLogic.NA)
                                            {
                                                viewModel.ModifySpecificSignalLogic(
                                                    allocation.Index, SignalLogic.NA, false, string.Empty);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Without this step, cells would keep the grayed style applied above.
                    if (!invalidStatusDetected && enabledCellStyle != null)
                    {
                        EnableSignalCells(dataGrid, signalColumnStartIndex, prohibitedSignalIndexInfo, enabledCellStyle);
                    }
                }
            }
        }

        /// <summary>
        ///     Synchronize function allocations for all tabs.
        /// </summary>
        /// <param name="signalSettingTab"></param>
        public static void SynchronizeFunctionAllocations(TabControl signalSettingTab)
        {
            // The source is always the selected tab's grid; if it is not a tagged DataGrid,
            // nothing is copied.
            DataGrid triggeredDataGrid = signalSettingTab.SelectedContent as DataGrid;
            if (triggeredDataGrid != null)
            {
                SignalContext triggeredSignalContext = triggeredDataGrid.Tag as SignalContext;
                if (triggeredSignalContext != null)
                {
                    // Every tab entry is treated as a TabItem, so the Items collection must hold
                    // TabItem objects.
                    foreach (TabItem existingTab in signalSettingTab.Items)
                    {
                        DataGrid existingDataGrid = existingTab.Content as DataGrid;
                        if (existingDataGrid != null)
                        {
                            SignalContext existingSignalContext = existingDataGrid.Tag as SignalContext;
                            // The source grid is skipped by comparing contexts, and untagged grids
                            // are left alone.
                            if (existingSignalContext != null && triggeredSignalContext != existingSignalContext)
                            {
                                CopyFunctionAllocations(triggeredDataGrid, existingDataGrid);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        ///     Organize error messages by error level.
        /// </summary>
        /// <param name="errorInfos"></param>
        /// <param name="errorMessage"></param>
        /// <param name="warningMessage"></param>
        /// <param name="informationMessage"></param>
        public static void OrganizeErrorMessages(ReadOnlyCollection<ErrorInfo> errorInfos,
            out string errorMessage, out string warningMessage, out string informationMessage)
        {
            // Messages are split by significance, one per line, each ending with a line break. A
            // level with no entries yields an empty string, and entries of any other significance
            // are dropped. errorInfos must not be null.
            StringBuilder errorBuilder = new StringBuilder();
            StringBuilder warningBuilder = new StringBuilder();
            StringBuilder informationBuilder = new StringBuilder();

            // Each filter is a deferred query over the same input, so the collection is scanned
            // once for each level.
            IEnumerable<ErrorInfo> errors = errorInfos.Where(p => p.Significance == ErrorSignificance.Error);
            IEnumerable<ErrorInfo> warnings = errorInfos.Where(p => p.Significance == ErrorSignificance.Warning);
            IEnumerable<ErrorInfo> informations = errorInfos.Where(p =>
                p.Significance == ErrorSignificance.Information);

            foreach (var error in errors)
            {
                errorBuilder.AppendLine(error.Message);
            }

            foreach (var warning in warnings)
            {
                warningBuilder.AppendLine(warning.Message);
            }

            foreach (var information in informations)
            {
                informationBuilder.AppendLine(information.Message);
            }

            // The three out strings are assigned on every call, so callers always receive non-null
            // values.
            errorMessage = errorBuilder.ToString();
            warningMessage = warningBuilder.ToString();
            informationMessage = informationBuilder.ToString();
        }

        #endregion
        #region Helper Method

        /// <summary>
        ///     Apply signal logic assignments to the function mappings whose symbol matches.
        /// </summary>
        /// <param name="isFirstUpdate"></param>
        /// <param name="mappings"></param>
        /// <param name="assignments"></param>
        /// <param name="logicChange">
        ///     When not empty, the change history of each assignment is set as well.
        /// </param>
        private static void ModifySignalLogicAllocation(Boolean isFirstUpdate,
            ObservableCollection<IOFunctionMappingViewModel> mappings,
            ReadOnlyCollection<SignalLogicAllocation> assignments, String logicChange)
        {
            // Each assignment is applied to the first row whose symbol matches exactly;
            // assignments without a matching row are ignored, and a null list does nothing.
            if (assignments != null)
            {
                foreach (var assignment in assignments)
                {
                    IOFunctionMappingViewModel mapping = mappings.FirstOrDefault(
                        p => p.Symbol.Equals(assignment.Symbol, StringComparison.InvariantCulture));
                    if (mapping != null)
                    {
                        // logicChange works only as a switch. When it is non-empty, the history
                        // text comes from each assignment's own LogicChange field, not from this
                        // argument.
                        if (logicChange != string.Empty)
                        {
                            mapping.ModifySpecificSignalLogic(
                                assignment.Index, assignment.Logic, isFirstUpdate, assignment.LogicChange);
                        }
                        else
                        {
                            // With an empty logicChange, only the logic is written and the history
                            // is passed as empty.
                            mapping.ModifySpecificSignalLogic(
                                assignment.Index, assignment.Logic, isFirstUpdate, string.Empty);
                        }
                    }
                }
            }
        }

        /// <summary>
        ///     Add column to the specified DataGrid.
        /// </summary>
        /// <param name="dataGrid"></param>
        /// <param name="headerText"></param>
        /// <param name="cellStyle"></param>
        /// <param name="bindingPath"></param>
        /// <param name="converter"></param>
        /// <param name="bindingMode"></param>
        private static void AddTextColumn(DataGrid dataGrid, String headerText,
            Style cellStyle, String bindingPath,
            IValueConverter converter, BindingMode bindingMode)
        {
            // Builds a bound text column; a null style keeps the grid's default cell style, and a
            // null converter means no conversion.
            DataGridTextColumn column = new DataGridTextColumn();
            column.Header = headerText;
            if (cellStyle != null)
            {
                column.CellStyle = cellStyle;
            }

            // The binding path names a property on each row item, which the column reads and, in
            // TwoWay mode, also writes back.
            Binding nameBinding = new Binding();
            nameBinding.Path = new PropertyPath(bindingPath);
            nameBinding.Mode = bindingMode;
            if (converter != null)
            {
                nameBinding.Converter = converter;
            }

            column.Binding = nameBinding;
            dataGrid.Columns.Add(column);
        }

        /// <summary>
        ///     Add column to the specified DataGrid.
        /// </summary>
        /// <param name="dataGrid"></param>
        /// <param name="headerText"></param>
        /// <param name="cellStyle"></param>
        /// <param name="cellTemplate"></param>
        private static void AddTemplateColumn(DataGrid dataGrid, String headerText,
            Style cellStyle, DataTemplate cellTemplate)
        {
            // Unlike the text column, the cell style is assigned even when it is null.
            DataGridTemplateColumn column = new DataGridTemplateColumn();
            column.Header = headerText;
            column.CellStyle = cellStyle;
            column.CellTemplate = cellTemplate;
            dataGrid.Columns.Add(column);
        }

        /// <summary>
        ///     Identify mouse uped controls.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <param name="tab"></param>
        /// <param name="dataGrid"></param>
        /// <param name="dataGridRow"></param>
        /// <param name="dataGridCell"></param>
        private static bool TryIdentifyMouseUpedControls(
            Object sender, RoutedEventArgs e, out TabControl tab,
            out DataGrid dataGrid, out DataGridRow dataGridRow,
            out DataGridCell dataGridCell)
        {
            // All outputs are cleared first, so a failed identification returns nulls rather than
            // stale values.
            tab = null;
            dataGrid = null;
            dataGridRow = null;
            dataGridCell = null;
            if (sender != null && e != null)
            {
                // The grid comes from the tab's selected content, not from the clicked element.
                tab = sender as TabControl;
                if (tab != null)
                {
                    dataGrid = tab.SelectedContent as DataGrid;
                }

                if (e.OriginalSource != null)
                {
                    // The cell is searched in three steps: the original source itself, then its
                    // logical parent, then its visual ancestors.
                    dataGridCell = e.OriginalSource as DataGridCell;
                    if (dataGridCell == null)
                    {
                        // The original source must be a DependencyObject, or this cast throws.
                        dataGridCell = LogicalTreeHelper.GetParent((DependencyObject)e.OriginalSource) as DataGridCell;
                    }
                    if (dataGridCell == null)
                    {
                        dataGridCell = SearchUpVisualTreeForDataGridCell((DependencyObject)e.OriginalSource);
                    }

                    // The row is always found through the visual ancestors of the original source.
                    dataGridRow = SearchUpVisualTreeForDataGridRow((DependencyObject)e.OriginalSource);
                }
            }

            // Succeeds only when all four controls were found.
            return (tab != null && dataGrid != null && dataGridRow != null && dataGridCell != null);
        }

        /// <summary>
        ///     Search up the visual tree to find a data grid cell.
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        private static DataGridCell SearchUpVisualTreeForDataGridCell(DependencyObject source)
        {
            // Walks visual parents recursively until it reaches a DataGridCell, a Page, or the top
            // of the tree, where a null parent ends the recursion and null is returned.
            DataGridCell dataGridCell = null;
            if (source != null)
            {
                DependencyObject parent = VisualTreeHelper.GetParent(source);
                dataGridCell = parent as DataGridCell;
                if (dataGridCell == null)
                {
                    // A Page stops the search, so a cell outside the page's content is never
                    // reported.
                    Page page = parent as Page;
                    if (page == null)
                    {
                        dataGridCell = SearchUpVisualTreeForDataGridCell(parent);
                    }
                }
            }

            return dataGridCell;
        }

        /// <summary>
        ///     Search up the visual tree to find a data grid row.
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        private static DataGridRow SearchUpVisualTreeForDataGridRow(DependencyObject source)
        {
            // Uses the same upward walk as the cell search, with DataGridRow as the target and a
            // Page or the tree root as the limit.
            DataGridRow dataGridRow = null;
            if (source != null)
            {
                DependencyObject parent = VisualTreeHelper.GetParent(source);
                dataGridRow = parent as DataGridRow;
                if (dataGridRow == null)
                {
                    Page page = parent as Page;
                    if (page == null)
                    {
                        dataGridRow = SearchUpVisualTreeForDataGridRow(parent);
                    }
                }
            }

            return dataGridRow;
        }

        /// <summary>
        ///     Disable all other vertical allocations.
        ///     In other words, reset the logics in other rows that are in the specific cell index.
        /// </summary>
        /// <param name="items"></param>
        /// <param name="uniqueItemId"></param>
        /// <param name="signalIndex"></param>
        private static void DisableAllOtherVerticalAllocations(ItemCollection items,
            Guid uniqueItemId, int signalIndex)
        {
            // Clears one column in every row except the one with the given Id, so that column
            // keeps at most that row's logic; a null collection does nothing.
            if (items != null)
            {
                IOFunctionMappingViewModel model;
                foreach (var item in items)
                {
                    model = item as IOFunctionMappingViewModel;
                    if (model != null && uniqueItemId != model.Id)
                    {
                        //  Only if the model is different from the specified model id,
                        //  reset the logic.
                        model.ModifySpecificSignalLogic(
                            signalIndex, SignalLogic.NA, false, string.Empty);
                    }
                }
            }
        }

        /// <summary>
        ///     Copy function allocation from source to target.
        ///     When the number of recoreds is different, the method
        ///     does nothing.
        /// </summary>
        /// <param name="sourceGrid"></param>
        /// <param name="targetGrid"></param>
        private static void CopyFunctionAllocations(DataGrid sourceGrid, DataGrid targetGrid)
        {
            // Rows are copied by position. A grid with a different row count is skipped, and so is
            // each row pair whose signal counts differ.
            if (sourceGrid.Items.Count == targetGrid.Items.Count)
            {
                for (int itemIndex = 0; itemIndex < sourceGrid.Items.Count; itemIndex++)
                {
                    IOFunctionMappingViewModel sourceViewModel = sourceGrid.Items[itemIndex] as IOFunctionMappingViewModel;
                    IOFunctionMappingViewModel targetViewModel = targetGrid.Items[itemIndex] as IOFunctionMappingViewModel;
                    if (sourceViewModel != null && targetViewModel != null &&
                        sourceViewModel.SignalLogics.Count == targetViewModel.SignalLogics.Count)
                    {
                        for (int signalIndex = 0; signalIndex < sourceViewModel.SignalLogics.Count; signalIndex++)
                        {
                            // Values are written cell by cell through the target view model with
                            // an empty history, so the target rows keep their own objects.
                            targetViewModel.ModifySpecificSignalLogic(
                                signalIndex, sourceViewModel.SignalLogics[signalIndex],
                                false, string.Empty);
                        }
                    }
                }
            }
        }

        /// <summary>
        ///     Create data structure that indicates prohibited signal indexes
        ///     that depend on signal function.
        /// </summary>
        /// <param name="signalContext"></param>
        /// <param name="signalColumnStartIndex"></param>
        /// <returns></returns>
        private static GridIndexInfo CreateFunctionDependentProhibitedIndexInfo(
            SignalContext signalContext, int signalColumnStartIndex,
            Dictionary<ControlMode, ObservableCollection<IOFunctionMappingViewModel>> functionMappings)
        {
            // Row indexes are positions in the mapping list; EnableSignalCells matches them
            // against grid row positions, so the two orders must agree.
            GridIndexInfo indexInfo = new GridIndexInfo();
            ObservableCollection<IOFunctionMappingViewModel> mappings;
            if (signalContext != null && functionMappings != null &&
                functionMappings.TryGetValue(signalContext.ControlMode, out mappings))
            {
                for (int rowIndex = 0; rowIndex < mappings.Count; rowIndex++)
                {
                    // For a row with an index restriction, every signal not in its allowed set
                    // becomes a prohibited cell. For example, allowed {0, 1} with four signals and
                    // start 2 prohibits columns 4 and 5 in that row.
                    if (mappings[rowIndex].HasSignalIndexRestriction)
                    {
                        for (int columnIndex = 0; columnIndex < mappings[rowIndex].SignalLogics.Count; columnIndex++)
                        {
                            if (!mappings[rowIndex].AllowedSignalIndexes.Contains(columnIndex))
                            {
                                indexInfo.AddCellIndex(
                                    new CellIndex(rowIndex, columnIndex + signalColumnStartIndex));
                            }
                        }
                    }
                }
            }

            return indexInfo;
        }

        /// <summary>
        ///     Disable all signal cells in the data grid.
        /// </summary>
        /// <param name="dataGrid"></param>
        /// <param name="signalColumnStartIndex"></param>
        /// <param name="unabledCellStyle"></param>
        private static void DisableAllSignalCells(DataGrid dataGrid,
            int signalColumnStartIndex, Style unabledCellStyle)
        {
            // Styling is skipped when the grid or style is missing, or when the start index is
            // past the last column.
            if (dataGrid != null && unabledCellStyle != null &&
                signalColumnStartIndex < dataGrid.Columns.Count)
            {
                foreach (var item in dataGrid.Items)
                {
                    ApplyCellStyleInRow(
                        dataGrid, item, signalColumnStartIndex, unabledCellStyle);
                }
            }
        }

        /// <summary>
        ///     Apply data grid cell style in the row.
        /// </summary>
        /// <param name="dataGrid"></param>
        /// <param name="item"></param>
        /// <param name="signalColumnStartIndex"></param>
        /// <param name="cellStyle"></param>
        private static void ApplyCellStyleInRow(
            DataGrid dataGrid, Object item, int signalColumnStartIndex, Style cellStyle)
        {
            if (dataGrid != null && item != null &&
                cellStyle != null && cellStyle.TargetType == typeof(DataGridCell))
            {
                // Rows whose containers have not been generated, such as virtualized rows off
                // screen, give null here and are skipped.
                DataGridRow dataGridRow = dataGrid.ItemContainerGenerator.ContainerFromItem(item) as DataGridRow;
                if (dataGridRow != null)
                {
                    // The cells presenter is found by a depth-first search inside the row's visual
                    // tree.
                    DataGridCellsPresenter presenter = GetVisualChild<DataGridCellsPresenter>(dataGridRow);
                    if (presenter != null)
                    {
                        // Only cells from the start column onward are restyled, so the name and
                        // symbol columns keep their own style.
                        for (int columnIndex = signalColumnStartIndex;
                            columnIndex < presenter.Items.Count; columnIndex++)
                        {
                            DataGridCell cell = presenter.ItemContainerGenerator.ContainerFromIndex(columnIndex) as DataGridCell;
                            if (cell != null)
                            {
                                cell.Style = cellStyle;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        ///     Get visual element in the parent.
        /// </summary>
        /// <typeparam name="T">
        ///     Data grid visual class.
        /// </typeparam>
        /// <param name="parent">
        ///     Parent data grid row.
        /// </param>
        /// <returns>
        ///     Target data grid visual element.
        /// </returns>
        private static T GetVisualChild<T>(Visual parent) where T : Visual
        {
            // Depth-first search: each child is checked and then its subtree, in child order, and
            // the first match found is returned. The result is null when nothing matches.
            T child;
            child = default(T);
            int numVisuals = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < numVisuals; i++)
            {
                Visual visual = (Visual)VisualTreeHelper.GetChild(parent, i);
                child = visual as T;
                if (child == null)
                {
                    // Recursion goes down into a child that is not of type T before the next
                    // sibling is tried.
                    child = GetVisualChild<T>(visual);
                }
                if (child != null)
                {
                    break;
                }
            }

            return child;
        }

        /// <summary>
        ///     Enable signal cells in the data grid.
        /// </summary>
        /// <param name="dataGrid"></param>
        /// <param name="signalColumnStartIndex"></param>
        /// <param name="prohibitedIndexInfo"></param>
        /// <param name="enabledCellStyle"></param>
        private static void EnableSignalCells(DataGrid dataGrid,
            int signalColumnStartIndex, GridIndexInfo prohibitedIndexInfo, Style enabledCellStyle)
        {
            // The guards match those of DisableAllSignalCells, so both passes work on the same set
            // of cells.
            if (dataGrid != null && prohibitedIndexInfo != null &&
                enabledCellStyle != null && signalColumnStartIndex < dataGrid.Columns.Count)
            {
                for (int rowIndex = 0; rowIndex < dataGrid.Items.Count; rowIndex++)
                {
                    // Rows are located by position, which ties the prohibited row indexes to the
                    // order of the grid's items.
                    DataGridRow dataGridRow = dataGrid.ItemContainerGenerator.ContainerFromIndex(rowIndex) as DataGridRow;
                    if (dataGridRow != null)
                    {
                        DataGridCellsPresenter presenter = GetVisualChild<DataGridCellsPresenter>(dataGridRow);
                        if (presenter != null)
                        {
                            for (int columnIndex = signalColumnStartIndex;
                                columnIndex < presenter.Items.Count; columnIndex++)
                            {
                                // Any position held in the prohibited info keeps the grayed style
                                // from the earlier pass, and all other cells get the enabled
                                // style.
                                if (!prohibitedIndexInfo.ContainsIndex(rowIndex, columnIndex))
                                {
                                    DataGridCell cell =
                                        presenter.ItemContainerGenerator.ContainerFromIndex(columnIndex) as DataGridCell;
                                    if (cell != null)
                                    {
                                        cell.Style = enabledCellStyle;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }
}
