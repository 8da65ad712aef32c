/*
 * Drives a WPF wizard step that starts and force-stops an online tuning run on the connected
 * drive, shows the related parameters in an embedded parameter editor, and picks the next wizard
 * page. The constructor subscribes to the device's PropertyChanged and the online manager's
 * Finished events, and Dispose removes both subscriptions; both handlers do their UI work through
 * the control's Dispatcher. Starting a run disables the start button and wizard navigation, and
 * the Finished handler turns them back on according to the finish reason. ParseDeviceStatus
 * enables the buttons only while the device is online and idle, and forces a stop otherwise.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Omron.Controls.MotorSetup.Controls;
using Omron.Drives.WizardEngine;

using Omron.Common.DataModel;
using Omron.Common.Resources;
using Omron.Controls.PE4NET;

namespace Omron.Controls.MotorSetup.Pages
{
    /// <summary>
    /// Interaction logic for OnlineTuningControl.xaml
    /// </summary>
    public partial class OnlineTunningControl : UserControl, IWizardStep, INotifyPropertyChangedEx, INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Guards the one-time radio button setup and page activation in the Loaded handler, which
        /// can run again each time the page is shown.
        /// </summary>
        private bool isLoaded = false;

        #region Constructors

        private LinearMotorSetupWizardModel model;
        private OnlineTuningProgress onlineProgress;
        private IWizardEngine engine;
        private IWizardPage page;
        private ICollection<ICAParameter> parameters;
        private ParameterEditorUtilities paramEditorUtils;
        private PEControl parameterEditor;

        /// <summary>
        /// Order matters: named controls exist only after InitializeComponent. ParseDeviceStatus
        /// runs before onlineProgress is created, so its null check lets it set the initial button
        /// states. LoadParameterEditor must run before the first Loaded event, because
        /// LoadParameters uses the editor and utilities it creates.
        /// </summary>
        public OnlineTunningControl(LinearMotorSetupWizardModel model)
        {
            if (model == null)
            {
                throw new ArgumentNullException("model cannot be null");
            }
            InitializeComponent();
            this.Model = model;

            // Device may be null; then no status updates arrive, and ParseDeviceStatus treats the
            // device as not ready, so both buttons stay disabled.
            if (this.Model.Device != null)
            {
                this.Model.Device.PropertyChanged += this.DevicePropertyChanged;
            }

            this.Loaded += this.OnlineTunningControlLoaded;
            LoadStrings();
            ParseDeviceStatus();
            onlineProgress = new OnlineTuningProgress(pgOnlineMotorSetup, lbStatus, Dispatcher);

            if (Model.OnlineMotorManager != null)
            {
                Model.OnlineMotorManager.Finished += this.OnlineMotorManagerFinished;
            }
            LoadParameterEditor();
        }

        #endregion

        #region IPropertyChanged members

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region IWizardStep members

        /// <summary>
        /// Gets the model.
        /// </summary>
        /// <value>The model.</value>
        public LinearMotorSetupWizardModel Model
        {
            get { return model; }
            private set { model = value; }
        }

        /// <summary>
        /// Gets or sets the engine.
        /// </summary>
        /// <value>The engine.</value>
        public IWizardEngine Engine
        {
            get { return engine; }
            set { engine = value; }
        }

        /// <summary>
        /// Gets or sets the page.
        /// </summary>
        /// <value>The page.</value>

        public IWizardPage Page
        {
            get { return page; }
            set { page = value; }
        }

        #endregion

        #region INotifyPropertyChangedEx Members

        /// <summary>
        /// When false, NotifyOfPropertyChange raises nothing.
        /// </summary>
        private bool isNotifying = true;
        public bool IsNotifying
        {
            get { return isNotifying; }
            set { this.isNotifying = value; }
        }
        #endregion

        /// <summary>
        /// Hands the outer scroll viewer to the host of the parameter editor.
        /// </summary>
        public void SetScrollViewer(ScrollViewer scrollViewer)
        {
            hostParameter.RegisterScrollViewer(scrollViewer);
        }

        /// <summary>
        /// Raises PropertyChanged only when notifications are switched on and at least one handler
        /// is attached.
        /// </summary>
        public void NotifyOfPropertyChange(string propertyName)
        {
            if (this.IsNotifying && this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }


        #region Methods

        /// <summary>
        /// This method notifies the modification of monitored parameters.
        /// </summary>
        /// <param name="pars">Monitored parameters updated</param>
        public virtual void OnParameterMonitorChanged(ICollection<ICAParameter> pars)
        {
        }
        /// <summary>
        /// Detaches the two handlers the constructor attached, so the device and manager stop
        /// calling into this control and no longer hold a reference to it. Then disposes the editor
        /// created in LoadParameterEditor.
        /// </summary>
        public void Dispose()
        {
            if (Model != null)
            {
                if (Model.Device != null)
                {
                    Model.Device.PropertyChanged -= this.DevicePropertyChanged;
                }

                if (Model.OnlineMotorManager != null)
                {
                    Model.OnlineMotorManager.Finished -= this.OnlineMotorManagerFinished;
                }
            }

            if (parameterEditor != null)
            {
                parameterEditor.Dispose();
            }
        }
        /// <summary>
        /// Maps the radio buttons to a wizard page id. The result is Exit only when rbNothing is
        /// checked and rbTestRun is not; in every other case, including neither being checked, it
        /// is TestRunControl.
        /// </summary>
        public int ConditionalNextStep()
        {
           
            if (rbTestRun.IsChecked.Value)
            {
                return (int)WizardPageType.TestRunControl;
            }
            else if (rbNothing.IsChecked.Value)
            {
                return (int)WizardPageType.Exit;
            }
            return (int)WizardPageType.TestRunControl;
        }
        #endregion

        #region EventHandlers        
        /// <summary>
        /// Reacts only to IsOnline and DeviceState. Dispatcher.Invoke runs ParseDeviceStatus on the
        /// control's thread and blocks the raiser until it finishes, since the method changes
        /// buttons.
        /// </summary>
        private void DevicePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "IsOnline":
                case "DeviceState":
                    this.Dispatcher.Invoke(new Action(
                        () =>
                        {
                            this.ParseDeviceStatus();
                        }
                    ));
                    break;
            }
        }

        /// <summary>
        /// isEn is true only when a device exists, is online and is Idle. Button states change only
        /// while no run is in progress: onlineProgress is still null during construction, or it
        /// reports not Working.
        /// </summary>
        private void ParseDeviceStatus()
        {
            bool isEn = this.Model.Device != null && this.Model.Device.IsOnline && this.Model.Device.DeviceState == DeviceStateType.Idle;
            
            if (onlineProgress == null || !onlineProgress.Working)
            {
                btnStart.IsEnabled = isEn;
                btnStop.IsEnabled = isEn;
            }

            // If the device drops offline during a run, the buttons keep their state but the
            // manager is force-stopped. This also runs at construction and after every Finished
            // event, so ForceStop is called whenever the device is not ready.
            if (!isEn && model != null && model.OnlineMotorManager != null)
            {
                model.OnlineMotorManager.ForceStop();
            }

        }

        /// <summary>
        /// Each handled reason restores the start button and navigation on the UI thread and
        /// re-evaluates the device status. The reasons differ only in logging, status text, error
        /// label and editor refresh; any other reason changes nothing.
        /// </summary>
        private void OnlineMotorManagerFinished(object sender, OnlineMotorSetupFinishedEventArgs e)
        {
            switch (e.Result)
            {
                // Logs the cancel as info, shows the cancel status text and hides the error label.
                case OnlineMotorSetupFinishedEventArgs.FinishReason.UserCancel:
                    this.Dispatcher.Invoke(new Action(
                        () =>
                        {
                            btnStart.IsEnabled = true;
                            ChangeNavigationState(true);
                            Model.Logger.LogInfo("Online Tuning", "User canceled");
                            lbStatus.Content = Omron.Common.Resources.Resources.G5Wizard_OnlineTuning_StateUserCancel;
                            lbError.Visibility = System.Windows.Visibility.Hidden;
                            ParseDeviceStatus();
                        }
                    ));
                    break;

                // Logs the manager's message as an error and shows lbError, whose text LoadStrings
                // built as a list of possible causes.
                case OnlineMotorSetupFinishedEventArgs.FinishReason.AbnormalFinished:
                    this.Dispatcher.Invoke(new Action(
                        () =>
                        {
                            btnStart.IsEnabled = true;
                            ChangeNavigationState(true);
                            Model.Logger.LogError("Online Tuning", e.Message);
                            lbError.Visibility = Visibility.Visible;
                            ParseDeviceStatus();
                        }
                    ));
                    break;
                // Refreshes the parameter editor so it shows the drive's current values after
                // tuning.
                case OnlineMotorSetupFinishedEventArgs.FinishReason.FinishedSuccessfully:
                    this.Dispatcher.Invoke(new Action(
                        () =>
                        {
                            btnStart.IsEnabled = true;
                            ChangeNavigationState(true);
                            lbError.Visibility = System.Windows.Visibility.Hidden;
                            parameterEditor.Refresh();
                            ParseDeviceStatus();
                        }
                    ));
                    break;

            }
        }

        /// <summary>
        /// isLinear is true only when the selected motor's specification is known and its type is
        /// Linear. In that case, or when there is no online manager, the not-supported grid
        /// replaces the tuning grid.
        /// </summary>
        private void OnlineTunningControlLoaded(object sender, RoutedEventArgs e)
        {
            bool isLinear = Model.SelectedMotorInfo != null && Model.SelectedMotorInfo.MotorSpecification != null
                && Model.SelectedMotorInfo.MotorSpecification.Type == MotorType.Linear;
            if (this.Model.OnlineMotorManager == null || isLinear)
            {
                this.gridNotSupported.Visibility = Visibility.Visible;
                this.gridSupported.Visibility = Visibility.Collapsed;
            }
            else
            {
                this.gridNotSupported.Visibility = Visibility.Collapsed;
                this.gridSupported.Visibility = Visibility.Visible;
            }

            btnStart.Focus();

            lbStatus.Content = string.Empty;
            lbError.Visibility = Visibility.Hidden;

            // On first load only, setting false and then true makes the radio button go through a
            // real unchecked-to-checked change, even if it started checked. Engine must already be
            // assigned here, because its NextPage is read.
            if (isLoaded == false)
            {
                rbTestRun.IsChecked = false;
                rbTestRun.IsChecked = true;
                isLoaded = true;
                LinearMotorSetupWizardController.SetWizardPageActiveState(Engine.NextPage, true);
            }
            // Runs on every load, so the parameter list is fetched again each time the page is
            // shown.
            LoadParameters();
        }



        #endregion

        #region Private methods
       
        /// <summary>
        /// Puts a new parameter editor into the host. The utilities are bound to the model's device
        /// and parent application and are used later by LoadParameters.
        /// </summary>
        private void LoadParameterEditor()
        {
            parameterEditor = new PEControl();
            hostParameter.Child = parameterEditor;
            paramEditorUtils = new ParameterEditorUtilities(Model.Device, Model.ParentApplication);
        }

        /// <summary>
        /// Loads the parameters for the AdvancedSetupOnline filter after passing them through
        /// MakeParametersVisible. The editor's Online flag takes the model's state at load time.
        /// </summary>
        private void LoadParameters()
        {
            ParameterFilter filter = ParameterFilter.AdvancedSetupOnline;
            parameters = paramEditorUtils.MakeParametersVisible(Model.MotorSetupManager.GetParameters(filter));
            parameterEditor.LoadParameter(parameters);
            parameterEditor.FocusParameterFirstVisible();
            parameterEditor.Online = this.Model.IsOnline;
            parameterEditor.ShowHelp = false;
            parameterEditor.ParameterHelpVisible = false;    
            parameterEditor.ShowFilterToolBar = false;
            paramEditorUtils.InitParamEdit(parameterEditor);
            parameterEditor.ShowMoreInfoColumn = false;
        }

        /// <summary>
        /// Besides the labels, builds the error text as a header line followed by three lines, each
        /// starting with " - ". AppendLine puts each one on its own line.
        /// </summary>
        private void LoadStrings()
        {
            txOnlineTuningHelp.TextFormatter = new Omron.Controls.UI.Common.HTMLConverter.HtmlFormatter();
            txOnlineTuningHelp.Text = Omron.Common.Resources.Resources.G5Wizard_OnlineTuning_Help;

            txOnlineTuningHelpCaution.TextFormatter = new Omron.Controls.UI.Common.HTMLConverter.HtmlFormatter();
            txOnlineTuningHelpCaution.Text = Omron.Common.Resources.Resources.G5Wizard_OnlineTuning_Help_Caution;

            lbStatus.Content = string.Empty;
            lbNotSupported.Content = Omron.Common.Resources.Resources.Core_OnlineMotorSetupManager_NotSupported;
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(Omron.Common.Resources.Resources.G5Wizard_OnlineTuning_StateError);
            sb.AppendLine(" - " + Omron.Common.Resources.Resources.Core_OnlineMotorSetupManager_ServoOffError);
            sb.AppendLine(" - " + Omron.Common.Resources.Resources.Core_OnlineMotorSetupManager_BusyError);
            sb.AppendLine(" - " + Omron.Common.Resources.Resources.Core_OnlineMotorSetupManager_ForceLimitError);

            rbTestRun.Content = Omron.Common.Resources.Resources.G5Wizard_TestRun_Title;
            rbNothing.Content = Omron.Common.Resources.Resources.G5Wizard_Nothing;
            
            rbTestRun.Content = Omron.Common.Resources.Resources.G5Wizard_TestRun_Option;
            gbNextAction.Header = Omron.Common.Resources.Resources.G5Wizard_NextAction;

            lbError.Content = sb.ToString();

            btnStartText.Text = Omron.Common.Resources.Resources.Generic_Start;
            btnStopText.Text = Omron.Common.Resources.Resources.G5Wizard_OnlineTuning_ForceStop;

            gbParameters.Header = Omron.Common.Resources.Resources.G5Wizard_OnlineTuning_RelatedParameters;
            gbOnlineTuning.Header = Omron.Common.Resources.Resources.G5Wizard_OnlineTuning_GroupBox;
        }

        /// <summary>
        /// Disables start and navigation before handing onlineProgress to the manager. The
        /// constructor gave onlineProgress the progress bar, status label and Dispatcher. Only the
        /// Finished handler turns start and navigation back on.
        /// </summary>
        private void StartOnlineTunningClick(object sender, RoutedEventArgs e)
        {
            btnStart.IsEnabled = false;
            lbError.Visibility = Visibility.Hidden;
            ChangeNavigationState(false);
            this.Model.OnlineMotorManager.Start(onlineProgress);
        }

        /// <summary>
        /// Sets StepEnabled on every wizard page. The Play button is Enabled when navigation is
        /// allowed and Hidden when it is not.
        /// </summary>
        private void ChangeNavigationState(bool enableNavigation)
        {
            foreach (IWizardPage page in this.Engine.Pages)
            {
                page.StepEnabled = enableNavigation;
            }
          
            NavigationButtonStateType navState = enableNavigation ? NavigationButtonStateType.Enabled : NavigationButtonStateType.Hidden;
            this.Engine.SetNavigationButtonStateWithoutForce(NavigationButtonType.Play, navState);

        }

        /// <summary>
        /// Stays usable during a run, because ParseDeviceStatus leaves the buttons alone while the
        /// progress reports Working.
        /// </summary>
        private void StopOnlineTunningClick(object sender, RoutedEventArgs e)
        {
            Model.OnlineMotorManager.ForceStop();

        }
        #endregion       
    }
}
