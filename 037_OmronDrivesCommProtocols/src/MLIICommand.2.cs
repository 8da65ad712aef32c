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
        NoOperationCommand = 0x99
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
