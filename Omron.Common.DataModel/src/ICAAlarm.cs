namespace Omron.Common.DataModel
{
	/// <summary>
	/// One alarm of a device: current, history, trace, concurrency or life record.
	/// </summary>
	public interface ICAAlarm
	{
		string Index { get; }

		string Caption { get; }

		string Description { get; }

		long Value { get; }

		string Unit { get; }

		AlarmType Type { get; }

		/// <summary>
		/// When the alarm occurred, in the unit the device reports.
		/// </summary>
		double Occurrence { get; }
	}
}
