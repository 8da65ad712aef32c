/*
 * Accumulates a 16-bit checksum. Update pairs bytes into big-endian words, with the first byte
 * high, and adds them to a running long. UpdateInt16 adds whole values, and ToArray or ToInt16
 * read back only the low 16 bits. Example: bytes 0x12, 0x34, 0x56, 0x78 add 0x1234 and 0x5678, so
 * sum becomes 0x68AC.
 */
namespace Omron.Drives.FunctionBlocks
{
    public class EzSQChecksum : IChecksum
    {
        #region Members

        private long sum = 0;
        /// <summary>
        /// Holds the first byte of a pending pair while complete is true, so an odd trailing byte
        /// is never added to the sum.
        /// </summary>
        private byte lastValue = 0;
        private bool complete = false;

        #endregion

        #region IChecksum Members

        public byte BitCount
        {
            get
            {
                return 16;
            }
        }

        /// <summary>
        /// Resets the checksum calculus.
        /// </summary>
        public void Reset()
        {
            sum = 0;
            complete = false;
        }

        /// <summary>
        /// Updates the checksum calculation.
        /// </summary>
        /// <param name="value"></param>
        public void Update(byte value)
        {
            if (complete)
            {
                // Calculates the 16 bit value and update temp
                // Checksum is a 16 bits sum of this PDU frame.
                complete = false;
                int temp = lastValue << 8;
                temp |= value;

                sum += (int)temp;
            }
            else
            {
                lastValue = value;
                complete = true;
            }
        }

        public void UpdateInt16(int value)
        {
            // The sum is reduced modulo long.MaxValue; only its low 16 bits are read back.
            sum = (sum + value) % long.MaxValue;
        }

        public short ToInt16()
        {
            // Carries past 16 bits are dropped, not folded back. The swap then puts the low byte
            // first, so 0x68AC is returned as 0xAC68, a negative short.
            int counter = (int)(sum & 0xFFFF);

            //swap bytes
            byte temp0 = (byte)(counter & 0xFF);
            byte temp1 = (byte)((counter & 0xFF00) >> 8);
            counter = temp0 << 8;
            counter |= temp1;

            return (short)counter;
        }

        public byte[] ToArray()
        {
            byte[] bytes = new byte[2];

            int counter = (int)(sum & 0xFFFF);

            byte temp0 = (byte)(counter & 0xFF);
            byte temp1 = (byte)((counter & 0xFF00) >> 8);

            // Big Endian (Network Order)
            bytes[0] = temp1;
            bytes[1] = temp0;

            return bytes;
        }

        #endregion
    }
}
