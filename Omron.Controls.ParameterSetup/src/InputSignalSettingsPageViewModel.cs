/*
 * Drives the input-signal allocation page of the parameter setup wizard. It builds one signal grid
 * for each of the position, speed and torque control modes, keeps those grids' rows in step with
 * the drive model's wizard parameters, and shows validation messages. Initialize must run first:
 * it wires view and drive-model events, registers a reload callback with the drive model, and
 * fills the grids through ViewModelUtility. After that, cell clicks, the same-settings check box,
 * restriction changes and parameter uploads each save grid rows back to the drive model. Cell
 * clicks and grid loads then re-mark disabled cells and revalidate the affected mode.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Omron.Common.CXDrive.Resources;

namespace Omron.Controls.ParameterSetup
{
    /// <summary>
    /// Manager and OnPropertyChanged come from ViewModelBase; Manager must be set by Initialize
    /// before any drive-model text or grid is loaded.
    /// </summary>
    public class InputSignalSettingsPageViewModel : ViewModelBase
    {
        /// <summary>
        /// Prefix of the per-signal cell templates looked up in the view's resources; a number from
        /// 1 to InSignalCount is appended, giving keys such as SignalCellDataTemplate1.
        /// </summary>
        private const string SignalCellDataTemplateXamlResourceKey = "SignalCellDataTemplate";
        /// <summary>
        /// Passed to the utility's mouse-up and restriction handling as the index of the first
        /// signal column in each grid.
        /// </summary>
        private const int SignalColumnStartIndex = 2;

        /// <summary>
        /// The page view whose grids, tabs, check box and resources this class reads and whose
        /// events it handles; set in Initialize.
        /// </summary>
        private InputSignalSettingsPage view;
        /// <summary>
        /// Keyed by control mode and holding the same three collections as the fields below. It is
        /// built only when the cell styles and all signal templates are found, and utility calls
        /// receive it whole so they can reach every mode.
        /// </summary>
        private Dictionary<ControlMode, ObservableCollection<IOFunctionMappingViewModel>> functionMappings;
        private ObservableCollection<IOFunctionMappingViewModel> positionFunctionMappings;
        private ObservableCollection<IOFunctionMappingViewModel> speedFunctionMappings;
        private ObservableCollection<IOFunctionMappingViewModel> torqueFunctionMappings;

        /// <summary>
        /// Backing field of the check box binding; it is recomputed from the grids during loading
        /// and decides whether a cell edit is also saved for the other two modes.
        /// </summary>
        private bool isUseSameSettings;
        private string signalNameHeaderText;
        private string symbolHeaderText;
        private string inputSignalHeaderBaseText;
        /// <summary>
        /// Texts bound to the page's message areas, rebuilt by ValidateSettings.
        /// </summary>
        private string errorMessages;
        private string warningMessages;
        private string infoMessages;
        /// <summary>
        /// Taken from Manager in Initialize and used for every text, restriction, loading, saving
        /// and validation call.
        /// </summary>
        private IDriveModel driveModel;

        /// <summary>
        /// Lock object for the mouse-up handler, so one cell edit is saved, marked and validated
        /// before the next one starts.
        /// </summary>
        private Object thislock = new Object();

        #region プロパティ

        /// <summary>
        /// Page GroupName
        /// </summary>
        public string PageGroupName { get; private set; }

        /// <summary>
        /// Page Title
        /// </summary>
        public string PageTitle { get; private set; }

        /// <summary>
        /// Input Signal Title
        /// </summary>
        public string InputSignalTitle { get; private set; }

        /// <summary>
        /// Input Signal Parameter
        /// </summary>
        public string InputSignalParameter { get; private set; }

        /// <summary>
        /// Input Signal Description
        /// </summary>
        public string InputSignalDescription { get; private set; }

        /// <summary>
        /// Position Tab Header Text
        /// </summary>
        public string PositionTabHeaderText { get; private set; }

        /// <summary>
        /// Speed Tab Header Text
        /// </summary>
        public string SpeedTabHeaderText { get; private set; }

        /// <summary>
        /// Torque Tab Header Text
        /// </summary>
        public string TorqueTabHeaderText { get; private set; }

        /// <summary>
        /// Using same settings checkbox text
        /// </summary>
        public string UseSameSettingsText { get; private set; }

        /// <summary>
        /// Is input signal settings using same settings between all control mode
        /// </summary>
        public bool IsUseSameSettings
        {
            get
            {
                return this.isUseSameSettings;
            }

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
        /// Text NC
        /// </summary>
        public string SettingTableLegendNC { get; private set; }

        /// <summary>
        /// Text NO
        /// </summary>
        public string SettingTableLegendNO { get; private set; }

        /// <summary>
        /// DataGrid for signal setting of max height
        /// </summary>
        public int SignalSettingDataGridMaxHeight
        {
            get
            {
                // Sixty percent of the view's current height, truncated: a view 533 units high
                // gives 319 (533 × 0.6 = 319.8). OnViewSizeChanged raises the change notification
                // because this value has no setter.
                return (int)(this.view.ActualHeight * 0.6);
            }
        }

        /// <summary>
        /// Error Messages
        /// </summary>
        public string ErrorMessages
        {
            get
            {
                return this.errorMessages;
            }

            set
            {
                // The change notification is raised only when the text differs, so assigning the
                // same message again does not refresh bindings.
                if (value != this.errorMessages)
                {
                    this.errorMessages = value;

                    this.OnPropertyChanged("ErrorMessages");
                }
            }
        }

        /// <summary>
        /// Warning Messages
        /// </summary>
        public string WarningMessages
        {
            get
            {
                return this.warningMessages;
            }

            set
            {
                if (value != this.warningMessages)
                {
                    this.warningMessages = value;

                    this.OnPropertyChanged("WarningMessages");
                }
            }
        }

        /// <summary>
        /// Info Messages
        /// </summary>
        public string InfoMessages
        {
            get
            {
                return this.infoMessages;
            }

            set
            {
                if (value != this.infoMessages)
                {
                    this.infoMessages = value;

                    this.OnPropertyChanged("InfoMessages");
                }
            }
        }

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public InputSignalSettingsPageViewModel()
        {
        }

        #region メソッド

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="manager"></param>
        /// <param name="view"></param>
        public void Initialize(G5ParameterSetupManager manager, InputSignalSettingsPage view)
        {
            // Manager and view must be set first, because the event wiring and drive model lookup
            // below read them.
            this.Manager = manager;
            this.view = view;

            // イベント登録
            this.view.Loaded += OnViewLoaded;
            this.view.SizeChanged += OnViewSizeChanged;
            // All three grids share one Loaded handler, which tells them apart through each grid's
            // Tag.
            this.view.positionGrid.Loaded += OnGridLoaded;
            this.view.speedGrid.Loaded += OnGridLoaded;
            this.view.torqueGrid.Loaded += OnGridLoaded;
            // Only Checked is handled; unchecking stops mirroring for future edits but leaves the
            // saved allocations as they are.
            this.view.useSameSettingsCheckBox.Checked += OnUseSameSettingsCheckBoxChecked;
            this.view.useSameSettingsCheckBox.KeyDown += OnUseSameSettingsCheckBoxKeyDown;

            this.driveModel = this.Manager.DriveModel;
            // Restriction changes and finished uploads both re-apply cell restrictions and write
            // every mode back to the drive model.
            this.driveModel.ParameterRestrictionChanged += OnParameterRestrictionChanged;
            this.driveModel.ParametersUploaded += OnParametersUploaded;
            // Lets the drive model later ask this page to reload all three grids from its wizard
            // parameters.
            this.driveModel.RegisterLoadingInputSingnalAllocationMethod(LoadSignalSettingsFromWizardModels);

            // Controls are initialized before drive-dependent loading; that loading needs
            // driveModel, which was set just above.
            this.InitializeControls();
            LoadDriveDependentInformation();
        }

        /// <summary>
        /// Returns the input contexts of the two modes other than the given one; for example, Speed
        /// yields Position and Torque. The result is always IOType.In, whatever the original's
        /// IOType.
        /// </summary>
        private static ReadOnlyCollection<SignalContext> CreateOtherSignalConexts(SignalContext original)
        {
            var list = new List<SignalContext>();

            if (original.ControlMode != ControlMode.Position)
            {
                list.Add(new SignalContext(IOType.In, ControlMode.Position));
            }

            if (original.ControlMode != ControlMode.Speed)
            {
                list.Add(new SignalContext(IOType.In, ControlMode.Speed));
            }

            if (original.ControlMode != ControlMode.Torque)
            {
                list.Add(new SignalContext(IOType.In, ControlMode.Torque));
            }

            return list.AsReadOnly();
        }

        /// <summary>
        /// 画面の初期状態セット
        /// </summary>
        private void InitializeControls()
        {
            this.PageGroupName = StringResources.ParameterSetup_Text_WizardPageGroup_ParameterSetup;

            // Messages start empty, so nothing is shown until the first validation.
            this.ErrorMessages = string.Empty;
            this.WarningMessages = string.Empty;
            this.InfoMessages = string.Empty;

            // Input signal tabにMouse Up Eventを追加
            this.view.inputSignalTab.AddHandler(Grid.MouseUpEvent, new RoutedEventHandler(OnInputSignalCellMouseUp));
        }

        /// <summary>
        /// Loads drive model dependent information.
        /// </summary>
        private void LoadDriveDependentInformation()
        {
            this.PageTitle = this.driveModel.Text_InputPageTitle;
            this.InputSignalTitle = this.driveModel.Text_InputSignalTitle;
            this.InputSignalParameter = this.driveModel.Text_InputSignalParameter;
            this.InputSignalDescription = this.driveModel.Text_InputSignalDescription;
            this.PositionTabHeaderText = this.driveModel.Text_SignalSettingPositionTabHeaderText;
            this.SpeedTabHeaderText = this.driveModel.Text_SignalSettingSpeedTabHeaderText;
            this.TorqueTabHeaderText = this.driveModel.Text_SignalSettingTorqueTabHeaderText;
            this.UseSameSettingsText = this.driveModel.Text_SignalSettingUseSameSettingsText;
            this.SettingTableLegendNC = this.driveModel.Text_SignalSettingTableLegendNC;
            this.SettingTableLegendNO = this.driveModel.Text_SignalSettingTableLegendNO;
            this.signalNameHeaderText = this.driveModel.Text_SignalSettingSignalNameHeaderText;
            this.symbolHeaderText = this.driveModel.Text_SignalSettingSymbolHeaderText;
            this.inputSignalHeaderBaseText = this.driveModel.Text_InputSignalHeaderBaseText;

            // Tabs for modes the drive cannot set stay visible but disabled, while a hidden torque
            // signal collapses the torque tab entirely.
            if (!this.driveModel.CanSetSpeedSignal)
            {
                this.view.speedTabItem.IsEnabled = false;
            }

            if (!this.driveModel.CanSetTorqueSignal)
            {
                this.view.torqueTabItem.IsEnabled = false;
            }

            if (this.driveModel.IsHideTorqueSignal)
            {
                this.view.torqueTabItem.Visibility = Visibility.Collapsed;
            }

            // データグリッドのスタイル取得
            var unabledCellStyle = view.FindResource("DataGridUnabledCellStyle") as Style;
            var enabledCellStyle = view.FindResource("DataGridEnabledCellStyle") as Style;

            // コンボボックスのデータテンプレート取得
            ReadOnlyCollection<DataTemplate> signalCellTemplates;

            // All grid setup depends on both cell styles and every signal template being found. If
            // any is missing, the grids are left unbuilt and the mode dictionary is not created.
            if (unabledCellStyle != null && enabledCellStyle != null && TryGetSignalCellDataTemplates(out signalCellTemplates))
            {
                // Each call builds one mode's grid and returns its row collection through the out
                // field, which the dictionary below then references.
                ViewModelUtility.InitializeSignalFunctionMapDataGrid(
                    this.view.positionGrid,
                    this.signalNameHeaderText,
                    this.symbolHeaderText,
                    this.inputSignalHeaderBaseText,
                    this.driveModel,
                    new SignalContext(IOType.In, ControlMode.Position),
                    unabledCellStyle,
                    enabledCellStyle,
                    signalCellTemplates,
                    out this.positionFunctionMappings);

                ViewModelUtility.InitializeSignalFunctionMapDataGrid(
                    this.view.speedGrid,
                    this.signalNameHeaderText,
                    this.symbolHeaderText,
                    this.inputSignalHeaderBaseText,
                    this.driveModel,
                    new SignalContext(IOType.In, ControlMode.Speed),
                    unabledCellStyle,
                    enabledCellStyle,
                    signalCellTemplates,
                    out this.speedFunctionMappings);

                ViewModelUtility.InitializeSignalFunctionMapDataGrid(
                    this.view.torqueGrid,
                    this.signalNameHeaderText,
                    this.symbolHeaderText,
                    this.inputSignalHeaderBaseText,
                    this.driveModel,
                    new SignalContext(IOType.In, ControlMode.Torque),
                    unabledCellStyle,
                    enabledCellStyle,
                    signalCellTemplates,
                    out this.torqueFunctionMappings);

                // Built only after all three collections exist, because the loading, comparison
                // and emphasis calls that follow look up every mode in it.
                functionMappings = new Dictionary<ControlMode, ObservableCollection<IOFunctionMappingViewModel>>();
                functionMappings.Add(ControlMode.Position, this.positionFunctionMappings);
                functionMappings.Add(ControlMode.Speed, this.speedFunctionMappings);
                functionMappings.Add(ControlMode.Torque, this.torqueFunctionMappings);

                // アプリケーションの設定をコントロールに適用させる
                ViewModelUtility.LoadSignalSettingsFromWizardModels(
                    driveModel,
                    new SignalContext(IOType.In, ControlMode.Position),
                    functionMappings,
                    true);

                // アプリケーションの設定をコントロールに適用させる
                ViewModelUtility.LoadSignalSettingsFromWizardModels(
                    driveModel,
                    new SignalContext(IOType.In, ControlMode.Speed),
                    functionMappings,
                    true);

                // アプリケーションの設定をコントロールに適用させる
                ViewModelUtility.LoadSignalSettingsFromWizardModels(
                    driveModel,
                    new SignalContext(IOType.In, ControlMode.Torque),
                    functionMappings,
                    true);

                // The check box starts checked only when position matches speed and position also
                // matches torque; equal position and speed with a different torque allocation
                // gives false.
                this.IsUseSameSettings =
                    ViewModelUtility.CompareSignalLogicAllocations(positionFunctionMappings, speedFunctionMappings) &&
                    ViewModelUtility.CompareSignalLogicAllocations(positionFunctionMappings, torqueFunctionMappings);

                // Disabled cells are marked for all modes after loading, so the first display
                // reflects the loaded allocations.
                ViewModelUtility.EmphasizeDisabledCell(driveModel, new SignalContext(IOType.In, ControlMode.Position), functionMappings);
                ViewModelUtility.EmphasizeDisabledCell(driveModel, new SignalContext(IOType.In, ControlMode.Speed), functionMappings);
                ViewModelUtility.EmphasizeDisabledCell(driveModel, new SignalContext(IOType.In, ControlMode.Torque), functionMappings);
            }
        }

        private bool TryGetSignalCellDataTemplates(out ReadOnlyCollection<DataTemplate> signalCellDataTemplates)
        {
            var isSucceeded = true;
            var dataTemplates = new List<DataTemplate>();

            // Looks up one template per input signal, numbered from 1; with InSignalCount 3, the
            // keys end in 1, 2 and 3. The first missing key stops the loop.
            for (int i = 1; i <= this.driveModel.InSignalCount; i++)
            {
                var template = view.FindResource(SignalCellDataTemplateXamlResourceKey + i.ToString(CultureInfo.InvariantCulture)) as DataTemplate;

                if (template != null)
                {
                    dataTemplates.Add(template);
                }
                else
                {
                    isSucceeded = false;
                    break;
                }
            }

            // On failure the caller gets an empty list instead of the partial one; with
            // InSignalCount 0, the loop never runs and success is returned with an empty list.
            signalCellDataTemplates = isSucceeded ? dataTemplates.AsReadOnly() : new List<DataTemplate>().AsReadOnly();

            return isSucceeded;
        }

        /// <summary>
        /// 入力信号セルでマウスを離した時のイベントハンドラ
        /// </summary>
        private void OnInputSignalCellMouseUp(object sender, RoutedEventArgs e)
        {
            lock (this.thislock)
            {
                SignalContext signalContext;
                // The utility reports through signalContext which mode's grid was changed; when it
                // yields no context, nothing is saved, marked or validated.
                ViewModelUtility.OnSignalCellMouseUp(sender, e, SignalColumnStartIndex, this.IsUseSameSettings, out signalContext);

                if (signalContext != null)
                {
                    // The edited mode is always saved first; with same settings on, the other two
                    // modes are saved as well.
                    ViewModelUtility.SaveSignalSettingsToWizardModels(driveModel, signalContext, functionMappings);
                    if (this.IsUseSameSettings)
                    {
                        foreach (var otherContext in CreateOtherSignalConexts(signalContext))
                        {
                            ViewModelUtility.SaveSignalSettingsToWizardModels(driveModel, otherContext, functionMappings);
                        }
                    }
                    else if (driveModel.IsHideTorqueSignal && signalContext.ControlMode == ControlMode.Position)
                    {
                        // When the torque signal is hidden, an edit in the position grid also
                        // saves the torque mode's rows, even though the torque tab is not shown.
                        foreach (var otherContext in CreateOtherSignalConexts(signalContext))
                        {
                            if (otherContext.ControlMode == ControlMode.Torque)
                            {
                                ViewModelUtility.SaveSignalSettingsToWizardModels(driveModel, otherContext, functionMappings);
                            }
                        }
                    }

                    // All three modes are re-marked because the branches above may have saved more
                    // than one mode; only the edited mode is validated.
                    ViewModelUtility.EmphasizeDisabledCell(driveModel, new SignalContext(IOType.In, ControlMode.Position), functionMappings);
                    ViewModelUtility.EmphasizeDisabledCell(driveModel, new SignalContext(IOType.In, ControlMode.Speed), functionMappings);
                    ViewModelUtility.EmphasizeDisabledCell(driveModel, new SignalContext(IOType.In, ControlMode.Torque), functionMappings);
                    this.ValidateSettings(signalContext);
                }
            }
        }

        /// <summary>
        /// データグリッドLoadedイベント
        /// </summary>
        private void OnGridLoaded(object sender, RoutedEventArgs e)
        {
            // Runs once for each grid that loads, so restrictions are re-applied and all modes
            // saved before this grid is reloaded.
            this.ApplyRestrictions();

            // データグリッドのタグ(Control Mode)をキーにViewModelにコントローラから読み込んだ制御設定を適用
            DataGrid dataGrid = sender as DataGrid;
            if (sender != null)
            {
                // The grid's Tag carries its SignalContext; a grid without one skips reloading and
                // validation.
                SignalContext signalContext = dataGrid.Tag as SignalContext;
                if (signalContext != null)
                {
                    // Passes false as isFirstUpdate, unlike the initial load in
                    // LoadDriveDependentInformation, which passes true.
                    ViewModelUtility.LoadSignalSettingsFromWizardModels(driveModel, signalContext, functionMappings, false);
                    ViewModelUtility.EmphasizeDisabledCell(driveModel, signalContext, functionMappings);
                    ValidateSettings(signalContext);
                }
            }

            // Focus returns to the check box after each grid load, as it does when the view loads.
            view.useSameSettingsCheckBox.Focus();
        }

        /// <summary>
        /// Parameter Restriction Changed
        /// </summary>
        private void OnParameterRestrictionChanged(object sender, ParameterRestrictionsChangedEventArgs e)
        {
            this.ApplyRestrictions();
        }

        /// <summary>
        /// Apply Restrictions
        /// </summary>
        private void ApplyRestrictions()
        {
            // データグリッドのスタイル取得
            var unabledCellStyle = view.FindResource("DataGridUnabledAndGrayedOutCellStyle") as Style;
            var enabledCellStyle = view.FindResource("DataGridEnabledCellStyle") as Style;

            // Uses the grayed-out disabled style, unlike the initial grid setup, which uses
            // DataGridUnabledCellStyle. Nothing is applied or saved unless both styles are found.
            if (unabledCellStyle != null && enabledCellStyle != null)
            {
                // 制限を逐次チェックしてデータグリッドのスタイルを調整
                ViewModelUtility.ApplyRestrictions(
                    driveModel,
                    view.inputSignalTab,
                    SignalColumnStartIndex,
                    unabledCellStyle,
                    enabledCellStyle,
                    functionMappings);

                // After restrictions adjust the grids, every mode is written back, so the drive
                // model's wizard parameters match the current grid rows.
                ViewModelUtility.SaveSignalSettingsToWizardModels(driveModel, new SignalContext(IOType.In, ControlMode.Position), functionMappings);
                ViewModelUtility.SaveSignalSettingsToWizardModels(driveModel, new SignalContext(IOType.In, ControlMode.Speed), functionMappings);
                ViewModelUtility.SaveSignalSettingsToWizardModels(driveModel, new SignalContext(IOType.In, ControlMode.Torque), functionMappings);
            }
        }

        /// <summary>
        /// Parameters Uploaded
        /// </summary>
        private void OnParametersUploaded(object sender, EventArgs e)
        {
            this.ApplyRestrictions();
        }

        /// <summary>
        /// コントローラから読み込んだ制御設定を適用
        /// </summary>
        private bool LoadSignalSettingsFromWizardModels(bool isFirstUpdate)
        {
            // Called by the drive model through the registered callback; it reloads every mode
            // using the caller's isFirstUpdate and always reports success.
            ViewModelUtility.LoadSignalSettingsFromWizardModels(driveModel, new SignalContext(IOType.In, ControlMode.Position), functionMappings, isFirstUpdate);

            // アプリケーションの設定をコントロールに適用させる
            ViewModelUtility.LoadSignalSettingsFromWizardModels(driveModel, new SignalContext(IOType.In, ControlMode.Speed), functionMappings, isFirstUpdate);

            // アプリケーションの設定をコントロールに適用させる
            ViewModelUtility.LoadSignalSettingsFromWizardModels(driveModel, new SignalContext(IOType.In, ControlMode.Torque), functionMappings, isFirstUpdate);

            return true;
        }

        /// <summary>
        /// チェックボックスチェック時のイベントハンドラ
        /// </summary>
        private void OnUseSameSettingsCheckBoxChecked(object sender, RoutedEventArgs e)
        {
            // The grids are synchronized first, so the three saves below write the synchronized
            // rows for each mode.
            ViewModelUtility.SynchronizeFunctionAllocations(this.view.inputSignalTab);
            ViewModelUtility.SaveSignalSettingsToWizardModels(driveModel, new SignalContext(IOType.In, ControlMode.Position), functionMappings);
            ViewModelUtility.SaveSignalSettingsToWizardModels(driveModel, new SignalContext(IOType.In, ControlMode.Speed), functionMappings);
            ViewModelUtility.SaveSignalSettingsToWizardModels(driveModel, new SignalContext(IOType.In, ControlMode.Torque), functionMappings);
        }

        /// <summary>
        /// Input signal settings validation check
        /// </summary>
        /// <param name="signalContext"></param>
        private void ValidateSettings(SignalContext signalContext)
        {
            if (signalContext != null)
            {
                var errorMessages = new StringBuilder();
                var warningMessages = new StringBuilder();
                var infoMessages = new StringBuilder();

                ReadOnlyCollection<ErrorInfo> errors;
                // Messages are filled only when ValidateLogicAllocation returns true; otherwise
                // all three builders stay empty and the displayed messages are cleared.
                if (this.driveModel.ValidateLogicAllocation(signalContext, functionMappings, out errors))
                {
                    string errorMessage;
                    string warningMessage;
                    string infoMessage;
                    ViewModelUtility.OrganizeErrorMessages(errors, out errorMessage, out warningMessage, out infoMessage);

                    errorMessages.Append(errorMessage);
                    warningMessages.Append(warningMessage);
                    infoMessages.Append(infoMessage);
                }

                // Assigned even when empty, so messages from an earlier validation are always
                // replaced.
                this.ErrorMessages = errorMessages.ToString();
                this.WarningMessages = warningMessages.ToString();
                this.InfoMessages = infoMessages.ToString();
            }
        }

        /// <summary>
        /// 画面のサイズ変更時のイベントハンドラ
        /// </summary>
        private void OnViewSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // The maximum height is computed on read, so a size change only needs to notify the
            // binding.
            OnPropertyChanged("SignalSettingDataGridMaxHeight");
        }

        /// <summary>
        /// チェックボックスでReturnキー押下時のイベントハンドラ
        /// </summary>
        private void OnUseSameSettingsCheckBoxKeyDown(object sender, KeyEventArgs e)
        {
            // Enterでもチェックを切り替えられるようにする
            if (e.Key == Key.Return)
            {
                // Return toggles the check box; setting it to true raises Checked, so
                // synchronizing and saving run just as they do for a mouse click.
                if (this.view.useSameSettingsCheckBox.IsChecked.Value == true)
                {
                    this.view.useSameSettingsCheckBox.IsChecked = false;
                }
                else
                {
                    this.view.useSameSettingsCheckBox.IsChecked = true;
                }
            }
        }

        /// <summary>
        /// ビューLoadedイベント
        /// </summary>
        private void OnViewLoaded(object sender, RoutedEventArgs e)
        {
            // Gives the check box keyboard focus when the page appears, so Return can toggle it at
            // once.
            this.view.useSameSettingsCheckBox.Focus();
        }

        #endregion
    }
}
