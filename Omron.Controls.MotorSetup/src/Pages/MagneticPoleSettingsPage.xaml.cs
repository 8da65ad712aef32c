/*
 * Wizard page where the user picks a magnetic pole sensing method for a linear motor and sees the
 * parameters that belong to that method. The model-taking constructor builds the embedded
 * parameter editor once. Each Loaded event then enables Next, shows a compatibility warning, reads
 * the sensing-method parameter through the MotorSetupManager, fills the combo with only the
 * options valid for the encoder type, writes the chosen method back and loads the matching
 * parameter set. Later combo changes write the new method and reload the parameters. The
 * selectedMethod field links Init, the combo, GetParameterFilter and LoadParameters.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Globalization;
using System.Windows.Interop;
using System.Windows.Media;

using Omron.Common.DataModel;
using Omron.Common.Resources;
using Omron.Drives.WizardEngine;
using Omron.Controls.PE4NET;

namespace Omron.Controls.MotorSetup.Pages
{
    /// <summary>
    /// Interaction logic for MagneticPoleSettingsPage.xaml
    /// </summary>
    public partial class MagneticPoleSettingsControl : UserControl, IWizardStep, INotifyPropertyChangedEx, INotifyPropertyChanged, IDisposable
    {
        #region Static constant fields

        /// <summary>
        /// Parameter keys looked up in Model.Device.Parameters; their short descriptions fill the
        /// incompatibility warning text.
        /// </summary>
        private const string ParameterScaleType = "Pn323";
        private const string ParameterMagneticPoleSensingMethod = "Pn920";

        #endregion Static constant fields

        #region Fields

        private LinearMotorSetupWizardModel model;

        /// <summary>
        /// False until the first Loaded event; until then
        /// ComboMagneticPoleSelectionSelectionChanged ignores every selection change.
        /// </summary>
        private bool isLoaded;
        private bool isOnline;

        private IWizardEngine engine;
        private IWizardPage page;

        /// <summary>
        /// Holds the ICAOption.Value of the chosen method as a double; it is compared with whole
        /// numbers such as 2 and cast to int when picking a parameter filter.
        /// </summary>
        private double selectedMethod;

        private ParameterEditorUtilities paramEditorUtils;
        private PEControl parameterEditor;

        private List<ICAParameter> parameterList;

        #endregion Fields

        #region Constructors and Destructors

        /// <summary>
        /// With no model, LoadResources falls back to the non-ECT-L help image, and no Loaded
        /// handler or parameter editor is set up.
        /// </summary>
        public MagneticPoleSettingsControl()
        {
            this.InitializeComponent();
            this.LoadResources();
        }

        /// <summary>
        /// Model must be assigned before LoadResources, because SetHelpImage reads the firmware
        /// caption from it, and before LoadFormComponent, which passes Model.Device to the editor
        /// utilities.
        /// </summary>
        public MagneticPoleSettingsControl(LinearMotorSetupWizardModel model)
        {
            InitializeComponent();
            this.Model = model;
            LoadResources();
            Loaded += MagneticPoleSettingsControlLoaded;
            LoadFormComponent();
        }

        #endregion Constructors and Destructors

        #region Public Events

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Properties

        public LinearMotorSetupWizardModel Model { get; private set; }
        /// <summary>
        /// When false, NotifyOfPropertyChange raises no PropertyChanged event.
        /// </summary>
        public bool IsNotifying
        {
            get { return isNotifying; }
            set { isNotifying = value; }
        }

        // (Private) IsNotifying property properly mapped to variable
        private bool isNotifying = true;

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

        public IWizardPage Page
        {
            get
            {
                return page;
            }

            set
            {
                page = value;
            }
        }

        #endregion Properties

        #region Public Methods and Operators

        /// <summary>
        /// Passes the hosting wizard's scroll viewer on to the editor host, so the embedded editor
        /// can work with the page's scrolling.
        /// </summary>
        public void SetScrollViewer(ScrollViewer scrollViewer)
        {
            this.hostParameter.RegisterScrollViewer(scrollViewer);
        }

        /// <summary>
        /// Testability: Allows a UI Element to externally trigger the NotifyOfPropertyChange
        /// </summary>
        /// <param name="propertyName"></param>
        public void NotifyOfPropertyChange(string propertyName)
        {
            if (IsNotifying && this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }


        public virtual void OnParameterMonitorChanged(ICollection<ICAParameter> pars)
        {

        }

        /// <summary>
        /// Always returns 0, since this page offers no branching choice of next step.
        /// </summary>
        public int ConditionalNextStep()
        {
            return 0;
        }


        /// <summary>
        /// To dispose object
        /// </summary>
        public void Dispose()
        {
            // Model is only set by the model-taking constructor, which is also the only path that
            // hooks Loaded and creates the editor, so the null check skips a page built without a
            // model.
            if (Model != null)
            {
                this.Loaded -= this.MagneticPoleSettingsControlLoaded;

                if (this.parameterEditor != null)
                    this.parameterEditor.Dispose();
            }
        }

        #endregion Public Methods and Operators

        #region Methods

        /// <summary>
        /// The page loaded event handler.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void MagneticPoleSettingsControlLoaded(object sender, RoutedEventArgs e)
        {
            // Enable the next button
            LinearMotorSetupWizardController.SetWizardPageActiveState(this.Engine.NextPage, true);

            // The flag only changes once; later Loaded events still run every step below.
            if (isLoaded == false)
            {
                isLoaded = true;
            }

            this.InitializeWarningMessage();

            // Init runs on every Loaded, so coming back to the page re-reads the method from the
            // parameter and rebuilds the combo and the parameter list.
            this.Init();
            // The combo stays empty when the method parameter cannot be found or no option is
            // valid for the encoder; in that case nothing is written back.
            if (this.comboMagneticPoleSelection.SelectedItem == null)
            {
                return;
            }

            this.selectedMethod = ((ICAOption)this.comboMagneticPoleSelection.SelectedItem).Value;
            // Writes the method picked by Init back even if the user changed nothing, so a zero
            // value replaced by the encoder default, or by the fallback 2, reaches the manager.
            this.Model.MotorSetupManager.SetMagneticPoleSensingMethod(this.selectedMethod);
        }

        private void InitializeWarningMessage()
        {
            // The warning is cleared and hidden first so a message from an earlier visit does not
            // stay on screen once the parameters are compatible.
            this.tbWarningMessage.Text = string.Empty;
            this.spWarningMessage.Visibility = Visibility.Collapsed;

            if (this.Model != null
                && this.Model.MotorSetupManager != null)
            {
                if (this.Model.MotorSetupManager.CheckParametersCompatibility() == false)
                {
                    ICAParameter pnScaleType;
                    // Initialized because the && below skips the second TryGetValue when the first
                    // fails, and the compiler then needs a definite value.
                    ICAParameter pnMagneticMethod = null;
                    bool exist = this.Model.Device.Parameters.TryGetValue(MagneticPoleSettingsControl.ParameterScaleType, out pnScaleType) &&
                                 this.Model.Device.Parameters.TryGetValue(MagneticPoleSettingsControl.ParameterMagneticPoleSensingMethod, out pnMagneticMethod);
                    // The warning is shown only when the manager reports incompatible parameters
                    // and both keys exist on the device.
                    if (exist)
                    {
                        this.tbWarningMessage.Text = string.Format(Omron.Common.Resources.Resources.G5Wizard_EncoderPage_WarningMessage, pnScaleType.ShortDescription, pnMagneticMethod.ShortDescription);
                        this.spWarningMessage.Visibility = Visibility.Visible;
                    }
                }
            }
        }

        /// <summary>
        /// Load resources.
        /// </summary>
        private void LoadResources()
        {
            // Mapped the labels to resource from String table
            this.txtCommunicationSignal.TextFormatter = new Omron.Controls.UI.Common.HTMLConverter.HtmlFormatter();
            // The HTML formatter makes the "<br />" in the texts below render as a line break
            // between title and note.
            this.txtPoleDetectionMethod.TextFormatter = new Omron.Controls.UI.Common.HTMLConverter.HtmlFormatter();

            // Joins the title and its note with an HTML line break, formatted with the invariant
            // culture.
            string communicationSignalString = string.Format(CultureInfo.InvariantCulture, "{0}<br />{1}", Omron.Common.Resources.Resources.G5Wizard_MagneticPoleSettings_Communication, Omron.Common.Resources.Resources.G5Wizard_MagneticPoleSettings_Communication_Note);
            string magnetPoleSignalNotString = string.Format(CultureInfo.InvariantCulture, "{0}<br />{1}", Omron.Common.Resources.Resources.G5Wizard_MagneticPoleSettings_Method, Omron.Common.Resources.Resources.G5Wizard_MagneticPoleSettings_Method_Note);

            this.txtCommunicationSignal.Text = communicationSignalString;

            this.txtPoleDetectionMethod.Text = magnetPoleSignalNotString;

            this.groupCommutationSignalParameters.Header = Omron.Common.Resources.Resources.G5Wizard_MagneticPoleSettings_Parameters;

            // Runs last, after the text resources are in place.
            this.SetHelpImage();
        }

        private void SetHelpImage()
        {
            // Captions ending in "ECT-L" get one picture; every other model, and no model (the
            // parameterless constructor), gets the other.
            System.Drawing.Bitmap bitmapImage = this.Model != null && this.Model.Device.Connection.Firmware.Model.Caption.EndsWith("ECT-L") ? ImageResources.CSExplanation_KNETCL : ImageResources.CSExplanation_KTL;
            // Converts the GDI bitmap to a WPF ImageSource of the same width and height via its
            // HBITMAP handle.
            ImageSource imageSource = Imaging.CreateBitmapSourceFromHBitmap(bitmapImage.GetHbitmap(), IntPtr.Zero, System.Windows.Int32Rect.Empty, System.Windows.Media.Imaging.BitmapSizeOptions.FromWidthAndHeight(bitmapImage.Width, bitmapImage.Height));
            this.imgHelpMagneticPoleDetectionMethod.Source = imageSource;
        }

        /// <summary>
        /// The load form component.
        /// </summary>
        private void LoadFormComponent()
        {
            // Re-create parameter editor by itself
            this.parameterEditor = new PEControl();
            // Help is turned off at creation; LoadParameters sets it off again after each load.
            this.parameterEditor.ParameterHelpVisible = false;

            // The editor is created once for the page's lifetime and placed into hostParameter;
            // later loads only refill it.
            this.hostParameter.Child = parameterEditor;
            // Needs Model.Device and Model.ParentApplication, so this runs only from the
            // model-taking constructor.
            this.paramEditorUtils = new ParameterEditorUtilities(Model.Device, Model.ParentApplication);
            this.paramEditorUtils.InitParamEdit(this.parameterEditor);
        }

        /// <summary>
        /// The load parameters.
        /// </summary>
        private void LoadParameters()
        {
            // The filter follows selectedMethod; before any method is known it is 0, which maps to
            // the method 2 filter.
            ParameterFilter parameterFilter = this.GetParameterFilter(this.selectedMethod);
            
            // Load the parameters
            this.parameterList = this.paramEditorUtils.MakeParametersVisible(
                this.Model.MotorSetupManager.GetParameters(parameterFilter)) as List<ICAParameter>;

            // The list replaces whatever the editor showed for the previous method.
            this.parameterEditor.LoadParameter(this.parameterList);

            // Load the parameters
            this.parameterEditor.FocusParameterFirstVisible();
            this.parameterEditor.Online = false; // temporarily lock the editor
            this.parameterEditor.ShowHelp = false;
            this.parameterEditor.ShowFilterToolBar = false;
            this.parameterEditor.ParameterHelpVisible = false;
            this.parameterEditor.ShowMoreInfoColumn = false;
            // Refresh comes after every display flag is set so the editor redraws with all of them
            // applied.
            this.parameterEditor.Refresh();
        }

        /// <summary>
        /// The init.
        /// </summary>
        private void Init()
        {

            this.isOnline = this.Model.MotorSetupManager.IsOnline;

            ICAParameter pnMagneticPoleSensingMethod;
            EncoderType encoder;
            // The success result is not checked; encoder is used below as returned.
            this.Model.MotorSetupManager.TryGetEncoderType(out encoder);

            if (this.Model.MotorSetupManager.TryGetMagneticPoleSensingMethod(out pnMagneticPoleSensingMethod))
            {

                // The current parameter value decides which combo entry is preselected.
                this.selectedMethod = pnMagneticPoleSensingMethod.CurrentValue;
                // Zero is treated as no method set and replaced by the first valid method for the
                // encoder; for example, a valid list of {1, 2} turns 0 into 1.
                if (this.selectedMethod == 0)
                {
                    this.selectedMethod = this.GetDefaultMethod(encoder);
                }

                this.LoadMagneticPoleSensingMethod(encoder, pnMagneticPoleSensingMethod);
            }

            // Runs even when the method parameter is not found, using whatever selectedMethod
            // already holds.
            this.LoadParameters();
        }

        /// <summary>
        /// The load magnetic pole sensing method.
        /// </summary>
        private void LoadMagneticPoleSensingMethod(EncoderType encoder, ICAParameter methodParameter)
        {
            int index = 0;
            // Clearing the items resets the selection, so SelectedIndex is -1 unless a match below
            // sets it.
            this.comboMagneticPoleSelection.Items.Clear();

            if (methodParameter.Options != null)
            {

                // Clear earlier items
                this.comboMagneticPoleSelection.Items.Clear();
                foreach (ICAOption option in methodParameter.Options)
                {
                    // The valid method values for the current encoder type, as defined by the
                    // model.
                    int[] validMethod = this.Model.EncoderTypeValidMethods[encoder];
                    bool isValid = false;
                    // Linear search of the option value among the valid methods; options not
                    // listed for the encoder are left out of the combo.
                    for (int i = 0; i < validMethod.Length; i++)
                    {
                        if (validMethod[i] == option.Value)
                        {
                            isValid = true;
                            break;
                        }
                    }

                    if (isValid)
                    {
                        index = this.comboMagneticPoleSelection.Items.Add(option);
                        // The entry matching selectedMethod becomes the selection; later matches
                        // would override earlier ones.
                        if (option.Value == this.selectedMethod)
                        {
                            this.comboMagneticPoleSelection.SelectedIndex = index;
                        }
                    }
                }
            }

            // Validate that the combo has been set;
            if (this.comboMagneticPoleSelection.SelectedIndex == -1)
            {
                // Fallback when no entry matched. If 2 is not in the combo either, nothing is
                // selected while selectedMethod still reads 2.
                this.selectedMethod = 2; // Set default (method 2)
                // Counts the combo position while searching for the entry with value 2. For
                // example, entries {1, 2} give loop 0 for value 1, then loop 1 for value 2, and
                // SelectedIndex becomes 1.
                int loop = 0;
                foreach (var combovalue in this.comboMagneticPoleSelection.Items)
                {
                    ICAOption convertedValue = combovalue as ICAOption;
                    if (convertedValue != null)
                    {
                        if (convertedValue.Value == this.selectedMethod)
                        {
                            this.comboMagneticPoleSelection.SelectedIndex = loop;
                            break;
                        }
                        else
                        {
                            ++loop;
                        }
                    }
                }
            }
        }

        private double GetDefaultMethod(EncoderType encoder)
        {
            // Takes the first entry of the encoder's valid methods list.
            return this.Model.EncoderTypeValidMethods[encoder][0];
        }

        private ParameterFilter GetParameterFilter(double method)
        {
            // The cast truncates the double, so 2.0 becomes 2; any other value, 0 included, falls
            // to the method 2 filter, matching the fallback choice in
            // LoadMagneticPoleSensingMethod.
            switch ((int)method)
            {
                case 1:
                    return ParameterFilter.MagneticPoleDetectionMethod1;

                case 2:
                    return ParameterFilter.MagneticPoleDetectionMethod2;

                case 3:
                    return ParameterFilter.MagneticPoleDetectionMethod3;

                default:
                    return ParameterFilter.MagneticPoleDetectionMethod2;
            }
        }

        /// <summary>
        /// The selection changed event handler.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void ComboMagneticPoleSelectionSelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Skips changes before the first Loaded event and the null selection that clearing the
            // items causes.
            if (!this.isLoaded || this.comboMagneticPoleSelection.SelectedItem == null)
            {
                return;
            }

            // A user change is written through the manager before the parameter list is reloaded
            // for the new filter.
            this.selectedMethod = ((ICAOption)this.comboMagneticPoleSelection.SelectedItem).Value;
            this.Model.MotorSetupManager.SetMagneticPoleSensingMethod(this.selectedMethod);
            this.LoadParameters();
        }

        /// <summary>
        /// The tooltip close click.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void TooltipCloseClick(object sender, RoutedEventArgs e)
        {
            // Close the tooltip
            HelpTooltip.IsOpen = false;
        }

        /// <summary>
        /// The tooltip open click.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void TooltipOpenClick(object sender, RoutedEventArgs e)
        {
            // Open the tooltip
            HelpTooltip.IsOpen = true;
        }

        #endregion Methods
    }
}
