/*
 * Specializes the raw FINS provider for parameter access. Each read or write puts a tunnelling-in
 * command and then an MLII command inside one FINS command, sends it, and checks the generic, FINS
 * and MLII layers in that order. GetMLIIReadValueBytes reorders read results taken from the
 * response, and GetMLIIWriteValueBytes swaps write payloads in pairs. SendCommmand builds
 * WritePosData from two WriteParameter calls and passes every other command to the base, and
 * device properties are cut from fixed columns of the model string.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;

using Omron.Drives.Comm.Protocols;
using Omron.Common.DataModel;
using Omron.Drives.Comm.MiddlewareProviderData;
using Omron.Drives.Comm.BaseCommProviders;
using Omron.Drives.Comm.MiddlewareProviders;

namespace Omron.Drives.Comm.TJ1
{
    /// <summary>
    /// TJ1 drive comm provider allowing a set of drive commands using FINS raw mode through a EtherNet/IP connection provider.
    /// </summary>
    public class TJ1HRawFinsCommProvider : TJ1RawFinsCommProvider
    {
        /// <summary>
        /// Creates a new communication provider.
        /// </summary>
        /// <param name="connection">Device connection object, which knows how to create connections to a device in a specific context (for example, serial or ethernet communications).</param>
        /// <returns>An instance of the communication provider.</returns>
        public TJ1HRawFinsCommProvider(ICADeviceConnection connection)
            : base(connection)
        {
        }

        /// <summary>
        /// A DeviceStateException anywhere in the call, including the open check, is reported as a
        /// ConnectionErrorException wrapping a DriveNotFoundException; a middleware failure during
        /// Send becomes a CommProviderException.
        /// </summary>
        public override byte[] ReadParameter(long address, int count)
        {
            try
            {
                this.CheckCommProviderIsOpen();
                FinsCommand finsCommand = new FinsCommand(FinsCommandCode.MELSEC, this.MasterNumber, this.DA2Number, this.SlaveNumber);
                MLIICommand mLIITunnellingInCommand = new MLIICommand(MLIICommandCode.MLIITunnellingIn, false);
                MLIICommand commandReadParameter = new MLIICommand(MLIICommandCode.ReadParameter, (int)address, count);
                finsCommand.EncapsulateCommand(mLIITunnellingInCommand);
                finsCommand.EncapsulateCommand(commandReadParameter);
                MiddlewareProviderResponse response;
                try
                {                    
                    response = this.MiddlewareProvider.Send(finsCommand);
                }
                catch (MiddlewareProviderException mPException)
                {
                    throw new CommProviderException("Error in ReadParameter command", mPException);
                }

                BaseCommProvider.ValidateResponse(response);
                this.CheckFinsResponse(response);
                this.CheckMLIIResponse(response);
                var responseBytes = new List<byte>(this.GetResponseBytes(response));
                // count is both the number of parameter bytes requested and the number of bytes
                // copied back out of the response.
                return this.GetMLIIReadValueBytes(count, responseBytes);
            }
            catch (DeviceStateException)
            {
                DriveNotFoundException driveNotFoundException = new DriveNotFoundException("Drive not found. Please check the drive connection cables");
                throw new ConnectionErrorException("Communication error detected: drive not found.", driveNotFoundException);
            }
        }

        /// <summary>
        /// A middleware exception from Send is not wrapped here and reaches the caller unchanged; a
        /// DeviceStateException is mapped to the same drive-not-found error as in ReadParameter.
        /// </summary>
        public override void WriteParameter(long address, byte[] values)
        {
            try
            {
                this.CheckCommProviderIsOpen();
                FinsCommand finsCommand = new FinsCommand(FinsCommandCode.MELSEC, this.MasterNumber, this.DA2Number, this.SlaveNumber);
                MLIICommand mLIITunnellingInCommand = new MLIICommand(MLIICommandCode.MLIITunnellingIn, false);
                // Bytes are swapped in pairs before sending, and an odd trailing byte is kept as is.
                // The count passed on is still values.Length.
                var newValues = this.GetMLIIWriteValueBytes(values);
                MLIICommand commandWriteParameter = new MLIICommand(MLIICommandCode.WriteParameters, new ReadOnlyCollection<byte>(newValues), (int)address, values.Length, true);
                finsCommand.EncapsulateCommand(mLIITunnellingInCommand);
                finsCommand.EncapsulateCommand(commandWriteParameter);
                var response = this.MiddlewareProvider.Send(finsCommand);
                BaseCommProvider.ValidateResponse(response);
                this.CheckFinsResponse(response);
                this.CheckMLIIResponse(response);
            }
            catch (DeviceStateException)
            {
                DriveNotFoundException driveNotFoundException = new DriveNotFoundException("Drive not found. Please check the drive connection cables");
                throw new ConnectionErrorException("Communication error detected: drive not found.", driveNotFoundException);
            }
        }

        /// <summary>
        /// The open check runs before the try, so a closed provider's exception passes through
        /// unwrapped; only a MiddlewareProviderException inside the switch becomes a
        /// CommProviderException.
        /// </summary>
        public override byte[] SendCommmand(CommProviderCommand command, byte[] args)
        {
            this.CheckCommProviderIsOpen();
            byte[] dataBytes;

            try
            {
                //CALL THE COMMAND THAT WORKS FOR THE RAW FINS PROVIDER
                switch (command)
                {
                    case CommProviderCommand.WritePosData:
                        {
                            // args must hold 12 bytes: a 4-byte big-endian address, 2 data bytes,
                            // a second 4-byte big-endian MLII address, then 2 more data bytes.
                            // Fewer bytes throw an IndexOutOfRangeException, which is not wrapped.
                            // For example, 0x00 0x00 0x01 0x02 gives address 258.
                            int pointer = 0;
                            long address, mlIIAddress;

                            byte[] posData = new byte[2];
                            byte[] mlIIPosData = new byte[2];

                            address = args[pointer++];
                            address = (address << 8) + args[pointer++];
                            address = (address << 8) + args[pointer++];
                            address = (address << 8) + args[pointer++];

                            posData[0] = args[pointer++];
                            posData[1] = args[pointer++];

                            mlIIAddress = args[pointer++];
                            mlIIAddress = (mlIIAddress << 8) + args[pointer++];
                            mlIIAddress = (mlIIAddress << 8) + args[pointer++];
                            mlIIAddress = (mlIIAddress << 8) + args[pointer++];

                            mlIIPosData[0] = args[pointer++];
                            mlIIPosData[1] = args[pointer++];

                            // The two writes go out in this order; if the first one throws, the
                            // second is never sent.
                            this.WriteParameter(address, posData);
                            this.WriteParameter(mlIIAddress, mlIIPosData);

                            // WritePosData has no reply payload, so null is returned.
                            dataBytes = null;

                            break;
                        }
                    default:
                        {
                            dataBytes = base.SendCommmand(command, args);
                            break;
                        }
                }
            }
            catch (MiddlewareProviderException mPException)
            {
                throw new CommProviderException(string.Format(CultureInfo.CurrentCulture, "Communication error detected sending command {0}", command.ToString(), mPException.Message), mPException);
            }
            return dataBytes;
        }

        /// <summary>
        /// Copies count bytes from response indices 37 to 36 + count in reverse, swaps each
        /// adjacent pair, then pads with zeros to at least four bytes. For count 3, the bytes are
        /// collected as r39, r38, r37, swapped to r38, r39, r37 and padded to r38, r39, r37, 0. For
        /// count 2 the result is r37, r38, 0, 0. A count above four returns count bytes with no
        /// padding.
        /// </summary>
        protected override byte[] GetMLIIReadValueBytes(int count, List<Byte> responseBytes)
        {
            var dataBytes = new List<byte>();

            for (int pos = 36 + count; pos > 36; pos--)
            {
                dataBytes.Add(responseBytes[pos]);
            }

            for (int pos = 0; pos < count; pos += 2)
            {
                if (count > pos + 1)
                {
                    byte tmpByte = dataBytes[pos];
                    dataBytes[pos] = dataBytes[pos + 1];
                    dataBytes[pos + 1] = tmpByte;
                }
            }

            for (int i = dataBytes.Count; i < 4; i++)
            {
                dataBytes.Add(0x00);
            }
            return dataBytes.ToArray();
        }

        /// <summary>
        /// For example, values 0x11 0x22 0x33 become 0x22 0x11 0x33, so the output always has the
        /// same length as the input.
        /// </summary>
        protected override List<byte> GetMLIIWriteValueBytes(byte[] values)
        {
            var dataBytes = new List<byte>();

            for (int i = 0; i < values.Length; i = i + 2)
            {
                if (values.Length > i + 1)
                {
                    dataBytes.Add(values[i + 1]);
                    dataBytes.Add(values[i]);
                }
                else
                {
                    dataBytes.Add(values[i]);
                }
            }

            return dataBytes;
        }

              
        /// <summary>
        /// The model string is read as fixed columns: 0-23 vendor model, 24-31 firmware, 48-71
        /// motor name and 72-95 motor number, with 32-47 skipped. It must be at least 96 characters
        /// long, or Substring throws an ArgumentOutOfRangeException that is not wrapped.
        /// </summary>
        protected override void InitializeDeviceProperties()
        {
            this.CheckCommProviderIsOpen();

            try
            {
                string model = this.GetDeviceModel();
                this.VendorModel = model.Substring(0, 24).Trim();
                this.VendorFirmware = model.Substring(24, 8).Trim();
                this.MotorName = model.Substring(48, 24).Trim();
                this.MotorNumber = model.Substring(72, 24).Trim();
            }
            catch (MiddlewareProviderException middlewareProviderException)
            {
                throw new CommProviderException("Communication error detected initializing Device properties", middlewareProviderException);
            }
        }
    }
}
