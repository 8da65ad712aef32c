using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Omron.Common.CXDrive.Resources;
using Omron.Common.DataModel;
using Omron.Controls.ParameterSetup.G5ParameterSetup.ViewModels;
using Omron.Controls.PE4NET;

namespace Omron.Controls.ParameterSetup
{
    /// <summary>
    /// Provides the base class that specific drive model must inherit.
    /// </summary>
    public abstract class DriveModelBase : IDriveModel
    {
        #region Protected constant value

        /// <summary>
        /// Parameter header.
        /// </summary>
        protected const string ParameterIndexHeader = "Pn";

        /// <summary>
        /// Index subtext divider is a dot.
        /// </summary>
        protected const string Dot = ".";

        /// <summary>
        /// Regular expression pattern of the main index number between "Pn" and ".".
        /// </summary>
        protected const string ParameterMainIndexPattern = @"(?<=Pn)\d+(?=\.)";

        /// <summary>
        /// Regular expression pattern of the single digit sub index at the end of the signal parameter index.
        /// </summary>
        protected const string SignalParameterSubIndexPattern = @"(?<=\.)\d(?!.)";

        #endregion

        #region Protected readonly resource text

        /// <summary>
        /// "Must be set for all control modes" in Resource file.
        /// This value is tokenized with { }.
        /// </summary>
        protected readonly string Error_MustBeSetInAllControlMode;

        /// <summary>
        /// "Not consistent allocation" in Resource file.
        /// This value is tokenized with { }.
        /// </summary>
        protected readonly string Error_NotConsistentAllocation;

        /// <summary>
        /// "Not allocated" in Resource file.
        /// This value is tokenized with { }.
        /// </summary>
        protected readonly string Error_IsNotAllocated;

        /// <summary>
        /// "Inconsistent multiple allocation" in Resource file.
        /// This value is tokenized with { }.
        /// </summary>
        protected readonly string Error_InconsistentMultipleAllocation;

        /// <summary>
        /// "Considered Signal Allocation Is Fixed With Motion Controller" in Resource file.
        /// This value is tokenized with { }.
        /// </summary>
        protected readonly string Information_SignalAllocationIsFixedByMotionController;

        /// <summary>
        /// "Considered Absolute Encoder Operation SwitchKey Is Fixed With Motion Controller" in Resource file.
        /// This value is tokenized with { }.
        /// </summary>
        protected readonly string Information_AbsoluteEncoderOperationSwitchKeyIsFixedByMotionController;

        #endregion

        #region Private field

        /// <summary>
        /// Function for loading input signal settings.
        /// </summary>
        private Func<bool, bool> updateInputSignalSettingsDelegate;

        /// <summary>
        /// The function to load output signal settings.
        /// </summary>
        private Func<bool, bool> updateOutputSignalSettingsDelegate;

        /// <summary>
        /// Control mode values.
        /// </summary>
        private List<ParameterValueModel> controlModesInternal = new List<ParameterValueModel>();

        /// <summary>
        /// Absolute encoder operation switch values.
        /// </summary>
        private List<ParameterValueModel> absoluteEncoderOperationSwitchesInternal = new List<ParameterValueModel>();

        /// <summary>
        /// Rotation direction values.
        /// </summary>
        private List<ParameterValueModel> rotationDirectionsInternal = new List<ParameterValueModel>();

        /// <summary>
        /// Input signal parameter indexes.
        /// </summary>
        private List<string> inputSignalParameterIndexesInternal = new List<string>();

        /// <summary>
        /// Input signal functions.
        /// </summary>
        private List<IOSignalFunctionModel> inputSignalFunctionsInternal = new List<IOSignalFunctionModel>();

        /// <summary>
        /// Output signal parameter indexes.
        /// </summary>
        private List<string> outputSignalParameterIndexesInternal = new List<string>();

        /// <summary>
        /// Drive specific parameter indexes.
        /// </summary>
        private List<string> driveSpecificParameterIndexesInternal = new List<string>();

        /// <summary>
        /// Output signal functions.
        /// </summary>
        private List<IOSignalFunctionModel> outputSignalFunctionsInternal = new List<IOSignalFunctionModel>();

        /// <summary>
        /// Wizard parameters.
        /// </summary>
        private List<IWizardParameterModel> wizardParametersInternal = new List<IWizardParameterModel>();

        /// <summary>
        /// Read only parameter indexes.
        /// </summary>
        private List<string> readOnlyParameterIndexes = new List<string>();

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the DriveModelBase class.
        /// </summary>
        /// <param name="device">The sigle ICADevice that is generated by Configure API of each driver for servomotor.</param>
        /// <param name="currentCulture">The culture the drive model is using.</param>
        protected DriveModelBase(ICADevice device, CultureInfo currentCulture)
        {
            Device = device;
            // The model subscribes to the device's events, and the device holds a reference back
            // to this model for as long as it exists.
            Device.PropertyChanged += new PropertyChangedEventHandler(OnDevicePropertyChanged);
            Device.CommunicationErrorDetected += new EventHandler<CommunicationErrorEventArgs>(OnDeviceCommunicationErrorDetected);
            this.ParameterRestrictions = new Dictionary<string, ParameterRestriction>();
            this.CurrentCulture = currentCulture;

            // Resource texts are read once, in the culture given here. Changing the culture later
            // does not update them.
            this.Error_MustBeSetInAllControlMode = StringResources.ResourceManager.GetString("ParameterSetup_Text_Error_SignalMustBeSetInAllControlMode", this.CurrentCulture);
            this.Error_NotConsistentAllocation = StringResources.ResourceManager.GetString("ParameterSetup_Text_Error_SignalIsNotConsistentAllocation", this.CurrentCulture);
            this.Error_IsNotAllocated = StringResources.ResourceManager.GetString("ParameterSetup_Text_Error_SignalIsNotAllocated", this.CurrentCulture);
            this.Error_InconsistentMultipleAllocation = StringResources.ResourceManager.GetString("ParameterSetup_Text_Error_InconsistentMultipleAllocation", this.CurrentCulture);
            this.Information_SignalAllocationIsFixedByMotionController = StringResources.ResourceManager.GetString("ParameterSetup_Text_Information_SignalAllocationIsFixedByMotionController", this.CurrentCulture);
            this.Information_AbsoluteEncoderOperationSwitchKeyIsFixedByMotionController = StringResources.ResourceManager.GetString("ParameterSetup_Text_Information_AbsoluteEncoderOperationSwitchKeyIsFixedByMotionController", this.CurrentCulture);
        }

        #endregion

        #region Public event

        /// <summary>
        /// Occurs when a parameter restriction changed.
        /// </summary>
        public event EventHandler<ParameterRestrictionsChangedEventArgs> ParameterRestrictionChanged;

        /// <summary>
        /// Occurs when wizard parameters are modified by wizard operation.
        /// </summary>
        public event EventHandler WizardParameterModifiedByWizardOperation;

        /// <summary>
        /// Called when Parameters uploaded.
        /// </summary>
        public event EventHandler ParametersUploaded;

        #endregion

        #region Public text

        /// <summary>
        /// Gets the title of the basic page.
        /// </summary>
        public string Text_BasicPageTitle
        {
            get
            {
                return StringResources.ResourceManager.GetString("ParameterSetup_Text_BasicPageTitle", this.CurrentCulture);
            }
        }

        /// <summary>
        /// Gets the welcome message text of the basic page.
        /// </summary>
        public string Text_BasicWelcomeMessage
        {
            get
            {
                return StringResources.ResourceManager.GetString("ParameterSetup_Text_BasicWelcomeMessage", this.CurrentCulture);
            }
        }

        /// <summary>
        /// Gets the title of a select motion controller text of the basic page.
        /// </summary>
        public string Text_BasicMotionControllerTitle
        {
            get
            {
                return StringResources.ResourceManager.GetString("ParameterSetup_Text_BasicMotionControllerTitle", this.CurrentCulture);
            }
        }

        /// <summary>
        /// Gets the description of a motion controller of the basic page.
        /// </summary>
        public string Text_BasicMotionControllerDescription
        {
            get
            {
                return StringResources.ResourceManager.GetString("ParameterSetup_Text_BasicMotionControllerDescription", this.CurrentCulture);
            }
        }

        /// <summary>
        /// Gets the title of a control mode of the basic page.
        /// </summary>
        public string Text_BasicControlModeTitle
        {
            get
            {
                return StringResources.ResourceManager.GetString("ParameterSetup_Text_BasicControlModeTitle", this.CurrentCulture);
            }
        }

        /// <summary>
        /// Gets the description of a control mode of the basic page.
        /// </summary>
        public string Text_BasicControlModeDescription
        {
            get
            {
                return StringResources.ResourceManager.GetString("ParameterSetup_Text_BasicControlModeDescription", this.CurrentCulture);
            }
        }

        /// <summary>
        /// Gets the control mode combo box parameter text on the basic page.
        /// </summary>
        public abstract string Text_BasicControlModeParameter { get; }

        /// <summary>
        /// Gets the title of an absolute encoder operation of the basic page.
        /// </summary>
        public string Text_BasicAbsoluteEncoderOperationTitle
        {
            get
            {
                return StringResources.ResourceManager.GetString("ParameterSetup_Text_BasicAbsoluteEncoderOperationTitle", this.CurrentCulture);
            }
        }

        /// <summary>
        /// Gets the description of an absolute encoder operation of the basic page.
        /// </summary>
        public string Text_BasicAbsoluteEncoderOperationDescription
        {
            get
            {
                return StringResources.ResourceManager.GetString("ParameterSetup_Text_BasicAbsoluteEncoderOperationDescription", this.CurrentCulture);
            }
        }

        /// <summary>
        /// Gets the absolute encoder operation combo box parameter text on the basic page.
        /// </summary>
        public abstract string Text_BasicAbsoluteEncoderOperationParameter { get; }

        /// <summary>
        /// Gets the title of the rotation page.
        /// </summary>
        public abstract string Text_RotationPageTitle { get; }

        /// <summary>
        /// Gets the title of the rotation direction on the rotation page.
        /// </summary>
        public abstract string Text_RotationRotationTitle { get; }

        /// <summary>
        /// Gets the rotation direction parameter text on the rotation page.
        /// </summary>
        public abstract string Text_RotationRotationParameter { get; }

        /// <summary>
        /// Gets the description of the rotation direction on the rotation page.
        /// </summary>
        public abstract string Text_RotationRotationDescription { get; }

        /// <summary>
        /// Gets the description of the jog operation on the rotation page.
        /// </summary>
        public abstract string Text_RotationJogDescription { get; }

        /// <summary>
        /// Gets the header text of the signal name header.
        /// </summary>
        public string Text_SignalSettingSignalNameHeaderText
        {
            get
            {
                return StringResources.ResourceManager.GetString("ParameterSetup_Text_SignalSettingSignalNameHeaderText", this.CurrentCulture);
            }
        }

        /// <summary>
        /// Gets the header text of the signal symbol.
        /// </summary>
        public string Text_SignalSettingSymbolHeaderText
        {
            get
            {
                return StringResources.ResourceManager.GetString("ParameterSetup_Text_SignalSettingSymbolHeaderText", this.CurrentCulture);
            }
        }

        /// <summary>
        /// Gets the use same settings text of the signal setting control.
        /// </summary>
        public string Text_SignalSettingUseSameSettingsText
        {
            get
            {
                return StringResources.ResourceManager.GetString("ParameterSetup_Text_SignalSettingUseSameSettingsText", this.CurrentCulture);
            }
        }

        /// <summary>
        /// Gets the legend text of NC.
        /// </summary>
        public string Text_SignalSettingTableLegendNC
        {
            get
            {
                return StringResources.ResourceManager.GetString("ParameterSetup_Text_SignalSettingTableLegendNC", this.CurrentCulture);
            }
        }

        /// <summary>
        /// Gets the legend text of NO.
        /// </summary>
        public string Text_SignalSettingTableLegendNO
        {
            get
            {
                return StringResources.ResourceManager.GetString("ParameterSetup_Text_SignalSettingTableLegendNO", this.CurrentCulture);
            }
        }

        /// <summary>
        /// Gets the header text of the position tab.
        /// </summary>
        public abstract string Text_SignalSettingPositionTabHeaderText { get; }

        /// <summary>
        /// Gets the header text of the speed tab.
        /// </summary>
        public abstract string Text_SignalSettingSpeedTabHeaderText { get; }

        /// <summary>
        /// Gets the header text of the torque tab.
        /// </summary>
        public abstract string Text_SignalSettingTorqueTabHeaderText { get; }

        /// <summary>
        /// Gets the sequence parameter text of the input signal table.
        /// </summary>
        public abstract string Text_InputSignalParameter { get; }

        /// <summary>
        /// Gets the base text of the column header text of the input signal table.
        /// </summary>
        public abstract string Text_InputSignalHeaderBaseText { get; }

        /// <summary>
        /// Gets the title of the input page.
        /// </summary>
        public string Text_InputPageTitle
        {
            get
            {
                return StringResources.ResourceManager.GetString("ParameterSetup_Text_InputPageTitle", this.CurrentCulture);
            }
        }

        /// <summary>
        /// Gets the title of the input signal.
        /// </summary>
        public string Text_InputSignalTitle
        {
            get
            {
                return StringResources.ResourceManager.GetString("ParameterSetup_Text_InputSignalTitle", this.CurrentCulture);
            }
        }

        /// <summary>
        /// Gets the description for the input signal.
        /// </summary>
        public string Text_InputSignalDescription
        {
            get
            {
                return StringResources.ResourceManager.GetString("ParameterSetup_Text_InputSignalDescription", this.CurrentCulture);
            }
        }

        /// <summary>
        /// Gets the sequence parameter text of the output signal table.
        /// </summary>
        public abstract string Text_OutputSignalParameter { get; }

        /// <summary>
        /// Gets the base text of the column header text of the output signal table.
        /// </summary>
        public abstract string Text_OutputSignalHeaderBaseText { get; }

        /// <summary>
        /// Gets the title of the output page.
        /// </summary>
        public string Text_OutputPageTitle
        {
            get
            {
                return StringResources.ResourceManager.GetString("ParameterSetup_Text_OutputPageTitle", this.CurrentCulture);
            }
        }

        /// <summary>
        /// Gets the title of the output signal.
        /// </summary>
        public string Text_OutputSignalTitle
        {
            get
            {
                return StringResources.ResourceManager.GetString("ParameterSetup_Text_OutputSignalTitle", this.CurrentCulture);
            }
        }

        /// <summary>
        /// Gets the description for output signal.
        /// </summary>
        public string Text_OutputSignalDescription
        {
            get
            {
                return StringResources.ResourceManager.GetString("ParameterSetup_Text_OutputSignalDescription", this.CurrentCulture);
            }
        }

        /// <summary>
        /// Gets the title of the finish page.
        /// </summary>
        public string Text_FinishPageTitle
        {
            get
            {
                return StringResources.ResourceManager.GetString("ParameterSetup_Text_FinishPageTitle", this.CurrentCulture);
            }
        }

        /// <summary>
        /// Gets the description of the finish page.
        /// </summary>
        public string Text_FinishPageDescription
        {
            get
            {
                return StringResources.ResourceManager.GetString("ParameterSetup_Text_FinishPageDescription", this.CurrentCulture);
            }
        }

        /// <summary>
        /// Gets the caption of the Parameters to be saved group box.
        /// </summary>
        public string Text_FinishParameterGroupCaption
        {
            get
            {
                return StringResources.ResourceManager.GetString("ParameterSetup_Text_FinishParameterGroupCaption", this.CurrentCulture);
            }
        }

        /// <summary>
        /// Gets the "caption" of the save to EEPROM group box.
        /// </summary>
        public string Text_FinishGroupCaption
        {
            get
            {
                return StringResources.ResourceManager.GetString("ParameterSetup_Text_FinishGroupCaption", this.CurrentCulture);
            }
        }

        /// <summary>
        /// Gets the description of the save to EEPROM group box.
        /// </summary>
        public string Text_FinishSaveToEepromDescription
        {
            get
            {
                return StringResources.ResourceManager.GetString("ParameterSetup_Text_FinishSaveToEepromDescription", this.CurrentCulture);
            }
        }

        /// <summary>
        /// Gets the content of the save to EEPROM button.
        /// </summary>
        public string Text_FinishSaveToEepromButtonContent
        {
            get
            {
                return StringResources.ResourceManager.GetString("ParameterSetup_Text_FinishSaveToEepromButtonContent", this.CurrentCulture);
            }
        }

        /// <summary>
        /// Gets the online."Notification".
        /// </summary>
        public string Text_OnlineNotification
        {
            get
            {
                return StringResources.ParameterSetup_Text_Wizard_OnlineNotification;
            }
        }

        #endregion

        #region Public property

        /// <summary>
        /// Gets the motion controllers that can be selected.
        /// </summary>
        public abstract ReadOnlyCollection<MotionControllerModel> AvailableMotionControllers { get; }

        /// <summary>
        /// Gets a value indicating whether can select motion controller on a basic page in wizard.
        /// </summary>
        public abstract bool CanSelectMotionController { get; }

        /// <summary>
        /// Gets a value indicating whether can select speed signal in a signal setting page in wizard.
        /// </summary>
        public bool CanSetSpeedSignal { get; protected set; }

        /// <summary>
        /// Gets a value indicating whether can select torque signal in a signal setting page in wizard.
        /// </summary>
        public bool CanSetTorqueSignal { get; protected set; }

        /// <summary>
        /// Gets a value indicating whether the torque signal is hidden in a signal setting page in wizard.
        /// </summary>
        public bool IsHideTorqueSignal { get; protected set; }

        /// <summary>
        /// Gets a value indicating whether can select control mode or not.
        /// </summary>
        public abstract bool CanSelectControlMode { get; }

        /// <summary>
        /// Gets a value indicating whether can select absolute encoder operation switch or not.
        /// </summary>
        public abstract bool CanSetOperationSwitchForAbsoluteEncoder { get; }

        /// <summary>
        /// Gets a value indicating whether Control mode value is excluded.
        /// </summary>
        /// <param name="controlModeValue">The Control mode Value.</param>
        /// <returns>bool value.</returns>
        public virtual bool IsExcludedControlModeValue(double controlModeValue)
        {
            return false;
        }

        /// <summary>
        /// Gets a value indicating whether the motor type of the driver is linear motor or not.
        /// </summary>
        public bool IsLinearType { get; protected set; }

        /// <summary>
        /// Gets the parameter restrictions keyed by parameter index.
        /// </summary>
        public Dictionary<string, ParameterRestriction> ParameterRestrictions { get; private set; }

        /// <summary>
        /// Gets the control mode values.
        /// </summary>
        public ReadOnlyCollection<ParameterValueModel> ControlModes
        {
            get
            {
                return this.ControlModesInternal.AsReadOnly();
            }
        }

        /// <summary>
        /// Gets the absolute encoder operation switch values.
        /// </summary>
        public ReadOnlyCollection<ParameterValueModel> AbsoluteEncoderOperationSwitches
        {
            get
            {
                return this.AbsoluteEncoderOperationSwitchesInternal.AsReadOnly();
            }
        }

        /// <summary>
        /// Gets the rotation direction values.
        /// </summary>
        public ReadOnlyCollection<ParameterValueModel> RotationDirections
        {
            get
            {
                return this.RotationDirectionsInternal.AsReadOnly();
            }
        }

        /// <summary>
        /// Gets the input signal functions.
        /// </summary>
        public ReadOnlyCollection<IOSignalFunctionModel> InputSignalFunctions
        {
            get
            {
                return this.InputSignalFunctionsInternal.AsReadOnly();
            }
        }

        /// <summary>
        /// Gets the output signal functions.
        /// </summary>
        public ReadOnlyCollection<IOSignalFunctionModel> OutputSignalFunctions
        {
            get
            {
                return this.OutputSignalFunctionsInternal.AsReadOnly();
            }
        }

        /// <summary>
        /// Gets the wizard parameters.
        /// </summary>
        public ReadOnlyCollection<IWizardParameterModel> WizardParameters
        {
            get
            {
                return this.WizardParametersInternal.AsReadOnly();
            }
        }

        /// <summary>
        /// Gets the wizard parameters that are ICA parameters.
        /// </summary>
        public ReadOnlyCollection<ICAParameter> WizardCAParameters
        {
            get
            {
                List<ICAParameter> parameters = new List<ICAParameter>();
                // Only entries that are ICA parameters are returned. Virtual sub parameters are
                // left out, while their parent entries are included.
                foreach (IWizardParameterModel wizardParameter in this.WizardParametersInternal)
                {
                    ICAParameter parameter = wizardParameter as ICAParameter;
                    if (parameter != null)
                    {
                        parameters.Add(parameter);
                    }
                }

                return parameters.AsReadOnly();
            }
        }

        /// <summary>
        /// Gets the number of input signals.
        /// </summary>
        public int InSignalCount { get; protected set; }

        /// <summary>
        /// Gets the number of output signals.
        /// </summary>
        public int OutSignalCount { get; protected set; }

        /// <summary>
        /// Gets the index of the control mode parameter.
        /// </summary>
        public string ControlModeParameterIndex { get; protected set; }

        /// <summary>
        /// Gets the index of the absolute encoder operation switch parameter.
        /// </summary>
        public string AbsoluteEncoderOperationSwitchIndex { get; protected set; }

        /// <summary>
        /// Gets the index of the rotation direction parameter.
        /// </summary>
        public string RotationDirectionParameterIndex { get; protected set; }

        /// <summary>
        /// Gets the input signal parameter indexes.
        /// </summary>
        public ReadOnlyCollection<string> InputSignalParameterIndexes
        {
            get
            {
                return this.InputSignalParameterIndexesInternal.AsReadOnly();
            }
        }

        /// <summary>
        /// Gets the output signal parameter indexes.
        /// </summary>
        public ReadOnlyCollection<string> OutputSignalParameterIndexes
        {
            get
            {
                return this.OutputSignalParameterIndexesInternal.AsReadOnly();
            }
        }

        /// <summary>
        /// Gets the drive specific parameter indexes.
        /// </summary>
        public ReadOnlyCollection<string> DriveSpecificParameterIndexes
        {
            get
            {
                return this.DriveSpecificParameterIndexesInternal.AsReadOnly();
            }
        }

        /// <summary>
        /// Gets a value indicating whether the parameter editor shows the address column.
        /// </summary>
        public bool ShowParamEditAddressColumn { get; protected set; }

        /// <summary>
        /// Gets a value indicating whether the parameter editor shows the current value column.
        /// </summary>
        public bool ShowParamEditCurrentValueColumn { get; protected set; }

        /// <summary>
        /// Gets a value indicating whether the parameter editor shows the default value column.
        /// </summary>
        public bool ShowParamEditDefaultValueColumn { get; protected set; }

        /// <summary>
        /// Gets a value indicating whether the parameter editor shows the description column.
        /// </summary>
        public bool ShowParamEditDescriptionColumn { get; protected set; }

        /// <summary>
        /// Gets a value indicating whether the parameter editor shows the drive value column.
        /// </summary>
        public bool ShowParamEditDriveValueColumn { get; protected set; }

        /// <summary>
        /// Gets a value indicating whether the parameter editor shows the filter tool bar.
        /// </summary>
        public bool ShowParamEditFilterToolBar { get; protected set; }

        /// <summary>
        /// Gets a value indicating whether the parameter editor shows the index column.
        /// </summary>
        public bool ShowParamEditIndexColumn { get; protected set; }

        /// <summary>
        /// Gets a value indicating whether the parameter editor shows the more info column.
        /// </summary>
        public bool ShowParamEditMoreInfoColumn { get; protected set; }

        /// <summary>
        /// Gets a value indicating whether the parameter editor shows the OD column.
        /// </summary>
        public bool ShowParamEditODColumn { get; protected set; }

        /// <summary>
        /// Gets a value indicating whether the parameter editor shows the range column.
        /// </summary>
        public bool ShowParamEditRangeColumn { get; protected set; }

        /// <summary>
        /// Gets a value indicating whether the parameter editor shows reserved parameters.
        /// </summary>
        public bool ShowParamEditReservedParameters { get; protected set; }

        /// <summary>
        /// Gets a value indicating whether the parameter editor shows hidden parameters.
        /// </summary>
        public bool ShowParamEditHiddenParameters { get; protected set; }

        /// <summary>
        /// Gets a value indicating whether the parameter editor shows the restart power column.
        /// </summary>
        public bool ShowParamEditRestartPowerColumn { get; protected set; }

        /// <summary>
        /// Gets a value indicating whether the parameter editor shows the status column.
        /// </summary>
        public bool ShowParamEditStatusColumn { get; protected set; }

        /// <summary>
        /// Gets a value indicating whether the parameter editor shows the unit column.
        /// </summary>
        public bool ShowParamEditUnitColumn { get; protected set; }

        /// <summary>
        /// Gets a value indicating whether any wizard parameter value has been modified.
        /// </summary>
        public bool WizardParameterValuesModified
        {
            get
            {
                // Only modified ICA parameters count. A change made only in a virtual sub
                // parameter counts once its parent is marked modified.
                return this.AllModifiedCAParameterIndexes.Count != 0;
            }
        }

        #endregion

        #region Protected property

        /// <summary>
        /// Gets the input signal parameter indexes.
        /// </summary>
        protected List<string> InputSignalParameterIndexesInternal
        {
            get
            {
                return this.inputSignalParameterIndexesInternal;
            }
        }

        /// <summary>
        /// Gets or sets the sub index of the position control mode.
        /// </summary>
        protected string PositionSubIndex { get; set; }

        /// <summary>
        /// Gets or sets the sub index of the speed control mode.
        /// </summary>
        protected string SpeedSubIndex { get; set; }

        /// <summary>
        /// Gets or sets the sub index of the torque control mode.
        /// </summary>
        protected string TorqueSubIndex { get; set; }

        /// <summary>
        /// Gets or sets the start index of the input signal parameters.
        /// </summary>
        protected int InputParameterStartIndex { get; set; }

        /// <summary>
        /// Gets or sets the start index of the output signal parameters.
        /// </summary>
        protected int OutputParameterStartIndex { get; set; }

        /// <summary>
        /// Gets or sets the device.
        /// </summary>
        protected ICADevice Device { get; set; }

        /// <summary>
        /// Gets the culture the drive model is using.
        /// </summary>
        protected CultureInfo CurrentCulture { get; private set; }

        /// <summary>
        /// Gets the output signal parameter indexes.
        /// </summary>
        protected List<string> OutputSignalParameterIndexesInternal
        {
            get
            {
                return this.outputSignalParameterIndexesInternal;
            }
        }

        /// <summary>
        /// Gets the drive specific parameter indexes.
        /// </summary>
        protected List<string> DriveSpecificParameterIndexesInternal
        {
            get
            {
                return this.driveSpecificParameterIndexesInternal;
            }
        }

        /// <summary>
        /// Gets all parameter indexes handled by the wizard.
        /// </summary>
        protected ReadOnlyCollection<string> AllParameterIndexes
        {
            get
            {
                // Drive-specific indexes are not included here. Empty main indexes are skipped.
                List<string> indexes = new List<string>();
                if (!string.IsNullOrEmpty(this.ControlModeParameterIndex))
                {
                    indexes.Add(this.ControlModeParameterIndex);
                }

                if (!string.IsNullOrEmpty(this.AbsoluteEncoderOperationSwitchIndex))
                {
                    indexes.Add(this.AbsoluteEncoderOperationSwitchIndex);
                }

                if (!string.IsNullOrEmpty(this.RotationDirectionParameterIndex))
                {
                    indexes.Add(this.RotationDirectionParameterIndex);
                }

                indexes.AddRange(this.InputSignalParameterIndexesInternal);
                indexes.AddRange(this.OutputSignalParameterIndexesInternal);
                return indexes.AsReadOnly();
            }
        }

        /// <summary>
        /// Gets the indexes of modified wizard parameters that are ICA parameters.
        /// </summary>
        protected ReadOnlyCollection<string> AllModifiedCAParameterIndexes
        {
            get
            {
                List<string> indexes = new List<string>();
                // Uses the backing list directly. Virtual sub parameters are excluded because they
                // are not ICA parameters.
                foreach (IWizardParameterModel parameter in this.wizardParametersInternal)
                {
                    if (parameter.IsModified && parameter is ICAParameter)
                    {
                        indexes.Add(parameter.Index);
                    }
                }

                return indexes.AsReadOnly();
            }
        }

        /// <summary>
        /// Gets the control mode values.
        /// </summary>
        protected List<ParameterValueModel> ControlModesInternal
        {
            get
            {
                return this.controlModesInternal;
            }
        }

        /// <summary>
        /// Gets the absolute encoder operation switch values.
        /// </summary>
        protected List<ParameterValueModel> AbsoluteEncoderOperationSwitchesInternal
        {
            get
            {
                return this.absoluteEncoderOperationSwitchesInternal;
            }
        }

        /// <summary>
        /// Gets the rotation direction values.
        /// </summary>
        protected List<ParameterValueModel> RotationDirectionsInternal
        {
            get
            {
                return this.rotationDirectionsInternal;
            }
        }

        /// <summary>
        /// Gets the wizard parameters.
        /// </summary>
        protected List<IWizardParameterModel> WizardParametersInternal
        {
            get
            {
                return this.wizardParametersInternal;
            }
        }

        /// <summary>
        /// Gets the read only parameter indexes.
        /// </summary>
        protected List<string> ReadOnlyParameterIndexes
        {
            get
            {
                return this.readOnlyParameterIndexes;
            }
        }

        /// <summary>
        /// Gets the input signal functions.
        /// </summary>
        protected List<IOSignalFunctionModel> InputSignalFunctionsInternal
        {
            get
            {
                return this.inputSignalFunctionsInternal;
            }
        }

        /// <summary>
        /// Gets the output signal functions.
        /// </summary>
        protected List<IOSignalFunctionModel> OutputSignalFunctionsInternal
        {
            get
            {
                return this.outputSignalFunctionsInternal;
            }
        }

        /// <summary>
        /// Gets the indexes of wizard parameters that are ICA parameters.
        /// </summary>
        protected ReadOnlyCollection<string> WizardCAParameterIndexes
        {
            get
            {
                List<string> indexes = new List<string>();
                // This is a snapshot taken through the read-only wrapper, so the loop does not see
                // later changes to the list.
                List<IWizardParameterModel> parameters = this.WizardParameters.ToList();
                foreach (IWizardParameterModel parameter in parameters)
                {
                    if (parameter is ICAParameter)
                    {
                        indexes.Add(parameter.Index);
                    }
                }

                return indexes.AsReadOnly();
            }
        }

        #endregion

        #region Public method

        /// <summary>
        /// Updates the column display status of the parameter editor control.
        /// </summary>
        /// <param name="peControl">The PEControl.</param>
        public void UpdateParameterEditorColumnsDisplayStatus(PEControl peControl)
        {
            if (peControl != null)
            {
                peControl.ShowCurrentValueColumn = this.ShowParamEditCurrentValueColumn;
                peControl.ShowDefaultValueColumn = this.ShowParamEditDefaultValueColumn;
                peControl.ShowDescriptionColumn = this.ShowParamEditDescriptionColumn;
                peControl.ShowDriveValueColumn = this.ShowParamEditDriveValueColumn;
                peControl.ShowFilterToolBar = this.ShowParamEditFilterToolBar;
                peControl.ShowIndexColumn = this.ShowParamEditIndexColumn;
                peControl.ShowRangeColumn = this.ShowParamEditRangeColumn;
                peControl.ShowReservedParameters = this.ShowParamEditReservedParameters;
                peControl.ShowHiddenParameters = this.ShowParamEditHiddenParameters;
                peControl.ShowRestartPowerColumn = this.ShowParamEditRestartPowerColumn;
                peControl.ShowStatusColumn = this.ShowParamEditStatusColumn;
                peControl.ShowUnitColumn = this.ShowParamEditUnitColumn;

                // The address column is shown before the OD column only for these drive models.
                if (this is R88D_KN_ECT_DriveModel || this is R88D_KN_ECT_L_DriveModel)
                {
                    peControl.ShowAddressColumn = this.ShowParamEditAddressColumn;
                    peControl.ShowODColumn = this.ShowParamEditODColumn;
                }
                else
                {
                    peControl.ShowODColumn = this.ShowParamEditODColumn;
                    peControl.ShowAddressColumn = this.ShowParamEditAddressColumn;
                }

                peControl.ShowMoreInfoColumn = this.ShowParamEditMoreInfoColumn;
            }
        }

        #region Restrictions

        /// <summary>
        /// Add parameter restriction to a drive model.
        /// </summary>
        /// <param name="restriction">Parameter restriction to add.</param>
        public void AddParameterRestriction(ParameterRestriction restriction)
        {
            if (restriction == null)
            {
                return;
            }

            // An index that already exists is left unchanged, and no event is raised.
            if (!this.ParameterRestrictions.ContainsKey(restriction.Index))
            {
                this.ParameterRestrictions.Add(restriction.Index, restriction);
                if (this.ParameterRestrictionChanged != null)
                {
                    this.ParameterRestrictionChanged(this, new ParameterRestrictionsChangedEventArgs(this.ParameterRestrictions));
                }
            }
        }

        /// <summary>
        /// Add parameter restrictions to a drive model.
        /// </summary>
        /// <param name="restrictions">Parameter restrictions to add.</param>
        public void AddParameterRestrictions(IEnumerable<ParameterRestriction> restrictions)
        {
            if (restrictions == null)
            {
                return;
            }

            // The name is inverted: this flag is true when any incoming index already exists. The
            // batch is all-or-nothing. One clash means nothing is added and no event is raised.
            // Two restrictions with the same index inside one batch make Dictionary.Add throw
            // partway through.
            bool canAdd = false;          
            foreach (ParameterRestriction restriction in restrictions)
            {
                if (this.ParameterRestrictions.ContainsKey(restriction.Index))
                {
                    canAdd = true;
                    break;
                }
            }

            if( !canAdd)
            {
                foreach (ParameterRestriction restriction in restrictions)
                {
                    this.ParameterRestrictions.Add(restriction.Index, restriction);
                }

                if (this.ParameterRestrictionChanged != null)
                {
                    this.ParameterRestrictionChanged(this, new ParameterRestrictionsChangedEventArgs(this.ParameterRestrictions));
                }
            }
        }

        /// <summary>
        /// Remove parameter restriction from a drive model.
        /// </summary>
        /// <param name="restriction">Parameter restriction to remove.</param>
        public void RemoveParameterRestriction(ParameterRestriction restriction)
        {
            if (restriction == null)
            {
                return;
            }

            // The event is raised only when an entry was actually removed.
            if (this.ParameterRestrictions.Remove(restriction.Index))
            {
                if (this.ParameterRestrictionChanged != null)
                {
                    this.ParameterRestrictionChanged(this, new ParameterRestrictionsChangedEventArgs(this.ParameterRestrictions));
                }
            }
        }

        /// <summary>
        /// Remove parameter restrictions to a drive model.
        /// </summary>
        /// <param name="restrictions">Parameter restrictions to remove.</param>
        public void RemoveParameterRestrictions(IEnumerable<ParameterRestriction> restrictions)
        {
            if (restrictions == null)
            {
                return;
            }

            foreach (ParameterRestriction restriction in restrictions)
            {
                this.ParameterRestrictions.Remove(restriction.Index);
            }

            // Raised even when none of the indexes were present, so listeners may get an event
            // with no change.
            if (this.ParameterRestrictionChanged != null)
            {
                this.ParameterRestrictionChanged(this, new ParameterRestrictionsChangedEventArgs(this.ParameterRestrictions));
            }
        }

        /// <summary>
        /// Remove and add parameter restrictions to a drive model.
        /// </summary>
        /// <param name="removingRestrictions">Parameter restrictions to remove.</param>
        /// <param name="addingRestrictions">Parameter restrictions to add.</param>
        public void RemoveAndAddParameterRestrictions(IEnumerable<ParameterRestriction> removingRestrictions, IEnumerable<ParameterRestriction> addingRestrictions)
        {
            if (removingRestrictions == null || addingRestrictions == null)
            {
                return;
            }

            foreach (ParameterRestriction restriction in removingRestrictions)
            {
                this.ParameterRestrictions.Remove(restriction.Index);
            }

            // The removals above stay in effect even when the add is rejected here. In that case
            // no change event is raised.
            bool canAdd = false;
            foreach (ParameterRestriction restriction in addingRestrictions)
            {
                if (this.ParameterRestrictions.ContainsKey(restriction.Index))
                {
                    canAdd = true;
                    break;
                }
            }

            if (!canAdd)
            {
                foreach (ParameterRestriction restriction in addingRestrictions)
                {
                    this.ParameterRestrictions.Add(restriction.Index, restriction);
                }

                if (this.ParameterRestrictionChanged != null)
                {
                    this.ParameterRestrictionChanged(this, new ParameterRestrictionsChangedEventArgs(this.ParameterRestrictions));
                }
            }
        }

        #endregion

        /// <summary>
        /// Gets value of the parameter assigned with the specified index.
        /// </summary>
        /// <param name="index">Parameter index.</param>
        /// <param name="value">Parameter current value.</param>
        /// <param name="parameterType">Parameter value type.</param>
        /// <returns>True if the parameter value is obtained successfully; otherwise, false.</returns>
        public bool TryGetParameterValue(string index, ParameterValueType parameterType, out double value)
        {
            bool isSucceeded = false;
            // The value is NaN whenever this returns false, including for an unknown index or an
            // unrecognised value type.
            value = double.NaN;
            if (!string.IsNullOrEmpty(index))
            {
                // The same parameter is looked up for every value type. Only which of its values
                // is returned differs.
                IWizardParameterModel parameter = this.WizardParameters.FirstOrDefault(p => p.Index.Equals(index, StringComparison.InvariantCulture));
                switch (parameterType)
                {
                    case ParameterValueType.Wizard:
                        if (parameter != null)
                        {
                            value = parameter.CurrentValue;
                            isSucceeded = true;
                        }

                        break;

                    case ParameterValueType.CurrentDocument:
                        if (parameter != null)
                        {
                            value = parameter.CurrentDocumentValue;
                            isSucceeded = true;
                        }

                        break;

                    case ParameterValueType.OnlineDrive:
                        if (parameter != null)
                        {
                            value = parameter.DriveValue;
                            isSucceeded = true;
                        }

                        break;
                }
            }

            return isSucceeded;
        }

        /// <summary>
        /// Sets current value to each isModified parameter object.
        /// </summary>
        /// <param name="index">Parameter index.</param>
        /// <param name="value">Parameter current value.</param>
        /// <param name="errors">Error information for logic allocation setting.</param>
        /// <returns>True if the parameter value is set successfully; otherwise, false.</returns>
        public bool SetWizardParameterValue(string index, double value, out ReadOnlyCollection<ErrorInfo> errors)
        {
            bool isSets = false;
            List<ErrorInfo> errorsList = new List<ErrorInfo>();

            // A null or empty index is reported as read-only. An unknown but writable index
            // returns false with no error entry.
            if (this.CanChangeParameter(index))
            {
                IWizardParameterModel parameter = this.WizardParametersInternal.FirstOrDefault(p => p.Index.Equals(index, StringComparison.InvariantCulture));
                if (parameter != null)
                {
                    parameter.CurrentValue = value;
                    isSets = true;
                }
            }
            else
            {
                errorsList.Add(new ErrorInfo(ErrorSignificance.Warning, "ReadOnly"));
            }

            errors = errorsList.AsReadOnly();
            return isSets;
        }

        /// <summary>
        /// Try to get signal logic allocation.
        /// </summary>
        /// <param name="index">Sequence parameter index.</param>
        /// <param name="value">The value of sequence parameter.</param>
        /// <param name="ioType">The I/O type.</param>
        /// <param name="allocation">The signal logic allocation.</param>
        /// <param name="signalContext">The signal context.</param>
        /// <returns>True if the method is succeeded; otherwise, false.</returns>
        public bool TryGetSignalLogicAllocation(string index, double value, IOType ioType, out SignalLogicAllocation allocation, out SignalContext signalContext)
        {
            bool isSucceeded = false;
            allocation = null;
            signalContext = null;
            IOSignalFunctionModel signalFunction = null;
            bool isNormallyClosed = false;
            bool isNormallyOpen = false;

            List<IOSignalFunctionModel> functions = ioType == IOType.In ? this.InputSignalFunctionsInternal : this.OutputSignalFunctionsInternal;
            foreach (IOSignalFunctionModel function in functions)
            {
                if (function.NormallyCloseCode.HasValue)
                {
                    // Both flags are reassigned only when the function defines that code. A stale
                    // true cannot carry over, because a true flag breaks out of the loop. Values
                    // are compared as exact doubles. If both codes match, NC takes precedence
                    // below.
                    isNormallyClosed = value == function.NormallyCloseCode.Value;
                }

                if (function.NormallyOpenCode.HasValue)
                {
                    isNormallyOpen = value == function.NormallyOpenCode.Value;
                }

                if (isNormallyClosed || isNormallyOpen)
                {
                    signalFunction = function;
                    break;
                }
            }

            if (signalFunction != null)
            {
                // The NC check wins when a value matches both the NC and the NO code of the same
                // function.
                SignalLogic logic = isNormallyClosed ? SignalLogic.NC : SignalLogic.NO;
                int signalIndex;
                // A value that matches a function still fails if the index carries no recognised
                // control-mode digit or has no main index.
                if (this.TryGetSignalContext(index, ioType, out signalContext, out signalIndex))
                {
                    allocation = new SignalLogicAllocation(signalFunction.Symbol, signalIndex, logic, string.Empty);
                    isSucceeded = true;
                }
            }

            return isSucceeded;
        }

        /// <summary>
        /// Get signal logic allocation.
        /// </summary>
        /// <param name="signalContext">The signal context.</param>
        /// <param name="parameterValues">The access to the values.</param>
        /// <returns>The signal logic.</returns>
        public ReadOnlyCollection<SignalLogicAllocation> GetSignalLogicAllocations(SignalContext signalContext, ParameterValueAssign parameterValues)
        {
            List<SignalLogicAllocation> logics = new List<SignalLogicAllocation>();
            List<IWizardParameterModel> signalParameters = this.WizardParameters.Where(p => p.SignalContext != null).ToList();
            List<IWizardParameterModel> parameters = signalParameters.Where(p => p.SignalContext.Equals(signalContext)).ToList();
            if (parameters != null)
            {
                foreach (IWizardParameterModel parameter in parameters)
                {
                    IOSignalFunctionModel resultFunction = null;
                    bool isNormallyClosed = false;
                    bool isNormallyOpen = false;

                    List<IOSignalFunctionModel> functions = signalContext.IOType == IOType.In ? this.InputSignalFunctionsInternal : this.OutputSignalFunctionsInternal;
                    foreach (IOSignalFunctionModel function in functions)
                    {
                        // Any ParameterValueAssign other than NotDefault or CurrentDefault matches
                        // no function, so the result is empty.
                        if (parameterValues == ParameterValueAssign.NotDefault)
                        {
                            if (function.NormallyCloseCode.HasValue)
                            {
                                // NotDefault reads the wizard's current value; CurrentDefault
                                // below reads the parameter default.
                                isNormallyClosed = parameter.CurrentValue == function.NormallyCloseCode.Value;
                            }

                            if (function.NormallyOpenCode.HasValue)
                            {
                                isNormallyOpen = parameter.CurrentValue == function.NormallyOpenCode.Value;
                            }

                            if (!isNormallyClosed && !isNormallyOpen)
                            {
                                continue;
                            }

                            resultFunction = function;
                            break;
                        }
                        else if (ParameterValueAssign.CurrentDefault == parameterValues)
                        {
                            if (function.NormallyCloseCode.HasValue)
                            {
                                isNormallyClosed = parameter.DefaultValue == function.NormallyCloseCode.Value;
                            }

                            if (function.NormallyOpenCode.HasValue)
                            {
                                isNormallyOpen = parameter.DefaultValue == function.NormallyOpenCode.Value;
                            }

                            if (isNormallyClosed || isNormallyOpen)
                            {
                                resultFunction = function;
                                break;
                            }
                        }
                    }

                    if (resultFunction != null)
                    {
                        SignalLogic logic = isNormallyClosed ? SignalLogic.NC : SignalLogic.NO;
                        // The signal number comes from the one stored on the parameter when it was
                        // created, not from re-parsing the index.
                        logics.Add(new SignalLogicAllocation(resultFunction.Symbol, parameter.IOSignalIndex, logic, string.Empty));
                    }
                }
            }

            return logics.AsReadOnly();
        }

        /// <summary>
        /// Writes signal logic parameters values to CurrentValue of all parameters
        /// </summary>
        /// <param name="signalContext">The signal context.</param>
        /// <param name="logics">The sequence parameter logics.</param>
        public void SetSignalLogicAllocation(SignalContext signalContext, ReadOnlyCollection<SignalLogicAllocation> logics)
        {
            if (logics != null)
            {
                List<IWizardParameterModel> signalParameters = this.WizardParameters.Where(p => p.SignalContext != null).ToList();
                List<IWizardParameterModel> parameters = signalParameters.Where(p => p.SignalContext.Equals(signalContext)).ToList();
                foreach (IWizardParameterModel parameter in parameters)
                {
                    if (this.CanChangeParameter(parameter.Index))
                    {
                        // Every changeable signal parameter in this context is reset to 0 before
                        // the new allocations are written. A function left out of the list is
                        // therefore cleared, not kept. Read-only parameters keep their values.
                        parameter.CurrentValue = 0.0d;
                    }
                }

                foreach (SignalLogicAllocation logic in logics)
                {
                    double value = this.ConvertSignalLogicToBinaryCode(signalContext.IOType, logic.Symbol, logic.Logic);
                    if (!double.IsNaN(value))
                    {
                        StringBuilder builder = new StringBuilder(ParameterIndexHeader);
                        // Builds the index as "Pn" + (start index + signal number) + "." + the
                        // numeric value of the control mode. For example, start 400, signal 3 and
                        // a mode value of 1 give "Pn403.1". IdentifyControlMode reads that last
                        // digit back through PositionSubIndex, SpeedSubIndex and TorqueSubIndex.
                        // Those strings must match the enum's numeric values, or the index built
                        // here will not map back to the same signal context.
                        builder.Append((((signalContext.IOType == IOType.In) ? this.InputParameterStartIndex : this.OutputParameterStartIndex) + logic.Index).ToString(CultureInfo.InvariantCulture));
                        builder.Append(Dot);
                        builder.Append((int)signalContext.ControlMode);
                        string parameterIndex = builder.ToString();
                        if (this.CanChangeParameter(parameterIndex))
                        {
                            IWizardParameterModel parameter = this.WizardParameters.FirstOrDefault(p => p.Index.Equals(parameterIndex, StringComparison.InvariantCulture));
                            if (parameter != null)
                            {
                                parameter.CurrentValue = value;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Save to EEPROM.
        /// </summary>
        /// <param name="errorInfos">Error information.</param>
        /// <returns>True if the all operations were done successfully; otherwise, false.</returns>
        public bool SaveToEeprom(out ReadOnlyCollection<ErrorInfo> errorInfos)
        {
            bool result = false;

            List<ErrorInfo> errors = new List<ErrorInfo>();

            // Convert the list to an array.
            string[] modifiedCAParameterIndexes = this.AllModifiedCAParameterIndexes.ToArray();

            // Apply wizard parameter values to modified document parameters.
            ReadOnlyCollection<ErrorInfo> applyAllWizardParameterValuesToDocumentValuesErrors;
            // Document values are updated even when the device turns out to be offline. In that
            // case the method returns false with a warning, but the document already holds the
            // wizard values.
            if (this.ApplyWizardParametersToDocumentParameters(out applyAllWizardParameterValuesToDocumentValuesErrors))
            {
                // Download modified document parameters.
                if (this.Device.IsOnline)
                {
                    try
                    {
                        // Only modified ICA parameters are downloaded. Virtual sub parameters are
                        // not ICA parameters and do not appear in this list themselves.
                        this.Device.ParameterManager.DownloadParameter(modifiedCAParameterIndexes, null);
                        result = true;
                    }
                    catch (CAException)
                    {
                        errors.Add(new ErrorInfo(ErrorSignificance.Error, "Failed to download parameter."));
                    }
                }
                else
                {
                    errors.Add(new ErrorInfo(ErrorSignificance.Warning, "Device is not online."));
                }
            }
            else
            {
                // Combine error information.
                errors.AddRange(applyAllWizardParameterValuesToDocumentValuesErrors);
                errors.Add(new ErrorInfo(ErrorSignificance.Error, "Invalid parameter value."));
            }

            errorInfos = errors.AsReadOnly();
            return result;
        }

        /// <summary>
        /// Apply wizard parameters to document parameters.
        /// </summary>
        /// <param name="errorInfos">Error information.</param>
        /// <returns>True if the all operations were done successfully; otherwise, false.</returns>
        public bool ApplyWizardParametersToDocumentParameters(out ReadOnlyCollection<ErrorInfo> errorInfos)
        {
            bool result = true;

            List<ErrorInfo> errors = new List<ErrorInfo>();

            // The starting result covers every wizard parameter, modified or not. An invalid
            // unmodified parameter therefore makes this return false without adding any error
            // entry.
            result = WizardParameters.Count(p => p.IsWizardValueValid == false) == 0;

            foreach (IWizardParameterModel parameter in this.WizardParameters)
            {
                // If the parameter was modified but its value is not valid, add error info.
                if (parameter.IsModified && !parameter.IsWizardValueValid)
                {
                    errors.Add(new ErrorInfo(ErrorSignificance.Error, parameter.Index + ": Invalid value"));
                    result = false;
                }
            }

            // Values are applied only when all of them are valid. One invalid value means no
            // document value changes.
            if (result)
            {
                foreach (IWizardParameterModel parameter in this.WizardParameters)
                {
                    if (parameter.IsModified)
                    {
                        parameter.ApplyWizardValueToDocumentValue();
                    }
                }
            }

            errorInfos = errors.AsReadOnly();
            return result;
        }

        /// <summary>
        /// Force a parameter to upload.
        /// </summary>
        /// <param name="isFirstUpdate">True if first update.</param>
        public void ForceParametersUpload(bool isFirstUpdate)
        {
            // If not online, do nothing.
            if (!this.Device.IsOnline)
            {
                return;
            }

            try
            {
                // Upload parameter.
                this.Device.ParameterManager.UploadParameter(this.WizardCAParameterIndexes.ToArray(), null);
                foreach (IWizardParameterModel parameter in this.WizardParameters)
                {
                    parameter.LoadDocumentParameterValue();
                }

                if (this.updateInputSignalSettingsDelegate != null)
                {
                    this.updateInputSignalSettingsDelegate(isFirstUpdate);
                }

                if (this.updateOutputSignalSettingsDelegate != null)
                {
                    this.updateOutputSignalSettingsDelegate(isFirstUpdate);
                }

                if (this.ParametersUploaded != null)
                {
                    this.ParametersUploaded(this, new EventArgs());
                }
            }
            catch (CAException)
            {
                // do nothing
            }
        }

        /// <summary>
        /// Force a parameter to download.
        /// </summary>
        public void ForceParametersDownload()
        {
            // If not online, do nothing.
            if (!this.Device.IsOnline)
            {
                return;
            }

            // Download parameters only when the auto download property is false.
            if (this.Device.ParameterManager.AutoDownload)
            {
                return;
            }

            try
            {
                // Download parameter.
                this.Device.ParameterManager.DownloadParameter(this.WizardCAParameterIndexes.ToArray(), null);
            }
            catch (CAException)
            {
                // do nothing
            }
        }

        /// <summary>
        /// Start monitoring wizard ICA parameters.
        /// </summary>
        public void StartMonitoring()
        {
            // If not online, do nothing.
            if (!this.Device.IsOnline)
            {
                return;
            }

            // Start parameter monitoring.
            try
            {
                // A failure on one parameter stops the loop, so the remaining parameters are not
                // monitored.
                foreach (ICAParameter parameter in this.WizardCAParameters)
                {
                    this.Device.ParameterManager.StartMonitoringParameter(parameter);
                }
            }
            catch (CAException)
            {
                // do nothing
            }
        }

        /// <summary>
        /// Stop monitoring wizard ICA parameters.
        /// </summary>
        public void StopMonitoring()
        {
            // If not online, do nothing.
            if (!this.Device.IsOnline)
            {
                return;
            }

            // Stop parameter monitoring.
            try
            {
                // A failure on one parameter stops the loop, so the remaining parameters keep
                // being monitored.
                foreach (ICAParameter parameter in this.WizardCAParameters)
                {
                    this.Device.ParameterManager.StopMonitoringParameter(parameter);
                }
            }
            catch (CAException)
            {
                // do nothing
            }
        }

        /// <summary>
        /// Check whether parameter restriction is satisfied or not.
        /// </summary>
        /// <param name="valueModel">Parameter value model.</param>
        /// <returns>If parameter restriction was satisfied, returns true; otherwise returns false.</returns>
        public bool IsParameterRestrictionSatisfied(ParameterValueModel valueModel)
        {
            bool isSatisfied = true;

            foreach (ParameterRestriction restriction in valueModel.ParameterRestrictions)
            {
                // Restrictions on indexes that are not wizard parameters are ignored and count as
                // satisfied. Values must be exactly equal as doubles.
                IWizardParameterModel parameter = this.WizardParameters.FirstOrDefault(p => p.Index == restriction.Index);

                if (parameter != null && restriction.Value != parameter.CurrentValue)
                {
                    isSatisfied = false;
                    break;
                }
            }

            return isSatisfied;
        }

        /// <summary>
        /// Register the method to load the input signal.
        /// </summary>
        /// <param name="func">The operation of registration.</param>
        public void RegisterLoadingInputSingnalAllocationMethod(Func<bool, bool> func)
        {
            if (func != null)
            {
                // A null function is ignored, so it cannot clear an already registered one.
                // Registering again replaces the earlier function.
                this.updateInputSignalSettingsDelegate = func;
            }
        }

        /// <summary>
        /// Register the method to load the output signal.
        /// </summary>
        /// <param name="func">The operation of registration.</param>
        public void RegisterLoadingOutputSingnalAllocationMethod(Func<bool, bool> func)
        {
            if (func != null)
            {
                // A null function is ignored, so it cannot clear an already registered one.
                // Registering again replaces the earlier function.
                this.updateOutputSignalSettingsDelegate = func;
            }
        }

        #endregion

        #region Public abstract Method

        /// <summary>
        /// Convert control mode value to text.
        /// </summary>
        /// <param name="controlMode">Control mode such as "position", "speed" or ...</param>
        /// <returns>Control mode text such as "Position control" or "Speed control".</returns>
        public abstract string GetControlModeText(ControlMode controlMode);

        /// <summary>
        /// Get read only signal index by a default.
        /// </summary>
        /// <param name="signalContext">The signal context.</param>
        /// <returns>ReadOnly signal index list.</returns>
        public abstract ReadOnlyCollection<int> GetReadOnlySignalIndexesByDefault(SignalContext signalContext);

        /// <summary>
        /// Validate signal logic allocation.
        /// </summary>      
        /// <param name="signalContext">The signal context.</param>
        /// <param name="functionMappings">Function mapping.</param>
        /// <param name="errors">Error information for logic allocation setting.</param>
        /// <returns>True if the method is succeeded; otherwise, false.</returns>
        public abstract bool ValidateLogicAllocation(SignalContext signalContext, Dictionary<ControlMode, ObservableCollection<IOFunctionMappingViewModel>> functionMappings, out ReadOnlyCollection<ErrorInfo> errors);

        /// <summary>
        /// Check a basic setting.
        /// </summary>
        /// <param name="errors">Error information for logic allocation setting.</param>
        public abstract void CheckBasicSettings(out ReadOnlyCollection<ErrorInfo> errors);

        #endregion

        #region Protected Method

        /// <summary>
        /// Get whether a function is allocated or not.
        /// </summary>
        /// <param name="mappings">Functuon mappings.</param>
        /// <param name="symbol">Function symbol.</param>
        /// <returns>True if the function is allocated; otherwise, false.</returns>
        protected static bool IsFunctionAllocated(ObservableCollection<IOFunctionMappingViewModel> mappings, string symbol)
        {
            bool isAllocated = false;

            if (mappings != null && !string.IsNullOrEmpty(symbol))
            {
                IOFunctionMappingViewModel mapping = mappings.FirstOrDefault(p => p.Symbol.Equals(symbol, StringComparison.InvariantCulture));
                if (mapping != null)
                {
                    // A function counts as allocated when any of its signal slots holds a logic
                    // other than NA.
                    isAllocated = mapping.SignalLogics.Where(p => p != SignalLogic.NA).Count() > 0;
                }
            }

            return isAllocated;
        }

        /// <summary>
        /// Validate multiple allocated logics to a function later.
        /// </summary>
        /// <param name="mappings">Function mappings.</param>
        /// <param name="errors">Detected error information.</param>
        /// <returns>True if validation was succeeded; otherwise, false.</returns>
        protected bool ValidateMultipleAllocatedLogic(ObservableCollection<IOFunctionMappingViewModel> mappings, out List<ErrorInfo> errors)
        {
            // The exception names "mapping" while the parameter is "mappings".
            if (mappings == null)
            {
                throw new ArgumentNullException("mapping");
            }

            errors = new List<ErrorInfo>();

            foreach (IOFunctionMappingViewModel mapping in mappings)
            {
                if (mapping.CanMultiSignalAllocation)
                {
                    SignalLogic currentLogic = SignalLogic.NA;

                    // NA slots are skipped when comparing. For example, NO, NA, NC is
                    // inconsistent, while NO, NA, NO is not. At most one error is reported per
                    // symbol.
                    foreach (SignalLogic logic in mapping.SignalLogics)
                    {
                        if (currentLogic != SignalLogic.NA && logic != SignalLogic.NA)
                        {
                            if (currentLogic != logic)
                            {
                                errors.Add(new ErrorInfo(ErrorSignificance.Error, string.Format(CultureInfo.InvariantCulture, this.Error_InconsistentMultipleAllocation, mapping.Symbol)));
                                break;
                            }
                        }

                        if (logic != SignalLogic.NA)
                        {
                            currentLogic = logic;
                        }
                    }
                }
            }

            return errors.Count == 0;
        }

        /// <summary>
        /// Add all wizard parameters to this class instance.
        /// </summary>
        protected void AddWizardParameters()
        {
            // Parameters are added in this order: control mode, absolute encoder switch, rotation
            // direction, inputs, outputs, then drive-specific ones. Indexes the device does not
            // have are skipped silently. Calling this twice adds duplicates.
            this.AddWizardParameter(this.ControlModeParameterIndex);
            this.AddWizardParameter(this.AbsoluteEncoderOperationSwitchIndex);
            this.AddWizardParameter(this.RotationDirectionParameterIndex);
            this.AddIOSignalWizardParameters(IOType.In);
            this.AddIOSignalWizardParameters(IOType.Out);
            foreach (string index in this.DriveSpecificParameterIndexesInternal)
            {
                this.AddWizardParameter(index);
            }
        }

        #endregion

        /// <summary>
        /// Adds a wizard parameter for the parameter with the specified index.
        /// </summary>
        /// <param name="index">A parameter index.</param>
        private void AddWizardParameter(string index)
        {
            if (!string.IsNullOrEmpty(index))
            {
                ICAParameter parameter = null;
                // Only indexes the device knows become wizard parameters, and each one reports
                // current-value changes through this model.
                if (this.Device.Parameters.TryGetValue(index, out parameter))
                {
                    IWizardParameterModel wizardParameter = new WizardParameterModel(parameter);
                    wizardParameter.WizardParameterCurrentValueChanged += new EventHandler<WizardParameterCurrentValueChangedEventArgs>(this.OnWizardParameterCurrentValueChanged);
                    this.WizardParametersInternal.Add(wizardParameter);
                }
            }
        }

        /// <summary>
        /// Occurs when WizardParameterModel'CurrentValue changed.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event information CurrentValue changed. </param>
        private void OnWizardParameterCurrentValueChanged(object sender, WizardParameterCurrentValueChangedEventArgs e)
        {
            // Raised for every current-value change of any wizard parameter, including those made
            // by SetSignalLogicAllocation while it resets and rewrites a whole context.
            if (this.WizardParameterModifiedByWizardOperation != null)
            {
                this.WizardParameterModifiedByWizardOperation(this, new EventArgs());
            }
        }

        /// <summary>
        /// Convert from signal symbol and logic to binary code.
        /// </summary>
        /// <param name="ioType">The IO type.</param>
        /// <param name="functionSymbol">Function symbol.</param>
        /// <param name="logic">Signal logic.</param>
        /// <returns>Signal logic value. If value is not found, NaN will return.</returns>
        private double ConvertSignalLogicToBinaryCode(IOType ioType, string functionSymbol, SignalLogic logic)
        {
            // A logic other than NC or NO, an unknown symbol, or a function without that code all
            // give NaN. SetSignalLogicAllocation then skips the entry, and the slot stays at the 0
            // it was reset to.
            byte? data = null;
            if (!string.IsNullOrEmpty(functionSymbol))
            {
                ReadOnlyCollection<IOSignalFunctionModel> functions = (ioType == IOType.In) ? this.InputSignalFunctions : this.OutputSignalFunctions;
                IOSignalFunctionModel signalFunction = functions.Where(p => p.Symbol.Equals(functionSymbol, StringComparison.InvariantCulture)).FirstOrDefault();
                if (signalFunction != null)
                {
                    switch (logic)
                    {
                        case SignalLogic.NC:
                            data = signalFunction.NormallyCloseCode;
                            break;
                        case SignalLogic.NO:
                            data = signalFunction.NormallyOpenCode;
                            break;
                    }
                }
            }

            if (!data.HasValue)
            {
                return double.NaN;
            }

            return data.Value;
        }

        /// <summary>
        /// Add wizard parameters of IO signal to this class instance.
        /// </summary>
        /// <param name="ioType">The I/O type.</param>
        private void AddIOSignalWizardParameters(IOType ioType)
        {
            List<string> indexes = ioType == IOType.In ? this.InputSignalParameterIndexesInternal : this.OutputSignalParameterIndexesInternal;

            foreach (string index in indexes)
            {
                ICAParameter parameter = null;
                if (this.Device.Parameters.TryGetValue(index, out parameter))
                {
                    SignalContext signalContext;
                    int signalIndex;
                    if (this.TryGetSignalContext(index, ioType, out signalContext, out signalIndex))
                    {
                        IWizardParameterModel wizardParameter = new WizardParameterModel(parameter, signalContext, signalIndex);
                        wizardParameter.WizardParameterCurrentValueChanged += new EventHandler<WizardParameterCurrentValueChangedEventArgs>(this.OnWizardParameterCurrentValueChanged);
                        this.WizardParametersInternal.Add(wizardParameter);
                    }
                }
                else
                {
                    // An index the device does not know directly is tried as a sub-field of its
                    // parent. The parent is the part before the first dot, for example "Pn403" for
                    // "Pn403.1".
                    if (index.Contains(Dot))
                    {
                        // This parameter is a sub parameter of ICAParameter that has sub indexes.
                        string parentIndex = index.Substring(0, index.IndexOf(Dot));
                        if (this.Device.Parameters.TryGetValue(parentIndex, out parameter))
                        {
                            SignalContext signalContext;
                            int signalIndex;
                            if (this.TryGetSignalContext(index, ioType, out signalContext, out signalIndex))
                            {
                                // The parent wizard parameter is created only once. Later
                                // sub-fields of the same parent reuse it, so one entry backs every
                                // virtual sub parameter of that index.
                                var parentParameter = this.WizardParametersInternal.FirstOrDefault(p => p.Index.Equals(parentIndex, StringComparison.InvariantCulture));
                                if (parentParameter == null)
                                {
                                    parentParameter = new WizardParameterModel(parameter);
                                    parentParameter.WizardParameterCurrentValueChanged += new EventHandler<WizardParameterCurrentValueChangedEventArgs>(this.OnWizardParameterCurrentValueChanged);
                                    this.WizardParametersInternal.Add(parentParameter);
                                }

                                // The virtual parameter is listed after its parent. Searches by
                                // index with FirstOrDefault find it by its own full index.
                                IWizardParameterModel subIndexWizardParameter = new VirtualSubIOWizardParameterModel(
                                index,
                                parentParameter,
                                signalContext,
                                signalIndex);
                                subIndexWizardParameter.WizardParameterCurrentValueChanged += new EventHandler<WizardParameterCurrentValueChangedEventArgs>(this.OnWizardParameterCurrentValueChanged);
                                this.WizardParametersInternal.Add(subIndexWizardParameter);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets signal context from an index of "sequence parameter."
        /// </summary>
        /// <param name="parameterIndex">An index value of "sequence parameter."</param>
        /// <param name="ioType">The I/O type.</param>
        /// <param name="signalContext">Output of signal context.</param>
        /// <param name="signalIndex">Output of sequence parameter sub index converted to decimal integer.</param>
        /// <returns>True if the all methods were done successfully; otherwise, false.</returns>
        protected bool TryGetSignalContext(string parameterIndex, IOType ioType, out SignalContext signalContext, out int signalIndex)
        {
            bool isIdentified = false;
            signalContext = null;
            signalIndex = 0;
            ControlMode controlMode = ControlMode.Position;

            // The control mode is identified before the main index is parsed. An unrecognised
            // sub-index fails early, with the outputs left as null and 0.
            if (this.IdentifyControlMode(parameterIndex, out controlMode))
            {
                // Needs "Pn" followed by digits and a dot. An index without a dot, such as
                // "Pn403", yields no context.
                Match mainIndexMatch = Regex.Match(parameterIndex, ParameterMainIndexPattern);
                if (mainIndexMatch.Success)
                {
                    int entireIndex;
                    if (int.TryParse(mainIndexMatch.Value, out entireIndex))
                    {
                        // The signal number is the main index modulo the start index. For example,
                        // with a start index of 400, "Pn403.1" gives 403 % 400 = 3. The start
                        // index for the given I/O type must be non-zero before this runs, or the
                        // modulo throws DivideByZeroException.
                        signalIndex = entireIndex % (ioType == IOType.In ? this.InputParameterStartIndex : this.OutputParameterStartIndex);
                        signalContext = new SignalContext(ioType, controlMode);
                        isIdentified = true;
                    }
                }
            }

            return isIdentified;
        }

        /// <summary>
        /// Gets whether parameter index can change the value or not.
        /// </summary>
        /// <param name="index">Parameter index.</param>
        /// <returns>True if the parameter can change its value; otherwise, false.</returns>
        protected bool CanChangeParameter(string index)
        {
            bool result = false;
            if (!string.IsNullOrEmpty(index))
            {
                // An empty index is never changeable; any other index is changeable unless it is
                // listed as read-only.
                result = !this.ReadOnlyParameterIndexes.Contains(index);
            }

            return result;
        }

        /// <summary>
        /// Extract the control mode from the "Sequence parameter" that's expressed as PnMMN.X.
        /// </summary>
        /// <param name="parameterIndex">The index of the "sequence parameter"</param>
        /// <param name="controlMode">The control mode identified.</param>
        /// <returns>True if the control mode has been identified successfully; otherwise, false.</returns>
        private bool IdentifyControlMode(string parameterIndex, out ControlMode controlMode)
        {
            bool result = false;
            controlMode = ControlMode.Position;

            if (!string.IsNullOrEmpty(parameterIndex))
            {
                // Matches only a single digit after the last dot at the very end of the index.
                // "Pn403.12" or a value with a trailing character does not match, and the control
                // mode stays unidentified.
                Match subIndexMatch = Regex.Match(parameterIndex, SignalParameterSubIndexPattern);
                if (subIndexMatch.Success)
                {
                    // The sub-index strings are compared in this order. If two modes share the
                    // same sub-index, the earlier mode wins.
                    if (subIndexMatch.Value.Equals(this.PositionSubIndex, StringComparison.InvariantCulture))
                    {
                        controlMode = ControlMode.Position;
                        result = true;
                    }
                    else if (subIndexMatch.Value.Equals(this.SpeedSubIndex, StringComparison.InvariantCulture))
                    {
                        controlMode = ControlMode.Speed;
                        result = true;
                    }
                    else if (subIndexMatch.Value.Equals(this.TorqueSubIndex, StringComparison.InvariantCulture))
                    {
                        controlMode = ControlMode.Torque;
                        result = true;
                    }
                }
            }

            return result;
        }

        #region Device callbacks

        /// <summary>
        /// Occurs when Device's PropertyChanged.
        /// </summary>
        /// <param name="sender">Object that is passed by delegate.</param>
        /// <param name="e">EventArgs that is passed by delegate.</param>
        private void OnDevicePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Occurs when Device's CommunicationErrorDetected.
        /// </summary>
        /// <param name="sender">Object that is passed by delegate.</param>
        /// <param name="e">EventArgs that is passed by delegate.</param>
        private void OnDeviceCommunicationErrorDetected(object sender, CommunicationErrorEventArgs e)
        {
        }

        #endregion

    }
}
