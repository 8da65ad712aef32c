/*
 * Role strings for digital, history control, history monitoring and output signal traces, used
 * only inside this assembly.
 */
namespace Omron.Drives.BaseClasses
{
    internal static class TraceConstants
    {
        #region Constants

        internal const string DigitalRole = "ISDIGITAL";

        internal const string HistoryControlRole = "H1DTRACETVAL";

        internal const string HistoryMonitoringRole = "DTRACETH1";

        internal const string OutputSignalRole = "DTRACEG_OUTPUTSIGNAL";

        #endregion
    }
}
