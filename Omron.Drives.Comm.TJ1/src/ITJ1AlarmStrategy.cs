namespace Omron.Drives.Comm.TJ1
{
    using Omron.Drives.Comm.BaseCommProviders;

    /// <summary>
    /// TJ1 Alarm retrieval strategies.
    /// </summary>
    public interface ITJ1AlarmStrategy
    {
        /// <summary>
        /// Gets or sets the commProvider ICS.
        /// </summary>
        BaseCommProvider CommProvider { get; set; }

        /// <summary>
        /// Read that it return the alarms depending on the readAlarmHistory boolean value.
        /// </summary>
        /// <param name="readAlarmHistory">true for read the Alarm History or false for the current Alarms</param>
        /// <returns>Alarm information</returns>
        byte[] PerformReadAlarm(bool readAlarmHistory);

        /// <summary>
        /// Initialize the strategy with the comm provider.
        /// </summary>
        /// <param name="commProvider">Comm Provider</param>
        void Initialize(BaseCommProvider commProvider);
    }
}
