using System;
using Omron.Common.DataModel;
using System.Collections.Generic;
using System.Globalization;

namespace Omron.Drives.BaseClasses
{
    /// <summary>
    /// Implementation of ICATracePoint
    /// </summary>
    public class TraceItem : ICATracePoint, IComparable<ICATracePoint>, IComparer<ICATracePoint>
    {
        /// <summary>
        /// New Point Entry notation description
        /// This can be further customized and extended
        /// </summary>
        internal static readonly string PointEntryFormat =
            PointEntryBegin + @"{0}" + PointEntrySeparator + @"{1}" + PointEntryEnd;

        /// <summary>
        /// These characters build PointEntryFormat, so a point with timestamp 1.5 and value 2
        /// renders as [1.5:2].
        /// </summary>
        internal const char PointEntryBegin = '[';
        internal const char PointEntrySeparator = ':';
        internal const char PointEntryEnd = ']';

        public TraceItem(double timestamp, double value)
        {
            Timestamp = timestamp;
            Value = value;
        }

        public double Timestamp { get; private set; }
        public double Value { get; private set; }

        #region IComparable<ICATracePoint> Members

        public int CompareTo(ICATracePoint other)
        {
            return Compare(this, other);
        }

        #endregion IComparable<ICATracePoint> Members

        #region IComparer<ICATracePoint> Members

        /// <summary>
        /// Orders points by timestamp only, and the value plays no part. If either argument is null
        /// the result is 1.
        /// </summary>
        public int Compare(ICATracePoint x, ICATracePoint y)
        {
            int theReturn = 1;

            if (x != null && y != null)
            {
                if (GeneralConstants.AreAlmostEqual(x.Timestamp, y.Timestamp))
                {
                    theReturn = 0;

                    if (x.Timestamp < y.Timestamp)
                    {
                        theReturn = -1;
                    }
                    else if (x.Timestamp > y.Timestamp)
                    {
                        theReturn = 1;
                    }
                }
                else if (x.Timestamp < y.Timestamp)
                {
                    theReturn = -1;
                }
            }

            return theReturn;
        }

        #endregion IComparer<ICATracePoint> Members

        #region Overrides of Object

        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <param name="obj">The <see cref="T:System.Object"/> to compare with the current <see cref="T:System.Object"/>.</param>
        /// <returns>
        /// true if the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>; otherwise, false.
        /// </returns>
        public override bool Equals(object obj)
        {
            ICATracePoint other = obj as ICATracePoint;

            // Two points are equal when both timestamp and value are almost equal, so small
            // rounding differences do not separate them.
            return ((other != null) &&
                    (GeneralConstants.AreAlmostEqual(Timestamp, other.Timestamp)) &&
                    (GeneralConstants.AreAlmostEqual(Value, other.Value)));
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            // Equals uses a tolerance on the timestamp and the value, which no per-value hash can
            // respect, so every point hashes the same and Equals decides the match.
            return 0;
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            // The invariant culture keeps the decimal point and digits the same whatever the
            // machine locale, so the text and its hash do not depend on regional settings.
            string point =
                String.Format(CultureInfo.InvariantCulture, PointEntryFormat,
                              Timestamp, Value);

            return point;
        }

        #endregion Overrides of Object
    }
}
