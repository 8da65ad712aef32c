using System;
using System.Globalization;
using System.Diagnostics;
using Omron.Common.DataModel;

namespace Omron.Controls.PE4NET {
  public class PELogger : ICALogger {

    /// <summary>
    /// Gets or sets a value indicating whether [use original format].
    /// If UseOriginalFormat is true: the output of this logger equals the original format,
    /// else default logging format shows up.
    /// </summary>
    /// <value>
    /// 	<c>true</c> if [use original format]; otherwise, <c>false</c>.
    /// </value>
    public bool UseOriginalFormat { get; set; }

    #region ICALogger Members

    public void LogDebug(string component, string msg) {
      Log(Level.Debug, component, msg, null);
    }

    public void LogError(string component, string msg, Exception cause) {
      Log(Level.Error, component, msg, cause);
    }

    public void LogError(string component, string msg) {
      Log(Level.Error, component, msg, null);
    }

    public void LogInfo(string component, string msg) {
      Log(Level.Info, component, msg, null);
    }

    public void LogWarning(string component, string msg) {
      Log(Level.Warning, component, msg, null);
    }

    public void Log(Level level, string component, string msg, Exception ex) {
      DateTime now = DateTime.Now;
      // Time uses the current culture through ToString() even though the message format is
      // invariant.
      string message = String.Format(CultureInfo.InvariantCulture, "[{0}] {1} {2} - {3}", now.ToString(), level.ToString(), component, msg);


      // Only errors and warnings reach the trace; debug and info messages are built and dropped,
      // and the exception is not written.
      if ((level == Level.Error) || (level == Level.Warning)) {
        Trace.WriteLine(message);
      }
    }
    #endregion
  }
}
