/*
 * Drives the motor-selection step of a linear motor setup wizard. On the first Loaded event it
 * asks the model's MotorSetupManager for the current device and its motors, filters and sorts them
 * into a combo box, and picks either the listed-model radio button or the third-party one. Picking
 * a listed motor stores it in the shared LinearMotorSetupWizardModel, writes its parameters
 * through the manager once the page is loaded, and enables the engine's next page. Choosing
 * third-party clears the selected motor and keeps the next page disabled until the password
 * control reports a correct entry; that entry unlocks manual settings and fills a hosted parameter
 * editor. Parameter changes from the device refresh that editor on the UI thread, and Dispose
 * detaches the handlers and disposes the editor and info control.
 */
#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Omron.Common.DataModel;
using Omron.Common.Resources;
using Omron.Controls.MotorSetup.Controls;
using Omron.Drives.WizardEngine;
using Omron.Controls.UI.Common;
using Omron.Controls.UI.Common.HTMLConverter;
using PEControl = Omron.Controls.PE4NET.PEControl;

#endregion


namespace Omron.Controls.MotorSetup.Pages
{
    /// <summary>
    ///   User Control of the motor selection page.
    /// </summary>
    public partial class MotorSelectionUserControl : UserControl, IWizardStep, INotifyPropertyChangedEx, System.ComponentModel.INotifyPropertyChanged, IDisposable
    {
        #region Constants and Fields

        /// <summary>
        ///   The _password value.
        /// </summary>
        private const string PasswordValue = "<manual-settings-password>";

        /// <summary>
        ///   The _parameter editor utilities.
        /// </summary>
        private ParameterEditorUtilities paramEditorUtils;

        /// <summary>
        /// is page loaded;
        /// </summary>
        private bool isLoaded;

        /// <summary>
        ///   The _parameter editor.
        /// </summary>
        private PEControl parameterEditor;

        /// <summary>
        ///   Gets the list of manual setting parameters.
        /// </summary>
        /// <Value>
        ///   The manual setting parameters.
        /// </Value>
        private List<ICAParameter> listOfParametersManualMotorSetup;

        /// <summary>
        /// Linear motor setup wizard engine
        /// </summary>
        private IWizardEngine engine;

        /// <summary>
        /// Linear motor wizard page.
        /// </summary>
        private IWizardPage page;

        /// <summary>
        /// Scroll Viewer
        /// </summary>
        private ScrollViewer scrollViewer;

        /// <summary>
        ///   If there is not any motor compatible to the drive, is empty.
        /// </summary>
        private bool isNotMotors;

       
        #endregion


        #region Constructors and Destructors

        /// <summary>
        ///   Initializes a new instance of the <see cref="MotorSelectionUserControl" /> class.
        /// </summary>
        public MotorSelectionUserControl(LinearMotorSetupWizardModel model)
        {
            // InitializeComponent must run first, because LoadFormComponent uses hostParameter,
            // which is created from the markup.
            this.InitializeComponent();
            this.LoadFormComponent();
            // The rest of the setup waits for the Loaded event; WPF can raise Loaded more than
            // once, so the handler guards itself with isLoaded.
            this.Loaded += this.MotorSelectionPageLoaded;
            this.Model = model;
        }

        /// <summary>
        /// Wizard model data.
        /// </summary>
        private LinearMotorSetupWizardModel model;
        
        /// <summary>
        /// Wizard model data.
        /// </summary>
        public LinearMotorSetupWizardModel Model
        {
            get 
            {
                return model;
            }
            private set
            {
                model = value;
            }
        }
        #endregion

        #region IWizardStep Members

        /// <summary>
        /// Gets or sets the Wizard Engine.
        /// </summary>
        public IWizardEngine Engine
        {
            get 
            {
                return engine;
            }
            set 
            {
                engine = value;
            }
        }

        /// <summary>
        /// Page data.
        /// </summary>
        public IWizardPage Page 
        { get 
            {
                return page;
            } 
            set 
            {
                page = value;
            }
        }
        #endregion

        #region INotifyPropertyChangedEx Members

        /// <summary>
        /// Defaults to true; while false, NotifyOfPropertyChange raises nothing.
        /// </summary>
        private bool isNotifying = true;

        /// <inheritdoc />
        public bool IsNotifying
        {
            get { return isNotifying; }
            set { isNotifying = value; }
        }

        /// <inheritdoc />
        public void NotifyOfPropertyChange( string propertyName )
        {
            if( IsNotifying && PropertyChanged != null )
                PropertyChanged( this, new System.ComponentModel.PropertyChangedEventArgs( propertyName ) );
        }

        /// <inheritdoc />
        public virtual void OnParameterMonitorChanged( System.Collections.Generic.ICollection<ICAParameter> pars )
        {
        
        }
        #endregion

        #region INotifyPropertyChanged Members

        /// <inheritdoc />
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Public Method

        /// <summary>
        /// Set the scroll viewer for the form.
        /// </summary>
        /// <param name="scrollViewer">Scroll viewr.</param>
        public void SetScrollViewer(ScrollViewer scrollViewer)
        {
            // The field copy is used by PasswordControlPasswordChecked to scroll the page after a
            // correct password, so this should be called before that can happen.
            this.hostParameter.RegisterScrollViewer(scrollViewer);
            this.scrollViewer = scrollViewer;
        }

        #endregion

        #region Methods
       
        /// <summary>
        /// Check the next conditional step, if the form must update the next page.
        /// </summary>
        /// <returns></returns>
        public int ConditionalNextStep()
        {
            // Returns 0 whatever the page state.
            return 0;
        }

        /// <summary>
        /// To dispose the component and the events.
        /// </summary>
        public void Dispose()
        {
            // Detaches Loaded first so no further setup runs while the rest is torn down.
            this.Loaded -= this.MotorSelectionPageLoaded;
           
            if (this.parameterEditor != null)
            {
                this.parameterEditor.Dispose();
            }

            if (this.Model != null)
            {
                // Detaches the handler that LoadParameters attached, so the device's parameter
                // manager stops calling back into this page.
                Model.Device.ParameterManager.ParameterChanged -= this.ParameterManager_ParameterChanged;
            }

            this.InfoControl.Dispose();
        }

        /// <summary>
        /// Load the page.
        /// </summary>
        /// <param name="sender">Page</param>
        /// <param name="e">Argument.</param>
        private void MotorSelectionPageLoaded(object sender, RoutedEventArgs e)
        {
            // Init subscribes PasswordChecked and rebuilds the motor lists, so running it on a
            // second Loaded would add a duplicate password handler; the flag limits it to the
            // first load.
            if (!this.isLoaded)
            {
                this.isLoaded = true;
                this.InfoControl.Visibility = Visibility.Visible;
                this.InfoControl.Model = Model;
                // Init sets isNotMotors, so it must run before the check below reads that flag.
                this.Init();
                this.LoadResources();
                
                // With no compatible motor the user gets a warning and is sent straight to the
                // manual-settings path, where the next page stays disabled until a correct
                // password.
                if (this.isNotMotors)
                {
                    Model.Device.Messages.Show(
                            Omron.Common.DataModel.ApplicationCaption.GetApplicationCaption(Model.ParentApplication),
                            Omron.Common.Resources.Resources.Controls_MotorSetup_NoMotorAvailableWarning,
                            CAMessageBoxButtons.OK,
                            CAMessageBoxIcon.Warning,
                            CADialogResult.OK);
                    this.OpenManualSettings();                    
                }
            }

            // This runs on every Loaded, outside the guard, so the header style is reapplied each
            // time; if the key is not found or is not a Style, the header keeps its current style.
            object obj = this.TryFindResource("nex_ConfigSubsectionExpanderStyle");
            if (obj != null && obj is Style)
            {
                this.infoExpanderHeader.Style = obj as Style;
            }
        }

        /// <summary>
        ///  To get the motors compatible to the drive.
        /// </summary>
        private void LoadMotorSetupSelectionData()
        {
            Model.MotorSetupManager.GetDeviceInfos();
        }

        /// <summary>
        ///  Load the literal in the form.
        /// </summary>
        private void LoadResources()
        {
            // The formatter is set before Text so the help text is handled by the HTML formatter
            // when it is assigned.
            this.txtManualMotorSettings.TextFormatter = new HtmlFormatter();
            this.txtManualMotorSettings.Text = Omron.Common.Resources.Resources.G5Wizard_MotorSelectionPage_OtherModel_Help;
            this.lbLinearMotorSelection.Content = Omron.Common.Resources.Resources.G5Wizard_MotorSelectionPage_LinearMotorSelection;
            this.lbLinearMotorSelectionHelp.Content = Omron.Common.Resources.Resources.G5Wizard_MotorSelectionPage_SelectModel;
            this.lbWelcomeFirstLine.Content = Omron.Common.Resources.Resources.G5Wizard_MotorSelectionPage_Welcome;
            this.lbWelcomeSecondLine.Content = Omron.Common.Resources.Resources.G5Wizard_MotorSelectionPage_LinearEasy;
            this.radioMotorSettingsOmronModel.Content = Omron.Common.Resources.Resources.G5Wizard_MotorSelectionPage_OmronModel;
            this.radioMotorSettingsThirdPartyModel.Content = Omron.Common.Resources.Resources.G5Wizard_MotorSelectionPage_ThirdPartyModel;
            this.lbConfirmRed.Content = Omron.Common.Resources.Resources.G5Wizard_MotorSelectionPage_Red;
            this.lbConfirmRedDescription.Content = Omron.Common.Resources.Resources.G5Wizard_MotorSelectionPage_Limited;
            this.lbConfirmOrange.Content = Omron.Common.Resources.Resources.G5Wizard_MotorSelectionPage_Orange;
            this.lbConfirmYellowDescription.Content = Omron.Common.Resources.Resources.G5Wizard_MotorSelectionPage_OverDimensioned;
            this.lbConfirmGreen.Content = Omron.Common.Resources.Resources.G5Wizard_MotorSelectionPage_Green;
            this.lbConfirmGreenDescription.Content = Omron.Common.Resources.Resources.G5Wizard_MotorSelectionPage_Optimun;
            this.lbConfirmCompatibility.Content = Omron.Common.Resources.Resources.G5Wizard_MotorSelectionPage_Compatibility;
            this.ParameterGrid.Header = Omron.Common.Resources.Resources.G5Wizard_MotorSelectionPage_LinearMotorParameters;
            this.infoExpanderHeaderText.Text = Omron.Common.Resources.Resources.Controls_MotorSetup_Label_Information;
        }

        /// <summary>
        ///  Create the parameter editor and place it in its host.
        /// </summary>
        private void LoadFormComponent()
        {
            // The parameter editor is a Windows Forms control (it uses DockStyle), hosted inside
            // hostParameter; Fill makes it take the host's full size.
            this.parameterEditor = new PEControl();
            this.parameterEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hostParameter.Child = this.parameterEditor;
            // It stays hidden until LoadParameters or StoryBoardCompleted makes the host visible.
            this.hostParameter.Visibility = Visibility.Hidden;
        }

        /// <summary>
        ///   Load the parameters to the pecontrol.
        /// </summary>
        private void LoadParameters()
        {
            this.hostParameter.Visibility = Visibility.Visible;

            // Only parameters matching the Ap or Monitor flags are requested from the manager.
            var filter = ParameterFilter.Ap | ParameterFilter.Monitor;
            this.listOfParametersManualMotorSetup = Model.MotorSetupManager.GetParameters(filter) as List<ICAParameter>;

            this.parameterEditor.LoadParameter(this.listOfParametersManualMotorSetup);
            this.parameterEditor.FocusParameterFirstVisible();
            this.parameterEditor.ShowFilterToolBar = false;
            this.parameterEditor.Online = Model.IsOnline;
            this.parameterEditor.ParameterHelpVisible = false;
            // paramEditorUtils is created in Init, so this method must run after Init; it does,
            // because it is only called after a correct password, and the password handler is
            // subscribed in Init.
            this.paramEditorUtils.InitParamEdit(this.parameterEditor);
            this.parameterEditor.ShowMoreInfoColumn = false;

            // Removing before adding keeps a single subscription when a later correct password
            // runs this method again.
            Model.Device.ParameterManager.ParameterChanged -= this.ParameterManager_ParameterChanged;
            Model.Device.ParameterManager.ParameterChanged += this.ParameterManager_ParameterChanged;
        }

        /// <summary>
        ///  Event of chage parameter action.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Argument.parameters</param>
        private void ParameterManager_ParameterChanged(object sender, ParameterChangedEventArgs e)
        {
            // When the event is raised off the UI thread, Invoke re-enters this method
            // synchronously on the dispatcher, where the else branch refreshes the editor.
            if (!this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.Invoke(new Action(() => this.ParameterManager_ParameterChanged(sender, e)));
            }
            else
            {
                this.parameterEditor.Refresh();
            }
        }
       
        /// <summary>
        /// Event of checked the motor type.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Argument.</param>
        private void RadioMotorSettingsOmronModelChecked(object sender, RoutedEventArgs e)
        {
            // Both radio buttons are handled here; the sender is compared with
            // radioMotorSettingsOmronModel to tell them apart, and a sender that is not a
            // RadioButton is ignored.
            var radioButton = sender as RadioButton;
            if (radioButton == null)
            {
                return;
            }

            bool isOmronButton = radioButton.Equals(this.radioMotorSettingsOmronModel);

            // Both buttons are set explicitly, so exactly one is checked whichever button raised
            // the event.
            this.radioMotorSettingsOmronModel.IsChecked = isOmronButton;
            this.radioMotorSettingsThirdPartyModel.IsChecked = !isOmronButton;

            // The editor host is hidden on every switch; only an accepted password or the
            // storyboard shows it again.
            this.hostParameter.Visibility = Visibility.Hidden;

            // Before the first Loaded, only the button states change; the model and the wizard's
            // next page are left alone.
            if (!isLoaded)
            {
                return;
            }

            if (!isOmronButton)
            {
                this.OpenManualSettings();
            }
            else
            {
                this.PasswordControl.NotPassword.Visibility = Visibility.Hidden;
                // The current combo selection becomes the model's motor; with nothing selected the
                // next page is disabled.
                Model.SelectedMotorInfo = this.comboOmronModel.SelectedItem as ICADeviceMotor;
                if (Model.SelectedMotorInfo != null)
                {
                     this.InfoControl.Visibility = Visibility.Visible;
                     this.InfoControl.Model = Model;
                    LinearMotorSetupWizardController.SetWizardPageActiveState(this.Engine.NextPage,true);
                }
                else
                {
                    LinearMotorSetupWizardController.SetWizardPageActiveState(this.Engine.NextPage, false);
                }
            }
             
        }
        
        /// <summary>
        /// Set by PasswordControlPasswordChecked. It is remembered so that switching back to
        /// third-party after a correct entry keeps the next page enabled without asking again.
        /// </summary>
        bool passwordEntered;

        /// <summary>
        /// Manages the visibility of the page elements and password.
        /// </summary>
        private void OpenManualSettings()
        {
            // Example: a correct password entered earlier leaves this true, so the next page is
            // enabled at once; otherwise it stays disabled until the password control reports
            // success.
            if (this.passwordEntered)
            {
                LinearMotorSetupWizardController.SetWizardPageActiveState(this.Engine.NextPage, true);
            }
            else
            {
                LinearMotorSetupWizardController.SetWizardPageActiveState(this.Engine.NextPage, false);
            }
            // Clears the motor so the model holds no listed motor while manual settings are
            // chosen.
            this.Model.SelectedMotorInfo = null;
            this.InfoControl.Visibility = Visibility.Visible;
            this.InfoControl.Model = Model;
        }

        /// <summary>
        /// Init the form.
        /// </summary>
        private void Init()
        {
            // The page assumes no motors until UpdateFormSelections finds some; if the device list
            // is empty the flag stays true, and MotorSelectionPageLoaded warns and opens manual
            // settings.
            this.isNotMotors = true;

            List<ICADeviceCurrent> devicesInfos = Model.MotorSetupManager.GetDeviceInfos() as List<ICADeviceCurrent>;

            // With an empty device list the motor lookup is skipped and the radio buttons keep
            // their markup state.
            if (devicesInfos.Count > 0)
            {
                ICADeviceMotor selectedMotor;
                IEnumerable<ICADeviceMotor> listOfMotors;

                this.GetSelectedMotors(out selectedMotor, out listOfMotors);
                this.UpdateFormSelections(selectedMotor, listOfMotors);
            }

            this.PasswordControl.PasswordChecked += this.PasswordControlPasswordChecked;
            // The constant is handed to the control's Password property; the control's verdict
            // arrives through PasswordChecked, handled in PasswordControlPasswordChecked.
            this.PasswordControl.Password = PasswordValue;

            // Created here, after the lists, because LoadParameters passes the editor to this
            // helper.
            this.paramEditorUtils = new ParameterEditorUtilities(
                Model.Device,
                Model.ParentApplication);
        }

        /// <summary>
        /// Update the form by the selected motor.
        /// </summary>
        /// <param name="selectedMotor">Selected motor.</param>
        /// <param name="listOfMotors">List of compatible motors.</param>
        private void UpdateFormSelections(ICADeviceMotor selectedMotor, IEnumerable<ICADeviceMotor> listOfMotors)
        {
            // listOfMotors always comes from GetSelectedMotors as a List, possibly empty, so
            // Count() is zero when no device info was found.
            if (listOfMotors.Count() > 0)
            {
                this.comboOmronModel.ItemsSource = listOfMotors;
                this.radioMotorSettingsOmronModel.IsChecked = true;
                this.radioMotorSettingsOmronModel.Focus();

                // Preselects the motor reported by TryGetDeviceInfo by matching it with Equals
                // among the combo items; if none matches, nothing is selected.
                if (selectedMotor != null)
                {
                    foreach (ICADeviceMotor motor in comboOmronModel.ItemsSource)
                    {
                        if (motor.Equals(selectedMotor))
                        {
                            comboOmronModel.SelectedItem = motor;
                            break;
                        }
                    }
                }

                this.isNotMotors = false;
            }
            else
            {
                // With no motors the listed-model button is disabled and third-party is checked,
                // leaving manual settings as the only path.
                this.isNotMotors = true;
                this.radioMotorSettingsOmronModel.IsEnabled = false;
                this.radioMotorSettingsThirdPartyModel.IsChecked = true;
                this.radioMotorSettingsThirdPartyModel.Focus();
            }
        }

        /// <summary>
        /// Get the motors compatible to the drive
        /// </summary>
        /// <param name="selectedMotor">Selected motor.</param>
        /// <param name="listOfMotors">List of compatible motors.</param>
        private void GetSelectedMotors(out ICADeviceMotor selectedMotor, out IEnumerable<ICADeviceMotor> listOfMotors)
        {
            // Both out values may come back null; the manager's return value is not inspected.
            ICADeviceCurrent deviceInfo = null;
            selectedMotor = null;

            Model.MotorSetupManager.TryGetDeviceInfo(out deviceInfo, out selectedMotor);
            // Both model fields are overwritten even with null, so any earlier selection is
            // replaced.
            Model.SelectedDeviceInfo = deviceInfo;
            Model.SelectedMotorInfo = selectedMotor;
            // An empty default keeps listOfMotors non-null when no device info is found.
            listOfMotors = new List<ICADeviceMotor>();

            if (Model.SelectedDeviceInfo != null)
            {
                // For zone ids 1 and 2, every motor except NotSettable ones is listed with the
                // OEEComboTemplate; for other zones only Settable motors are listed, with the
                // OCComboTemplate, and HelpComboBox is collapsed.
                if (Model.Zone.Id == 1 || Model.Zone.Id == 2)
                {
                    MotorAvailabilityComparer comparer = new MotorAvailabilityComparer();
                    // The second OrderBy becomes the main sort key, and because LINQ's OrderBy is
                    // stable, motors with equal availability keep their name order. Example: B and
                    // A with the same availability, and C whose availability the comparer ranks
                    // first, come out as C, A, B.
                    listOfMotors =
                        Model.SelectedDeviceInfo.Motors.Where(
                            m => m.Availability != MotorAvailability.NotSettable).OrderBy(
                                m => m.MotorSpecification.Name).OrderBy(
                                    o => o.Availability, comparer).ToList();
                    // FindResource throws when the key is missing, unlike the TryFindResource call
                    // in MotorSelectionPageLoaded.
                    this.comboOmronModel.ItemTemplate =
                        (DataTemplate)this.FindResource("OEEComboTemplate");
                }
                else
                {
                    listOfMotors = Model.SelectedDeviceInfo.Motors.Where(
                        m => m.Availability == MotorAvailability.Settable).OrderBy(m => m.MotorSpecification.Name).ToList();
                    this.comboOmronModel.ItemTemplate =
                        (DataTemplate)this.FindResource("OCComboTemplate");
                    this.HelpComboBox.Visibility = Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Event of complete the story boar.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Argument.</param>
        private void StoryBoardCompleted(object sender, EventArgs e)
        {
            // A hosted Windows Forms control draws over WPF content and ignores WPF clipping, so
            // after the animation it is shown only when the border has a nonzero height.
            if (this.BorderParameterGrid.ActualHeight > 0)
            {
                this.hostParameter.Visibility = Visibility.Visible;
            }
            else
            {
                this.hostParameter.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Event of checked password.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Argument.</param>
        private void PasswordControlPasswordChecked(object sender, PasswordCheckedEventArgs e)
        {
            // IsCorrected is true when the control accepted the entry.
            if (e.IsCorrected)
            {
                this.passwordEntered = true;
                this.PasswordControl.Visibility = Visibility.Collapsed;
                this.ParameterGrid.Visibility = Visibility.Visible;
                // Scrolls the stored viewer to a vertical offset of 1 once the parameter grid is
                // visible.
                this.scrollViewer.ScrollToVerticalOffset(1);
                // Manual settings are unlocked before LoadParameters fetches the parameter list,
                // and the next page is enabled only after the editor is filled.
                Model.MotorSetupManager.UnlockManualSettings();
                this.LoadParameters();
                LinearMotorSetupWizardController.SetWizardPageActiveState(this.Engine.NextPage, true);
            }
            else
            {
                // A wrong entry resets the flag, so a later OpenManualSettings keeps the next page
                // disabled, and clears the input for another try.
                this.passwordEntered = false;
                this.PasswordControl.Clear();
            }
        }

        /// <summary>
        /// Event of selected motor changed.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Argument.</param>
        private void SelectionMotorChanged(object sender, SelectionChangedEventArgs e)
        {
            // The sender is taken to be the motor combo box; an item that is not an ICADeviceMotor
            // gives null.
            var comboBox = sender as ComboBox;
            var newMotor = comboBox.SelectedItem as ICADeviceMotor;

            // This is a reference comparison; a cleared selection stores null and falls through to
            // the else branch below.
            if (Model.SelectedMotorInfo == null || Model.SelectedMotorInfo != newMotor)
            {
                Model.SelectedMotorInfo = newMotor;    
            }

            // Both a device and a motor are needed before the info panel is shown and the next
            // page is enabled.
            if (Model.SelectedDeviceInfo != null && Model.SelectedMotorInfo != null)
            {
                if (this.InfoControl.Visibility != Visibility.Visible)
                {
                    this.InfoControl.Visibility = Visibility.Visible;
                }

                this.InfoControl.Model = Model;
                LinearMotorSetupWizardController.SetWizardPageActiveState(this.Engine.NextPage, true);

                // Motor parameters are written through MotorSetupManager only once isLoaded is
                // set; earlier selection changes update only the model and the info panel.
                if (isLoaded)
                {
                    Model.MotorSetupManager.SetMotorParameters(
                    Model.SelectedDeviceInfo,
                    Model.SelectedMotorInfo);
                }
                
            }
            else
            {
               
                // Collapsing the info panel and disabling the next page prevents the wizard from
                // moving on without a motor.
                this.InfoControl.Visibility = Visibility.Collapsed;
                LinearMotorSetupWizardController.SetWizardPageActiveState(this.Engine.NextPage, false);
            }
        }
        #endregion
    }
}
