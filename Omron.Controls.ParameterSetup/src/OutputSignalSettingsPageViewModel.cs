/*
 * Runs the output signal page. It builds one editable grid per control mode (position, speed,
 * torque) from the drive model's output signal count and cell styles, keeps the resulting mapping
 * collections in a dictionary keyed by mode, and copies them to and from the drive model's wizard
 * parameters. Initialize must run first, because every handler reads the view and drive model it
 * stores, and LoadDriveDependentInformation fills the dictionary the other methods look up. Cell
 * clicks and grid loads save or reload the affected mappings, restyle disabled cells and then
 * validate, which rewrites the three message strings. Restriction changes and uploads reapply the
 * restrictions and save all modes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Omron.Common.CXDrive.Resources;

namespace Omron.Controls.ParameterSetup
{
    /// <summary>
    /// View model for the output signal page: the output counterpart of
    /// InputSignalSettingsPageViewModel. It holds one function mapping collection per control mode,
    /// copies cell edits back into the drive model and shows the validation results.
    /// </summary>
    public class OutputSignalSettingsPageViewModel : ViewModelBase
    {
        /// <summary>
        /// Prefix of the per-signal cell template keys. LoadDriveDependentInformation appends the
        /// 1-based signal number, so output 2 uses this prefix followed by "2".
        /// </summary>
        private const string SignalCellDataTemplateXamlResourceKey = "SignalCellDataTemplate";
        /// <summary>
        /// Column index passed to the shared click and restriction helpers as the start of the
        /// signal columns.
        /// </summary>
        private const int SignalColumnStartIndex = 2;

        private OutputSignalSettingsPage view;
        /// <summary>
        /// Holds one mapping collection per control mode and is filled by
        /// LoadDriveDependentInformation. Every load, save, restyle and validate call looks it up
        /// by the mode of a SignalContext, so it must hold all three modes before those calls run.
        /// </summary>
        private Dictionary<ControlMode, ObservableCollection<IOFunctionMappingViewModel>> functionMappings;
        /// <summary>
        /// True when all modes share one allocation. It starts true only when the position grid
        /// matches both other grids, and the check box can tick it later.
        /// </summary>
        private bool isUseSameSettings;
        private string errorMessages;
        private string warningMessages;
        private string infoMessages;
        private IDriveModel driveModel;

        public string PageGroupName { get; private set; }
        public string PageTitle { get; private set; }
        public string OutputSignalTitle { get; private set; }
        public string OutputSignalParameter { get; private set; }
        public string OutputSignalDescription { get; private set; }
        public string PositionTabHeaderText { get; private set; }
        public string SpeedTabHeaderText { get; private set; }
        public string TorqueTabHeaderText { get; private set; }
        public string UseSameSettingsText { get; private set; }
        public string SettingTableLegendNC { get; private set; }
        public string SettingTableLegendNO { get; private set; }

        public bool IsUseSameSettings
        {
            get { return this.isUseSameSettings; }
            set
            {
                if (value != this.isUseSameSettings)
                {
                    this.isUseSameSettings = value;
                    this.OnPropertyChanged("IsUseSameSettings");
                }
            }
        }

        /// <summary>
        /// Caps the grids at 60% of the page's current height, for example 300 for a 500 pixel
        /// page; the int cast drops any fraction. The SizeChanged hook in Initialize raises the
        /// change, so bindings read it again.
        /// </summary>
        public int SignalSettingDataGridMaxHeight
        {
            get { return (int)(this.view.ActualHeight * 0.6); }
        }

        /// <summary>
        /// ValidateSettings rebuilds the error, warning and info texts together. Setting an
        /// unchanged string raises no change notification.
        /// </summary>
        public string ErrorMessages
        {
            get { return this.errorMessages; }
            set
            {
                if (value != this.errorMessages)
                {
                    this.errorMessages = value;
                    this.OnPropertyChanged("ErrorMessages");
                }
            }
        }

        public string WarningMessages
        {
            get { return this.warningMessages; }
            set
            {
                if (value != this.warningMessages)
                {
                    this.warningMessages = value;
                    this.OnPropertyChanged("WarningMessages");
                }
            }
        }

        public string InfoMessages
        {
            get { return this.infoMessages; }
            set
            {
                if (value != this.infoMessages)
                {
                    this.infoMessages = value;
                    this.OnPropertyChanged("InfoMessages");
                }
            }
        }

        /// <summary>
        /// Hooks the view and the drive model and builds the three signal grids.
        /// </summary>
        public void Initialize(G5ParameterSetupManager manager, OutputSignalSettingsPage view)
        {
            this.Manager = manager;
            this.view = view;
            // The getter reads ActualHeight, which raises no property change of its own, so every
            // resize re-raises the max height property here.
            this.view.SizeChanged += (s, e) => this.OnPropertyChanged("SignalSettingDataGridMaxHeight");
            // Each grid reloads and validates its own mode when it is loaded, so tabs shown later
            // pick up the drive model's current values.
            this.view.positionGrid.Loaded += this.OnGridLoaded;
            this.view.speedGrid.Loaded += this.OnGridLoaded;
            this.view.torqueGrid.Loaded += this.OnGridLoaded;
            // Only Checked is hooked. Ticking the box synchronizes the grids, while unticking it
            // leaves the current allocations as they are.
            this.view.useSameSettingsCheckBox.Checked += this.OnUseSameSettingsCheckBoxChecked;

            this.driveModel = this.Manager.DriveModel;
            // Restriction changes and uploads both restyle the grids and then save all modes back
            // to the drive model.
            this.driveModel.ParameterRestrictionChanged += (s, e) => this.ApplyRestrictions();
            this.driveModel.ParametersUploaded += (s, e) => this.ApplyRestrictions();
            // Gives the drive model a callback into this page's load, so it can refresh the grids
            // from its wizard parameters; the callback always returns true.
            this.driveModel.RegisterLoadingOutputSingnalAllocationMethod(this.LoadSignalSettingsFromWizardModels);

            this.PageGroupName = StringResources.ParameterSetup_Text_WizardPageGroup_ParameterSetup;
            this.ErrorMessages = string.Empty;
            this.WarningMessages = string.Empty;
            this.InfoMessages = string.Empty;
            // A single handler on the tab control gets routed mouse-up events from all three
            // grids. The helper reports the clicked mode through its out argument.
            this.view.outputSignalTab.AddHandler(Grid.MouseUpEvent, new RoutedEventHandler(this.OnOutputSignalCellMouseUp));
            // Runs last because it needs the stored drive model and the view wired above.
            this.LoadDriveDependentInformation();
        }

        /// <summary>
        /// Yields new contexts for the three output modes in the fixed order position, speed,
        /// torque. The load, save and restyle loops all walk them in this order.
        /// </summary>
        private static IEnumerable<SignalContext> AllContexts()
        {
            yield return new SignalContext(IOType.Out, ControlMode.Position);
            yield return new SignalContext(IOType.Out, ControlMode.Speed);
            yield return new SignalContext(IOType.Out, ControlMode.Torque);
        }

        private void LoadDriveDependentInformation()
        {
            this.PageTitle = this.driveModel.Text_OutputPageTitle;
            this.OutputSignalTitle = this.driveModel.Text_OutputSignalTitle;
            this.OutputSignalParameter = this.driveModel.Text_OutputSignalParameter;
            this.OutputSignalDescription = this.driveModel.Text_OutputSignalDescription;
            this.PositionTabHeaderText = this.driveModel.Text_SignalSettingPositionTabHeaderText;
            this.SpeedTabHeaderText = this.driveModel.Text_SignalSettingSpeedTabHeaderText;
            this.TorqueTabHeaderText = this.driveModel.Text_SignalSettingTorqueTabHeaderText;
            this.UseSameSettingsText = this.driveModel.Text_SignalSettingUseSameSettingsText;
            this.SettingTableLegendNC = this.driveModel.Text_SignalSettingTableLegendNC;
            this.SettingTableLegendNO = this.driveModel.Text_SignalSettingTableLegendNO;

            // A disabled tab still gets its grid and mappings below; only the tab itself is
            // blocked.
            this.view.speedTabItem.IsEnabled = this.driveModel.CanSetSpeedSignal;
            this.view.torqueTabItem.IsEnabled = this.driveModel.CanSetTorqueSignal;
            // Hiding the torque tab keeps its grid and mapping, so torque settings are still
            // loaded, saved and compared.
            if (this.driveModel.IsHideTorqueSignal)
            {
                this.view.torqueTabItem.Visibility = Visibility.Collapsed;
            }

            // These two styles mark cells at the first build. ApplyRestrictions later uses a
            // grayed-out variant for the disabled cells.
            var unabledCellStyle = this.view.FindResource("DataGridUnabledCellStyle") as Style;
            var enabledCellStyle = this.view.FindResource("DataGridEnabledCellStyle") as Style;
            var templates = new List<DataTemplate>();
            // Loads one template per output signal, numbered from 1. FindResource throws if a
            // numbered key is missing, so the view must define one for each of the OutSignalCount
            // signals.
            for (int i = 1; i <= this.driveModel.OutSignalCount; i++)
            {
                templates.Add((DataTemplate)this.view.FindResource(SignalCellDataTemplateXamlResourceKey + i.ToString(CultureInfo.InvariantCulture)));
            }

            var grids = new Dictionary<ControlMode, DataGrid>
            {
                { ControlMode.Position, this.view.positionGrid },
                { ControlMode.Speed, this.view.speedGrid },
                { ControlMode.Torque, this.view.torqueGrid },
            };

            // Built fresh here, so a new collection is created for each mode's grid.
            this.functionMappings = new Dictionary<ControlMode, ObservableCollection<IOFunctionMappingViewModel>>();
            foreach (var signalContext in AllContexts())
            {
                ObservableCollection<IOFunctionMappingViewModel> mappings;
                // The helper sets up the grid for this context and returns, through out, the
                // collection that the page then keeps.
                ViewModelUtility.InitializeSignalFunctionMapDataGrid(
                    grids[signalContext.ControlMode],
                    this.driveModel.Text_SignalSettingSignalNameHeaderText,
                    this.driveModel.Text_SignalSettingSymbolHeaderText,
                    this.driveModel.Text_OutputSignalHeaderBaseText,
                    this.driveModel,
                    signalContext,
                    unabledCellStyle,
                    enabledCellStyle,
                    templates.AsReadOnly(),
                    out mappings);
                this.functionMappings.Add(signalContext.ControlMode, mappings);
            }

            // Passing true marks the first fill; grid loads pass false.
            this.LoadSignalSettingsFromWizardModels(true);
            // Position is the reference. The box starts ticked only when speed and torque each
            // match it, so if only two of the three modes agree it starts unticked.
            this.IsUseSameSettings =
                ViewModelUtility.CompareSignalLogicAllocations(this.functionMappings[ControlMode.Position], this.functionMappings[ControlMode.Speed]) &&
                ViewModelUtility.CompareSignalLogicAllocations(this.functionMappings[ControlMode.Position], this.functionMappings[ControlMode.Torque]);
            this.EmphasizeDisabledCells();
        }

        private bool LoadSignalSettingsFromWizardModels(bool isFirstUpdate)
        {
            foreach (var signalContext in AllContexts())
            {
                ViewModelUtility.LoadSignalSettingsFromWizardModels(this.driveModel, signalContext, this.functionMappings, isFirstUpdate);
            }

            return true;
        }

        /// <summary>
        /// Writes all three modes back. It is used wherever a change may touch more than one mode.
        /// </summary>
        private void SaveSignalSettingsToWizardModels()
        {
            foreach (var signalContext in AllContexts())
            {
                ViewModelUtility.SaveSignalSettingsToWizardModels(this.driveModel, signalContext, this.functionMappings);
            }
        }

        private void EmphasizeDisabledCells()
        {
            foreach (var signalContext in AllContexts())
            {
                ViewModelUtility.EmphasizeDisabledCell(this.driveModel, signalContext, this.functionMappings);
            }
        }

        private void OnOutputSignalCellMouseUp(object sender, RoutedEventArgs e)
        {
            SignalContext signalContext;
            // When the helper returns no mode through signalContext, nothing is saved, restyled or
            // validated.
            ViewModelUtility.OnSignalCellMouseUp(sender, e, SignalColumnStartIndex, this.IsUseSameSettings, out signalContext);
            if (signalContext != null)
            {
                // With shared settings, all modes are saved; otherwise only the clicked mode is
                // written.
                if (this.IsUseSameSettings)
                {
                    this.SaveSignalSettingsToWizardModels();
                }
                else
                {
                    ViewModelUtility.SaveSignalSettingsToWizardModels(this.driveModel, signalContext, this.functionMappings);
                }

                this.EmphasizeDisabledCells();
                // Only the clicked mode is validated, so the messages describe that mode alone.
                this.ValidateSettings(signalContext);
            }
        }

        private void OnGridLoaded(object sender, RoutedEventArgs e)
        {
            // Restrictions are applied and all modes saved before this grid reloads, so the reload
            // reads values that already respect them.
            this.ApplyRestrictions();
            var dataGrid = sender as DataGrid;
            // The grid's Tag carries its SignalContext. A sender without one stops after the
            // restriction step.
            var signalContext = dataGrid != null ? dataGrid.Tag as SignalContext : null;
            if (signalContext != null)
            {
                ViewModelUtility.LoadSignalSettingsFromWizardModels(this.driveModel, signalContext, this.functionMappings, false);
                ViewModelUtility.EmphasizeDisabledCell(this.driveModel, signalContext, this.functionMappings);
                this.ValidateSettings(signalContext);
            }
        }

        private void ApplyRestrictions()
        {
            // Uses the grayed-out disabled style instead of the plain one from the first build.
            var unabledCellStyle = this.view.FindResource("DataGridUnabledAndGrayedOutCellStyle") as Style;
            var enabledCellStyle = this.view.FindResource("DataGridEnabledCellStyle") as Style;
            ViewModelUtility.ApplyRestrictions(this.driveModel, this.view.outputSignalTab, SignalColumnStartIndex, unabledCellStyle, enabledCellStyle, this.functionMappings);
            this.SaveSignalSettingsToWizardModels();
        }

        private void OnUseSameSettingsCheckBoxChecked(object sender, RoutedEventArgs e)
        {
            // Synchronizes the allocations across the tab's grids, then saves all modes so the
            // drive model matches them.
            ViewModelUtility.SynchronizeFunctionAllocations(this.view.outputSignalTab);
            this.SaveSignalSettingsToWizardModels();
        }

        private void ValidateSettings(SignalContext signalContext)
        {
            var errors = new StringBuilder();
            var warnings = new StringBuilder();
            var infos = new StringBuilder();
            ReadOnlyCollection<ErrorInfo> errorInfos;
            // Messages are appended only when the drive model returns true. On false, all three
            // strings become empty.
            if (this.driveModel.ValidateLogicAllocation(signalContext, this.functionMappings, out errorInfos))
            {
                string error, warning, info;
                ViewModelUtility.OrganizeErrorMessages(errorInfos, out error, out warning, out info);
                errors.Append(error);
                warnings.Append(warning);
                infos.Append(info);
            }

            // Each run replaces the earlier messages, even with empty text when nothing was
            // reported.
            this.ErrorMessages = errors.ToString();
            this.WarningMessages = warnings.ToString();
            this.InfoMessages = infos.ToString();
        }
    }
}
