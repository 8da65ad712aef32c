/*
 * Fans each log entry out to every logger in a list. It re-dispatches by level so each target
 * receives the matching ICALogger call.
 */
namespace Omron.Controls
{
    using System.Collections.Generic;
    using Omron.Common.DataModel;

    public class ChainLogger : BaseLogger
    {
        private List<ICALogger> loggers = new List<ICALogger>();

        public ChainLogger()
        {
        }

        /// <summary>
        /// Exposes the live list, so callers add or remove targets through it. With an empty list,
        /// logging does nothing.
        /// </summary>
        public ICollection<ICALogger> Loggers
        {
            get
            {
                return loggers;
            }
        }

        protected override void Log(Level level, string component, string msg, System.Exception ex)
        {
            foreach (ICALogger logger in loggers)
            {
                // A level other than these four reaches no target.
                switch (level)
                {
                    case Level.ERROR: logger.LogError(component, msg, ex); break;
                    case Level.WARN: logger.LogWarning(component, msg); break;
                    case Level.DEBUG: logger.LogDebug(component, msg); break;
                    case Level.INFO: logger.LogInfo(component, msg); break;
                }
            }
        }
    }
}
