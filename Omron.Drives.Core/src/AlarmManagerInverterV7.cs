namespace Omron.Drives.Core
{
    /// <summary>
    /// Inverter V7 Alarm Manager.
    /// </summary>
    public class AlarmManagerInverterV7 : AlarmManagerInverter
    {
        /// <summary>
        /// Initializes a new instance of the AlarmManagerInverterV7 class.
        /// </summary>
        /// <param name="device">To specify the device.</param>
        public AlarmManagerInverterV7(ICoreDevice device) : base(device)
        {
        }

        /// <summary>
        /// Gets a value indicating whether you can clear your alarm history.
        /// </summary>
        /// <remarks>Family History is not clearable.</remarks>
        /// <value>True if the alarm history and alarm trace list can be cleared.</value>
        public override bool IsHistoryClearable
        {
            get
            {
                // This family never allows its alarm history to be cleared.
                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether you can clear your alarm trace.
        /// </summary>
        /// <remarks>Family History is not clearable.</remarks>
        /// <value>True if the alarm history and alarm trace list can be cleared.</value>
        public override bool IsTraceClearable
        {
            get
            {
                // The trace can never be cleared either.
                return false;
            }
        }
    }
}
