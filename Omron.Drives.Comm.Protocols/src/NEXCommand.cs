/*
 * Builds NEX request messages as byte buffers: slave connect and disconnect, controller model and
 * mode queries, and CoE SDO reads and writes derived from an EthercatCommand. Each public
 * constructor picks one builder from the command code, and the builder appends to the shared data
 * list, which CommandData exposes read-only. Version and timeout are read when a builder runs, so
 * they are the private constructor's defaults. Most messages are ASCII text with space-separated
 * arguments; the SDO write mixes an ASCII keyword with binary fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Omron.Common.DataModel;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Threading;

namespace Omron.Drives.Comm.Protocols
{
    /// <summary>
    /// NopOrder is a second name for CoE, so the constructors reject it and require it exactly
    /// where they do CoE.
    /// </summary>
    public enum NEXCommandCode
    {
        Connect = 0x00,
        Disconnect = 0x01,
        CoE = 0x02,
        ReadControllerModel = 0x03,
        ReadControllerStatus = 0x04,
        NopOrder = CoE
    }

    #region NEXCommand

    public class NEXCommand : IBaseCommand
    {
        private const string SetControllerMode = "CPU_setMode";
        private const string GetControllerMode = "CPU_getMode";
        private const string GetControllerModel = "CPU_getModel";
        private const string CoEWrite = "CoESDO_writeBin";
        private const string CoERead = "CoESDO_read";
        private const string SlaveConnect = "Slave_connect";
        private const string SlaveDisconnect = "Slave_disconnect";
        private const string SlaveRestart = "Slave_restart";
        /// <summary>
        /// Builders append to this list. A command that is built and then given another
        /// CreateSDORead call holds both messages back to back.
        /// </summary>
        private List<byte> data = new List<byte>();

        #region Constructor

        /// <summary>
        /// Defaults read by the builders: timeout 0 and version 1.0, so text messages end in "1 0".
        /// </summary>
        private NEXCommand()
        {
            Timeout = 0;
            MajorVersion = 1;
            MinorVersion = 0;
        }

        /// <summary>
        /// Connect and Disconnect name the slave; ReadControllerModel and ReadControllerStatus
        /// read the controller's model and mode.
        /// </summary>
        public NEXCommand(NEXCommandCode code, int deviceAddress) : this()
        {           
            // CoE needs an EthercatCommand to describe the SDO access, so this overload refuses
            // it, and NopOrder too, since it has the same value.
            if (code == NEXCommandCode.CoE)
            {
                throw new ArgumentException("'code' cannot be CoE.", "code");
            }

            CommandCode =  (int)code;
            // deviceAddress is used only for Connect and Disconnect. An undefined value cast to
            // NEXCommandCode reaches default and leaves the buffer empty.
            switch (code)
            {
                case NEXCommandCode.Connect:
                    CreateSlaveConnect(deviceAddress);
                    break;
                case NEXCommandCode.Disconnect:
                    CreateSlaveDisconnect(deviceAddress);
                    break;
                case NEXCommandCode.ReadControllerModel:
                    CreateGetControllerModel();
                    break;
                case NEXCommandCode.ReadControllerStatus:
                    CreateGetControllerMode();
                    break;
                default:
                    break;
            }
        }


        public NEXCommand(NEXCommandCode code, int deviceAddress, EthercatCommand ecatCommand)
            : this()
        {
            if (code != NEXCommandCode.CoE)
            {
                throw new ArgumentException("'code' must be be CoE.", "code");
            }

            CommandCode = (int)code;
            // Splits the address with host byte order, assumed little-endian: bits 16–31 give the
            // index, bits 8–15 the subindex, and bit 0 the complete-access flag. Example:
            // 0x10100100 gives index 0x1010, subindex 0x01, complete access false.
            byte[] address = BitConverter.GetBytes(ecatCommand.Address);
            ushort index = (ushort)((address[3] << 8) | address[2]);
            byte subindex = address[1];
            bool completeaccess = (ecatCommand.Address & 0x01) == 0x01;

            // Copies DataEcat in reverse order, so {0x12, 0x34} goes out as {0x34, 0x12}. Only the
            // write uses it.
            List<byte> payload = new List<byte>();
            payload.AddRange(ecatCommand.DataEcat);
            payload.Reverse();

            // SDODownload builds a write and SDOUpload a read. Any other code, such as None,
            // leaves the buffer empty.
            switch ((ECatCommandCode)ecatCommand.CommandCode)
            {
                case ECatCommandCode.SDODownload:
                    CreateSDOWrite(deviceAddress, index, subindex, payload.ToArray(), completeaccess);
                    break;
                case ECatCommandCode.SDOUpload:
                    CreateSDORead(deviceAddress, index, subindex, completeaccess);
                    break;
                default:
                    break;
            }           
        }

        #endregion
        /// <summary>
        /// Setting these after construction does not change the message already built. They affect
        /// only later CreateSDORead calls.
        /// </summary>
        public byte MajorVersion { get; set; }
        public byte MinorVersion { get; set; }
        public int Timeout { get; set; }
     
        #region IBaseCommand Members
        public ProtocolType ProtocolType
        {
            get { return ProtocolType.Nex; }
        }

        /// <summary>
        /// Wraps the live list instead of copying it, so bytes appended later by CreateSDORead show
        /// through a collection returned earlier.
        /// </summary>
        public ReadOnlyCollection<byte> CommandData
        {
            get
            {
                return new ReadOnlyCollection<byte>(data);
            }
        }

        public int CommandCode { get; private set; }

        #endregion

        /// <summary>
        /// Appends a text request: keyword, address, timeout, lower-case complete-access flag,
        /// index and subindex as 0x-prefixed uppercase hex without padding, then major and minor
        /// version. Example: address 2, index 0x1010, subindex 1, no complete access and default
        /// settings give "CoESDO_read 2 0 false 0x1010 0x1 1 0". Each call appends another request
        /// with no separator.
        /// </summary>
        public void CreateSDORead(int addr, int idx, byte subIdx, bool completeAccess)
        {
            StringBuilder cmd = new StringBuilder();

            cmd.Append(CoERead);
            cmd.Append(" ");
            cmd.Append(addr.ToString(CultureInfo.InvariantCulture));
            cmd.Append(" ");
            cmd.Append(this.Timeout.ToString(CultureInfo.InvariantCulture));
            cmd.Append(" ");
            cmd.Append(completeAccess.ToString(CultureInfo.InvariantCulture).ToLower());
            cmd.Append(" ");
            cmd.Append("0x" + idx.ToString("X", CultureInfo.InvariantCulture));
            cmd.Append(" ");
            cmd.Append("0x" + subIdx.ToString("X", CultureInfo.InvariantCulture));
            cmd.Append(" ");
            cmd.Append(this.MajorVersion.ToString(CultureInfo.InvariantCulture));
            cmd.Append(" ");
            cmd.Append(MinorVersion.ToString(CultureInfo.InvariantCulture));

            data.AddRange(Encoding.ASCII.GetBytes(cmd.ToString()));

        }

        /// <summary>
        /// Appends the ASCII keyword and a space, then binary fields in host byte order: address
        /// and timeout as 2 bytes each, keeping only their low 16 bits; complete access as one
        /// byte, 1 or 0; index as 2 bytes; subindex as 1; payload length as 2; the payload; then
        /// major version, a space and minor version as raw bytes. The total is 29 bytes plus the
        /// payload, so a 4-byte payload gives 33.
        /// </summary>
        private void CreateSDOWrite(int addr, int idx, byte subIdx, byte[] payload, bool completeAccess)
        {
            this.data.AddRange(Encoding.ASCII.GetBytes(CoEWrite.ToCharArray()));
            this.data.AddRange(Encoding.ASCII.GetBytes(new char[] { ' ' }));
            this.data.AddRange(BitConverter.GetBytes((ushort)addr));
            this.data.AddRange(BitConverter.GetBytes((ushort)this.Timeout));
            this.data.Add(completeAccess ? (byte)1 : (byte)0);
            this.data.AddRange(BitConverter.GetBytes((ushort)idx));
            this.data.Add(subIdx);
            this.data.AddRange(BitConverter.GetBytes((ushort)payload.Length));
            this.data.AddRange(payload);
            this.data.Add(MajorVersion);
            this.data.AddRange(Encoding.ASCII.GetBytes(new char[] { ' ' }));
            this.data.Add(MinorVersion);
        }

        /// <summary>
        /// The model and mode queries send the bare keyword, with no address or version.
        /// </summary>
        private void CreateGetControllerModel()
        {
            this.data.AddRange(Encoding.ASCII.GetBytes(GetControllerModel));
        }

        private void CreateGetControllerMode()
        {
            this.data.AddRange(Encoding.ASCII.GetBytes(GetControllerMode));
        }

        /// <summary>
        /// Produces "CPU_setMode mode=run" for DeviceStateType.Operation and "CPU_setMode
        /// mode=program" for every other state.
        /// </summary>
        private void CreateSetControllerMode(DeviceStateType type)
        {
            StringBuilder cmd = new StringBuilder();

            cmd.Append(SetControllerMode);
            cmd.Append(" ");
            cmd.Append("mode=");
            cmd.Append(type == DeviceStateType.Operation ? "run" : "program");

            this.data.AddRange(Encoding.ASCII.GetBytes(cmd.ToString()));
        }

        /// <summary>
        /// Writes keyword, address and version as text, for example "Slave_disconnect 3 1 0" for
        /// address 3 with the default version. CreateSlaveConnect uses the same layout.
        /// </summary>
        private void CreateSlaveDisconnect(int addr)
        {
            StringBuilder cmd = new StringBuilder();

            cmd.Append(SlaveDisconnect);
            cmd.Append(" ");
            cmd.Append(addr.ToString(CultureInfo.InvariantCulture));
            cmd.Append(" ");
            cmd.Append(this.MajorVersion.ToString(CultureInfo.InvariantCulture));
            cmd.Append(" ");
            cmd.Append(MinorVersion.ToString(CultureInfo.InvariantCulture));

            data.AddRange(Encoding.ASCII.GetBytes(cmd.ToString()));
        }

        private void CreateSlaveConnect(int addr)
        {
            StringBuilder cmd = new StringBuilder();

            cmd.Append(SlaveConnect);
            cmd.Append(" ");
            cmd.Append(addr.ToString(CultureInfo.InvariantCulture));
            cmd.Append(" ");
            cmd.Append(this.MajorVersion.ToString(CultureInfo.InvariantCulture));
            cmd.Append(" ");
            cmd.Append(MinorVersion.ToString(CultureInfo.InvariantCulture));

            this.data.AddRange(Encoding.ASCII.GetBytes(cmd.ToString()));
        }
    }

    #endregion


    #region Enumerations

    /// <summary>
    /// 32-bit SDO abort codes, with the error manager's longer names as aliases that share the same
    /// values.
    /// </summary>
    public enum NexAbortCode
    {
        ToggleBit = 0x05030000,
        SDOTimeout = 0x05040000,
        SpecifierNotValid = 0x05040001,
        OutOfMemory = 0x05040005,
        UnsupportedAccess = 0x06010000,
        WriteOnlyObjectReaded = 0x06010001,
        ReadOnlyObjectWritten = 0x06010002,
        ObjectNotExists = 0x06020000,
        ObjectNotMapped = 0x06040041,
        ObjectExceedsPDOLenght = 0x06040042,
        ParameterIncompatibility = 0x06040043,
        DeviceIncompatibility = 0x06040047,
        HardwareError = 0x06060000,
        ParameterLengthNoMatch = 0x06070010,
        ParameterLengthTooHigh = 0x06070012,
        ParameterLengthTooLow = 0x06070013,
        SubIndexNotExists = 0x06090011,
        WriteValueExceeded = 0x06090030,
        WriteValueTooHigh = 0x06090031,
        WriteValueTooLow = 0x06090032,
        MaxValueLesserThanMin = 0x06090036,
        GeneralError = 0x08000000,
        CannotTransferData = 0x08000020,
        CannotTransferDataLocalCtr = 0x08000021,
        WrongDeviceStateCannotTransfer = 0x08000022,
        ODGenerationFails = 0x08000023,
        // Names the error manager uses for the codes above.
        ToggleBitNotChanged = ToggleBit,
        SDOProtocolTimedOut = SDOTimeout,
        CommandSpecifierNotValidOrUnknow = SpecifierNotValid,
        UnsupportedAccessToObject = UnsupportedAccess,
        AttemptedReadOnWriteOnlyObject = WriteOnlyObjectReaded,
        AttemptedWriteOnReadOnlyObject = ReadOnlyObjectWritten,
        ObjectDoesNotExists = ObjectNotExists,
        ObjectCannotBeMapped = ObjectNotMapped,
        DataTypeDoesNotMatch = ParameterLengthNoMatch,
        DataTypeDoesNotMatchParameterLengthTooHigh = ParameterLengthTooHigh,
        DataTypeDoesNotMatchParameterLengthTooLow = ParameterLengthTooLow,
        SubIndexDoesNotExist = SubIndexNotExists,
        ValueRangeOfParameterExceeded = WriteValueExceeded,
        ValueOfParameterWrittenTooHigh = WriteValueTooHigh,
        ValueOfParameterWrittenTooLow = WriteValueTooLow,
        MaximunValueIsLessThanMinimumValue = MaxValueLesserThanMin,
        DataCannotBeTransferedOrStoredToTheApplication = CannotTransferData,
        DataCannotBeTransferedOrStoredToTheApplicationBecauseOfLocalControl = CannotTransferDataLocalCtr,
        DataCannotBeTransferedOrStoredToTheApplicationBecauseOfPresentDeviceState = WrongDeviceStateCannotTransfer,
        ODDynamicGenerationFails = ODGenerationFails
    }

    /// <summary>
    /// NEX error numbers. The value 902 exists only under its alias name NexRequestToDeviceTimeout.
    /// </summary>
    public enum NexError
    {
        UnexpectedError = 900,
        InvalidHeaderContentLength = 901,
        InvalidHeaderHost = 903,
        InvalidCommand = 904,
        InvalidArgumentAPIError = 905,
        InternalError = 991,
        // Names the error manager uses for the errors above.
        NexRequestToDeviceError = UnexpectedError,
        ExecutionErrorMalformedData = InvalidHeaderContentLength,
        NexRequestToDeviceTimeout = 902,
        UnknownCommandCrcMismatch = InvalidCommand,
        ArgumentsNotSupported = InvalidArgumentAPIError,
        InternalApiError = InternalError
    }

    /// <summary>
    /// Most later names alias earlier members, while NexRequestToDeviceError,
    /// UnknownNexRequestToDeviceError and NexSubAddressError add the values 304, 305 and 308.
    /// </summary>
    public enum NexInternalError
    {
        InternalAPIError = 900,
        SlaveBusy = 901,
        DeviceBusy = 301,
        RequestTimeout = 302,
        LinkOffDetected = 303,
        TargetDoesNotExist = 1,
        InvalidMode = 2,
        InvalidRequest = 306,
        InvalidResponse = 307,
        OperationAborted = 401,
        IncorrectCabling = 211,
        // Names the error manager uses for the errors above.
        InternalError = InternalAPIError,
        DeviceIsBusy = SlaveBusy,
        Timeout = RequestTimeout,
        LinkOff = LinkOffDetected,
        DriveNotFound = TargetDoesNotExist,
        DeviceModeNotCompatible = InvalidMode,
        ValidationError = InvalidRequest,
        InvalidResponseReceived = InvalidResponse,
        AbortCodeReceived = OperationAborted,
        InvalidCable = IncorrectCabling,
        NexRequestToDeviceError = 304,
        UnknownNexRequestToDeviceError = 305,
        NexSubAddressError = 308
    }
    #endregion
}
