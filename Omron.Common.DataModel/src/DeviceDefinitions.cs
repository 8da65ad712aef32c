/*
 * Defines the shared vocabulary of the device model: a parameterless callback delegate, enums for
 * log level, monitor format, parameter kind, zone and protocol, string constants for parameter
 * roles and names, and integer codes named for seek and zoom operations on a review file. Many
 * enums give one value several names, so those names compare equal and a switch may hold only one
 * case label per value. The role and name strings are const, so their text is copied into each
 * compiled caller.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Omron.Common.DataModel
{
	/// <summary>
	/// Takes no arguments and returns nothing; any method or lambda of that shape converts to it.
	/// </summary>
	public delegate void WorkDelegate();

    #region Enums

	/// <summary>
	/// Values run 0 to 3 from Error to Debug, so a test such as level &lt;= Level.Warning keeps
	/// Error and Warning. Each upper-case name is an alias with the same value, and Enum.ToString
	/// on an aliased value may return either spelling, so stored or compared text should not depend
	/// on it.
	/// </summary>
	public enum Level { Error = 0, Warning = 1, Info = 2, Debug = 3,
		ERROR = Error, WARN = Warning, INFO = Info, DEBUG = Debug };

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
        OnOff,
        /// <summary>
        /// Numeric is the name the status monitor uses for Normal.
        /// </summary>
        Numeric = Normal,
        /// <summary>
        /// OnOff is 6 (Normal 0 through LedOrange 5), so Bit is 7 and the implicit members after it
        /// follow as Color 8, Hex 9, EngineeringHex 10 and MonitoringEnd 11. The explicit value is
        /// needed: after Numeric = Normal the next implicit member would take 1, the value of
        /// HighLow.
        /// </summary>
        Bit = OnOff + 1,
        Color,
        Hex,
        EngineeringHex,
        /// <summary>
        /// MonitoringEnd is the largest value in the enum, 11.
        /// </summary>
        MonitoringEnd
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

		/// <summary>
		/// Kinds named by the device, persistence and editor parts; Integer and NUMERIC are
		/// spellings of Int and Numeric. The catalog reader types a parameter that is neither
		/// control nor monitor-only as Unknown, and one that is monitor-only as ReadOnly, and the
		/// managers then take them as Edit and Monitor; Regular, Int, Numeric and Value are other parts'
		/// names for an Edit (numeric) parameter, and User the importer's.
		/// </summary>
		Regular = Edit,
		/// <summary>
		/// ReadOnly shares 1 with Monitor; counting the aliases, Edit (0), Monitor (1) and Control
		/// (2) are the only values below 5 that the enum names.
		/// </summary>
		ReadOnly = Monitor,
		/// <summary>
		/// Explicit values from here leave 3, 4, 6 to 9 and 13 unnamed; a cast such as
		/// (ParameterType)3 still compiles and runs, but Enum.IsDefined returns false for it.
		/// </summary>
		Conditional = 5,
		Unknown = Edit,
		Int = Edit,
		Integer = Int,
		Numeric = Edit,
		NUMERIC = Numeric,
		Value = Edit,
		Input = 10,
		Output = 11,
		Protected = 12,
		User = Edit,
		UserMaintenance = 14,
    }

    /// <summary>
    /// Type of Zone
    /// </summary>
    public enum ZoneType
    {
        /// <summary>
        /// Values are 0 to 6 with no [Flags]: All is the single value 4, not a union, and combining
        /// members bitwise gives another member or none, e.g. Europe | USA is 3, which is Japan.
        /// </summary>
        None = 0,
        Europe = 1,
        USA = 2,
        Japan = 3,
        All = 4,
        China = 5,
        Basic = 6,
    }

    /// <summary>
    /// Type of Protocol
    /// </summary>
    public enum ProtocolType : int
    {
        /// <summary>
        /// None is -1, so default(ProtocolType) and an unset field are 0, which is Modbus, not
        /// None; a test for no protocol has to compare with None explicitly.
        /// </summary>
        None = -1,		        // no protocol, used only for device factory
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
        /// <summary>
        /// 18 is not assigned, so (ProtocolType)18 names no member and Enum.IsDefined returns false
        /// for it.
        /// </summary>
        ServoMCH72 = 19,        //Advanced version of ServoMCH
        InverterMCH72 = 20,     //Advanced version of InverterMCH
        HCommands = 21,         //KY is the driver
        GCommandsUsb = 22,      //G commands protocol using USB port
        EzSQModbus = 23,        //EzSQLib protocol for ADP devices
        ServoNC81 = 24,
        InverterNC81 = 25,
        ServoMCXECT = 26,
        InverterMCXECT = 27,
        /// <summary>
        /// 28 and 29 are skipped as well.
        /// </summary>
        NEX = 30,
        CompoNet = 31,
        InputOutputMCXECT = 32,
        InputOutputTJ = 33,
        EtherNetIP = 34,        //EtherNet/IP protocol (MX3/RX/V1000)
        SPI = 35,               //SPI protocol (MX2 without Ethernet board)
        /// <summary>
        /// The ids below are the catalog's CodeID values (Connections.CodeID) for the protocols the
        /// program names; they follow on from SPI.
        /// </summary>
        ASCII = 36,
        AsciiWithXBBCC = 37,
        C200H = 38,
        CAN = 39,
        CANDRVType = 40,
        CANDRVTypeBg = 41,
        CANopen = 42,
        CCLinkIE = 43,
        CIP = 44,
        CSP = 45,
        CXDBL = 46,
        DESIRED_VALUES_POST = 47,
        EIP = 48,
        EIPClass1 = 49,
        EIPUsbNative = 50,
        EIPUsbRJ = 51,
        ETHERNET_VIA_EIP = 52,
        ETHERNET_VIA_NJ = 53,
        ETHERNET_VIA_NX = 54,
        ETHERNET_VIA_PLC_CPUUNIT = 55,
        ETHERNET_VIA_RIP = 56,
        EtherCAT = 57,
        EtherCAT_Direct = 58,
        EtherCAT_Host = 59,
        EtherCAT_HostOperation = 60,
        EtherCAT_Protocol = 61,
        EtherCAT_Sercos_Host = 62,
        EtherCAT_Sercos_PE = 63,
        EtherCat = 64,
        EtherCat2 = 65,
        EtherCat_CIP_Support_Serial = 66,
        EtherCat_G5ControlDevice_Direct = 67,
        EtherCat_G5_Direct = 68,
        EtherCat_Network = 69,
        EtherCat_Tcp_G5_Direct = 70,
        EtherCat_Tcp_MPI = 71,
        EtherCat_Tcp_Singlecast = 72,
        Ethernet = 73,
        EthernetCip = 74,
        EthernetIP = 75,
        EthernetIPEmbedded = 76,
        FINS = 77,
        FINS_Network = 78,
        FQN4346_ETN_or_USB = 79,
        G5Nex = 80,
        G9SP = 81,
        G9SP_Ex = 82,
        GBowler = 83,
        GDirect = 84,
        GMonitor = 85,
        GSD_ICU = 86,
        GT1000 = 87,
        GeneralEthernet = 88,
        Generic = 89,
        HostLinkFINS = 90,
        InterAC = 91,
        InvalidLink = 92,
        IpOrUsb = 93,
        IpOrUsb_ECAT = 94,
        JUSP_NS100_CAN = 95,
        JUSP_NS100_CCIE = 96,
        JUSP_NS100_COE = 97,
        JUSP_NS100_EC = 98,
        JUSP_NS100_EIP = 99,
        JUSP_NS100_MLII = 100,
        JUSP_NS500_CAN = 101,
        JUSP_NS500_CCIE = 102,
        JUSP_NS500_COE = 103,
        JUSP_NS500_EC = 104,
        JUSP_NS500_EIP = 105,
        JUSP_NS500_MLII = 106,
        MECHATROLINK_II = 107,
        MECHATROLINK_III = 108,
        MIIIC_SerialTunnel_CIO45 = 109,
        MIIIC_SerialTunnel_CIO45_2 = 110,
        ML1S_R88D_or_Rsc = 111,
        MLII = 112,
        MLII_NetDrive_CIO45 = 113,
        MLII_NetDrive_CJ1M = 114,
        MLII_NetDrive_CPM15xx = 115,
        MLII_NetDrive_CS1 = 116,
        MLII_SerialTunnel_CJ1M = 117,
        MLII_SerialTunnel_CPM15xx = 118,
        MLII_SerialTunnel_CS1 = 119,
        MLII_TCPDrive = 120,
        MPCBg = 121,
        ModbusASCII = 122,
        ModbusRTU = 123,
        ModbusTCPIP = 124,
        ModbusUsb = 125,
        NCF = 126,
        NJ_NetDrive = 127,
        Offline = 128,
        PCONUSB = 129,
        QJ71gp = 130,
        QJ73msg = 131,
        R7D_CAN = 132,
        R7D_Luna = 133,
        R88D_or_Rsc_1 = 134,
        R88D_or_Rsc_ECAT = 135,
        RS232C = 136,
        RS485 = 137,
        Rsc_R7D_Luna_ECAT = 138,
        SERCOS3 = 139,
        SERCOS_F2 = 140,
        SERCOS_F3 = 141,
        SGD7_CAN = 142,
        SGD7_CCIE = 143,
        SGD7_COE = 144,
        SGD7_EC = 145,
        SGD7_EIP = 146,
        SGD7_MLII = 147,
        SJDE_CAN = 148,
        SJDE_CCIE = 149,
        SJDE_COE = 150,
        SJDE_EC = 151,
        SJDE_EIP = 152,
        SSP = 153,
        Servo_Ethernet_MPI = 154,
        Servo_FINS_SPI = 155,
        USB = 156,
        Umac_Inverter_Tcp_MPI = 157,
        Umac_Tcp_MPI = 158,
        Umac_UsbSerial = 159,
        Usb = 160,
        V1R88D_or_Rsc_ForKSR2U = 161,
        VARISPEEDF7_MLII = 162,
        VARISPEEDG7_EC = 163,
        /// <summary>
        /// Virtual is the highest value, 164; the values from ASCII (36) to here run without gaps.
        /// </summary>
        Virtual = 164
    }

    #endregion

    #region Constants

	/// <summary>
	/// Plain int constants 1 to 4 rather than an enum, so any int is accepted where one is
	/// expected, and 0 matches none of them.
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
        /// <summary>
        /// Each value is a const string, the type that ICAParameter.Roles holds and
        /// FindParametersByRole takes; because const text is copied into compiled callers, a
        /// changed value reaches other assemblies only after they are rebuilt.
        /// </summary>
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
        /// A composite format string: string.Format(FunctionBlockTaskLine, 2) gives
        /// "FB_H_MONTASKLINE2", while the constant used as it stands keeps the literal {0}.
        /// </summary>
        public const string FunctionBlockTaskLine = "FB_H_MONTASKLINE{0}";

        /// <summary>
        /// Formatted the same way, e.g. task 0 gives "FB_H_MONTASKSTATUS0".
        /// </summary>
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

        public const string ISREF = "ISREF";

        public const string Monitorings = "MONITORINGS";

		public const string FFTPhaseref = "FFT_PHASEREF";

		public const string FFTPhase = "FFT_PHASE";

		public const string FFTGainRef = "FFT_GAINREF";

		public const string FFTGain = "FFT_GAIN";

        public const string NonSerializable = "NON_SERIALIZABLE";
    }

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

        /// <summary>
        /// The text is "VariableRW", while ChgParamRWParam below holds "ParameterRW"; a constant's
        /// name here is not its value.
        /// </summary>
        public const string ParameterRW = "VariableRW";

        public const string LongData = "LongData";

        public const string LongTime = "LongTime";

        public const string DelayEnableReverse = "EnableReverse";
        
        public const string TimerContactNum = "TimerContactNum";

        /// <summary>
        /// Same text as LongTime above, so the two constants are equal and interchangeable wherever
        /// the name is compared.
        /// </summary>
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

        /// <summary>
        /// The text is the bare "Variable", not "SelectVariable".
        /// </summary>
        public const string SelectVariable = "Variable";
    }

	#endregion
}
