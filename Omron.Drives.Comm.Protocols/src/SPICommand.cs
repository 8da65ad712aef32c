/*
 * Builds fixed-layout SPI request frames for a drive and finds where data starts in a received
 * byte array. A constructor stores the command code, the operation, and either an address, size,
 * byte order and data or an alarm offset. GetAddress splits the address into class and number
 * bytes. CreateCommand then fills dataSPI, and CreateSPINonCyclicCommand wraps it into
 * commandData, which CommandData exposes. With four data bytes the frame is 16 bytes: the command
 * code, nine zero bytes, an operation or offset byte, the data bytes and a trailing 0xFF.
 */
namespace Omron.Drives.Comm.Protocols
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.Linq;

    public class SPICommand : IBaseCommand
    {
        #region Class Constants

        public const int AlarmHistoryStartIndex = 48;
        public const int AlarmHistoryEndIndex = 54;
        public const int AlarmHistoryOccurrenceStartIndex = 64;
        public const int AlarmHistoryOccurrenceEndIndex = 77;

        public const int AlarmInfoStartIndex = 128;
        public const int AlarmInfoEndIndex = 243;

        public const int AlarmInfo1stBoundEndIndex = 147;
        public const int AlarmInfo2ndBoundStartIndex = 160;
        public const int AlarmInfo2ndBoundEndIndex = 179;
        public const int AlarmInfo3rdBoundStartIndex = 192;
        public const int AlarmInfo3rdBoundEndIndex = 211;
        public const int AlarmInfo4thBoundStartIndex = 224;
        public const int AlarmInfo4thBoundEndIndex = 243;

        public const int AlarmStartDataIndex = 11;
        public const int AlarmEndDataIndex = 14;

        public const int ParameterStartDataIndex = 13;
        public const int ParameterEndDataIndex = 14;

        public const int ResponseLength = 16;

        private const int CommandDataLength = 16;
        private const int HexAddressLength = 4;
        private const byte Checksum = 0xFF;
        #endregion

        #region Class Members
        /// <summary>
        /// Starts empty, so a command built without data, or with null data, adds no value bytes.
        /// </summary>
        private List<byte> data = new List<byte>();
        private List<byte> commandData;
        /// <summary>
        /// CreateCommand fills this scratch list and CreateSPINonCyclicCommand appends it, so the
        /// two must run in that order.
        /// </summary>
        private List<byte> dataSPI;
        private SPICommandCode commandCode;
        private SPIOperation operation;
        private byte parameterNumber;
        private byte parameterClass;
        private Size size;
        private ByteOrder byteOrder;
        /// <summary>
        /// Only the alarm constructor sets this; the address constructor leaves it zero.
        /// </summary>
        private int alarmOffset;

        #endregion

        #region Constructors

        public SPICommand(SPICommandCode command, SPIOperation operation, ReadOnlyCollection<byte> data, long address, Size size, ByteOrder byteOrder)
        {
            this.commandCode = command;
            this.operation = operation;
            this.size = size;
            this.byteOrder = byteOrder;

            if (data != null)
            {
                this.data = new List<byte>(data);
            }

            // "X4" pads to at least four hex digits, so an address above 0xFFFF or below zero
            // gives a longer string and GetAddress throws ArgumentException.
            this.GetAddress(address.ToString("X4"));
            this.CreateCommand(command);
        }

        /// <summary>
        /// This constructor skips GetAddress, so the class and number stay zero and data stays
        /// empty.
        /// </summary>
        public SPICommand(SPICommandCode command, SPIOperation operation, int alarmOffset)
        {
            this.commandCode = command;
            this.operation = operation;
            this.alarmOffset = alarmOffset;
            this.CreateCommand(command);
        }

        #endregion

        #region Properties

        public int CommandCode
        {
            get { return (int)this.commandCode; }
        }

        public ReadOnlyCollection<byte> CommandData
        {
            get
            {
                return new ReadOnlyCollection<byte>(this.commandData);
            }
        }

        public ProtocolType ProtocolType
        {
            get { return ProtocolType.SPI; }
        }

        #endregion

        #region Static Methods

        public static int GetStartDataIndex(byte[] spiBytes)
        {
            // Only the low nibble of the first byte is used: 5 selects the alarm data start (11),
            // 6 selects the parameter data start (13), and any other value throws. An empty array
            // throws IndexOutOfRangeException.
            byte responseType = (byte)(spiBytes[0] & 0x0F);
            if (responseType == 5)
            {
                return SPICommand.AlarmStartDataIndex;
            }
            else if (responseType == 6)
            {
                return SPICommand.ParameterStartDataIndex;
            }

            throw new InvalidOperationException("Unexpected SPI command code");
        }
        #endregion

        #region Private Methods

        private void GetAddress(string hexAddress)
        {
            if (hexAddress.Length != HexAddressLength)
            {
                throw new ArgumentException("Hex address syntax error: Invalid length.");
            }

            // For address 0x0A12, the string "0A12" gives class 0x0A from the first two digits and
            // number 0x12 from the last two.
            bool parsed = byte.TryParse(hexAddress.Substring(0, 2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out this.parameterClass);
            if (!parsed)
            {
                throw new InvalidCastException("Hex address syntax error: parameter class cannot be parsed.");
            }

            parsed = byte.TryParse(hexAddress.Substring(2, 2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out this.parameterNumber);
            if (!parsed)
            {
                throw new InvalidCastException("Hex address syntax error: parameter number cannot be parsed.");
            }
        }

        private void CreateCommand(SPICommandCode command)
        {
            this.dataSPI = new List<byte>();
            // Codes not listed below leave commandData null, and CommandData then throws
            // ArgumentNullException from the ReadOnlyCollection constructor.
            switch (command)
            {
                case SPICommandCode.Basic:
                case SPICommandCode.SystemID:
                case SPICommandCode.Homing:
                case SPICommandCode.Monitor:
                case SPICommandCode.Alarm:
                    // Alarm frames, and the frames of the other non-cyclic codes above, carry four
                    // zero data bytes in place of the class, number and value.
                    this.dataSPI = new byte[4].ToList();
                    this.CreateSPINonCyclicCommand();
                    break;
                case SPICommandCode.Parameter:
                    this.dataSPI.Add(this.parameterNumber);
                    // Bit 0x20 marks little-endian data and bit 0x10 marks any size other than a
                    // single byte; both are OR'd with the class, so class 0x0A with two bytes in
                    // little-endian order gives 0x3A. Classes above 0x0F share bits with these
                    // flags.
                    byte sizeAndEndianness = this.byteOrder == ByteOrder.BigEndian ? (byte)0x00 : (byte)0x20;

                    if (this.size == Size.QuantitySingleByte)
                    {
                        this.dataSPI.Add((byte)(sizeAndEndianness | this.parameterClass));
                    }
                    else
                    {
                        this.dataSPI.Add((byte)(sizeAndEndianness | 0x10 | this.parameterClass));
                    }

                    switch (this.operation)
                    {
                        case SPIOperation.WriteParameter:
                            // The value bytes go in reverse order, so {0x12, 0x34} is sent as
                            // {0x34, 0x12}; Reverse works on a copy and leaves data unchanged.
                            this.dataSPI.AddRange(this.data.ToList().Reverse<byte>());
                            break;
                        case SPIOperation.ReadParameter:
                        case SPIOperation.WriteAllParameterToEEPROM:
                            // Reads and EEPROM saves pad with two zero bytes so the data block
                            // stays four bytes long; other operations add no value bytes.
                            this.dataSPI.AddRange(new byte[2].ToList());
                            break;
                    }

                    this.CreateSPINonCyclicCommand();
                    break;
            }
        }

        private void CreateSPINonCyclicCommand()
        {
            this.commandData = new List<byte>();
            // Convert.ToByte on the enum throws OverflowException if the code's value is above
            // 255.
            this.commandData.Add(Convert.ToByte(this.commandCode, CultureInfo.InvariantCulture));
            this.commandData.AddRange(new byte[9].ToList());
            if (this.commandCode == SPICommandCode.Alarm && (this.operation == SPIOperation.ReadAlarmHistory || this.operation == SPIOperation.ReadAlarmHistoryOccurrence || this.operation == SPIOperation.ReadAlarmInfo))
            {
                // Alarm history, history occurrence and info reads send the caller's offset in the
                // byte that otherwise holds the operation; it must fit in 0..255 or Convert.ToByte
                // throws.
                this.commandData.Add(Convert.ToByte(this.alarmOffset, CultureInfo.InvariantCulture));
            }
            else
            {
                // Only the high byte of the operation value is sent, so a value of 0x0300 gives
                // 0x03; values above 0xFFFF throw.
                this.commandData.Add(Convert.ToByte((int)this.operation >> 8, CultureInfo.InvariantCulture));
            }

            this.commandData.AddRange(this.dataSPI);
            // Checksum is a fixed 0xFF constant and is not computed from the frame bytes.
            this.commandData.Add(Checksum);
        }
        #endregion
    }
}
