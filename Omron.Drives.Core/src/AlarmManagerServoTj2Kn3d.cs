namespace Omron.Drives.Core
{
    /// <summary>
    /// Generic alarm manager for 3rd release Thread type.
    /// </summary>
    /// <seealso cref="Omron.Drives.Core.AlarmManagerServoEtc" />
    public class AlarmManagerServoTj2Kn3d : AlarmManagerServoEtc
    {
         /// <summary>
        /// Initializes a new instance of the <see cref="AlarmManagerServoTj2Kn3d" /> class.
        /// </summary>
        /// <param name="device">The device.</param>
        public AlarmManagerServoTj2Kn3d(ICoreDevice device)
            : base(device)
        {
        }

        #region Methods

        /// <summary>
        /// Reads the alarm history.
        /// </summary>
        protected override void ReadAlarmHistory()
        {
            // This device kind reads its history one slot at a time through the shared helper
            // instead of one block read.
            ServoKn3dOrLinearHelper.LinearAnd3dReadAlarmHistory(this);
        }
        #endregion
    }
}
