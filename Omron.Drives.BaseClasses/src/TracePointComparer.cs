using System;
using System.Collections.Generic;
using Omron.Common.DataModel;

namespace Omron.Drives.BaseClasses
{
    /// <summary>
    /// Orders trace points by timestamp only and treats timestamps within 1e-11 of each other as
    /// equal.
    /// </summary>
    public class TracePointComparer : IEqualityComparer<ICATracePoint>, IComparer<ICATracePoint>
    {
        #region IEqualityComparer<ICATracePoint> Members

        public bool Equals(ICATracePoint x, ICATracePoint y)
        {
            return (this.Compare(x, y) == 0);
        }

        public int GetHashCode(ICATracePoint obj)
        {
            // Equality uses a tolerance on the timestamp, which no per-value hash can respect,
            // so every point hashes the same and Equals decides the match.
            return 0;
        }

        #endregion

        #region IComparer<ICATracePoint> Members

        public int Compare(ICATracePoint x, ICATracePoint y)
        {
            if (Math.Abs(x.Timestamp - y.Timestamp) < 1e-11)
            {
                return 0;
            }

            if (x.Timestamp < y.Timestamp)
            {
                return -1;
            }

            return 1;
        }

        #endregion

    }
}
