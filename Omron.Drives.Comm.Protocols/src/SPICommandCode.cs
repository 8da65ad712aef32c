/*
 * Numbers SPI commands and operations. Each SPIOperation value holds a command group from
 * SPICommandCode in its low byte and a selector in its high byte, so masking with 0xFF recovers
 * the group. Size gives a data width, with alias names.
 */
namespace Omron.Drives.Comm.Protocols
{
    #region Enumerations

    public enum SPICommandCode 
    { 
        Basic = 0x00, // Commands that don't require special handling.
        SystemID = 0x02, 
        Homing = 0x04, 
        Alarm = 0x05, 
        Parameter = 0x06, 
        Monitor = 0x0a, 
        /// <summary>
        /// NOP shares 0x00 with Basic, so the two names cannot be told apart once converted.
        /// </summary>
        NOP = 0x00, 
        /// <summary>
        /// No SPIOperation value uses Position, Velocity or Torque as its group byte.
        /// </summary>
        Position = 0x20, 
        Velocity = 0x30, 
        Torque = 0x40,
        // Names the providers use: object (parameter) access and the alarm area.
        SPI = Parameter,
        DPRAM = Alarm
    }

    /// <summary>
    /// Example: WriteParameter 0x1006 has group 0x06 (Parameter) and selector 0x10, and
    /// ReadAlarmInfo 0x8005 has group 0x05 (Alarm) and selector 0x80. Monitor operations use group
    /// 0x0a, system-id ones 0x02 and homing ones 0x04.
    /// </summary>
    public enum SPIOperation
    {
        // Basic Homging
        BasicHoming               = 0x0104,
        // Coordinate System Setup
        CoordinateSystemSetup     = 0x1104,
        // ABS Multiturn Clear
        ABSMultiTurnClear         = 0x2104,
        // Get Latch Position 
        GetLatchPosition          = 0x3104,
        // System ID
        ServoDriveModel           = 0x1002,
        ServoDriveModel2          = 0x1102,
        ServoDriveModel3          = 0x1202,
        ServoDriveSerial          = 0x2002,
        ServoDriveSerial2         = 0x2102,
        ServoDriveSerial3         = 0x2202,
        ServoDriveFwVersion       = 0x3002,
        ServoDriveFwVersion2      = 0x3102,

        ServoMotorModel           = 0x4002,
        ServoMotorModel2          = 0x4102,
        ServoMotorModel3          = 0x4202,
        ServoMotorSerial          = 0x5002,
        ServoMotorSerial2         = 0x5102,
        ServoMotorSerial3         = 0x5202,
        // Alarms
        ReadAlarm                 = 0x0005,
        ClearAlarm                = 0x1005,
        ClearAllAlarmHistory      = 0x2005,
        ReadAlarmHistory          = 0x3005,
        ReadAlarmHistoryOccurrence = 0x4005,
        ReadAlarmInfo             = 0x8005,
        // Parameters
        ReadParameter             = 0x0006, 
        ReadParameterAttribute    = 0x0106,
        WriteParameter            = 0x1006,
        WriteSingleParameterToEEPROM    = 0x1106,
        WriteAllParameterToEEPROM    = 0x2106,
        // Monitor
        MPOS                      = 0x000a, 
        APOS                      = 0x010a,
        LPOS1                     = 0x020a,
        LPOS2                     = 0x030a,
        PERR                      = 0x040a,
        CSPD                      = 0x100a,
        FSPD                      = 0x110a,
        TRQ                       = 0x200a,
        PLS_CNT                   = 0x300a,
        AD1                       = 0x310a,
        AD2                       = 0x320a,
        AD3                       = 0x330a,
        // Names the providers use for the operations above.
        ReadObject                = ReadParameter,
        WriteObject               = WriteParameter,
        Commit                    = WriteAllParameterToEEPROM,
        ClearAlarmHistory         = ClearAllAlarmHistory
    }

    /// <summary>
    /// Width flag: 0 for a word, 1 for a double word. The extra names reuse those two values.
    /// </summary>
    public enum Size
    {
        Word = 0x0,
        DoubleWord = 0x1,
        Zero = Word,
        QuantitySingleByte = Word,
        FirstParam = DoubleWord
    }

    #endregion

}
