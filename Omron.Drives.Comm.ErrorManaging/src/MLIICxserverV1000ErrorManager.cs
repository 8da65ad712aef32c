using System.Globalization;
using Omron.Common.DataModel;

namespace Omron.Drives.Comm.ErrorManaging
{
   /// <summary>
   /// Error manager class for V1000 M3 messages routed through the CX-Server communication channels
   /// </summary>
   public sealed class MLIICxserverV1000ErrorManager : MLIICxserverErrorManager
   {
      private const uint MLIIDataSettingWarning = 0xA020151B;
      /// <summary>
      /// This equals the top of the alarm range in MLIICxserverErrorManager, so it reaches the
      /// catch below as an AlarmDetectedException.
      /// </summary>
      private const uint MLIIDriveAlarmError = 0xA0201550;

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
         try
         {
            // An AlarmDetectedException arrives here only when ignoreAlarms is false. With
            // ignoreAlarms set, alarms are logged in the base and no reclassification happens.
            base.CheckError(response, ignoreAlarms, ignoreOptionBoardErrors);
         }
         catch (AlarmDetectedException)
         {
            CXServerResponse serverResponseCxServer = (CXServerResponse)response;
            string errorMessage = string.Empty;

            // The two codes differ, so at most one message is set.
            if (serverResponseCxServer.ErrorCode == MLIIDataSettingWarning)
            {
               errorMessage = string.Format(
                   CultureInfo.CurrentCulture,
                   "Data setting warning - CX-Server error code: {0} - Device details: {1}",
                   serverResponseCxServer.ErrorCode.ToString("X8", CultureInfo.InvariantCulture),
                   DeviceDetails);
            }

            if (serverResponseCxServer.ErrorCode == MLIIDriveAlarmError)
            {
               errorMessage = string.Format(
                   CultureInfo.CurrentCulture,
                   "Drive alarm error - CX-Server error code: {0} - Device details: {1}",
                   serverResponseCxServer.ErrorCode.ToString("X8", CultureInfo.InvariantCulture),
                   DeviceDetails);
            }

            if (string.IsNullOrEmpty(errorMessage))
            {
               // Other alarm codes are rethrown unchanged, keeping the original stack trace.
               throw;
            }

            byte[] noData = null;
            // The two recognised codes become an option-board error with no data instead of an
            // alarm.
            throw new Common.DataModel.OptionBoardException(errorMessage, serverResponseCxServer.ErrorCode, noData);
         }
      }
   }
}
