/*
 * Drives a wizard page for a drive's basic settings: the motion controller, the control mode and
 * the absolute encoder operation switch. Initialize wires the view and the drive model events,
 * fills the combo box and builds one radio button per choice, and puts each choice's
 * ParameterValueModel in the button's Tag. A control mode or switch click writes that model's
 * LatestCode into the wizard parameter value. A control mode or motion controller change swaps the
 * old choice's parameter restrictions for the new one's in the drive model, and
 * currentSelectedControlMode records which control mode restrictions are active. When the drive
 * model reports changed restrictions, ApplyRestrictions re-styles and re-checks the buttons and
 * rebuilds the error, warning and info text.
 */
using System;
using System.Collections.ObjectModel;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Omron.Common.CXDrive.Resources;
using Omron.Common.DataModel;
using Omron.Common.WizardBase;
using Omron.Controls.PE4NET;
using Omron.Controls.PE4NET.ViewModels;

namespace Omron.Controls.ParameterSetup
{
    /// <summary>
    /// Manager is not declared here and is set in Initialize, so every member that reads Manager or
    /// view depends on Initialize having run first.
    /// </summary>
    public class BasicSettingsPageViewModel : ViewModelBase
    {
        /// <summary>
        /// Static, so the chosen motion controller is shared by every instance of this page. It
        /// starts as null, which matches no Id, so the combo box then stays on its first item.
        /// </summary>
        private static string lastSelectedMotionControllerId;
        /// <summary>
        /// Stays true until the first Loaded event, so the upload prompt in OnViewLoaded is shown
        /// at most once per instance.
        /// </summary>
        private bool isInitiallyLoaded = true;
        private BasicSettingsPage view;
        private ObservableCollection<MotionControllerModel> motionControllers;
        private string errorMessages;
        private string warningMessages;
        private string infoMessages;
        private IDriveModel driveModel;
        /// <summary>
        /// The control mode whose restrictions are currently added to the drive model. While it is
        /// null, the next selection adds its restrictions instead of swapping them.
        /// </summary>
        private ParameterValueModel currentSelectedControlMode;
        /// <summary>
        /// Set by ForceSetControlModeSetting when the wizard value was an excluded control mode and
        /// was reset to 0. While it is true, ValidateSettings adds an info line about that reset.
        /// </summary>
        private bool isControlModeChangedFromDoNotSet;

        public string PageGroupName { get; private set; }
        public string PageTitle { get; private set; }
        public string WelcomeMessage { get; private set; }

        public string MotionControllerTitle { get; private set; }
        public string MotionControllerDescription { get; private set; }
        /// <summary>
        /// Created in InitializeControls and filled in SetupMotionControllerSetting, so it is null
        /// before Initialize and empty when the drive cannot select a motion controller.
        /// </summary>
        public ObservableCollection<MotionControllerModel> MotionControllers
        {
            get { return this.motionControllers; }
        }

        public string ControlModeTitle { get; private set; }
        public string ControlModeParameter { get; private set; }
        public string ControlModeDescription { get; private set; }

        public string AbsoluteEncoderOperationTitle { get; private set; }
        public string AbsoluteEncoderOperationParameter { get; private set; }
        public string AbsoluteEncoderOperationDescription { get; private set; }

        /// <summary>
        /// Like WarningMessages and InfoMessages, PropertyChanged is raised only when the text
        /// actually differs, so ValidateSettings can assign it every time without spurious
        /// notifications.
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

        /// <summary>
        /// Looked up on every read using Manager.CurrentCulture and never announced through
        /// PropertyChanged, so a binding shows the culture that was current when it read the value.
        /// </summary>
        public string AbsoluteEncoderSetupTitle
        {
            get
            {
                return StringResources.ResourceManager.GetString(
                    "ParameterSetup_Text_BasicAbsoluteEncoderSetupTitle",
                    Manager.CurrentCulture);
            }
        }

        public string AbsoluteEncoderSetupDescription
        {
            get
            {
                return StringResources.ResourceManager.GetString(
                    "ParameterSetup_Text_BasicAbsoluteEncoderSetupDescription",
                    Manager.CurrentCulture);
            }
        }

        public string AbsoluteEncoderSetupButtonContent
        {
            get
            {
                return StringResources.ResourceManager.GetString(
                    "ParameterSetup_Text_BasicAbsoluteEncoderSetupButtonContent",
                    Manager.CurrentCulture);
            }
        }

        public string AbsoluteEncoderSetupAdditionalDescription
        {
            get
            {
                return StringResources.ResourceManager.GetString(
                    "ParameterSetup_Text_BasicAbsoluteEncoderSetupDescriptionAdditional",
                    Manager.CurrentCulture);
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
        /// Like the other drive-dependent texts, this is set once in LoadDriveDependentInformation
        /// and never announced through PropertyChanged.
        /// </summary>
        public string OnlineNotification { get; private set; }

        /// <summary>
        /// The order matters: Manager must be set before driveModel is read from it, and
        /// InitializeControls creates motionControllers and hooks SelectionChanged before
        /// LoadDriveDependentInformation sets SelectedIndex. That way the first selection's
        /// restrictions pass through OnMotionControllersComboBoxSelectionChanged.
        /// </summary>
        public void Initialize(G5ParameterSetupManager manager, BasicSettingsPage view)
        {
            this.Manager = manager;
            this.view = view;

            this.view.Loaded += this.OnViewLoaded;
            this.view.absoluteEncoderStatusButton.Click += this.OnAbsoluteEncoderStatusButtonClick;

            this.driveModel = this.Manager.DriveModel;
            // Whenever the drive model raises this event, the page re-applies all restrictions and
            // validates again through ApplyRestrictions.
            this.driveModel.ParameterRestrictionChanged += new EventHandler<ParameterRestrictionsChangedEventArgs>(this.OnParameterRestrictionChanged);
            this.driveModel.ParametersUploaded += new EventHandler(this.OnParametersUploaded);

            this.InitializeControls();
            this.LoadDriveDependentInformation();
        }

        /// <summary>
        /// The isOnline argument is not read. UpdateAbsoluteEncoderStatusButtonState asks the
        /// device for its online state itself.
        /// </summary>
        public void OnOnlineStatusChanged(bool isOnline)
        {
            this.UpdateAbsoluteEncoderStatusButtonState();
        }

        /// <summary>
        /// Returns the Tag of the first checked RadioButton. The result is null when the collection
        /// is null, when no button is checked, or when that button's Tag is not a
        /// ParameterValueModel.
        /// </summary>
        private static ParameterValueModel GetCurrentRadioButtonValue(UIElementCollection radioButtonCollection)
        {
            ParameterValueModel selectedModel = null;

            if (radioButtonCollection != null)
            {
                RadioButton rb;

                foreach (var child in radioButtonCollection)
                {
                    rb = child as RadioButton;

                    if (rb != null && rb.IsChecked == true)
                    {
                        selectedModel = rb.Tag as ParameterValueModel;
                        break;
                    }
                }
            }

            return selectedModel;
        }

        /// <summary>
        /// The title and body styles are applied only when both resources are found; otherwise the
        /// styles from the view's markup stay in place.
        /// </summary>
        private void InitializeControls()
        {
            this.PageGroupName = StringResources.ParameterSetup_Text_WizardPageGroup_ParameterSetup;

            this.motionControllers = new ObservableCollection<MotionControllerModel>();
            this.ErrorMessages = string.Empty;
            this.WarningMessages = string.Empty;
            this.InfoMessages = string.Empty;

            Style titleTextBlockStyle = this.view.FindResource("TitleTextBlockStyle") as Style;
            Style textBlockStyle = this.view.FindResource("TextBlockStyle") as Style;
            if (titleTextBlockStyle != null && textBlockStyle != null)
            {
                this.view.motionControllerTitleTextBlock.Style = titleTextBlockStyle;
                this.view.absoluteEncoderOperationTitleTextBlock.Style = titleTextBlockStyle;
                this.view.absoluteEncoderOperationParameterTextBlock.Style = titleTextBlockStyle;
                this.view.absoluteEncoderOperationDescriptionTextBlock.Style = textBlockStyle;
            }

            this.view.motionControllersComboBox.SelectionChanged += this.OnMotionControllersComboBoxSelectionChanged;
        }

        /// <summary>
        /// The texts come from the drive model, so they differ between drives. The three setup
        /// calls run last, with the motion controller first, so its restrictions are already in the
        /// drive model when the control mode buttons check IsParameterRestrictionSatisfied.
        /// </summary>
        private void LoadDriveDependentInformation()
        {
            this.PageTitle = this.driveModel.Text_BasicPageTitle;
            this.WelcomeMessage = this.driveModel.Text_BasicWelcomeMessage;

            this.MotionControllerTitle = this.driveModel.Text_BasicMotionControllerTitle;
            this.MotionControllerDescription = this.driveModel.Text_BasicMotionControllerDescription;

            this.ControlModeTitle = this.driveModel.Text_BasicControlModeTitle;
            this.ControlModeParameter = this.driveModel.Text_BasicControlModeParameter;
            this.ControlModeDescription = this.driveModel.Text_BasicControlModeDescription;

            this.AbsoluteEncoderOperationTitle = this.driveModel.Text_BasicAbsoluteEncoderOperationTitle;
            this.AbsoluteEncoderOperationParameter = this.driveModel.Text_BasicAbsoluteEncoderOperationParameter;
            this.AbsoluteEncoderOperationDescription = this.driveModel.Text_BasicAbsoluteEncoderOperationDescription;

            this.OnlineNotification = this.driveModel.Text_OnlineNotification;

            this.SetupMotionControllerSetting();
            this.SetupControlModeSetting();
            this.SetupAbsoluteEncoderOperationSwitchSetting();
        }

        #region SetupEachSettingItemsMethods
        /// <summary>
        /// Setting SelectedIndex to 0 fires SelectionChanged with only an added item, which adds
        /// that controller's restrictions. Moving to a remembered index then fires it with removed
        /// and added items, which swaps the restrictions.
        /// </summary>
        private void SetupMotionControllerSetting()
        {
            if (this.driveModel.CanSelectMotionController == true)
            {
                foreach (var mcModel in this.driveModel.AvailableMotionControllers)
                {
                    this.motionControllers.Add(mcModel);
                }

                // ComboBox cannot be null in this place
                this.view.motionControllersComboBox.SelectedIndex = 0;

                // Example: if lastSelectedMotionControllerId equals the Id at index 2, the index
                // moves from 0 to 2 and the restrictions of item 0 are replaced by those of item
                // 2.
                for (int i = 0; i < this.driveModel.AvailableMotionControllers.Count; i++)
                {
                    if (this.driveModel.AvailableMotionControllers[i].Id.Equals(lastSelectedMotionControllerId, StringComparison.InvariantCulture))
                    {
                        this.view.motionControllersComboBox.SelectedIndex = i;
                        break;
                    }
                }
            }
            else
            {
                // When no controller can be selected, the collection stays empty and the section
                // is greyed with the Unabled styles. Those styles are applied only if all three
                // resources exist.
                Style titleTextBlockStyle = this.view.FindResource("UnabledTitleTextBlockStyle") as Style;
                Style textBlockStyle = this.view.FindResource("UnabledTextBlockStyle") as Style;
                Style comboBoxStyle = this.view.FindResource("UnabledComboBoxStyle") as Style;

                if (titleTextBlockStyle != null && textBlockStyle != null && comboBoxStyle != null)
                {
                    this.view.motionControllerTitleTextBlock.Style = titleTextBlockStyle;
                    this.view.motionControllerDescriptionTextBlock.Style = textBlockStyle;
                    this.view.motionControllersComboBox.Style = comboBoxStyle;
                }
            }
        }

        /// <summary>
        /// Builds one radio button per control mode from the CurrentDocument value. A button is
        /// checked only if its mode's Codes contain the value cast to byte and the drive model says
        /// its restrictions are satisfied. Example: 3.0 becomes code 3, and 3.7 would also truncate
        /// to 3. If the value cannot be read, no buttons are created.
        /// </summary>
        private void SetupControlModeSetting()
        {
            double paramVal;
            if (this.driveModel.TryGetParameterValue(this.driveModel.ControlModeParameterIndex, ParameterValueType.CurrentDocument, out paramVal))
            {
                RadioButton rb;

                foreach (var controlMode in this.driveModel.ControlModes)
                {
                    rb = new RadioButton();
                    rb.Content = controlMode.Description;
                    rb.Tag = controlMode;

                    rb.Click += this.OnControlModeRadioButtonClick;

                    // A matching mode whose restrictions are not satisfied falls through both
                    // branches, so its button stays unchecked and ForceSetControlModeSetting
                    // decides instead.
                    if (controlMode.Codes.Contains((byte)paramVal))
                    {
                        if (this.driveModel.IsParameterRestrictionSatisfied(controlMode))
                        {
                            rb.IsChecked = true;
                            controlMode.LatestCode = (byte)paramVal;

                            this.currentSelectedControlMode = controlMode;
                            // The restrictions are added before the loop moves on, so later modes'
                            // IsParameterRestrictionSatisfied checks already see them.
                            this.driveModel.AddParameterRestrictions(controlMode.ParameterRestrictions);

                            this.isControlModeChangedFromDoNotSet = false;
                        }
                    }
                    else
                    {
                        rb.IsChecked = false;
                    }

                    this.view.controlModeStackPanel.Children.Add(rb);
                }
            }

            // Always runs, so that when no button was checked from the document value, the wizard
            // value gets a chance to select one.
            this.ForceSetControlModeSetting();
        }

        /// <summary>
        /// Acts only when no control mode button is checked and the wizard value can be read. It
        /// checks the first button whose Codes contain that value and swaps the restrictions of the
        /// previous mode for the new one's. ApplyRestrictions also calls it after every restriction
        /// change.
        /// </summary>
        private void ForceSetControlModeSetting()
        {
            double paramVal;
            if (GetCurrentRadioButtonValue(this.view.controlModeStackPanel.Children) == null
                && this.driveModel.TryGetParameterValue(this.driveModel.ControlModeParameterIndex, ParameterValueType.Wizard, out paramVal))
            {
                // When the torque signal is hidden and the wizard value is an excluded mode, the
                // wizard value is reset to 0 and the flag is raised. Example: an excluded value
                // becomes 0, and the button whose Codes contain 0 is then checked below.
                if (this.driveModel.IsHideTorqueSignal)
                {
                    if (this.driveModel.IsExcludedControlModeValue(paramVal))
                    {
                        paramVal = 0;
                        ReadOnlyCollection<ErrorInfo> errors;
                        this.driveModel.SetWizardParameterValue(this.driveModel.ControlModeParameterIndex, paramVal, out errors);
                        this.currentSelectedControlMode = null;

                        this.isControlModeChangedFromDoNotSet = true;
                    }
                    else
                    {
                        this.isControlModeChangedFromDoNotSet = false;
                    }
                }

                RadioButton rb;
                ParameterValueModel model;
                ReadOnlyCollection<ParameterRestriction> newRestrictions;

                foreach (var child in this.view.controlModeStackPanel.Children)
                {
                    rb = child as RadioButton;

                    if (rb != null)
                    {
                        model = rb.Tag as ParameterValueModel;
                        if (model != null && model.Codes.Contains((byte)paramVal))
                        {
                            // In WPF, radio buttons that share a parent panel and have no
                            // GroupName exclude each other, so checking this one unchecks its
                            // siblings.
                            rb.IsChecked = true;
                            model.LatestCode = (byte)paramVal;

                            newRestrictions = model.ParameterRestrictions;

                            if (this.currentSelectedControlMode != null)
                            {
                                this.driveModel.RemoveAndAddParameterRestrictions(
                                    this.currentSelectedControlMode.ParameterRestrictions, newRestrictions);
                            }
                            else
                            {
                                this.driveModel.AddParameterRestrictions(newRestrictions);
                            }

                            this.currentSelectedControlMode = model;
                            // Stops at the first match, so only one mode's restrictions are added
                            // even when several modes share a code.
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Buttons are created only when the drive supports the switch and its CurrentDocument
        /// value can be read; otherwise the section is greyed by DisableAbsoluteEncoderSetting. The
        /// checks made while the buttons are built are then replaced by
        /// EnableAbsoluteEncoderSetting, which uses the wizard value.
        /// </summary>
        private void SetupAbsoluteEncoderOperationSwitchSetting()
        {
            if (this.driveModel.CanSetOperationSwitchForAbsoluteEncoder == true)
            {
                double paramVal;
                if (this.driveModel.TryGetParameterValue(this.driveModel.AbsoluteEncoderOperationSwitchIndex, ParameterValueType.CurrentDocument, out paramVal))
                {
                    RadioButton rb;

                    foreach (var ignorePhase in this.driveModel.AbsoluteEncoderOperationSwitches)
                    {
                        rb = new RadioButton();
                        rb.Content = ignorePhase.Description;
                        rb.Tag = ignorePhase;

                        rb.Click += this.OnAbsoluteEncoderOperationSwitchRadioButtonClick;

                        if (ignorePhase.Codes.Contains((byte)paramVal))
                        {
                            rb.IsChecked = true;
                            ignorePhase.LatestCode = (byte)paramVal;
                        }
                        else
                        {
                            rb.IsChecked = false;
                        }

                        this.view.absoluteEncoderOperationSwitchStackPanel.Children.Add(rb);
                    }

                    // EnableAbsoluteEncoderSetting re-checks the buttons from the wizard value and applies
                    // the enabled styles to the buttons just created.
                    this.EnableAbsoluteEncoderSetting();
                }
                else
                {
                    this.DisableAbsoluteEncoderSetting();
                }
            }
            else
            {
                this.DisableAbsoluteEncoderSetting();
            }
        }

        /// <summary>
        /// Re-checks the switch buttons from the wizard value, not the document value, and applies
        /// the normal styles. Nothing changes if that value cannot be read or any of the three
        /// styles is missing.
        /// </summary>
        private void EnableAbsoluteEncoderSetting()
        {
            double paramVal;
            if (this.driveModel.TryGetParameterValue(this.driveModel.AbsoluteEncoderOperationSwitchIndex, ParameterValueType.Wizard, out paramVal))
            {
                Style titleTextBlockStyle = this.view.FindResource("TitleTextBlockStyle") as Style;
                Style textBlockStyle = this.view.FindResource("TextBlockStyle") as Style;
                Style radioButtonStyle = this.view.FindResource("RadioButtonStyle") as Style;

                if (titleTextBlockStyle != null && textBlockStyle != null && radioButtonStyle != null)
                {
                    this.view.absoluteEncoderOperationTitleTextBlock.Style = titleTextBlockStyle;
                    this.view.absoluteEncoderOperationParameterTextBlock.Style = titleTextBlockStyle;
                    this.view.absoluteEncoderOperationDescriptionTextBlock.Style = textBlockStyle;

                    RadioButton rb;
                    ParameterValueModel model;

                    foreach (var child in this.view.absoluteEncoderOperationSwitchStackPanel.Children)
                    {
                        rb = child as RadioButton;
                        if (rb != null)
                        {
                            rb.Style = radioButtonStyle;

                            model = rb.Tag as ParameterValueModel;
                            if (model != null)
                            {
                                if (model.Codes.Contains((byte)paramVal))
                                {
                                    rb.IsChecked = true;
                                    model.LatestCode = (byte)paramVal;
                                }
                                else
                                {
                                    rb.IsChecked = false;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Unchecks every switch button and applies the Unabled styles. The wizard parameter value
        /// itself is not changed here.
        /// </summary>
        private void DisableAbsoluteEncoderSetting()
        {
            Style titleTextBlockStyle = this.view.FindResource("UnabledTitleTextBlockStyle") as Style;
            Style textBlockStyle = this.view.FindResource("UnabledTextBlockStyle") as Style;
            Style radioButtonStyle = this.view.FindResource("UnabledRadioButtonStyle") as Style;

            if (titleTextBlockStyle != null && textBlockStyle != null && radioButtonStyle != null)
            {
                this.view.absoluteEncoderOperationTitleTextBlock.Style = titleTextBlockStyle;
                this.view.absoluteEncoderOperationParameterTextBlock.Style = titleTextBlockStyle;
                this.view.absoluteEncoderOperationDescriptionTextBlock.Style = textBlockStyle;

                RadioButton rb;

                foreach (var child in this.view.absoluteEncoderOperationSwitchStackPanel.Children)
                {
                    rb = child as RadioButton;
                    if (rb != null)
                    {
                        rb.IsChecked = false;
                        rb.Style = radioButtonStyle;
                    }
                }
            }
        }

        /// <summary>
        /// Shows the switch locked to a restricted value. The button whose Codes contain fixedValue
        /// as a byte is checked and keeps the normal style, while every other button is unchecked
        /// and gets the Unabled style. Example: with 1.0, the button whose Codes contain 1 stays
        /// normal. The wizard value is not written here; ApplyRestrictions and the drive model
        /// handle that.
        /// </summary>
        private void FixAbsoluteEncoderSetting(double fixedValue)
        {
            Style titleTextBlockStyle = this.view.FindResource("TitleTextBlockStyle") as Style;
            Style textBlockStyle = this.view.FindResource("TextBlockStyle") as Style;
            Style unabledRadioButtonStyle = this.view.FindResource("UnabledRadioButtonStyle") as Style;
            Style radioButtonStyle = this.view.FindResource("RadioButtonStyle") as Style;

            if (titleTextBlockStyle != null
                && textBlockStyle != null
                && unabledRadioButtonStyle != null
                && radioButtonStyle != null)
            {
                this.view.absoluteEncoderOperationTitleTextBlock.Style = titleTextBlockStyle;
                this.view.absoluteEncoderOperationParameterTextBlock.Style = titleTextBlockStyle;
                this.view.absoluteEncoderOperationDescriptionTextBlock.Style = textBlockStyle;

                RadioButton rb;
                ParameterValueModel model;

                foreach (var child in this.view.absoluteEncoderOperationSwitchStackPanel.Children)
                {
                    rb = child as RadioButton;
                    if (rb != null)
                    {
                        model = rb.Tag as ParameterValueModel;

                        if (model != null)
                        {
                            if (model.Codes.Contains((byte)fixedValue))
                            {
                                rb.IsChecked = true;
                                rb.Style = radioButtonStyle;

                                model.LatestCode = (byte)fixedValue;
                            }
                            else
                            {
                                rb.IsChecked = false;
                                rb.Style = unabledRadioButtonStyle;
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region EventHandlers
        #region UserControlEvents
        /// <summary>
        /// A change with both a removed and an added item swaps restrictions. A first selection,
        /// with no removed item, only adds restrictions. A change with only a removed item, such as
        /// a cleared selection, changes nothing and keeps the remembered Id.
        /// </summary>
        private void OnMotionControllersComboBoxSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            MotionControllerModel newModel = null;

            if (e.RemovedItems.Count > 0 && e.AddedItems.Count > 0)
            {
                MotionControllerModel oldModel = e.RemovedItems[0] as MotionControllerModel;
                newModel = e.AddedItems[0] as MotionControllerModel;

                if (oldModel != null && newModel != null)
                {
                    // Remove previous restrictions & add new restrictions
                    this.driveModel.RemoveAndAddParameterRestrictions(
                        oldModel.ParameterRestrictions, newModel.ParameterRestrictions);
                }
            }
            else if (e.AddedItems.Count > 0)
            {
                // Add restrictions of selected item
                newModel = e.AddedItems[0] as MotionControllerModel;
                if (newModel != null)
                {
                    this.driveModel.AddParameterRestrictions(newModel.ParameterRestrictions);
                }
            }

            if (newModel != null)
            {
                lastSelectedMotionControllerId = newModel.Id;
            }
        }

        /// <summary>
        /// Finds the checked button by scanning the panel rather than by using sender. It writes
        /// that mode's LatestCode, which this class updates whenever it checks a button from a
        /// parameter value, then moves the active restrictions to the new mode. Clearing the flag
        /// removes the reset notice at the next validation.
        /// </summary>
        private void OnControlModeRadioButtonClick(object sender, RoutedEventArgs e)
        {
            RadioButton rb;

            foreach (var child in this.view.controlModeStackPanel.Children)
            {
                rb = child as RadioButton;
                if (rb != null && rb.IsChecked == true)
                {
                    ParameterValueModel model = rb.Tag as ParameterValueModel;

                    if (model != null)
                    {
                        this.isControlModeChangedFromDoNotSet = false;

                        ReadOnlyCollection<ErrorInfo> errors;
                        this.driveModel.SetWizardParameterValue(this.driveModel.ControlModeParameterIndex, model.LatestCode, out errors);

                        // Remove restrictions of current control mode
                        // Add restrictions of selected control mode
                        if (this.currentSelectedControlMode != null)
                        {
                            this.driveModel.RemoveAndAddParameterRestrictions(
                                this.currentSelectedControlMode.ParameterRestrictions, model.ParameterRestrictions);
                        }
                        else
                        {
                            this.driveModel.AddParameterRestrictions(model.ParameterRestrictions);
                        }

                        this.currentSelectedControlMode = model;
                    }
                }
            }
        }

        /// <summary>
        /// Writes the checked switch's LatestCode into the wizard value. Switch choices carry no
        /// restrictions, so nothing else changes here.
        /// </summary>
        private void OnAbsoluteEncoderOperationSwitchRadioButtonClick(object sender, RoutedEventArgs e)
        {
            RadioButton rb;

            foreach (var child in this.view.absoluteEncoderOperationSwitchStackPanel.Children)
            {
                rb = child as RadioButton;
                if (rb != null && rb.IsChecked == true)
                {
                    ParameterValueModel model = rb.Tag as ParameterValueModel;

                    if (model != null)
                    {
                        ReadOnlyCollection<ErrorInfo> errors;
                        this.driveModel.SetWizardParameterValue(this.driveModel.AbsoluteEncoderOperationSwitchIndex, model.LatestCode, out errors);
                    }
                }
            }
        }
        #endregion

        #region DriveModelEvents
        /// <summary>
        /// The event arguments are not read; every change leads to a full re-apply.
        /// </summary>
        private void OnParameterRestrictionChanged(object sender, ParameterRestrictionsChangedEventArgs e)
        {
            this.ApplyRestrictions();
        }

        /// <summary>
        /// The order is: lock or re-enable the switch, let ForceSetControlModeSetting pick a mode
        /// if none is checked, write restricted values for the current mode, then validate so the
        /// messages reflect the values just written.
        /// </summary>
        private void ApplyRestrictions()
        {
            ParameterRestriction restriction;

            // AbsoluteEncoderOperationSwitch
            if (this.driveModel.ParameterRestrictions.TryGetValue(this.driveModel.AbsoluteEncoderOperationSwitchIndex, out restriction))
            {
                // A restriction on the switch locks it to the restricted value. Without one, the
                // buttons are re-enabled from the wizard value.
                this.FixAbsoluteEncoderSetting(restriction.Value);
            }
            else
            {
                this.EnableAbsoluteEncoderSetting();
            }

            // Control Modes
            this.ForceSetControlModeSetting();

            // Restriction value of current control mode
            if (this.currentSelectedControlMode != null)
            {
                ReadOnlyCollection<ErrorInfo> errors;

                // Only restrictions of the current mode that the drive model currently holds are
                // written, each with the value the drive model stores for that index.
                foreach (var paramRestriction in this.currentSelectedControlMode.ParameterRestrictions)
                {
                    if (this.driveModel.ParameterRestrictions.TryGetValue(paramRestriction.Index, out restriction))
                    {
                        // Currently the library does not corresponding to specified value by restriction,
                        // So that set value by hand directly.
                        this.driveModel.SetWizardParameterValue(restriction.Index, restriction.Value, out errors);
                    }
                }
            }

            this.ValidateSettings();
        }

        /// <summary>
        /// Builds the info text from the description of each active restriction that concerns the
        /// switch or the current control mode, one per line, followed by the reset notice if the
        /// flag is set. The messages from CheckBasicSettings are then split into error, warning and
        /// info text and appended to their own kinds.
        /// </summary>
        private void ValidateSettings()
        {
            var error = new StringBuilder();
            var warning = new StringBuilder();
            var info = new StringBuilder();

            // Check restriction
            ParameterRestriction restriction;

            if (this.driveModel.ParameterRestrictions.TryGetValue(this.driveModel.AbsoluteEncoderOperationSwitchIndex, out restriction))
            {
                info.AppendLine(restriction.Description);
            }

            if (this.currentSelectedControlMode != null)
            {
                foreach (var paramRestriction in this.currentSelectedControlMode.ParameterRestrictions)
                {
                    if (this.driveModel.ParameterRestrictions.TryGetValue(paramRestriction.Index, out restriction))
                    {
                        info.AppendLine(restriction.Description);
                    }
                }
            }

            if (this.isControlModeChangedFromDoNotSet)
            {
                info.AppendLine(StringResources.ParameterSetup_Text_Information_Pn001SetToDefaultBecauseWasInvalid);
            }

            ReadOnlyCollection<ErrorInfo> errors;
            this.driveModel.CheckBasicSettings(out errors);
            {
                // Organize error messages from ErrorInfo object
                string errorMessages, warningMessages, infoMessages;
                // Each of the three strings is appended whole after the lines already collected,
                // so restriction notes come before the check results in InfoMessages.
                ViewModelUtility.OrganizeErrorMessages(errors, out errorMessages, out warningMessages, out infoMessages);

                error.Append(errorMessages);
                warning.Append(warningMessages);
                info.Append(infoMessages);

                this.ErrorMessages = error.ToString();
                this.WarningMessages = warning.ToString();
                this.InfoMessages = info.ToString();
            }
        }
        #endregion

        /// <summary>
        /// Runs on every Loaded event, but the upload question is asked only on the first one and
        /// only while the device is online. On each load the restrictions are re-applied, both
        /// sections are refreshed from the wizard values, and the status button is updated.
        /// </summary>
        private void OnViewLoaded(object sender, RoutedEventArgs e)
        {
            if (this.isInitiallyLoaded)
            {
                if (((ICABaseDevice)this.Manager.Device).IsOnline)
                {
                    if (MessageBox.Show(
                        StringResources.ParameterSetup_Text_Wizard_UploadConfirmationMessage,
                        StringResources.ParameterSetup_Text_Wizard_ConfirmationDialogTitle,
                        MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                    {
                        // When the drive model raises ParametersUploaded, OnParametersUploaded
                        // refreshes both sections from the new wizard values.
                        this.driveModel.ForceParametersUpload(true);
                    }
                }

                this.isInitiallyLoaded = false;
            }

            this.ApplyRestrictions();

            this.UpdateControlModeSettingView();
            this.UpdateAbsoluteEncoderOperationSwitchSettingView();

            this.UpdateAbsoluteEncoderStatusButtonState();
        }

        /// <summary>
        /// Refreshes the buttons from the wizard values; the messages are not validated again here.
        /// </summary>
        private void OnParametersUploaded(object sender, EventArgs e)
        {
            this.UpdateControlModeSettingView();
            this.UpdateAbsoluteEncoderOperationSwitchSettingView();
        }

        /// <summary>
        /// When a control mode can be selected, this checks the first button that matches the
        /// wizard value and whose restrictions are satisfied, then moves the active restrictions to
        /// it. If no button matches, the current check and restrictions stay as they are. When a
        /// mode cannot be selected, only the three labels are greyed and the buttons keep their
        /// state.
        /// </summary>
        private void UpdateControlModeSettingView()
        {
            double paramVal;

            if (this.driveModel.CanSelectControlMode)
            {
                if (this.driveModel.TryGetParameterValue(this.driveModel.ControlModeParameterIndex, ParameterValueType.Wizard, out paramVal))
                {
                    RadioButton rb;
                    ParameterValueModel model;

                    foreach (var child in this.view.controlModeStackPanel.Children)
                    {
                        rb = child as RadioButton;
                        if (rb != null)
                        {
                            model = rb.Tag as ParameterValueModel;
                            if (model != null)
                            {
                                if (model.Codes.Contains((byte)paramVal) && this.driveModel.IsParameterRestrictionSatisfied(model))
                                {
                                    rb.IsChecked = true;
                                    model.LatestCode = (byte)paramVal;

                                    if (this.currentSelectedControlMode != null)
                                    {
                                        this.driveModel.RemoveAndAddParameterRestrictions(
                                            this.currentSelectedControlMode.ParameterRestrictions, model.ParameterRestrictions);
                                    }
                                    else
                                    {
                                        this.driveModel.AddParameterRestrictions(model.ParameterRestrictions);
                                    }

                                    this.currentSelectedControlMode = model;

                                    break;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                Style titleTextBlockStyle = this.view.FindResource("UnabledTitleTextBlockStyle") as Style;
                Style textBlockStyle = this.view.FindResource("UnabledTextBlockStyle") as Style;

                if (titleTextBlockStyle != null && textBlockStyle != null)
                {
                    this.view.controlModeTitleTextBlock.Style = titleTextBlockStyle;
                    this.view.controlModeParameterTextBlock.Style = titleTextBlockStyle;
                    this.view.controlModeDescriptionTextBlock.Style = textBlockStyle;
                }
            }
        }

        /// <summary>
        /// Checks the first switch button whose Codes contain the wizard value. Its siblings in the
        /// same panel are unchecked by WPF's radio grouping, and nothing changes if no button
        /// matches.
        /// </summary>
        private void UpdateAbsoluteEncoderOperationSwitchSettingView()
        {
            double paramVal;
            if (this.driveModel.TryGetParameterValue(this.driveModel.AbsoluteEncoderOperationSwitchIndex, ParameterValueType.Wizard, out paramVal))
            {
                RadioButton rb;
                ParameterValueModel model;

                foreach (var child in this.view.absoluteEncoderOperationSwitchStackPanel.Children)
                {
                    rb = child as RadioButton;
                    if (rb != null)
                    {
                        model = rb.Tag as ParameterValueModel;
                        if (model != null)
                        {
                            if (model.Codes.Contains((byte)paramVal))
                            {
                                rb.IsChecked = true;
                                model.LatestCode = (byte)paramVal;
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The button is enabled only when the drive supports the switch, the device is online, and
        /// the encoder manager implements IParameterSetupEncoderManager and reports a physical
        /// absolute encoder. The setup labels get the normal or Unabled styles to match.
        /// </summary>
        private void UpdateAbsoluteEncoderStatusButtonState()
        {
            bool isEnabled = false;

            if (this.driveModel.CanSetOperationSwitchForAbsoluteEncoder && ((ICABaseDevice)this.Manager.Device).IsOnline)
            {
                var emanager = this.Manager.Device.EncoderManager as IParameterSetupEncoderManager;
                if (emanager != null && emanager.IsPhysicalAbsoluteEncoder)
                {
                    isEnabled = true;
                }
            }

            this.view.absoluteEncoderStatusButton.IsEnabled = isEnabled;

            if (isEnabled)
            {
                Style titleTextBlockStyle = this.view.FindResource("TitleTextBlockStyle") as Style;
                Style textBlockStyle = this.view.FindResource("TextBlockStyle") as Style;

                if (titleTextBlockStyle != null && textBlockStyle != null)
                {
                    this.view.absoluteEncoderSetupTitleTextBlock.Style = titleTextBlockStyle;
                    this.view.absoluteEncoderSetupDescriptionTextBlock.Style = textBlockStyle;
                    this.view.absoluteEncoderSetupAdditionalDescriptionTextBlock.Style = textBlockStyle;
                }
            }
            else
            {
                Style titleTextBlockStyle = this.view.FindResource("UnabledTitleTextBlockStyle") as Style;
                Style textBlockStyle = this.view.FindResource("UnabledTextBlockStyle") as Style;

                if (titleTextBlockStyle != null && textBlockStyle != null)
                {
                    this.view.absoluteEncoderSetupTitleTextBlock.Style = titleTextBlockStyle;
                    this.view.absoluteEncoderSetupDescriptionTextBlock.Style = textBlockStyle;
                    this.view.absoluteEncoderSetupAdditionalDescriptionTextBlock.Style = textBlockStyle;
                }
            }
        }

        /// <summary>
        /// Nothing happens when the encoder manager does not implement
        /// IParameterSetupEncoderManager. Any exception from the dialog is caught and not reported.
        /// </summary>
        private void OnAbsoluteEncoderStatusButtonClick(object sender, RoutedEventArgs e)
        {
            var emanager = this.Manager.Device.EncoderManager as IParameterSetupEncoderManager;
            if (emanager != null)
            {
                try
                {
                    emanager.ShowAbsoluteEncoderDialog();
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion
    }
}
