/*
 * Drives a device by wrapping EthercatCommand requests in FinsCommand messages and sending them
 * through MiddlewareProvider, then reading data back out of the replies. Most operations follow
 * the same path: build a FinsCommand (mostly with code ETN) through the abstract
 * CreateFinsCommand, encapsulate an EthercatCommand that names a read or write, an operation and
 * an address, send it, pass the reply to ValidateResponse and CheckEtcErrors, and extract the data
 * with GetDataBytesFromEtcOverFinsResponse. Derived classes decide how commands are built, how
 * data is pulled from replies and what counts as an error. MiddlewareProviderException is rethrown
 * as CommProviderException, or as ConnectionErrorException in Loopback.
 */
namespace Omron.Drives.Comm.BaseCommProviders
{
    #region usings

    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Globalization;
    using System.Text;
    using System.Linq;
    using Omron.Common.DataModel;
    using Omron.Drives.Comm.MiddlewareProviderData;
    using Omron.Drives.Comm.Protocols;

    #endregion

    /// <summary>
    /// Derived classes must supply the four abstract members: CreateFinsCommand,
    /// GetDataBytesFromEtcOverFinsResponse, CheckFinsErrors and CheckEtcErrors.
    /// </summary>
    public abstract class BaseSocketFinsOEtcCommProvider : BaseSocketCommProvider
    {
        /// <summary>
        /// protected constructor of the BaseSocketFinsOEtcCommProvider.
        /// </summary>
        /// <param name="connection">Connection of the type ICADeviceConnection</param>
        protected BaseSocketFinsOEtcCommProvider(ICADeviceConnection connection)
            : base(connection)
        {
        }

        /// <summary>
        /// The Device state of a Device.
        /// </summary>
        public override DeviceStateType DeviceState
        {
            get
            {
                // Each read sends a DeviceState request to the device; nothing is cached.
                return this.GetDeviceState();
            }

            set
            {
                // Assigned values are discarded, so the state shown is always the one read from
                // the device.
                ;
            }
        }

        /// <inheritdoc/>
        public override byte[] SendCommmand(CommProviderCommand command, byte[] args)
        {
            Trace.TraceInformation("BaseSocketFinsOEtcCommProvider: sends {0} command", command.ToString());
            this.CheckCommProviderIsOpen();

            try
            {
                byte[] returnedValue = null;
                // Only the ReadAlarm and Reset branches use this command; the other branches and
                // helpers build their own.
                FinsCommand commandToSend = this.CreateFinsCommand(FinsCommandCode.ETN);
                // Commands outside these cases send nothing and return null, as do Reset and
                // ClearAlarm.
                switch (command)
                {
                    case CommProviderCommand.ClearAlarm:
                        this.ClearAlarm();
                        break;
                    case CommProviderCommand.ReadAlarm:
                        returnedValue = this.ReadAlarm(commandToSend);
                        break;
                    case CommProviderCommand.Reset:
                        // Reset is a WriteData with operation Null at address 0 and carries no
                        // data.
                        commandToSend.EncapsulateCommand(new EthercatCommand(ECatCommandCode.WriteData, EcatOperation.Null, 0));
                        var response = this.MiddlewareProvider.Send(commandToSend);
                        ValidateResponse(response);
                        this.CheckEtcErrors(response, true);
                        break;
                    case CommProviderCommand.ReadAlarmHistory:
                        returnedValue = this.ReadAlarmHistory();
                        break;
                    // Complete access: the four address bytes (big-endian) with bit 0 set, then the value.
                    case CommProviderCommand.ReadCompleteAccess:
                        // The first three args bytes form the address and count 0 is passed. For
                        // example, args {0x20, 0x10, 0x05} gives 0x20100501. Fewer than three
                        // bytes throws IndexOutOfRangeException.
                        returnedValue = this.ReadParameter(args[0] << 24 | args[1] << 16 | args[2] << 8 | 1, 0);
                        break;
                    // The alarm history and the alarm information (occurrence times, life and incidental
                    // information) are objects read so, without the object's four-byte size before them.
                    case CommProviderCommand.ReadAlarmHistoryInfo:
                    case CommProviderCommand.ReadAlarmInfo:
                    case CommProviderCommand.ReadParameterAlarmInfo:
                        // If the data is shorter than four bytes, Skip yields an empty array.
                        returnedValue = this.ReadParameter(args[0] << 24 | args[1] << 16 | args[2] << 8 | 1, 0).Skip(4).ToArray();
                        break;
                    case CommProviderCommand.WriteCompleteAccess:
                        // args[3] is not used; the value starts at index 4. For example, {0x20,
                        // 0x10, 0x05, 0x00, 0xAA, 0xBB} writes {0xAA, 0xBB} to 0x20100501. Four
                        // bytes write an empty value, and three make GetRange throw
                        // ArgumentOutOfRangeException.
                        this.WriteParameter(args[0] << 24 | args[1] << 16 | args[2] << 8 | 1, new List<byte>(args).GetRange(4, args.Length - 4).ToArray());
                        break;
                }

                return returnedValue;
            }
            catch (MiddlewareProviderException mex)
            {
                // Only middleware errors are wrapped here; exceptions from argument indexing or
                // the response checks reach the caller unchanged.
                throw new CommProviderException(string.Format(CultureInfo.CurrentCulture, "Communication error detected sending command {0}", command.ToString()), mex);
            }
        }

        /// <inheritdoc/>
        public override bool Loopback()
        {
            this.CheckCommProviderIsOpen();

            try
            {
                Trace.TraceInformation("BaseSocketFinsOEtcCommProvider: send loopback");
                FinsCommand commandToSend = this.CreateFinsCommand(FinsCommandCode.ETN);
                // Sends the same object-type read that InitializeDeviceProperties uses, but
                // discards the data. The result is always true, or an exception.
                EthercatCommand ethercatCommand = new EthercatCommand(ECatCommandCode.ReadData, EcatOperation.ObjectType, 2);
                commandToSend.EncapsulateCommand(ethercatCommand);
                var response = this.MiddlewareProvider.Send(commandToSend);

                ValidateResponse(response);
                this.CheckEtcErrors(response, false);

                return true;
            }
            catch (MiddlewareProviderException mex)
            {
                // Communication failures in this method surface as ConnectionErrorException rather
                // than CommProviderException.
                throw new ConnectionErrorException(string.Format(CultureInfo.CurrentCulture, "Communication error detected in Loopback command: \n{0}.", mex.Message), mex);
            }
        }

        /// <inheritdoc/>
        public override void Commit()
        {
            Trace.TraceInformation("BaseSocketFinsOEtcCommProvider: Commit");
            this.CheckCommProviderIsOpen();

            try
            {
                var commandToSend = this.CreateFinsCommand(FinsCommandCode.ETN);
                // The save is a WriteData with operation SaveToROM, address 0 and no data. Its
                // reply is checked with ignoreAlarms false.
                var finsWriteEepromCommand = new EthercatCommand(ECatCommandCode.WriteData, EcatOperation.SaveToROM, 0);
                commandToSend.EncapsulateCommand(finsWriteEepromCommand);
                var response = this.MiddlewareProvider.Send(commandToSend);
                ValidateResponse(response);

                this.CheckEtcErrors(response, false);
            }
            catch (MiddlewareProviderException mex)
            {
                throw new CommProviderException("Communication error detected in Commit command", mex);
            }
        }

        /// <inheritdoc/>
        public override byte[] ReadParameter(long address, int count)
        {
            this.CheckCommProviderIsOpen();

            FinsCommand commandToSend = this.CreateFinsCommand(FinsCommandCode.ETN);
            // The address is narrowed to int, so only its low 32 bits reach the command. A count
            // of 0 is what SendCommmand passes for complete-access and alarm-information reads.
            EthercatCommand etherCatCommand = new EthercatCommand(ECatCommandCode.ReadData, EcatOperation.ObjectParam, (int)address, count);
            commandToSend.EncapsulateCommand(etherCatCommand);

            // Only the Send is inside the try, so exceptions from ValidateResponse, CheckEtcErrors
            // or data extraction propagate unwrapped.
            MiddlewareProviderResponse response;
            try
            {
                response = this.MiddlewareProvider.Send(commandToSend);
            }
            catch (MiddlewareProviderException mex)
            {
                throw new CommProviderException(string.Format(CultureInfo.CurrentCulture, "Error in ReadParameter command: {0}", mex.Message), mex);
            }

            ValidateResponse(response);
            this.CheckEtcErrors(response, true);

            // Derived classes decide which part of the reply is returned.
            return this.GetDataBytesFromEtcOverFinsResponse(response);
        }

        /// <inheritdoc/>
        public override void WriteParameter(long address, byte[] values)
        {
            this.CheckCommProviderIsOpen();
            Trace.TraceInformation("TJ1 - CommProvider: write parameter " + address.ToString("X4", CultureInfo.InvariantCulture));

            FinsCommand commandToSend = this.CreateFinsCommand(FinsCommandCode.ETN);
            // The whole values array is sent and its length is the count. A null array fails when
            // the read-only wrapper is built.
            EthercatCommand etherCatCommand = new EthercatCommand(ECatCommandCode.WriteData, EcatOperation.OperationAuto, new System.Collections.ObjectModel.ReadOnlyCollection<byte>(values), (int)address, values.Length);
            commandToSend.EncapsulateCommand(etherCatCommand);

            try
            {
                var response = this.MiddlewareProvider.Send(commandToSend);
                this.CheckEtcErrors(response, true);
            }
            catch (MiddlewareProviderException mex)
            {
                throw new CommProviderException(string.Format(CultureInfo.CurrentCulture, "Error in ReadParameter command: {0}", mex.Message), mex);
            }
        }

        /// <summary>
        /// Gets the data bytes carried in an ETC over FINS response
        /// </summary>
        /// <param name="response">The response to read the data from</param>
        /// <returns>The data bytes of the response</returns>
        protected abstract byte[] GetDataBytesFromEtcOverFinsResponse(MiddlewareProviderResponse response);

        /// <summary>
        /// Checks possible FINS errors in the response from the device and throw an exception
        /// </summary>
        /// <param name="response">The response to check</param>
        protected abstract void CheckFinsErrors(MiddlewareProviderResponse response);

        /// <summary>
        /// Checks possible ETC errors in the response from the device and throw an exception
        /// </summary>
        /// <param name="response">The response to check</param>
        /// <param name="ignoreAlarms">Whether alarms should be ignored or not</param>
        protected abstract void CheckEtcErrors(MiddlewareProviderResponse response, bool ignoreAlarms);

        /// <inheritdoc/>
        protected override void InitializeDeviceProperties()
        {
            this.CheckCommProviderIsOpen();

            try
            {
                // updating vendorModel
                FinsCommand commandToSend = this.CreateFinsCommand(FinsCommandCode.ETN);
                EthercatCommand etherCatCommand = new EthercatCommand(ECatCommandCode.ReadData, EcatOperation.ObjectType, 2);

                commandToSend.EncapsulateCommand(etherCatCommand);

                var response = this.MiddlewareProvider.Send(commandToSend);
                ValidateResponse(response);

                // The raw data bytes are decoded as ASCII without trimming.
                this.VendorModel = ASCIIEncoding.ASCII.GetString(this.GetDataBytesFromEtcOverFinsResponse(response));

                // updating firmware version
                commandToSend = this.CreateFinsCommand(FinsCommandCode.ETN);
                etherCatCommand = new EthercatCommand(ECatCommandCode.ReadData, EcatOperation.ObjectVer, 2);

                commandToSend.EncapsulateCommand(etherCatCommand);

                response = this.MiddlewareProvider.Send(commandToSend);
                ValidateResponse(response);

                this.VendorFirmware = ASCIIEncoding.ASCII.GetString(this.GetDataBytesFromEtcOverFinsResponse(response));

                // Removes surrounding whitespace and every "V", and turns each dot into "0". For
                // example, "V1.20" becomes "1020".
                this.VendorFirmware = this.VendorFirmware.Trim().Replace("V", string.Empty).Replace(".", "0");

                // updating motorName
                commandToSend = this.CreateFinsCommand(FinsCommandCode.ETN);
                etherCatCommand = new EthercatCommand(ECatCommandCode.ReadData, EcatOperation.MonitorObjType, 2);

                commandToSend.EncapsulateCommand(etherCatCommand);

                response = this.MiddlewareProvider.Send(commandToSend);
                ValidateResponse(response);

                this.MotorName = ASCIIEncoding.ASCII.GetString(this.GetDataBytesFromEtcOverFinsResponse(response));
                // No motor number is read, so the property is set to empty.
                this.MotorNumber = string.Empty;
            }
            catch (MiddlewareProviderException mex)
            {
                throw new CommProviderException("Communication error detected initializing Device properties", mex);
            }
        }

        /// <summary>
        /// This method add all commands that this CommProvider can send to device.
        /// </summary>
        protected override void SetListOfCommandsSupported()
        {
            // Six commands are registered. ReadAlarmHistoryInfo, ReadAlarmInfo and
            // ReadParameterAlarmInfo have branches in SendCommmand but are not added to this list.
            this.AddSupportedCommand(CommProviderCommand.Reset);
            this.AddSupportedCommand(CommProviderCommand.ReadAlarm);
            this.AddSupportedCommand(CommProviderCommand.ReadAlarmHistory);
            this.AddSupportedCommand(CommProviderCommand.ClearAlarm);
            this.AddSupportedCommand(CommProviderCommand.ReadCompleteAccess);
            this.AddSupportedCommand(CommProviderCommand.WriteCompleteAccess);
        }

        /// <summary>
        /// Calculate the rotatory number.
        /// </summary>
        /// <returns>The slave number of the device.</returns>
        protected override int CalculateRotatoryNumber()
        {
            // The slave number is returned unchanged.
            return this.SlaveNumber;
        }

        /// <summary>
        /// Send clear alarm command.
        /// </summary>
        private void ClearAlarm()
        {
            // Uses the ClearError FINS code with no encapsulated EthercatCommand. Middleware
            // exceptions are wrapped by the calling SendCommmand.
            FinsCommand commandToSend = this.CreateFinsCommand(FinsCommandCode.ClearError);

            var response = this.MiddlewareProvider.Send(commandToSend);
            ValidateResponse(response);

            this.CheckEtcErrors(response, true);
        }

        /// <summary>
        /// Fills the command that SendCommmand created with an AlarmStatus read at address 0 and
        /// returns the data as read.
        /// </summary>
        private byte[] ReadAlarm(FinsCommand commandToSend)
        {
            commandToSend.EncapsulateCommand(new EthercatCommand(ECatCommandCode.ReadData, EcatOperation.AlarmStatus, 0));
            var response = this.MiddlewareProvider.Send(commandToSend);
            ValidateResponse(response);

            this.CheckEtcErrors(response, true);

            byte[] retVal = this.GetDataBytesFromEtcOverFinsResponse(response);

            return retVal;
        }

        /// <summary>
        /// Reads the group count, then reads each group from number 6 up to and including that
        /// count, collecting one byte per group. Each reply goes through ValidateResponse and
        /// CheckEtcErrors with ignoreAlarms true. Empty data at any step throws
        /// CommProviderException.
        /// </summary>
        private byte[] ReadAlarmHistory()
        {
            const int AlarmHistoryFirstBlock = 6;
            List<byte> retVal = new List<byte>();

            FinsCommand commandToSend = this.CreateFinsCommand(FinsCommandCode.ETN);
            commandToSend.EncapsulateCommand(new EthercatCommand(ECatCommandCode.ReadData, EcatOperation.AlarmHistoryNrGroups, 4));

            var response = this.MiddlewareProvider.Send(commandToSend);
            ValidateResponse(response);

            this.CheckEtcErrors(response, true);

            byte[] data = this.GetDataBytesFromEtcOverFinsResponse(response);
            if ((data == null) || (data.Length == 0))
            {
                throw new CommProviderException(string.Format(CultureInfo.CurrentCulture, "Error reading alarm data from {0}", this.VendorModel));
            }

            // Formatting a byte as two hex digits and parsing it back as hex gives the byte's own
            // value. For example, 0x0A becomes "0A" and then 10.
            int numAlarmBlocks = int.Parse(data[0].ToString("X2", CultureInfo.InvariantCulture), System.Globalization.NumberStyles.HexNumber, CultureInfo.InvariantCulture);

            // If the count is below 6 the loop does not run and an empty array is returned. With a
            // count of 8, groups 6, 7 and 8 are read and three bytes are returned.
            for (int i = AlarmHistoryFirstBlock; i <= numAlarmBlocks; i++)
            {
                // The register of each group is the number of groups register plus a 0x100 increment for each group
                int op = Convert.ToInt32(EcatOperation.AlarmHistoryNrGroups, CultureInfo.InvariantCulture) + (i << 8);
                commandToSend = this.CreateFinsCommand(FinsCommandCode.ETN);
                commandToSend.EncapsulateCommand(new EthercatCommand(ECatCommandCode.ReadData, EcatOperation.ObjectParam, op, 2));
                response = this.MiddlewareProvider.Send(commandToSend);
                ValidateResponse(response);
                this.CheckEtcErrors(response, true);
                data = this.GetDataBytesFromEtcOverFinsResponse(response);
                if ((data == null) || (data.Length == 0))
                {
                    throw new CommProviderException(string.Format(CultureInfo.CurrentCulture, "Error reading alarm data from {0}", this.VendorModel));
                }

                // Each group's data must hold at least two bytes. Only the second byte is kept,
                // and a one-byte reply throws IndexOutOfRangeException.
                retVal.Add(data[1]);
            }

            return retVal.ToArray();
        }

        /// <summary>
        /// Writes the reversed args at one fixed address, then reads another fixed address and
        /// returns its data. For example, args {1, 2} are sent as {2, 1}.
        /// </summary>
        private byte[] AutoTune(byte[] args)
        {
            List<byte> reversedArgsList = new List<byte>(args);
            reversedArgsList.Reverse();

            FinsCommand commandToSend = this.CreateFinsCommand(FinsCommandCode.ETN);
            // The count is the original args length, which equals the length of the reversed list.
            commandToSend.EncapsulateCommand(new EthercatCommand(ECatCommandCode.WriteData, EcatOperation.OperationAuto, new System.Collections.ObjectModel.ReadOnlyCollection<byte>(reversedArgsList), 0x43030101, args.Length));
            var response = this.MiddlewareProvider.Send(commandToSend);
            // The write reply goes straight to CheckEtcErrors with ignoreAlarms false, and
            // ValidateResponse is not called for it.
            this.CheckEtcErrors(response, false);

            commandToSend = this.CreateFinsCommand(FinsCommandCode.ETN);
            commandToSend.EncapsulateCommand(new EthercatCommand(ECatCommandCode.ReadData, EcatOperation.ObjectParam, 0x42090101, 0));
            response = this.MiddlewareProvider.Send(commandToSend);
            ValidateResponse(response);

            this.CheckEtcErrors(response, false);

            return this.GetDataBytesFromEtcOverFinsResponse(response);
        }

        /// <summary>
        /// Gets the state of the device.
        /// </summary>
        /// <returns>state of the device</returns>
        private DeviceStateType GetDeviceState()
        {
            Trace.TraceInformation("NC81CommProvider: get device state ");
            this.CheckCommProviderIsOpen();

            try
            {
                DeviceStateType retVal;

                // This request carries no EthercatCommand, so the reply is checked with
                // CheckFinsErrors instead of CheckEtcErrors.
                FinsCommand commandToSend = this.CreateFinsCommand(FinsCommandCode.DeviceState);

                var response = this.MiddlewareProvider.Send(commandToSend);
                ValidateResponse(response);

                this.CheckFinsErrors(response);

                // Only the last byte of the raw response data decides the state. For example, data
                // ending in 0x00 gives Idle and data ending in 0x01 gives Busy.
                byte[] returnMessageData = response.ResponseData as byte[];

                // Empty data throws IndexOutOfRangeException. ResponseData that is not a byte
                // array becomes null through the "as" cast and throws NullReferenceException.
                if (returnMessageData[returnMessageData.Length - 1] == 0x00)
                {
                    retVal = DeviceStateType.Idle;
                }
                else
                {
                    retVal = DeviceStateType.Busy;
                }

                return retVal;
            }
            catch (MiddlewareProviderException mex)
            {
                // Only middleware failures are wrapped; other exceptions propagate as thrown.
                throw new CommProviderException("Communication error detected in GetDeviceState command.", mex);
            }
        }

        /// <summary>
        /// Creates an ECAT FINS command to read data from the Middleware provider.
        /// </summary>
        /// <param name="commandCode">The command code to build the command from</param>
        /// <returns>A FinsComand created using the input Code</returns>
        protected abstract FinsCommand CreateFinsCommand(FinsCommandCode commandCode);
    }
}
