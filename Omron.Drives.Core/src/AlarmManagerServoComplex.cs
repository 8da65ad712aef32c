namespace Omron.Drives.Core
{
    /// <summary>
    /// The AlarmManagerServo for the drives and connections that AlarmManagerFactory gives this manager;
    /// they read and clear alarms the same way.
    /// </summary>
    public class AlarmManagerServoComplex : AlarmManagerServo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AlarmManagerServoComplex"/> class.
        /// </summary>
        /// <param name="device">The device.</param>
        public AlarmManagerServoComplex(ICoreDevice device)
            : base(device)
        {
        }
    }
}
