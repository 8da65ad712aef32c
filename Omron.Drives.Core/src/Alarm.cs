namespace Omron.Drives.Core
{
  using System;

  using Omron.Common.DataModel;
  using Omron.Common.Resources;

  /// <summary>
  /// Class that models check information for alarm
  /// </summary>
  public class Alarm : IAlarm, ICAAlarm
  {
    /// <summary>
    /// Initializes a new instance of the Alarm class
    /// </summary>
    public Alarm()
    {
      // New alarms default to the Alarm type until Type is set from inside the assembly.
      this.Type = AlarmType.Alarm;
    }

    /// <summary>
    /// Gets or sets Index property
    /// </summary>
    public string Index { get; protected internal set; }

    /// <summary>
    /// Gets or sets value property
    /// </summary>
    public long Value { get; protected internal set; }

    /// <summary>
    /// Gets or sets caption property
    /// </summary>
    public string Caption { get; protected internal set; }

    /// <summary>
    /// Gets or sets type property
    /// </summary>
    public AlarmType Type { get; protected internal set; }

    /// <summary>
    /// Gets or sets description property
    /// </summary>
    public string Description { get; protected internal set; }

    /// <summary>
    /// Gets or sets occurrence property
    /// </summary>
    public double Occurrence { get; protected internal set; }

    /// <summary>
    /// Gets or sets unit property
    /// </summary>
    public string Unit { get; protected internal set; }
  }
}
