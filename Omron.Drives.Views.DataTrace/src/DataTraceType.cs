using System;
using Omron.Common.DataModel;

namespace Omron.Drives.Views.DataTrace
{
    /// <summary>
    /// Trace kinds as the view reads them from a trace manager's TraceType (TraceFunctionType), to
    /// pick the help topic. Kinds that TraceFunctionType names take its values; the logging kinds,
    /// which no manager reports, take bits of their own.
    /// </summary>
    [Flags]
    public enum DataTraceType
    {
        None = TraceFunctionType.NotDefined,
        Monitor = TraceFunctionType.Monitoring | TraceFunctionType.RealTime,
        Fft = TraceFunctionType.FFT,
        Trace = TraceFunctionType.DataTrace | TraceFunctionType.Trace | TraceFunctionType.ADVANCED,
        RapidLogging = 1 << 17,
        Sampling = 1 << 18,
        Threshold = 1 << 19,
        Triggered = 1 << 20
    }
}
