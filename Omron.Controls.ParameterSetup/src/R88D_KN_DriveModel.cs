/*
 * Supplies the drive-specific data the wizard pages read: the control modes, the rotation and
 * encoder choices, the input and output signal function codes, and the parameter index of every
 * signal in every mode. The constructor fills the base class's internal lists and index fields,
 * builds each signal parameter name from header, number, dot and sub-index, and only then calls
 * AddWizardParameters. Subclasses choose rotary or linear through the isLinear argument, which
 * sets the rotation texts and decides whether an absolute encoder switch exists. The overrides
 * return fixed texts, allow choosing a control mode but not a motion controller, and validate only
 * multiple allocations.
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
    /// Drive model part shared by the R88D-KN network drives (EtherCAT and MECHATROLINK-II). The
    /// controller runs the drive over the network, so there is no RUN input and no pulse or analogue
    /// command signal: eight inputs (Pn400 to Pn407) and two outputs (Pn410 and Pn411), each with a
    /// position, speed and torque sub-index, carry the G5 function codes of the KT family.
    /// </summary>
    public abstract class R88D_KN_DriveModel : DriveModelBase
    {
        /// <summary>
        /// Returned as the input and output header base texts, which the signal pages pass to the
        /// grid setup.
        /// </summary>
        private const string InputSignalHeaderBaseText_R88D_KN = "IN";
        private const string OutputSignalHeaderBaseText_R88D_KN = "OUT";
        /// <summary>
        /// Counts and first parameter numbers: the loops below count up from the start index, so
        /// inputs take numbers 400 to 407 and outputs take 410 and 411.
        /// </summary>
        private const int InSignalCount_R88D_KN = 8;
        private const int OutSignalCount_R88D_KN = 2;
        private const int InputParameterStartIndex_R88D_KN = 400;
        private const int OutputParameterStartIndex_R88D_KN = 410;
        /// <summary>
        /// Sub-index string of each control mode, appended after the dot of every signal parameter
        /// index.
        /// </summary>
        private const string PositionSubIndex_R88D_KN = "0";
        private const string SpeedSubIndex_R88D_KN = "1";
        private const string TorqueSubIndex_R88D_KN = "2";
        /// <summary>
        /// Keys of the control mode, absolute encoder switch and rotation direction parameters.
        /// </summary>
        private const string ControlModeParameterKey_R88D_KN = "Pn001";
        private const string AbsoluteEncoderOperationSwitchKey_R88D_KN = "Pn015";
        private const string RotationDirectionParameterKey_R88D_KN = "Pn000";

        /// <summary>
        /// Initializes a new instance of the R88D_KN_DriveModel class.
        /// </summary>
        /// <param name="device">Drive device object.</param>
        /// <param name="currentCulture">Current culture.</param>
        /// <param name="isLinear">True for the linear motor drives (no absolute encoder switch).</param>
        protected R88D_KN_DriveModel(ICADevice device, CultureInfo currentCulture, bool isLinear)
            : base(device, currentCulture)
        {
            // Set first because the overrides below read IsLinearType for their texts and for the
            // encoder switch flag.
            this.IsLinearType = isLinear;

            // Values 0, 1 and 2 are the control mode parameter values offered for position, speed
            // and torque.
            this.ControlModesInternal.Add(new ParameterValueModel(0, StringResources.ParameterSetup_Text_ControlModeParameter_Position, null));
            this.ControlModesInternal.Add(new ParameterValueModel(1, StringResources.ParameterSetup_Text_ControlModeParameter_Speed, null));
            this.ControlModesInternal.Add(new ParameterValueModel(2, StringResources.ParameterSetup_Text_ControlModeParameter_Torque, null));

            if (isLinear)
            {
                this.RotationDirectionsInternal.Add(new ParameterValueModel(0, StringResources.ParameterSetup_Text_RotationDirectionParameter_Linear0, null));
                this.RotationDirectionsInternal.Add(new ParameterValueModel(1, StringResources.ParameterSetup_Text_RotationDirectionParameter_Linear1, null));
                // Linear drives get no encoder switch choices and an empty switch index, in line
                // with CanSetOperationSwitchForAbsoluteEncoder returning false.
                this.AbsoluteEncoderOperationSwitchIndex = string.Empty;
            }
            else
            {
                this.RotationDirectionsInternal.Add(new ParameterValueModel(0, StringResources.ParameterSetup_Text_RotationDirectionParameter_CW, null));
                this.RotationDirectionsInternal.Add(new ParameterValueModel(1, StringResources.ParameterSetup_Text_RotationDirectionParameter_CCW, null));
                this.AbsoluteEncoderOperationSwitchesInternal.Add(new ParameterValueModel(0, StringResources.ParameterSetup_Text_AbsoluteEncoderOperationSwitchParameter_Absolute, null));
                this.AbsoluteEncoderOperationSwitchesInternal.Add(new ParameterValueModel(1, StringResources.ParameterSetup_Text_AbsoluteEncoderOperationSwitchParameter_Incremental, null));
                this.AbsoluteEncoderOperationSwitchesInternal.Add(new ParameterValueModel(2, StringResources.ParameterSetup_Text_AbsoluteEncoderOperationSwitchParameter_AbsoluteIgnoreOverFlow, null));
                this.AbsoluteEncoderOperationSwitchIndex = AbsoluteEncoderOperationSwitchKey_R88D_KN;
            }

            // The disabled entry has code 0x00. Each input function carries two codes that differ
            // by the 0x80 bit, for example 0x01 and 0x81 for the first one.
            this.InputSignalFunctionsInternal.Add(new IOSignalFunctionModel(StringResources.ParameterSetup_Text_SignalFunction_Disabled, string.Empty, 0x00, null, true));
            this.InputSignalFunctionsInternal.Add(new IOSignalFunctionModel(StringResources.ParameterSetup_Text_InputSignalFunction_POT, "POT", 0x01, 0x81, false, false, true, SignalLogic.NA, null));
            this.InputSignalFunctionsInternal.Add(new IOSignalFunctionModel(StringResources.ParameterSetup_Text_InputSignalFunction_NOT, "NOT", 0x02, 0x82, false, false, true, SignalLogic.NA, null));
            this.InputSignalFunctionsInternal.Add(new IOSignalFunctionModel(StringResources.ParameterSetup_Text_InputSignalFunction_ESTOP, "E-STOP", 0x14, 0x94, false, false, true, SignalLogic.NA, null));

            // Unlike the inputs, each output function has a single code and NO as its logic.
            this.OutputSignalFunctionsInternal.Add(new IOSignalFunctionModel(StringResources.ParameterSetup_Text_SignalFunction_Disabled, string.Empty, 0x00, null, true));
            this.OutputSignalFunctionsInternal.Add(new IOSignalFunctionModel(StringResources.ParameterSetup_Text_OutputSignalFunction_READY, "READY", 0x02, null, true, false, false, SignalLogic.NO, null));
            this.OutputSignalFunctionsInternal.Add(new IOSignalFunctionModel(StringResources.ParameterSetup_Text_OutputSignalFunction_BKIR, "BKIR", 0x03, null, true, false, false, SignalLogic.NO, null));
            this.OutputSignalFunctionsInternal.Add(new IOSignalFunctionModel(StringResources.ParameterSetup_Text_OutputSignalFunction_INP1, "INP", 0x04, null, true, false, false, SignalLogic.NO, null));
            this.OutputSignalFunctionsInternal.Add(new IOSignalFunctionModel(StringResources.ParameterSetup_Text_OutputSignalFunction_TGON, "TGON", 0x05, null, true, false, false, SignalLogic.NO, null));
            this.OutputSignalFunctionsInternal.Add(new IOSignalFunctionModel(StringResources.ParameterSetup_Text_OutputSignalFunction_TLC, "TLC", 0x06, null, true, false, false, SignalLogic.NO, null));
            this.OutputSignalFunctionsInternal.Add(new IOSignalFunctionModel(StringResources.ParameterSetup_Text_OutputSignalFunction_ZSP, "ZSP", 0x07, null, true, false, false, SignalLogic.NO, null));
            this.OutputSignalFunctionsInternal.Add(new IOSignalFunctionModel(StringResources.ParameterSetup_Text_OutputSignalFunction_VCMP, "VCMP", 0x08, null, true, false, false, SignalLogic.NO, null));
            this.OutputSignalFunctionsInternal.Add(new IOSignalFunctionModel(StringResources.ParameterSetup_Text_OutputSignalFunction_WARN1, "WARN1", 0x09, null, true, false, false, SignalLogic.NO, null));
            this.OutputSignalFunctionsInternal.Add(new IOSignalFunctionModel(StringResources.ParameterSetup_Text_OutputSignalFunction_WARN2, "WARN2", 0x0A, null, true, false, false, SignalLogic.NO, null));
            this.OutputSignalFunctionsInternal.Add(new IOSignalFunctionModel(StringResources.ParameterSetup_Text_OutputSignalFunction_INP2, "INP2", 0x0C, null, true, false, false, SignalLogic.NO, null));
            this.OutputSignalFunctionsInternal.Add(new IOSignalFunctionModel(StringResources.ParameterSetup_Text_OutputSignalFunction_ALMATB, "ALM-ATB", 0x0E, null, true, false, false, SignalLogic.NO, null));

            // Device specific data: the sequence parameters are PnNNN.S, S being the sub-index of
            // the control mode.
            this.ControlModeParameterIndex = ControlModeParameterKey_R88D_KN;
            // The base class reads these counts, start numbers and sub-indexes to locate signal
            // parameters.
            this.RotationDirectionParameterIndex = RotationDirectionParameterKey_R88D_KN;
            this.InSignalCount = InSignalCount_R88D_KN;
            this.OutSignalCount = OutSignalCount_R88D_KN;
            this.InputParameterStartIndex = InputParameterStartIndex_R88D_KN;
            this.OutputParameterStartIndex = OutputParameterStartIndex_R88D_KN;
            this.PositionSubIndex = PositionSubIndex_R88D_KN;
            this.SpeedSubIndex = SpeedSubIndex_R88D_KN;
            this.TorqueSubIndex = TorqueSubIndex_R88D_KN;
            // Indexes are added mode by mode, with all signals of one mode before the next. For
            // example, speed output i = 1 becomes header + "411" + dot + "1" at position 1 × 2 + 1
            // = 3 of the output list, and speed input 0 sits at position 8 of the input list.
            foreach (string subIndex in new[] { PositionSubIndex_R88D_KN, SpeedSubIndex_R88D_KN, TorqueSubIndex_R88D_KN })
            {
                for (int i = 0; i < InSignalCount_R88D_KN; i++)
                {
                    this.InputSignalParameterIndexesInternal.Add(ParameterIndexHeader + (InputParameterStartIndex_R88D_KN + i).ToString(CultureInfo.InvariantCulture) + Dot + subIndex);
                }

                for (int i = 0; i < OutSignalCount_R88D_KN; i++)
                {
                    this.OutputSignalParameterIndexesInternal.Add(ParameterIndexHeader + (OutputParameterStartIndex_R88D_KN + i).ToString(CultureInfo.InvariantCulture) + Dot + subIndex);
                }
            }

            // Runs once the lists, counts and signal indexes above are in place.
            this.AddWizardParameters();

            // Parameter editor view options: the filter toolbar, the more-info column, and
            // reserved and hidden parameters are off; everything else is on.
            this.ShowParamEditCurrentValueColumn = true;
            this.ShowParamEditDefaultValueColumn = true;
            this.ShowParamEditDescriptionColumn = true;
            this.ShowParamEditDriveValueColumn = true;
            this.ShowParamEditFilterToolBar = false;
            this.ShowParamEditIndexColumn = true;
            this.ShowParamEditMoreInfoColumn = false;
            this.ShowParamEditRangeColumn = true;
            this.ShowParamEditReservedParameters = false;
            this.ShowParamEditHiddenParameters = false;
            this.ShowParamEditRestartPowerColumn = true;
            this.ShowParamEditStatusColumn = true;
            this.ShowParamEditUnitColumn = true;
            // Keeps the speed and torque tabs enabled on both signal pages.
            this.CanSetSpeedSignal = true;
            this.CanSetTorqueSignal = true;
        }

        /// <summary>
        /// Gets the motion controllers to choose from: none, the drive works with any controller of its network.
        /// </summary>
        public override ReadOnlyCollection<MotionControllerModel> AvailableMotionControllers
        {
            // Returns a new empty list on each call, so there are no controllers to choose from.
            get { return new List<MotionControllerModel>().AsReadOnly(); }
        }

        /// <summary>
        /// Gets a value indicating whether a motion controller can be chosen.
        /// </summary>
        public override bool CanSelectMotionController
        {
            get { return false; }
        }

        /// <summary>
        /// Gets a value indicating whether the control mode can be chosen.
        /// </summary>
        public override bool CanSelectControlMode
        {
            get { return true; }
        }

        /// <summary>
        /// Gets a value indicating whether the absolute encoder switch can be set (not on linear drives).
        /// </summary>
        public override bool CanSetOperationSwitchForAbsoluteEncoder
        {
            get { return !this.IsLinearType; }
        }

        public override string Text_BasicControlModeParameter
        {
            get { return StringResources.ParameterSetup_Text_BasicControlModeParameter_Pn001; }
        }

        public override string Text_BasicAbsoluteEncoderOperationParameter
        {
            // Empty on linear drives, which have no encoder switch.
            get { return this.IsLinearType ? string.Empty : StringResources.ParameterSetup_Text_BasicAbsoluteEncoderOperationParameter_Pn015; }
        }

        public override string Text_RotationPageTitle
        {
            get { return StringResources.ParameterSetup_Text_RotationPageTitle_Rotation; }
        }

        public override string Text_RotationRotationTitle
        {
            // Linear drives use the movement title in place of the rotation one.
            get { return this.IsLinearType ? StringResources.ParameterSetup_Text_RotationRotationTitle_Movement : StringResources.ParameterSetup_Text_RotationRotationTitle_Rotation; }
        }

        public override string Text_RotationRotationParameter
        {
            get { return StringResources.ParameterSetup_Text_RotationRotationParameter_Pn000; }
        }

        public override string Text_RotationRotationDescription
        {
            get { return StringResources.ParameterSetup_Text_RotationRotationDescription_Rotation; }
        }

        public override string Text_RotationJogDescription
        {
            get { return StringResources.ParameterSetup_Text_RotationJogDescription_Rotation; }
        }

        public override string Text_SignalSettingPositionTabHeaderText
        {
            get { return StringResources.ParameterSetup_Text_SignalSettingPositionTabHeader_Position; }
        }

        public override string Text_SignalSettingSpeedTabHeaderText
        {
            get { return StringResources.ParameterSetup_Text_SignalSettingSpeedTabHeader_Speed; }
        }

        public override string Text_SignalSettingTorqueTabHeaderText
        {
            get { return StringResources.ParameterSetup_Text_SignalSettingTorqueTabHeader_Torque; }
        }

        public override string Text_InputSignalParameter
        {
            // These literal ranges match the numbers built in the constructor: eight inputs from
            // 400 and two outputs from 410.
            get { return "Pn400 - Pn407"; }
        }

        public override string Text_InputSignalHeaderBaseText
        {
            get { return InputSignalHeaderBaseText_R88D_KN; }
        }

        public override string Text_OutputSignalParameter
        {
            get { return "Pn410 - Pn411"; }
        }

        public override string Text_OutputSignalHeaderBaseText
        {
            get { return OutputSignalHeaderBaseText_R88D_KN; }
        }

        /// <summary>
        /// Validates the allocation of the signal functions: a function may sit on several signals
        /// only with the same logic. Like the KT models this returns true; the errors tell the result.
        /// </summary>
        public override bool ValidateLogicAllocation(SignalContext signalContext,
            Dictionary<ControlMode, ObservableCollection<IOFunctionMappingViewModel>> functionMappings, out ReadOnlyCollection<ErrorInfo> errors)
        {
            var errorList = new List<ErrorInfo>();
            ObservableCollection<IOFunctionMappingViewModel> mappings;
            // With no context, no mapping dictionary or no entry for the mode, no check runs and
            // the error list stays empty.
            if (signalContext != null && functionMappings != null && functionMappings.TryGetValue(signalContext.ControlMode, out mappings))
            {
                List<ErrorInfo> multipleErrors;
                // Only the multiple-allocation check runs, and its errors are added as they are.
                this.ValidateMultipleAllocatedLogic(mappings, out multipleErrors);
                errorList.AddRange(multipleErrors);
            }

            errors = errorList.AsReadOnly();
            // Returns true whatever was found, so callers such as the output page always read the
            // error list.
            return true;
        }

        /// <summary>
        /// Checks the basic settings: the network drives have no combined control modes to warn about.
        /// </summary>
        public override void CheckBasicSettings(out ReadOnlyCollection<ErrorInfo> errors)
        {
            // Always an empty list, never null.
            errors = new List<ErrorInfo>().AsReadOnly();
        }

        /// <summary>
        /// Gets the text of a control mode.
        /// </summary>
        public override string GetControlModeText(ControlMode controlMode)
        {
            // Reuses the tab header texts as mode names. A value outside the three modes gives an
            // empty string.
            switch (controlMode)
            {
                case ControlMode.Position:
                    return StringResources.ParameterSetup_Text_SignalSettingPositionTabHeader_Position;
                case ControlMode.Speed:
                    return StringResources.ParameterSetup_Text_SignalSettingSpeedTabHeader_Speed;
                case ControlMode.Torque:
                    return StringResources.ParameterSetup_Text_SignalSettingTorqueTabHeader_Torque;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Gets the signals that are read-only by default: none.
        /// </summary>
        public override ReadOnlyCollection<int> GetReadOnlySignalIndexesByDefault(SignalContext signalContext)
        {
            // A new empty list, so no signal cell starts read-only in any mode.
            return new List<int>().AsReadOnly();
        }
    }
}
