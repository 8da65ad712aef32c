namespace Omron.Drives.Core
{
    /// <summary>
    /// The AlarmManagerServoEtc for the drives and connections that AlarmManagerFactory gives this manager;
    /// they read and clear alarms the same way.
    /// </summary>
    public class AlarmManagerServoNEXEtc : AlarmManagerServoEtc
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AlarmManagerServoNEXEtc"/> class.
        /// </summary>
        /// <param name="device">The device.</param>
        public AlarmManagerServoNEXEtc(ICoreDevice device)
            : base(device)
        {
        }
    }
}
