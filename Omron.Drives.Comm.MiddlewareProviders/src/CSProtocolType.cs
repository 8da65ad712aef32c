using System;

namespace Omron.Drives.Comm.MiddlewareProviders
{
    /// <summary>
    /// Width of the data a CX-Server read or write moves (the size of an EtherCAT SDO).
    /// </summary>
    [Serializable]
    public enum CSProtocolType
    {
        /// <summary>
        /// A bit (size 0).
        /// </summary>
        ReadBit = 0,

        /// <summary>
        /// One byte.
        /// </summary>
        Read1Byte = 1,

        /// <summary>
        /// Two bytes.
        /// </summary>
        Read2Bytes = 2,

        /// <summary>
        /// Four bytes.
        /// </summary>
        Read4Bytes = 4
    }

    /// <summary>
    /// Direction of a CX-Server EtherCAT operation, numbered as <see cref="CXServerOperationType"/>.
    /// </summary>
    [Serializable]
    public enum CSOperation
    {
        /// <summary>
        /// An SDO upload.
        /// </summary>
        Read = CXServerOperationType.Read,

        /// <summary>
        /// An SDO download.
        /// </summary>
        Write = CXServerOperationType.Write
    }
}
