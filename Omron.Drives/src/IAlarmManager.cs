using Omron.Common.DataModel;

namespace Omron.Drives
{
    /// <summary>
    /// Interfaces to be implemented by the different Alarm Manager classes.
    /// </summary>
    public interface IAlarmManager : ICAAlarmManager
    {
        /// <summary>
        /// Set the AlarmChanged flag to true.
        /// </summary>
        void SetAlarmChanged();
    }
}
