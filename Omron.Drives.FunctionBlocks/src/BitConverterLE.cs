/*
 * Reads signed and unsigned 16-, 32- and 64-bit integers from a byte array, taking the byte at
 * startIndex as the most significant and placing each following byte below it.
 */
namespace Omron.Drives.FunctionBlocks
{
    /// <summary>
    /// Reads integers from byte arrays, most significant byte first.
    /// </summary>
    internal sealed class BitConverterLE
    {
        private BitConverterLE()
        {
        }

        internal static short ToInt16(byte[] value, int startIndex)
        {
            short result = 0;
            // Bytes 0xFF, 0xFE give 0xFFFE, which the cast to short turns into -2; for ushort the
            // same bytes give 65534.
            result = (short)((value[startIndex] << 8) | value[startIndex + 1]);
            return result;
        }

        internal static ushort ToUInt16(byte[] value, int startIndex)
        {
            ushort result = 0;
            result = (ushort)((value[startIndex] << 8) | value[startIndex + 1]);
            return result;
        }

        internal static int ToInt32(byte[] value, int startIndex)
        {
            int result = 0;
            result = (value[startIndex] << 24) | (value[startIndex + 1] << 16) | (value[startIndex + 2] << 8) | value[startIndex + 3];
            return result;
        }

        internal static long ToInt64(byte[] value, int startIndex)
        {
            long result = 0L;
            for (int i = 0; i < 8; i++)
            {
                // Each pass moves the bytes read so far up 8 bits, so after eight passes the byte
                // at startIndex is in the top 8 bits.
                result = (result << 8) | value[startIndex + i];
            }

            return result;
        }
    }
}
