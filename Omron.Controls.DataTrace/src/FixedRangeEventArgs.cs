/*
 * Carries two values, a current axis scale and a normalized scale, as event data that is fixed at
 * construction.
 */
using System;

namespace Omron.Controls.DataTrace
{
    public class FixedRangeEventArgs : EventArgs
    {
        public FixedRangeEventArgs(double currentAxisScale, double normalizedScale)
        {
            CurrentAxisScale = currentAxisScale;
            NormalizedScale = normalizedScale;
        }

        public double CurrentAxisScale { get; private set; }
        public double NormalizedScale { get; private set; }
    }

}
