using System;
 using Omron.Drives.Comm.Protocols;
 using Omron.Common.DataModel;
 
 
 namespace Omron.Drives.Comm.Protocols
 {
     #region Enums
     #region EtcStatusCode Enum

    /// <summary>
    /// Enumeration that specifies the EtherCAT (EtC) and Ethernet status codes.
    /// </summary>
    public enum EtcStatusCode
    {
        NoError = 0x00,
        RequestFailure = 0x01,
        IllegalState = 0x02,
        IllegalResponse = 0x03
    }

    #endregion

    #region EtcErrorCode Enum

    /// <summary>
    /// Lists the different EtherCAT error codes.
    /// </summary>
    public enum EtcErrorCode
    {
        /// <summary>
        /// The high byte groups the code and the low byte gives the detail, in the same way as
        /// FinsErrorCode.
        /// </summary>
        NoError = 0x0000,
        NodeNoNetwork = 0x0101,
        ResponseTimeout = 0x0205,
        FailToExecute = 0x0301,
        ShortCommandLength = 0x1002,
        ElementMismatched = 0x1003,
        ReplyMaximumLengthExceeded = 0x110B,
        InvalidResponse = 0x110C,
        CannotExecute = 0x2211,
        UnitNoExists = 0x2304
    }

    #endregion
    #endregion
}
