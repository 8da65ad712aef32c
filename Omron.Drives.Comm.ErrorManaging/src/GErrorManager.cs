using System;
using System.Collections.Generic;
using Omron.Common.DataModel;

namespace Omron.Drives.Comm.ErrorManaging
{
   /// <summary>
   /// Direct error manager
   /// </summary>
   public class GErrorManager : BaseErrorManager
   {
      /// <summary>
      /// Checks the error.
      /// </summary>
      /// <param name="response">The response.</param>
      /// <exception cref="System.InvalidOperationException">DirectErrorManager receives response different fom byte array type</exception>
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
      /// <exception cref="System.InvalidOperationException">DirectErrorManager receives response different fom byte array type.</exception>
      public override void CheckError(object response, bool ignoreAlarms, bool ignoreOptionBoardErrors)
      {
         // The two ignore flags play no part in this check; only the status byte is examined.
         if (response != null && response is byte[])
         {
            byte errorCode = GetResponseError(response);

            // Bit 7 marks the reply as an error. Within it, bit 6 (data error) wins over bit 5
            // (command error): 0xC0 and 0xE0 both give a data error, 0xA0 a command error, and
            // 0x80 alone throws nothing.
            if ((errorCode & 0x80) >> 7 == 1)
            {
               if ((errorCode & 0x40) >> 6 == 1)
               {
                  throw new DirectException("Data error in Direct Command");
               }
               else if ((errorCode & 0x20) >> 5 == 1)
               {
                  throw new DirectException("Command error in Direct Command");
               }
            }
         }
         else
         {
            throw new System.InvalidOperationException("DirectErrorManager receives response different fom byte array type.");
         }
      }

      /// <summary>
      /// Gets the response error.
      /// </summary>
      /// <param name="response">The response.</param>
      /// <returns>
      /// Response error
      /// </returns>
      protected static byte GetResponseError(object response)
      {
         // The status is the last byte of the reply. An empty array makes the index -1, and the
         // list indexer throws ArgumentOutOfRangeException.
         List<byte> reply = new List<byte>(response as byte[]);
         return reply[reply.Count - 1];
      }
   }
}
