/*
 * Describes one linear servo drive model to the shared parameter setup wizard by filling the
 * DriveModelBase state with model-specific tables and answering its override queries. The base
 * constructor first sets up the device and culture. Initialize then builds the control mode,
 * rotation direction and signal function tables, copies them together with the parameter key lists
 * and counts into the base's internal collections, and calls AddWizardParameters. The properties
 * return fixed resource strings and capability flags for the wizard pages. ValidateLogicAllocation
 * and CheckBasicSettings read parameter values and per-mode signal mappings and return ErrorInfo
 * lists, with mode names taken from GetControlModeText.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using Omron.Common.CXDrive.Resources;

#endregion

namespace Omron.Controls.ParameterSetup
{
    /// <summary>
    /// Implements derived drive for R88D-KT[01/02]-L Servodrive units.
    /// </summary>
    public class R88D_KT_L_DriveModel : DriveModelBase
    {
        #region Private Members

        #region Constants        

        /// <summary>
        /// Symbol of the run input function. Initialize gives it to the RUN entry, and
        /// ValidateLogicAllocation looks for this same symbol in each control mode's input mapping,
        /// so both uses must keep the same text.
        /// </summary>
        private const string RunSymbol = "RUN";
        /// <summary>
        /// Header prefixes returned unchanged by Text_InputSignalHeaderBaseText and
        /// Text_OutputSignalHeaderBaseText.
        /// </summary>
        private const string InputSignalHeaderBaseText_R88D_KT_L = "SI";
        private const string OutputSignalHeaderBaseText_R88D_KT_L = "SO";
        /// <summary>
        /// Ten inputs and six outputs; these counts match the key lists below, which hold three
        /// keys per signal (30 and 18 entries).
        /// </summary>
        private const int InSignalCount_R88D_KT_L = 10;
        private const int OutSignalCount_R88D_KT_L = 6;
        /// <summary>
        /// First parameter numbers of the input and output blocks: inputs take Pn400 to Pn409 and
        /// outputs take Pn410 to Pn415, one number per signal.
        /// </summary>
        private const int InputParameterStartIndex_R88D_KT_L = 400;
        private const int OutputParameterStartIndex_R88D_KT_L = 410;
        /// <summary>
        /// Sub-index strings for the three control modes. They match the ".0", ".1" and ".2"
        /// suffixes of the key lists, so Pn403.1 is the Speed entry of the fourth input signal.
        /// </summary>
        private const string PositionSubIndex_R88D_KT_L = "0";
        private const string SpeedSubIndex_R88D_KT_L = "1";
        private const string TorqueSubIndex_R88D_KT_L = "2";
        /// <summary>
        /// Input signal parameter keys grouped by signal, with the Position, Speed and Torque
        /// sub-indices in that order; copied into InputSignalParameterIndexesInternal during
        /// Initialize.
        /// </summary>
        private readonly List<string> InputSignalParameterKeys_R88D_KT_L = new List<string>
        {
            "Pn400.0", "Pn400.1", "Pn400.2", "Pn401.0", "Pn401.1", "Pn401.2",
            "Pn402.0", "Pn402.1", "Pn402.2", "Pn403.0", "Pn403.1", "Pn403.2",
            "Pn404.0", "Pn404.1", "Pn404.2", "Pn405.0", "Pn405.1", "Pn405.2",
            "Pn406.0", "Pn406.1", "Pn406.2", "Pn407.0", "Pn407.1", "Pn407.2",
            "Pn408.0", "Pn408.1", "Pn408.2", "Pn409.0", "Pn409.1", "Pn409.2",
        };

        /// <summary>
        /// Output signal parameter keys in the same layout: six signals times three modes gives 18
        /// keys, starting at Pn410.
        /// </summary>
        private readonly List<string> OutputSignalParameterKeys_R88D_KT_L = new List<string>
        {
            "Pn410.0", "Pn410.1", "Pn410.2", "Pn411.0", "Pn411.1", "Pn411.2",
            "Pn412.0", "Pn412.1", "Pn412.2", "Pn413.0", "Pn413.1", "Pn413.2",
            "Pn414.0", "Pn414.1", "Pn414.2", "Pn415.0", "Pn415.1", "Pn415.2",
        };
        /// <summary>
        /// Parameter numbers that Initialize assigns to ControlModeParameterIndex and
        /// RotationDirectionParameterIndex; CheckBasicSettings later finds the control mode
        /// parameter through the first of these.
        /// </summary>
        private const string ControlModeParameterKey_R88D_KT_L = "Pn001";
        private const string RotationDirectionParameterKey_R88D_KT_L = "Pn000";
        
        #endregion

        #region Collections

        /// <summary>
        /// Model-local tables that Initialize fills and then appends to the base class's internal
        /// collections. The base receives their entries through AddRange, so the order of entries
        /// here is the order the base sees.
        /// </summary>
        private readonly List<ParameterValueModel> ControlModes_R88D_KT_L = new List<ParameterValueModel>();
        private readonly List<ParameterValueModel> RotationDirections_R88D_KT_L = new List<ParameterValueModel>();
        private readonly List<IOSignalFunctionModel> InputSignalFunctions_R88D_KT_L = new List<IOSignalFunctionModel>();
        private readonly List<IOSignalFunctionModel> OutputSignalFunctions_R88D_KT_L = new List<IOSignalFunctionModel>();

        #endregion

        #endregion

        #region Public Members

        #region Constructors

        /// <summary>
        /// Constructor of this class.
        /// </summary>
        /// <param name="device">Drive device object.</param>
        /// <param name="currentCulture">Current culture.</param>
        /// <param name="zoneId">Zone id. 1~6 Different service version. -1 No version information.</param>
        public R88D_KT_L_DriveModel(Omron.Common.DataModel.ICADevice device, CultureInfo currentCulture, int zoneId) : base(device, currentCulture)
        {
            // Runs after the base constructor has taken the device and culture, so base
            // collections already exist when Initialize appends to them.
            Initialize(device, zoneId);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets a readonly list of available Motion Controllers.
        /// </summary>
        public override ReadOnlyCollection<MotionControllerModel> AvailableMotionControllers
        {
            get
            {
                // A new empty list on every call, so this model offers no motion controllers, in
                // line with CanSelectMotionController returning false.
                return (new List<MotionControllerModel>()).AsReadOnly();
            }
        }

        /// <summary>
        /// Gets a value whether the user can or cannot select Motion Controller. 
        /// </summary>
        public override bool CanSelectMotionController
        {
            get { return false; }
        }

        /// <summary>
        /// Gets a value whether the user can or cannot select Control Mode. 
        /// </summary>
        public override bool CanSelectControlMode
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// The absolute encoder operation switch cannot be set for this model; Initialize also
        /// leaves AbsoluteEncoderOperationSwitchIndex empty and
        /// Text_BasicAbsoluteEncoderOperationParameter returns empty text.
        /// </summary>
        public override bool CanSetOperationSwitchForAbsoluteEncoder
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the basic control mode parameter short description.
        /// [KT]
        /// </summary>
        public override string Text_BasicControlModeParameter
        {
            get
            {
                // Text for the control mode parameter that Initialize wires to
                // ControlModeParameterIndex.
                return StringResources.ParameterSetup_Text_BasicControlModeParameter_Pn001;
            }
        }

        public override string Text_BasicAbsoluteEncoderOperationParameter
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Rotation page texts come from resources; the parameter text matches the key Initialize
        /// assigns to RotationDirectionParameterIndex.
        /// </summary>
        public override string Text_RotationPageTitle
        {
            get
            {
                return StringResources.ParameterSetup_Text_RotationPageTitle_Rotation;
            }
        }

        public override string Text_RotationRotationTitle
        {
            get
            {
                return StringResources.ParameterSetup_Text_RotationRotationTitle_Movement;
            }
        }

        public override string Text_RotationRotationParameter
        {
            get
            {
                return StringResources.ParameterSetup_Text_RotationRotationParameter_Pn000;
            }
        }

        public override string Text_RotationRotationDescription
        {
            get
            {
                return StringResources.ParameterSetup_Text_MovementDirectionSettingDescription;
            }
        }

        public override string Text_RotationJogDescription
        {
            get
            {
                return StringResources.ParameterSetup_Text_RotationJogDescription_Rotation;
            }
        }

        public override string Text_SignalSettingPositionTabHeaderText
        {
            get
            {
                return StringResources.ParameterSetup_Text_SignalSettingPositionTabHeader_Position;
            }
        }
        public override string Text_SignalSettingSpeedTabHeaderText
        {
            get
            {
                return StringResources.ParameterSetup_Text_SignalSettingSpeedTabHeader_Speed;
            }
        }
        /// <summary>
        /// Returns the same resource that GetControlModeText uses for ControlMode.Torque, so the
        /// torque tab header and the mode name in validation messages read alike.
        /// </summary>
        public override string Text_SignalSettingTorqueTabHeaderText
        {
            get
            {
                return StringResources.ParameterSetup_Text_SignalSettingSpeedTabHeader_Force;
            }
        }

        public override string Text_InputSignalParameter
        {
            get
            {
                // Labels for the input and output signal blocks, which cover the parameter ranges
                // set by the start index and signal count constants.
                return StringResources.ParameterSetup_Text_InputSignalParameter_Pn400_409;
            }
        }

        public override string Text_InputSignalHeaderBaseText
        {
            get
            {
                return InputSignalHeaderBaseText_R88D_KT_L;
            }
        }

        public override string Text_OutputSignalParameter
        {
            get
            {
                return StringResources.ParameterSetup_Text_OutputSignalParameter_Pn410_415;
            }
        }

        public override string Text_OutputSignalHeaderBaseText
        {
            get
            {
                return OutputSignalHeaderBaseText_R88D_KT_L;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Validates allocated signals and their logic invertions at all control modes in terms of safety.
        /// Checks Pn315.
        /// </summary>
        /// <param name="signalContext">Signal context to be evaluated.</param>
        /// <param name="functionMappings">All signal mappings per control mode at every time.</param>
        /// <param name="errors">Output error list.</param>
        /// <returns>Returns true if no error found, otherwise returns false.</returns>
        public override bool ValidateLogicAllocation(SignalContext signalContext, Dictionary<ControlMode, ObservableCollection<IOFunctionMappingViewModel>> functionMappings, out ReadOnlyCollection<ErrorInfo> errors)
        {
            // Starts true and is returned as is; the findings reach the caller through the errors
            // list.
            bool bReturn = true;
            List<ErrorInfo> errorList = new List<ErrorInfo>();

            // With a null context or null mappings every check is skipped, and the method still
            // assigns an empty errors collection before returning.
            if (null != signalContext && null != functionMappings)
            {
                #region Check Pn315

                // Pn315 check: when the current document value is 2 or 3, VZERO must be allocated
                // in both the Position and Speed mappings. For example, with Pn315 = 3 and VZERO
                // missing only from Speed, one error naming VZERO and the Speed mode text is
                // added. This check does not depend on the context's IO type.
                double dReleaseAtErrorStagnation;
                if (TryGetParameterValue("Pn315", ParameterValueType.CurrentDocument, out dReleaseAtErrorStagnation))
                {
                    if (2 == dReleaseAtErrorStagnation || 3 == dReleaseAtErrorStagnation)
                    {
                        ObservableCollection<IOFunctionMappingViewModel> positionControlModeCollection, speedControlModeCollection;
                        // Both modes must be present in the dictionary; if either key is missing,
                        // the VZERO check is skipped without an error.
                        if (functionMappings.TryGetValue(ControlMode.Position, out positionControlModeCollection) && 
                            functionMappings.TryGetValue(ControlMode.Speed, out speedControlModeCollection))
                        {
                            if (!IsFunctionAllocated(positionControlModeCollection, "VZERO"))
                            {
                                ErrorInfo error = new ErrorInfo(ErrorSignificance.Error,
                                    string.Format(System.Globalization.CultureInfo.InvariantCulture, Error_IsNotAllocated, "VZERO", GetControlModeText(ControlMode.Position)));
                                // The Contains guard keeps an entry out of the list when an equal
                                // ErrorInfo, under that type's own equality, is already there. The
                                // same guard is used for every message below.
                                if (!errorList.Contains(error))
                                {
                                    errorList.Add(error);
                                }
                            }
                            if (!IsFunctionAllocated(speedControlModeCollection, "VZERO"))
                            {
                                ErrorInfo error = new ErrorInfo(ErrorSignificance.Error,
                                    string.Format(System.Globalization.CultureInfo.InvariantCulture, Error_IsNotAllocated, "VZERO", GetControlModeText(ControlMode.Speed)));
                                if (!errorList.Contains(error))
                                {
                                    errorList.Add(error);
                                }
                            }
                        }
                    }
                }

                #endregion

                ObservableCollection<IOFunctionMappingViewModel> functionContainerKCL;
                // Every remaining check needs a mapping for the context's own control mode;
                // without one, only the Pn315 result is returned.
                if (functionMappings.TryGetValue(signalContext.ControlMode, out functionContainerKCL))
                {
                    #region Check if RUN was allocated in the current control mode

                    // The RUN check applies only when validating inputs. An output context skips
                    // it in this and all other modes, but still goes through the consistency loop
                    // below.
                    if (IOType.In == signalContext.IOType && !IsFunctionAllocated(functionContainerKCL, RunSymbol))
                    {
                        ErrorInfo error = new ErrorInfo(ErrorSignificance.Error,
                            string.Format(CultureInfo.InvariantCulture, Error_IsNotAllocated, RunSymbol, GetControlModeText(signalContext.ControlMode)));
                        if (!errorList.Contains(error))
                        {
                            errorList.Add(error);
                        }
                    }

                    #endregion

                    #region Check if RUN was allocated in all other control modes

                    // Compares the current mode's mapping against every other mode in the
                    // dictionary. Each other mode missing RUN adds its own error, so RUN absent
                    // from all three modes yields up to three messages.
                    foreach (ControlMode controlMode in functionMappings.Keys)
                    {
                        if (controlMode != signalContext.ControlMode)
                        {
                            ObservableCollection<IOFunctionMappingViewModel> functionContainer;
                            if (functionMappings.TryGetValue(controlMode, out functionContainer))
                            {
                                if (IOType.In == signalContext.IOType && !IsFunctionAllocated(functionContainer, RunSymbol))
                                {
                                    ErrorInfo error = new ErrorInfo(ErrorSignificance.Error,
                                        string.Format(CultureInfo.InvariantCulture, Error_IsNotAllocated, RunSymbol, GetControlModeText(controlMode)));
                                    if (!errorList.Contains(error))
                                    {
                                        errorList.Add(error);
                                    }
                                }

                                #region Check if signal logic is consistent between the current and all other control modes

                                // Pairs the two mappings by position, starting at 1 so the first
                                // entry is never compared. Both collections must list the signals
                                // in the same order, and the other mode's collection needs at
                                // least as many entries as the current one, or its indexer throws.
                                for (int idx = 1; idx < functionContainerKCL.Count; idx++)
                                {
                                    bool currentSignalAllocated, currentSignalLogicChanged, otherControlModeSignalLogicChanged;
                                    // ValidateConsistencyWith reports a mismatch through its
                                    // return value and explains it through three flags. Only the
                                    // flags decide which message is written, and a mismatch with
                                    // none of them set adds nothing.
                                    if (!functionContainerKCL[idx].ValidateConsistencyWith(functionContainer[idx], out currentSignalAllocated, out currentSignalLogicChanged, out otherControlModeSignalLogicChanged))
                                    {
                                        #region Errors

                                        // An allocation flag set on the current side produces the
                                        // "must be set in all control modes" message for that
                                        // symbol. This branch takes precedence over any logic
                                        // change flag.
                                        if (currentSignalAllocated)
                                        {
                                            //The parameter value of [symbol] must be set in all control modes.
                                            ErrorInfo error = new ErrorInfo(ErrorSignificance.Error,
                                                string.Format(CultureInfo.InvariantCulture, Error_MustBeSetInAllControlMode, functionContainerKCL[idx].Symbol));
                                            if (!errorList.Contains(error))
                                            {
                                                errorList.Add(error);
                                            }
                                        }
                                        else if (currentSignalLogicChanged || otherControlModeSignalLogicChanged)
                                        {
                                            // Otherwise a logic change on either side produces the
                                            // inconsistency message. It names the symbol and both
                                            // modes, taking each mode's text from the mapping
                                            // entry's own SignalContext.
                                            string message = string.Format(CultureInfo.InvariantCulture, Error_NotConsistentAllocation,
                                                functionContainerKCL[idx].Symbol,
                                                GetControlModeText(functionContainerKCL[idx].SignalContext.ControlMode),
                                                GetControlModeText(functionContainer[idx].SignalContext.ControlMode));

                                            ErrorInfo error = new ErrorInfo(ErrorSignificance.Error, message);
                                            if (!errorList.Contains(error))
                                            {
                                                errorList.Add(error);
                                            }
                                        }

                                        #endregion
                                    }
                                }

                                #endregion                                
                            }
                        }
                    }

                    #endregion
                }
            }

            // The out parameter is assigned on every path, including the early null case.
            errors = errorList.AsReadOnly();
            return bReturn;
        }

        /// <summary>
        /// Checks all parameters in the 1st step, and output the result via out paramter errors.
        /// </summary>
        /// <param name="errors">Output error list.</param>
        public override void CheckBasicSettings(out ReadOnlyCollection<ErrorInfo> errors)
        {
            List<ErrorInfo> errorList = new List<ErrorInfo>();

            // Finds the wizard parameter whose index equals ControlModeParameterIndex, which
            // Initialize sets to Pn001. If no such parameter exists, the result is an empty list.
            IWizardParameterModel controlModeParameter =
                WizardParameters.FirstOrDefault(p => p.Index.Equals(ControlModeParameterIndex, StringComparison.InvariantCulture));
            if (null != controlModeParameter)
            {
                // Values 3, 4 and 5 are the combined modes that Initialize registers
                // (Position/Speed, Position/Force and Speed/Force). For any of them, an
                // Information-level entry is added, not an Error; values 0 to 2 add nothing.
                if (controlModeParameter.CurrentValue == 3 ||
                    controlModeParameter.CurrentValue == 4 ||
                    controlModeParameter.CurrentValue == 5)
                {
                    errorList.Add(new ErrorInfo(ErrorSignificance.Information, StringResources.ParameterSetup_Text_Information_ControlMode_KT_TVSEL));
                }
            }

            errors = errorList.AsReadOnly();
        }

        /// <summary>
        /// Gets control mode text.
        /// </summary>
        /// <param name="controlMode">Control mode in ControlMode enum type.</param>
        /// <returns>Returns the text of ControlMode.</returns>
        public override string GetControlModeText(ControlMode controlMode)
        {
            string returnString = string.Empty;

            // Torque uses the Force resource, the same text as the torque tab header. Any other
            // enum value falls through and returns an empty string, which would then appear as an
            // empty mode name in the formatted error messages.
            switch (controlMode)
            {
                case ControlMode.Position:
                    returnString = StringResources.ParameterSetup_Text_SignalSettingPositionTabHeader_Position;
                    break;
                case ControlMode.Speed:
                    returnString = StringResources.ParameterSetup_Text_SignalSettingSpeedTabHeader_Speed;
                    break;
                case ControlMode.Torque:
                    returnString = StringResources.ParameterSetup_Text_SignalSettingSpeedTabHeader_Force;
                    break;
                default:
                    break;
            }

            return returnString;
        }

        /// <summary>
        /// Gets signal indexes which should be set to read-only for a given signal context and default rule.
        /// </summary>
        /// <param name="signalContext">Signal context.</param>
        /// <returns>Zero-based signal indexes.</returns>
        public override ReadOnlyCollection<int> GetReadOnlySignalIndexesByDefault(SignalContext signalContext)
        {
            // Input contexts get an empty list. Output contexts get the zero-based index 2, which
            // is the third output signal, Pn412, whose three sub-entries Initialize also adds to
            // ReadOnlyParameterIndexes. The context must not be null, since its IOType is read
            // directly.
            List<int> returnValue = new List<int>();

            if (IOType.Out == signalContext.IOType)
            {
                returnValue.Add(2);
            }

            return returnValue.AsReadOnly();
        }

        #endregion

        #endregion

        #region Private Methods

        /// <summary>
        /// Initializes instance members and properties.
        /// </summary>
        /// <param name="device">Drive device object.</param>
        /// <param name="zoneId">Zone id. 1~6 Different service version. -1 No version information.</param>
        private void Initialize(Omron.Common.DataModel.ICADevice device, int zoneId)
        {
            #region Fill Control Modes for R88D_KT_L

            // The numeric values 0 to 5 are the stored control mode values; CheckBasicSettings
            // tests 3, 4 and 5 against this same numbering, so changing them here means changing
            // that check too.
            ControlModes_R88D_KT_L.Add(new ParameterValueModel(
                0, StringResources.ParameterSetup_Text_ControlModeParameter_Position, null));
            ControlModes_R88D_KT_L.Add(new ParameterValueModel(
                1, StringResources.ParameterSetup_Text_ControlModeParameter_Speed, null));
            ControlModes_R88D_KT_L.Add(new ParameterValueModel(
                2, StringResources.ParameterSetup_Text_ControlModeParameter_Force, null));
            ControlModes_R88D_KT_L.Add(new ParameterValueModel(
                3, StringResources.ParameterSetup_Text_ControlModeParameter_Position_Speed, null));
            ControlModes_R88D_KT_L.Add(new ParameterValueModel(
                4, StringResources.ParameterSetup_Text_ControlModeParameter_Position_Force, null));
            ControlModes_R88D_KT_L.Add(new ParameterValueModel(
                5, StringResources.ParameterSetup_Text_ControlModeParameter_Speed_Force, null));

            #endregion

            #region Fill Rotation Direction for R88D_KT_L

            // Two rotation direction choices, 0 and 1, both using linear texts to match
            // IsLinearType set further down.
            RotationDirections_R88D_KT_L.Add(new ParameterValueModel(
                0, StringResources.ParameterSetup_Text_RotationDirectionParameter_Linear0, null));
            RotationDirections_R88D_KT_L.Add(new ParameterValueModel(
                1, StringResources.ParameterSetup_Text_RotationDirectionParameter_Linear1, null));

            #endregion

            #region Fill Input Signal Functions for R88D_KT_L

            // The disabled entry comes first, with an empty symbol and value 0, and uses the
            // shorter constructor overload; the output table starts the same way.
            InputSignalFunctions_R88D_KT_L.Add(new IOSignalFunctionModel(
                StringResources.ParameterSetup_Text_SignalFunction_Disabled, string.Empty, 0, null, true));

            // Function entries pair a display text and symbol with a function value in ascending
            // order from 1 and an optional second code. The RUN entry uses RunSymbol so
            // ValidateLogicAllocation can find it by symbol.
            InputSignalFunctions_R88D_KT_L.Add(new IOSignalFunctionModel(
                StringResources.ParameterSetup_Text_InputSignalFunction_POT, "POT", 1, 0x81, false, false, true, SignalLogic.NA, null));
            InputSignalFunctions_R88D_KT_L.Add(new IOSignalFunctionModel(
                StringResources.ParameterSetup_Text_InputSignalFunction_NOT, "NOT", 2, 0x82, false, false, true, SignalLogic.NA, null));
            InputSignalFunctions_R88D_KT_L.Add(new IOSignalFunctionModel(
                StringResources.ParameterSetup_Text_InputSignalFunction_RUN, RunSymbol, 3, 0x83, false, false, true, SignalLogic.NA, null));
            InputSignalFunctions_R88D_KT_L.Add(new IOSignalFunctionModel(
                StringResources.ParameterSetup_Text_InputSignalFunction_RESET, "RESET", 4, null, false, false, true, SignalLogic.NO, null));
            InputSignalFunctions_R88D_KT_L.Add(new IOSignalFunctionModel(
                StringResources.ParameterSetup_Text_InputSignalFunction_TVSEL, "TVSEL", 5, 0x85, false, true, true, SignalLogic.NA, null));
            InputSignalFunctions_R88D_KT_L.Add(new IOSignalFunctionModel(
                StringResources.ParameterSetup_Text_InputSignalFunction_GSEL, "GSEL", 6, 0x86, false, false, true, SignalLogic.NA, null));
            // ECRST and IPG are the only inputs that pass a list of integers as their last
            // argument; every other entry passes null.
            InputSignalFunctions_R88D_KT_L.Add(new IOSignalFunctionModel(
                StringResources.ParameterSetup_Text_InputSignalFunction_ECRST, "ECRST", 7, null, false, false, true, SignalLogic.NO, new List<int> { 6 }));
            InputSignalFunctions_R88D_KT_L.Add(new IOSignalFunctionModel(
                StringResources.ParameterSetup_Text_InputSignalFunction_IPG, "IPG", 8, 0x88, false, false, true, SignalLogic.NA, new List<int>() { 9 }));
            InputSignalFunctions_R88D_KT_L.Add(new IOSignalFunctionModel(
                StringResources.ParameterSetup_Text_InputSignalFunction_FLSEL, "FLSEL", 9, 0x89, false, false, true, SignalLogic.NA, null));
            InputSignalFunctions_R88D_KT_L.Add(new IOSignalFunctionModel(
                StringResources.ParameterSetup_Text_InputSignalFunction_DFSEL1, "DFSEL1", InSignalCount_R88D_KT_L, 0x8A, false, false, true, SignalLogic.NA, null));
            InputSignalFunctions_R88D_KT_L.Add(new IOSignalFunctionModel(
                StringResources.ParameterSetup_Text_InputSignalFunction_DFSEL2, "DFSEL2", 11, 0x8B, false, false, true, SignalLogic.NA, null));
            InputSignalFunctions_R88D_KT_L.Add(new IOSignalFunctionModel(
                StringResources.ParameterSetup_Text_InputSignalFunction_DIV1, "GESEL1", 12, 0x8C, false, false, true, SignalLogic.NA, null));
            InputSignalFunctions_R88D_KT_L.Add(new IOSignalFunctionModel(
                StringResources.ParameterSetup_Text_InputSignalFunction_DIV2, "GESEL2", 13, 0x8D, false, false, true, SignalLogic.NA, null));
            InputSignalFunctions_R88D_KT_L.Add(new IOSignalFunctionModel(
                StringResources.ParameterSetup_Text_InputSignalFunction_VSEL1, "VSEL1", 14, 0x8E, false, false, true, SignalLogic.NA, null));
            InputSignalFunctions_R88D_KT_L.Add(new IOSignalFunctionModel(
                StringResources.ParameterSetup_Text_InputSignalFunction_VSEL2, "VSEL2", 15, 0x8F, false, false, true, SignalLogic.NA, null));
            InputSignalFunctions_R88D_KT_L.Add(new IOSignalFunctionModel(
                StringResources.ParameterSetup_Text_InputSignalFunction_VSEL3, "VSEL3", 16, 0x90, false, false, true, SignalLogic.NA, null));
            // VZERO's symbol must stay exactly "VZERO" because the Pn315 check in
            // ValidateLogicAllocation looks it up by that literal.
            InputSignalFunctions_R88D_KT_L.Add(new IOSignalFunctionModel(
                StringResources.ParameterSetup_Text_InputSignalFunction_VZERO, "VZERO", 17, 0x91, false, false, true, SignalLogic.NA, null));
            InputSignalFunctions_R88D_KT_L.Add(new IOSignalFunctionModel(
                StringResources.ParameterSetup_Text_InputSignalFunction_VSIGN, "VSIGN", 18, 0x92, false, false, true, SignalLogic.NA, null));
            InputSignalFunctions_R88D_KT_L.Add(new IOSignalFunctionModel(
                StringResources.ParameterSetup_Text_InputSignalFunction_FSIGN, "FSIGN", 19, 0x93, false, false, true, SignalLogic.NA, null));
            InputSignalFunctions_R88D_KT_L.Add(new IOSignalFunctionModel(
                StringResources.ParameterSetup_Text_InputSignalFunction_ESTOP, "E-STOP", 20, 0x94, false, false, true, SignalLogic.NA, null));
            InputSignalFunctions_R88D_KT_L.Add(new IOSignalFunctionModel(
                StringResources.ParameterSetup_Text_InputSignalFunction_MSEL, "M-SEL", 21, 0x95, false, false, true, SignalLogic.NA, null));

            #endregion

            #region Fill Output Signal Functions for R88D_KT_L

            OutputSignalFunctions_R88D_KT_L.Add(new IOSignalFunctionModel(
                StringResources.ParameterSetup_Text_SignalFunction_Disabled, string.Empty, 0, null, true));

            // Output function values start at 2 after the disabled entry's 0, and every output
            // entry uses the same flag pattern and SignalLogic.NO.
            OutputSignalFunctions_R88D_KT_L.Add(new IOSignalFunctionModel(
                StringResources.ParameterSetup_Text_OutputSignalFunction_READY, "READY", 2, null, true, false, false, SignalLogic.NO, null));
            OutputSignalFunctions_R88D_KT_L.Add(new IOSignalFunctionModel(
                StringResources.ParameterSetup_Text_OutputSignalFunction_BKIR, "BKIR", 3, null, true, false, false, SignalLogic.NO, null));
            OutputSignalFunctions_R88D_KT_L.Add(new IOSignalFunctionModel(
                StringResources.ParameterSetup_Text_OutputSignalFunction_INP1, "INP", 4, null, true, false, false, SignalLogic.NO, null));
            OutputSignalFunctions_R88D_KT_L.Add(new IOSignalFunctionModel(
                StringResources.ParameterSetup_Text_OutputSignalFunction_TGON, "TGON", 5, null, true, false, false, SignalLogic.NO, null));
            OutputSignalFunctions_R88D_KT_L.Add(new IOSignalFunctionModel(
                StringResources.ParameterSetup_Text_OutputSignalFunction_FLC, "FLC", 6, null, true, false, false, SignalLogic.NO, null));
            OutputSignalFunctions_R88D_KT_L.Add(new IOSignalFunctionModel(
                StringResources.ParameterSetup_Text_OutputSignalFunction_ZSP, "ZSP", 7, null, true, false, false, SignalLogic.NO, null));
            OutputSignalFunctions_R88D_KT_L.Add(new IOSignalFunctionModel(
                StringResources.ParameterSetup_Text_OutputSignalFunction_VCMP, "VCMP", 8, null, true, false, false, SignalLogic.NO, null));
            OutputSignalFunctions_R88D_KT_L.Add(new IOSignalFunctionModel(
                StringResources.ParameterSetup_Text_OutputSignalFunction_WARN1, "WARN1", 9, null, true, false, false, SignalLogic.NO, null));
            OutputSignalFunctions_R88D_KT_L.Add(new IOSignalFunctionModel(
                StringResources.ParameterSetup_Text_OutputSignalFunction_WARN2, "WARN2", InSignalCount_R88D_KT_L, null, true, false, false, SignalLogic.NO, null));
            OutputSignalFunctions_R88D_KT_L.Add(new IOSignalFunctionModel(
                StringResources.ParameterSetup_Text_OutputSignalFunction_PCMD, "P-CMD", 11, null, true, false, false, SignalLogic.NO, null));
            OutputSignalFunctions_R88D_KT_L.Add(new IOSignalFunctionModel(
                StringResources.ParameterSetup_Text_OutputSignalFunction_INP2, "INP2", 12, null, true, false, false, SignalLogic.NO, null));
            OutputSignalFunctions_R88D_KT_L.Add(new IOSignalFunctionModel(
                StringResources.ParameterSetup_Text_OutputSignalFunction_VLIMT, "V-LIMIT", 13, null, true, false, false, SignalLogic.NO, null));
            OutputSignalFunctions_R88D_KT_L.Add(new IOSignalFunctionModel(
                StringResources.ParameterSetup_Text_OutputSignalFunction_ALMATB, "ALM-ATB", 14, null, true, false, false, SignalLogic.NO, null));
            OutputSignalFunctions_R88D_KT_L.Add(new IOSignalFunctionModel(
                StringResources.ParameterSetup_Text_OutputSignalFunction_VCMD, "V-CMD", 15, null, true, false, false, SignalLogic.NO, null));
            OutputSignalFunctions_R88D_KT_L.Add(new IOSignalFunctionModel(
                StringResources.ParameterSetup_Text_OutputSignalFunction_CSCMP, "CS-CMP", 16, null, true, false, false, SignalLogic.NO, null));

            #endregion

            // Hands this model's indexes, counts, sub-indices, key lists and function tables to
            // the base class, appending to its internal collections.
            AbsoluteEncoderOperationSwitchIndex = string.Empty;
            ControlModeParameterIndex = ControlModeParameterKey_R88D_KT_L;
            RotationDirectionParameterIndex = RotationDirectionParameterKey_R88D_KT_L;
            ControlModesInternal.AddRange(ControlModes_R88D_KT_L);
            RotationDirectionsInternal.AddRange(RotationDirections_R88D_KT_L);
            InSignalCount = InSignalCount_R88D_KT_L;
            OutSignalCount = OutSignalCount_R88D_KT_L;
            InputParameterStartIndex = InputParameterStartIndex_R88D_KT_L;
            OutputParameterStartIndex = OutputParameterStartIndex_R88D_KT_L;
            PositionSubIndex = PositionSubIndex_R88D_KT_L;
            SpeedSubIndex = SpeedSubIndex_R88D_KT_L;
            TorqueSubIndex = TorqueSubIndex_R88D_KT_L;
            InputSignalParameterIndexesInternal.AddRange(InputSignalParameterKeys_R88D_KT_L);
            OutputSignalParameterIndexesInternal.AddRange(OutputSignalParameterKeys_R88D_KT_L);
            InputSignalFunctionsInternal.AddRange(InputSignalFunctions_R88D_KT_L);
            OutputSignalFunctionsInternal.AddRange(OutputSignalFunctions_R88D_KT_L);
            // Runs only after every index, count and list above has been assigned.
            AddWizardParameters();

            // PE UI customizations
            if (3 == zoneId)
            {
                // Only zone 3 hides the address column. Any other value, including -1 for no
                // version information, shows it.
                ShowParamEditAddressColumn = false;
            }
            else
            {
                ShowParamEditAddressColumn = true;
            }
            // The remaining editor column and toolbar flags are fixed and do not depend on zoneId.
            ShowParamEditCurrentValueColumn = true;
            ShowParamEditDefaultValueColumn = true;
            ShowParamEditDescriptionColumn = true;
            ShowParamEditDriveValueColumn = true;
            ShowParamEditFilterToolBar = false;
            ShowParamEditIndexColumn = true;
            ShowParamEditMoreInfoColumn = false;
            ShowParamEditODColumn = false;
            ShowParamEditRangeColumn = true;
            ShowParamEditReservedParameters = false;
            ShowParamEditHiddenParameters = false;
            ShowParamEditRestartPowerColumn = true;
            ShowParamEditStatusColumn = true;
            ShowParamEditUnitColumn = true;

            // Signal settings
            CanSetSpeedSignal = true;
            // Speed and torque signal settings are enabled, matching the Speed and Torque
            // sub-indices and tab headers defined above.
            CanSetTorqueSignal = true;

            // Model specific datasets
            IsLinearType = true;
            // Pn412 is the third output signal, index 2. All three of its mode entries are marked
            // read-only, matching the index that GetReadOnlySignalIndexesByDefault returns for
            // outputs.
            ReadOnlyParameterIndexes.Add(@"Pn412.0");
            ReadOnlyParameterIndexes.Add(@"Pn412.1");
            ReadOnlyParameterIndexes.Add(@"Pn412.2");
        }

        #endregion
    }
}
