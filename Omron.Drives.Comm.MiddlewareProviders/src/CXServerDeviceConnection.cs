using System;

namespace Omron.Drives.Comm.MiddlewareProviders
{
    /// <summary>
    /// Defines the communication protocols avalaible for <see cref="CXServer"/> interaction.
    /// </summary>
    [Serializable]
    public enum CXServerDeviceConnection
    {
        /// <summary>
        /// Raw FINS communication between CX-server and drive.
        /// </summary>
        Raw = 0,

        /// <summary>
        /// DI communication between CX-server and drive.
        /// </summary>
        DI = 1,

        /// <summary>
        /// EtherNet/IP communication between CX-server and drive.
        /// </summary>
        ENIP = 2
    }
}
