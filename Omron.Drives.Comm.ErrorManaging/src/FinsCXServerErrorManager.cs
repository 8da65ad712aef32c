using System;
using System.Globalization;
using Omron.Common.DataModel;
using Omron.Drives.Comm.Protocols;

namespace Omron.Drives.Comm.ErrorManaging
{
   /// <summary>
   /// Error manager class for FINS messages routed through the CX-Server communication channels
   /// </summary>
   public class FinsCXServerErrorManager : BaseErrorManager
   {
      /// <summary>
      /// The error code no error
      /// </summary>
      protected const int ErrorCodeNoError = 0x20000000;

      /// <summary>
      /// The error code undefined
      /// </summary>
      protected const int ErrorCodeUndefined = 0;

      /// <summary>
      /// Checked first and thrown as a CXServerException, so a communication failure is never read
      /// as a FINS end code.
      /// </summary>
      const uint CommunicationError = 0xA0200002;
      /// <summary>
      /// Codes 0xA0201400 to 0xA02014FF, both ends included, plus ErrorCodeUndefined, carry a FINS
      /// end code in the message data. Any other code, including ErrorCodeNoError, returns from
      /// this class without throwing and is left to subclasses.
      /// </summary>
      const uint FinsErrorRangeLow = 0xA0201400;
      const uint FinsErrorRangeHigh = 0xA02014FF;

      /// <summary>
      /// Checks the error.
      /// </summary>
      /// <param name="response">The response.</param>
      public override void CheckError(object response)
      {
         CheckError(response, false, false);
      }

      /// <summary>
      /// Checks the error.
      /// </summary>
      /// <param name="response">The response.</param>
      /// <param name="ignoreAlarms">if set to <c>true</c> ignore alarms.</param>
      /// <param name="ignoreOptionBoardErrors">If set to <c>true</c> ignore option board errors.</param>
      public override void CheckError(object response, bool ignoreAlarms, bool ignoreOptionBoardErrors)
      {
         CXServerResponse serverResponseCxServer;
         try
         {
            // A response of another type fails the cast and is rethrown as ArgumentException with
            // the cast error kept as inner exception.
            serverResponseCxServer = (CXServerResponse)response;
         }
         catch (Exception ex)
         {
            throw new ArgumentException("Response parameter for CXServer Error Manager classes must be of type 'CXServerResponse'", "response", ex);
         }

         // Check if communication error
         if (serverResponseCxServer.ErrorCode == CommunicationError)
         {
            throw new CXServerException("Communication error detected", serverResponseCxServer.ErrorCode);
         }
         // Get the CX-Server response code
         else if ((serverResponseCxServer.ErrorCode >= FinsErrorRangeLow && serverResponseCxServer.ErrorCode <= FinsErrorRangeHigh) || serverResponseCxServer.ErrorCode == ErrorCodeUndefined)
         {
            // GetFinsErrorCode reads indexes 2 and 3, so at least four data bytes are required.
            if (serverResponseCxServer.DataReceivedFromMessage == null || serverResponseCxServer.DataReceivedFromMessage.Count < 4)
            {
               throw new ArgumentException("CXServerResponse.DataReceivedFromMessage parameter for CXServer Error Manager classes must be not null and must contains at least 2 bytes if the ErrorCode is not 'NoError'", "response");
            }

            // FINS Protocol error handling
            var finsErrorCode = serverResponseCxServer.DataReceivedFromMessage == null
                                        ? -1
                                        : this.GetFinsErrorCode(serverResponseCxServer);

            string finsErrMessage = string.Empty;

            if (Enum.IsDefined(typeof(Protocols.FinsErrorCode), finsErrorCode))
            {
               finsErrMessage = Protocols.FinsCommand.GetFinsError(finsErrorCode, DeviceDetails);
            }
            else
            {
               // Undefined codes get a non-empty message and therefore always throw. A defined
               // code whose GetFinsError message is empty lets the call return.
               finsErrMessage = "Unknow FINS error";
            }

            if (!string.IsNullOrEmpty(finsErrMessage))
            {
               throw new Common.DataModel.ConnectionErrorException(
                           string.Format(
                               CultureInfo.CurrentCulture,
                               "FINS Error detected: {0}.\nFINS code: {1}.\nDevice details: {2}",
                               finsErrMessage,
                               Convert.ToInt32(finsErrorCode).ToString("X4", CultureInfo.InvariantCulture),
                               DeviceDetails));
            }
         }
      }

      /// <summary>
      /// M3 Fins error is sent inside CXServer response data
      /// </summary>
      /// <param name="serverResponseCxServer">Response message from cxserver</param>
      /// <returns>Return Fins error code from m3 message</returns>
      protected virtual int GetFinsErrorCode(CXServerResponse serverResponseCxServer)
      {
         // Data bytes 2 and 3 form the code big-endian: [.., .., 0x11, 0x01] gives 0x1101.
         // Subclasses may read it from elsewhere.
         return serverResponseCxServer.DataReceivedFromMessage[2] << 8 | serverResponseCxServer.DataReceivedFromMessage[3];
      }
   }
}
