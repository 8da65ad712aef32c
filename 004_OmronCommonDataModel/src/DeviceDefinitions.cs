using System;
using System.Collections.Generic;
using System.Text;

namespace Omron.Common.DataModel
{
	public delegate void WorkDelegate();

    #region Enums

	/// <summary>
	/// Lower values are more severe, so a check such as level &lt;= Warning keeps errors and
	/// warnings.
	/// </summary>
	public enum Level { Error = 0, Warning = 1, Info = 2, Debug = 3 };

    /// <summary>
    /// Analog parameter monitor format
    /// </summary>
    public enum ParameterFormat
    {
        Normal,
        HighLow,
        LedRed,
        LedGreen,
        LedBlue,
        LedOrange,
        OnOff
    }

    /// <summary>
    /// Type of Parameter
    /// </summary>
    public enum ParameterType
    {
		/// <summary>
		/// Editable Parameter
		/// </summary>
		Edit = 0,

		/// <summary>
		/// Readonly Parameter
		/// </summary>
		Monitor = 1,

		/// <summary>
		/// Write Only Parameter
		/// </summary>
		Control = 2,
    }

    /// <summary>
    /// Type of Zone
    /// </summary>
    public enum ZoneType
    {
        None = 0,
        Europe = 1,
        USA = 2,
        Japan = 3,
        All = 4,
        China = 5,
    }

    /// <summary>
    /// Type of Protocol
    /// </summary>
    public enum ProtocolType : int
    {
        /// <summary>
        /// The numbers are fixed protocol ids and have gaps; keep existing values when adding new
        /// ones. None is only for the device factory.
        /// </summary>
        None = -1,		        // no protocol, used only for device factory
        /// <summary>
        /// Modbus and Ascii have ids but, by their own comments, no implementation.
        /// </summary>
        Modbus = 0,		        // not implemented
        Ascii = 1,		        // not implemented
        InverterPLC = 2,		// V series inverter
        WCommands = 3,		    // J/V Servo and MX2 Inverter
        DeviceNet = 4,          // V series
        InverterSCU = 5,		// G Series
        ServoSCU=6,	            // W Series
        ServoMCH=7,	            // MCH Series
        ServoNCF=8,             // NCF Series
        ServoTJ=9,	            // TJ Series
        InverterTJ=10,          // TW Series
        InverterNCF=11,         // NCF Series
        InverterAdvModbus=12,   // New implementation of modbus protocol (RTU, NetBios, Comp
        Profibus=13,            // V series
        JunmaAdvModbus=14,      // Modbus protocol for Gen. Inverters (eg. Junma_F7, HM_ESV7,Junma_J7)
        SigmaVAdvModbus = 15,	// Modbus protocol for new Sigma V servo driver  
        UsbAdvModbus = 16,		// Modbus protocol for integreted USB cable
        GCommands = 17,
        ServoMCH72 = 19,        //Advanced version of ServoMCH
        InverterMCH72 = 20,     //Advanced version of InverterMCH
        HCommands = 21,         //KY is the driver
        GCommandsUsb = 22,      //G commands protocol using USB port
        EzSQModbus = 23,        //EzSQLib protocol for ADP devices
        ServoNC81 = 24,
        InverterNC81 = 25,
        ServoMCXECT = 26,
        InverterMCXECT = 27,
        NEX = 30,
        CompoNet = 31,
        InputOutputMCXECT = 32,
        InputOutputTJ = 33,
        EtherNetIP = 34,        //EtherNet/IP protocol (MX3/RX/V1000)
        SPI = 35                //SPI protocol (MX2 without Ethernet board)
    }

    #endregion

    #region Constants

	/// <summary>
	/// Operation codes for moving through a review file.
	/// </summary>
	public static class ReviewFileOperation
	{
		public const int SeekForward = 1;
		public const int SeekBackward = 2;
		public const int ZoomUp = 3;
		public const int ZoomDown = 4;
	}

    /// <summary>
    /// List of roles.
    /// </summary>
    /// <remarks>
    /// IMPORTANT: This class is not Localizable
    /// </remarks>
    public static class ParameterRoleConstants
    {
        public const string FunctionBlockParameter = "FBPARAM";

        public const string FunctionBlockVar = "FBVAR";

        public const string FunctionBlockCode = "FBCODE";

        public const string FunctionBlockMonitor = "FBMON";

        public const string FunctionStart = "FBSTART";

        public const string FunctionBlockDataType1 = "FB_DATATYPE1";

        public const string FunctionBlockDataType2 = "FB_DATATYPE2";

        public const string FunctionBlockData1 = "FB_DATA1";

        public const string FunctionBlockData2 = "FB_DATA2";

        public const string FunctionBlockG5Command = "FBG5COMMAND";

        public const string FunctionBlockG5Data = "FBG5DATA";

        public const string FunctionBlockDestinationBlock = "FB_G_DESTBLOCK";

        public const string FunctionBlockOptionalLabel = "FB_OPTIONALLABEL";

        public const string FunctionContinueCondition = "FB_CONTINUECONDITION";

        public const string FunctionBlockAddress1 = "FB_H_ADDRESS1";

        public const string FunctionBlockAddress2 = "FB_H_ADDRESS2";

        public const string FunctionBlockAddress3 = "FB_H_ADDRESS3";

        public const string FunctionBlockDestinationBlock1 = "FB_H_DESTBLOCK1";

        public const string FunctionBlockDestinationBlock2 = "FB_H_DESTBLOCK2";

        public const string FunctionBlockDestinationBlock3 = "FB_H_DESTBLOCK3";

        public const string FunctionBlockNestLevel = "FB_H_NESTLEVEL";

        public const string FunctionBlockRelativeAddress = "FB_H_RELATIVE";

        public const string FunctionBlockSubroutineAddress = "FB_H_SUB";

        public const string FunctionBlockStep = "FB_H_STEP";

        public const string FunctionBlockInteger = "FB_H_INTEGER";

        /// <summary>
        /// The {0} is a format placeholder for the task number, filled with string.Format.
        /// </summary>
        public const string FunctionBlockTaskLine = "FB_H_MONTASKLINE{0}";

        public const string FunctionBlockTaskStatus = "FB_H_MONTASKSTATUS{0}";

        public const string FunctionBlockListParameter = "FB_H_PARAMLIST";

        public const string FunctionBlockVariableListParameter = "FB_H_VARLIST";

        public const string MotorSetupParameters = "MOTORSETUP";
        
        public const string MotorSetupCSHallSensorParameters = "MOTORSETUP_CS_HALLSENSOR";
        
        public const string MotorSetupCSEstimationParameters = "MOTORSETUP_CS_ESTIMATION";        

        public const string MotorSetupCSRestorationParameters = "MOTORSETUP_CS_RESTORATION";

        public const string MotorSetupSummaryPageParameters = "MOTORSETUP_RESULTSETTINGSPAGE";

        public const string MotorSetupOnlineTuningParameters = "MOTORSETUP_ONLINETUNING";

        public const string MotorSetupMotorTuningManual = "MOTORSETUP_MANUAL";

        public const string MotorSetupRotaryParameter = "MOTORSETUP_ROTARYPARAMETER";

        public const string MotorSetupLinearParameter = "MOTORSETUP_LINEARPARAMETER";

        public const string MotorSetupType = "MOTORTYPE";

        public const string MotorMonitorPosition = "MON_POSITION";

        public const string MotorMonitorSpeed = "MON_SPEED";

        public const string MotorSetupOverloadFactorPatch = "OVERLOAD_SCALINGFACTOR";

        public const string ParameterSetupParameters = "PARAMETERSETUP";

        public const string AlwaysHiddenRole = "ALWAYS_HIDDEN";

        /// <summary>
        /// ISREF is used as written; its meaning is not given here.
        /// </summary>
        public const string ISREF = "ISREF";

        public const string Monitorings = "MONITORINGS";

		public const string FFTPhaseref = "FFT_PHASEREF";

		public const string FFTPhase = "FFT_PHASE";

		public const string FFTGainRef = "FFT_GAINREF";

		public const string FFTGain = "FFT_GAIN";

        /// <summary>
        /// Parameters with this role are left out of serialization.
        /// </summary>
        public const string NonSerializable = "NON_SERIALIZABLE";
    }

    /// <summary>
    /// Names of function block arguments; several constants share a string value.
    /// </summary>
    public static class ParameterNameConstants
    {
        public const string Command1 = "Cmd1";

        public const string Command2 = "Cmd2";

        public const string Command3 = "Cmd3";

        public const string Command4 = "Cmd4";

        public const string Condition = "Condition";

        public const string DataType1 = "DataType1";

        public const string DataType2 = "DataType2";

        public const string Operand1 = "Operand1";

        public const string Operand2 = "Operand2";

        public const string Data = "Data";

        public const string Data1 = "Data1";

        public const string Data2 = "Data2";

        public const string NestLevel = "NestLevel";

        public const string LabelAddress = "LabelAddress";

        public const string Time = "Time";

        public const string ParameterRW = "VariableRW";

        public const string LongData = "LongData";

        /// <summary>
        /// LongTime and DelayLongTime are the same string, so both find the same argument.
        /// </summary>
        public const string LongTime = "LongTime";

        /// <summary>
        /// Two names differ from their constant names, such as DelayEnableReverse =
        /// "EnableReverse"; match on the string values.
        /// </summary>
        public const string DelayEnableReverse = "EnableReverse";
        
        public const string TimerContactNum = "TimerContactNum";

        public const string DelayLongTime = "LongTime";

        public const string ChgParamRWParam = "ParameterRW";

        public const string MonParamROParam = "ParameterRO";

        public const string EndAddress = "EndAddress";

        public const string RtcEnable = "Enable";

        public const string RtcUserVariable = "UserVariable";

        public const string NextCaseBlockID = "NextCaseBlockID";

        public const string ForStep = "Step";

        public const string ForToValue = "ToValue";

        public const string ForFromValue = "FromValue";

        public const string ForVariableRW = "ForVariableRW";

        public const string NextCaseAddress = "NextCaseAddress";

        public const string Subroutine = "Subroutine";

        public const string SubroutineUnitNumber = "SubroutineUnitNumber";

        public const string SubroutineAddress = "SubroutineAddress";

        public const string AccelerationTime = "AccelerationTime";

        public const string FixedVariable = "FixedVariable";

        public const string LabelBlockID = "LabelBlockID";

        public const string ThenBlockID = "ThenBlockID";

        public const string ElseBlockID = "ElseBlockID";

        public const string EndBlockID = "EndBlockID";

        public const string WorkVariableRW = "WorkVariableRW";

        public const string CaseValue = "CaseValue";

        public const string SelectVariable = "Variable";
    }

	#endregion
}
