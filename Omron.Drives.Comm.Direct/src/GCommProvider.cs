/*
 * Talks to a drive over the Direct protocol through a middleware provider that Open creates. Each
 * request builds a GCommand that carries the stored slave number and sends it. The response is
 * then validated, and an error manager picked by middleware and command type inspects the raw
 * reply. Finally GetResponseData strips the header and error bytes. Open initializes the provider,
 * acquires exclusive execution right, runs a loopback and reads the device identity; Close
 * releases the right and disposes the provider. Middleware failures are rethrown as
 * CommProviderException or ConnectionErrorException with the original as inner exception.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using Omron.Common.DataModel;
using Omron.Drives.Comm.BaseCommProviders;
using Omron.Drives.Comm.ErrorManaging;
using Omron.Drives.Comm.MiddlewareProviderData;
using Omron.Drives.Comm.MiddlewareProviders;
using Omron.Drives.Comm.Protocols;

namespace Omron.Drives.Comm.Direct
{
    /// <summary>
    /// Provides support to external components willing to communicate with DirectV2-compliant
    /// devices using the Direct protocol.
    /// </summary>
    public class GCommProvider : BaseDirectCommProvider
    {
        #region private Constants

        private const int MonitorValuesSize = 3;

        #endregion

        #region constructors

        /// <summary>
        /// Initializes a new instance of the Direct CommProvider class.
        /// </summary>
        /// <param name="connection"></param>
        public GCommProvider(ICADeviceConnection connection) : base(connection)
        {
        }

        #endregion constructors

        #region IMonitor members

        /// <summary>
        /// Every command built in this class is addressed with this value, so it must be set before
        /// the first request.
        /// </summary>
        private byte slaveNumber;

        /// <summary>
        /// Gets or sets the slave number.
        /// </summary>
        public override int SlaveNumber
        {
            get
            {
                return this.slaveNumber;
            }

            set
            {
                // The int is narrowed to a byte; outside a checked context higher bits are
                // dropped, so 257 is stored and read back as 1.
                this.slaveNumber = (byte)value;
            }
        }

        #endregion

        #region ICommProvider members

        public override DeviceStateType DeviceState { get; set; }

        /// <summary>
        /// Writes a block of parameter values.
        /// </summary>
        /// <param name="addresses">Array of parameter addresses as defined in register tables.</param>
        /// <param name="values">The parameter values.</param>
        /// <exception cref="CommProviderException">Communication error detected.</exception>
        public override void WriteParameters(List<long> addresses, byte[] values)
        {
            // Runs before the null check, so a closed provider fails first even when values is
            // null.
            base.CheckCommProviderIsOpen();

            try
            {
                if (values == null)
                {
                    // This ArgumentException is not a MiddlewareProviderException, so the catch
                    // below does not wrap it and it reaches the caller unchanged.
                    throw new ArgumentException("Parameter values in WriteParameter method cannot be null.");
                }

                // All addresses and their values go out in one block command rather than one write
                // per address.
                IBaseCommand command = this.GetWriteBlockCommand(values, addresses);
                MiddlewareProviderResponse response = base.MiddlewareProvider.Send(command);
                // The response is validated before the error manager reads it, so a malformed
                // reply fails here first.
                BaseCommProvider.ValidateResponse(response);

                IErrorManager checker = ErrorManagerFactory.Create(
                    this.MiddlewareProvider.GetType(), command.GetType(), this.Connection, this.Logger);
                // The error manager reads the full reply, header included, not the trimmed data;
                // device errors it raises are not wrapped by the catch below.
                checker.CheckError(response.ResponseData);
            }
            catch (MiddlewareProviderException ex)
            {
                throw new CommProviderException(
                    string.Format(
                        System.Globalization.CultureInfo.InvariantCulture,
                        "Communication error detected in WriteParameterBlock command"),
                    ex);
            }
        }

        /// <summary>
        /// Reads a block of Monitorized parameter values.
        /// </summary>
        /// <param name="addresses">Address paramater as defined in Register Tables.</param>
        /// <returns>
        /// Array of Monitorized values.
        /// </returns>
        /// <exception cref="CommProviderException">Communication error detected.</exception>
        public override long[] MonitorParameters(byte[] addresses)
        {
            base.CheckCommProviderIsOpen();

            try
            {
                Trace.TraceInformation("DirectCommProvider: sending monitor");

                // The monitor request is always sent with address 0; the device decides which
                // three values come back.
                GCommand command = new GCommand(
                    GCommand.GCommandCode.MonitorCommand, slaveNumber, 0);

                MiddlewareProviderResponse response = base.MiddlewareProvider.Send(command);
                BaseCommProvider.ValidateResponse(response);

                IErrorManager checker = ErrorManagerFactory.Create(
                    this.MiddlewareProvider.GetType(), typeof(GCommand), this.Connection, this.Logger);

                checker.CheckError(response.ResponseData);
                // The reply loses its header and error bytes first, and the remaining 8 bytes are
                // then split into three monitor values.
                return this.GetMonitorValues(this.GetResponseData(response));
            }
            catch (MiddlewareProviderException ex)
            {
                // Unlike the other public methods, a monitor failure is raised as
                // ConnectionErrorException and carries the inner message in its text.
                throw new ConnectionErrorException(
                    string.Format(
                        System.Globalization.CultureInfo.CurrentCulture,
                        "Communication error detected in Monitor command: \n{0}.", ex.Message), ex);
            }
        }

        /// <summary>
        /// Send the command (Direct/g, Direct/a, Modbus/p)
        /// </summary>
        /// <param name="command">Actually CommProviderCommand.ResetAlarm, ReadAlarm, ReadAlarmHistory. ClearAlarmHistory supported</param>
        /// <param name="args">Not used.</param>
        /// <returns></returns>
        /// <exception cref="CommProviderException">Communication error detected.</exception>
        public override byte[] SendCommmand(CommProviderCommand command, byte[] args)
        {
            Trace.TraceInformation(
                "DirectCommProvider: sending {0} command", command.ToString());

            // Stays null for any command the switch below does not handle, and that null is
            // returned to the caller.
            byte[] returnValue = null;
            base.CheckCommProviderIsOpen();

            try
            {
                // Each case maps a public command onto one alarm operation; note that ResetAlarm
                // maps to ClearAlarm, which sends the alarm reset code.
                switch (command)
                {
                    case CommProviderCommand.ResetAlarm:
                        returnValue = this.PerformAlarmOperation(AlarmOperationType.ClearAlarm);
                        break;
                    case CommProviderCommand.ReadAlarm:
                        returnValue = this.PerformAlarmOperation(AlarmOperationType.ReadAlarm);
                        break;
                    case CommProviderCommand.ClearAlarmHistory:
                        returnValue = this.PerformAlarmOperation(AlarmOperationType.ClearAlarmHistory);
                        break;
                    case CommProviderCommand.ReadAlarmHistory:
                        returnValue = this.PerformAlarmOperation(AlarmOperationType.ReadAlarmHistory);
                        break;
                    case CommProviderCommand.AlarmOccurrenceTime:
                        returnValue = this.PerformAlarmOperation(AlarmOperationType.OccurrenceTime);
                        break;
                    case CommProviderCommand.ReadExtAlarm:
                        returnValue = this.PerformAlarmOperation(AlarmOperationType.ReadAlarmInfo);
                        break;
                    case CommProviderCommand.ReadPrevAlarm:
                        returnValue = this.PerformAlarmOperation(AlarmOperationType.ReadAlarmIncidentalInfo);
                        break;
                    case CommProviderCommand.ReadAlarmLifeInfo:
                        returnValue = this.PerformAlarmOperation(AlarmOperationType.ReadAlarmLifeInfo);
                        break;
                }
            }
            catch (MiddlewareProviderException ex)
            {
                // PerformAlarmOperation has no handler of its own, so its middleware failures are
                // wrapped here with the command name.
                throw new CommProviderException(
                    string.Format(
                        System.Globalization.CultureInfo.CurrentCulture, 
                        "Communication error detected sending command {0}.", 
                        command.ToString()), 
                    ex);
            }

            return returnValue;
        }

        #endregion

        #region private functions
        /// <summary>
        /// Gets the response data from the response Omron.Drives.Comm.Direct.
        /// </summary>
        /// <param name="response"></param>
        /// <returns></returns>
        protected override byte[] GetResponseData(MiddlewareProviderResponse response)
        {
            // The `as` cast gives null if ResponseData is not a byte array, and the List
            // constructor then throws ArgumentNullException.
            List<byte> data = new List<byte>(response.ResponseData as byte[]);
            // Keeps the bytes between the Direct header and the trailing error bytes. With a
            // 20-byte reply, header length H and error length E, this returns 20 - H - E bytes
            // starting at index H. A reply shorter than H + E throws.
            return data.GetRange(
                GCommand.DirectHeaderLength,
                data.Count - GCommand.DirectHeaderLength - GCommand.DirectErrorLength).ToArray();
        }

        /// <summary>
        /// Gets the CommitCommand command.
        /// </summary>
        /// <returns></returns>
        protected override IBaseCommand GetCommitCommand()
        {
            // Built from the code and slave number alone, with no address or payload.
            IBaseCommand command = new GCommand(
                GCommand.GCommandCode.CommitDirectPortCommand, slaveNumber);

            return command;
        }

        /// <summary>
        /// Gets the Loopback command.
        /// </summary>
        /// <returns></returns>
        protected override IBaseCommand GetLoopbackCommand()
        {
            // The loopback is a receive-protocol request; Open uses its outcome as the connection
            // result.
            IBaseCommand command = new GCommand(
                GCommand.GCommandCode.RecieveProtocolCommand,
                slaveNumber);
            return command;
        }

        /// <summary>
        /// Gets the Read command.
        /// </summary>
        /// <returns></returns>
        protected override IBaseCommand GetReadCommand(long address, int commandSize)
        {
            // Only the address is passed to the command; the commandSize argument is not.
            IBaseCommand command = new GCommand(
                GCommand.GCommandCode.ReadCommand,
                slaveNumber,
                address);
            return command;
        }

        /// <summary>
        /// Gets the Write command.
        /// </summary>
        /// <returns></returns>
        protected override IBaseCommand GetWriteCommand(byte[] byteValue, long address, int commandSize)
        {
            IBaseCommand command = new GCommand(
                GCommand.GCommandCode.WriteCommand,
                slaveNumber,
                address,
                byteValue);
            return command;
        }

        /// <summary>
        /// Gets the ReadId command.
        /// </summary>
        /// <returns>IBaseCommand implementation.</returns>
        protected override IBaseCommand GetReadIdCommand()
        {
            // Uses the same request that GetDeviceModelProperties sends first to read the model
            // string.
            IBaseCommand command = new GCommand(
               GCommand.GCommandCode.CommianceOrderNumberInformationReadCommand, slaveNumber, 0);

            return command;
        }

        /// <summary>
        /// Gets the Write block command.
        /// </summary>
        /// <returns></returns>
        protected IBaseCommand GetWriteBlockCommand(byte[] byteValues, List<long> addresses)
        {
            // A single command carries the whole address list and the matching value bytes.
            IBaseCommand command = new GCommand(
                GCommand.GCommandCode.WriteBlockCommand, slaveNumber, addresses, byteValues);
            return command;
        }

        /// <summary>
        /// Gets the Read block command.
        /// </summary>
        /// <returns></returns>
        protected IBaseCommand GetReadBlockCommand(List<long> addresses)
        {
            // The payload is null because a read carries no values; the addresses alone select
            // what the device returns.
            IBaseCommand command = new GCommand(
                GCommand.GCommandCode.ReadBlockCommand,
                slaveNumber,
                addresses,
                null);
            return command;
        }

        /// <summary>
        /// Sets the list of commands supported by this CommProvider.
        /// </summary>
        protected override void SetListOfCommandsSupported()
        {
            // Six commands are registered here. SendCommmand also handles ReadPrevAlarm and
            // ReadAlarmLifeInfo, which are not in this list.
            this.AddSupportedCommand(CommProviderCommand.ResetAlarm);
            this.AddSupportedCommand(CommProviderCommand.ClearAlarmHistory);
            this.AddSupportedCommand(CommProviderCommand.ReadAlarm);
            this.AddSupportedCommand(CommProviderCommand.ReadAlarmHistory);

            this.AddSupportedCommand(CommProviderCommand.AlarmOccurrenceTime);
            this.AddSupportedCommand(CommProviderCommand.ReadExtAlarm);
        }

        #endregion private functions

        /// <summary>
        /// Clearing the four properties first means that if a later read in
        /// GetDeviceModelProperties throws, the properties it had not reached yet stay empty
        /// instead of keeping older values.
        /// </summary>
        protected override void InitializeDeviceProperties()
        {
            this.VendorModel = string.Empty;
            this.VendorFirmware = string.Empty;
            this.MotorName = string.Empty;
            this.MotorNumber = string.Empty;
            this.GetDeviceModelProperties();
        }

        #region IMonitorProvider Members

        /// <summary>
        /// Gets the parameter values.
        /// </summary>
        /// <param name="addresses">The parameter addresses.</param>
        /// <returns>
        /// Array of parameter values in binary format.
        /// </returns>
        public override byte[] ReadParameters(List<long> addresses, int count)
        {
            base.CheckCommProviderIsOpen();

            try
            {
                if (count > Int32.MaxValue)
                {
                    throw new ArgumentOutOfRangeException("count", "Count must not exceed Int32.MaxValue / 2");
                }

                // The block read is built from the addresses only; count is not passed to the
                // command.
                IBaseCommand command = this.GetReadBlockCommand(addresses);
                MiddlewareProviderResponse response = base.MiddlewareProvider.Send(command);
                BaseCommProvider.ValidateResponse(response);

                IErrorManager checker = ErrorManagerFactory.Create(
                    this.MiddlewareProvider.GetType(), command.GetType(), this.Connection, this.Logger);
                checker.CheckError(response.ResponseData);

                // The caller gets raw value bytes with the header and error bytes removed, and
                // decodes them itself.
                byte[] returnValue = this.GetResponseData(response);

                return returnValue;
            }
            catch (MiddlewareProviderException ex)
            {
                throw new CommProviderException(
                    string.Format(
                        System.Globalization.CultureInfo.InvariantCulture,
                        "Communication error detected in Read Block Parameter command"), 
                    ex);
            }
        }

        #endregion

        #region CommProviderBase Members

        public override void Close()
        {
            Trace.TraceInformation(
               "CommProvider: closing " + base.Connection.BoardName);

            try
            {
                // After one Close the provider is null, so a second Close sends nothing and does
                // not throw.
                if (base.MiddlewareProvider != null)
                {
                    try
                    {
                        // The exclusive right taken in Open is released before the provider is
                        // disposed.
                        this.PerformExecutionRight(GCommand.ExecutionRightTypes.Release);
                    }
                    finally
                    {
                        // Runs in finally, so the provider is disposed and cleared even when the
                        // release request throws.
                        this.MiddlewareProvider.Dispose();
                        this.MiddlewareProvider = null;
                    }
                }
            }
            catch (MiddlewareProviderException ex)
            {
                throw new CommProviderException(
                    "Error closing the middleware provider.", ex);
            }
        }

        public override bool Open()
        {
            Trace.TraceInformation(
              "CommProvider: open " + base.Connection.BoardName);

            try
            {
                // Base initialization runs before the middleware provider exists.
                this.Initialize();
                // Starts as true, so if the factory returns null, Open returns true without
                // sending anything.
                bool serverOpen = true;

                this.MiddlewareProvider = MiddlewareProviderFactory.Create(
                    MiddlewareProviderType.Direct, null);

                if (this.MiddlewareProvider != null)
                {
                    // A false result skips acquisition, loopback and identity reads, and Open
                    // returns false.
                    serverOpen = this.MiddlewareProvider.Initialize(this.Connection);

                    if (serverOpen == true)
                    {
                        try
                        {
                            // The exclusive right must be held before other requests; the loopback
                            // result then becomes Open's return value.
                            this.PerformExecutionRight(GCommand.ExecutionRightTypes.Acquire);
                            serverOpen = this.Loopback();
                        }
                        catch (AlarmDetectedException)
                        {
                            // A device that reports an alarm still counts as reachable, so Open
                            // goes on and succeeds.
                            serverOpen = true;
                        }

                        // Identity is read even when the loopback returned false; any failure in
                        // these reads makes Open throw.
                        this.InitializeDeviceProperties();
                        Trace.TraceInformation("VENDOR MODEL: {0}", this.VendorModel);
                        Trace.TraceInformation("VENDOR FIRMWARE: {0}", this.VendorFirmware);
                        Trace.TraceInformation("MOTOR NAME: {0}", this.MotorName);
                        Trace.TraceInformation("MOTOR NUMBER: {0}", this.MotorNumber);

                        // ASCII decoding turns zero bytes into NUL characters, and Trim does not
                        // remove them, so a name that begins with two of them is cleared.
                        if (this.MotorName.StartsWith("\0\0"))
                        {
                            this.MotorName = string.Empty;
                        }
                    }
                }

                return serverOpen;
            }
            catch (MiddlewareProviderException ex)
            {
                throw new CommProviderException(
                    "Error opening the middleware provider.",
                    ex);
            }
        }

        #endregion

        /// <summary>
        /// Returns true on success and otherwise throws, so callers never see false.
        /// </summary>
        private bool PerformExecutionRight(GCommand.ExecutionRightTypes executionRight)
        {
            base.CheckCommProviderIsOpen();

            try
            {
                Trace.TraceInformation("DirectCommProvider: sending loopback");

                IBaseCommand command = null;
                // The payload is one byte holding the numeric value of the acquire or release
                // choice, sent at address 0.
                command = new GCommand(
                GCommand.GCommandCode.ExclusiveOwnerControlCommand, slaveNumber, 0x00, new byte[] { (byte)executionRight });
                MiddlewareProviderResponse response = base.MiddlewareProvider.Send(command);
                BaseCommProvider.ValidateResponse(response);

                IErrorManager checker = ErrorManagerFactory.Create(
                    this.MiddlewareProvider.GetType(), command.GetType(), this.Connection, this.Logger);
                checker.CheckError(response.ResponseData);
                return true;
            }
            catch (MiddlewareProviderException ex)
            {
                throw new ConnectionErrorException(
                    string.Format(
                        System.Globalization.CultureInfo.CurrentCulture,
                        "Communication error detected in Perform Execution Right command: \n{0}.",
                        ex.Message),
                    ex);
            }
        }

        private long[] GetMonitorValues(byte[] values)
        {
            // The monitor reply must be exactly 8 bytes; any other length throws and shows the
            // bytes received.
            if (values.Length != 8)
            {
                throw new InvalidReplyLengthException("Monitor response is not 8 bytes lenght", values);
            }

            IList<long> data = new List<long>();
            // BitConverter uses the machine's byte order. On a little-endian machine, 0x10 0x00
            // gives 16 and 0xFF 0xFF gives -1, because the sign is kept when the value is widened
            // to long.
            data.Add(BitConverter.ToInt16(new byte[] { values[0], values[1] }, 0));
            data.Add(BitConverter.ToInt16(new byte[] { values[2], values[3] }, 0));
            // The last four bytes form one signed 32-bit value, which is also widened to long, so
            // the result always has three entries.
            data.Add(BitConverter.ToInt32(new byte[] { values[4], values[5], values[6], values[7] }, 0));
            return data.ToArray<long>();
        }

        /// <summary>
        /// Internal alarm actions. SendCommmand maps public commands onto these, and
        /// PerformAlarmOperation maps them onto GCommand codes.
        /// </summary>
        private enum AlarmOperationType
        {
            ReadAlarm, 
            ReadAlarmHistory, 
            ClearAlarm, 
            ClearAlarmHistory, 
            OccurrenceTime, 
            ReadAlarmInfo, 
            ReadAlarmIncidentalInfo, 
            ReadAlarmLifeInfo, 
        }

        private byte[] PerformAlarmOperation(AlarmOperationType operation)
        {
            byte[] returnValue = null;
            IBaseCommand command = null;
            // Every enum member has a case, so command is never null when it is sent.
            switch (operation)
            {
                case AlarmOperationType.ClearAlarm:
                    command = new GCommand(GCommand.GCommandCode.AlarmResetCommand, slaveNumber);
                    break;
                case AlarmOperationType.ClearAlarmHistory:
                    command = new GCommand(GCommand.GCommandCode.AlarmHistoryClearCommand, slaveNumber);
                    break;
                case AlarmOperationType.ReadAlarm:
                    command = new GCommand(GCommand.GCommandCode.AlarmDataReadCommand, slaveNumber);
                    break;
                case AlarmOperationType.ReadAlarmHistory:
                    command = new GCommand(GCommand.GCommandCode.AlarmHistoryReadCommand, slaveNumber);
                    break;
                case AlarmOperationType.OccurrenceTime:
                    command = new GCommand(GCommand.GCommandCode.AlarmOccurTimeReadCommand, slaveNumber);
                    break;
                case AlarmOperationType.ReadAlarmInfo:
                    command = new GCommand(GCommand.GCommandCode.AlarmDetailDataReadCommand, slaveNumber);
                    break;
                case AlarmOperationType.ReadAlarmIncidentalInfo:
                    command = new GCommand(GCommand.GCommandCode.AlarmPrevDataReadCommand, slaveNumber);
                    break;
                case AlarmOperationType.ReadAlarmLifeInfo:
                    command = new GCommand(GCommand.GCommandCode.AlarmLifeInfoCommand, slaveNumber);
                    break;
            }

            MiddlewareProviderResponse response = base.MiddlewareProvider.Send(command);
            // The data is trimmed before ValidateResponse runs, so a reply too short for the
            // header and error bytes throws in GetResponseData first.
            returnValue = this.GetResponseData(response);
            BaseCommProvider.ValidateResponse(response);

            IErrorManager checker = ErrorManagerFactory.Create(
                this.MiddlewareProvider.GetType(), command.GetType(), this.Connection, this.Logger);
            // Device errors are raised here after the data has been extracted; the extracted data
            // is returned only if no error is found.
            checker.CheckError(response.ResponseData);

            return returnValue;
        }
        
        private void GetDeviceModelProperties()
        {
            Trace.TraceInformation(
                "DirectCommProvider: getting device model");

            base.CheckCommProviderIsOpen();

            try
            {
                // Identity comes from four requests in a fixed order: model, firmware, motor name,
                // then tuning data for the motor number. All four are GCommands, so the one error
                // checker made below serves them all.
                GCommand command = new GCommand(
                    GCommand.GCommandCode.CommianceOrderNumberInformationReadCommand, slaveNumber, 0);

                MiddlewareProviderResponse response = base.MiddlewareProvider.Send(command);
                BaseCommProvider.ValidateResponse(response);

                IErrorManager checker = ErrorManagerFactory.Create(
                    this.MiddlewareProvider.GetType(), command.GetType(), this.Connection, this.Logger);
                checker.CheckError(response.ResponseData);

                // NUL padding is removed. A model without the "R88D-" prefix gets it added and is
                // then trimmed, so "ABC" becomes "R88D-ABC"; a model that already has the prefix
                // is not trimmed.
                this.VendorModel = Encoding.ASCII.GetString(this.GetResponseData(response)).Replace("\0", string.Empty);
                if (!this.VendorModel.Contains("R88D-"))
                {
                    this.VendorModel = ("R88D-" + this.VendorModel).Trim();
                }

                command = new GCommand(GCommand.GCommandCode.AmplifierVersionInformationReadCommand, slaveNumber, 0);
                response = base.MiddlewareProvider.Send(command);
                BaseCommProvider.ValidateResponse(response);

                checker.CheckError(response.ResponseData);
                var v = this.GetResponseData(response);
                // The first two reply bytes each become two uppercase hex digits, so 0x01 and 0x2A
                // give "012A". A reply of fewer than two bytes throws.
                this.VendorFirmware = 
                    v[0].ToString("X2", System.Globalization.CultureInfo.InvariantCulture) + 
                    v[1].ToString("X2", System.Globalization.CultureInfo.InvariantCulture);

                command = new GCommand(GCommand.GCommandCode.MotorInformationReadCommand, slaveNumber, 0);
                response = base.MiddlewareProvider.Send(command);
                BaseCommProvider.ValidateResponse(response);

                checker.CheckError(response.ResponseData);

                // Trim removes whitespace but not NUL characters; Open clears a name that starts
                // with two NULs.
                this.MotorName = Encoding.ASCII.GetString(this.GetResponseData(response)).Trim();

                command = new GCommand(GCommand.GCommandCode.TuningParameterReadCommand, slaveNumber, 0);
                response = base.MiddlewareProvider.Send(command);
                BaseCommProvider.ValidateResponse(response);

                checker.CheckError(response.ResponseData);

                byte[] motorNumberInfo = this.GetResponseData(response);
                // Shorter replies leave MotorNumber at the empty value set by
                // InitializeDeviceProperties.
                if (motorNumberInfo != null && motorNumberInfo.Length > 3)
                {
                    // Bytes 2 and 3 are added as integers, not joined, so 0x01 and 0x02 give "3".
                    this.MotorNumber = (motorNumberInfo[2] + motorNumberInfo[3]).ToString(System.Globalization.CultureInfo.InvariantCulture);
                }
            }
            catch (MiddlewareProviderException ex)
            {
                // Failures from any of the four requests are wrapped here; properties already set
                // keep their new values.
                throw new CommProviderException(
                    string.Format(
                        System.Globalization.CultureInfo.CurrentCulture,
                        "Communication error detected in GetDeviceModel command: \n{0}.",
                        ex.Message),
                    ex);
            }
        }
    }
}
