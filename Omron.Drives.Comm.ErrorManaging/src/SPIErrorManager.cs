/*
 * Validates SPI replies from the drive made of one or two 16-byte frames. CheckError accepts 16 or
 * 32 bytes and splits a 32-byte reply into two frames checked in turn, so an error in the first
 * frame stops the second from being checked. Each frame must pass an additive checksum. Its first
 * byte, the node state, must then be neither 0xFF nor have bit 7 set. Every failure is raised as
 * an OptionBoardException.
 */
using System;
using System.Globalization;
using System.Linq;
using Omron.Common.DataModel;

namespace Omron.Drives.Comm.ErrorManaging
{
   public sealed class SPIErrorManager : BaseErrorManager
   {
      private const byte CommsError = 0xFF;

      private const byte CommandError = 0x80;

      private const byte CommandCompleted = 0x02;

      private const byte NonCyclicCommand = 0x0F;

      private const byte ParameterCommand = 0x6;

      private const byte ParameterSizeHLbits = 0x30; // Bits [5:4]

      private const byte DoubleWordParameter = 0x30; // Bits [5:4] = 11

      private const byte WriteSingleParameter = 0x10;

      /// <summary>
      /// StartIndexSecondFrame serves both as the offset of the second frame and as the length of
      /// each frame.
      /// </summary>
      private const int StartIndexFirstFrame = 0;
      private const int StartIndexSecondFrame = 16;

      public SPIErrorManager()
      {

      }

      public override void CheckError(object response, bool ignoreAlarms, bool ignoreOptionBoardErrors)
      {
         byte[] response16 = response as byte[];

         // A null or non-byte-array response returns without any check.
         if (response16 == null)
         {
            return;
         }

         if (response16.Count() == 16)
         {
            CheckErrorFromFrame(response16, ignoreAlarms, ignoreOptionBoardErrors);
         }
         else if (response16.Count() == 32)
         {
            var response32 = response16.ToList();

            // Example: for a 32-byte reply, bytes 0 to 15 and then bytes 16 to 31 are checked as
            // separate frames.
            CheckErrorFromFrame(response32.GetRange(StartIndexFirstFrame, StartIndexSecondFrame).ToArray(), ignoreAlarms, ignoreOptionBoardErrors);
            CheckErrorFromFrame(response32.GetRange(StartIndexSecondFrame, StartIndexSecondFrame).ToArray(), ignoreAlarms, ignoreOptionBoardErrors);
         }
         else
         {
            // Any other length, including an empty array, is rejected.
            throw new Common.DataModel.OptionBoardException(
                     string
                        .Format(
                          CultureInfo.CurrentCulture,
                          "SPI Error detected: Invalid response length from drive."));
         }
      }

      private void CheckErrorFromFrame(object response, bool ignoreAlarms, bool ignoreOptionBoardErrors)
      {
         byte[] response16 = response as byte[];

         if (response16.Count() != 16)
         {
            throw new Common.DataModel.OptionBoardException(
                     string
                        .Format(
                          CultureInfo.CurrentCulture,
                          "SPI Error detected: Invalid response length from drive."));
         }

         // The checksum is tested before the node state, so a corrupted frame is reported as a
         // checksum error whatever its first byte.
         bool xorChecksum = Checksum(response16);

         if (!xorChecksum)
         {
            throw new Common.DataModel.OptionBoardException(
                  string
                     .Format(
                       CultureInfo.CurrentCulture,
                       "SPI Error detected: Communication error, wrong checksum."));
         }

         var nodeState = response16.First();

         // 0xFF must be tested before bit 7, since it also has bit 7 set and would otherwise be
         // reported as a command error.
         if (nodeState == CommsError)
         {
            throw new Common.DataModel.OptionBoardException(
                     string
                        .Format(
                          CultureInfo.CurrentCulture,
                          "SPI Error detected: Communication error."));
         }

         if (((nodeState & CommandError) >> 7) == 1)
         {
            throw new Common.DataModel.OptionBoardException(
                     string
                        .Format(
                          CultureInfo.CurrentCulture,
                          "SPI Error detected: Command error."));
         }
      }

      /// <summary>
      /// Adds every byte into an int and accepts when the low eight bits are all ones. Example:
      /// bytes summing to 0x1FF pass, while a sum of 0x200 gives 0x00 and fails. An empty array
      /// sums to 0 and fails.
      /// </summary>
      public bool Checksum(byte[] bytes)
      {
         int sum = 0;

         for (int i = 0; i < bytes.Length; i++)
         {
            sum += bytes[i];
         }

         return ((sum & 0xFF) == 0xFF);
      }
   }
}
