/*
 * Turns every ICALogger call into one abstract Log call tagged with a Level. Subclasses decide
 * where each entry goes and how it is written.
 */
namespace Omron.Controls
{
    using Omron.Common.DataModel;

    public abstract class BaseLogger : ICALogger
    {
        public bool UseOriginalFormat { get; set; }

        /// <summary>
        /// Receives all five public calls. ex is null for every call except the three-argument
        /// LogError, so overrides must accept a null exception.
        /// </summary>
        protected abstract void Log(Level level, string component, string msg, System.Exception ex);

        #region ICALogger Members

        public void LogDebug(string component, string msg)
        {
            Log(Level.DEBUG, component, msg, null);
        }

        public void LogError(string component, string msg, System.Exception cause)
        {
            Log(Level.ERROR, component, msg, cause);
        }

        public void LogError(string component, string msg)
        {
            Log(Level.ERROR, component, msg, null);
        }

        public void LogInfo(string component, string msg)
        {
            Log(Level.INFO, component, msg, null);
        }

        public void LogWarning(string component, string msg)
        {
            Log(Level.WARN, component, msg, null);
        }

        #endregion
    }
}
