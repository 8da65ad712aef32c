/*
 * Builds the byte frame for one drive protocol command sent over USB, given a command code, a
 * slave number, optional parameter addresses and optional value bytes. The constructors store
 * their inputs in fields and then call CreateCommand, which picks a frame layout by command code.
 * Block reads and writes go to their own builders, which pad to a fixed frame size. The frames
 * built here start with a length byte, the slave number and a command byte, followed by
 * high-byte-first addresses and values where the command needs them. The frame is built once in
 * the constructor, and callers read it through CommandData.
 */
namespace Omron.Drives.Comm.Protocols
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;

    public class GCommand : IBaseCommand
    {
        #region Constants

        /// <summary>
        /// Total bytes of a block write frame: the three header bytes plus a 48-byte payload.
        /// </summary>
        private const int WriteBlockCommandLenght = 51;
        /// <summary>
        /// Total bytes of a block read frame: the three header bytes plus a 16-byte payload.
        /// </summary>
        private const int ReadBlockCommandLenght = 19;
        private const int MaxBlockSize = 8;
        /// <summary>
        /// Fills the unused address and value slots of block frames so they always reach their
        /// fixed length.
        /// </summary>
        private const byte PaddingByte = 0xFF;

        /// <summary>
        /// Counts the length, slave and command bytes, so the block padding loops can start from
        /// the bytes already written.
        /// </summary>
        public static readonly int DirectHeaderLength = 3;
        public static readonly int DirectErrorLength = 1;

        #endregion

        #region Enums

        /// <summary>
        /// An ExecutionRight command takes one of these values as its single payload byte.
        /// </summary>
        public enum ExecutionRightTypes
        {
            Release = 0,
            Acquire = 1
        }

        /// <summary>
        /// Each value is the command byte sent in the frame header. The aliases below share values
        /// with the codes above, so the switch in CreateCommand treats an alias exactly like its
        /// code. For an aliased value, ToString may return any of the names that share it.
        /// </summary>
        public enum GCommandCode
        {
            Loopback = 0x00,
            ReadParameter = 0x07,
            WriteParameter = 0x17,
            DeviceModel = 0x50,
            ReadAlarm = 0x09,
            ClearAlarm = 0x49,
            MonitorParameter = 0x92,
            BatchMonitorParameters = 0xF2,
            FirmwareVersion = 0x10,
            MotorName = 0x60,
            MotorNumber = 0xB0,
            WriteParameterEEPROM = 0x27,
            ReadAlarmHistory = 0x29,
            ClearAlarmHistory = 0x39,
            ReadAlarmInformation = 0xE9,
            ReadAlarmIncidentalInfo = 0xF9,
            ReadAlarmIncidentalLife = 0x99,
            OccurrenceTime = 0x89,
            ExecutionRight = 0x71,
            GainSetting = 0x53,
            ExecuteFFT = 0x4A,
            FFTTransfer = 0x5A,
            WriteBlockParameters = 0x87,
            ReadBlockParameters = 0x77,
            // Names the providers use for the codes above.
            RecieveProtocolCommand = Loopback,
            ReadCommand = ReadParameter,
            WriteCommand = WriteParameter,
            CommitDirectPortCommand = WriteParameterEEPROM,
            CommianceOrderNumberInformationReadCommand = DeviceModel,
            AmplifierVersionInformationReadCommand = FirmwareVersion,
            MotorInformationReadCommand = MotorName,
            TuningParameterReadCommand = MotorNumber,
            MonitorCommand = MonitorParameter,
            MonitoringData = BatchMonitorParameters,
            AlarmDataReadCommand = ReadAlarm,
            AlarmResetCommand = ClearAlarm,
            AlarmHistoryReadCommand = ReadAlarmHistory,
            AlarmHistoryClearCommand = ClearAlarmHistory,
            AlarmDetailDataReadCommand = ReadAlarmInformation,
            AlarmPrevDataReadCommand = ReadAlarmIncidentalInfo,
            AlarmLifeInfoCommand = ReadAlarmIncidentalLife,
            AlarmOccurTimeReadCommand = OccurrenceTime,
            ExclusiveOwnerControlCommand = ExecutionRight,
            OnlineMotorSetup = GainSetting,
            /// <summary>
            /// DoOnlineTune and OnlineMotorSetup both equal GainSetting (0x53), so the frames built
            /// for them are identical.
            /// </summary>
            DoOnlineTune = GainSetting,
            FFTStart = ExecuteFFT,
            /// <summary>
            /// FFTStart and StartFrequencyMeasurement both equal ExecuteFFT, so this class cannot
            /// tell them apart.
            /// </summary>
            StartFrequencyMeasurement = ExecuteFFT,
            ReadResonanceAnalyzeResult = FFTTransfer,
            WriteBlockCommand = WriteBlockParameters,
            ReadBlockCommand = ReadBlockParameters
        }
        #endregion

        #region Class Members

        /// <summary>
        /// Holds either two machine-order bytes from a single-address constructor, or
        /// high-byte-first pairs from the list constructor. Single-parameter frames reverse the
        /// bytes, while block frames copy them as stored.
        /// </summary>
        private byte[] parameteraddress;
        /// <summary>
        /// Stays null when no values are given. The list constructor also leaves it null for an
        /// empty array.
        /// </summary>
        private byte[] values;
        private GCommandCode commandCode;
        /// <summary>
        /// Stays empty for codes that CreateCommand has no case for, such as MonitorParameter.
        /// </summary>
        private List<byte> commandData = new List<byte>();
        #endregion

        #region Constructor
        /// <summary>
        /// Passes null values, so this constructor suits only commands whose frames carry no value
        /// bytes.
        /// </summary>
        public GCommand(GCommandCode commandCode, byte slaveNumber, long parameterAddress)
            : this(commandCode, slaveNumber, parameterAddress, null)
        {
        }

        /// <summary>
        /// Uses address 0, which the frames that need no address never send.
        /// </summary>
        public GCommand(GCommandCode commandCode, byte slaveNumber)
            : this(commandCode, slaveNumber, 0, null)
        {
        }

        public GCommand(GCommandCode commandCode, byte slaveNumber, long parameterAddress, byte[] values)
        {
            this.Slavenumber = slaveNumber;
            // Convert.ToUInt16 throws for addresses outside 0 to 0xFFFF. BitConverter yields
            // machine byte order, which is little-endian on the usual platforms, and the builders
            // below reverse it.
            this.parameteraddress = BitConverter.GetBytes(Convert.ToUInt16(parameterAddress));
            // The frame is built right away, so the array's bytes are copied into commandData
            // before the constructor returns.
            this.values = values;
            this.commandCode = commandCode;
            // Must run last, because it reads the slave number, address, values and code set
            // above.
            this.CreateCommand();
        }

        /// <summary>
        /// Used for block reads and writes, where several addresses go into one frame.
        /// </summary>
        public GCommand(GCommandCode commandCode, byte slaveNumber, List<long> parametersAddresses, byte[] values)
        {
            if (parametersAddresses == null || parametersAddresses.Count == 0)
            {
                throw new ArgumentNullException("Parameter 'parametersAddresses' can not be null or empty");
            }

            this.Slavenumber = slaveNumber;
            this.BuildParameterAddresses(parametersAddresses);

            // An empty array is treated like null, so commands that need values fail inside
            // CreateCommand rather than sending an empty payload.
            if (values != null && values.Length > 0)
            {
                this.values = values;
            }

            this.commandCode = commandCode;
            this.CreateCommand();
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Aliased codes return the same number, for example DoOnlineTune and OnlineMotorSetup both
        /// give 0x53.
        /// </summary>
        public int CommandCode
        {
            get
            {
                return (int)this.commandCode;
            }
        }

        /// <summary>
        /// Each call wraps the same underlying list in a new read-only view, so callers cannot
        /// change the frame through it.
        /// </summary>
        public ReadOnlyCollection<byte> CommandData
        {
            get
            {
                return new ReadOnlyCollection<byte>(this.commandData);
            }
        }

        public ProtocolType ProtocolType
        {
            get { return ProtocolType.GCommandUsb; }
        }
        #endregion

        #region Private Properties

        /// <summary>
        /// Written as the second byte of every frame built here.
        /// </summary>
        private byte Slavenumber { get; set; }

        private byte[] ParameterAddress
        {
            get
            {
                return this.parameteraddress;
            }
        }
        #endregion

        #region Private Methods

        private void BuildParameterAddresses(List<long> parametersAddresses)
        {
            List<byte> byteParameterAddresses = new List<byte>();

            // Each address is reversed to high byte first as it is collected, so block frames send
            // them in that order without a second reversal. Here the stored array holds two bytes
            // per address.
            parametersAddresses.ForEach(x => byteParameterAddresses.AddRange(BitConverter.GetBytes(Convert.ToUInt16(x)).Reverse()));

            this.parameteraddress = byteParameterAddresses.ToArray();
        }

        private void CreateCommand()
        {
            // Codes with no case here leave commandData as the empty list it was initialised with.
            switch (this.commandCode)
            {
                case GCommandCode.Loopback:
                case GCommandCode.ReadAlarm:
                case GCommandCode.FirmwareVersion:
                case GCommandCode.WriteParameterEEPROM:
                case GCommandCode.DeviceModel:
                case GCommandCode.ReadAlarmHistory:
                case GCommandCode.ClearAlarmHistory:
                case GCommandCode.ClearAlarm:
                case GCommandCode.MotorName:
                case GCommandCode.OccurrenceTime:
                case GCommandCode.MotorNumber:
                    // The first header byte is the count of payload bytes after the command code,
                    // so these commands that carry no payload send 0x00.
                    this.commandData = new List<byte>()
                    {
                        0x00,
                        this.Slavenumber,
                        (byte)this.commandCode
                    };
                    break;
                case GCommandCode.ReadParameter:
                    if (this.ParameterAddress == null)
                    {
                        throw new ArgumentException("Parameter ParameterAddress can not be null in ReadParameter command.");
                    }

                    // Example: address 0x1234 on a little-endian machine is stored as 34 12, so
                    // the frame becomes 02, slave, 07, 12, 34.
                    this.commandData = new List<byte>()
                    {
                        0x02,
                        this.Slavenumber,
                        (byte)this.commandCode
                    };

                    // Reversing the two machine-order bytes puts the high byte of the address
                    // first.
                    this.commandData.AddRange(this.ParameterAddress.Reverse().ToArray());
                    break;
                case GCommandCode.WriteParameter:
                    if (this.ParameterAddress == null)
                    {
                        throw new ArgumentException("Parameter ParameterAddress can not be null in WriteParameter command.");
                    }

                    if (this.values == null)
                    {
                        throw new ArgumentException("Parameter Values can not be null in WriteParameter command.");
                    }

                    this.commandData = new List<byte>()
                    {
                        0x06,
                        this.Slavenumber,
                        (byte)this.commandCode
                    };

                    this.commandData.AddRange(this.ParameterAddress.Reverse());
                    // The value bytes are reversed like the address. A two-byte value is padded
                    // with two zero bytes so that every write carries four value bytes, matching
                    // the length byte 0x06 (two address bytes plus four value bytes).
                    this.commandData.AddRange(this.values.Reverse());

                    // Example: address 0x0010 with the two-byte value 0x0001 gives the frame 06,
                    // slave, 17, 00, 10, 00, 01, 00, 00. A four-byte value gets no padding.
                    if (this.values.Length == 2)
                    {
                        this.commandData.AddRange(new byte[2]);
                    }

                    break;
                case GCommandCode.ExecutionRight:
                    this.commandData = new List<byte>()
                    {
                        0x01,
                        this.Slavenumber,
                        (byte)this.commandCode
                    };

                    // The values array supplies the single payload byte, such as an
                    // ExecutionRightTypes value, and must not be null.
                    this.commandData.AddRange(this.values);
                    break;
                // The length byte 3 counts the three zero payload bytes. The command byte is
                // written as the literal 0xF2, which equals BatchMonitorParameters.
                case GCommandCode.BatchMonitorParameters:
                    this.commandData = new List<byte>()
                    {
                        0x03,
                        this.Slavenumber,
                        0xF2,
                        0x00,
                        0x00,
                        0x00
                    };
                    break;
                // Sends one zero payload byte, which matches the length byte 1.
                case GCommandCode.ReadAlarmInformation:
                    this.commandData = new List<byte>()
                    {
                        0x01,
                        this.Slavenumber,
                        (byte)this.commandCode,
                        0x00
                    };

                    break;
                // Sends two zero payload bytes, which matches the length byte 2.
                case GCommandCode.ReadAlarmIncidentalInfo:
                    this.commandData = new List<byte>()
                    {
                        0x02,
                        this.Slavenumber,
                        (byte)this.commandCode,
                        0x00,
                        0x00
                    };

                    break;
                // The command byte is the literal 0xF9, the same byte ReadAlarmIncidentalInfo
                // sends. The payload is 02 00 instead of 00 00, so the two requests differ only in
                // the first payload byte.
                case GCommandCode.ReadAlarmIncidentalLife:
                    this.commandData = new List<byte>()
                    {
                        0x02,
                        this.Slavenumber,
                        0xF9,
                        0x02,
                        0x00
                    };

                    break;
                // These commands copy the caller's values as the whole payload, so values must not
                // be null here.
                case GCommandCode.ExecuteFFT:
                case GCommandCode.GainSetting:
                case GCommandCode.FFTTransfer:
                    // Only the low byte of the payload length is kept, so payloads longer than 255
                    // bytes would give a wrong length byte.
                    byte commandLength = BitConverter.GetBytes(this.values.Length)[0];
                    this.commandData = new List<byte>()
                    {
                        commandLength,
                        this.Slavenumber,
                        (byte)this.commandCode
                    };

                    this.commandData.AddRange(this.values);
                    break;
                case GCommandCode.WriteBlockParameters:
                    this.CreateWriteBlockCommand();
                    break;
                case GCommandCode.ReadBlockParameters:
                    this.CreateReadBlockCommand();
                    break;
            }
        }

        /// <summary>
        /// Expects addresses already in high-byte-first pairs, as the list constructor stores them,
        /// and four value bytes for each address.
        /// </summary>
        private void CreateWriteBlockCommand()
        {
            this.commandData = new List<byte>()
            {
                0x30,
                this.Slavenumber,
                (byte)this.commandCode
            };

            // Each parameter takes two address bytes followed by four value bytes. The 0x30 length
            // byte is 48, which is eight entries of six bytes each.
            var parameters = this.ParameterAddress.Length / 2;
            for (int i = 0; i < parameters; i++)
            {
                // Example: for entry i = 1 this copies address bytes 2 and 3, then value bytes 4
                // through 7.
                this.commandData.AddRange(this.ParameterAddress.Skip(i * 2).Take(2));
                this.commandData.AddRange(this.values.Skip(i * 4).Take(4));
            }

            // Pads the frame to 51 bytes with 0xFF. This assumes the values array holds exactly
            // four bytes for each address.
            for (int i = this.ParameterAddress.Length + this.values.Length + DirectHeaderLength; i < WriteBlockCommandLenght; i++)
            {
                this.commandData.Add(PaddingByte);
            }
        }

        /// <summary>
        /// Unlike the write block, this frame carries only addresses. The drive's reply supplies
        /// the values.
        /// </summary>
        private void CreateReadBlockCommand()
        {
            this.commandData = new List<byte>()
            {
                0x10,
                this.Slavenumber,
                (byte)this.commandCode
            };

            // This frame is sized for eight two-byte addresses: the 0x10 length byte is 16, and
            // with the three-byte header it is padded to 19 bytes with 0xFF.
            var parameters = this.ParameterAddress.Length / 2;
            for (int i = 0; i < parameters; i++)
            {
                // Copies each stored two-byte address as it is, since the list constructor already
                // ordered it high byte first.
                this.commandData.AddRange(this.ParameterAddress.Skip(i * 2).Take(2));
            }

            // Example: two addresses give 4 + 3 = 7 bytes, so twelve 0xFF bytes bring the frame to
            // 19.
            for (int i = this.ParameterAddress.Length + DirectHeaderLength; i < ReadBlockCommandLenght; i++)
            {
                this.commandData.Add(PaddingByte);
            }
        }
        #endregion
    }
}
