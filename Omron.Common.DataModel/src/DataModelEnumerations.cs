using System;

namespace Omron.Common.DataModel
{
	#region Device enums

	/// <summary>
	/// State of a device as the communication layer and the device parts report it.
	/// </summary>
	public enum DeviceStateType
	{
		Invalid = 0,
		Idle,
		Init,
		Offline,
		Busy,
		Configuration,
		DeviceConnected,
		DeviceDisconnected,
		Disabled,
		Enabled,
		Normal,
		Off,
		On,
		Operate,
		Operation,
		Operational,
		OperationDisabled,
		OperationEnabled,
		Simulated,
		/// <summary>
		/// Drive, in which the jog toolbar offers its buttons, is the idle state the EtherCAT provider reports.
		/// </summary>
		Drive = Idle
	}

	/// <summary>
	/// Host application; the numbers are the catalog's application ids (the catalog's default
	/// drive application has id 2, and the catalog casts its ids to this type).
	/// </summary>
	public enum ApplicationType
	{
		NotSpecified = 0,
		CXDrive = 2,
		CXDRIVE = CXDrive,
		Trajexia = 4,
		Inverter = 5,
		Drive = 6,
		DriveProgramming = 7,
		CX = 8,
		Std = 9,
		IA = 10,
		NJEditor = 11,
		NJDrive = 12,
		DRIVE_MONITOR = 13,
		ADVANCED = 14,
		BASIC = 15,
		MCWin = 16,
		PmacPLCopen = 17,
		FxInspector = 18,
		ControllerCT = 19,
		KTWizard = 20,
		LegacyPE = 21,
		LocatorApp = 22,
		SigmaWin = 23,
		Script = 24,
		us = 25
	}

	/// <summary>
	/// Device type; the numbers are the catalog's DeviceTypeID (inverter 0, servo 1). DriveUnknown
	/// (-1) is the value of a control that has no device yet.
	/// </summary>
	public enum EnDeviceType
	{
		DriveUnknown = -1,
		Inverter = 0,
		Servo = 1,
		Motion = 2,
		PLC = 3,
		IPMotionController = 4,
		MMCE = 5,
		MC = 6,
		MECHATROLINK2 = 7,
		Pulse = 8,
		INVERTER_RX = 9,
		INVERTER_F_RX = 10,
		EnSmartSensor = 11,
		EnSensor = 12,
		EnInverter = Inverter,
		EnServo = Servo
	}

	/// <summary>
	/// State of the connection to a device.
	/// </summary>
	public enum ConnectionType
	{
		Offline = 0,
		Online,
		Connecting,
		Disconnecting,
		Busy,
		Monitor,
		CompiledScripts,
		All
	}

	/// <summary>
	/// Kind of catalog data provider.
	/// </summary>
	public enum DataProviderType
	{
		AccessSql = 0,
		SQLite,
		OleDb,
		Mdb,
		CSV
	}

	/// <summary>
	/// Motor encoder kinds.
	/// </summary>
	public enum EncoderType
	{
		None = 0,
		ABPulse,
		Sincos,
		SerialIncremental,
		SerialAbsolute,
		AbsoluteLinearScale,
		Absolute_Absolute,
		Absolute_LinearIncremental,
		Incremental_Absolute,
		Incremental_Incremental,
		Incremental_AbsoluteNotSupported
	}

	/// <summary>
	/// Kind of an alarm; X6 is the communication alarm raised when a command gets no answer. None and NoAlarm are one
	/// value: the inverter managers and the comm manager name no alarm None, the alarm manager base NoAlarm.
	/// </summary>
	public enum AlarmType
	{
		None = 0,
		NoAlarm = None,
		Alarm,
		UndefinedAlarm,
		X6,
		Option
	}

	#endregion

	#region Message box enums

	/// <summary>
	/// Answer of a message box; the names and numbers follow the Windows Forms DialogResult, which
	/// is parsed into this type by name.
	/// </summary>
	public enum CADialogResult
	{
		None = 0,
		OK = 1,
		Ok = OK,
		Cancel = 2,
		Yes = 6,
		No = 7
	}

	/// <summary>
	/// Buttons of a message box, numbered as the Windows Forms MessageBoxButtons.
	/// </summary>
	public enum CAMessageBoxButtons
	{
		OK = 0,
		Ok = OK,
		OKCancel = 1,
		OkCancel = OKCancel,
		YesNoCancel = 3,
		YesNo = 4
	}

	/// <summary>
	/// Icon of a message box, numbered as the Windows Forms MessageBoxIcon.
	/// </summary>
	public enum CAMessageBoxIcon
	{
		None = 0,
		Error = 16,
		Question = 32,
		Warning = 48,
		Exclamation = Warning,
		Information = 64
	}

	#endregion

	#region Drive programming enums

	/// <summary>
	/// Kind of a program block; the numbers are the Type column of the function block catalog.
	/// </summary>
	public enum BlockType
	{
		Add = 1,
		Binary = 2,
		Break = 3,
		Call = 4,
		CallBlock = 5,
		Case = 6,
		CaseElse = 7,
		CheckTime = 8,
		CircuitSection = 9,
		CommandAlias = 10,
		Comment = 11,
		ConnectedJump = 12,
		ConnectedJumpWithCatalog = 13,
		Connector = 14,
		ContinueBlock = 15,
		Crc = 16,
		Deprecated = 17,
		Divide = 18,
		DoWhileAtomic = 19,
		Else = 20,
		ElseBlock = 21,
		End = 22,
		EndIf = 23,
		EndIfAtomic = 24,
		EndProgram = 25,
		EndR = 26,
		EndSubProgram = 27,
		EndSubroutine = 28,
		EndWhile = 29,
		Endif = 30,
		Entry = 31,
		Equal = 32,
		Exit = 33,
		For = 34,
		ForAtomic = 35,
		ForExitBlock = 36,
		Function = 37,
		FunctionBlock = 38,
		GoSubProgram = 39,
		Greater = 40,
		GreaterOrEq = 41,
		If = 42,
		IfAtomic = 43,
		Index = 44,
		IndexLoop = 45,
		Instruction = 46,
		InstructionWithCatalog = 47,
		Jog = 48,
		Jump = 49,
		JumpblockEnd = 50,
		Jumpop = 51,
		Label = 52,
		LabelBlock = 53,
		LblBranch = 54,
		Less = 55,
		LessOrEqual = 56,
		Lin = 57,
		Loop = 58,
		Mod = 59,
		Move = 60,
		Multiply = 61,
		Next = 62,
		Not = 63,
		Noteq = 64,
		OptionStatement = 65,
		ProgramBegin = 66,
		ProgramNumber = 67,
		Repeat = 68,
		RestoreTransmitIgnore = 69,
		Return = 70,
		ReturnBlock = 71,
		ReturnFromSubroutine = 72,
		ReturnFromSubroutineOfSpecifiedPriority = 73,
		Root = 74,
		Sample = 75,
		SelectCase = 76,
		SetTime = 77,
		SpecialCommand = 78,
		Sub = 79,
		SubBlock = 80,
		SubEntryBlock = 81,
		SubroutineBegin = 82,
		SubroutineEntry = 83,
		SubroutineExit = 84,
		Subtract = 85,
		Task = 86,
		Time = 87,
		TimerClearSpecified = 88,
		TimerInterruptsStop = 89,
		TimerLineHolding = 90,
		TimerTransmitEnable = 91,
		TimerTransmitSpecified = 92,
		TimerTransmitStop = 93,
		UnknownBlockInterpretedAsExit = 94,
		Until = 95,
		WEnd = 96,
		Wend = 97,
		While = 98,
		WhileAtomic = 99,
		WhileExitBlock = 100
	}

	/// <summary>
	/// Kind of a block argument; the numbers are the Type column of the function block argument
	/// catalog.
	/// </summary>
	public enum BlockArgumentType
	{
		None = 0,
		Address = 1,
		BitArea = 2,
		BlockNew = 3,
		CallCondition = 4,
		CallProgramNumber = 5,
		Connection = 6,
		Constant = 7,
		CustomParameter = 8,
		DESTINATION_NO = 9,
		Decimal = 10,
		DestinationBlockPointerLocation = 11,
		DirectValue = 12,
		ElementId = 13,
		ExpressionString = 14,
		FB_H_LEFT_RIGHT_DATATYPE = 15,
		HexValue = 16,
		Input = 17,
		Integer = 18,
		Internal = 19,
		Label = 20,
		LabelNumber = 21,
		LabelType = 22,
		MultiByteDec = 23,
		MultiByteHex = 24,
		NO = 25,
		NUMBER = 26,
		NestLevel = 27,
		SignedInput = 28,
		StringOperationCode = 29,
		StringProgramNumber = 30,
		SubNumber = 31,
		Subroutine = 32,
		UnitNew = 33
	}

	/// <summary>
	/// Result of a program password change; the spellings name the same results.
	/// </summary>
	public enum ChangePasswordResult
	{
		Ok = 0,
		OK = Ok,
		Success = Ok,
		Denied,
		PasswordNotSupported,
		PasswordEmpty,
		TooLong,
		PasswordToLong = TooLong,
		PasswordContainsReservedChars,
		ContainsReservedChars = PasswordContainsReservedChars,
		PasswordEndsWithReservedPaddingChars,
		EndsWithReservedPaddingChars = PasswordEndsWithReservedPaddingChars
	}

	/// <summary>
	/// Direction of a drive program serialization.
	/// </summary>
	public enum DriveProgramSerializeOperation
	{
		Serialize = 0,
		Deserialize
	}

	/// <summary>
	/// What started a drive program serialization.
	/// </summary>
	public enum DriveProgramSerializeOrigin
	{
		None = 0,
		Manager,
		Cancel,
		Reset,
		Restore
	}

	#endregion

	#region Trace enums

	/// <summary>
	/// Kind of a trace or of its axis.
	/// </summary>
	public enum TraceType
	{
		Time = 0,
		Monitor,
		Rtt,
		OneShot,
		DataTrace,
		Review,
		FFT,
		Frequency,
		FreqResponse,
		Logarithmic
	}

	/// <summary>
	/// Trace kinds as flags; TraceNone is no trace.
	/// </summary>
	[Flags]
	public enum ICATraceType
	{
		TraceNone = 0,
		TraceCapture = 1,
		TraceOscilloscope = 2,
		TraceFft = 4,
		TraceHistory = 8
	}

	#endregion
}
