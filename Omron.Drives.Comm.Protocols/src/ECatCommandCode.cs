 using Omron.Drives.Comm.Protocols;
 
 using Omron.Common.DataModel;
 
 namespace Omron.Drives.Comm.Protocols
 {
     #region Eenums
    /// <summary>
    /// This command is used for FINS over Ethercat.
    /// </summary>
    public enum ECatCommandCode
    {
        /// <summary>
        /// The SDO direction; NEXCommand reads this value to choose between a read and a write.
        /// </summary>
        None = 0x00,
        SDOUpload = 0x01,
        SDODownload = 0x02,
        READ = SDOUpload,
        ReadData = SDOUpload,
        ReadOrder = SDOUpload,
        WRITE = SDODownload,
        WriteData = SDODownload,
        WriteOrder = SDODownload
    }

    /// <summary>
    /// This enum contains the operations that are defined as constants in Ethercat.
    /// The opertions translate into SDO index and subindex. 
    /// </summary>
    public enum EcatOperation
    {
        /// <summary>
        /// Non-zero values pack the index into the top 16 bits, the subindex into the next 8, and
        /// the complete-access flag into bit 0; for example 0x10100100 gives index 0x1010 and
        /// subindex 0x01.
        /// </summary>
        ReadParameter = 0x0,
        WriteParameter = 0x1,
        SaveToEprom = 0x10100100,
        GetDeviceName = 0x10080000,
        GetFirmwareNumber = 0x100a0000,
        ClearAlarm = 0x60400000,
        ClearAlarmHistory = 0x21000000,
        ReadAlarm = 0x40010000,
        ReadAlarmHistory = 0x10f30000,
        GetMotorModel = 0x40020000,
        GetMotorSerial = 0x40030000,
        SetDeviceStateParameter = 0x43000100,
        GetDeviceStateParameter = 0x60410000,
        Loopback = 0x00000000,
        // Names the providers use for the operations above. A write of no data is only framed
        // for index 0x4300 subindex 0 (EthercatCommand), so the data-less writes go there.
        Null = 0x43000000,
        ResetC = Null,
        TOGGLE = Null,
        ObjectParam = ReadParameter,
        Clear = ReadParameter,
        READ_EXPEDITED = ReadParameter,
        OperationAuto = WriteParameter,
        Set = WriteParameter,
        WRITE_EXPEDITED = WriteParameter,
        SaveToROM = SaveToEprom,
        COMMIT = SaveToEprom,
        AccessFree = SaveToEprom,
        ObjectType = GetDeviceName,
        AccessModelInfo = GetDeviceName,
        ObjectVer = GetFirmwareNumber,
        AccessFwVersion = GetFirmwareNumber,
        MonitorObjType = GetMotorModel,
        AccessMotorParam = GetMotorModel,
        AccessMotorCurrentPara = GetMotorSerial,
        AlarmStatus = ReadAlarm,
        AccessFreeRun = ReadAlarm,
        READ_MEMORY = ReadAlarm,
        AlarmHistoryNrGroups = ReadAlarmHistory,
        LOOPBACK = Loopback
    }
    #endregion

}
