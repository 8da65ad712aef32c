/*
 * Reads the FINS error code for raw FINS replies from the message data.
 */
using Omron.Common.DataModel;

namespace Omron.Drives.Comm.ErrorManaging
{
    public class RawFinsCXServerErrorManager : FinsCXServerErrorManager
    {
        private const int CXServerRawFinsErrorCodeIndex = 15;

        /// <summary>
        /// Byte 11 is the high byte and byte 10 the low byte, so 0x01 at 10 and 0x02 at 11 give
        /// 0x0201.
        /// </summary>
        protected override int GetFinsErrorCode(CXServerResponse cxserverResponse)
        {
            return (cxserverResponse.DataReceivedFromMessage[11] << 8) | cxserverResponse.DataReceivedFromMessage[10];
        }
    }
}
