namespace Omron.Controls.DataTrace
{
    /// <summary>
    /// Values of the trigger on/off parameter (TRGONOFF) and of a plain trigger selection.
    /// </summary>
    public enum OnOffStatus
    {
        Off = 0,
        On = 1
    }

    /// <summary>
    /// Values of the multiple-trigger parameter: which of the triggers A and B are in use.
    /// </summary>
    public enum TriggerMultipleStatus
    {
        Disable = 0,
        TriggerA = 1,
        TriggerB = 2
    }

    /// <summary>
    /// Values of the trigger selection parameter: Step (the Act-SW signal) is zero; Table0 to
    /// Table2 are the highest selection of each selection table (64 for Table1).
    /// </summary>
    public enum TriggerSelection
    {
        Step = 0,
        Table0 = 3,
        Table1 = 64,
        Table2 = 65
    }

    /// <summary>
    /// Values of the trigger position parameter (TRGPOS): indexes into the fixed fractions 0,
    /// 12.5, 25, 50, 75 and 87.5 % of the trace.
    /// </summary>
    public enum TriggerPosition
    {
        P0 = 0,
        P12_5 = 1,
        P25 = 2,
        P50 = 3,
        P75 = 4,
        P87_5 = 5
    }
}
