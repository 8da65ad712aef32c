using Omron.Common.DataModel;

namespace Omron.Drives.Comm.Protocols
{
    #region Enumerations
    /// <summary>
    /// The values are not sequential; the X and EEPROM variants sit at 0x1c to 0x1e.
    /// </summary>
    public enum MLIICommandCode
    {
        Loopback = 0x00,
        ReadParameter = 0x01,
        ReadParameterX = 0x1d,
        WriteParameterOnEprom = 0x1c,
        WriteParameter = 0x02,
        WriteParameterX = 0x1e,
        ReadId = 0x03,
        Configure = 0x04,
        ReadAlarms = 0x05,
        ClearAlarms = 0x06,
        MonitorParameter = 0x30,
        NoOperationCommand = 0x99,
        // Names the providers use for the codes above.
        Nop = Loopback,
        NOp = Loopback,
        Read = ReadParameter,
        Write = WriteParameter,
        WriteParameters = WriteParameter,
        PersistentWriteParameter = WriteParameterOnEprom,
        TJ1ReadX2 = ReadParameterX,
        TJ1WriteParameter = WriteParameterX,
        Commit = Configure,
        AlarmDataAndHistory = ReadAlarms,
        AlarmClear = ClearAlarms,
        ClearAlarm = ClearAlarms,
        Monitor = MonitorParameter,
        // Codes of the controller's MLII tunnel and of the CX-Server MLII operations; no
        // values are given for them, these are chosen outside the MLII command range.
        SetMlii = 0x80,
        MLIITunnellingIn = 0x81,
        VariableReadRequest = 0x82,
        VariableReadResponse = 0x83,
        VariableWriteRequest = 0x84,
        AxisSelect = 0x85
    }

    public enum MLIIAlarmMode
    {
        StandardAlarm = 0x00,
        StandardHistory = 0x01,
        ComplexAlarm = 0x02,
        ComplexHistory = 0x03
    }

    public enum MLIIState
    {
        None = 0x00,
        Alarm = 0x01,
        Warning = 0x02
    }
    #endregion
}
