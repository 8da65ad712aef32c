namespace Omron.Drives.Discovery
{
    using Omron.Common.DataModel;

    /// <summary>
    /// Structure to define the setup used to identify a device
    /// </summary>
    public struct MISetupStruct
    {
        /// <summary>
        /// The application
        /// </summary>
        public ICAApplication Application;

        /// <summary>
        /// The zone
        /// </summary>
        public ICAZone Zone;

        /// <summary>
        /// The protocol
        /// </summary>
        public ProtocolType Protocol;

        /// <summary>
        /// The firmware format
        /// </summary>
        public DeviceFirmwareFormat FirmwareFormat;
    }
}
