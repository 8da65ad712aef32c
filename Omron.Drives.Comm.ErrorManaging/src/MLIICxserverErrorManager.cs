/*
 * Extends the CX-Server FINS checks with MECHATROLINK II handling. The FINS base runs first and
 * throws on a wrong response type, a communication error and FINS-range codes. After it returns, a
 * no-error code is checked for a three-byte warning reply, codes in the MLII alarm range become an
 * alarm, and any other code becomes a CXServerException. The two ignore flags turn the warning and
 * the alarm into debug log entries instead of exceptions, when a Logger is set.
 */
using System.Globalization;
using System.Linq;
using Omron.Common.DataModel;

namespace Omron.Drives.Comm.ErrorManaging
{
   /// <summary>
   /// Error manager class for M3 messages routed through the CX-Server communication channels
   /// </summary>
   public class MLIICxserverErrorManager : FinsCXServerErrorManager
   {
      /// <summary>
      /// These are the inclusive bounds of the CX-Server codes treated as drive alarms. The V1000
      /// subclass catches the alarm raised here and picks out two codes in this range.
      /// </summary>
      private const uint MLIIErrorRangeLow = 0xA0201500;
      private const uint MLIIErrorRangeHigh = 0xA0201550;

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
      /// <exception cref="AlarmDetectedException"></exception>
      public override void CheckError(object response, bool ignoreAlarms, bool ignoreOptionBoardErrors)
      {
         // The base checks must come first: the cast below relies on them having rejected any
         // response that is not a CXServerResponse.
         base.CheckError(response, ignoreAlarms, ignoreOptionBoardErrors);
         CXServerResponse serverResponseCxServer = (CXServerResponse)response;

         // Check if communication error
         if (serverResponseCxServer.ErrorCode == ErrorCodeNoError)
         {
            // Only a reply of exactly three bytes is read as a warning; null data or any other
            // length returns without error.
            if (serverResponseCxServer.DataReceivedFromMessage?.Count == 3)
            {
               var mlpErrorCode = serverResponseCxServer.DataReceivedFromMessage[0];

               string mlpErrMessage = string.Empty;

               // Example: data 0x95, x, x yields the command warning. A first byte outside 0x94 to
               // 0x96 leaves the message empty, and nothing is raised.
               if (mlpErrorCode == 0x94)
               {
                  mlpErrMessage = "MECHATROLINK II - Data Setting Warning";
               }
               else if (mlpErrorCode == 0x95)
               {
                  mlpErrMessage = "MECHATROLINK II - Command Warning";
               }
               else if (mlpErrorCode == 0x96)
               {
                  mlpErrMessage = "MECHATROLINK II - Communications warning";
               }

               if (!string.IsNullOrEmpty(mlpErrMessage))
               {
                  if (!ignoreOptionBoardErrors)
                  {
                     throw new Common.DataModel.OptionBoardException(mlpErrMessage, serverResponseCxServer.ErrorCode, serverResponseCxServer.DataReceivedFromMessage.ToList().ToArray());
                  }

                  // This is reached only when option board errors are ignored. The warning is
                  // logged at debug level if a logger is set, and the call returns.
                  if (Logger != null)
                  {
                     Logger.LogDebug("MLIIErrorManager", "OptionBoardException ignored in device " + DeviceDetails);
                  }
               }
            }

            return;
         }

         // Get the CX-Server response code
         byte[] dataReceivedFromMessage = null;

         // The data is copied so the exception below can carry it; null data is passed on as null.
         if (serverResponseCxServer.DataReceivedFromMessage != null)
         {
            dataReceivedFromMessage = serverResponseCxServer.DataReceivedFromMessage.ToArray();
         }

         // Example: 0xA0201520 lies within the range and is an alarm, while 0xA0201551 falls
         // through to the CX-Server exception.
         if (serverResponseCxServer.ErrorCode >= MLIIErrorRangeLow && serverResponseCxServer.ErrorCode <= MLIIErrorRangeHigh)
         {
            if (!ignoreAlarms)
            {
               throw new AlarmDetectedException(string.Format(CultureInfo.CurrentCulture, "MLII alarm detected in device {0}", DeviceDetails));
            }

            if (Logger != null)
            {
               Logger.LogDebug("MLIICxserverErrorManager", "AlarmDetectedException ignored in device " + DeviceDetails);
            }
         }
         else
         {
            // Any code the base let through that is neither no-error nor an alarm ends here,
            // including FINS-range codes for which the base raised nothing.
            throw new CXServerException(
                string.Format(
                    CultureInfo.CurrentCulture,
                    "CXServer error detected - CX-Server error code: {0} - Device details: {1}",
                    serverResponseCxServer.ErrorCode.ToString("X8", CultureInfo.InvariantCulture),
                    DeviceDetails),
                serverResponseCxServer.ErrorCode,
                dataReceivedFromMessage);
         }
      }
   }
}
