/*
 * Codes for MCPLC commands. SendMpe1, SendMpe2, Run and Stop are second names that reuse the
 * values of earlier members.
 */
using Omron.Common.DataModel;

namespace Omron.Drives.Comm.Protocols
{
    #region Enumerations
    public enum MCPLCCommandCode
    {
        GetMessageQueue = 0x00,
        SetStateCommissioning = 0x01,
        SetStateRunning = 0x02,
        SetMpe0 = 0x03,
        SetMpe1 = 0x04,
        SendMpe1 = SetMpe0,
        SendMpe2 = SetMpe1,
        Run = SetStateRunning,
        Stop = SetStateCommissioning,
        SetProgram = 0x05
    }
    #endregion
}
