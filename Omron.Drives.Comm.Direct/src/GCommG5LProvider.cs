/*
 * Adds three drive commands on top of the base provider (gain setting, batch read of monitor data,
 * and FFT capture with transfer) and passes every other command to the base class. Each command is
 * built as a GCommand addressed to SlaveNumber and sent through the middleware provider. Its reply
 * is checked by an error manager from ErrorManagerFactory and, except for FFT start, by a
 * status-byte helper. ExecuteCommand is the shared send, check and extract path that the three
 * commands use.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Diagnostics;

using Omron.Common.DataModel;
using Omron.Drives.Comm.BaseCommProviders;
using Omron.Drives.Comm.MiddlewareProviders;
using Omron.Drives.Comm.MiddlewareProviderData;
using Omron.Drives.Comm.Protocols;
using Omron.Drives.Comm.ErrorManaging;

namespace Omron.Drives.Comm.Direct
{
    /// <summary>
    /// Handles gain, monitor and FFT commands locally, and the base class handles the rest.
    /// </summary>
    public class GCommG5LProvider : GCommProvider
    {
        /// <summary>
        /// Busy replies accepted for one FFT block before the transfer fails; each one costs the
        /// pause of CheckFFTTransferError.
        /// </summary>
        private const int FFTTransferBusyLimit = 10;

       public GCommG5LProvider(ICADeviceConnection connection)
            : base(connection) 
        {
 
        }
        
        public override byte[] SendCommmand(CommProviderCommand command, byte[] args)
        {
            Trace.TraceInformation("GCommG5LProvider: sending {0} command", command.ToString());
            this.CheckCommProviderIsOpen();

            try
            {
                byte[] responseData = null;

                switch (command)
                {
                    case CommProviderCommand.GainSetting:
                    case CommProviderCommand.GainSettingStatus:
                        responseData = PerformGainSetupOperation(args);
                        break;
                    case CommProviderCommand.MonitoringData:
                        // args must hold at least four bytes; the monitor index is read from the
                        // first four in the platform's byte order.
                        responseData = BatchReadingOfMonitorInformation(BitConverter.ToInt32(args, 0));
                        break;
                    case CommProviderCommand.FFTTransferring:
                        responseData = ExecuteFFT(args);
                        break;
                    default:
                        // The base call is still inside the try, so a MiddlewareProviderException
                        // it raises is also wrapped as a CommProviderException.
                        return base.SendCommmand(command, args);
                }

                return responseData;
            }
            catch (MiddlewareProviderException ex)
            {
                CultureInfo cultureInfo = CultureInfo.CurrentCulture;
                string message = "Communication error detected sending command {0}.";
                throw new CommProviderException(string.Format(cultureInfo, message, command.ToString()), ex);
            }
        }

        private byte[] ExecuteCommand(GCommand command, IErrorManager errorManager)
        {
            MiddlewareProviderResponse mResponse = base.MiddlewareProvider.Send(command);
            Console.WriteLine("Response from write parameter command ({0})", BitConverter.ToString(mResponse.ResponseData as byte[]));
            // The error manager inspects the raw reply before ValidateResponse runs, and only then
            // is the payload extracted with GetResponseData.
            errorManager.CheckError(mResponse.ResponseData);

            BaseCommProvider.ValidateResponse(mResponse);

            byte[] responseData = GetResponseData(mResponse);
            return responseData;
        }
     
        private byte[] PerformGainSetupOperation(byte[] data)
        {
            GainSettingCommandHelper gainSettingCommandHelper = new GainSettingCommandHelper(data);

            GCommand gCommand = new GCommand(
                    GCommand.GCommandCode.OnlineMotorSetup,
                    (byte)this.SlaveNumber, 0, gainSettingCommandHelper.GetBytes());
            var errorManager = ErrorManagerFactory.Create(MiddlewareProvider.GetType(), gCommand.GetType(), this.Connection, this.Logger);

            var responseData = ExecuteCommand(gCommand, errorManager);

            // The payload's last byte is the gain operation status, so the payload must not be
            // empty.
            OnlineMotorSetupErrorHelper.CheckGainOperationError(responseData[responseData.Length - 1]);

            return responseData;
        }

        private byte[] BatchReadingOfMonitorInformation(int index)
        {
            GCommand gCommand = new GCommand(
                GCommand.GCommandCode.MonitoringData,
                (byte)this.SlaveNumber);
            var errorManager = ErrorManagerFactory.Create(MiddlewareProvider.GetType(), gCommand.GetType(), this.Connection, this.Logger);
            var responseData = ExecuteCommand(gCommand, errorManager);

            //Get the requested 4-byte monitor value from the gCommand response
            var responseValues = responseData.Skip(index * 4).Take(4).ToArray();
            return responseValues;
        }

        private byte[] ExecuteFFT(byte[] args)
        {
            // The caller's args become the FFTStart payload unchanged.
            var command = new GCommand(GCommand.GCommandCode.FFTStart, (byte)this.SlaveNumber, 0, args);

            // One error manager serves the start command and all 64 block transfers.
            var errorManager = ErrorManagerFactory.Create(MiddlewareProvider.GetType(), typeof(GCommand), this.Connection, this.Logger);
            MiddlewareProviderResponse mResponse = base.MiddlewareProvider.Send(command);
            // For the start command, validation comes before the error check, the reverse of the
            // order in ExecuteCommand.
            BaseCommProvider.ValidateResponse(mResponse);

            errorManager.CheckError(mResponse.ResponseData);

            List<byte> responseValues = new List<byte>();

            //Read 64 blocks of data, each block is 128 bytes
            for (byte i = 0; i < 64; i++)
            {
                byte[] responseData;
                // The block number is the single payload byte, and the same command object is
                // resent on each retry.
                GCommand command1 = new GCommand(GCommand.GCommandCode.FFTTransfer, (byte)this.SlaveNumber, 0, new byte[] { i });

                // A block is requested again for as long as its last response byte is reported by
                // CheckFFTTransferError as busy, at most FFTTransferBusyLimit times.
                int busyReplies = 0;
                do
                {
                    // The check runs before each send, so sends happen with counts 0 to 9; after
                    // ten busy replies the eleventh pass throws.
                    if (busyReplies++ == FFTTransferBusyLimit)
                    {
                        throw new OnlineMotorSetupException("FFT transfer busy error");
                    }

                    responseData = ExecuteCommand(command1, errorManager);
                }
                while (OnlineMotorSetupErrorHelper.CheckFFTTransferError(responseData.Last()));

                //Store data starting from index 1
                responseValues.AddRange(responseData.Skip(1).Take(128));
            }

            // Sixty-four full blocks give 64 × 128 = 8192 bytes; a block shorter than 129 bytes
            // adds fewer without error.
            return responseValues.ToArray();
        }
    }
}
