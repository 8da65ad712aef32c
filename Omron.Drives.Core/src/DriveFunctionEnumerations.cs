namespace Omron.Drives.Core
{
    /// <summary>
    /// Functions a drive may offer; the values are the FuncID column of the catalog's DeviceFunctions.
    /// </summary>
    public enum DriveFunction
    {
        Parameters = Functions.ParameterManager,
        Status = Functions.StatusOperation,
        Alarm = Functions.AlarmManager,
        RealTimeTrace = Functions.MonitoringOperation,
        Trace = Functions.DatatraceManager,
        Motor = Functions.TestRun,
        AutoTune = Functions.AutoTuneManager,
        Encoder = Functions.EncoderOperation,
        FFT = Functions.FFTManager,
        MotorSetup = Functions.MotorSetup
    }

    /// <summary>
    /// A function id whose state is asked of <see cref="Functions"/>.
    /// </summary>
    public enum FunctionState
    {
    }

    /// <summary>
    /// Functions of the I/O devices; the values are catalog FuncIDs.
    /// </summary>
    public enum FunctionType
    {
        Parameters = Functions.ParameterManager
    }

    /// <summary>
    /// Operation modes of a drive; the values are the Mode column of the catalog's DeviceFunctions.
    /// </summary>
    public enum OperationMode
    {
        Parameter = 0
    }
}
