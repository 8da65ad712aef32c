/*
 * Dispatches G-command replies on the command code in byte 2. Replies to the online tuning,
 * frequency measurement and resonance result commands have their last byte passed to
 * OnlineMotorSetupErrorHelper. Every other command falls back to the bit checks in GErrorManager.
 */
using System;
using System.Collections.Generic;
using static Omron.Drives.Comm.Protocols.GCommand;
using Omron.Common.DataModel;

namespace Omron.Drives.Comm.ErrorManaging
{
   /// <summary>
   /// Direct error manager
   /// </summary>
   public class GCommandG5LErrorManager : GErrorManager
   {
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
      /// <exception cref="System.InvalidOperationException">DirectErrorManager receives response different fom byte array type</exception>
      public override void CheckError(object response, bool ignoreAlarms, bool ignoreOptionBoardErrors)
      {
         byte responseError;
         // The code comes from index 2 of the reply, so the reply must be a byte array of at least
         // three bytes here.
         byte commandCode = GetCommandCode(response);

         switch ((GCommandCode)commandCode)
         {
            // Example: a DoOnlineTune reply ending in 0xA0 has bits 7 and 5 set, so the helper
            // throws its command error.
            case GCommandCode.DoOnlineTune:
               responseError = Validate(response);
               OnlineMotorSetupErrorHelper.CheckGainOperationError(responseError);
               return;
            case GCommandCode.StartFrequencyMeasurement:
               responseError = Validate(response);
               OnlineMotorSetupErrorHelper.CheckExecuteFFTError(responseError);
               return;
            // On a busy status the helper waits and returns instead of throwing, so this check
            // then returns normally.
            case GCommandCode.ReadResonanceAnalyzeResult:
               responseError = Validate(response);
               OnlineMotorSetupErrorHelper.CheckFFTTransferError(responseError);
               return;
            // Unlisted codes get GErrorManager's check, which throws only when bit 7 and either
            // bit 6 or bit 5 of the last byte are set.
            default:
               base.CheckError(response, ignoreAlarms, ignoreOptionBoardErrors);
               return;
         }
      }

      /// <summary>
      /// Rejects anything that is not a non-null byte array, then returns the reply's last byte as
      /// the status.
      /// </summary>
      private static byte Validate(object response)
      {
         byte responseError;
         if (response != null && response is byte[])
         {
            responseError = GetResponseError(response);
         }
         else
         {
            throw new System.InvalidOperationException("DirectErrorManager receives response different fom byte array type.");
         }
         return responseError;
      }

      /// <summary>
      /// Copies the reply into a list only to read index 2.
      /// </summary>
      private static byte GetCommandCode(object response)
      {
         List<byte> reply = new List<byte>(response as byte[]);
         return reply[2];
      }
   }
}
