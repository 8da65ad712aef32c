namespace Omron.Drives.Comm.Nex
{
    using Omron.Common.DataModel;
    using Omron.Drives.Comm.Protocols;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Linq;
    using Omron.Drives.Comm.ErrorManaging;

    /// <summary>
    /// Adds FFT analysis, gain tuning and batch monitor reads. Every other command falls through to
    /// the base provider.
    /// </summary>
    public class NexG5LCommProvider : NexCommProvider
    {
        private const int CommBatchMonitorParameters = 0x42000001;
        private const int GainSettingResultObject = 0x42100101;
        private const int GainSettingObject = 0x430D0101;
        private const int ResultFFTObject = 0x420A0101;

        private const int RequestResultFFTObject = 0x43090000;
        private const int ExecuteFFTObject = 0x43040101;

        /// <summary>
        /// One block response is 130 bytes. Byte 0 is skipped, bytes 1..128 are data, and the last
        /// byte carries the block status.
        /// </summary>
        private const short FFTObjectLength = 130;
        /// <summary>
        /// 64 blocks of 128 bytes give 8192 bytes of FFT data.
        /// </summary>
        private const short BlocksCount = 64;
        /// <summary>
        /// Busy replies accepted for one FFT block before the transfer fails; each one costs the
        /// pause of CheckFFTTransferError.
        /// </summary>
        private const int FFTTransferBusyLimit = 10;
        private const short ExecuteFFTDataLength = 8;

        // Monitor Offset calculated by 2 bytes
        private const short MonitorOffset = 2;

        public NexG5LCommProvider(ICADeviceConnection conn) : base(conn)
        {
        }

        #region Methods

        public override byte[] SendCommmand(CommProviderCommand command, byte[] args)
        {
            byte[] data = null;

            try
            {
                switch (command)
                {
                    case CommProviderCommand.ExecuteFFT:
                        data = this.ExecuteFFT(args);
                        break;
                    case CommProviderCommand.PerformGainSettingWrite:
                        data = this.PerformGainSettingExecution(args);
                        break;
                    case CommProviderCommand.PerformGainSettingRead:
                        data = this.PerformGainSettingRead(args);
                        break;
                    case CommProviderCommand.ReadParameterInformation:
                        // args must hold at least 4 bytes, read in machine byte order as the
                        // monitor index.
                        data = this.ReadMonitorInformation(BitConverter.ToInt32(args, 0));
                        break;
                    default:
                        data = base.SendCommmand(command, args);
                        break;
                }
            }
            catch (MiddlewareProviderException ex)
            {
                throw new CommProviderException(string.Format(
                    CultureInfo.CurrentCulture, 
                    "Communication error detected sending command {0}", 
                    command.ToString(), 
                    ex.Message), 
                    ex);
            }

            return data;
        }

        #endregion

        #region Private Methods
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Could not be simplified")]
        private byte[] ExecuteFFT(byte[] args)
        {
            // FFT execution command structure:
            // Request data:
            // Index        Description     Value in bytes
            // 00-01        Data Number     0
            // 02-03        Reserved        0
            // 04-05        Parameter No.   X
            // 06-07        Reserved        0
            //
            // Response:
            // Index        Description     Value in bytes
            // 00-01        Data Number     0
            // 02-03        Reserved        0
            // 04-05        Parameter No.   X
            // 06-07        Reserved        0

            var executeFFTData = new byte[ExecuteFFTDataLength];
            var fftResult = new List<byte>();
            // args must fit in 8 bytes. Shorter input is padded with zeros at the end, before the
            // reversal.
            Array.Copy(args, executeFFTData, args.Length);
            Array.Reverse(executeFFTData); // Is al big endian from PC we need to transform to LE to send it to MotionD

            this.WriteParameter(ExecuteFFTObject, executeFFTData);

            // FFT reading command
            // Request data:
            // Index        Description           Value in bytes
            // 00-01        Data Number           0
            // 02-03        Reserved              0
            // 04-05        Parameter No.         FF FF
            // 06-07        Reserved              0
            // 08-11        Num of Digits         7C
            // 12-15        Data format           01
            // 16-19        Row-major             0
            // 20-21        Request N-th block    x
            // 22-23        Reserved              0
            
            for (byte block = 0; block < BlocksCount; block++)
            {
                byte blockNumber;
                byte[] parameterFFTResult;

                // If the FFT value is calibrating we wait until is done
                int busyReplies = 0;
                do
                {
                    // Re-requests the same block until the status byte no longer reports a
                    // transfer error, at most FFTTransferBusyLimit times.
                    if (busyReplies++ == FFTTransferBusyLimit)
                    {
                        throw new OnlineMotorSetupException("FFT transfer busy error");
                    }

                    this.WriteParameter(RequestResultFFTObject, new byte[] { block });
                    parameterFFTResult = this.ReadParameter(ResultFFTObject, FFTObjectLength);
                    blockNumber = parameterFFTResult.Last();
                }
                while (OnlineMotorSetupErrorHelper.CheckFFTTransferError(blockNumber));
                
                // Keeps only the 128 data bytes: the first byte and the trailing status byte are
                // dropped.
                fftResult.AddRange(parameterFFTResult.Skip(1).Take(128));
            }
            
            var result = fftResult.ToArray();
            return result;
        }

        private byte[] ReadMonitorInformation(int index)
        {
            // Reads 200 bytes in one batch. Indexes whose 4-byte slot goes past the end return
            // fewer than 4 bytes, or none.
            byte[] monitorInformation = this.ReadParameter(CommBatchMonitorParameters, 200);

            // The 2 first bytes are the request Header of batch monitor information
            // and each index value is 4 bytes

            var data = monitorInformation.Skip(MonitorOffset + (index * 4)).Take(4).ToArray();
            return data;
        }

        private byte[] PerformGainSettingExecution(byte[] args)
        {
            // Is need to send the first 2 byte with the request data
            var helper = new GainSettingCommandHelper(args);
            byte[] data = helper.GetBytes();
            byte[] result = new byte[17];

            // The helper bytes are reversed into the drive's byte order before the write.
            Array.Reverse(data);

            result = this.SendAndReceive(ECatCommandCode.WriteOrder, EcatOperation.Set, data, GainSettingObject);

            return result;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:ExceptionsNotCaughtCorrectlyRule", Justification = "No need to check the first 2 bytes - [OMCLY-10371]")]
        private byte[] PerformGainSettingRead(byte[] args)
        {
            // Is need to send the first 2 byte with the request data
            var helper = new GainSettingCommandHelper(args);
            byte[] data = helper.GetBytes();
            byte[] result = new byte[17];

            Array.Reverse(data);
            // The read uses a fixed 17-byte result object. The helper data built above is not
            // sent.
            result = this.SendAndReceive(ECatCommandCode.ReadOrder, EcatOperation.Clear, GainSettingResultObject, 17);

            // The last byte of the result carries the gain operation status, and errors are raised
            // from it.
            OnlineMotorSetupErrorHelper.CheckGainOperationError(result[result.Length - 1]);

            return result;
        }

        #endregion
    }
}
