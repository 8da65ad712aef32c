/*
 * Lists FINS command codes and FINS error codes as plain integers. Each command code fits in 16
 * bits, for example Loopback is 0x0801. The second block of names are aliases that reuse an
 * earlier member's value rather than adding new codes.
 */
namespace Omron.Drives.Comm.Protocols
{
    #region Enumerations

    /// <summary>
    /// Specifies the FINS command codes currently supported by the 
    /// Fins protocol framework.
    /// </summary>
    public enum FinsCommandCode
    {
        None = 0,
        Loopback = 0x0801,
        ExecuteMLII = 0x2807,
        ExecuteEthercat2830 = 0x2830,
        ExecuteEthercat2833 = 0x2833,
        ExecuteSPI = 0x280a,
        ExecuteTelnetCommand = 0x0401,
        ReadDriveModel = 0x3405,
        ReadEtcStatus = 0x3430,
        ReadDriveStatus = 0x0601,
        ReadControllerModel = 0x0501,
        GetAccessRight = 0x0c01,
        GetAccessRightForced = 0x0c02,
        ReleaseAccessRight = 0x0c03,
        EthercatClearAlarm = 0x2110,
        // Names the providers use for the codes above.
        NOp = Loopback,
        CTRL = Loopback,
        /// <summary>
        /// Read has its own value. ChangePLCMode equals ExecuteTelnetCommand (0x0401), so the two
        /// names are interchangeable and ToString may return either.
        /// </summary>
        Read = 0x0101,
        ChangePLCMode = 0x0401,
        ExecMLIIWithResponse = ExecuteMLII,
        GeneralRead = ExecuteMLII,
        MELSEC = ExecuteMLII,
        ETN = ExecuteEthercat2830,
        ETHER_CATMessage = ExecuteEthercat2830,
        DRIVERPARAMETERWRITEPROTECTED = ExecuteEthercat2830,
        DRIVERPARAMETERWRITE = ExecuteEthercat2833,
        MRSR = ExecuteSPI,
        DEVICEMODELREAD = ReadDriveModel,
        CODE_READ = ReadDriveModel,
        MRWR = ReadDriveModel,
        DeviceState = ReadDriveStatus,
        DeviceStateRead = ReadDriveStatus,
        DeviceStatus = ReadDriveStatus,
        CONTROLLER_STATUS_READ = ReadDriveStatus,
        ReadControllerType = ReadControllerModel,
        ControllerDataRead = ReadControllerModel,
        GetVendorModelAndFirmware = ReadControllerModel,
        RelaseAccessRight = ReleaseAccessRight,
        ClearError = EthercatClearAlarm,
        CLEAR_ERROR = EthercatClearAlarm
    }

    /// <summary>
    /// Error codes for FINS exchanges. NotExecutable (0x0401) has the same number as
    /// ExecuteTelnetCommand, but the two enums are separate types, so the values never mix.
    /// </summary>
    public enum FinsErrorCode
    {
        NoError = 0,
        ServiceInterrupted = 0x1,
        DestinationNodeError1 = 0x201,
        DestinationNodeError2 = 0x202,
        DestinationNodeError3 = 0x203,
        DestinationNodeError4 = 0x204,
        GatewayTimeout = 0x205,
        WrongModeError = 0x2201,
        DriveBusyError = 0x2202,
        NotExecutable = 0x0401
    }
    #endregion
}
