/*
 * Pairs a file offset with a timestamp, both set once in the constructor and exposed read-only
 * through ICAFilePosition.
 */
using Omron.Common.DataModel;

namespace Omron.Drives.BaseClasses
{
    public class FilePosition : ICAFilePosition
    {
        public FilePosition(long position, double timestamp)
        {
            Position = position;
            Timestamp = timestamp;
        }

        #region ICAFilePosition Members

        public long Position { get; private set; }

        public double Timestamp { get; private set; }

        #endregion
    }

}
