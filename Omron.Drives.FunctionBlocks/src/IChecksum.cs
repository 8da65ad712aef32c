namespace Omron.Drives.FunctionBlocks
{
    using System;

    /// <summary>
    /// Defines a checksum interface
    /// </summary>
    public interface IChecksum
    {
        /// <summary>
        /// Gets the length in bits of the checksum
        /// </summary>
        byte BitCount { get; }

        /// <summary>
        /// Resets the checksum
        /// </summary>
        void Reset();

        /// <summary>
        /// Calculates the checksum the addition of a byte
        /// </summary>
        /// <param name="value">Byte to add in the checksum</param>
        void Update(byte value);

        /// <summary>
        /// Gets the checksum as a byte array
        /// </summary>
        /// <returns>Byte array with the total calculation</returns>
        byte[] ToArray();
    }
}
