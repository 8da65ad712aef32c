using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Omron.Common.DataModel
{
    /// <summary>
    /// Contract for a device's alarm state: the active alarm, its stored history, trace,
    /// concurrency and life records, and the commands that clear them.
    /// </summary>
    public interface ICAAlarmManager
    {
        #region Events

        /// <summary>
        /// Raised when the alarm state changes; handlers should read CurrentAlarm and the
        /// collections again rather than assume which one moved.
        /// </summary>
        event EventHandler AlarmChanged;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the current alarm.
        /// </summary>
        /// <value>The current alarm.</value>
        ICAAlarm CurrentAlarm { get; }

        /// <summary>
        /// Gets the alarm history.
        /// </summary>
        /// <value>The alarm history.</value>
        ICollection<ICAAlarm> AlarmHistory { get; }

        /// <summary>
        /// Gets the alarm trace.
        /// </summary>
        /// <value>The alarm trace.</value>
        ICollection<ICAAlarm> AlarmTrace { get; }

        /// <summary>
        /// Alarms active at the same time; check HasConcurrencyInfo before relying on this
        /// collection.
        /// </summary>
        ICollection<ICAAlarm> AlarmConcurrency { get; }
        /// <summary>
        /// Life records for alarms; check HasLifeInfo before relying on this collection.
        /// </summary>
        ICollection<ICAAlarm> AlarmLifeInfo { get; }

        /// <summary>
        /// Gets a value indicating if alarm is clearable.
        /// </summary>
        /// <value>A value indicating if alarm is clearable.</value>
        bool IsAlarmClearable { get; }

        /// <summary>
        /// Gets a value indicating if history is clearable.
        /// </summary>
        /// <value>A value indicating if history is clearable.</value>
        bool IsHistoryClearable { get; }

        /// <summary>
        /// Gets a value indicating if trace is clearable.
        /// </summary>
        /// <value>A value indicating if trace is clearable.</value>
        bool IsTraceClearable { get; }

        ///Current Concurrency 
        bool HasConcurrencyInfo { get; }

        ///Duplicate Alarm occurrence Info
        bool HasOccurrenceInfo { get; }

        ///Life Info 
        bool HasLifeInfo { get; }

        /// <summary>
        /// Gets/Sets a value indicating if the monitoring of alarms is taking place
        /// </summary>
        bool IsMonitoringEnabled { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Refreshes AlarmHistory and AlarmTrace together, so both collections reflect the same
        /// read.
        /// </summary>
        void UpdateAlarmHistoryTrace();

        /// <summary>
        /// Clears the current alarm. Error Reset - Master Command.
        /// </summary>
        void ClearAlarm();

        /// <summary>
        /// Clears the alarm history.
        /// </summary>
        void ClearAlarmHistory();

        /// <summary>
        /// Clears the alarm trace.
        /// </summary>
        void ClearAlarmTrace();

        #endregion
    }
}
