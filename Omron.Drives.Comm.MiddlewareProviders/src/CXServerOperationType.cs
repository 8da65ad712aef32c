using System;

namespace Omron.Drives.Comm.MiddlewareProviders
{
    /// <summary>
    /// Defines the commands available for <see cref="CXServer"/> interaction.
    /// </summary>
    /// <seealso cref="Omron.Cxmw.Modules.Messaging.DefaultMessageHandler"/>
    [Serializable]
    public enum CXServerOperationType
    {
        /// <summary>
        /// Command for reading data from the <see cref="CADeviceConnection"/>.
        /// </summary>
        Read = 0,

        /// <summary>
        /// Command for writing data to the <see cref="CADeviceConnection"/>.
        /// </summary>
        Write = 1,

        /// <summary>
        /// Loopback.
        /// </summary>
        Loopback = 4,
        
        /// <summary>
        /// Command for getting the access right.
        /// </summary>
        GetAccessRight = 52,
        
        /// <summary>
        /// Command for releasing the access right.
        /// </summary>
        ReleaseAccessRight = 53,
        
        /// <summary>
        /// Command for handling MLII commands.
        /// </summary>
        ExecMLII = 83,
        
        /// <summary>
        /// Command for getting a drive's type.
        /// </summary>
        ReadControllerType = 84,
        
        /// <summary>
        /// Command for getting the drive's status.
        /// </summary>
        ReadDriveStatus = 85
    }
}
