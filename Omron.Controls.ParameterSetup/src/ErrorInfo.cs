using Omron.Common.DataModel;
namespace Omron.Controls.ParameterSetup
{
    /// <summary>
    /// The ErrorInfo is used to store an error message and an
    /// indication of the significance of it.
    /// </summary>
    public class ErrorInfo
    {
        public ErrorInfo(ErrorSignificance significance, string message)
        {
            Significance = significance;
            Message = message;
        }

        /// <summary>
        /// Gets the significance of the error.
        /// </summary>
        public ErrorSignificance Significance
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the message.
        /// </summary>
        public string Message
        {
            get;
            private set;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            // A derived type passes this cast, so equality is not symmetric if a subclass
            // overrides Equals.
            ErrorInfo e = obj as ErrorInfo;
            if (e == null)
            {
                return false;
            }

            // Significance is ignored: two errors with the same message are equal even if one is
            // more significant.
            return Message == e.Message;
        }

        public bool Equals(ErrorInfo p)
        {
            if (p == null)
            {
                return false;
            }

            return Message == p.Message;
        }

        /// <summary>
        /// Hashes only the message, matching Equals, so errors that differ only in significance
        /// collide and count as one entry in a hash set. A null message throws here, though Equals
        /// treats two null messages as equal.
        /// </summary>
        public override int GetHashCode()
        {
            return Message.GetHashCode();
        }
    }
}
