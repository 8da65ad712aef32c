using System;

namespace Omron.Common.DataModel
{
    /// <summary>
    /// Indentation changes used when laying out program text.
    /// </summary>
    public enum IndentationDirection
    {
        None = 0,
        Increment = 1,
        Decrement = 2,
    }

    /// <summary>
    /// Indentation kinds for block shapes; DecrementDouble steps back two levels.
    /// </summary>
    public enum IndentationType { 
        None = 0, 
        Increment = 1, 
        Decrement = 2, 
        Nothing = 3, 
        Start = 4, 
        Block = 5, 
        DecrementDouble = 6, 
        ElseBlock = 7,
        /// <summary>
        /// Names used by the text editor and the block catalog; the *Indent names are spellings of the
        /// values above.
        /// </summary>
        IncreaseIndent = Increment,
        DecrementIndent = Decrement,
        DecrementDoubleIndent = DecrementDouble,
        NoIndentation = None,
        DecreaseAndIncreaseIndent = 8,
        DecreaseDoubleANDIncreaseIndent = 9,
        ResetIndentation = 10,
        BlockStatement = 11,
        Statement = 12,
        EndStatement = 13,
        EndDecrement = 14,
        End = 15,
        If = 16,
        Else = 17,
        For = 18,
        Do = 19,
        Include = 20
    };

    public enum LanguageSupported { 
        None = 0, 
        EzSQ = 1,
        Ezsq = EzSQ,
        Undefined = None,
        Text = 2
    };

    /// <summary>
    /// The values are Windows locale ids, such as 1036 for French and 2057 for English (United
    /// Kingdom).
    /// </summary>
    public enum LanguageType
    {
        None = 0,
        English = 2057,
        French = 1036,
        Spanish = 1034,
        German = 1031,
        Italian = 1040,
        Japanese = 1041,
        Korean = 1042,
        Russian = 1049,
        Turkish = 1055,
        TChinese = 1028,
        SChinese = 2052
    }

    /// <summary>
    /// How well a motor fits the load, from not usable through best fit to oversized.
    /// </summary>
    public enum MotorAvailability
    {
        NotAvailable = 0,
        LimitedPerformance = 1,
        Optimum = 2,
        Overdimensioned = 3,
        Available = 4,
        Recommended = 5,
        Compatible = 6,
        OriginalMotor = 7,
        Settable = 8,
        NotSettable = 9,
        CannotOperate = 10,
        ResetRequired = 11
    }

    /// <summary>
    /// The motor state 
    /// </summary>
    public enum MotorState
    {
        /// <summary>
        /// StoppedAndServoOn is 0, so a new MotorState starts as stopped with the servo on, not
        /// off.
        /// </summary>
        StoppedAndServoOn = 0,
        RunForward = 1,
        RunReverse = 2,
        ServoOff = 3,
        /// <summary>
        /// Forward/Reverse and their spellings name RunForward/RunReverse; Stop, ServoOn and Off
        /// (the motor off, as the jog toolbar reads it) the stopped state with the servo on;
        /// BusyWaiting the servo off.
        /// </summary>
        Forward = RunForward,
        ForwardRun = RunForward,
        Reverse = RunReverse,
        Revers = RunReverse,
        ReverseRun = RunReverse,
        Stop = StoppedAndServoOn,
        ServoOn = StoppedAndServoOn,
        Off = StoppedAndServoOn,
        BusyWaiting = ServoOff,
        NotReady = 5,
        READY = 6,
        ACTIVE = 7,
        /// <summary>
        /// INACTIVE, as the simple tuning page waits for it before a start, is the servo off.
        /// </summary>
        INACTIVE = ServoOff,
        /// <summary>
        /// TestRun, from which the inertia estimation page counts a jog run, is the servo off the
        /// motor manager reports before the jog's servo on.
        /// </summary>
        TestRun = ServoOff
    }

    /// <summary>
    /// Defines if the motor is linear, rotary (rotational) or unspecified
    /// </summary>
    public enum MotorType
    {
        /// <summary>
        /// Unspecified comes first, so a new MotorType value defaults to it.
        /// </summary>
        Unspecified,
        Linear,
        Rotary
    }

    /// <summary>
    /// Parameter actions are used for bulk actions. 
    /// </summary>
    public enum ParameterAction
    {
        /// <summary>
        /// Upload the parameter's current value from the device
        /// </summary>
        Upload,

        /// <summary>
        /// Reset the parameter to the default value
        /// </summary>
        Reset,
    }

    /// <summary>
    /// The <see cref="ParameterFilter"/> controls which subset of parameters 
    /// will be returned by a parameter query.
    /// </summary>
    public enum ParameterFilter
    {
        ManualSettings,
        CSHallSensor,
        CSEstimation,
        CSRestoration,
        SummarySettings,
        OnlineTuning,
        MotorManual,
        /// <summary>
        /// Names used by the device side for the filters above.
        /// </summary>
        MotorSetup = ManualSettings,
        CSHallSensorPhasingTuningSetting = CSHallSensor,
        CSOfflinePhasingSettingEstimation = CSEstimation,
        CSOfflinePhasingSettingRestoration = CSRestoration,
        MotorSetupResults = SummarySettings,
        OnLineTuning = OnlineTuning,
        ManualLoopSetting = MotorManual,
        AdjustmentParameter,
        AdvancedSetupOnline,
        Ap,
        HorizontalMotorized,
        MagneticPoleDetectionMethod1,
        MagneticPoleDetectionMethod2,
        MagneticPoleDetectionMethod3,
        Monitor,
        ReadWriteParameters
    }

    /// <summary>
    /// None means the device has no program password.
    /// </summary>
    public enum PasswordFormat { None, ASCII,
        Undefined = None, Ascii = ASCII, Unknown = None, Restricted = ASCII, CharacterAccessCode, StringAndByteFormat = ASCII };

    /// <summary>
    /// A result other than Identical tells whether the code or only the data differs.
    /// </summary>
    public enum ProgramsComparisonResult
    {
        Identical = 0,
        CodeDiffers = 1,
        DataDiffers = 2,
        EqualDataAndProgram = Identical,
        DiffersInProgram = CodeDiffers,
        DiffersInData = DataDiffers,
    }

	/// <summary>
	/// Word kinds for the program text editor.
	/// </summary>
	public enum ReservedWordType
	{
		/// <summary>
		/// Normal Word
		/// </summary>
		Normal = 0,

		/// <summary>
		/// Main()
		/// </summary>
		Main = 1,

		/// <summary>
		/// Sub()
		/// </summary>
		Sub = 2,

		/// <summary>
		/// Preprocessor 
		/// </summary>
		Preprocessor = 3,

		/// <summary>
		/// Editor Tag
		/// </summary>
		EditorTag = 4,

		/// <summary>
		/// Binary Operator 
		/// </summary>
		Operator = 5,

		/// <summary>
		/// Unary Operator
		/// </summary>
		UnaryOperator = 6,

		/// <summary>
		/// Reserved Word
		/// </summary>
		Reserved = 7,

		/// <summary>
		/// Special Character
		/// </summary>
		Special = 8,

		/// <summary>
		/// Access Code (must be highlighted)
		/// </summary>
		AccessCode = 9,

		/// <summary>
		/// Word groups of the program parsers and editors.
		/// </summary>
		Operators = Operator,
		Alias = 10,
		Command = 11,
		CommandArguments = 12,
		Declaration = 13,
		Directive = 14,
		DriveProgrammingAccessCode = 15,
		Errors = 16,
		Function = 17,
		Instruction = 18,
		Label = 19,
		LogicalOperator = 20,
		LogicalUnaryOperators = 21,
		Macros = 22,
		ProgramControl = 23,
		ReservedVariables = 24,
		Scan = 25,
		Snippet = 26,
		SpecialCommand = 27,
		Subroutine = 28,
		Subroutines = 29,
		TaskReserved = 30,
		TypeMcLanguageConstructor = 31
	}

    public enum ScriptType { EasySequence = 0, HighEasySequence = 1 };
    /// <summary>
    /// The gaps of five leave room between levels, and comparisons like &gt;= Warning rely on the
    /// order.
    /// </summary>
    public enum SeverityType { Info = 0, Warning = 5, Error = 10,
        Information = Info, Critical = 15, Ok = -5, sevNone = Ok, sevWarning = Warning, sevError = Error };
    /// <summary>
    /// The states come in wizard order, from Init to FinishedOk.
    /// </summary>
    public enum StateType { Init = 0, SettingUp = 1, Running = 2, CompletedRun = 3, FinishedOk = 4,
        Completed = CompletedRun, Finished = FinishedOk,
        /// <summary>
        /// States of the trace, auto-tuning and monitoring managers.
        /// </summary>
        Idle = 5, Offline = 6, Online = 7, Error = 8, History = 10, Monitoring = 11,
        WaitingStart = 15, Disabled = 18,
        /// <summary>
        /// The trace managers' names of the trace control's states: setting up, running (the
        /// trigger awaited, then the recording) and finished (a real-time trace stopped with traces).
        /// </summary>
        WaitingUpload = SettingUp, MonitoringTrace = Running, Recording = Running, TraceFinished = FinishedOk,
        HasTraces = FinishedOk,
        /// <summary>
        /// The tuning pages' names of the auto-tuning manager's states: the criteria met (FEEDBACK_RETRIEVED,
        /// Finish), the drive offline (LOCAL), the trials started (STARTED, Acquisition, Tuning) and the
        /// monitoring stopped (STOPPED, Stopped, Standby).
        /// </summary>
        FEEDBACK_RETRIEVED = Finished, LOCAL = Offline, STARTED = Online, STOPPED = Monitoring,
        Finish = Finished, Acquisition = Online, Tuning = Online, Stopped = Monitoring, Standby = Monitoring };

	/// <summary>
	/// Task status as reported by the drive.
	/// </summary>
	public enum TasksStatusInfo
	{
		/// <summary>
		/// Undefined Status
		/// </summary>
		Undefined = 0,

		/// <summary>
		/// Task is Stop n Reset
		/// </summary>
		TaskIsStopped = 1,

		/// <summary>
		/// Task is Running
		/// </summary>
		TaskIsRunning = 2,

		/// <summary>
		/// Task has Tripped
		/// </summary>
		TaskHasTrip = 3,

		/// <summary>
		/// Names used by the editors and the program tracer.
		/// </summary>
		NotDefined = Undefined,
		Nothing = Undefined,
		Stop = TaskIsStopped,
		Running = TaskIsRunning,
		TsiRunning = TaskIsRunning,
		TaskInTrip = TaskHasTrip,
		Breakpoint = 4,
		TsiBreakPointHit = Breakpoint,
		PauseStop = 5,
		TsiPaused = PauseStop,
		TsiSteppedIn = 6,
		Finish = 7,
		TaskDone = Finish,
		Error = 8,
		Inactive = 9
	}

    /// <summary>
    /// The file type is stored, so the numbers must stay as they are.
    /// </summary>
    public enum TraceFileType
    {
        Review = 0,
        Monitoring = 1,
        FFTReview = 2
    }

	/// <summary>
	/// Flags: the values can be combined, for example Monitoring | Review = 9.
	/// </summary>
	[Flags]
    public enum TraceFunctionType
    {
        Monitoring = 1,
        FFT = 2,
        DataTrace = 4,
        Review = 8,
        RealTime = 16,
        RT = RealTime,
        // Other parts' names for a data trace (the G5's advanced one) and an FFT: the review files
        // are read by these names.
        Trace = DataTrace,
        Vector = FFT,
        ADVANCED = DataTrace,
        // The trigger grid's names: the data trace's triggers and the real-time trace's.
        LogicAnalyzer = DataTrace,
        TraceData = RealTime,
        AllowStopTrace = 256,
        Bode = 512,
        FireAndForget = 1024,
        FreqData = 2048,
        HighSpeedTracing = 4096,
        VelocityTorque = 32768,
        Waveform = 65536,
        NotDefined = 0
    }
}
