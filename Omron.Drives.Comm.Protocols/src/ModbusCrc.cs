using System.Collections.ObjectModel;

namespace Omron.Drives.Comm.Protocols
{
    #region ModbusCrc

    /// <summary>
    /// CRC-16 of a Modbus RTU frame (polynomial 0xA001, start 0xFFFF), low byte first as it goes on the wire.
    /// </summary>
    public static class ModbusCrc
    {
        /// <summary>
        /// Calculates the two CRC bytes of the given frame bytes.
        /// </summary>
        public static byte[] CalculateCrc(ReadOnlyCollection<byte> data)
        {
            ushort crc = 0xFFFF;
            foreach (byte value in data)
            {
                crc ^= value;
                for (int bit = 0; bit < 8; bit++)
                {
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
                }
            }

            return new byte[] { (byte)(crc & 0xFF), (byte)(crc >> 8) };
        }
    }

    #endregion
}
