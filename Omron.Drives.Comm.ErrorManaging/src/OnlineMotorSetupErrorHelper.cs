/*
 * Decodes the status byte of online tuning and FFT replies bit by bit. Each check does nothing
 * unless bit 7 is set. It then tests the listed lower bits in a fixed priority order and throws
 * OnlineMotorSetupException for the first one found, so a byte with several bits set reports only
 * the highest-priority one. The FFT transfer check treats bit 0 as busy and waits instead of
 * throwing.
 */
using System.Threading;
using Omron.Common.DataModel;
using Omron.Drives.Comm.ErrorManaging;

namespace Omron.Drives.Comm.ErrorManaging
{
    public class OnlineMotorSetupErrorHelper
    {

        /// <summary>
        /// This is the delay, in milliseconds for Thread.Sleep, applied when an FFT transfer
        /// reports busy.
        /// </summary>
        private const int waitFFTBusyError = 500;

        /// <summary>
        /// Bit 0 is the least significant; for example, bit 5 gives mask 0x20.
        /// </summary>
        private static bool HasError(byte errorCode, int bytePosition)
        {
            int mask = 1 << bytePosition;
            return (mask & errorCode) != 0;
        }

        /// <summary>
        /// Example: 0x83 has bits 7, 1 and 0 set and throws the not-servo-ready error, since bit 1
        /// is tested before bit 0. 0x03 throws nothing because bit 7 is clear.
        /// </summary>
        public static void CheckGainOperationError(byte errorCode)
        {
            if (HasError(errorCode, 7))
            {
                if (HasError(errorCode, 6))
                {
                    throw new OnlineMotorSetupException("Data error in online tunning Command");
                }
                else if (HasError(errorCode, 5))
                {
                    throw new OnlineMotorSetupException("Command error in online tunning Command");
                }
                else if (HasError(errorCode, 1))
                {
                    throw new OnlineMotorSetupException("Not servo ready in online tunning Command");
                }
                else if (HasError(errorCode, 0))
                {
                    throw new OnlineMotorSetupException("Busy error in online tunning Command");
                }
            }
        }

        /// <summary>
        /// Example: 0x86 sets bits 7, 2 and 1 and reports the servo error. With bit 7 set and none
        /// of bits 5, 2, 1 or 0, nothing is thrown.
        /// </summary>
        public static void CheckExecuteFFTError(byte errorCode)
        {
            if (HasError(errorCode, 7))
            {
                if (HasError(errorCode, 5))
                {
                    throw new OnlineMotorSetupException("Command error");
                }
                else if (HasError(errorCode, 2))
                {
                    throw new OnlineMotorSetupException("Servo error");
                }
                else if (HasError(errorCode, 1))
                {
                    throw new OnlineMotorSetupException("Data Number error");
                }
                else if (HasError(errorCode, 0))
                {
                    throw new OnlineMotorSetupException("Measuring Busy error");
                }
            }
        }


        /// <summary>
        /// Returns true only for a busy status, after the wait. A clear bit 7, or bit 7 with none
        /// of the listed bits, returns false at once.
        /// </summary>
        public static bool CheckFFTTransferError(byte errorCode)
        {

            if (HasError(errorCode, 7))
            {
                if (HasError(errorCode, 5))
                {
                    throw new OnlineMotorSetupException("Command error");
                }
                else if (HasError(errorCode, 3))
                {
                    throw new OnlineMotorSetupException("No. error");
                }
                else if (HasError(errorCode, 2))
                {
                    throw new OnlineMotorSetupException("Torque saturation error");
                }
                else if (HasError(errorCode, 1))
                {
                    throw new OnlineMotorSetupException("Servo alarm error");
                }
                else if (HasError(errorCode, 0))
                {
                    // Example: 0x81 sets only bits 7 and 0, so the call blocks for the delay and
                    // then reports busy.
                    Thread.Sleep(waitFFTBusyError);
                    return true;
                }
            }

            return false;          
        }
    }
}
