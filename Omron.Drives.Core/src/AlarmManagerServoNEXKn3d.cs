namespace Omron.Drives.Core
{
    /// <summary>
    /// The AlarmManagerServoTj2Kn3d for the drives and connections that AlarmManagerFactory gives this manager;
    /// they read and clear alarms the same way.
    /// </summary>
    public class AlarmManagerServoNEXKn3d : AlarmManagerServoTj2Kn3d
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AlarmManagerServoNEXKn3d"/> class.
        /// </summary>
        /// <param name="device">The device.</param>
        public AlarmManagerServoNEXKn3d(ICoreDevice device)
            : base(device)
        {
        }
    }
}
