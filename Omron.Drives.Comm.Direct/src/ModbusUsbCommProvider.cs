using System;
using System.Diagnostics;
using System.Globalization;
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
    /// Provides communication with devices using Modbus over USB.
    /// </summary>
    public partial class ModbusUsbCommProvider : BaseDirectCommProvider
    {
        /// <summary>
        /// Kept alongside the base class's copy of the same connection; the constructor assigns
        /// both from one argument.
        /// </summary>
        private ICADeviceConnection connection;

        /// <summary>
        /// The registers of the model read.
        /// </summary>
        private const int ModelRegisters = 8;

        /// <summary>
        /// The register of the save to EEPROM (the catalog's SAVE parameter, address 1010).
        /// </summary>
        private const long SaveRegister = 0x1010;

        /// <summary>
        /// Only the four basic alarm operations exist for this provider, matching the four commands
        /// registered in SetListOfCommandsSupported.
        /// </summary>
        private enum AlarmOperationType
        {
            ReadAlarm, 
            ReadAlarmHistory, 
            ClearAlarm, 
            ClearAlarmHistory, 
        }

        #region constructors

        /// <summary>
        /// Initializes a new instance of the Direct CommProvider class.
        /// </summary>
        /// <param name="connection"></param>
        public ModbusUsbCommProvider(ICADeviceConnection connection)
            : base(connection)
        {
            this.connection = connection;
        }

        #endregion constructors

        #region IMonitor members

        /// <summary>
        /// The drive address goes on the wire as a single byte, so only 0 to 255 is meaningful.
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

            // The cast keeps only the low 8 bits, so a value such as 257 is silently stored and
            // read back as 1.
            set
            {
                this.slaveNumber = (byte)value;
            }
        }

        #endregion

        #region ICommProvider methods

        public override DeviceStateType DeviceState { get; set; }

        /// <summary>
        /// Send the command (Direct/g, Direct/a, Modbus/p)
        /// </summary>
        /// <param name="command">Actually CommProviderCommand.ResetAlarm, ReadAlarm, ReadAlarmHistory. ClearAlarmHistory supported</param>
        /// <param name="args">Not used.</param>
        /// <returns></returns>
        /// <exception cref="CommProviderException">Communication error detected.</exception>
        public override byte[] SendCommmand(CommProviderCommand command, byte[] args)
        {
            // Logged before the open check, so the trace appears even when the provider is closed
            // and the call then throws.
            Trace.TraceInformation(
                "DirectCommProvider: sending {0} command", command.ToString());

            byte[] returnValue = null;
            base.CheckCommProviderIsOpen();

            try
            {
                // Commands outside the four alarm cases fall through and return null rather than
                // throwing.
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
                }
        }
            catch (MiddlewareProviderException ex)
        {
                throw new CommProviderException(
                    string.Format(
                        System.Globalization.CultureInfo.CurrentCulture,
                        "Communication error detected sending command {0}.",
                        command.ToString()),
                    ex);
            }

            return returnValue;
        }

        /// <summary>
        /// Gets the Loopback command.
        /// </summary>
        /// <returns></returns>
        protected override IBaseCommand GetLoopbackCommand()
        {
            // A read of the holding register serves as the loopback probe, so any successful reply
            // counts as the device answering.
            IBaseCommand command = new ModbusUsbCommand(
                ModbusCommandCode.ReadRegisterHoldingRegister,
                slaveNumber);
            return command;
        }

        /// <summary>
        /// Gets the Read command.
        /// </summary>
        /// <returns></returns>
        protected override IBaseCommand GetReadCommand(long address, int commandSize)
        {
            IBaseCommand command = new ModbusUsbCommand(
                ModbusCommandCode.ReadMultipleHoldingRegisters,
                slaveNumber,
                address,
                commandSize);
            return command;
        }

        /// <summary>
        /// The size is passed in bytes and halved to a register count, because Modbus holding
        /// registers are 16 bits wide; 10 bytes gives 5 registers.
        /// </summary>
        protected override IBaseCommand GetWriteCommand(byte[] byteValue, long address, int commandSize)
        {
            // An odd commandSize loses its last byte in the integer division (7 gives 3
            // registers), and a size above Int16.MaxValue * 2 makes Convert.ToInt16 throw
            // OverflowException.
            IBaseCommand command = new ModbusUsbCommand(
                ModbusCommandCode.WriteMultipleHoldingRegisters,
                slaveNumber,
                address,
                byteValue,
                Convert.ToInt16(commandSize / 2));
            return command;
        }

        /// <summary>
        /// Gets the ReadId command.
        /// </summary>
        /// <returns>IBaseCommand implementation.</returns>
        protected override IBaseCommand GetReadIdCommand()
        {
            // The identity read is built as a G command even though this provider otherwise speaks
            // Modbus.
            IBaseCommand command = new GCommand(
                GCommand.GCommandCode.CommianceOrderNumberInformationReadCommand, slaveNumber, 0);

            return command;
        }

        /// <summary>
        /// Sets the list of commands supported by this CommProvider.
        /// </summary>
        protected override void SetListOfCommandsSupported()
        {
            this.AddSupportedCommand(CommProviderCommand.ResetAlarm);
            this.AddSupportedCommand(CommProviderCommand.ClearAlarmHistory);
            this.AddSupportedCommand(CommProviderCommand.ReadAlarm);
            this.AddSupportedCommand(CommProviderCommand.ReadAlarmHistory);
        }

        /// <summary>
        /// Fields are reset to empty first so that values from an earlier session never survive a
        /// reopen.
        /// </summary>
        protected override void InitializeDeviceProperties()
        {
            this.VendorModel = string.Empty;
            this.VendorFirmware = string.Empty;
            this.MotorName = string.Empty;
            this.MotorNumber = string.Empty;
            this.GetDeviceModelProperties();
        }

        #endregion

        /// <summary>
        /// Refresh the parameter values.
        /// </summary>
        /// <param name="addresses">The parameter addresses to references.</param>
        /// <returns>The parameters values.</returns>
        public override long[] MonitorParameters(byte[] addresses)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Gets the data of a Modbus reply: after the USB header, the slave, the function and the byte count, and before the CRC.
        /// </summary>
        protected override byte[] GetResponseData(MiddlewareProviderResponse response)
        {
            byte[] data = response.ResponseData as byte[];
            int start = ModbusUsbCommand.HeaderLength + 3;
            return data.Skip(start).Take(data.Length - start - ModbusUsbCommand.CrcLength).ToArray();
        }

        /// <summary>
        /// Gets the CommitCommand command: 1 written to the register of the catalog's save-to-EEPROM parameter (SAVE,
        /// role DBL_SAVE_TO_EEPROM), high byte first as the other written values.
        /// </summary>
        protected override IBaseCommand GetCommitCommand()
        {
            return new ModbusUsbCommand(ModbusCommandCode.WriteParameterEeprom, slaveNumber, SaveRegister, new byte[] { 0, 1 }, 1);
        }

        #region Private methods

        /// <summary>
        /// Sends an alarm request and returns the data of the reply.
        /// </summary>
        private byte[] PerformAlarmOperation(AlarmOperationType operation)
        {
            ModbusCommandCode code = operation == AlarmOperationType.ReadAlarm ? ModbusCommandCode.ReadAlarm
                : operation == AlarmOperationType.ReadAlarmHistory ? ModbusCommandCode.ReadAlarmHistory
                : operation == AlarmOperationType.ClearAlarm ? ModbusCommandCode.ClearAlarm : ModbusCommandCode.ClearAlarmHistory;
            IBaseCommand command = new ModbusUsbCommand(code, slaveNumber);
            MiddlewareProviderResponse response = this.MiddlewareProvider.Send(command);
            ValidateResponse(response);
            ErrorManagerFactory.Create(this.MiddlewareProvider.GetType(), command.GetType(), this.Connection, this.Logger).CheckError(response.ResponseData);
            return this.GetResponseData(response);
        }

        /// <summary>
        /// Reads the model and the firmware from the registers that the connection's catalog properties give for them
        /// (ModelRegister, FirmwareRegister, hexadecimal): the model in ASCII, NUL-padded, in ModelRegisters registers,
        /// the firmware in two registers (low byte first) whose numbers make the catalog's eight digits (4193 and 4192
        /// give 41934192). The motor name and number stay empty.
        /// </summary>
        private void GetDeviceModelProperties()
        {
            this.VendorModel = Encoding.ASCII.GetString(this.ReadParameter(Convert.ToInt64((string)this.connection.Properties["ModelRegister"], 16), ModelRegisters)).Replace("\0", string.Empty);
            byte[] firmware = this.ReadParameter(Convert.ToInt64((string)this.connection.Properties["FirmwareRegister"], 16), 2);
            this.VendorFirmware = ((BitConverter.ToUInt16(firmware, 0) * 10000) + BitConverter.ToUInt16(firmware, 2)).ToString(CultureInfo.InvariantCulture);
        }

        #endregion
    }
}
