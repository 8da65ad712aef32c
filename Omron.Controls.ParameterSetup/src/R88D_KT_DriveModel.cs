/*
 * Describes one drive model to the parameter setup wizard. It fills the lists and keys held by
 * DriveModelBase and overrides the base's capability flags, texts and checks. The constructor
 * calls the base constructor and then Initialize. Initialize reads the firmware series and caption
 * to set IsKP, chooses the control modes, signal functions and drive-specific keys that apply, and
 * copies them into the base's internal collections before calling AddWizardParameters. After
 * construction, the overridden members read IsKP on each call to pick texts, skip the Torque mode
 * or exclude control-mode values. ValidateLogicAllocation and CheckBasicSettings report problems
 * as read-only ErrorInfo lists instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;

using Omron.Common.CXDrive.Resources;
using Omron.Common.DataModel;

namespace Omron.Controls.ParameterSetup
{
    /// <summary>
    /// The private lists below are filled once in Initialize and copied into the base collections.
    /// Members that depend on IsKP read it on every call. The copied lists keep what was chosen at
    /// construction, so setting IsKP later changes the overrides but not the signal functions or
    /// control modes already handed to the base.
    /// </summary>
    public class R88D_KT_DriveModel : DriveModelBase
    {
        /// <summary>
        /// Used both as the symbol of the RUN input function entry and as the symbol that
        /// ValidateLogicAllocation passes to IsFunctionAllocated. Changing it changes the offered
        /// symbol and the checked symbol together.
        /// </summary>
        private const string RunSymbol = "RUN";
        /// <summary>
        /// Returned unchanged by Text_InputSignalHeaderBaseText and
        /// Text_OutputSignalHeaderBaseText.
        /// </summary>
        private const string InputSignalHeaderBaseText_R88D_KT = "SI";
        private const string OutputSignalHeaderBaseText_R88D_KT = "SO";
        /// <summary>
        /// The counts and start indexes agree with the key lists below. There are 10 inputs keyed
        /// Pn400 to Pn409 and 4 outputs keyed Pn410 to Pn413, and each key has the three
        /// sub-indexes defined next.
        /// </summary>
        private const int InSignalCount_R88D_KT = 10;
        private const int OutSignalCount_R88D_KT = 4;
        private const int InputParameterStartIndex_R88D_KT = 400;
        private const int OutputParameterStartIndex_R88D_KT = 410;
        /// <summary>
        /// These sub-index strings are the suffixes used by every key in the signal lists. For
        /// example, Pn403.1 is key 403 with the speed sub-index.
        /// </summary>
        private const string PositionSubIndex_R88D_KT = "0";
        private const string SpeedSubIndex_R88D_KT = "1";
        private const string TorqueSubIndex_R88D_KT = "2";
        /// <summary>
        /// Initialize copies these keys into the base index properties. CheckBasicSettings finds
        /// the control-mode wizard parameter through ControlModeParameterIndex, which gets this
        /// value.
        /// </summary>
        private const string ControlModeParameterKey_R88D_KT = "Pn001";
        private const string AbsoluteEncoderOperationSwitchKey_R88D_KT = "Pn015";
        private const string RotationDirectionParameterKey_R88D_KT = "Pn000";

        /// <summary>
        /// Holds 30 keys, one per input and sub-index (10 inputs × 3 sub-indexes). They are ordered
        /// by parameter number first and then by sub-index 0, 1, 2.
        /// </summary>
        private readonly List<string> InputSignalParameterKeys_R88D_KT = new List<string>()
        {
            "Pn400.0", "Pn400.1", "Pn400.2", "Pn401.0", "Pn401.1", "Pn401.2", "Pn402.0", "Pn402.1", "Pn402.2", "Pn403.0",
            "Pn403.1", "Pn403.2", "Pn404.0", "Pn404.1", "Pn404.2", "Pn405.0", "Pn405.1", "Pn405.2", "Pn406.0", "Pn406.1",
            "Pn406.2", "Pn407.0", "Pn407.1", "Pn407.2", "Pn408.0", "Pn408.1", "Pn408.2", "Pn409.0", "Pn409.1", "Pn409.2"
        };

        /// <summary>
        /// Holds 12 keys (4 outputs × 3 sub-indexes). Initialize also adds Pn412.0 to Pn412.2 to
        /// ReadOnlyParameterIndexes.
        /// </summary>
        private readonly List<string> OutputSignalParameterKeys_R88D_KT = new List<string>()
        {
            "Pn410.0", "Pn410.1", "Pn410.2", "Pn411.0", "Pn411.1", "Pn411.2", "Pn412.0", "Pn412.1", "Pn412.2", "Pn413.0",
            "Pn413.1", "Pn413.2"
        };

        /// <summary>
        /// Added to the drive-specific indexes only when the firmware caption does not start with
        /// "1.0". The Pn628 restrictions on the control modes built in the same case refer to this
        /// key.
        /// </summary>
        private readonly List<string> DriveSpecificParameterKeys_R88D_KT_V1_1 = new List<string>()
        {
            "Pn628"
        };

        /// <summary>
        /// These lists are filled in Initialize, copied into the matching base collections, and not
        /// read again afterwards.
        /// </summary>
        private readonly List<ParameterValueModel> ControlModes_R88D_KT = new List<ParameterValueModel>();
        private readonly List<ParameterValueModel> AbsoluteEncoderOperationSwitches_R88D_KT = new List<ParameterValueModel>();
        private readonly List<ParameterValueModel> RotationDirections_R88D_KT = new List<ParameterValueModel>();
        private readonly List<IOSignalFunctionModel> InputSignalFunctions_R88D_KT = new List<IOSignalFunctionModel>();
        private readonly List<IOSignalFunctionModel> OutputSignalFunctions_R88D_KT = new List<IOSignalFunctionModel>();

        /// <summary>
        /// Initializes a new instance of the R88D_KT_DriveModel class.
        /// </summary>
        /// <param name="device">device</param>
        /// <param name="currentCulture">culture of current language of system.</param>
        public R88D_KT_DriveModel(ICADevice device, CultureInfo currentCulture, int zoneId)
            : base(device, currentCulture)
        {
            // Runs after the base constructor. Initialize dereferences device.Connection.Firmware
            // and its Model.Family chain without null checks, so a device lacking any of them
            // throws NullReferenceException here.
            Initialize(device, zoneId);
        }

        /// <summary>
        /// Gets the AvailableMotionControllers for the device.
        /// </summary>
        /// <returns>Available motion controllers.[n/a]</returns>
        public override ReadOnlyCollection<MotionControllerModel> AvailableMotionControllers
        {
            get
            {
                // Returns a new empty list on every read, which fits with
                // CanSelectMotionController returning false.
                return new List<MotionControllerModel>().AsReadOnly();
            }
        }

        /// <summary>
        /// Gets a value indicating whether [can select motion controller].
        /// </summary>
        /// <value><c>false</c> if [can select motion controller]; otherwise, <c>true</c>.</value>
        public override bool CanSelectMotionController
        {
            get 
            {
                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [can select control mode].
        /// </summary>
        /// <value><c>true</c> if [can select control mode]; otherwise, <c>false</c>.</value>
        public override bool CanSelectControlMode
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [can set operation switch for absolute encoder].
        /// </summary>
        /// <value><c>true</c> if [can set operation switch for absolute encoder]; otherwise, <c>false</c>.</value>
        public override bool CanSetOperationSwitchForAbsoluteEncoder
        {
            get
            {
                // KP devices cannot set the absolute encoder switch. Initialize still fills the
                // three switch values for every device.
                if (IsKP)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Gets text for Basic - Control Mode Parameter.
        /// </summary>
        public override string Text_BasicControlModeParameter
        {
            // The parameter keys in these resource names match the keys that Initialize assigns:
            // Pn001 for control mode, Pn015 for the encoder switch and Pn000 for rotation.
            get { return StringResources.ParameterSetup_Text_BasicControlModeParameter_Pn001; }
        }

        /// <summary>
        /// Gets text for Basic - Absolute Encoder Operation Switch.
        /// </summary>
        public override string Text_BasicAbsoluteEncoderOperationParameter
        {
            get { return StringResources.ParameterSetup_Text_BasicAbsoluteEncoderOperationParameter_Pn015; }
        }

        /// <summary>
        /// Gets text for Rotation - Page Title.
        /// </summary>
        public override string Text_RotationPageTitle
        {
            get { return StringResources.ParameterSetup_Text_RotationPageTitle_Rotation; }
        }

        /// <summary>
        /// Gets text for Rotation - Rotation Title.
        /// </summary>
        public override string Text_RotationRotationTitle
        {
            get { return StringResources.ParameterSetup_Text_RotationRotationTitle_Rotation; }
        }

        /// <summary>
        /// Gets text for Rotation - Rotation Parameter.
        /// </summary>
        public override string Text_RotationRotationParameter
        {
            get { return StringResources.ParameterSetup_Text_RotationRotationParameter_Pn000; }
        }

        /// <summary>
        /// Gets text for Rotation - Rotation Description.
        /// </summary>
        public override string Text_RotationRotationDescription
        {
            get { return StringResources.ParameterSetup_Text_RotationRotationDescription_Rotation; }
        }

        /// <summary>
        /// Gets text for Rotation - Jog Description.
        /// </summary>
        public override string Text_RotationJogDescription
        {
            get { return StringResources.ParameterSetup_Text_RotationJogDescription_Rotation; }
        }

        /// <summary>
        /// Gets the Header text of Position signal setting tab.
        /// </summary>
        public override string Text_SignalSettingPositionTabHeaderText
        {
            get 
            {
                // This is the same choice GetControlModeText makes for Position, so the tab header
                // and the mode names in validation messages show the same text.
                if (IsKP)
                {
                    return StringResources.ParameterSetup_Text_SignalSettingPositionTabHeader_Position;
                }

                return StringResources.ParameterSetup_Text_SignalSettingPositionTabHeader_PositionFullyClosed;
            }
        }

        /// <summary>
        /// Gets the Header text of Speed signal setting tab.
        /// </summary>
        public override string Text_SignalSettingSpeedTabHeaderText
        {
            get 
            {
                return StringResources.ParameterSetup_Text_SignalSettingSpeedTabHeader_Speed;
            }
        }

        /// <summary>
        /// Gets the Header text of Torque signal setting tab.
        /// </summary>
        public override string Text_SignalSettingTorqueTabHeaderText
        {
            get 
            {
                return StringResources.ParameterSetup_Text_SignalSettingTorqueTabHeader_Torque;
            }
        }


        /// <summary>
        /// Gets text for input signal parameter of Signal Setting.
        /// </summary>
        public override string Text_InputSignalParameter
        {
           get 
            { 
                // "Pn400 - Pn409"
                return StringResources.ParameterSetup_Text_InputSignalParameter_Pn400_409; 
            }
        }

        /// <summary>
        /// Gets text for input signal header of Signal Setting.
        /// </summary>
        public override string Text_InputSignalHeaderBaseText
        {
            get 
            { 
                // "SI"
                return InputSignalHeaderBaseText_R88D_KT; 
            }
        }

        /// <summary>
        /// Gets text for output signal parameter of Signal Setting.
        /// </summary>
        public override string Text_OutputSignalParameter
        {
            get 
            { 
                // "Pn410 - Pn413"
                return StringResources.ParameterSetup_Text_OutputSignalParameter_Pn410_413; 
            }
        }

        /// <summary>
        /// Gets text for output signal header of Signal Setting.
        /// </summary>
        public override string Text_OutputSignalHeaderBaseText
        {
            get 
            { 
                // "SO"
                return OutputSignalHeaderBaseText_R88D_KT; 
            }
        }

        /// <summary>
        /// Validates the associate of signal functions.
        /// </summary>
        /// <param name="signalContext">The signal context.</param>
        /// <param name="functionMappings">The function mappings.</param>
        /// <param name="errors">errors of validation</param>
        /// <returns>true if valid, otherwise false</returns>
        public override bool ValidateLogicAllocation(SignalContext signalContext,
            Dictionary<ControlMode, ObservableCollection<IOFunctionMappingViewModel>> functionMappings, out ReadOnlyCollection<ErrorInfo> errors)
        {
            // result is never changed below, so the method returns true in every case. Callers can
            // only learn about problems from errors.
            var result = true;
            var errorList = new List<ErrorInfo>();
            // If either argument is null, no check runs and errors is an empty read-only list.
            if (signalContext != null && functionMappings != null)
            {
                double coinParamValue;
                // Pn315 is read from the current document. If it cannot be read, or holds any
                // value other than 2 or 3, the VZERO checks are skipped. For example, a value of 3
                // requires VZERO in both Position and Speed, while 1 requires nothing.
                if(this.TryGetParameterValue("Pn315", ParameterValueType.CurrentDocument, out coinParamValue))
                {
                    if(coinParamValue == 2 || coinParamValue == 3)
                    {
                        ObservableCollection<IOFunctionMappingViewModel> positionControlMode;
                        ObservableCollection<IOFunctionMappingViewModel> speedControlMode;
                        // Both the Position and Speed mappings must be present; if either key is
                        // missing, neither VZERO check runs. Each mode lacking VZERO adds one
                        // error naming VZERO and that mode's text from GetControlModeText.
                        if (functionMappings.TryGetValue(ControlMode.Position, out positionControlMode) && functionMappings.TryGetValue(ControlMode.Speed, out speedControlMode))
                        {
                            if (!IsFunctionAllocated(positionControlMode, "VZERO"))
                            {
                                var vzeroError = new ErrorInfo(ErrorSignificance.Error, string.Format(CultureInfo.InvariantCulture, Error_IsNotAllocated, "VZERO", GetControlModeText(ControlMode.Position)));
                                // The Contains check keeps a repeat message out of the list, going
                                // by ErrorInfo's own equality. The same guard is used before every
                                // Add below.
                                if (!errorList.Contains(vzeroError))
                                {
                                    errorList.Add(vzeroError);
                                }
                            }

                            if (!IsFunctionAllocated(speedControlMode, "VZERO"))
                            {
                                var vzeroError = new ErrorInfo(ErrorSignificance.Error, string.Format(CultureInfo.InvariantCulture, Error_IsNotAllocated, "VZERO", GetControlModeText(ControlMode.Speed)));
                                if (!errorList.Contains(vzeroError))
                                {
                                    errorList.Add(vzeroError);
                                }
                            }
                        }
                    }
                }

                ObservableCollection<IOFunctionMappingViewModel> previouseItemCollection;
                // Every check below depends on the mapping for the context's own control mode. If
                // the dictionary has no entry for that mode, no RUN or consistency check runs,
                // even for the other modes.
                if (functionMappings.TryGetValue(signalContext.ControlMode, out previouseItemCollection))
                {
                    // check Run Symbol
                    if (signalContext.IOType == IOType.In && !IsFunctionAllocated(previouseItemCollection, RunSymbol))
                    {
                        // RUN is only required for input contexts. Output contexts skip this check
                        // here and inside the loop, so for outputs only the consistency comparison
                        // below applies.
                        var RUNError = new ErrorInfo(ErrorSignificance.Error, string.Format(CultureInfo.InvariantCulture, Error_IsNotAllocated, RunSymbol, GetControlModeText(signalContext.ControlMode)));
                        if (!errorList.Contains(RUNError))
                        {
                            errorList.Add(RUNError);
                        }
                    }

                    // Each other mode in the dictionary is compared with the context's mode. On KP
                    // devices the Torque mode is skipped entirely, so neither its RUN allocation
                    // nor its consistency is checked.
                    foreach (ControlMode controlMode in functionMappings.Keys)
                    {
                        if (controlMode == signalContext.ControlMode)
                        {
                            continue;
                        }

                        if (this.IsKP && controlMode == ControlMode.Torque)
                        {
                            continue;
                        }

                        ObservableCollection<IOFunctionMappingViewModel> targetItemCollection;
                        if (functionMappings.TryGetValue(controlMode, out targetItemCollection))
                        {
                            // check Run Symbol
                            if (signalContext.IOType == IOType.In && !IsFunctionAllocated(targetItemCollection, RunSymbol))
                            {
                                var RUNError = new ErrorInfo(ErrorSignificance.Error, string.Format(CultureInfo.InvariantCulture, Error_IsNotAllocated, RunSymbol, GetControlModeText(controlMode)));
                                if (!errorList.Contains(RUNError))
                                {
                                    errorList.Add(RUNError);
                                }
                            }

                            // The loop starts at 1, so the entry at index 0 is never compared.
                            // Entries are paired by position, so each target collection needs at
                            // least as many items as the source. A shorter target makes the
                            // indexer throw ArgumentOutOfRangeException.
                            for (int index = 1; index < previouseItemCollection.Count; index++)
                            {
                                bool mustBeSet;
                                bool changedMismatchedStatus;
                                bool unchangedMismatchedStatus;

                                // lower setting must be match up with higher setting.
                                if (!previouseItemCollection[index].ValidateConsistencyWith(targetItemCollection[index], out mustBeSet, out changedMismatchedStatus, out unchangedMismatchedStatus))
                                {
                                    // mustBeSet takes precedence: when it is true, only the
                                    // must-be-set error is added, even if a mismatch flag is also
                                    // set. For example, a failed comparison with mustBeSet false
                                    // and changedMismatchedStatus true adds the not-consistent
                                    // error instead. A failure with all three flags false adds
                                    // nothing.
                                    if (mustBeSet)
                                    {
                                        var mustBeSetError = new ErrorInfo(ErrorSignificance.Error, string.Format(CultureInfo.InvariantCulture, Error_MustBeSetInAllControlMode, previouseItemCollection[index].Symbol));
                                        if (!errorList.Contains(mustBeSetError))
                                        {
                                            errorList.Add(mustBeSetError);
                                        }
                                    }
                                    else if (changedMismatchedStatus || unchangedMismatchedStatus)
                                    {
                                        // The message names the symbol and both modes. It takes
                                        // the modes from each item's own SignalContext, not from
                                        // the loop variable or signalContext.
                                        string errorMessage = string.Format(CultureInfo.InvariantCulture, Error_NotConsistentAllocation, previouseItemCollection[index].Symbol, this.GetControlModeText(previouseItemCollection[index].SignalContext.ControlMode), this.GetControlModeText(targetItemCollection[index].SignalContext.ControlMode));
                                        var notMatchError = new ErrorInfo(ErrorSignificance.Error, errorMessage);
                                        if (!errorList.Contains(notMatchError))
                                        {
                                            errorList.Add(notMatchError);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // errors is never null. One call can return messages from the VZERO, RUN, must-be-set
            // and consistency checks together.
            errors = errorList.AsReadOnly();
            return result;
        }

        /// <summary>
        /// Checks the Basic settings parameters values.
        /// </summary>
        /// <param name="errors">Array of errors.</param>
        public override void CheckBasicSettings(out ReadOnlyCollection<ErrorInfo> errors)
        {
            // Only Information entries are produced here, so this method never reports an error.
            // Callers receive an empty list when nothing applies.
            var errorList = new List<ErrorInfo>();

            // When using KT drive, check Pn001 and show the message.
            var currentControlModeParam = this.WizardParameters.FirstOrDefault(p => 
                p.Index.Equals(ControlModeParameterIndex, StringComparison.InvariantCulture));
            // The parameter is looked up by ControlModeParameterIndex, which Initialize sets to
            // Pn001. If no wizard parameter has that index, errors comes back empty.
            if (currentControlModeParam != null)
            {
                // Selectable Control Mode Setting TVSEL = 3, 4 or 5
                if (currentControlModeParam.CurrentValue == 3 ||
                    currentControlModeParam.CurrentValue == 4 ||
                    currentControlModeParam.CurrentValue == 5)
                {
                    // A current value of 3, 4 or 5 adds the TVSEL information message. For
                    // example, 4 adds it and 6 adds nothing.
                    errorList.Add(new ErrorInfo(ErrorSignificance.Information, StringResources.ParameterSetup_Text_Information_ControlMode_KT_TVSEL));
                }
            }

            errors = errorList.AsReadOnly();
        }

        /// <summary>
        /// Gets the text of control mode.
        /// </summary>
        /// <param name="controlMode">The control mode.</param>
        /// <returns>test of control mode</returns>
        public override string GetControlModeText(ControlMode controlMode)
        {
            // Any value other than Position, Speed or Torque returns an empty string. That string
            // then fills the mode part of any validation message built from it.
            switch (controlMode)
            {
                case ControlMode.Position:
                    if (this.IsKP)
                    {
                        return StringResources.ParameterSetup_Text_SignalSettingPositionTabHeader_Position;
                    }

                    return StringResources.ParameterSetup_Text_SignalSettingPositionTabHeader_PositionFullyClosed;

                case ControlMode.Speed:
                    return StringResources.ParameterSetup_Text_SignalSettingSpeedTabHeader_Speed;
                case ControlMode.Torque:
                    return StringResources.ParameterSetup_Text_SignalSettingTorqueTabHeader_Torque;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Gets the read-only signal indexes by default.
        /// </summary>
        /// <param name="signalContext">The signal context.</param>
        /// <returns>read-only signal indexes by default</returns>
        public override ReadOnlyCollection<int> GetReadOnlySignalIndexesByDefault(SignalContext signalContext)
        {
            var returnList = new List<int>();

            // Only output contexts get a default read-only index, 2; input contexts get an empty
            // list. With outputs starting at 410, position 2 counted from zero corresponds to 412,
            // whose three sub-indexes Initialize adds to ReadOnlyParameterIndexes.
            if (signalContext.IOType == IOType.Out)
            {
                returnList.Add(2);
            }

            return returnList.AsReadOnly();
        }

        /// <summary>
        /// Determines whether [is excluded control mode value] [the specified control mode value].
        /// </summary>
        /// <param name="controlModeValue">The control mode value.</param>
        /// <returns>true if control mode value is excluded; otherwise, false</returns>
        public override bool IsExcludedControlModeValue(double controlModeValue)
        {
            // Non-KP devices exclude no value. On KP only 0, 1 and 3 pass, the same three values
            // Initialize lists for KP. For example, 2 or 6 returns true on KP and false otherwise.
            return this.IsKP && (controlModeValue != 0 && controlModeValue != 1 && controlModeValue != 3);
        }

        /// <summary>
        /// Gets or sets a value whether IsKP.
        /// </summary>
        public bool IsKP { get; set; }

        /// <summary>
        /// Initialize properties that are specific to this drive model.
        /// </summary>
        /// <param name="device">ICA device.</param>
        /// <param name="zoneId">current zone id.</param>
        private void Initialize(ICADevice device, int zoneId)
        {
            // The series comparison is exact and case-sensitive. IsKP is set before the
            // control-mode branch below, but that branch tests isKT first. A KP device whose
            // caption does not start with "1.0" therefore gets the nine-entry list with
            // restrictions, not the three KP modes.
            if (device.Connection.Firmware.Model.Family.Series == "R88D-KP")
            {
                this.IsKP = true;
            }

            // One restriction list instance is shared by the first seven entries below, and a
            // second instance by the last two. Both fix Pn628, to 0 and to 2 respectively, and put
            // that value into the information message.
            var resctrictedSelector = new List<ParameterRestriction>()
            {
                new ParameterRestriction("Pn628", 0, string.Format(StringResources.ParameterSetup_Text_Information_Pn628FixedByControlMode, "0"))
            };

            var resctrictedFullyClosed = new List<ParameterRestriction>()
            { 
                new ParameterRestriction("Pn628", 2, string.Format(StringResources.ParameterSetup_Text_Information_Pn628FixedByControlMode, "2"))
            };

            // isKT is true for any caption that does not start with "1.0". The same test near the
            // end decides whether Pn628 is added to the drive-specific keys, so entries that
            // restrict Pn628 appear only when Pn628 itself is added.
            bool isKT = !device.Connection.Firmware.Caption.StartsWith("1.0", StringComparison.InvariantCulture);

            if (isKT)
            {
                this.ControlModes_R88D_KT.Add(new ParameterValueModel(0, StringResources.ParameterSetup_Text_ControlModeParameter_Position, resctrictedSelector));
                this.ControlModes_R88D_KT.Add(new ParameterValueModel(1, StringResources.ParameterSetup_Text_ControlModeParameter_Speed, resctrictedSelector));
                this.ControlModes_R88D_KT.Add(new ParameterValueModel(2, StringResources.ParameterSetup_Text_ControlModeParameter_Torque, resctrictedSelector));
                this.ControlModes_R88D_KT.Add(new ParameterValueModel(3, StringResources.ParameterSetup_Text_ControlModeParameter_Position_Speed, resctrictedSelector));
                this.ControlModes_R88D_KT.Add(new ParameterValueModel(4, StringResources.ParameterSetup_Text_ControlModeParameter_Position_Torque, resctrictedSelector));
                this.ControlModes_R88D_KT.Add(new ParameterValueModel(5, StringResources.ParameterSetup_Text_ControlModeParameter_Speed_Torque, resctrictedSelector));
                this.ControlModes_R88D_KT.Add(new ParameterValueModel(6, StringResources.ParameterSetup_Text_ControlModeParameter_FullyClosed, resctrictedSelector));
                // Values 0 and 6 now each appear twice. These two entries differ from the earlier
                // ones only by text and by fixing Pn628 to 2 instead of 0, so a numeric value
                // alone does not identify an entry.
                this.ControlModes_R88D_KT.Add(new ParameterValueModel(0, StringResources.ParameterSetup_Text_ControlModeParameter_DriveProgrammingSemiClosed, resctrictedFullyClosed));
                this.ControlModes_R88D_KT.Add(new ParameterValueModel(6, StringResources.ParameterSetup_Text_ControlModeParameter_DriveProgrammingFullyClosed, resctrictedFullyClosed));
            }
            else if (this.IsKP)
            {
                // KP lists only 0, 1 and 3, matching the values IsExcludedControlModeValue lets
                // through. None of these entries carries a restriction.
                this.ControlModes_R88D_KT.Add(new ParameterValueModel(0, StringResources.ParameterSetup_Text_ControlModeParameter_PositionControl, null));
                this.ControlModes_R88D_KT.Add(new ParameterValueModel(1, StringResources.ParameterSetup_Text_ControlModeParameter_SpeedControl, null));
                this.ControlModes_R88D_KT.Add(new ParameterValueModel(3, StringResources.ParameterSetup_Text_ControlModeParameter_Position_Speed, null));
            }
            else
            {
                this.ControlModes_R88D_KT.Add(new ParameterValueModel(0, StringResources.ParameterSetup_Text_ControlModeParameter_Position, null));
                this.ControlModes_R88D_KT.Add(new ParameterValueModel(1, StringResources.ParameterSetup_Text_ControlModeParameter_Speed, null));
                this.ControlModes_R88D_KT.Add(new ParameterValueModel(2, StringResources.ParameterSetup_Text_ControlModeParameter_Torque, null));
                this.ControlModes_R88D_KT.Add(new ParameterValueModel(3, StringResources.ParameterSetup_Text_ControlModeParameter_Position_Speed, null));
                this.ControlModes_R88D_KT.Add(new ParameterValueModel(4, StringResources.ParameterSetup_Text_ControlModeParameter_Position_Torque, null));
                this.ControlModes_R88D_KT.Add(new ParameterValueModel(5, StringResources.ParameterSetup_Text_ControlModeParameter_Speed_Torque, null));
                this.ControlModes_R88D_KT.Add(new ParameterValueModel(6, StringResources.ParameterSetup_Text_ControlModeParameter_FullyClosed, null));
            }

            // The encoder switch values and rotation directions are the same whichever
            // control-mode branch ran above.
            this.AbsoluteEncoderOperationSwitches_R88D_KT.Add(new ParameterValueModel(0, StringResources.ParameterSetup_Text_AbsoluteEncoderOperationSwitchParameter_Absolute, null));
            this.AbsoluteEncoderOperationSwitches_R88D_KT.Add(new ParameterValueModel(1, StringResources.ParameterSetup_Text_AbsoluteEncoderOperationSwitchParameter_Incremental, null));
            this.AbsoluteEncoderOperationSwitches_R88D_KT.Add(new ParameterValueModel(2, StringResources.ParameterSetup_Text_AbsoluteEncoderOperationSwitchParameter_AbsoluteIgnoreOverFlow, null));

            this.RotationDirections_R88D_KT.Add(new ParameterValueModel(0, StringResources.ParameterSetup_Text_RotationDirectionParameter_CW, null));
            this.RotationDirections_R88D_KT.Add(new ParameterValueModel(1, StringResources.ParameterSetup_Text_RotationDirectionParameter_CCW, null));

            // For Input signal functions
            this.InputSignalFunctions_R88D_KT.Add(new IOSignalFunctionModel(StringResources.ParameterSetup_Text_SignalFunction_Disabled, string.Empty, 0x00, null, true));
            // Input function codes go up from 0x01. The symbol passed here is what
            // IsFunctionAllocated and the validation messages use, for example VZERO and RUN in
            // ValidateLogicAllocation.
            this.InputSignalFunctions_R88D_KT.Add(new IOSignalFunctionModel(StringResources.ParameterSetup_Text_InputSignalFunction_POT, "POT", 0x01, 0x81, false, false, true, SignalLogic.NA, null));
            this.InputSignalFunctions_R88D_KT.Add(new IOSignalFunctionModel(StringResources.ParameterSetup_Text_InputSignalFunction_NOT, "NOT", 0x02, 0x82, false, false, true, SignalLogic.NA, null));
            this.InputSignalFunctions_R88D_KT.Add(new IOSignalFunctionModel(StringResources.ParameterSetup_Text_InputSignalFunction_RUN, RunSymbol, 0x03, 0x83, false, false, true, SignalLogic.NA, null));
            this.InputSignalFunctions_R88D_KT.Add(new IOSignalFunctionModel(StringResources.ParameterSetup_Text_InputSignalFunction_RESET, "RESET", 0x04, null, false, false, true, SignalLogic.NO, null));
            this.InputSignalFunctions_R88D_KT.Add(new IOSignalFunctionModel(StringResources.ParameterSetup_Text_InputSignalFunction_TVSEL, "TVSEL", 0x05, 0x85, false, true, true, SignalLogic.NA, null));
            this.InputSignalFunctions_R88D_KT.Add(new IOSignalFunctionModel(StringResources.ParameterSetup_Text_InputSignalFunction_GSEL, "GSEL", 0x06, 0x86, false, false, true, SignalLogic.NA, null));

            // ECRST and IPG are the only input functions given a non-null last argument, the
            // one-element lists {6} and {9}.
            var ecrstLimitedCollection = new List<int>() { 6 };
            this.InputSignalFunctions_R88D_KT.Add(new IOSignalFunctionModel(StringResources.ParameterSetup_Text_InputSignalFunction_ECRST, "ECRST", 0x07, null, false, false, true, SignalLogic.NO, ecrstLimitedCollection));

            var limitedCollection1 = new List<int>() { 9 };
            this.InputSignalFunctions_R88D_KT.Add(new IOSignalFunctionModel(StringResources.ParameterSetup_Text_InputSignalFunction_IPG, "IPG", 0x08, 0x88, false, false, true, SignalLogic.NA, limitedCollection1));
            
            this.InputSignalFunctions_R88D_KT.Add(new IOSignalFunctionModel(StringResources.ParameterSetup_Text_InputSignalFunction_TLSEL, "TLSEL", 0x09, 0x89, false, false, true, SignalLogic.NA, null));
            this.InputSignalFunctions_R88D_KT.Add(new IOSignalFunctionModel(StringResources.ParameterSetup_Text_InputSignalFunction_DFSEL1, "DFSEL1", 0x0A, 0x8a, false, false, true, SignalLogic.NA, null));
            this.InputSignalFunctions_R88D_KT.Add(new IOSignalFunctionModel(StringResources.ParameterSetup_Text_InputSignalFunction_DFSEL2, "DFSEL2", 0x0B, 0x8b, false, false, true, SignalLogic.NA, null));
            this.InputSignalFunctions_R88D_KT.Add(new IOSignalFunctionModel(StringResources.ParameterSetup_Text_InputSignalFunction_DIV1, "GESEL1", 0x0C, 0x8c, false, false, true, SignalLogic.NA, null));
            this.InputSignalFunctions_R88D_KT.Add(new IOSignalFunctionModel(StringResources.ParameterSetup_Text_InputSignalFunction_DIV2, "GESEL2", 0x0D, 0x8d, false, false, true, SignalLogic.NA, null));
            this.InputSignalFunctions_R88D_KT.Add(new IOSignalFunctionModel(StringResources.ParameterSetup_Text_InputSignalFunction_VSEL1, "VSEL1", 0x0E, 0x8e, false, false, true, SignalLogic.NA, null));
            this.InputSignalFunctions_R88D_KT.Add(new IOSignalFunctionModel(StringResources.ParameterSetup_Text_InputSignalFunction_VSEL2, "VSEL2", 0x0f, 0x8f, false, false, true, SignalLogic.NA, null));
            this.InputSignalFunctions_R88D_KT.Add(new IOSignalFunctionModel(StringResources.ParameterSetup_Text_InputSignalFunction_VSEL3, "VSEL3", 0x10, 0x90, false, false, true, SignalLogic.NA, null));
            this.InputSignalFunctions_R88D_KT.Add(new IOSignalFunctionModel(StringResources.ParameterSetup_Text_InputSignalFunction_VZERO, "VZERO", 0x11, 0x91, false, false, true, SignalLogic.NA, null));
            this.InputSignalFunctions_R88D_KT.Add(new IOSignalFunctionModel(StringResources.ParameterSetup_Text_InputSignalFunction_VSIGN, "VSIGN", 0x12, 0x92, false, false, true, SignalLogic.NA, null));

            // TSIGN (0x13) is left out on KP, so E-STOP and J-SEL sit one place earlier in the
            // list than on other devices.
            if (this.IsKP == false)
            {
                this.InputSignalFunctions_R88D_KT.Add(new IOSignalFunctionModel(StringResources.ParameterSetup_Text_InputSignalFunction_TSIGN, "TSIGN", 0x13, 0x93, false, false, true, SignalLogic.NA, null));
            }

            this.InputSignalFunctions_R88D_KT.Add(new IOSignalFunctionModel(StringResources.ParameterSetup_Text_InputSignalFunction_ESTOP, "E-STOP", 0x14, 0x94, false, false, true, SignalLogic.NA, null));
            this.InputSignalFunctions_R88D_KT.Add(new IOSignalFunctionModel(StringResources.ParameterSetup_Text_InputSignalFunction_JSEL, "J-SEL", 0x15, 0x95, false, false, true, SignalLogic.NA, null));

            // For Output signal functions
            this.OutputSignalFunctions_R88D_KT.Add(new IOSignalFunctionModel(StringResources.ParameterSetup_Text_SignalFunction_Disabled, string.Empty, 0x00, null, true));
            // Every output function after Disabled passes the same flag pattern and
            // SignalLogic.NO, with no last argument and no second code.
            this.OutputSignalFunctions_R88D_KT.Add(new IOSignalFunctionModel(StringResources.ParameterSetup_Text_OutputSignalFunction_READY, "READY", 0x02, null, true, false, false, SignalLogic.NO, null));
            this.OutputSignalFunctions_R88D_KT.Add(new IOSignalFunctionModel(StringResources.ParameterSetup_Text_OutputSignalFunction_BKIR, "BKIR", 0x03, null, true, false, false, SignalLogic.NO, null));
            this.OutputSignalFunctions_R88D_KT.Add(new IOSignalFunctionModel(StringResources.ParameterSetup_Text_OutputSignalFunction_INP1, "INP", 0x04, null, true, false, false, SignalLogic.NO, null));
            this.OutputSignalFunctions_R88D_KT.Add(new IOSignalFunctionModel(StringResources.ParameterSetup_Text_OutputSignalFunction_TGON, "TGON", 0x05, null, true, false, false, SignalLogic.NO, null));
            this.OutputSignalFunctions_R88D_KT.Add(new IOSignalFunctionModel(StringResources.ParameterSetup_Text_OutputSignalFunction_TLC, "TLC", 0x06, null, true, false, false, SignalLogic.NO, null));
            this.OutputSignalFunctions_R88D_KT.Add(new IOSignalFunctionModel(StringResources.ParameterSetup_Text_OutputSignalFunction_ZSP, "ZSP", 0x07, null, true, false, false, SignalLogic.NO, null));
            this.OutputSignalFunctions_R88D_KT.Add(new IOSignalFunctionModel(StringResources.ParameterSetup_Text_OutputSignalFunction_VCMP, "VCMP", 0x08, null, true, false, false, SignalLogic.NO, null));
            this.OutputSignalFunctions_R88D_KT.Add(new IOSignalFunctionModel(StringResources.ParameterSetup_Text_OutputSignalFunction_WARN1, "WARN1", 0x09, null, true, false, false, SignalLogic.NO, null));
            this.OutputSignalFunctions_R88D_KT.Add(new IOSignalFunctionModel(StringResources.ParameterSetup_Text_OutputSignalFunction_WARN2, "WARN2", 0x0A, null, true, false, false, SignalLogic.NO, null));
            this.OutputSignalFunctions_R88D_KT.Add(new IOSignalFunctionModel(StringResources.ParameterSetup_Text_OutputSignalFunction_PCMD, "P-CMD", 0x0B, null, true, false, false, SignalLogic.NO, null));
            this.OutputSignalFunctions_R88D_KT.Add(new IOSignalFunctionModel(StringResources.ParameterSetup_Text_OutputSignalFunction_INP2, "INP2", 0x0C, null, true, false, false, SignalLogic.NO, null));

            // V-LIMIT (0x0D) is left out on KP, just as TSIGN is for inputs.
            if (this.IsKP == false)
            {
                this.OutputSignalFunctions_R88D_KT.Add(new IOSignalFunctionModel(StringResources.ParameterSetup_Text_OutputSignalFunction_VLIMT, "V-LIMIT", 0x0D, null, true, false, false, SignalLogic.NO, null));
            }

            this.OutputSignalFunctions_R88D_KT.Add(new IOSignalFunctionModel(StringResources.ParameterSetup_Text_OutputSignalFunction_ALMATB, "ALM-ATB", 0x0E, null, true, false, false, SignalLogic.NO, null));
            this.OutputSignalFunctions_R88D_KT.Add(new IOSignalFunctionModel(StringResources.ParameterSetup_Text_OutputSignalFunction_VCMD, "V-CMD", 0x0F, null, true, false, false, SignalLogic.NO, null));

            // Set device specific data.
            this.AbsoluteEncoderOperationSwitchIndex = AbsoluteEncoderOperationSwitchKey_R88D_KT;
            // The keys, counts, start indexes and lists are all copied into the base before
            // AddWizardParameters runs, so anything that method reads from them is already set.
            this.ControlModeParameterIndex = ControlModeParameterKey_R88D_KT;
            this.RotationDirectionParameterIndex = RotationDirectionParameterKey_R88D_KT;
            this.ControlModesInternal.AddRange(this.ControlModes_R88D_KT);
            this.AbsoluteEncoderOperationSwitchesInternal.AddRange(this.AbsoluteEncoderOperationSwitches_R88D_KT);
            this.RotationDirectionsInternal.AddRange(this.RotationDirections_R88D_KT);
            this.InSignalCount = InSignalCount_R88D_KT;
            this.OutSignalCount = OutSignalCount_R88D_KT;
            this.InputParameterStartIndex = InputParameterStartIndex_R88D_KT;
            this.OutputParameterStartIndex = OutputParameterStartIndex_R88D_KT;
            this.PositionSubIndex = PositionSubIndex_R88D_KT;
            this.SpeedSubIndex = SpeedSubIndex_R88D_KT;
            this.TorqueSubIndex = TorqueSubIndex_R88D_KT;
            // AddRange copies the entries into the base's own lists. The base holds the same item
            // objects but not these list instances.
            this.InputSignalParameterIndexesInternal.AddRange(this.InputSignalParameterKeys_R88D_KT);
            this.OutputSignalParameterIndexesInternal.AddRange(this.OutputSignalParameterKeys_R88D_KT);
            this.InputSignalFunctionsInternal.AddRange(this.InputSignalFunctions_R88D_KT);
            this.OutputSignalFunctionsInternal.AddRange(this.OutputSignalFunctions_R88D_KT);

            // This is the same caption test as isKT, so Pn628 is added exactly when the restricted
            // control-mode list was built.
            if (device.Connection.Firmware.Caption.StartsWith("1.0", StringComparison.InvariantCulture) == false)
            {
                this.DriveSpecificParameterIndexesInternal.AddRange(this.DriveSpecificParameterKeys_R88D_KT_V1_1);
            }

            // Add wizard parameters
            this.AddWizardParameters();

            // Show parameter edit columns.
            if (zoneId == 3)
            {
                // Zone id 3 hides the address column; every other zone id shows it.
                this.ShowParamEditAddressColumn = false;
            }
            else
            {
                this.ShowParamEditAddressColumn = true;
            }

            this.ShowParamEditCurrentValueColumn = true;
            this.ShowParamEditDefaultValueColumn = true;
            this.ShowParamEditDescriptionColumn = true;
            this.ShowParamEditDriveValueColumn = true;
            // The filter toolbar, the more-info and OD columns, and reserved and hidden parameters
            // stay hidden for every device. The remaining columns are shown.
            this.ShowParamEditFilterToolBar = false;
            this.ShowParamEditIndexColumn = true;
            this.ShowParamEditMoreInfoColumn = false;
            this.ShowParamEditODColumn = false;
            this.ShowParamEditRangeColumn = true;
            this.ShowParamEditReservedParameters = false;
            this.ShowParamEditHiddenParameters = false;
            this.ShowParamEditRestartPowerColumn = true;
            this.ShowParamEditStatusColumn = true;
            this.ShowParamEditUnitColumn = true;
            
            // Allow to set speed signal
            this.CanSetSpeedSignal = true;
            // KP devices can neither set nor see torque signals. This fits with
            // ValidateLogicAllocation skipping the Torque mode on KP. On non-KP devices,
            // IsHideTorqueSignal keeps whatever value the base gives it.
            if (this.IsKP == true)
            {
                this.CanSetTorqueSignal = false;
                this.IsHideTorqueSignal = true;
            }
            else
            {
                this.CanSetTorqueSignal = true;
            }

            // Always false for this model, whichever series or firmware was detected.
            this.IsLinearType = false;

            // These are the keys of the output parameter at Pn412 for all three sub-indexes, so it
            // is read-only in every control mode.
            this.ReadOnlyParameterIndexes.Add("Pn412.0");
            this.ReadOnlyParameterIndexes.Add("Pn412.1");
            this.ReadOnlyParameterIndexes.Add("Pn412.2");
        }
    }
}
