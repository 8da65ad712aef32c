namespace Omron.Drives.Core
{
    /// <summary>
    /// The AlarmManagerInverter for the drives and connections that AlarmManagerFactory gives this manager;
    /// they read and clear alarms the same way.
    /// </summary>
    public class AlarmManagerInverter9th : AlarmManagerInverter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AlarmManagerInverter9th"/> class.
        /// </summary>
        /// <param name="device">The device.</param>
        public AlarmManagerInverter9th(ICoreDevice device)
            : base(device)
        {
        }
    }
}
