/*
 * Builds a Modbus command for the USB link. It takes the frame that ModbusCommand builds, appends
 * its CRC and then puts a three-byte header in front. The result is header (3 bytes) + body + CRC
 * (2 bytes), matching HeaderLength and CrcLength.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Omron.Drives.Comm.Protocols;


namespace Omron.Drives.Comm.Protocols
{
    #region ModbusUsbCommand
    public class ModbusUsbCommand : ModbusCommand
    {
        #region Constants

        /// <summary>
        /// USB header length.
        /// </summary>
        public const int HeaderLength = 0x03;

        /// <summary>
        /// USB CRC.
        /// </summary>
        public const int CrcLength = 0x02;
        
        /// <summary>
        /// Error code position.
        /// </summary>
        public const byte ErrorCodePosition = 4;
        
        /// <summary>
        /// Exception code position.
        /// </summary>
        public const byte ExceptionCodePosition = 5;

        #endregion 

        #region Fields
        /// <summary>
        /// Fixed header {1, 0, 1} inserted at the front of each frame. Its length must stay equal
        /// to HeaderLength.
        /// </summary>
        private List<byte> header = new List<byte> { 1, 0, 1 };

        #endregion

        #region Constructors

        public ModbusUsbCommand(ModbusCommandCode commandCode, byte slaveNumber, long parameterAddress, int count)
            : base(commandCode, slaveNumber, parameterAddress, null, count)
        {
        }

        /// <summary>
        /// For commands with no address or data: parameter address 0, no values and count 0.
        /// </summary>
        public ModbusUsbCommand(ModbusCommandCode commandCode, byte slaveNumber)
            : base(commandCode, slaveNumber, 0, null, 0)
        {
        }

        public ModbusUsbCommand(ModbusCommandCode commandCode, byte slaveNumber, long parameterAddress, byte[] values, int count)
            : base(commandCode, slaveNumber, parameterAddress, values, count)
        {
        }

        #endregion
        #region Properties

        public override ProtocolType ProtocolType
        {
            get
            {
                return base.ProtocolType;
            }
            set
            {
                base.ProtocolType = value;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// The CRC must be added before the header. At that point the list holds only the base
        /// frame, so the header bytes stay out of the checksum. Swapping the two calls would put
        /// the header inside the CRC.
        /// </summary>
        protected override void CreateCommand()
        {
            base.CreateCommand();
            this.AddModbusCRC();
            this.AddModbusUsbHeader();
        }
        
        /// <summary>
        /// Inserts USB header to modbus command.
        /// </summary>
        private void AddModbusUsbHeader()
        {
            this.CommandByteData.InsertRange(0, this.header);
        }
        
        /// <summary>
        /// Calculates and Appends the crc to end of command.
        /// </summary>
        private void AddModbusCRC()
        {
            byte[] crc = ModbusCrc.CalculateCrc(new System.Collections.ObjectModel.ReadOnlyCollection<byte>(this.CommandByteData));
            this.CommandByteData.InsertRange(this.CommandByteData.Count, crc);
        }
        #endregion
    }

    #endregion
}
