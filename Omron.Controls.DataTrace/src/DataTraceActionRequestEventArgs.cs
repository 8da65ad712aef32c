namespace Omron.Controls.DataTrace
{
    using System;

    /// <summary>
    /// Asks the host to perform an action named by one of the <see cref="DataTraceActionRequestConstant"/> strings.
    /// </summary>
    public class DataTraceActionRequestEventArgs : EventArgs
    {
        public DataTraceActionRequestEventArgs(string action)
        {
            this.Action = action;
        }

        /// <summary>
        /// Gets or sets the name of the requested action.
        /// </summary>
        public string Action { get; set; }
    }
}
