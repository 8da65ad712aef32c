using System;
using Omron.Common.DataModel;

namespace Omron.Controls.Flowchart
{
    /// <summary>
    /// The event arguments for the Log event raised by the Flowchart Editor control.
    /// </summary>
    public class LogEventArgs : EventArgs
    {
        private int unitNumber;
        private string message;

        /// <summary>
        /// Constructor.
        /// </summary>
        public LogEventArgs(int unitNumber, string message)
        {
            this.unitNumber = unitNumber;
            this.message = message;
        }

        /// <summary>
        /// Gets the unit number.
        /// </summary>
        public int UnitNumber
        {
            get { return this.unitNumber; }
        }
        
        /// <summary>
        /// Gets the log message.
        /// </summary>
        public string Message
        {
            get { return this.message; }
        }
    }
}
