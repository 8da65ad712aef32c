using System;
using System.Globalization;
using System.Linq;
using Omron.Common.DataModel;
using Omron.Drives.Comm.Protocols;

namespace Omron.Drives.Comm.ErrorManaging
{
    /// <summary>
    /// Error manager for CXServer
    /// </summary>
    public sealed class EthercatCXServerErrorManager : FinsCXServerErrorManager
    {
        #region Fields

        /// <summary>
        /// ECAT command low error range
        /// </summary>
        private const uint EcatErrorRangeLow = 2686464768;
           
        /// <summary>
        /// ECAT command high error range
        /// </summary>
        private const uint EcatErrorRangeHigh = 2686465279;
        #endregion Fields

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="EthercatCXServerErrorManager"/> class.
        /// </summary>
        public EthercatCXServerErrorManager()
        {
        }
        #endregion Constructors


        /// <summary>
        /// Checks for an error in the response.
        /// </summary>
        /// <param name="response">The response to check.</param>
        public override void CheckError(object response)
        {
            // Neither alarms nor option board errors are ignored by default.
            this.CheckError(response, false, false);
        }

        /// <summary>
        /// Checks the error.
        /// </summary>
        /// <param name="response">The response.</param>
        /// <param name="ignoreAlarms">if set to <c>true</c> [ignore alarms].</param>
        /// <param name="ignoreOptionBoardErrors">if set to <c>true</c> [ignore option board errors].</param>
        /// <exception cref="Omron.Common.DataModel.ConnectionErrorException"></exception>
        /// <exception cref="Omron.Common.DataModel.CXServerException"></exception>
        public override void CheckError(object response, bool ignoreAlarms, bool ignoreOptionBoardErrors)
        {
            // The cast throws InvalidCastException for any response that is not a
            // CXServerResponse, and a null response fails on the next line.
            var cxResponses = (CXServerResponse)response;

            if (cxResponses.DataReceivedFromMessage == null)
            {
                     // A missing reply is treated as a lost link, not as a server fault, so it is
                     // reported with the device details.
                     throw new ConnectionErrorException(string.Format(CultureInfo.CurrentCulture, "Connection error detected. Device details: {0}", this.DeviceDetails));
            }

            byte[] tempArr = cxResponses.DataReceivedFromMessage.ToArray();

            // check if it is a CX-Server error
            if (cxResponses.ErrorCode == (uint)0x20000000)
            {
                return;
            }

            // Bytes 10 and 11 of the reply hold the fieldbus status code, low byte first; for
            // example 0x01 at index 11 and 0x02 at index 10 give 0x0102. A reply shorter than 12
            // bytes throws IndexOutOfRangeException.
            int responseCX = Convert.ToInt32(tempArr[11] << 8 | tempArr[10]);
            string errorType = string.Empty;
          
            if (Enum.IsDefined(typeof(EtcErrorCode), responseCX))
            {
                if (responseCX == 0)
                {
                    return;
                }
                
                // Only codes defined in EtcErrorCode are looked up for a description; zero is a
                // defined code meaning success, so it returns before any lookup.
                errorType = EthercatCommand.GetEtcError(responseCX, this.DeviceDetails);
            }
            else
            {
                errorType = "Unknow FINS error code " + Convert.ToInt32(responseCX).ToString("X4", CultureInfo.InvariantCulture);
            }

            if (!string.IsNullOrEmpty(errorType))
            {
                 throw new ConnectionErrorException(string.Format(CultureInfo.CurrentCulture, "Unknow FINS Error detected: {0}.\nFINS code: {1}.\nDevice details: {2}", errorType, Convert.ToInt32(responseCX).ToString("X4", CultureInfo.InvariantCulture), this.DeviceDetails));
            }
            else
            {
                // The raw reply bytes travel with the exception so callers can inspect the full
                // server response.
                byte[] errorCode = cxResponses.DataReceivedFromMessage == null ? null : cxResponses.DataReceivedFromMessage.ToArray();

                    throw new CXServerException(string.Format(CultureInfo.CurrentCulture, "CXServer error detected.\\nCX-Server error code: {0}.\\nDevice details:\\n{1}", ((uint)cxResponses.ErrorCode).ToString("X8", CultureInfo.InvariantCulture), this.DeviceDetails), cxResponses.ErrorCode, errorCode);
            }
        }
    }
}
