namespace Omron.Drives.Comm.TJ1
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Linq;
    using System.Text;
    using System.Text.RegularExpressions;
    using Omron.Common.DataModel;
    using Omron.Drives.Comm.BaseCommProviders;
    using Omron.Drives.Comm.ErrorManaging;
    using Omron.Drives.Comm.MiddlewareProviderData;
    using Omron.Drives.Comm.MiddlewareProviders;
    using Omron.Drives.Comm.Protocols;

    /// <summary>
    /// The TJ1 Comm Provider class
    /// Used the command protocol configured in the drive parameters
    /// </summary>
    public class TJ1CXServerCommProvider : BaseCXServerCommProvider
    {
        /// <summary>
        /// Instance of the telnet middleware provider.
        /// </summary>
        private TelnetMiddlewareProvider telnetMiddlewareProvider;

        /// <summary>
        /// Initializes a new instance of the <see cref="TJ1CXServerCommProvider"/> class. 
        /// Constructor
        /// </summary>
        /// <param name="connection">
        /// The device connection info.
        /// </param>
        public TJ1CXServerCommProvider(ICADeviceConnection connection)
            : base(connection)
        {
        }

        /// <summary>
        /// Gets telnet middleware provider.
        /// </summary>
        public IMiddlewareProvider TelnetMiddlewareProvider
        {
            get
            {
                if (this.telnetMiddlewareProvider == null)
                {
                    this.telnetMiddlewareProvider = new TelnetMiddlewareProvider();
                    this.telnetMiddlewareProvider.Initialize(this.Connection);
                }

                return this.telnetMiddlewareProvider;
            }
        }

        /// <summary>
        /// Gets or sets the state of the device.
        /// </summary>
        /// <value>
        /// The state of the device.
        /// </value>
        /// <exception cref="CommProviderException">Communication error.</exception>
        public override DeviceStateType DeviceState
        {
            get
            {
                return this.GetDeviceState();
            }

            set
            {
                Trace.TraceInformation(string.Format(CultureInfo.CurrentCulture, "TJ1CommProvider: set device state to {0}", value.ToString()));
                try
                {
                    TelnetCommandCode tcpCommand;
                    // A DeviceConnected request releases the drive and any other value reserves
                    // it, so the telnet command picked here is the opposite of the requested state
                    // name.
                    if (value == DeviceStateType.DeviceConnected)
                    {
                        tcpCommand = TelnetCommandCode.Device_Release;
                    }
                    else
                    {
                        tcpCommand = TelnetCommandCode.Device_Reserve;
                    }

                    var command = new TelnetCommand(tcpCommand, this.MasterNumber, this.SlaveNumber);
                    MiddlewareProviderResponse response = this.TelnetMiddlewareProvider.Send(command);
                    ValidateResponse(response);

                    // The error manager is built for the telnet provider and command type so that
                    // telnet error codes are read with the matching rules.
                    IErrorManager errorManager = ErrorManagerFactory.Create(this.TelnetMiddlewareProvider.GetType(), typeof(TelnetCommand), this.Connection, this.Logger);
                    errorManager.CheckError(response.ResponseData);
                }
                catch (MiddlewareProviderException e)
                {
                    throw new CommProviderException("Error changing device state", e);
                }
            }
        }

        /// <summary>
        /// CommProvider needs to have a method for sending commands
        /// This method accepts a command and returns a response.
        /// </summary>
        /// <param name="command">Command to be sent.</param>
        /// <param name="args">TJ1 MLII has no arg parameter. </param>
        /// <returns>A Command execute result</returns>
        /// <exception cref="CommProviderException">Thrown when device state is not possible to achieve</exception>
        public override byte[] SendCommmand(CommProviderCommand command, byte[] args)
        {
            Trace.TraceInformation("TJ1CXServerCommProvider: sending {0} command", command.ToString());

            this.CheckCommProviderIsOpen();
            try
            {
                /* Drive Manager properties settings call this method when the user changes
                 * the communication settings. This method ask to commProperties to know
                 * the drive/plc modes.  But at this point commProperties has not been 
                 * assigned. That is the reason of the next lines.
                 */
                this.Options[CommProviderOptions.ASSIGNMENT_INFORMATION_ATTRIBUTE_VALUE_1] = true;
                // Both assignment flags are forced true before every dispatched command, while
                // Loopback and Commit force them false, so the flags reflect whichever call ran
                // last.
                this.Options[CommProviderOptions.ASSIGNMENT_INFORMATION_ATTRIBUTE_VALUE_2] = true;
                byte[] response = null;
                // Commands without a case here, SoftReset included, fall through with a null
                // response, and PowerCycle also returns null.
                switch (command)
                {
                    case CommProviderCommand.ClearAlarm:
                        // The boolean from PerformClearAlarm becomes a single byte, 1 when more
                        // alarms remain pending and 0 when none do.
                        response = new[] { Convert.ToByte(this.PerformClearAlarm(false)) };

                        break;

                    case CommProviderCommand.ReadAlarm:
                        response = this.PerformReadAlarm(false);

                        break;

                    case CommProviderCommand.ClearAlarmHistory:
                        response = new[] { Convert.ToByte(this.PerformClearAlarm(true)) };

                        break;

                    case CommProviderCommand.ReadAlarmHistory:
                        response = this.PerformReadAlarm(true);

                        break;

                    case CommProviderCommand.PowerCycle:
                    case CommProviderCommand.SoftReset:
                        this.PerformDriveCommand(command);

                        break;
                    
                    case CommProviderCommand.GetDriveStatus:
                        response = this.GetDriveStatus();

                        break;
                    case CommProviderCommand.GetDriveInputs:
                        response = this.GetDriveInputs();

                        break;
                }

                return response;
            }
            catch (DeviceStateException)
            {
                // A loopback is sent before the original exception is rethrown; if the loopback
                // fails, its ConnectionErrorException or AlarmDetectedException replaces the
                // DeviceStateException.
                this.Loopback();
                throw;
            }
            catch (MiddlewareProviderException e)
            {
                throw new CommProviderException(string.Format(CultureInfo.CurrentCulture, "Communication error detected sending command {0}.", command.ToString()), e);
            }
        }

        /// <summary>
        /// This method is responsible for read the value of the monitor parameters
        /// </summary>
        /// <param name="addresses">Addresses of parameters queried.</param>
        /// <returns>The response array of byte</returns>
        /// <exception cref="CommProviderException">Communication error<exception>
        public override long[] MonitorParameters(byte[] addresses)
        {
            // PerformMonitor returns exactly four bytes per address, which is the layout
            // GetMonitorValues reads.
            byte[] tmpMonitorResult = this.PerformMonitor(addresses);
            return this.GetMonitorValues(tmpMonitorResult, addresses.Length);
        }

        /// <summary>
        /// Performs a loopback for MLII protocol.
        /// </summary>
        /// <returns>True if loopback completed ok.</returns>
        /// <exception cref="AlarmDetectedException">Drive error.</exception>
        /// <exception cref="ConnectionErrorException">Communication error.</exception>
        public override bool Loopback()
        {
            this.CheckCommProviderIsOpen();
            try
            {
                // Loopback and Commit clear both assignment flags that SendCommmand sets, so the
                // MLII frames go out without the assignment information.
                this.Options[CommProviderOptions.ASSIGNMENT_INFORMATION_ATTRIBUTE_VALUE_1] = false;
                this.Options[CommProviderOptions.ASSIGNMENT_INFORMATION_ATTRIBUTE_VALUE_2] = false;
                Trace.TraceInformation("TJ1CXServerCommProvider: sending loopback");
                MLIICommand tmpCommand = new MLIICommand(MLIICommandCode.Nop);
                MiddlewareProviderResponse response = this.MiddlewareProvider.Send(tmpCommand);
                ValidateResponse(response);
                // CheckErrors raises OptionBoardException or DeviceStateException for drive-side
                // failures, and these are mapped below to alarm and connection errors.
                this.CheckErrors(response.ResponseData, typeof(MLIICommand), this.MiddlewareProvider.GetType());
                return true;
            }
            catch (OptionBoardException)
            {
                // Only the firmware string read during device initialization appears in the alarm
                // message.
                throw new AlarmDetectedException(string.Format(CultureInfo.CurrentCulture, "An MLII Alarm was detected in device {0}", this.VendorFirmware));
            }
            catch (DeviceStateException)
            {
                DriveNotFoundException e = new DriveNotFoundException("Drive not found. Please check the drive connection cables");
                throw new ConnectionErrorException("Communication error detected: Drive in wrong mode.", e);
            }
            catch (MiddlewareProviderException e)
            {
                throw new ConnectionErrorException(string.Format(CultureInfo.CurrentCulture, "Communication error detected in Loopback command: \n{0}.", e.Message), e);
            }
        }

        /// <summary>
        /// Used to save the parameters of the drive in the drive flash memory
        /// </summary>
        public override void Commit()
        {
            Trace.TraceInformation("TJ1CXServerCommProvider: send commit");
            this.CheckCommProviderIsOpen();
            try
            {
                this.Options[CommProviderOptions.ASSIGNMENT_INFORMATION_ATTRIBUTE_VALUE_1] = false;
                this.Options[CommProviderOptions.ASSIGNMENT_INFORMATION_ATTRIBUTE_VALUE_2] = false;
                // The single argument byte 0x01 is passed with the persistent write so that
                // parameters are stored in flash.
                byte[] args = new byte[] { 0x01 };
                MLIICommand tmpCommand = new MLIICommand(MLIICommandCode.PersistentWriteParameter, new ReadOnlyCollection<byte>(args));
                MiddlewareProviderResponse response = this.MiddlewareProvider.Send(tmpCommand);
                ValidateResponse(response);
                try
                {
                    this.CheckErrors(response.ResponseData, typeof(MLIICommand), this.MiddlewareProvider.GetType());
                }
                catch (DeviceStateException)
                {
                    // The loopback runs only when the error check fails after the write was sent;
                    // a failing loopback raises its own exception in place of the rethrow.
                    this.Loopback();
                    throw;
                }
            }
            catch (MiddlewareProviderException e)
            {
                throw new CommProviderException("Communication error detected in Commit command.", e);
            }
        }

        /// <summary>
        /// Writes the value passed as parameter to the TJ1 drive
        /// </summary>
        /// <param name="address">The address of the parameter to be modified</param>
        /// <param name="values">The value in byte array of the parameter</param>
        /// <exception cref="CommProviderException">Communication error<exception>
        public override void WriteParameter(long address, byte[] values)
        {
            try
            {
                // A DeviceStateException from the base read or write is reported as a missing
                // drive rather than a generic communication error.
                base.WriteParameter(address, values);
            }
            catch (DeviceStateException)
            {
                DriveNotFoundException e = new DriveNotFoundException("Drive not found. Please check the drive connection cables");
                throw new ConnectionErrorException("Communication error detected: drive not found.", e);
            }
        }

        /// <summary>
        /// Read the value of a specific parameter
        /// </summary>
        /// <param name="address">Address of the parameter to read</param>
        /// <param name="count">Number of bytes to read</param>
        /// <returns>The value of the parameter in byte format</returns>
        /// <exception cref="CommProviderException">Communication error.</exception>
        public override byte[] ReadParameter(long address, int count)
        {
            try
            {
                return base.ReadParameter(address, count);
            }
            catch (DeviceStateException)
            {
                DriveNotFoundException e = new DriveNotFoundException("Drive not found. Please check the drive connection cables");
                throw new ConnectionErrorException("Communication error detected: drive not found.", e);
            }
        }

        /// <summary>
        /// It is TJ1 And TJ1 MX2
        /// Monitor values are 4 bytes in ASCII. Some TJ1 uses little endian and others big endian
        /// </summary>
        /// <param name="tmpMonitorResult">Monitor values to convert in long format.</param>
        /// <param name="numberOfValues">Number of values in array</param>
        /// <returns>Long array with the monitor values</returns>
        protected virtual long[] GetMonitorValues(byte[] tmpMonitorResult, int numberOfValues)
        {
            var result = new List<long>();

            // Each monitor value takes 4 bytes, so the buffer must hold at least numberOfValues *
            // 4 bytes or indexing throws.
            for (var i = 0; i < numberOfValues * 4; i += 4)
            {
                long idVal;
                byte[] tmpId = new byte[4];

                // little endian
                tmpId[0] = tmpMonitorResult[i + 0];
                tmpId[1] = tmpMonitorResult[i + 1];
                tmpId[2] = tmpMonitorResult[i + 2];
                tmpId[3] = tmpMonitorResult[i + 3];

                // The 4 bytes are read as a signed 32-bit integer in host byte order, for example
                // 10 00 00 00 gives 16 on a little-endian machine, then widened to long.
                idVal = Convert.ToInt64(BitConverter.ToInt32(tmpId, 0));
                result.Add(idVal);
            }

            return result.ToArray();
        }

        /// <summary>
        /// This function actually communicates to the drive array of monitor parameter addresses requested.
        /// </summary>
        /// <param name="addresses">Addresses of monitor parameters</param>
        /// <returns>A byte array containing monitor values</returns>
        /// <exception cref="CommProviderException">Communication error.</exception>
        protected virtual byte[] PerformMonitor(byte[] addresses)
        {
            Trace.TraceInformation("TJ1CXServerCommProvider: monitor parameters");
            this.CheckCommProviderIsOpen();
            try
            {
                // The Length < 0 test can never be true, so an empty array passes this check and
                // yields a zero address word.
                if (addresses == null ||
                    addresses.Length < 0 ||
                    addresses.Length > 2)
                {
                    throw new ArgumentException("addresses byte array must contains one or two 1-byte long addresses");
                }
                
                int arrAddresses = 0;
                for (int i = 0; i < addresses.Length; i++)
                {
                    // Each address is shifted by 4 bits per position, so two addresses 0x1 and 0x2
                    // give 0x21, and any bits above the low nibble of the first address overlap
                    // the second.
                    arrAddresses |= addresses[i] << i*4;
                }

                MLIICommand tmpCommand = new MLIICommand(MLIICommandCode.Monitor, arrAddresses,0);
                MiddlewareProviderResponse response = this.MiddlewareProvider.Send(tmpCommand);
                ValidateResponse(response);
                this.CheckErrors(response.ResponseData, typeof(MLIICommand), this.MiddlewareProvider.GetType());

                CXServerResponse cxResponse = (CXServerResponse)response.ResponseData;
                List<byte> tmpMonitorResult = new List<byte>(cxResponse.DataReceivedFromMessage);

                // Only the last four bytes per address are kept, since the monitor data sits at
                // the end of the message, for example 12 bytes with 2 addresses keeps bytes 4 to
                // 11.
                tmpMonitorResult.RemoveRange(0, tmpMonitorResult.Count - (addresses.Length * 4));

                return tmpMonitorResult.ToArray();
            }
            catch (DeviceStateException)
            {
                DriveNotFoundException e = new DriveNotFoundException("Drive not found. Please check the drive connection cables");
                throw new ConnectionErrorException("Communication error detected in Loopback command.", e);
            }
            catch (MiddlewareProviderException e)
            {
                throw new ConnectionErrorException(string.Format(CultureInfo.CurrentCulture, "Communication error detected in ReadParameter command, addresses {0}.", addresses.ToString()), e);
            }
        }

        /// <summary>
        /// Calculates the rotatory number to address
        /// </summary>
        /// <returns>Proper rotatory</returns>
        protected override int CalculateRotatoryNumber()
        {
            return TJ1Helper.GetRotatoryNumber(this.SlaveNumber, this.Connection.Type);
        }

        /// <summary>
        /// Get TJ1 device properties.
        /// </summary>
        protected override void InitializeDeviceProperties()
        {
            this.VendorModel = string.Empty;
            this.VendorFirmware = string.Empty;
            this.MotorName = string.Empty;
            this.MotorNumber = string.Empty;

            string response = this.GetDeviceModel();
            // The model string is split on runs of two or more spaces, so single spaces inside a
            // field remain part of that field.
            Regex regex = new Regex(@"["" ""]{2}["" ""]*", RegexOptions.CultureInvariant);
            string[] modelData = regex.Split(response);
            // Fields fill model, firmware, motor number and motor name in order, and any missing
            // ones stay as empty strings.
            if (modelData.Length > 0)
            {
                this.VendorModel = modelData[0];
                if (modelData.Length > 1)
                {
                    this.VendorFirmware = modelData[1];
                    if (modelData.Length > 2)
                    {
                        this.MotorNumber = modelData[2];
                        if (modelData.Length > 3)
                        {
                            this.MotorName = modelData[3];
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the read command for TJ1-MLII drives.
        /// </summary>
        /// <param name="address">
        /// The address to write.
        /// </param>
        /// <param name="commandSize">
        /// The MLII command size.
        /// </param>
        /// <returns>
        /// A IBaseCommand.
        /// </returns>
        protected override IBaseCommand GetReadCommand(long address, int commandSize)
        {
            MLIICommand command = new MLIICommand(MLIICommandCode.ReadParameter, (int)address, commandSize);
            return command;
        }

        /// <summary>
        /// Gets the write command for TJ1-MLII drives.
        /// </summary>
        /// <param name="byteValue">
        /// The byte value to write.
        /// </param>
        /// <param name="address">
        /// The address to write.
        /// </param>
        /// <param name="commandSize">
        /// The MLII command size.
        /// </param>
        /// <returns>
        /// A IBaseCommand.
        /// </returns>
        protected override IBaseCommand GetWriteCommand(byte[] byteValue, long address, int commandSize)
        {
            MLIICommand command = new MLIICommand(MLIICommandCode.WriteParameter, new ReadOnlyCollection<byte>(byteValue), (int)address, commandSize, true);
            return command;
        }

        /// <summary>
        /// Set List of commands supported.
        /// </summary>
        protected override void SetListOfCommandsSupported()
        {
            this.AddSupportedCommand(CommProviderCommand.ClearAlarm);
            this.AddSupportedCommand(CommProviderCommand.ClearAlarmHistory);
            this.AddSupportedCommand(CommProviderCommand.ReadAlarm);
            this.AddSupportedCommand(CommProviderCommand.ReadAlarmHistory);
            this.AddSupportedCommand(CommProviderCommand.PowerCycle);
            this.AddSupportedCommand(CommProviderCommand.GetDriveInputs);
            this.AddSupportedCommand(CommProviderCommand.GetDriveStatus);
        }

        /// <summary>
        /// Verify and call the right method of alarm communication depending of the device.
        /// </summary>
        /// <param name="readAlarmHistory">Indicates whether to read alarm history or not.</param>
        /// <returns>Alarm information</returns>
        protected virtual byte[] PerformReadAlarm(bool readAlarmHistory)
        {
            ITJ1AlarmStrategy strategy = TJ1AlarmStrategyFactory.Create(this.Connection, this);

            return strategy.PerformReadAlarm(readAlarmHistory);
        }

        /// <summary>
        /// Converts the response of telnet commands into byte array
        /// </summary>
        /// <param name="textResponse">The response of telnet command</param>
        /// <returns>The response in byte array format</returns>
        private static byte[] GetBytesFromNumericString(string textResponse)
        {
            // Everything from the first dot on is cut off, so the text must contain a dot, or
            // Remove throws on the -1 index.
            textResponse = textResponse.Remove(textResponse.IndexOf(".", StringComparison.Ordinal));
            long longResponse;
            if (!long.TryParse(textResponse, out longResponse))
            {
                throw new CommProviderException(string.Format(CultureInfo.CurrentCulture, "The response is not a long value"));
            }

            // The result is always the 8 bytes of the long in host byte order, for example
            // "5.0000" gives 05 followed by seven zero bytes on a little-endian machine.
            return BitConverter.GetBytes(longResponse);
        }

        /// <summary>
        /// Performs the clear alarm
        /// </summary>
        /// <param name="clearAlarmHistory">Indicates if the alarm history needs to be cleared</param>
        /// <returns>True if more alarms pending. False if no more alarms pending.</returns>
        private bool PerformClearAlarm(bool clearAlarmHistory)
        {
            bool areMoreAlarms = false;
            // The argument byte is 1 to clear the alarm history and 0 to clear the current alarm.
            int alarmBit = clearAlarmHistory ? 1 : 0;
            byte[] args = new byte[] { Convert.ToByte(alarmBit) };
            MLIICommand command = new MLIICommand(MLIICommandCode.AlarmClear, new ReadOnlyCollection<byte>(args));
                                                          
            MiddlewareProviderResponse response = this.MiddlewareProvider.Send(command);
            ValidateResponse(response);
            // The error check is run with the FINS command type even though the command sent is an
            // MLII command.
            this.CheckErrors(response.ResponseData, typeof(FinsCommand), this.MiddlewareProvider.GetType());
            CXServerResponse cxResponse = (CXServerResponse)response.ResponseData;
            // The second byte of the reply carries the MLII status that shows whether further
            // alarms are pending.
            areMoreAlarms = TJ1Helper.CheckMLIIStatus(cxResponse.DataReceivedFromMessage[1]);

            return areMoreAlarms;
        }

        /// <summary>
        /// Gets the device model.
        /// </summary>
        /// <returns>
        /// The model.
        /// </returns>
        private string GetDeviceModel()
        {
            Trace.TraceInformation("Tj1CommProvider: getting device model");
            this.CheckCommProviderIsOpen();
            try
            {
                FinsCommand command = new FinsCommand(FinsCommandCode.GetVendorModelAndFirmware, this.MasterNumber, this.DA2Number);
                MiddlewareProviderResponse response = this.MiddlewareProvider.Send(command);
                ValidateResponse(response);
                this.CheckErrors(response.ResponseData, typeof(FinsCommand), this.MiddlewareProvider.GetType());
                CXServerResponse cxResponse = (CXServerResponse)response.ResponseData;
                string resultValue = Encoding.ASCII.GetString(cxResponse.DataReceivedFromMessage.ToArray());
                return resultValue;
            }
            catch (MiddlewareProviderException e)
            {
                throw new CommProviderException(string.Format(CultureInfo.CurrentCulture, "Communication error detected in GetDeviceModel command."), e);
            }
        }

        /// <summary>
        /// Performs a check of drive state
        /// </summary>
        /// <returns>The device state</returns>
        private DeviceStateType GetDeviceState()
        {
            Trace.TraceInformation("Tj1CommProvider: get device state ");
            this.CheckCommProviderIsOpen();
            try
            {
                DeviceStateType result;
                FinsCommand command = new FinsCommand(FinsCommandCode.DeviceStatus, this.MasterNumber, this.DA2Number);
                MiddlewareProviderResponse response = this.MiddlewareProvider.Send(command);
                ValidateResponse(response);
                this.CheckErrors(response.ResponseData, typeof(FinsCommand), this.MiddlewareProvider.GetType());

                CXServerResponse cxResponse = (CXServerResponse)response.ResponseData;
                byte[] resultValue = cxResponse.DataReceivedFromMessage.ToArray();

                // If byte is 00 the drive is connected if its 01 disconnected
                if (resultValue[resultValue.Length - 1] == 0)
                {
                    result = DeviceStateType.DeviceConnected;
                }
                else
                {
                    result = DeviceStateType.DeviceDisconnected;
                }

                return result;
            }
            catch (MiddlewareProviderException e)
            {
                throw new CommProviderException("Communication error detected in GetDeviceState command.", e);
            }
        }

        /// <summary>
        /// Performs one of the drive command: Power/Soft Cycle
        /// </summary>
        /// <param name="command">The command to perform</param>
        private void PerformDriveCommand(CommProviderCommand command)
        {
            Trace.TraceInformation(string.Format(CultureInfo.CurrentCulture, "TJ1CommProvider: perform a power cycle"));
            try
            {
                TelnetCommandCode tcpCommand = TelnetCommandCode.Drive_Setup;
                // Drive setup addresses the drive by its rotatory number first, and the cycle or
                // reset command that follows carries no target of its own.
                TelnetCommand commandSetup = new TelnetCommand(tcpCommand, this.Rotatory);
                MiddlewareProviderResponse response = this.TelnetMiddlewareProvider.Send(commandSetup);
                ValidateResponse(response);
                this.CheckErrors(response.ResponseData, typeof(TelnetCommand), this.TelnetMiddlewareProvider.GetType());
                if (command == CommProviderCommand.PowerCycle)
                {
                    tcpCommand = TelnetCommandCode.Power_Cycle;
                }
                else if (command == CommProviderCommand.SoftReset)
                {
                    tcpCommand = TelnetCommandCode.Soft_Reset;
                }
                else
                {
                    // Only PowerCycle and SoftReset map to a telnet command, and any other value
                    // throws after the setup has already been sent.
                    throw new NotImplementedException(string.Format(CultureInfo.CurrentCulture, "No telnet command implemented for {0} command", command.ToString()));
                }

                commandSetup = new TelnetCommand(tcpCommand, null);
                response = this.TelnetMiddlewareProvider.Send(commandSetup);
                ValidateResponse(response);
                this.CheckErrors(response.ResponseData, typeof(TelnetCommand), this.TelnetMiddlewareProvider.GetType());
            }
            catch (MiddlewareProviderException e)
            {
                throw new CommProviderException(string.Format(CultureInfo.CurrentCulture, "Error performing {0}", command.ToString()), e);
            }
        }

        /// <summary>
        /// Performs a Get drive inputs command.
        /// </summary>
        /// <returns>The drive inputs in byte format</returns>
        private byte[] GetDriveInputs()
        {
            Trace.TraceInformation(string.Format(CultureInfo.CurrentCulture, "TJ1CommProvider: get drive inputs"));
            try
            {
                TelnetCommandCode tcpCommand = TelnetCommandCode.Drive_Inputs;
                TelnetCommand command = new TelnetCommand(tcpCommand, this.Rotatory);
                MiddlewareProviderResponse response = this.TelnetMiddlewareProvider.Send(command);
                ValidateResponse(response);
                this.CheckErrors(response.ResponseData, typeof(TelnetCommand), this.TelnetMiddlewareProvider.GetType());

                var textResponse = response.ResponseData.ToString();
                if (string.IsNullOrEmpty(textResponse))
                {
                    throw new MiddlewareProviderException("The response of the Drive_Inputs message cannot be empty");
                }

                return GetBytesFromNumericString(textResponse);
            }
            catch (MiddlewareProviderException e)
            {
                // This message names a power cycle even though the call is reading the drive
                // inputs.
                throw new CommProviderException("Error performing power cycle", e);
            }
        }

        /// <summary>
        /// Performs a Get drive status command.
        /// </summary>
        /// <returns>The drive status in byte format</returns>
        private byte[] GetDriveStatus()
        {
            Trace.TraceInformation(string.Format(CultureInfo.CurrentCulture, "TJ1CommProvider: get drive status"));

            try
            {
                TelnetCommandCode tcpCommand = TelnetCommandCode.Device_Status;
                TelnetCommand command = new TelnetCommand(tcpCommand, this.Rotatory);
                MiddlewareProviderResponse response = this.TelnetMiddlewareProvider.Send(command);
                ValidateResponse(response);
                this.CheckErrors(response.ResponseData, typeof(TelnetCommand), this.TelnetMiddlewareProvider.GetType());

                var textResponse = response.ResponseData.ToString();
                if (string.IsNullOrEmpty(textResponse))
                {
                    throw new MiddlewareProviderException("The response of the Drive_Status message cannot be empty");
                }

                return GetBytesFromNumericString(textResponse);
            }
            catch (MiddlewareProviderException e)
            {
                // This message names a power cycle even though the call is reading the drive
                // status.
                throw new CommProviderException("Error performing power cycle", e);
            }
        }
    }
}
