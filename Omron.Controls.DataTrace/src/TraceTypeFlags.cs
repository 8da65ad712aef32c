namespace Omron.Controls.DataTrace
{
    using Omron.Common.DataModel;

    /// <summary>
    /// The trace kinds as this control names them, tested against
    /// <see cref="ICADataTraceManager.TraceType"/>. Each name is the flag the trace managers
    /// set: the data trace reports ADVANCED, the FFT reports FFT, the real-time trace reports
    /// RealTime and a reviewed capture reports Review.
    /// </summary>
    public static class ICATraceType
    {
        public const TraceFunctionType TraceNone = TraceFunctionType.NotDefined;
        public const TraceFunctionType TraceCapture = TraceFunctionType.Review;
        public const TraceFunctionType TraceOscilloscope = TraceFunctionType.RealTime;
        public const TraceFunctionType TraceFft = TraceFunctionType.FFT;
        public const TraceFunctionType TraceHistory = TraceFunctionType.ADVANCED;
    }

    /// <summary>
    /// The trace kinds that choose the settings grids (<see cref="ConfigurationDisplay"/>).
    /// </summary>
    public static class TraceSettingType
    {
        public const TraceFunctionType DataTrace = TraceFunctionType.ADVANCED;
        public const TraceFunctionType FFTTrace = TraceFunctionType.FFT;
        public const TraceFunctionType RTTrace = TraceFunctionType.RealTime;
    }

    /// <summary>
    /// The trace kinds that choose the axes and the export columns: a data trace is a one-shot
    /// capture over time, an FFT a logarithmic frequency plot, a real-time trace a monitor.
    /// </summary>
    public static class TraceType
    {
        public const TraceFunctionType Time = TraceFunctionType.ADVANCED;
        public const TraceFunctionType OneShot = TraceFunctionType.ADVANCED;
        public const TraceFunctionType Frequency = TraceFunctionType.FFT;
        public const TraceFunctionType Logarithmic = TraceFunctionType.FFT;
        public const TraceFunctionType FreqResponse = TraceFunctionType.Bode;
        public const TraceFunctionType Rtt = TraceFunctionType.RealTime;
        public const TraceFunctionType Monitor = TraceFunctionType.RealTime;
        public const TraceFunctionType Review = TraceFunctionType.Review;
    }

    /// <summary>
    /// A static trace records fixed signals that the user cannot choose: the FFT.
    /// </summary>
    public static class DataTraceManagerType
    {
        public const TraceFunctionType Static = TraceFunctionType.FFT;
    }
}
