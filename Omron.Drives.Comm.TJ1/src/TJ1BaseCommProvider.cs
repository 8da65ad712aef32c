namespace Omron.Drives.Comm.TJ1
{
    #region namespaces
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Text;
    using System.Text.RegularExpressions;
    using Omron.Common.DataModel;
    using Omron.Drives.Comm.BaseCommProviders;
    using Omron.Drives.Comm.MiddlewareProviderData;
    using Omron.Drives.Comm.MiddlewareProviders;
    using Omron.Drives.Comm.Protocols;
    #endregion

    /// <summary>
    /// Base communication provider for TJ1 boards, using FINS/MLII commands and a telnet middleware.
    /// </summary>
    public abstract class TJ1BaseCommProvider : BaseCommProvider
    {
        /// <summary>
        /// The telnet middleware provider.
        /// </summary>
        private TelnetMiddlewareProvider telnetMiddlewareProvider;

        /// <summary>
        /// Initializes a new instance of the <see cref="TJ1BaseCommProvider"/> class.
        /// </summary>
        /// <param name="connection">
        /// The connection.
        /// </param>
        public TJ1BaseCommProvider(ICADeviceConnection connection)
            : base(connection)
        {
            // The board counts as stand-alone unless the config string holds "STANDALONE:0". A
            // config string without any STANDALONE entry is therefore stand-alone.
            this.IsStandAlone = !connection.ConfigString.Contains("STANDALONE:0");
        }

        /// <summary>
        /// Gets a value indicating whether [is stand alone].
        /// </summary>
        /// <value><c>true</c> if [is stand alone]; otherwise, <c>false</c>.</value>
        public bool IsStandAlone { get; private set; }

        /// <summary>Gets or sets the device state.</summary>
        /// <value>Device state.</value>
        public override DeviceStateType DeviceState
        {
            get
            {
                // Each read sends a DeviceStateRead to the board; the state is never cached.
                return this.GetDeviceState();
            }

            set
            {
                // Stand-alone boards switch mode through telnet run/stop commands, and the others
                // go through the FINS PLC mode sequence.
                if (this.IsStandAlone)
                {
                    this.SetStandAloneDeviceState(value);
                    return;
                }

                this.SetNoStandAloneDeviceState(value);
            }
        }

        /// <summary>
        /// Gets the telnet middleware provider.
        /// </summary>
        /// <value>The telnet middleware provider.</value>
        /// <exception cref="MiddlewareProviderException">
        /// Error encountered when needed the telnet middleware. Check the connection with the drive board.
        /// </exception>
        public IMiddlewareProvider TelnetMiddlewareProvider
        {
            get
            {
                // Created and initialised on first use only. Close disposes it and sets it to
                // null, so the next access after a close builds a new one.
                if (this.telnetMiddlewareProvider == null)
                {
                    this.telnetMiddlewareProvider = new TelnetMiddlewareProvider();                    
                    telnetMiddlewareProvider.Initialize(this.Connection);
                }

                return this.telnetMiddlewareProvider;
            }
        }

        /// <summary>
        /// Checks for MLII error codes.
        /// </summary>
        /// <param name="response">
        /// The response from the drive.
        /// </param>
        internal abstract void CheckMLIIResponse(MiddlewareProviderResponse response);

        /// <summary>
        /// Checks for FINS error codes.
        /// </summary>
        /// <param name="response">
        /// The response from the drive.
        /// </param>
        internal abstract void CheckFinsResponse(MiddlewareProviderResponse response);

        /// <summary>
        /// Gets the response's bytes.
        /// </summary>
        /// <param name="response">
        /// The response containing the bytes.
        /// </param>
        /// <returns>
        /// Raw byte response.
        /// </returns>
        internal abstract byte[] GetResponseBytes(MiddlewareProviderResponse response);

        /// <summary>
        /// Sets the middleware provider used by this communication provider.
        /// </summary>
        protected abstract void SetMiddlewareProvider();

        /// <summary>
        /// Performs a handshake with a device.
        /// </summary>
        /// <returns>
        /// True if the middleware provider could be initialized.
        /// </returns>
        /// <exception cref="CommProviderException">
        /// Error detected performing the open.
        /// </exception>
        public override bool Open()
        {
            Trace.TraceInformation("CommProvider: open " + this.Connection.BoardName);
            try
            {
                this.Initialize();
                bool initialized = true;

                this.SetMiddlewareProvider();

                // When SetMiddlewareProvider leaves no provider, Open returns true without a
                // loopback and without reading the device properties.
                if (this.MiddlewareProvider != null)
                {
                    initialized = this.MiddlewareProvider.Initialize(this.Connection);
                    if (initialized)
                    {
                        try
                        {
                            // Reachability is checked before the device properties are read.
                            initialized = this.Loopback();
                        }
                        catch (AlarmDetectedException)
                        {
                            initialized = true;
                        }
                        catch (OptionBoardException)
                        {
                            initialized = true;
                        }                        
                    }

                    if (initialized)
                    {
                        this.InitializeDeviceProperties();
                        Trace.TraceInformation("VENDOR MODEL: {0}", this.VendorModel);

                        // MX2 drives report the firmware as a hex string, which is traced as its
                        // decimal value; "1A" is traced as 26.
                        if (this.VendorModel.Contains("MX2"))
                        {
                            Trace.TraceInformation("VENDOR FIRMWARE: {0}", int.Parse(this.VendorFirmware, NumberStyles.HexNumber));
                        }
                        else
                        {
                            Trace.TraceInformation("VENDOR FIRMWARE: {0}", this.VendorFirmware);
                        }

                        Trace.TraceInformation("MOTOR NAME: {0}", this.MotorName);
                        Trace.TraceInformation("MOTOR NUMBER: {0}", this.MotorNumber);
                    }
                }

                return initialized;
            }
            catch (MiddlewareProviderException ex)
            {
                throw new CommProviderException("Error opening the middleware provider.", ex);
            }
        }

        /// <summary>
        /// Closes the current communications and clear all the variables used. The middleware provider
        /// in use is closed too.
        /// </summary>
        /// <exception cref="CommProviderException">
        /// Error detected performing the close procedure.
        /// </exception>
        public override void Close()
        {
            Trace.TraceInformation("CommProvider: closing " + this.Connection.BoardName);
            try
            {
                if (this.MiddlewareProvider != null)
                {
                    this.MiddlewareProvider.Close();
                    this.MiddlewareProvider.Dispose();
                    // Clearing the reference makes later Close or Dispose calls skip this
                    // provider.
                    this.MiddlewareProvider = null;
                }

                if (this.telnetMiddlewareProvider != null)
                {
                    this.telnetMiddlewareProvider.Close();
                    this.telnetMiddlewareProvider.Dispose();
                    this.telnetMiddlewareProvider = null;
                }
            }
            catch (MiddlewareProviderException ex)
            {
                throw new CommProviderException("Error closing the middleware provider.", ex);
            }
        }

        /// <summary>
        /// Performs commands with no data to or from a device.
        /// </summary>
        /// <param name="command">
        /// The command to be performed.
        /// </param>
        /// <param name="args">
        /// Not used.
        /// </param>
        /// <returns>
        /// A byte array containing all the alarms in the device.
        /// </returns>
        /// <exception cref="CommProviderException">
        /// Error detected sending the command.
        /// </exception>
        /// <exception cref="DeviceStateException">
        /// The device is not in the correct state to perform the command.
        /// </exception>
        public override byte[] SendCommmand(CommProviderCommand command, byte[] args)
        {
            // The next two flags stay set after the call. Loopback sets both to false, so every
            // path that needs them sets them itself before sending.
            this.CheckCommProviderIsOpen();

            try
            {
                byte[] result = null;

                this.Options[CommProviderOptions.UseMdc] = true; // use MDC as MCP is not supported on TJ1 boards
                this.Options[CommProviderOptions.UseMlii] = true; // use MLII as MCP is not supported on TJ1 boards

                switch (command)
                {
                    case CommProviderCommand.ClearAlarm:
                        // PerformClearAlarm either returns true or throws, so a successful clear
                        // always yields { 1 }.
                        result = new[] { Convert.ToByte(this.PerformClearAlarm(false)) };
                        break;
                    case CommProviderCommand.ReadAlarm:
                        result = this.PerformReadAlarm(false);
                        break;
                    case CommProviderCommand.ClearAlarmHistory:
                        result = new[] { Convert.ToByte(this.PerformClearAlarm(true)) };
                        break;
                    case CommProviderCommand.ReadAlarmHistory:
                        result = this.PerformReadAlarm(true);
                        break;
                    case CommProviderCommand.PowerCycle:
                    case CommProviderCommand.DriveRun:
                        this.PerformDriveCommand(command);
                        break;
                    case CommProviderCommand.DriveStatus:
                        result = this.GetDriveStatus();
                        break;
                    case CommProviderCommand.DriveInputs:
                        result = this.GetDriveInputs();
                        break;
                }

                return result;
            }
            catch (DeviceStateException)
            {
                // try de loopback to check if the device is contacted                                
                this.Loopback();

                throw;
            }
            catch (MiddlewareProviderException ex)
            {
                // All exceptions thrown by the MiddlewareProvider derive from the MiddlewareProviderException
                throw new CommProviderException(
                   string.Format(
                       CultureInfo.CurrentCulture,
                       "Communication error detected sending command {0}.",
                       command.ToString()),
                   ex);
            }
        }

        /// <summary>Monitors one or two parameters.</summary>
        /// <param name="addresses">The X2 addresses.</param>
        /// <returns>Returns the values of the addresses</returns>
        public override long[] MonitorParameters(byte[] addresses)
        {
            Trace.TraceInformation("TJ1: monitor parameters");
            this.CheckCommProviderIsOpen();

            try
            {
                // validate the byte array to contains one or two 1-byte long addresses
                if (addresses == null || addresses.Length < 0 || addresses.Length > 2)
                {
                    throw new ArgumentException("addresses byte array must contains one or two 1-byte long addresses");
                }

                // get the X2 MLII addresses as a 4-byte long integer
                var x2 = 0;
                // Each further address is shifted four bits to the left of the one before it.
                for (var i = 0; i < addresses.Length; i++)
                {
                    x2 |= (addresses[i] << (i * 4));
                }

                var command = new FinsCommand(
                    FinsCommandCode.GeneralRead,
                    this.MasterNumber,
                    this.DA2Number,
                    this.SlaveNumber);

                var setMlii = new MLIICommand(MLIICommandCode.SetMlii);
                var readX2 = new MLIICommand(MLIICommandCode.TJ1ReadX2, x2, 0);

                command.EncapsulateCommand(setMlii);
                command.EncapsulateCommand(readX2);

                var response = this.MiddlewareProvider.Send(command);
                BaseCommProvider.ValidateResponse(response);

                this.CheckFinsResponse(response);
                this.CheckMLIIResponse(response);

                // extract the MLII command from the answer.
                var responseBytes = this.GetResponseBytes(response);

                var addressesValues = new List<long>();
                // Runs once per requested address, and each pass reads four bytes.
                for (var i = 0; i < addresses.Length * 4; i += 4)
                {
                    // Each value is four bytes starting at offset 35 of the raw response, one
                    // block per address. With two addresses the values sit at offsets 35-38 and
                    // 39-42.
                    var tempBytes = new[] 
                    { 
                        responseBytes[35 + i], 
                        responseBytes[35 + i + 1], 
                        responseBytes[35 + i + 2], 
                        responseBytes[35 + i + 3]
                    };
                    // BitConverter reads the four bytes in machine byte order, which is
                    // little-endian on .NET Framework. The signed 32-bit result is sign-extended
                    // into the long.
                    var value = Convert.ToInt64(BitConverter.ToInt32(tempBytes, 0));
                    addressesValues.Add(value);
                }

                var resultingValues = addressesValues.ToArray();

                return resultingValues;
            }
            catch (MiddlewareProviderException ex)
            {
                // All exceptions thrown by the MiddlewareProvider derive from the MiddlewareProviderException
                throw new CommProviderException(
                    string.Format(
                        CultureInfo.CurrentCulture,
                        "Communication error detected in MonitorParameter command, addresses {0}",
                        addresses.ToString()),
                    ex);
            }
        }

        /// <summary>
        /// Sends a loop back command to a device.
        /// </summary>
        /// <returns>
        /// True if the device responds to the command.
        /// </returns>
        /// <exception cref="OptionBoardException">If the response was valid but the status is not OK.</exception>
        /// <exception cref="ConnectionErrorException">Drive could not be reached.</exception>
        public override bool Loopback()
        {
            this.CheckCommProviderIsOpen();

            try
            {
                Trace.TraceInformation("TJ1 - CommProvider: sending loopback");

                this.Options[CommProviderOptions.UseMdc] = false; 
                this.Options[CommProviderOptions.UseMlii] = false;

                var command = new FinsCommand(
                    FinsCommandCode.GeneralRead, this.MasterNumber, this.DA2Number, this.SlaveNumber);

                var enableMlii = new MLIICommand(MLIICommandCode.SetMlii);
                var loopback = new MLIICommand(MLIICommandCode.Loopback);
                command.EncapsulateCommand(enableMlii);
                command.EncapsulateCommand(loopback);

                var response = this.MiddlewareProvider.Send(command);

                BaseCommProvider.ValidateResponse(response);
                this.CheckFinsResponse(response);
                this.CheckMLIIResponse(response);

                return true;
            }
            catch (OptionBoardException)
            {
                var message = "An MLII Alarm was detected in device {0}";
                throw new AlarmDetectedException(string.Format(CultureInfo.CurrentCulture, message, this.VendorFirmware));
            }
            catch (DeviceStateException)
            {
                var driveNotFoundException = new DriveNotFoundException("Drive not found. Please check the drive connection cables");
                throw new ConnectionErrorException("Communication error detected: drive not found.", driveNotFoundException);
            }
            catch (MiddlewareProviderException ex)
            {
                // All exceptions thrown by the MiddlewareProvider derive from the MiddlewareProviderException
                throw new ConnectionErrorException(
                    string.Format(
                        CultureInfo.CurrentCulture,
                        "Communication error detected in Loopback command: \n{0}.",
                        ex.Message),
                    ex);
            }
        }

        /// <summary>
        /// Sends a commit to a device.
        /// </summary>
        /// <exception cref="CommProviderException">
        /// Error detected in the commit command.
        /// </exception>
        public override void Commit()
        {
            Trace.TraceInformation("TJ1 - CommProvider: send commit");
            this.CheckCommProviderIsOpen();

            try
            {
                this.Options[CommProviderOptions.UseMdc] = true; // use MDC as MCP is not supported on TJ1 boards
                this.Options[CommProviderOptions.UseMlii] = true; // use MLII as MCP is not supported on TJ1 boards

                byte[] data = new byte[] { 0x01 };
                var command = new FinsCommand(FinsCommandCode.GeneralRead, this.MasterNumber, this.DA2Number, this.SlaveNumber);
                // The data byte 0x01 is the commit argument. The commit is encapsulated before
                // SetMlii(true), the same order PerformClearAlarm uses, while the read and write
                // paths put SetMlii(false) first.
                var commitCommand = new MLIICommand(MLIICommandCode.Commit, new ReadOnlyCollection<byte>(data), null, 0, false);
                var setMlii = new MLIICommand(MLIICommandCode.SetMlii, true);

                command.EncapsulateCommand(commitCommand);
                command.EncapsulateCommand(setMlii);

                var response = this.MiddlewareProvider.Send(command);
                BaseCommProvider.ValidateResponse(response);
                this.CheckFinsResponse(response);
                this.CheckMLIIResponse(response);
            }
            catch (MiddlewareProviderException ex)
            {
                throw new CommProviderException("Communication error detected in Commit command", ex);
            }
        }

        /// <summary>
        /// Sends a write data command to a device. This command is not a Telnet command.
        /// </summary>
        /// <param name="address">
        /// The address.
        /// </param>
        /// <param name="values">
        /// The values. Each line in the values being a 4 byte with the less significative byte first.
        /// </param>
        /// <exception cref="CommProviderException">
        /// Error detected in the write command.
        /// </exception>
        public override void WriteParameter(long address, byte[] values)
        {
            try
            {
                this.CheckCommProviderIsOpen();

                var command = new FinsCommand(
                    FinsCommandCode.GeneralRead, this.MasterNumber, this.DA2Number, this.SlaveNumber);

                var setMlii = new MLIICommand(MLIICommandCode.SetMlii, false);

                var valuesToSend = this.GetMLIIWriteValueBytes(values);

                MLIICommandCode writeMLIICommand;
                // Firmware family type id 0 selects the TJ1-specific write code, and every other
                // family uses the generic one.
                if (this.Connection.Firmware.Model.Family.Type.Id == 0)
                {
                    writeMLIICommand = MLIICommandCode.TJ1WriteParameter;
                }
                else
                { 
                    writeMLIICommand = MLIICommandCode.WriteParameter;
                }

                // values.Length is sent as the count, while the payload is the reversed byte list.
                var writeParameter = new MLIICommand(
                    writeMLIICommand,
                    new ReadOnlyCollection<byte>(valuesToSend),
                    (int)address,
                    values.Length,
                    true);

                command.EncapsulateCommand(setMlii);
                command.EncapsulateCommand(writeParameter);

                var response = this.MiddlewareProvider.Send(command);
                BaseCommProvider.ValidateResponse(response);
                this.CheckFinsResponse(response);
                this.CheckMLIIResponse(response);
            }
            catch (DeviceStateException)
            {
                var driveNotFoundException = new DriveNotFoundException("Drive not found. Please check the drive connection cables");
                throw new ConnectionErrorException("Communication error detected: drive not found.", driveNotFoundException);
            }
        }

        /// <summary>
        /// Sends a read data command to a device. This command is not a Telnet command.
        /// </summary>
        /// <param name="address">
        /// The address.
        /// </param>
        /// <param name="count">
        /// Not used.
        /// </param>
        /// <returns>
        /// Array of bytes containing the returned values by the device.
        /// </returns>
        /// <exception cref="CommProviderException">
        /// Error detected in the read command.
        /// </exception>
        /// <exception cref="ConnectionErrorException">Drive could not be reached.</exception>
        public override byte[] ReadParameter(long address, int count)
        {
            try
            {
                this.CheckCommProviderIsOpen();

                var command = new FinsCommand(
                    FinsCommandCode.GeneralRead, this.MasterNumber, this.DA2Number, this.SlaveNumber);

                var setMlii = new MLIICommand(MLIICommandCode.SetMlii, false);
                // count goes to the drive as the read length and also decides how many value bytes
                // GetMLIIReadValueBytes takes.
                var readParameter = new MLIICommand(MLIICommandCode.ReadParameter, (int)address, count);

                command.EncapsulateCommand(setMlii);
                command.EncapsulateCommand(readParameter);

                MiddlewareProviderResponse response;
                try
                {
                    // Only the send is wrapped here. Errors raised while checking the response
                    // propagate as they are.
                    response = this.MiddlewareProvider.Send(command);
                }
                catch (MiddlewareProviderException ex)
                {
                    throw new CommProviderException("Error in ReadParameter command", ex);
                }

                BaseCommProvider.ValidateResponse(response);
                this.CheckFinsResponse(response);
                this.CheckMLIIResponse(response);

                var responseBytes = new List<byte>(this.GetResponseBytes(response));

                return this.GetMLIIReadValueBytes(count, responseBytes);
            }
            catch (DeviceStateException)
            {
                var driveNotFoundException = new DriveNotFoundException("Drive not found. Please check the drive connection cables");
                throw new ConnectionErrorException("Communication error detected: drive not found.", driveNotFoundException);
            }
        }

        /// <summary>
        /// Disposes the connection to a device. It calls the <code>Dispose</code> internal method.
        /// </summary>
        public override void Dispose()
        {
            this.Dispose(true);
            // Dispose(true) already releases everything, so finalisation is skipped.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Gets the MLII bytes used to write a value to the drive.
        /// </summary>
        /// <param name="values">The values to be written.</param>
        /// <returns>MLII representation of the values to be written.</returns>
        protected virtual List<byte> GetMLIIWriteValueBytes(byte[] values)
        {
            // Reverses the caller's byte order before sending. With the least significant byte
            // first, { 0x01, 0x02, 0x03, 0x04 } goes out as { 0x04, 0x03, 0x02, 0x01 }.
            var valuesToSend = new List<byte>(values);            
            valuesToSend.Reverse();
            return valuesToSend;
        }

        /// <summary>
        /// Gets the value of the response's bytes.
        /// </summary>
        /// <param name="count">The number of values asked by the read operation.</param>
        /// <param name="responseBytes">The bytes of a response to a read operation.</param>
        /// <returns>The value encapsulated in the response's bytes.</returns>
        protected virtual byte[] GetMLIIReadValueBytes(int count, List<byte> responseBytes)
        {
            var valueBytes = new List<byte>();
            // Takes count bytes from offset 37 upward and pads with zeros to at least four bytes.
            // For count 2 the result is { r[37], r[38], 0x00, 0x00 }; a count above 4 gives more
            // than four bytes with no padding.
            for (var i = (36 + count); i > 36; i--)
            {
                valueBytes.Add(responseBytes[i]);
            }

            valueBytes.Reverse();
            while (valueBytes.Count < 4)
            {
                valueBytes.Add(0x00);
            }

            return valueBytes.ToArray();
        }

        /// <summary>
        /// Gets the device model.
        /// </summary>
        /// <returns>The device model.</returns>
        /// <exception cref="CommProviderException">Error detected executing the command.</exception>
        protected virtual string GetDeviceModel()
        {
            Trace.TraceInformation("TJ1 - CommProvider: getting device model");
            this.CheckCommProviderIsOpen();

            try
            {
                var command = new FinsCommand(FinsCommandCode.ControllerDataRead, this.MasterNumber, this.DA2Number, this.SlaveNumber);
                var response = this.MiddlewareProvider.Send(command);
                BaseCommProvider.ValidateResponse(response);
                this.CheckFinsResponse(response);

                // Starts with the 16-byte FINS header, and the rest is ASCII text.
                var responseBytes = new List<byte>(this.GetResponseBytes(response));

                // Remove the 16 bytes with the fins command response header
                responseBytes.RemoveRange(0, 16);

                var result = Encoding.ASCII.GetString(responseBytes.ToArray());

                return result;
            }
            catch (MiddlewareProviderException ex)
            {
                throw new CommProviderException("Communication error detected in GetDeviceModel command.", ex);
            }
        }

        /// <summary>
        /// Retrieves all device properties.
        /// </summary>
        protected override void InitializeDeviceProperties()
        {
            this.VendorModel = string.Empty;
            this.VendorFirmware = string.Empty;
            this.MotorName = string.Empty;
            this.MotorNumber = string.Empty;

            var textResponse = this.GetDeviceModel();

            // The character class holds a quote and a space, so the text is split on runs of two
            // or more of those characters. A single space stays inside a token, so "A  B  C  D"
            // gives four tokens while "A B" stays one.
            var split = new Regex("[\" \"]{2}[\" \"]*", RegexOptions.CultureInvariant);

            var tokens = split.Split(textResponse);

            // Token order is model, firmware, motor number, then motor name. Every property was
            // reset to empty first, so a short reply leaves the remaining properties empty rather
            // than keeping values from an earlier open.
            if (tokens.Length > 0)
            {
                this.VendorModel = tokens[0];
                if (tokens.Length > 1)
                {
                    this.VendorFirmware = tokens[1];
                    if (tokens.Length > 2)
                    {
                        this.MotorNumber = tokens[2];
                        if (tokens.Length > 3)
                        {
                            this.MotorName = tokens[3];
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Releases protected resources. Concrete implementations in derived classes should release the connection before
        /// releasing the implementation communications
        /// </summary>
        /// <param name="disposing">
        /// True if called from an explicit call to dispose the implementation.
        /// </param>
        protected virtual void Dispose(bool disposing)
        {
            // Dispose managed resources.
            if (disposing)
            {
                if (this.telnetMiddlewareProvider != null)
                {
                    // Close, called below, also closes and disposes both providers.
                    this.telnetMiddlewareProvider.Close();
                }

                // Close runs only when the main provider is still set.
                if (this.MiddlewareProvider != null)
                {
                    this.Close();
                }
            }
        }

        /// <summary>
        /// Gets the MLII command from the CommandResponse.
        /// </summary>
        /// <param name="responseBytes">
        /// The response bytes from the drive.
        /// </param>
        /// <returns>
        /// MLII command byte array.
        /// </returns>
        /// <exception cref="InvalidReplyLengthException">
        /// The response is too short.
        /// </exception>
        protected byte[] GetMLIIoFINSresponse(List<byte> responseBytes)
        {
            // 48 is the 16-byte FINS header plus the 32-byte MLII block. Only those 32 bytes are
            // returned, and anything after byte 47 is dropped.
            if (responseBytes.Count < 48)
            {
                throw new InvalidReplyLengthException("Response from drive too short.", responseBytes.ToArray());
            }

            var mlllResult = responseBytes.GetRange(16, 32).ToArray();
            return mlllResult;
        }

        /// <summary>
        /// Gets value of a text response.
        /// </summary>
        /// <param name="textResponse">
        /// The text response.
        /// </param>
        /// <returns>
        /// The result as byte array.
        /// </returns>
        /// <exception cref="CommProviderException">
        /// The response cannot be parsed as a long value.
        /// </exception>
        private static byte[] GetBytesFromNumericString(string textResponse)
        {
            // Expects a decimal point in the text and keeps only the integer part before it. For
            // example "12.0000" parses as 12 and is returned as the 8 little-endian bytes of a
            // long.
            textResponse = textResponse.Remove(textResponse.IndexOf(".", StringComparison.Ordinal));

            long longResult;
            if (!long.TryParse(textResponse, out longResult))
            {
                throw new CommProviderException(
                    string.Format(CultureInfo.CurrentCulture, "The response is not a long value"));
            }

            var result = BitConverter.GetBytes(longResult);

            return result;
        }

        /// <summary>
        /// Checks if the telnet response is a provider response error.
        /// </summary>
        /// <param name="response">
        /// The response.
        /// </param>
        /// <exception cref="MiddlewareProviderException">
        /// The telnet response contains an error.
        /// </exception>
        private void CheckTelnetResponse(MiddlewareProviderResponse response)
        {
            var textResponse = response.ResponseData.ToString();

            this.CheckErrors(textResponse, typeof(TelnetCommand), this.TelnetMiddlewareProvider.GetType());
        }

        /// <summary>
        /// Gets the device state.
        /// </summary>
        /// <exception cref="CommProviderException">
        /// Error detected reading the state.
        /// </exception>
        /// <returns>The device state.</returns>
        private DeviceStateType GetDeviceState()
        {
            Trace.TraceInformation("TJ1 - CommProvider: get device state ");
            this.CheckCommProviderIsOpen();

            try
            {
                var command = new FinsCommand(FinsCommandCode.DeviceStateRead, this.MasterNumber, this.DA2Number, this.SlaveNumber);
                var response = this.MiddlewareProvider.Send(command);
                BaseCommProvider.ValidateResponse(response);
                this.CheckFinsResponse(response);

                var finsCommandBinaryResponse = this.GetResponseBytes(response);

                DeviceStateType result;
                // Only the last byte of the response is checked. 0x00 means Operate, and any other
                // value is reported as Configuration.
                if (finsCommandBinaryResponse[finsCommandBinaryResponse.Length - 1] == 0x00)
                {
                    result = DeviceStateType.Operate;
                }
                else
                {
                    result = DeviceStateType.Configuration;
                }

                return result;
            }
            catch (MiddlewareProviderException ex)
            {
                throw new CommProviderException("Communication error detected in GetDeviceState command", ex);
            }
        }

        /// <summary>
        /// Sets state of a device that is working in stand alone mode.
        /// </summary>
        /// <param name="value">
        /// The value representing the state.
        /// </param>
        /// <exception cref="CommProviderException">
        /// Error detected performing the set device state command.
        /// </exception>
        private void SetStandAloneDeviceState(DeviceStateType value)
        {
            Trace.TraceInformation("TJ1 - CommProvider: set device state to {0}", value.ToString());
            try
            {
                // Any state other than Operate becomes a change to stop.
                var telnetCommandCode = value == DeviceStateType.Operate
                                            ? TelnetCommandCode.ChangeToRun
                                            : TelnetCommandCode.ChangeToStop;
                var setControlState = new TelnetCommand(telnetCommandCode, this.MasterNumber, this.SlaveNumber);

                var response = this.TelnetMiddlewareProvider.Send(setControlState);

                BaseCommProvider.ValidateResponse(response);
                this.CheckTelnetResponse(response);
            }
            catch (MiddlewareProviderException ex)
            {
                throw new CommProviderException("Error changing device state", ex);
            }
        }

        /// <summary>
        /// Sets state of a device that is not working in stand alone mode.
        /// </summary>
        /// <param name="value">
        /// The value representing the state.
        /// </param>
        /// <exception cref="CommProviderException">
        /// Error detected performing the set device state command.
        /// </exception>
        private void SetNoStandAloneDeviceState(DeviceStateType value)
        {
            try
            {
                // The sequence is: set program 0, send MPE1 and MPE2, each confirmed by
                // SendMpeCommand, then switch to run or stop for the slave. A failure at any step
                // aborts before the final mode change.
                var command = new FinsCommand(FinsCommandCode.ChangePLCMode, 0x00, this.DA2Number);
                command.EncapsulateCommand(new MCPlcCommand(MCPLCCommandCode.SetProgram));   // program 0

                var response = this.MiddlewareProvider.Send(command);
                BaseCommProvider.ValidateResponse(response);
                this.CheckFinsResponse(response);
                this.SendMpeCommand(MCPLCCommandCode.SendMpe1);
                this.SendMpeCommand(MCPLCCommandCode.SendMpe2);

                command = new FinsCommand(FinsCommandCode.ChangePLCMode, 0x00, this.DA2Number);
                // Any state other than Operate is sent as Stop.
                var modeCommand = value == DeviceStateType.Operate ? MCPLCCommandCode.Run : MCPLCCommandCode.Stop;
                command.EncapsulateCommand(new MCPlcCommand(modeCommand, this.SlaveNumber));

                response = this.MiddlewareProvider.Send(command);
                BaseCommProvider.ValidateResponse(response);
                this.CheckFinsResponse(response);
            }
            catch (MiddlewareProviderException ex)
            {
                // All exceptions thrown by the MiddlewareProvider derive from the MiddlewareProviderException
                throw new CommProviderException("Error performing a set device state", ex);
            }
        }

        /// <summary>
        /// Sends an MPE command to a no StandAlone device.
        /// </summary>
        /// <param name="command">The MPE command value.</param>
        /// <returns>A MiddlewareProviderResponse with the last FINS response.</returns>
        private MiddlewareProviderResponse SendMpeCommand(MCPLCCommandCode command)
        {
            // The MPE command is sent once. After that, SetProgram is polled until its ASCII reply
            // contains "MPE(".
            var fcommand = new FinsCommand(FinsCommandCode.ChangePLCMode, 0x00, this.DA2Number);
            fcommand.EncapsulateCommand(new MCPlcCommand(command));
            var response = this.MiddlewareProvider.Send(fcommand);
            BaseCommProvider.ValidateResponse(response);

            this.CheckFinsResponse(response);

            var done = false;
            var attempt = 0;

            fcommand = new FinsCommand(FinsCommandCode.ChangePLCMode, 0x00, this.DA2Number);
            fcommand.EncapsulateCommand(new MCPlcCommand(MCPLCCommandCode.SetProgram));

            // At most five polls are made, with no delay between them.
            while ((done == false) && (attempt < 5))
            {
                attempt++;
                response = this.MiddlewareProvider.Send(fcommand);
                BaseCommProvider.ValidateResponse(response);
                this.CheckFinsResponse(response);

                var extractedCommandResponse = new List<byte>(this.GetResponseBytes(response));
                var textResponse = Encoding.ASCII.GetString(extractedCommandResponse.ToArray());
                done = textResponse.Contains("MPE(");
            }

            // Reaching here means five replies came back without "MPE(". The caller wraps this
            // exception into a CommProviderException.
            if (!done)
            {
                throw new MiddlewareProviderException("Cannot set the state of the device");
            }

            // The callers ignore this last SetProgram response.
            return response;
        }

        /// <summary>
        /// Sends an MLII command to clear the alarm history or clear the current alarm.
        /// </summary>
        /// <param name="clearAlarmHistory">True to clear the alarm history.</param>
        /// <returns>True if the command succeeded.</returns>
        private bool PerformClearAlarm(bool clearAlarmHistory)
        {
            // The single data byte selects the target: 1 clears the history and 0 clears the
            // current alarm.
            var historyClearingNumericValue = clearAlarmHistory ? 1 : 0;
            byte[] data = new byte[] { Convert.ToByte(historyClearingNumericValue) };
            var command = new FinsCommand(
                FinsCommandCode.GeneralRead,
                this.MasterNumber,
                this.DA2Number,
                this.SlaveNumber);

            var mliiCommand = new MLIICommand(MLIICommandCode.ClearAlarm, new ReadOnlyCollection<byte>(data), null, 0, false);
            var setMlii = new MLIICommand(MLIICommandCode.SetMlii, true);

            command.EncapsulateCommand(mliiCommand);
            command.EncapsulateCommand(setMlii);

            var response = this.MiddlewareProvider.Send(command);
            BaseCommProvider.ValidateResponse(response);
            // Only the FINS status is checked here. MLII error codes are not inspected, so the
            // method either returns true or throws.
            this.CheckFinsResponse(response);

            return true;
        }

        /// <summary>
        /// Performs the read alarm command in the middleware provider and process the response.
        /// </summary>
        /// <param name="readAlarmHistory">True to read the alarm history, false to read the most recent alarm.</param>
        /// <returns>Array of response bytes containing the alarm code.</returns>
        private byte[] PerformReadAlarm(bool readAlarmHistory)
        {
            // The strategy is chosen on every call from the current connection.
            ITJ1AlarmStrategy alarmStrategy = TJ1AlarmStrategyFactory.Create(this.Connection, this);
            return alarmStrategy.PerformReadAlarm(readAlarmHistory);
        }

        /// <summary>Performs a drive command through the telnet middleware.</summary>
        /// <param name="command">References a drive command.</param>
        private void PerformDriveCommand(CommProviderCommand command)
        {
            Trace.TraceInformation(
                string.Format(CultureInfo.CurrentCulture, "TJ1 - CommProvider: perform a power cycle"));

            try
            {
                // A power-cycle request is always sent first, and the second telnet command then
                // decides between run and confirm.
                TelnetCommand powerCycleCommand = new TelnetCommand(TelnetCommandCode.PowerCycle, Rotatory);
                var powerCycleResponse = this.TelnetMiddlewareProvider.Send(powerCycleCommand);
                BaseCommProvider.ValidateResponse(powerCycleResponse);
                this.CheckTelnetResponse(powerCycleResponse);

                TelnetCommandCode confirmPowerCycleCommandCode;
                if (command == CommProviderCommand.DriveRun)
                {
                    confirmPowerCycleCommandCode = TelnetCommandCode.DriveRun;
                }
                else if (command == CommProviderCommand.PowerCycle)
                {
                    confirmPowerCycleCommandCode = TelnetCommandCode.ConfirmPowerCycle;
                }
                else
                {
                    string message = "No telnet command implemented for {0} command";
                    throw new NotImplementedException(string.Format(CultureInfo.CurrentCulture, message, command.ToString()));
                }
                                
                var confirmPowerCycleCommand = new TelnetCommand(confirmPowerCycleCommandCode, null);

                var confirmPowerCycleResponse = this.TelnetMiddlewareProvider.Send(confirmPowerCycleCommand);
                BaseCommProvider.ValidateResponse(confirmPowerCycleResponse);
                this.CheckTelnetResponse(confirmPowerCycleResponse);
            }
            catch (MiddlewareProviderException ex)
            {
                throw new CommProviderException(
                    string.Format(CultureInfo.CurrentCulture, "Error performing {0}", command.ToString()), ex);
            }
        }

        /// <summary>Gets the drive inputs.</summary>
        /// <returns>The inputs as bytes</returns>
        private byte[] GetDriveInputs()
        {
            Trace.TraceInformation(
                string.Format(CultureInfo.CurrentCulture, "TJ1 - CommProvider: get drive inputs"));
            try
            {
                var inputCommand = new TelnetCommand(TelnetCommandCode.DriveInputs, this.Rotatory);
                var response = this.TelnetMiddlewareProvider.Send(inputCommand);
                BaseCommProvider.ValidateResponse(response);
                this.CheckTelnetResponse(response);

                // Telnet returns a decimal text value, and only its integer part is kept.
                var result = GetBytesFromNumericString(response.ResponseData.ToString());

                return result;
            }
            catch (MiddlewareProviderException ex)
            {
                throw new CommProviderException("Error performing power cycle", ex);
            }
        }

        /// <summary>Gets the drive status.</summary>
        /// <returns>The drive status as bytes.</returns>
        private byte[] GetDriveStatus()
        {
            Trace.TraceInformation(
                string.Format(CultureInfo.CurrentCulture, "TJ1 - CommProvider: get drive status"));
            try
            {
                var statusCommand = new TelnetCommand(TelnetCommandCode.DriveStatus, this.Rotatory);
                var response = this.TelnetMiddlewareProvider.Send(statusCommand);
                BaseCommProvider.ValidateResponse(response);
                this.CheckTelnetResponse(response);

                // Telnet returns a decimal text value, and only its integer part is kept.
                var result = GetBytesFromNumericString(response.ResponseData.ToString());

                return result;
            }
            catch (MiddlewareProviderException ex)
            {
                throw new CommProviderException("Error performing power cycle", ex);
            }
        }
    }
}
