/*
 * Builds Modbus request frames for a drive when the object is constructed. The constructors store
 * the slave number, address, values and register count, and then CreateCommand assembles the byte
 * list that CommandData exposes. The ParameterAddress, Values and RegistersCount getters put
 * multi-byte fields in big-endian order by reversing the host's BitConverter bytes on
 * little-endian machines. The frame is built once, so a later change to Count has no effect unless
 * CreateCommand runs again.
 */
namespace Omron.Drives.Comm.Protocols
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;

    public class ModbusCommand : IBaseCommand
    {
        private byte[] parameteraddress;
        private byte[] values;
        private ModbusCommandCode commandCode;

        private const byte DefaultByteCount = 2;

        public ModbusCommand(ModbusCommandCode commandCode, byte slaveNumber, long parameterAddress, int count)
            : this(commandCode, slaveNumber, parameterAddress, null, count)
        {
        }

        public ModbusCommand(ModbusCommandCode commandCode, byte slaveNumber)
            : this(commandCode, slaveNumber, 0, null, 0)
        {
        }

        public ModbusCommand(ModbusCommandCode commandCode, byte slaveNumber, long parameterAddress, byte[] values, int count)
        {
            this.Slavenumber = slaveNumber;
            // Convert.ToUInt16 throws OverflowException for addresses outside 0..65535; the bytes
            // stay in host order and are reordered only when read.
            this.parameteraddress = BitConverter.GetBytes(Convert.ToUInt16(parameterAddress));
            this.values = values;
            this.commandCode = commandCode;
            // A count above 32767 or below -32768 throws OverflowException here.
            this.Count = Convert.ToInt16(count);
            // CreateCommand is virtual, so an override runs before the body of any derived
            // constructor.
            this.CreateCommand();
        }

        public Int16 Count { get;  set; }

        public int CommandCode
        {
            get
            {
                return (int)this.commandCode;
            }
        }

        /// <summary>
        /// The wrapper is a read-only view over CommandByteData and is created on each access.
        /// </summary>
        public ReadOnlyCollection<byte> CommandData
        {
            get
            {
                return new ReadOnlyCollection<byte>(this.CommandByteData);
            }
        }



        public virtual ProtocolType ProtocolType { get; set; }
        protected byte[] ParameterAddress
        {
            get
            {
                if (BitConverter.IsLittleEndian == true)
                {
                    // For address 0x1234 on a little-endian host, GetBytes gives {0x34, 0x12}, and
                    // reversing gives {0x12, 0x34}, so the high byte goes first.
                    return this.parameteraddress.Reverse().ToArray();
                }
                else
                {
                    return this.parameteraddress;
                }
            }
        }

        protected byte[] Values
        {
            get
            {
                if (BitConverter.IsLittleEndian == true)
                {
                    // The whole array is reversed, not each register on its own: values {0x0A,
                    // 0x00} from BitConverter.GetBytes((short)10) are sent as {0x00, 0x0A}.
                    return this.values.Reverse().ToArray();
                }
                else
                {
                    return this.values;
                }
            }
        }

        protected List<byte> CommandByteData { get; set; }

        private byte ByteCount
        {
            get
            {
                // Needs values to be non-null, or a NullReferenceException is thrown when a
                // multi-register write is built; a length above 255 throws OverflowException.
                return Convert.ToByte(this.values.Length);
            }
        }

        private byte Slavenumber { get; set; }

        private byte[] RegistersCount
        {
            get 
            {
                if (BitConverter.IsLittleEndian == true)
                {
                    return BitConverter.GetBytes(Convert.ToInt16(this.Count)).Reverse().ToArray();
                }
                else
                {
                    return BitConverter.GetBytes(Convert.ToInt16(this.Count)).ToArray();
                }
            }
        }

        protected virtual void CreateCommand()
        {
            // Codes not handled below leave the list empty, so CommandData is empty for them.
            this.CommandByteData = new List<byte>();
            switch (this.commandCode)
            {
                case ModbusCommandCode.Loopback:
                    // Function 0x08 is the Modbus diagnostics request; only the first byte is
                    // replaced with the slave number, and the rest stay fixed.
                    this.CommandByteData = new List<byte> { 0x00, 0x08, 0x00, 0x00, 0x56, 0x78 };
                    this.CommandByteData[0] = this.Slavenumber;
                    break;
                case ModbusCommandCode.ReadParameter:
                    this.CommandByteData.Add(this.Slavenumber);
                    this.CommandByteData.Add(0x03);
                    this.CommandByteData.AddRange(this.ParameterAddress);
                    // This is the read-holding-registers request: for slave 1, address 0x2000 and
                    // count 2, the frame is {0x01, 0x03, 0x20, 0x00, 0x00, 0x02}.
                    this.CommandByteData.AddRange(this.RegistersCount);
                    break;
                case ModbusCommandCode.WriteParameter:
                    this.CommandByteData.Add(this.Slavenumber);
                    // Function 0x10 writes multiple registers: the address, the register count,
                    // the byte count of values, then the values.
                    this.CommandByteData.Add(0x10);
                    this.CommandByteData.AddRange(this.ParameterAddress);
                    this.CommandByteData.AddRange(this.RegistersCount);
                    this.CommandByteData.Add(this.ByteCount);
                    this.CommandByteData.AddRange(this.Values);
                    break;
                case ModbusCommandCode.WriteParameterEeprom:
                    this.CommandByteData.Add(this.Slavenumber);
                    // Function 0x06 writes a single register: slave, function, the register
                    // address, then its value (two bytes).
                    this.CommandByteData.Add(0x06);
                    this.CommandByteData.AddRange(this.ParameterAddress);
                    this.CommandByteData.AddRange(this.Values);
                    break;
                default:
                    break;
            }
        }
    }
}
