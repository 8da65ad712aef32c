using System;
using System.Collections.Generic;
using System.Linq;
using Omron.Common.DataModel;

namespace Omron.Controls.DataTrace
{
    /// <summary>
    /// Acts as its own comparer; Equals and GetHashCode look only at the ranges passed in, never at
    /// this instance's bounds.
    /// </summary>
    public class DisplayRange : IEqualityComparer<DisplayRange>
    {
        public DisplayRange(double minimum, double maximum)
        {
            Minimum = minimum;
            Maximum = maximum;
        }

        public double Maximum { get; private set; }

        public double Minimum { get; private set; }

        /// <summary>
        /// Absolute distance, so bounds given in either order give the same span: minimum 10 and
        /// maximum -5 give 15.
        /// </summary>
        public double Interval
        {
            get { return Math.Abs(Maximum - Minimum); }
        }

        /// <summary>
        /// Both bounds are compared with tolerance so that rounding noise does not count as a range
        /// change.
        /// </summary>
        public bool Equals(DisplayRange x, DisplayRange y)
        {
            if (GeneralConstants.AreAlmostEqual(x.Minimum, y.Minimum) &&
                GeneralConstants.AreAlmostEqual(x.Maximum, y.Maximum))
            {
                return true;
            }

            return false;
        }

        public int GetHashCode(DisplayRange obj)
        {
            // Equals uses a tolerance, which no bucketing of the bounds can follow exactly, so all
            // ranges share one hash code and Equals alone decides.
            return 0;
        }
    }
}
