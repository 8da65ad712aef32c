namespace Omron.Drives.Core
{
    /// <summary>
    /// The AlarmManagerServoEtc for the drives and connections that AlarmManagerFactory gives this manager;
    /// they read and clear alarms the same way.
    /// </summary>
    public class AlarmManagerServoG5Direct : AlarmManagerServoEtc
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AlarmManagerServoG5Direct"/> class.
        /// </summary>
        /// <param name="device">The device.</param>
        public AlarmManagerServoG5Direct(ICoreDevice device)
            : base(device)
        {
        }
    }
}
