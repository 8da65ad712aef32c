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
        ElseBlock = 7 
    };

    public enum LanguageSupported { 
        None = 0, 
        EzSQ = 1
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
        Overdimensioned = 3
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
        ServoOff = 3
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
        MotorManual
    }

    /// <summary>
    /// None means the device has no program password.
    /// </summary>
    public enum PasswordFormat { None, ASCII };

    /// <summary>
    /// A result other than Identical tells whether the code or only the data differs.
    /// </summary>
    public enum ProgramsComparisonResult
    {
        Identical = 0,
        CodeDiffers = 1,
        DataDiffers = 2,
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
		AccessCode = 9
	}

    public enum ScriptType { EasySequence = 0, HighEasySequence = 1 };
    /// <summary>
    /// The gaps of five leave room between levels, and comparisons like &gt;= Warning rely on the
    /// order.
    /// </summary>
    public enum SeverityType { Info = 0, Warning = 5, Error = 10};
    /// <summary>
    /// The states come in wizard order, from Init to FinishedOk.
    /// </summary>
    public enum StateType { Init = 0, SettingUp = 1, Running = 2, CompletedRun = 3, FinishedOk = 4};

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
		TaskHasTrip = 3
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
        Review = 8
    }
}
