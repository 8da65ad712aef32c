namespace Omron.Controls.DataTrace
{
    using System;
    using NationalInstruments.UI;
    using Omron.Common.DataModel;

    /// <summary>
    /// Logarithmic X axis: the minimum is fixed at 1 and zoom changes the displayed range, not the
    /// scale.
    /// </summary>
    public class LogarithmicXAxisProperties : XAxisProperties
    {
        /// <summary>
        /// Maximum value allowed for the logarithmic axis.
        /// </summary>
        private const int MaxAxisRange = 1000;

        /// <summary>
        /// Minimum range for the logarithmic axis.
        /// </summary>
        private const double IntervalMinRange = 2;

        /// <summary>
        /// Increment ratio used on zoom out. 0.25 means 25% increment.
        /// </summary>
        private const double ZoomOutIncrementRatio = 0.25;

        /// <summary>
        /// Gets or sets AxisMinimum.
        /// Logarithmic Axis doesn't allow zero, thus set 1 as axis limits is a kind of default.
        /// </summary>
        public override double AxisMinimum
        {
            get
            {
                // Always 1, since a log scale can't include zero; the setter ignores every value.
                return 1.0;
            }

            set
            {
                // Value of 1 is a kind of default value for Axis Minimum, but this can't be changed by user, since is not allowed.
                // A different value to 0 (i.e. 1) is set as axis min in Logarithmic Scale cause NI generates log linear values with zero.
                // This calculates the log10 of zero (0) executing the following C#: Math.log10(0).
                // But Math.log10(0) = -Infinity!
            }
        }

        /// <summary>
        /// Gets or sets AxisMaximum.
        /// Axis maximum is at least 1000; above that it is rounded up to the next power of 10, i.e. 
        /// original maximum is 1001 -> displayed maximum will be 10000 (10^4), and original maximum is 1000, displayed maximum is 1000 (10^3)
        /// </summary>
        public override double AxisMaximum
        {
            get
            {
                return base.AxisMaximum;
            }

            set
            {
                var maxValue = value;
                // Any value other than the current one is rounded even when the result is the
                // same, and each change raises a notification.
                if (maxValue != this.AxisMaximum)
                {
                    var newMaxvalue = 1.0;
                    // Values under 1000, including zero and negatives, become 1000. Larger values
                    // go to the next power of ten at or above: 1000 stays 1000 and 1001 becomes
                    // 10000.
                    if (maxValue < MaxAxisRange)
                    {
                        newMaxvalue = MaxAxisRange;
                    }
                    else
                    {
                        var i = 1;
                        while (maxValue > newMaxvalue)
                        {
                            newMaxvalue = Math.Pow(10, i);
                            i++;
                        }
                    }

                    base.AxisMaximum = newMaxvalue;
                    this.NotifyPropertyChanged(AxisMaximumProperty);
                }
            }
        }

        public override void Initialize(XAxis xaxis)
        {
            base.Initialize(xaxis);
            // Keeps the end labels visible so the 1 and the power-of-ten limits are always
            // labelled.
            this.Axis.EndLabelsAlwaysVisible = true;
        }

        /// <summary>
        /// In the logarithmic scale the displayed range can neither be smaller than axis minimum, 
        /// neither bigger than axis maximum.
        /// If it fails trying to fix it, it resets the displayed range to the old one.
        /// </summary>
        /// <returns>True if found a valid displayed range, </returns>
        public override bool FixLimits()
        {
            var limitsOk = true;
            if (this.DisplayAxisRange.Minimum < this.AxisMinimum
                || this.DisplayAxisRange.Maximum > this.AxisMaximum)
            {
                limitsOk = false;
                // This is no clamp: any range outside [AxisMinimum, AxisMaximum] is replaced by
                // the last accepted range.
                this.DisplayAxisRange = this.OldDisplayAxisRange;
            }

            return limitsOk;
        }

        /// <summary>
        /// In a logarithmic scale, the displayed range must be at least 2.
        /// If range doesn't make sense, it resets the displayed range to the old one, since something went wrong.
        /// </summary>
        /// <returns>True if range is OK. False otherwise.</returns>
        public override bool FixRange()
        {
            var rangeOk = true;
            // Reads the interval from the underlying scale, not from DisplayAxisRange, so it
            // checks what the graph actually shows.
            if (((Scale)this.Axis).Range.Interval <= IntervalMinRange)
            {
                this.DisplayAxisRange = this.OldDisplayAxisRange;
                rangeOk = false;
            }
            else
            {
                // Record the new displayed range
                this.OldDisplayAxisRange = this.DisplayAxisRange;
                this.NotifyPropertyChanged(DisplayAxisRangeProperty);
            }

            return rangeOk;
        }

        /// <summary>
        /// In the logarithmic scale, on ZoomOut, what is increased is not the scale, but the displayed 
        /// range.
        /// </summary>
        /// <returns>True if was able to ZoomOut. False otherwise.</returns>
        public override bool ZoomOut()
        {
            var zoomOk = false;
            var axisMinimum = this.AxisMinimum;
            var axisMaximum = this.AxisMaximum;
            // Zoom out only works while the view is inside the full axis range.
            if (!axisMinimum.AreAlmostEqual(this.DisplayAxisRange.Minimum)
                || !axisMaximum.AreAlmostEqual(this.DisplayAxisRange.Maximum))
            {
                // Grows the view by 25% of its width on each side, clamped to the axis limits.
                // E.g. 100..500 becomes 1..600.
                var increment = (this.DisplayAxisRange.Maximum - this.DisplayAxisRange.Minimum)
                                * ZoomOutIncrementRatio;
                var newDisplayRangeMininum = this.DisplayAxisRange.Minimum - increment;
                var newDisplayRangeMaximum = this.DisplayAxisRange.Maximum + increment;
                
                if (newDisplayRangeMininum < axisMinimum)
                {
                    newDisplayRangeMininum = axisMinimum;
                }

                if (newDisplayRangeMaximum > axisMaximum)
                {
                    newDisplayRangeMaximum = axisMaximum;
                }

                this.DisplayAxisRange = new DisplayRange(newDisplayRangeMininum, newDisplayRangeMaximum);
                this.OldDisplayAxisRange = this.DisplayAxisRange;
                
                // Just in case!
                this.Offset = this.Offset;
                zoomOk = true;
            }

            return zoomOk;
        }

        /// <summary>
        /// Reset Zoom, i.e. returns to its original displayed range and scale.
        /// </summary>
        public override void ResetZoom()
        {
            this.DisplayAxisRange = new DisplayRange(this.AxisMinimum, this.AxisMaximum);
            this.OldDisplayAxisRange = this.DisplayAxisRange;
            this.Scale = 1;

            // Just in case!
            this.Offset = this.Offset;
        }

        protected override void UpdateRangeValue(long offset)
        {
            var oldOffset = this.Offset;
            // Scrolling moves the range by Scale units per offset step, and Scale is 1 on this
            // axis.
            var offsetDiff = offset - oldOffset;

            if (offsetDiff != 0)
            {
                // Update the range.
                var min = this.DisplayAxisRange.Minimum + this.Scale * offsetDiff;
                var max = this.DisplayAxisRange.Maximum + this.Scale * offsetDiff;
                this.DisplayAxisRange = new DisplayRange(min, max);

                // Record the new displayed range
                this.OldDisplayAxisRange = new DisplayRange(min, max);
            }
        }
    }
}
