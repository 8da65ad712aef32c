namespace Omron.Controls.MotorSetup.Pages {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using Controls;

    using Jog;

    using Omron.Common.DataModel;
    using Omron.Common.Resources;
    using Omron.Drives.WizardEngine;
    using Omron.Controls.UI.Common.HTMLConverter;

    /// <summary>
    /// Interaction logic for TestRunPage.xaml
    /// </summary>
    public partial class TestRunPage : UserControl, IWizardStep, INotifyPropertyChangedEx {
        #region Contants
        /// <summary>
        /// Keys into the device parameter table used by InitializeJogOperation; both must exist or
        /// neither value is written.
        /// </summary>
        private const string ParameterStepJog = "0001";
        private const string ParamerterIsLoop = "0002";
        #endregion

        #region Member Fields
        private bool isLoaded;
        /// <summary>
        /// Starts true, so PropertyChanged is raised until IsNotifying is cleared.
        /// </summary>
        private bool isNotifying = true;
        private LinearMotorSetupWizardModel model;
        private IWizardEngine engine;
        private IWizardPage page;
        private JogMotionProfile configurator;
        #endregion

        #region Contructor and Dispose
        /// <summary>
        /// Initializes a new instance of the <see cref="TestRunPage" /> class.
        /// </summary>
        public TestRunPage() {
            InitializeComponent();
            if (this.Model != null) {
                InitializeJogOperation();
                this.LoadFormComponent();
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TestRunPage"/> class.
        /// </summary>
        /// <param name="model">The model.</param>
        public TestRunPage(LinearMotorSetupWizardModel model) {
            InitializeComponent();
            this.Model = model;
            LoadString();
            this.Loaded += this.TestRunPageLoaded;
            this.Unloaded += this.TestRunPageUnloaded;
            // Must follow the Model assignment, because it reads Model.Device.
            InitializeJogOperation();
            // Also needs Model set, for LanguageID and ParentApplication.
            this.LoadFormComponent();
            // Removed again in Dispose; without that the model keeps this page alive through the
            // handler.
            Model.PropertyChanged += Model_PropertyChanged;
        }

        #endregion

        #region IWizardStep implement
        /// <summary>
        /// Property changed event
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Gets or sets the data model of the wizard.
        /// </summary>
        public LinearMotorSetupWizardModel Model {
            get { return this.model; }
            set { this.model = value; }
        }

        /// <summary>
        /// Gets or sets the wizard engine which uses this page.
        /// Enables access to the engine from inside the page code behind.
        /// </summary>
        /// <value>The wizard engine.</value>
        public IWizardEngine Engine {
            get { return this.engine; }
            set { this.engine = value; }
        }

        /// <summary>
        /// Gets or sets the page in which this control is hosted.
        /// Enables access to the host page from inside the control code behind.
        /// </summary>
        /// <value>The hosting page.</value>
        public IWizardPage Page {
            get { return this.page; }
            set { this.page = value; }
        }
        #endregion

        #region INotifyPropertyChangedEx Implementation

        /// <summary>
        /// Gets or sets a value indicating whether this object is
        /// sending notification
        /// </summary>
        public bool IsNotifying {
            get { return this.isNotifying; }
            set { this.isNotifying = value; }
        }

        /// <summary>
        /// Sets the scroll viewer.
        /// </summary>
        /// <param name="scrollViewer">The scroll viewer.</param>
        public void SetScrollViewer(System.Windows.Controls.ScrollViewer scrollViewer) {
            this.hostJog.RegisterScrollViewer(scrollViewer);
        }

        /// <summary>
        /// Notifies the of property change.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        public void NotifyOfPropertyChange(string propertyName) {
            // Raises nothing while notifications are switched off or nobody has subscribed.
            if (this.IsNotifying && this.PropertyChanged != null) {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        /// <summary>
        /// Conditional next step.
        /// </summary>
        /// <returns>Always be zero</returns>
        public int ConditionalNextStep() {
            // Always 0 for this page.
            return 0;
        }

        #region Dispose

        /// <summary>
        /// Dispose the object
        /// </summary>
        public void Dispose() {
            // Handlers are detached only when a model is present.
            if(Model != null) {
                this.Loaded -= this.TestRunPageLoaded;
                this.Unloaded -= this.TestRunPageUnloaded;
                Model.PropertyChanged -= this.Model_PropertyChanged;
            }
            if(this.configurator != null) {
                // The configurator is closed before the host that holds it as Child is disposed.
                this.configurator.OnClose();
            }
            if(this.hostJog != null) {
                hostJog.Dispose();
            }
        }
        #endregion

        public void OnParameterMonitorChanged(System.Collections.Generic.ICollection<Omron.Common.DataModel.ICAParameter> pars)
        {
            // Relies on the configurator created in LoadFormComponent; a null configurator here
            // throws.
            configurator.OnParameterMonitorChanged(pars);
        }
        #region Members

        /// <summary>
        /// The TestRunPage is loaded
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event argument</param>
        private void TestRunPageLoaded(object sender, RoutedEventArgs e)
        {
            // Re-read from the host on every load; it is null if the Child is not a
            // JogMotionProfile, hence the checks below.
            configurator = this.hostJog.Child as JogMotionProfile;
            // The first time the page is shown the configurator is initialized, otherwise it is reactivated
            if(!this.isLoaded) {
                this.isLoaded = true;
                LinearMotorSetupWizardController.SetWizardPageActiveState(this.Engine.NextPage, true);
                if(configurator != null) {
                    configurator.Initialize(Model.Device);
                }
            }
            else {
                if(configurator != null) {
                    configurator.OnSetActive();
                }
            }

            // Enabled state follows the online flag at load time; later changes arrive through
            // Model_PropertyChanged.
            this.EncoderMonitor.DataContext = this.Model;
            EncoderMonitor.Model = this.Model;
            EncoderMonitor.IsEnabled = Model.IsOnline;
            hostJog.DataContext = this.Model;
            hostJog.IsEnabled = Model.IsOnline;
        }

        /// <summary>
        /// The TestRunPage is unloaded
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event argument</param>
        private void TestRunPageUnloaded(object sender, RoutedEventArgs e)
        {
            // When the setup wizard is called during the device run make sure the motor stops before closing this wizard
            if (this.Model.Device.MotorManager != null && this.Model.Device.MotorManager.MotorStop()) {
               // The servo is switched off only when MotorStop reports success; MotorStop runs on
               // every unload that has a motor manager.
               Model.Device.MotorManager.ServoOff();
            }
        }

        private void InitializeJogOperation()
        {
            ICAParameter parameter, isLoopParameter;
            // Because of the short-circuit, a missing first key means the second key is never
            // looked up and nothing is written.
            if (((ICABaseDevice)this.Model.Device).Parameters.TryGetValue(ParameterStepJog, out parameter)
                && ((ICABaseDevice)this.Model.Device).Parameters.TryGetValue(ParamerterIsLoop, out isLoopParameter)) {
                // Written as doubles, for example 1 and 0, only when both parameters were found.
                parameter.CurrentValue = 1d;
                isLoopParameter.CurrentValue = 0d;
            }
        }

        /// <summary>
        /// Loads the form component.
        /// </summary>
        private void LoadFormComponent(){
            // The new control replaces any earlier Child and is the instance Dispose closes.
            this.configurator = new JogMotionProfile();
            this.configurator.Language = this.Model.LanguageID;
            this.configurator.MotionSelectionVisible = false;
            this.hostJog.Child = this.configurator;
            // LegacyPE parents get the PE4Process style; every other parent gets Modern.
            StyleManager.SetApplicationStyle(
                                this.Model.ParentApplication == ApplicationType.LegacyPE ? StyleManager.StyleType.PE4Process : StyleManager.StyleType.Modern,
                                this.configurator);
        }

        /// <summary>
        /// Loads the string.
        /// </summary>
        private void LoadString() {
            // Each box gets its own HtmlFormatter, assigned before Text, so the resource strings
            // are read through it.
            this.rtHelp.TextFormatter = new HtmlFormatter();
            this.rtHelp.Text = Omron.Common.Resources.Resources.G5Wizard_TestRun_HelpSteps;
            this.txtDescription.TextFormatter = new HtmlFormatter();
            this.txtDescription.Text = Omron.Common.Resources.Resources.G5Wizard_TestRun_Help;
            this.txtDescriptionCaution.TextFormatter = new HtmlFormatter();
            this.txtDescriptionCaution.Text = Omron.Common.Resources.Resources.G5Wizard_TestRun_Help_Caution;

            this.EncoderGroupBox.Header = Omron.Common.Resources.Resources.G5Wizard_TestRun_Encoder;
            this.JogOperationGroupBox.Header = Omron.Common.Resources.Resources.Control_AutoTune_resTestRun;
            this.lbServoLock.Content = Omron.Common.Resources.Resources.G5Wizard_TestRun_TroubleServoLock;
        }

        private void Model_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            // Ordinal match on the property name; only IsOnline changes the enabled state of the
            // monitor and the jog host.
            if (e.PropertyName.Equals("IsOnline", StringComparison.InvariantCulture)) {
                EncoderMonitor.IsEnabled = Model.IsOnline;
                hostJog.IsEnabled = Model.IsOnline;
            }
        }
        #endregion
    }
}
