namespace Omron.Drives.Core
{
    /// <summary>
    /// Strategy to read the status of a device.
    /// </summary>
    public interface IMonitorStrategy
    {
        /// <summary>
        /// Reads the status.
        /// </summary>
        void ReadStatus();
    }
}
