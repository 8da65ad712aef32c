/*
 * Defines the numbers used to frame and decode Modbus exchanges: standard function codes,
 * exception codes, the error function codes a device returns in place of a failed function,
 * device-identification object ids, and a separate numbering of drive operations. The byte-backed
 * enums hold wire values. ModbusCommandCode is an int enum of operation numbers, not function
 * codes.
 */
using System;
using Omron.Drives.Comm.Protocols;
using Omron.Common.DataModel;

namespace Omron.Drives.Comm.Protocols
{
    #region Enumeration

    /// <summary>
    /// Exception code that follows an error function code. Casting a received byte to this type
    /// succeeds even for values that are not listed.
    /// </summary>
    public enum ModbusExceptionCode : byte
    {
        None = 0x00,
        IllegalFunction = 0x01,
        IllegalDataAddress = 0x02,
        IllegalDataValue = 0x03,
        SlaveDeviceFailure = 0x04,
        Acknowledge = 0x05,
        SlaveDeviceBusy = 0x06,       
        MemoryParityError = 0x08,
        GatewayPathUnavailable = 0x0a,
        GatewayResponseFailed = 0x0b,
        DataOutsideRange = 0x21,
        FunctionNotAvailable = 0x22,
        RegisterReadOnly = 0x23,
    }

    
    /// <summary>
    /// Each value is a function code with its top bit set, the form a device returns when a request
    /// fails. For example, ReadHoldingRegisters 0x03 becomes 0x03 | 0x80 = 0x83.
    /// </summary>
    public enum ModbusErrorCode : byte    
    {
        None = 0x00, 
        ReadDiscreteInputs = 0x82,
        ReadHoldingRegisters = 0x83,
        ReadInputsRegisters = 0x84,
        WriteSingleCoil = 0x85,
        WriteSingleRegister = 0x86,
        ReadExceptionStatus = 0x87,
        Diagnostics = 0x88,
        GetCommEvntCounter = 0x8b,
        GetCommEventLog = 0x8c,
        WriteMultipleCoils = 0x8f,
        WriteMultipleRegisters = 0x90,
        ReportSlaveID = 0x91,
        ReadFileRecord = 0x94,
        WriteFileRecord = 0x95,
        MaskWriteRegister = 0x96,
        ReadWriteMultipleRegisters = 0x97,
        ReadFIFOQueue = 0x98
    }
    
    /// <summary>
    /// All function code defintions for Modbus over Serial and Modbus TCP/IP.
    /// </summary>
    public enum ModbusFunctionCode : byte
    {
        /// <summary>
        /// ReadCoils uses the standard 0x01.
        /// </summary>
        ReadCoils                          = 0x01,
        ReadDiscreteInput                  = 0x02,
        ReadHoldingRegisters               = 0x03,
        ReadInputRegisters                 = 0x04,
        WriteSingleCoil                    = 0x05,
        WriteSingleRegister                = 0x06,
        ReadExceptionStatus                = 0x07,
        Diagnostics                        = 0x08,
        ReadEventCounter                   = 0x0B,
        ReadEventLog                       = 0x0C,
        WriteMultipleCoils                 = 0x0F,
        WriteMultipleRegisters             = 0x10,
        ReadFileRecord                     = 0x14,
        WriteFileRecord                    = 0x15,
        MaskWriteRegister                  = 0x16,
        ReadWriteMultipleRegisters         = 0x17,
        ReadFIFOQueue                      = 0x18,
        ReadDeviceId                       = 0x2b
    }

    /// <summary>
    /// Object ids of the Modbus device identification.
    /// </summary>
    public enum DeviceIdObject : byte
    {
        /// <summary>
        /// Object ids asked for through the device-identification function (ReadDeviceId, 0x2B).
        /// </summary>
        VendorName = 0x00,
        ProductCode = 0x01,
        MajorMinorVersion = 0x02,
        VendorUrl = 0x03,
        ProductName = 0x04,
        ModelName = 0x05,
        UserApplicationName = 0x06
    }

    /// <summary>
    /// Operation numbers 0x00 to 0x0F, distinct from ModbusFunctionCode: ReadParameter is 1 here,
    /// while reading holding registers is function 0x03. The trailing names alias the first three,
    /// so ReadMultipleHoldingRegisters has the same value as ReadParameter.
    /// </summary>
    public enum ModbusCommandCode
    {
        Loopback = 0x00,
        ReadParameter = 0x01,
        WriteParameter = 0x02,
        DeviceModel = 0x03,
        ReadAlarm = 0x04,
        ClearAlarm = 0x05,
        MonitorParameter = 0x06,
        FirmwareVersion = 0x07, //Read_FW_ver
        MotorName = 0x08, //Read_Motor
        MotorNumber = 0x09, // Read_MotorNum
        WriteParameterEeprom = 0x0A, //Write_Param_Eeprom
        ReadAlarmHistory = 0x0B, //ReadAlarmHistory
        ClearAlarmHistory = 0x0C, //Clear_Alarm_Hist
        ReadAlarmInformation = 0x0D, //Read_Alm_Info
        ReadAlarmIncidentalInfo = 0x0E,//Read_Alm_Incidental_Info
        ReadAlarmIncidentalLon = 0x0F,//Read_Alm_Incidental_Long
        // Names the providers use for the operations above.
        ReadRegisterHoldingRegister = Loopback,
        ReadMultipleHoldingRegisters = ReadParameter,
        WriteMultipleHoldingRegisters = WriteParameter,
    }

    #endregion
}
