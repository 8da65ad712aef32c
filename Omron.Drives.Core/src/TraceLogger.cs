using System.Diagnostics;
using Omron.Common.DataModel;

namespace Omron.Drives.Core
{
    using System;
    using System.Globalization;

    /// <summary>
    /// This class is responsible for logging 
    /// debugging messages to the trace window.
    /// </summary>
    public class TraceLogger : ICALogger
    {
        #region Construction

        /// <summary>
        /// Initializes a new instance of the TraceLogger class.
        /// </summary>
        public TraceLogger()
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets a value indicating whether to
        /// use the original format or use the calculated format
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [use original format]; otherwise, <c>false</c>.
        /// </value>
        public bool UseOriginalFormat
        {
            // This property is stored here but Log never reads it.
            get;
            set;
        }
        #endregion
        #region Methods

        /// <summary>
        /// Logs processing information.
        /// </summary>
        /// <param name="component">The component.</param>
        /// <param name="msg">The MSG.</param>
        public void LogInfo(string component, string msg)
        {
            // INFO, ERROR and WARN are the level tags that appear in the brackets of each line.
            Log("INFO", component, msg, null);
        }

        /// <summary>
        /// Logs error messages.
        /// </summary>
        /// <param name="component">The component.</param>
        /// <param name="msg">The MSG.</param>
        public void LogError(string component, string msg)
        {
            Log("ERROR", component, msg, null);
        }

        /// <summary>
        /// Logs the error.
        /// </summary>
        /// <param name="component">The component.</param>
        /// <param name="msg">The MSG.</param>
        /// <param name="cause">The cause.</param>
        public void LogError(string component, string msg, Exception cause)
        {
            Log("ERROR", component, msg, cause);
        }

        /// <summary>
        /// Logs Warning messages.
        /// </summary>
        /// <param name="component">The component.</param>
        /// <param name="msg">The MSG.</param>
        public void LogWarning(string component, string msg)
        {
            Log("WARN", component, msg, null);
        }

        /// <summary>
        /// Logs debugging messages.
        /// </summary>
        /// <param name="component">The component.</param>
        /// <param name="msg">The debug message information.</param>
        public void LogDebug(string component, string msg)
        {
        }

        /// <summary>
        /// The timestamp and format follow the current culture, so log lines written on different
        /// machines may format dates differently.
        /// </summary>
        private static void Log(string level, string component, string message, Exception ex)
        {
            var logMessage = string.Format(CultureInfo.CurrentCulture, "[{0}] {1} {2} - {3}", 
                                            DateTime.Now
                                            , level, component, message);
            if (ex != null)
            {
                var exp = ex;
                // The loop walks the whole InnerException chain, starting with the exception
                // itself, and appends each message on one line.
                do
                {
                    logMessage = logMessage + " InnerException: " + exp.Message;
                    exp = exp.InnerException;
                }
                while (exp != null);
            }

            // The output goes only to the configured Trace listeners, so with no listeners the
            // message is dropped.
            Trace.WriteLine(logMessage);
        }
        #endregion
    }
}
