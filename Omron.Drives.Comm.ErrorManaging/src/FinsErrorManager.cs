using System;
using System.Globalization;

namespace Omron.Drives.Comm.ErrorManaging
{
   /// <summary>
   /// Error manager for FINS manager
   /// </summary>
   public class FinsErrorManager : BaseErrorManager
   {
      /// <summary>
      /// Initializes a new instance of the <see cref="FinsErrorManager"/> class.
      /// </summary>
      public FinsErrorManager()
      {
      }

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
         byte[] fins = response as byte[];

         // Bytes 12 and 13 hold the end code, so fewer than 14 bytes cannot be decoded.
         if (fins.Length < 14)
         {
            throw new Common.DataModel.InvalidReplyLengthException(
                string.Format(
                    CultureInfo.CurrentCulture,
                    "Unexpected FINS response. FINS response must contain at least {0} bytes",
                    14),
                fins);
         }

         // The end code is read big-endian: fins[12] = 0x01 and fins[13] = 0x04 give 0x0104.
         var jointErrorCode = Convert.ToInt32(fins[12] << 8 | fins[13]);
         string FinsErrMessage = string.Empty;

         if (Enum.IsDefined(typeof(Protocols.FinsErrorCode), jointErrorCode))
         {
            FinsErrMessage = Protocols.FinsCommand.GetFinsError(jointErrorCode, DeviceDetails);
         }
         else
         {
            // An undefined code still gets a non-empty message, so it always throws below. Only a
            // defined code whose message from GetFinsError is empty lets the call return.
            FinsErrMessage = "Unknow FINS error code " + jointErrorCode.ToString("X4", CultureInfo.InvariantCulture);
         }

         if (!string.IsNullOrEmpty(FinsErrMessage))
         {
            throw new Common.DataModel.ConnectionErrorException(
                string.Format(
                    CultureInfo.CurrentCulture,
                    "Unknow FINS Error detected: {0}.\nFINS code: {1}.\nDevice details: {2}",
                    FinsErrMessage,
                    jointErrorCode.ToString("X4", CultureInfo.InvariantCulture),
                    DeviceDetails));
         }
      }
   }
}
