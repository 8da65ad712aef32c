namespace Omron.Controls.MotorSetup.Pages
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    using Omron.Common.DataModel;
    using Omron.Controls.WpfBaseWizard;
    using Omron.Drives.WizardEngine;

    /// <summary>
    /// Interaction logic for Encoder Resolution Control
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1506:ElementsMustNotBeMadeUpOfTooManyLines", Justification = "InitializeComponent is auto generated")]
    [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1649:FileHeaderFileNameDocumentationMustMatchTypeName", Justification = "file name not match, FxCop block will fix")]
    public partial class EncoderControl : UserControl, IWizardStep
    {
        #region Fields

        /// <summary>
        /// Index of the scale type parameter, matched against ICAParameter.Index when parameters
        /// change.
        /// </summary>
        private const string ParameterScaleType = "Pn323";

        /// <summary>
        /// Index of the encoder direction parameter, matched the same way.
        /// </summary>
        private const string ParameterEncoderDirection = "Pn326";

        /// <summary>
        /// Index of the encoder resolution parameter, matched the same way.
        /// </summary>
        private const string ParameterEncoderResolution = "Pn901";
        
        private LinearMotorSetupWizardModel model;

        private IWizardEngine engine;

        private IWizardPage page;

        private bool isLoaded;

        #endregion


        #region Constructors and Destructor

        /// <summary>
        /// Initializes a new instance of the EncoderControl class.
        /// Creates EncoderControl UserControl instance
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "It is the convention in windows user controls.")]
        public EncoderControl()
        {
            // White until the first Loaded, when DoubleUpDownStyleAssign replaces it from the
            // "TextBrush" resource.
            this.DecimalUpDownForegroundBrush = new SolidColorBrush(Colors.White);
            this.InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the EncoderControl class.
        /// Creates EncoderControl UserControl instance 
        /// Assign datacontext with file manager.
        /// </summary>
        /// <param name="model">Parameter setup wizard model object</param>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "It is the convention in windows user controls.")]
        public EncoderControl(LinearMotorSetupWizardModel model)
        {
            this.DecimalUpDownForegroundBrush = new SolidColorBrush(Colors.White);
            this.InitializeComponent();
            this.Model = model;
            // Only the up-down gets the model as DataContext; the other controls are filled from
            // code. With UpdateSourceTrigger=PropertyChanged each edit reaches Model.Resolution at
            // once.
            this.txtEncoderResolution.DataContext = this.Model;
            this.LoadStrings();
            this.Loaded += this.EncoderControlLoaded;
            // The parameter manager holds a reference to this control until Dispose removes the
            // handler.
            this.Model.Device.ParameterManager.ParameterChanged += this.ParameterManagerParameterChanged;
            this.Model.IsOnline = this.Model.MotorSetupManager.IsOnline;
        }
        #endregion
        
        #region Implements IWizardStep
        /// <summary>
        /// Property changed event
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Gets or sets a value indicating whether it allows or not to publish the changes in the model 
        /// </summary>
        public bool IsNotifying { get; set; } = true;

        /// <summary>
        /// Gets or sets the Engine.
        /// </summary>
        /// <value>
        /// The Engine.
        /// </value>
        public IWizardEngine Engine
        {
            get
            {
                return this.engine;
            }

            set
            {
                this.engine = value;
            }
        }

        /// <summary>
        /// Gets or sets the Page.
        /// </summary>
        /// <value>
        /// The Page.
        /// </value>
        public IWizardPage Page
        {
            get
            {
                return this.page;
            }

            set
            {
                this.page = value;
            }
        }

        /// <summary>
        /// Gets or sets the Model.
        /// </summary>
        /// <value>
        /// The Model.
        /// </value>
        public LinearMotorSetupWizardModel Model
        {
            get
            {
                return this.model;
            }

            private set
            {
                this.model = value;
            }
        }

        /// <summary>
        /// Gets or sets the decimal up down content brush.
        /// </summary>
        /// <value>
        /// The decimal up down content brush.
        /// </value>
        public SolidColorBrush DecimalUpDownContentBrush { get; set; }

        /// <summary>
        /// Gets or sets the decimal up down foreground brush.
        /// </summary>
        /// <value>
        /// The decimal up down foreground brush.
        /// </value>
        public SolidColorBrush DecimalUpDownForegroundBrush { get; set; }
        #endregion

        #region Methods
        #region Common methods

        /// <summary>
        /// Method that handles the situation when the step has conditional behavior
        /// </summary>
        /// <returns>The relative position of the destination step</returns>
        public int ConditionalNextStep()
        {
            return 0;
        }

        /// <summary>
        /// This method is called when the engine or screen is disposed.
        /// </summary>
        public void Dispose()
        {
            // The parameterless constructor subscribes nothing, so handlers are removed only when
            // a model was given.
            if (this.Model != null)
            {
                this.Loaded -= this.EncoderControlLoaded;
                this.Model.Device.ParameterManager.ParameterChanged -= this.ParameterManagerParameterChanged;
            }
        }

        /// <summary>
        /// This method is called right before sets the scroll viewer to the scrollable control.
        /// </summary>
        /// <param name="scrollViewer">The scrollViewer apply to the step using so the page don't need to implement one</param>
        public void SetScrollViewer(ScrollViewer scrollViewer)
        {
        }

        /// <summary>
        /// Notifies the of property change.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        public void NotifyOfPropertyChange(string propertyName)
        {
            // While IsNotifying is false, property changes are not published.
            if (this.IsNotifying && this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Occurs when [parameter monitor changed] [the specified pars].
        /// </summary>
        /// <param name="pars">The collection of Parameters value which is changed.</param>
        public virtual void OnParameterMonitorChanged(ICollection<ICAParameter> pars)
        {
        }
        #endregion
        #region Private methods
        /// <summary>
        /// Handles the Loaded event of the EncoderControl.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void EncoderControlLoaded(object sender, RoutedEventArgs e)
        {
            // Loaded can fire again when the page is shown again; styling and activating the next
            // page happen only the first time, while parameters are reloaded every time.
            if (!this.isLoaded)
            {
                this.DoubleUpDownStyleAssign();
                LinearMotorSetupWizardController.SetWizardPageActiveState(this.Engine.NextPage, true);
            }
            this.LoadParameters();

            // Set only after LoadParameters, so the radio button checked while loading does not
            // pass the guard in RdbEncoderTypeCheckedChanged and is not written back to the drive.
            this.isLoaded = true;

            // The Sincos option is shown only for zone ids 1 and 2; this is checked on every
            // Loaded, not just the first.
            if (this.Model.Zone.Id == 1 || this.Model.Zone.Id == 2)
            {
                this.rdbEncoderTypeSincos.Visibility = Visibility.Visible;
            }
            else
            {
                this.rdbEncoderTypeSincos.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Handles the Checked event of the rdbEncoderType control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void RdbEncoderTypeCheckedChanged( object sender, EventArgs e)
        {
            // Checked also fires when SelectEncoderType checks a button during the first load;
            // ignoring it then keeps the drive's stored type from being rewritten.
            if (!this.isLoaded)
            {
                return;
            }

            if ((sender as RadioButton).IsChecked.Value)
            {
                EncoderType encoderType;
                // Each radio button's Tag must match an EncoderType member name exactly.
                // Enum.Parse is case-sensitive and throws for any other text.
                encoderType = (EncoderType)Enum.Parse(typeof(EncoderType), (sender as Control).Tag.ToString());
                this.Model.MotorSetupManager.SetEncoderType(encoderType);
                // A type picked by the user always resets the resolution default, since isLoaded
                // is true past the guard above.
                this.SetDefaultEncoderResolution(this.isLoaded);
            }
        }

        /// <summary>
        /// Handles the SelectionChanged event of the cboEncoderDirection control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Controls.SelectionChangedEventArgs"/> instance containing the event data.</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Any exception while saving the data shold not affect further")]
        private void CboEncoderDirectionSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Clearing Items in LoadEncoderDirection raises SelectionChanged with no selected
            // item; both that and the initial load are ignored here.
            if (!this.isLoaded || this.cboEncoderDirection.SelectedItem == null)
            {
                return;
            }

            try
            {
                this.Model.MotorSetupManager.SetEncoderDirection((double)((ICAOption)this.cboEncoderDirection.SelectedItem).Value);
            }
            catch (Exception ex)
            {
                // A failed write is only logged when a logger exists; the combo box keeps showing
                // the new selection.
                if (this.Model.Logger != null)
                {
                    this.Model.Logger.LogError("g5parametersetup", "Error saving the direction in encoder control", ex);
                }
            }
        }
        /// <summary>
        /// Handles the ParameterChanged event of the ParameterManager control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Omron.Common.DataModel.ParameterChangedEventArgs"/> instance containing the event data.</param>
        private void ParameterManagerParameterChanged(object sender, ParameterChangedEventArgs e)
        {
            ////Below check is added when selecting one zone to communicate through PEND routing, 
            ////the main thread is initializing another zone becasue of this throwing exception with message "The calling thread cannot access this object because a different thread owns it."
            if (!this.Dispatcher.CheckAccess())
            {
                // Invoke is synchronous, so the worker thread waits until the UI thread has
                // handled the change.
                this.Dispatcher.Invoke(new Action(() => { this.ParameterManagerParameterChanged(sender, e); }));
                return;
            }

            if (e.Parameters.Count > 0)
            {
                foreach (ICAParameter par in e.Parameters)
                {
                    if (par.Index.Equals(ParameterScaleType))
                    {
                        // The type is read again from MotorSetupManager rather than from par.
                        this.SelectEncoderType();
                    }
                    else if (par.Index.Equals(ParameterEncoderDirection))
                    {
                        // Only the selection is updated; the option list stays as loaded, so
                        // before the first load the combo box is empty and nothing is selected.
                        this.SetEncoderDirection(par);
                    }
                    else if (par.Index.Equals(ParameterEncoderResolution))
                    {
                        this.LoadEncoderResolution(par);
                    }
                }
            }
        }

        /// <summary>
        /// Loads the strings.
        /// </summary>
        private void LoadStrings()
        {
            this.lbExternalEncoderDirection.Content = Omron.Common.Resources.Resources.G5Wizard_EncoderPage_ExternalEncoderDirection;
            this.lbWelcomeFirstLine.Content = Omron.Common.Resources.Resources.G5Wizard_EncoderPage_EncoderSelection;
            this.lbWelcomeSecondLine.Content = Omron.Common.Resources.Resources.G5Wizard_EncoderPage_SelectType;
            this.lbExternalEncoderDirectionHelper.Content = Omron.Common.Resources.Resources.G5Wizard_EncoderPage_SelectExternalEncoder;
            this.rdbEncoderTypeABPulse.Content = Omron.Common.Resources.Resources.G5Wizard_EncoderPage_FirstOption;
            this.rdbEncoderTypeSincos.Content = Omron.Common.Resources.Resources.Controls_MotorSetup_Label_Encodertype_SINCOS;
            this.rdbEncoderTypeSerialIncremental.Content = Omron.Common.Resources.Resources.G5Wizard_EncoderPage_SecondOption;
            this.rdbEncoderTypeSerialAbsolute.Content = Omron.Common.Resources.Resources.G5Wizard_EncoderPage_ThirdOption;
            this.lbExternalEncoderResolution.Content = Omron.Common.Resources.Resources.G5Wizard_EncoderPage_ExternalEncoderResolution;
            this.lbExternalEncoderResolutionHelper.Content = Omron.Common.Resources.Resources.G5Wizard_EncoderPage_InputTheResolution;
            this.lbExternalEncoderDirection.Content = Omron.Common.Resources.Resources.G5Wizard_EncoderPage_ExternalEncoderDirection;
            this.lbExternalEncoderDirectionHelper.Content = Omron.Common.Resources.Resources.G5Wizard_EncoderPage_SelectExternalEncoder;
            this.lbExternalEncoderDirectionNote.Content = Omron.Common.Resources.Resources.G5Wizard_EncoderPage_Note;
            this.lbExternalEncoderDirectionHelperNote.Content = Omron.Common.Resources.Resources.G5Wizard_EncoderPage_Online;
        }

        /// <summary>
        /// Loads the parameters.
        /// </summary>
        private void LoadParameters()
        {
            ICAParameter par;

            this.SelectEncoderType();

            // A missing resolution or direction parameter leaves that control as it was.
            if (this.Model.MotorSetupManager.TryGetEncoderResolution(out par))
            {
                this.LoadEncoderResolution(par);
            }

            if (this.Model.MotorSetupManager.TryGetEncoderDirection(out par))
            {            
                this.LoadEncoderDirection(par);
            }
        }

        /// <summary>
        /// Sets the default encoder resolution.
        /// </summary>
        /// <param name="resetResolution">if set to <c>true</c> [reset resolution].</param>
        private void SetDefaultEncoderResolution(bool resetResolution)
        {
            double defaultResolution, increment;
            this.Model.SetDefaultEncoderResolution(out defaultResolution, out increment, resetResolution);
            // The model supplies the default and the step size for the current encoder type; the
            // resolution itself is set through the model when reset is true.
            this.txtEncoderResolution.DefaultValue = defaultResolution;
            this.txtEncoderResolution.Increment = increment;
        }

        /// <summary>
        /// Resets the foreground and background brushes.
        /// </summary>
        private void DoubleUpDownStyleAssign()
        {
            // DoubleUpDown's ForeGround and Background brushes are private and it will not update if we change the background color dynamically.
            // TextBrush will not work if the color contains lose of background brush value. (Add / Remove new Styles)
            if (this.TryFindResource("TextBrush") is SolidColorBrush)
            {
                // Both brushes come from the same "TextBrush" resource; only their fallbacks
                // differ, black for content and white for foreground.
                this.DecimalUpDownContentBrush = this.TryFindResource("TextBrush") as SolidColorBrush;
            }
            else
            {
                this.DecimalUpDownContentBrush = new SolidColorBrush(Colors.Black);
            }

            if (this.TryFindResource("TextBrush") is SolidColorBrush)
            {
                this.DecimalUpDownForegroundBrush = this.TryFindResource("TextBrush") as SolidColorBrush;
            }
            else
            {
                this.DecimalUpDownForegroundBrush = new SolidColorBrush(Colors.White);
            }
        }

        /// <summary>
        /// Selects the type of the encoder.
        /// </summary>
        private void SelectEncoderType()
        {
            EncoderType encoderType;
            this.Model.MotorSetupManager.TryGetEncoderType(out encoderType);

            // if selection is none, explicitly set the encoder type as ABPulse
            if (encoderType == EncoderType.None)
            {
                // A drive with no type set is shown as ABPulse.
                encoderType = EncoderType.ABPulse;
            }

            // ABPulse also stays selected for any EncoderType value not handled in the switch.
            RadioButton rdbEncoder = this.rdbEncoderTypeABPulse;

            switch (encoderType)
            {
                case EncoderType.ABPulse:
                    rdbEncoder = this.rdbEncoderTypeABPulse;
                    break;
                case EncoderType.Sincos:
                    rdbEncoder = this.rdbEncoderTypeSincos;
                    break;
                case EncoderType.SerialIncremental:
                    rdbEncoder = this.rdbEncoderTypeSerialIncremental;
                    break;
                case EncoderType.SerialAbsolute:
                    rdbEncoder = this.rdbEncoderTypeSerialAbsolute;
                    break;
            }

            // Only check the button when it is not already checked, so a refresh with an unchanged
            // type raises no Checked event and causes no write to the drive.
            if (rdbEncoder.IsChecked == null || !rdbEncoder.IsChecked.Value)
            {
                rdbEncoder.IsChecked = true;
            }
        }

        /// <summary>
        /// Loads the encoder direction combobox.
        /// </summary>
        /// <param name="directionParameter">The direction parameter.</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Any exception while saving the data shold not affect further")]
        private void LoadEncoderDirection(ICAParameter directionParameter)
        {
            // Empty the combo box before adding the items
            this.cboEncoderDirection.Items.Clear();

            // Add the options to combo box 
            if (directionParameter.Options != null)
            {
                foreach (ICAOption option in directionParameter.Options)
                {
                    this.cboEncoderDirection.Items.Add(option);
                }
            }

            this.SetEncoderDirection(directionParameter);
        }

        /// <summary>
        /// Sets the encoder direction to combobox.
        /// </summary>
        /// <param name="directionParameter">The direction parameter.</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Any exception while saving the data shold not affect further")]
        private void SetEncoderDirection(ICAParameter directionParameter)
        {
            ////Select the appropriate combo box option
            ICAOption par;
            foreach (var item in this.cboEncoderDirection.Items)
            {
                par = item as ICAOption;
                // CurrentValue is truncated to int before comparing with the option value. When no
                // option matches, the previous selection stays.
                if (par.Value == (int)directionParameter.CurrentValue)
                {
                    // Once loaded, this raises SelectionChanged, which sends the selected value
                    // back through MotorSetupManager.SetEncoderDirection.
                    this.cboEncoderDirection.SelectedValue = (ICAOption)par;
                    break;
                }
            }
        }

        /// <summary>
        /// Loads the encoder resolution.
        /// </summary>
        /// <param name="resolutionParameter">The resolution parameter.</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Any exception while saving the data shold not affect further")]
        private void LoadEncoderResolution(ICAParameter resolutionParameter)
        {
            double parValue = resolutionParameter.CurrentValue;

            // Widen the range before setting the value so the up-down does not clamp the drive's
            // current value against a narrower range left from an earlier load. The exact
            // parameter range is applied at the end, once the value and default are set.
            this.txtEncoderResolution.Maximum = Math.Max(resolutionParameter.Maximum, this.txtEncoderResolution.Maximum.Value);
            this.txtEncoderResolution.Minimum = Math.Min(resolutionParameter.Minimum, this.txtEncoderResolution.Minimum.Value);
            this.txtEncoderResolution.TextAlignment = TextAlignment.Right;
            this.lblDistanceUnits.Content = resolutionParameter.Unit;

            this.txtEncoderResolution.CultureInfo = this.Model.CurrentCulture;
            // Precision sets the decimals shown, e.g. precision 3 gives "F3", so 1.5 displays as
            // 1.500 using the model's culture.
            this.txtEncoderResolution.FormatString = string.Format("F{0}", resolutionParameter.Precision);

            this.Model.Resolution = parValue;

            // Reset only on the first load (isLoaded is still false here when called from the
            // Loaded handler) and only when the drive still holds its default. Later refreshes
            // from ParameterChanged pass false so the user's entered resolution is kept.
            var resetResolution = !this.isLoaded && resolutionParameter.CurrentValue == resolutionParameter.DefaultValue;
            this.SetDefaultEncoderResolution(resetResolution);

            // Narrow to the parameter's own range only now, after Model.Resolution and the default
            // have been applied under the widened range.
            this.txtEncoderResolution.Maximum = resolutionParameter.Maximum;
            this.txtEncoderResolution.Minimum = resolutionParameter.Minimum;
        }
        #endregion
        #endregion
    }
}
