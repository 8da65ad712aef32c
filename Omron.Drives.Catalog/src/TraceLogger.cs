/*
 * Builds one-line log entries tagged with a level and writes them through
 * System.Diagnostics.Trace, with every public logging method passing a fixed level string to the
 * single private Log routine.
 */
using System;
using System.Globalization;
using System.Diagnostics;

using Omron.Common.DataModel;

namespace Omron.Drives.Catalog
{
    /// <summary>
    /// A very simple implementation of ICA logger
    /// </summary>
    public class TraceLogger : ICALogger
    {
        public Boolean UseOriginalFormat
        {
            get;
            set;
        }

        public void LogInfo(string component, string msg)
        {
            Log("INFO", component, msg, null);
        }

        public void LogError(string component, string msg)
        {
            Log("ERROR", component, msg, null);
        }

        public void LogError(string component, string msg, Exception cause)
        {
            Log("ERROR", component, msg, cause);
        }

        public void LogWarning(string component, string msg)
        {
            Log("WARN", component, msg, null);
        }

        public void LogDebug(string component, string msg)
        {
            Log("DEBUG", component, msg, null);
        }

        private void Log(String level, String component, String message, Exception ex)
        {
            // The local time is formatted with the invariant culture, so an entry reads like
            // "[<time>] ERROR Catalog - load failed".
            String msg = String.Format(CultureInfo.InvariantCulture, "[{0}] {1} {2} - {3}",
                               DateTime.Now,
                               level,
                               component,
                               message);

            if (ex != null)
            {
                Exception exception = ex;
                // The walk starts at the passed exception itself, so its own message is also
                // labelled "InnerException". An exception with one inner exception appends two
                // segments.
                do
                {
                    msg += " InnerException: " + exception.Message;
                    exception = exception.InnerException;
                } while (exception != null);
            }

            // The entry goes to whichever trace listeners are configured.
            Trace.WriteLine(msg);
        }
    }
}
