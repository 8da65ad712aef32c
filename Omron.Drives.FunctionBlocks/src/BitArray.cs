namespace Omron.Drives.FunctionBlocks
{
    using System;

    /// <summary>
    /// This class wraps a bit array and provides useful methods for bit manipulation
    /// </summary>
    public class BitArray
    {
        /// <summary>
        /// Flag that stores if the data will be processed using little endian
        /// </summary>
        private bool littleEndian;

        /// <summary>
        /// Stores the BitArray length
        /// </summary>
        private int length;

        /// <summary>
        /// Stores the BitArray binary data
        /// </summary>
        private byte[] bits;

        /// <summary>
        /// Initializes a new instance of the <see cref="BitArray"/> class starting with a set of bits already
        /// computed
        /// </summary>
        /// <param name="bits">The BitArray instance.</param>
        /// <param name="littleEndian">Flag that tells the class to process as little endian byte order or big
        /// endian byte order </param>
        public BitArray(byte[] bits, bool littleEndian)
        {
            // Length counts bytes here, but the int constructor treats it as a bit count.
            this.length = bits.Length;
            this.bits = bits;
            this.littleEndian = littleEndian;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BitArray"/> class starting with a set of bits already
        /// computed
        /// </summary>
        /// <param name="bits">BitArray instance</param>
        public BitArray(byte[] bits) : this(bits, false)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BitArray"/> class, starting with an empty array with
        /// specific length
        /// </summary>
        /// <param name="length">Size of the empty array</param>
        public BitArray(int length)
        {
            this.length = length;
            // A partial byte is rounded up: 12 bits gives 2 bytes, so bits 8 to 11 can be stored.
            this.bits = new byte[(length + 7) / 8];
        }

        /// <summary>
        /// Gets the length
        /// </summary>
        public int Length
        {
            get { return this.length; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [little endian].
        /// </summary>
        /// <value><c>true</c> if [little endian]; otherwise, <c>false</c>.</value>
        public bool LittleEndian
        {
            get { return this.littleEndian; }
            set { this.littleEndian = value; }
        }

        /// <summary>
        /// Copy the bit array
        /// </summary>
        /// <returns>Return the internal BitArray</returns>
        public byte[] ToArray()
        {
            // Returns the live buffer; changes through it change this instance.
            return this.bits;
        }

        /// <summary>
        /// Cast the bit array to Int 16
        /// </summary>
        /// <returns>Int 16 bit value corresponding to the bits</returns>
        public short ToInt16()
        {
            if (this.littleEndian)
            {
                // The little-endian flag picks BitConverterLE; the other branch uses BitConverter,
                // whose order follows the host.
                return BitConverterLE.ToInt16(this.ToArray(), 0);
            }
            else
            {
                return BitConverter.ToInt16(this.ToArray(), 0);
            }
        }

        /// <summary>
        /// Cast the bit array to Unsigned Int 16
        /// </summary>
        /// <returns>Unsigned Int 16 bit value corresponding to the bits</returns>
        public ushort ToUInt16()
        {
            if (this.littleEndian)
            {
                return BitConverterLE.ToUInt16(this.ToArray(), 0);
            }
            else
            {
                return BitConverter.ToUInt16(this.ToArray(), 0);
            }
        }

        /// <summary>
        /// Cast the bit array to Int 32
        /// </summary>
        /// <returns>Int 32 bit value corresponding to the bits</returns>
        public int ToInt32()
        {
            if (this.littleEndian)
            {
                return BitConverterLE.ToInt32(this.ToArray(), 0);
            }
            else
            {
                return BitConverter.ToInt32(this.ToArray(), 0);
            }
        }

        /// <summary>
        /// Cast the bit array to Int 64
        /// </summary>
        /// <returns>Int 64 bit value corresponding to the bits</returns>
        public long ToInt64()
        {
            if (this.littleEndian)
            {
                return BitConverterLE.ToInt64(this.ToArray(), 0);
            }
            else
            {
                return BitConverter.ToInt64(this.ToArray(), 0);
            }
        }

        /// <summary>
        /// Cast the bit array to a string
        /// </summary>
        /// <returns>String value corresponding to the bits</returns>
        public string ToString()
        {
            // Leading and trailing spaces and control padding are removed by Trim.
            return System.Text.Encoding.ASCII.GetString(this.ToArray()).Trim();
        }

        /// <summary>
        /// Gets a bit subset int32
        /// </summary>
        /// <param name="bitOffs">Bit start position to retrieve the value</param>
        /// <param name="bitLength">Bit count</param>
        /// <returns>A value having the specific bit subset</returns>
        public int GetInt32(int bitOffs, int bitLength)
        {
            int operand = 0;

            // The loop counter is a byte, so bitLength above 255 never ends; lengths above 32 also
            // lose bits.
            for (byte i = 0; i < bitLength; i++)
            {
                // byte position that has the bits that start with bitOffs
                byte bytePos = (byte)((bitOffs + i) / 8);

                // bit position within the byte
                byte bitPos = (byte)((bitOffs % 8 + i) % 8);

                if (this.littleEndian)
                {
                    // In little-endian mode bits are read from the field's high end down, e.g.
                    // offset 4 length 8 reads bytes 1 then 0.
                    bytePos = (byte)((bitOffs + bitLength - i - 1) / 8);
                    bitPos = (byte)((8 - (bitOffs % 8 + (bitLength - i)) % 8) % 8);
                }

                // create a temporal variable with all bits set to zero except the bit looked
                byte posOp = (byte)(1 << bitPos);

                // catch the actual bit value and normalize it in the LSB bit (avoid returning 2 value for bit 1)
                byte value = (byte)((posOp & this.bits[bytePos]) >> bitPos);

                // Set the value so it will be positioned according the bit position to recover the result
                operand = operand | value << i;
            }

            return operand;
        }

        /// <summary>
        /// Gets a bit subset int32 in 2 complement format, an exception is that this method will take into
        /// account the differences between littleendian and bigendian bit order
        /// </summary>
        /// <param name="bitOffs">Bit start position to retrieve the value</param>
        /// <param name="bitLength">Bit count</param>
        /// <param name="twoComplement">Flag that indicates if it must return a 2 complement value or a normal value</param>
        /// <returns>A value having the specific bit subset</returns>
        public int GetInt32(int bitOffs, int bitLength, bool twoComplement)
        {
            if (!twoComplement)
            {
                return this.GetInt32(bitOffs, bitLength);
            }

            int operand = 0;

            for (byte i = 0; i < bitLength; i++)
            {
                // byte position that has the bits that start with bitOffs
                byte bytePos = (byte)((bitOffs + i) / 8);

                // bit position within the byte
                byte bitPos = (byte)((bitOffs % 8 + i) % 8);

                if (this.littleEndian)
                {
                    bytePos = (byte)((bitOffs + bitLength - i - 1) / 8);
                    bitPos = (byte)((8 - (bitOffs % 8 + (bitLength - i)) % 8) % 8);
                }

                // create a temporal variable with all bits set to zero except the bit looked
                byte posOp = (byte)(1 << bitPos);

                // catch the actual bit value and normalize it in the LSB bit (avoid returning 2 value for bit 1)
                byte value = (byte)((posOp & this.bits[bytePos]) >> bitPos);

                // Set the value so it will be positioned according the bit position to recover the result
                //// Only for the first bit reduce the shift number so it doesn't copy 11xxxxx and
                //// just copyies 1xxxxx as a 2 complement
                if (i == bitLength - 1)
                {
                    if (value == 1)
                    {
                        operand -= value << i;
                    }
                }
                else
                {
                    operand = operand | value << i;
                }
            }

            return operand;
        }

        /// <summary>
        /// Sets a range of bits to value
        /// </summary>
        /// <param name="bitOffs">Bit start position to set the value</param>
        /// <param name="bitLength">Bit count</param>
        /// <param name="value">Value to set</param>
        public void Set(int bitOffs, int bitLength, decimal value)
        {
            for (byte bitPos = 0; bitPos < bitLength; bitPos++)
            {
                byte bytePos = (byte)((bitOffs + bitPos) / 8);
                byte bitNum = (byte)((bitOffs % 8 + bitPos) % 8);

                if (this.littleEndian)
                {
                    bytePos = (byte)((bitOffs + bitLength - bitPos - 1) / 8);
                    bitNum = (byte)((8 - (bitOffs % 8 + (bitLength - bitPos)) % 8) % 8);
                }

                // Int32 shift wraps at 32 bits, so bits of value beyond 31 are never written.
                long posOp = 1 << bitPos;
                byte setValue = (byte)((posOp & (long)value) >> bitPos);
                // Bits are only ORed in, never cleared; writing over a non-zero range merges the
                // two values.
                this.bits[bytePos] |= (byte)(setValue << bitNum);
            }
        }

        /// <summary>
        /// Sets a bit to a value
        /// (0 = false, anything else is true )
        /// </summary>
        /// <param name="bitOffs">Bit position</param>
        /// <param name="value">Value to set</param>
        public void Set(int bitOffs, bool value)
        {
            byte bytePos = (byte)(bitOffs / 8);
            byte bitNum = (byte)(bitOffs % 8 % 8);
            byte byteValue = (byte)(value ? 1 : 0);
            // The bit is cleared first, so Set(n, false) turns an existing 1 into 0.
            this.bits[bytePos] = (byte)((this.bits[bytePos] & ~(1 << bitNum)) | (byteValue << bitNum));
        }

        /// <summary>
        /// Formats the array according to a pattern
        /// </summary>
        /// <param name="pattern">Pattern</param>
        public void Format(string pattern)
        {
            for (int i = 0; i < pattern.Length; i++)
            {
                bool value = false;

                if (pattern[i] == '1')
                {
                    value = true;
                }

                // LSB byte to MSB byte
                int index = pattern.Length - 1 - i;
                this.Set(index, value);
            }
        }

        /// <summary>
        /// Formats the array according to a pattern
        /// </summary>
        /// <param name="pattern">Pattern</param>
        /// <param name="arg0">pattern argument</param>
        public void Format(string pattern, decimal arg0)
        {
            this.Format(pattern, new decimal[] { arg0 });
        }

        /// <summary>
        /// Formats the array according to a pattern
        /// </summary>
        /// <param name="pattern">Pattern</param>
        /// <param name="args">Patterns arguments</param>
        public void Format(string pattern, params decimal[] args)
        {
            this.Format(pattern);

            int patternNumber = 0;
            // Hash runs are read right to left, so args[0] fills the lowest-bit field; too few
            // args throws IndexOutOfRangeException.
            int pos = pattern.LastIndexOf('#', (int)pattern.Length - 1);

            while (pos >= 0)
            {
                decimal argumentValue = args[patternNumber];
                int start = pos;

                // A run that begins at the pattern's first character stops with start at -1.
                while (start >= 0 && pattern[start] == '#')
                {
                    start--;
                }

                int length = pos - start;
                int dPos = pattern.Length - 1 - pos;
                // Run "##" ending at position 5 of an 8-character pattern writes 2 bits at offset
                // 2.
                this.Set(dPos, length, argumentValue);
                patternNumber++;
                pos = start > 0 ? pattern.LastIndexOf('#', start - 1) : -1;
            }
        }
    }
}
