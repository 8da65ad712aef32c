namespace Omron.Controls.MotorSetup
{
    using System.Collections.Generic;
    using Omron.Common.DataModel;

    /// <summary>
    /// This comparer is used to sort <see cref="MotorAvailability"/> objects.
    /// It simply sorts in the the following order;
    /// Compatible > Recommended > Reset Required > Cannot operate
    /// </summary>
    internal class MotorAvailabilityComparer : IComparer<MotorAvailability>
    {
        /// <summary>
        /// This methods compares to objects of <see cref="MotorAvailability"/>
        /// </summary>
        /// <param name="x">First <see cref="MotorAvailability"/> object</param>
        /// <param name="y">Second <see cref="MotorAvailability"/> object</param>
        /// <returns>
        /// Returns the following values:
        /// -1 if x is less then y,
        /// 0 if x equals y,
        /// 1 if x is greater then y.
        /// </returns>
        public int Compare(MotorAvailability x, MotorAvailability y)
        {
            // Ranking is Compatible, then Recommended, then ResetRequired, then CannotOperate. A
            // lower rank returns -1, so an ascending sort puts Compatible first. Equal values and
            // any value outside these four give 0.
            int result = 0;
            if (x == MotorAvailability.Compatible)
            {
                if (y == MotorAvailability.Recommended || y == MotorAvailability.ResetRequired || y == MotorAvailability.CannotOperate)
                {
                    result = -1;
                    return result;
                }
            }

            if (x == MotorAvailability.Recommended)
            {
                if (y == MotorAvailability.ResetRequired || y == MotorAvailability.CannotOperate)
                {
                    result = -1;
                    return result;
                }
            }

            // Reached when x is Recommended or Compatible and y ranks the same or higher; only
            // Recommended against Compatible gives 1.
            if (x == MotorAvailability.Recommended && y == MotorAvailability.Compatible)
            {
                result = 1;
            }
            else if (x == MotorAvailability.ResetRequired && y == MotorAvailability.CannotOperate)
            {
                result = -1;
            }
            else if (x == MotorAvailability.ResetRequired)
            {
                if (y == MotorAvailability.Compatible || y == MotorAvailability.Recommended)
                {
                    result = 1;
                    return result;
                }
            }
            else if (x == MotorAvailability.CannotOperate)
            {
                // CannotOperate sorts after every other known value; against itself the result
                // stays 0.
                if (y == MotorAvailability.Compatible || y == MotorAvailability.Recommended || y == MotorAvailability.ResetRequired)
                {
                    result = 1;
                }
            }

            return result;
        }
    }
}
