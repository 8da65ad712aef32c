/*
 * Talks to a drive over the Nex middleware by wrapping each EtherCAT read or write order in a Nex
 * command sent to the slave number taken from the connection. Open must run first. It sets the
 * slave number, creates and initializes the middleware provider, probes the link with a loopback
 * and then reads the model, firmware and motor identity. Parameter reads and writes, the command
 * switch and Commit all go through the SendAndReceive overloads, which send, validate, check
 * errors and return the response bytes. Middleware failures are rethrown as CommProviderException,
 * or as ConnectionErrorException from the loopback.
 */
namespace Omron.Drives.Comm.Nex
{
    using Omron.Common.DataModel;
    using Omron.Drives.Comm;
    using Omron.Drives.Comm.BaseCommProviders;
    using Omron.Drives.Comm.MiddlewareProviderData;
    using Omron.Drives.Comm.MiddlewareProviders;
    using Omron.Drives.Comm.Protocols;
    using System;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Text;

    public class NexCommProvider : BaseCommProvider, ICommProvider, IDisposable
    {
        public NexCommProvider(ICADeviceConnection conn) : base(conn)
        {
        }

        /// <summary>
        /// Each get and each set is a round trip to the drive rather than a cached value; see
        /// GetDeviceState and SetDeviceState.
        /// </summary>
        public override DeviceStateType DeviceState
        {
            get { return this.GetDeviceState(); }
            set { this.SetDeviceState(value); }
        }

        /// <summary>
        /// Start index handed to Normalize when SendCommmand reads alarm history; the next two
        /// properties play the same role for current alarm info and for occurrence data.
        /// </summary>
        public int AlarmHistoryDataStartIndex 
        { 
            get 
            { 
                return 7;
            }
        }

        public int AlarmInfoDataStartIndex 
        { 
            get 
            {
                return 1;
            }
        }

        public int AlarmOccurrencyDataStartIndex
        {
            get 
            {
                return 0;
            }
        }

        public override bool Open()
        {
            Trace.TraceInformation("NEXCommProvider: open " + this.Connection.BoardName);

            bool retVal;

            try
            {
                // Initialize sets SlaveNumber from the connection address, and every command built
                // afterwards carries it, so it must run before anything is sent.
                this.Initialize();

                // open nex middleware provider
                retVal = true;
                // The factory is asked for the Nex provider type with no extra data; the provider
                // receives the connection only in Initialize below.
                this.MiddlewareProvider = MiddlewareProviderFactory.Create(Omron.Drives.Comm.MiddlewareProviderData.MiddlewareProviderType.Nex, null);
                if (this.MiddlewareProvider != null)
                {
                    retVal = this.MiddlewareProvider.Initialize(this.Connection);

                    if (retVal)
                    {
                        // An alarm raised by the loopback probe still means the drive answered, so
                        // opening goes on as a success. Any other middleware error leaves Loopback
                        // as ConnectionErrorException, which the catch at the end of this method
                        // does not handle.
                        try
                        {
                            retVal = this.Loopback();
                        }
                        catch (AlarmDetectedException)
                        {
                            // Ignore alarm
                            retVal = true;
                        }

                        // Identity reads come after the probe and need the provider assigned
                        // above, because InitializeDeviceProperties first checks that the provider
                        // is open.
                        this.InitializeDeviceProperties();

                        Trace.TraceInformation("VENDOR MODEL: {0}", this.VendorModel);
                        Trace.TraceInformation("VENDOR FIRMWARE: {0}", this.VendorFirmware);
                        Trace.TraceInformation("MOTOR NAME: {0}", this.MotorName);
                        Trace.TraceInformation("MOTOR NUMBER: {0}", this.MotorNumber);
                    }
                }

                return retVal;
            }
            catch (MiddlewareProviderException ex)
            {
                throw new CommProviderException("Error opening the middleware provider.", ex);
            }
        }

        public override void Close()
        {
            try
            {
                // The provider is closed, disposed and then dropped, so a second Close finds null
                // and does nothing.
                if (this.MiddlewareProvider != null)
                {
                    this.MiddlewareProvider.Close();
                    this.MiddlewareProvider.Dispose();
                    this.MiddlewareProvider = null;
                }
            }
            catch (MiddlewareProviderException ex)
            {
                throw new CommProviderException("Error closing the middleware provider.", ex);
            }
        }

        public override byte[] ReadParameter(long address, int count)
        {
            try
            {
                // The long address is narrowed to int. Count is the number of bytes requested, and
                // the alarm commands in SendCommmand pass 0.
                return this.SendAndReceive(ECatCommandCode.ReadOrder, EcatOperation.Clear, (int)address, count);
            }
            catch (MiddlewareProviderException ex)
            {
                throw new CommProviderException(string.Format(CultureInfo.CurrentCulture, "Error in ReadParameter command: {0}", ex.Message), ex);
            }
        }

        public override void WriteParameter(long address, byte[] values)
        {
            try
            {
                // The write length is not passed separately; SendAndReceive takes it from
                // values.Length.
                this.SendAndReceive(ECatCommandCode.WriteOrder, EcatOperation.Set, values, (int)address);
            }
            catch (MiddlewareProviderException ex)
            {
                throw new CommProviderException(string.Format(CultureInfo.CurrentCulture, "Error in WriteParameter command: {0}", ex.Message), ex);
            }
        }

        /// <summary>
        /// Refresh the parameter values.
        /// </summary>
        /// <param name="addresses">The parameter addresses to references.</param>
        /// <returns>The parameters values.</returns>
        public override long[] MonitorParameters(byte[] addresses)
        {
            // Batch monitoring is not offered by this provider, so every call throws whatever the
            // input.
            throw new NotSupportedException();
        }

        public override byte[] SendCommmand(CommProviderCommand command, byte[] args)
        {
            byte[] data = null;

            try
            {
                int address;
                byte[] writeData;

                // Commands without a case, and Loopback, send nothing and return null.
                switch (command)
                {
                    case CommProviderCommand.ClearFlagAlms:
                        data = this.SendAndReceive(ECatCommandCode.ReadOrder, EcatOperation.AccessFreeRun, 0);
                        break;
                    case CommProviderCommand.ClearFlagUa:
                        this.SendAndReceive(ECatCommandCode.WriteOrder, EcatOperation.ResetC, 0);
                        break;
                    case CommProviderCommand.ReadAlarmCurrent:
                        // Byte 3 of the caller's array is overwritten with 1 before the address is
                        // built, so args needs at least four bytes and is changed in place.
                        args[3] = 1;
                        // The first four bytes form a big-endian address. For example,
                        // {0x12,0x34,0x56,0x00} with byte 3 forced to 1 gives 0x12345601.
                        address = (args[0] << 24) | (args[1] << 16) | (args[2] << 8) | args[3];
                        data = this.ReadParameter(address, 0);
                        break;
                    case CommProviderCommand.ReadAlarmCurrentNormalize:
                        address = (args[0] << 24) | (args[1] << 16) | (args[2] << 8) | args[3];
                        data = this.ReadParameter(address, 0);
                        // The read returns the whole object, and Normalize receives the start
                        // index of the alarm info, which is 1; the two cases below pass 7 and 0 in
                        // the same way.
                        data = this.Normalize(data, this.AlarmInfoDataStartIndex);
                        break;
                    case CommProviderCommand.ReadAlarmHistory:
                        address = (args[0] << 24) | (args[1] << 16) | (args[2] << 8) | args[3];
                        data = this.ReadParameter(address, 0);
                        data = this.Normalize(data, this.AlarmHistoryDataStartIndex);
                        break;
                    case CommProviderCommand.ReadAlarmMinutes:
                        address = (args[0] << 24) | (args[1] << 16) | (args[2] << 8) | args[3];
                        data = this.ReadParameter(address, 0);
                        data = this.Normalize(data, this.AlarmOccurrencyDataStartIndex);
                        break;
                    case CommProviderCommand.SetFlagUa:
                        // Bytes from index 4 onward are the data to write, and the first four are
                        // the address, again with byte 3 forced to 1 in the caller's array. An
                        // args array shorter than four bytes gives a negative length here and
                        // throws.
                        writeData = new byte[args.Length - 4];
                        Array.Copy(args, 4, writeData, 0, args.Length - 4);

                        args[3] = 1;
                        address = (args[0] << 24) | (args[1] << 16) | (args[2] << 8) | args[3];
                        this.WriteParameter(address, writeData);
                        break;
                    case CommProviderCommand.ReadAlarmCurrentAddress:
                        // ReadAddress expects five bytes: a big-endian address followed by a byte
                        // count.
                        data = this.ReadAddress(args);
                        data = this.Normalize(data, this.AlarmInfoDataStartIndex);
                        break;
                    case CommProviderCommand.Loopback:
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

        public override bool Loopback()
        {
            try
            {
                // A 2-byte model-info read serves as the probe. Its data is discarded, and only
                // whether the exchange succeeds counts.
                this.SendAndReceive(ECatCommandCode.ReadOrder, EcatOperation.AccessModelInfo, 2);
                return true;
            }
            catch (MiddlewareProviderException ex)
            {
                throw new ConnectionErrorException(
                    string.Format(CultureInfo.CurrentCulture, "Communication error detected in Loopback command: \n{0}.", ex.Message), 
                    ex);
            }
        }

        public override void Commit()
        {
            try
            {
                Trace.TraceInformation("NEXCommProvider: Commit");
                // Commit is a zero-size write with the AccessFree operation and carries no data.
                this.SendAndReceive(ECatCommandCode.WriteOrder, EcatOperation.AccessFree, 0);
            }
            catch (MiddlewareProviderException ex)
            {
                throw new CommProviderException("Communication error detected in Commit command", ex);
            }
        }

        public override void Dispose()
        {
            if (this.MiddlewareProvider != null)
            {
                this.MiddlewareProvider.Dispose();
            }
        }

        public override void Initialize()
        {
            base.Initialize();
            // SlaveNumber addresses every Nex command this class builds, and Rotatory is given the
            // same connection address.
            SlaveNumber = this.Connection.Address;
            this.Rotatory = SlaveNumber;
        }

        /// <summary>
        /// Registers the commands this provider reports as supported; derived providers can handle
        /// more in their own SendCommmand.
        /// </summary>
        protected override void SetListOfCommandsSupported()
        {
            this.AddSupportedCommand(CommProviderCommand.ClearFlagUa);
            this.AddSupportedCommand(CommProviderCommand.ClearFlagAlms);
            this.AddSupportedCommand(CommProviderCommand.Loopback);
            this.AddSupportedCommand(CommProviderCommand.ReadAlarmCurrent);
            this.AddSupportedCommand(CommProviderCommand.SetFlagUa);

            this.AddSupportedCommand(CommProviderCommand.ReadAlarmHistory);
            this.AddSupportedCommand(CommProviderCommand.ReadAlarmCurrentAddress);
        }

        protected override void InitializeDeviceProperties()
        {
            this.CheckCommProviderIsOpen();

            try
            {
                this.VendorModel = Encoding.ASCII.GetString(this.SendAndReceive(ECatCommandCode.ReadOrder, EcatOperation.AccessModelInfo, 0));
                this.VendorFirmware = Encoding.ASCII.GetString(this.SendAndReceive(ECatCommandCode.ReadOrder, EcatOperation.AccessFwVersion, 0));
                // Firmware text is trimmed, every V is removed and every dot becomes 0. For
                // example, "V1.10 " becomes "1010".
                this.VendorFirmware = this.VendorFirmware.Trim().Replace("V", string.Empty).Replace(".", "0");
                this.MotorName = string.Empty;
                this.MotorNumber = string.Empty;
                
                // Motor name and number are optional. Any exception from these two reads is
                // swallowed and the property stays empty, so a failure here does not fail Open.
                try
                {
                    this.MotorName = Encoding.ASCII.GetString(this.SendAndReceive(ECatCommandCode.ReadOrder, EcatOperation.AccessMotorParam, 0));
                }
                catch (Exception) { }

                try
                {
                    this.MotorNumber = Encoding.ASCII.GetString(this.SendAndReceive(ECatCommandCode.ReadOrder, EcatOperation.AccessMotorCurrentPara, 0));
                }
                catch (Exception) { }
            }
            catch (MiddlewareProviderException ex)
            {
                throw new CommProviderException("Communication error detected initializing Device properties", ex);
            }
        }

        /// <summary>
        /// Wraps an EtherCAT order of the given size, with no address, in a Nex NopOrder for this
        /// slave. It sends the order, validates the response, runs CheckErrors on it and casts the
        /// payload to bytes. The provider must be open, and the response data must be a NEXResponse
        /// whose ReturnValue is a byte array.
        /// </summary>
        protected byte[] SendAndReceive(ECatCommandCode cmd, EcatOperation op, int size)
        {
            this.CheckCommProviderIsOpen();
            EthercatCommand ethercatCommand = new EthercatCommand(cmd, op, size);
            NEXCommand nexCommand = new NEXCommand(NEXCommandCode.NopOrder, this.SlaveNumber, ethercatCommand);

            var response = this.MiddlewareProvider.Send(nexCommand);
            BaseCommProvider.ValidateResponse(response);

            this.CheckErrors(response.ResponseData, typeof(NEXCommand), this.MiddlewareProvider.GetType());

            return (byte[])((response.ResponseData as NEXResponse).ReturnValue);
        }

        /// <summary>
        /// Same send path as above, for an order that targets an address and reads a byte count.
        /// </summary>
        protected byte[] SendAndReceive(ECatCommandCode cmd, EcatOperation op, int address, int count)
        {
            this.CheckCommProviderIsOpen();
            EthercatCommand ethercatCommand = new EthercatCommand(cmd, op, address, count);
            NEXCommand nexCommand = new NEXCommand(NEXCommandCode.NopOrder, this.SlaveNumber, ethercatCommand);

            var response = this.MiddlewareProvider.Send(nexCommand);
            BaseCommProvider.ValidateResponse(response);

            this.CheckErrors(response.ResponseData, typeof(NEXCommand), this.MiddlewareProvider.GetType());

            return (byte[])((response.ResponseData as NEXResponse).ReturnValue);
        }

        /// <summary>
        /// Same send path for a write. The data goes read-only into the command and its length sets
        /// the byte count, so data must not be null.
        /// </summary>
        protected byte[] SendAndReceive(ECatCommandCode cmd, EcatOperation op, byte[] data, int address)
        {
            this.CheckCommProviderIsOpen();
            EthercatCommand ethercatCommand = new EthercatCommand(cmd, op, Array.AsReadOnly(data), address, data.Length);
            NEXCommand nexCommand = new NEXCommand(NEXCommandCode.NopOrder, this.SlaveNumber, ethercatCommand);

            var response = this.MiddlewareProvider.Send(nexCommand);
            BaseCommProvider.ValidateResponse(response);

            this.CheckErrors(response.ResponseData, typeof(NEXCommand), this.MiddlewareProvider.GetType());

            return (byte[])((response.ResponseData as NEXResponse).ReturnValue);
        }

        /// <summary>
        /// Reads a byte count from an address given big-endian in args[0..3], with the count in
        /// args[4].
        /// </summary>
        private byte[] ReadAddress(byte[] args)
        {
            if (args.Length < 5)
            {
               throw new ArgumentException("The field args must contain at leads 4 bytes to specific the address and the size to read in a ReadAddress operation");
            }

            int length = Convert.ToInt32(args[4], CultureInfo.InvariantCulture);
            var data = new System.Collections.Generic.List<byte>(args);
            // With exactly five bytes, dropping the last byte and reversing leaves the address low
            // byte first. For example, {0x12,0x34,0x56,0x78,4} becomes {0x78,0x56,0x34,0x12},
            // which BitConverter reads as 0x12345678 on a little-endian machine, and then 4 bytes
            // are read.
            data.RemoveAt(data.Count - 1);
            data.Reverse();

            uint value = BitConverter.ToUInt32(data.ToArray(), 0);
            return this.ReadParameter((long)value, length);
        }

        /// <summary>
        /// Writes one state byte to the device-state object and then reads it back. A different
        /// state afterwards throws DeviceStateException, so the setter either confirms the change
        /// or fails.
        /// </summary>
        private void SetDeviceState(DeviceStateType type)
        {
            Trace.TraceInformation("NEXCommProvider: Set device state ");
            this.CheckCommProviderIsOpen();

            byte data;
            NEXCommand nexCommand;
            MiddlewareProviderResponse response;
            DeviceStateType currentDevState;

            try
            {
                // Disabled writes 0x55, and every other requested state writes 0xAA.
                data = (type == DeviceStateType.Disabled) ? (byte)0x55 : (byte)0xAA;

                nexCommand = new NEXCommand(
                                              NEXCommandCode.NopOrder, 
                                              this.SlaveNumber,
                                              new EthercatCommand(ECatCommandCode.WriteOrder, EcatOperation.Set, Array.AsReadOnly(new byte[] {data}), 0x43000100, 1)
                                            );
                response = this.MiddlewareProvider.Send(nexCommand);
                BaseCommProvider.ValidateResponse(response);

                this.CheckErrors(response.ResponseData, typeof(NEXCommand), this.MiddlewareProvider.GetType());
            }
            catch (MiddlewareProviderException ex)
            {
                throw new CommProviderException("Communication error detected in GetDeviceState command.", ex);
            }

            // check the current status
            currentDevState = this.GetDeviceState();
            // The read-back is compared with the requested state. Because GetDeviceState maps only
            // 0x55 to Disabled, any other stored byte reads as Enabled.
            if (currentDevState != type)
            {
                throw new DeviceStateException(string.Format("Error changing mode to {0}. The actual state is {1}.", type.ToString(), currentDevState.ToString()));
            }
        }

        private DeviceStateType GetDeviceState()
        {
            DeviceStateType devState = DeviceStateType.Enabled;

            Trace.TraceInformation("NEXCommProvider: Get device state ");
            this.CheckCommProviderIsOpen();

            try
            {    
                // Reads one byte from the same object and address that SetDeviceState writes.
                NEXCommand nexCommand = new NEXCommand(NEXCommandCode.NopOrder, this.SlaveNumber, new EthercatCommand(ECatCommandCode.ReadOrder, EcatOperation.Clear, 0x43000100, 1));
                MiddlewareProviderResponse response = this.MiddlewareProvider.Send(nexCommand);
                BaseCommProvider.ValidateResponse(response);

                this.CheckErrors(response.ResponseData, typeof(NEXCommand), this.MiddlewareProvider.GetType());

                var data = ((response.ResponseData as NEXResponse).ReturnValue as byte[])[0];


                // Only 0x55 means Disabled; 0xAA and every other byte read as Enabled.
                devState = (data == 0x55) ? DeviceStateType.Disabled : DeviceStateType.Enabled;
                return devState;
            }
            catch (MiddlewareProviderException ex)
            {
                throw new CommProviderException("Communication error detected in GetDeviceState command.", ex);
            }
        }

        /// <summary>
        /// Sends a free-run read and returns the response data if it is a byte array, or null
        /// otherwise. Unlike the SendAndReceive overloads, it does not call CheckErrors.
        /// </summary>
        private byte[] ReadAlarm()
        {
            this.CheckCommProviderIsOpen();

            NEXCommand nexCommand = new NEXCommand(NEXCommandCode.NopOrder, this.SlaveNumber, new EthercatCommand(ECatCommandCode.ReadOrder, EcatOperation.AccessFreeRun ,0));
            MiddlewareProviderResponse response = this.MiddlewareProvider.Send(nexCommand);
            BaseCommProvider.ValidateResponse(response);

            var data = response.ResponseData as byte[];
            return data;
        }
    }
}
