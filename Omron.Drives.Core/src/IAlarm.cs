namespace Omron.Drives.Core
{
    using Omron.Common.DataModel;

    /// <summary>
    /// An alarm read by the alarm managers.
    /// </summary>
    public interface IAlarm : ICAAlarm
    {
    }
}
