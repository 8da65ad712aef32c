namespace Omron.Controls.DataTrace
{
    using System;

    /// <summary>
    /// Rounds chart scales onto the 1-2-5 sequence of each power of ten, e.g. 0.3 becomes 0.2 or
    /// 0.5 and 700 becomes 500 or 1000.
    /// </summary>
    public static class NormalizedScaleValues
    {
        private const int FactorMultiplier = 10;

        /// <summary>
        /// Gets the possible scale values.
        /// </summary>
        public static double[] Values
        {
            get
            {
                // A new array is built on every read, so callers can't alter the sequence, but
                // loops that read Values pay for an allocation each time.
                return new double[] { 1, 2, 5, 10 };
            }
        }

        /// <summary>
        /// It will calculate a normalized scale value according to the parameter sent with the rounding method specified.
        /// </summary>
        /// <param name="scale">Value to normalize.</param>
        /// <param name="method">Rounding method.</param>
        /// <returns>The new scale.</returns>
        public static double NormalizeScale(double scale, RoundMethod method)
        {
            // Factor is the power of ten at or just below the scale, so scale / factor falls in
            // [1, 10) and one pass over Values finds its bracket.
            double factor = GetFactor(scale);

            for (int i = 0; i < Values.Length; i++)
            {
                // An exact match on a step stops the loop and keeps the value unchanged.
                if (scale == (Values[i] * factor))
                {
                    scale = Values[i] * factor;
                    break;
                }

                if (i < Values.Length - 1)
                {
                    // Both bounds are strict, so a value between steps rounds here and an exact
                    // step is left to the equality check above.
                    if (scale > (Values[i] * factor) && scale < (Values[i + 1] * factor))
                    {
                        double min = (Values[i] * factor);
                        double max = (Values[i + 1] * factor);

                        if (method == RoundMethod.ToClosest)
                        {
                            double minDiff = Math.Abs(scale - min);
                            double maxDiff = Math.Abs(scale - max);

                            // A tie goes to the upper step: 1.5 between 1 and 2 gives 2, and 3.5
                            // between 2 and 5 gives 5.
                            scale = minDiff < maxDiff ? min : max;
                        }
                        else if (method == RoundMethod.Ceil)
                        {
                            scale = max;
                        }
                        else if (method == RoundMethod.Truncate)
                        {
                            scale = min;
                        }

                        break;
                    }
                }
                else
                {
                    // Reached only on the last step (10 * factor), where the loop ends anyway.
                    scale = (Values[Values.Length - 1] * factor);
                }
            }

            return scale;
        }

        /// <summary>
        /// It will calculate a normalized scale value according to the parameter sent.
        /// </summary>
        /// <param name="scale">Value to normalize.</param>
        /// <returns>The new scale.</returns>
        public static double NormalizeScale(double scale)
        {
            double newScale = NormalizeScale(scale, RoundMethod.ToClosest);
            return newScale;
        }

        /// <summary>
        /// Returns a rounded value according to the scale provided to it.
        /// If the parameter "value" is 7.8 and the scale value is 2 then the result returned will be 8.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="scale"></param>
        /// <returns></returns>
        public static double RoundScaleValue(double value, double scale)
        {
            // Always rounds up to a multiple of scale, even for negative values: -7.8 with scale 2
            // gives -6. The int cast overflows for quotients beyond the int range.
            int result = (int)Math.Ceiling(value / scale);
            
            return scale * result;
        }

        /// <summary>
        /// Returns a value that can be used to normalize a scale that is not in the original range.
        /// </summary>
        /// <param name="scale">Scale to calculate factor for</param>
        /// <returns>Factor that should be applied to all possible values in <see cref="Values"/>.</returns>
        private static double GetFactor(double scale)
        {
            // Starts at 1 and moves by powers of ten. For zero or negative scales the second loop
            // divides until the result underflows to 0, so only positive scales give a usable
            // factor.
            var factor = Values[0];

            while (factor < scale)
            {
                factor *= FactorMultiplier; // 10
            }

            // Running this loop after the upward loop means an overshoot is undone: for 3 the
            // factor goes 1 -> 10 -> 1.
            while (factor > scale)
            {
                factor /= FactorMultiplier; // 10
            }

            return factor;
        }
    }
}
