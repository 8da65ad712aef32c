namespace Omron.Drives.Core
{
    /// <summary>
    /// The result of a command sent to the device.
    /// </summary>
    internal enum CommandResult
    {
        /// <summary>
        /// The command failed.
        /// </summary>
        Error = 0,

        /// <summary>
        /// The command must be retried.
        /// </summary>
        Retry = 1,

        /// <summary>
        /// The command succeeded.
        /// </summary>
        Ok = 2,

        /// <summary>
        /// The command is waiting for a trigger.
        /// </summary>
        WaitingTrigger = 3,
    }
}
