namespace Omron.Drives.FunctionBlocks
{
    /// <summary>
    /// Defines the asociated EzSQ bytecode information to a unit number and block number
    /// </summary>
    public struct EzSQBlockToBytecodeInfo
    {
        /// <summary>
        /// Task unit number this block is part of
        /// </summary>
        public int TaskUnitNumber;

        /// <summary>
        /// Unit number this block is part of
        /// </summary>
        public int UnitNumber;

        /// <summary>
        /// Associated block number
        /// </summary>
        public int BlockNumber;

        /// <summary>
        /// Nest level in the code
        /// </summary>
        public short NestLevel;

        /// <summary>
        /// Associated EzSQ bytecode byte offset
        /// </summary>
        public short ByteOffset;

        /// <summary>
        /// Flag that indicates this block has a label
        /// </summary>
        public bool HasLabel;
    }
}
