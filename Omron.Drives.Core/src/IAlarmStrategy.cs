namespace Omron.Drives.Core
{
#region Using Directives

using System.Collections.Generic;
using Omron.Common.DataModel;

#endregion Using Directives

    /// <summary>
    /// Strategy to read the alarms of a device.
    /// </summary>
    public interface IAlarmStrategy
    {
        /// <summary>
        /// Gets or sets the device.
        /// </summary>
        ICoreDevice Device { get; set; }

        /// <summary>
        /// Initializes the strategy for the device.
        /// </summary>
        /// <param name="device">The device.</param>
        void Initialize(ICoreDevice device);

        /// <summary>
        /// Gets the alarm related to the parameter and the alarm bytes.
        /// </summary>
        /// <param name="parameter">The alarm parameter.</param>
        /// <param name="alarmBytes">The alarm bytes.</param>
        /// <returns>The alarm.</returns>
        Alarm GetAlarmValue(ICAParameter parameter, byte[] alarmBytes);

        /// <summary>
        /// Reads the alarm history.
        /// </summary>
        /// <returns>The alarms in the history.</returns>
        List<Alarm> ReadAlarmHistory();
    }
}
