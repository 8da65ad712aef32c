using System;

using Omron.Common.DataModel;

namespace Omron.Controls.DataTrace
{
    using DevExpress.XtraEditors;
    using NationalInstruments.UI;

    /// <summary>
    /// Axis properties of the DataTraceChart.YAxis. 
    /// This class contains code that is specific to YAxis. 
    /// If you want to do something that is common between the XAxis and YAxis, then include it in the base class.
    /// </summary>
    public class YAxisProperties : AxisPropertiesBase
    {
        #region Properties

        #region YAxisObjectName
        /// <summary>
        /// Gets or sets the minimum width of the axis, in pixels .
        /// </summary>
        public int MinimumYAxisWidth
        {
            get
            {
                return this.YAxis.MinimumWidth;
            }

            set
            {
                this.YAxis.MinimumWidth = value;
            }
        }

        /// <summary>
        /// Gets or sets the position of the Y-Axis. It can be either Left or Right.
        /// </summary>
        public YAxisPosition YAxisPosition
        {
            get
            {
                return this.YAxis.Position;
            }

            set
            {
                this.YAxis.Position = value;
            }
        }

        #endregion

        #region Offset
        /// <summary>
        /// Gets or sets the offset. 
        /// Offset = -Minimum / Scale.
        /// </summary>
        public override long Offset
        {
            get
            {
                // The offset counts whole divisions from the display minimum down to zero, rounded
                // away from zero. For example, a minimum of -20 at scale 5 gives an offset of 4.
                return (long)Math.Round(-1 * this.DisplayAxisRange.Minimum / this.NormalizedActualScale, MidpointRounding.AwayFromZero);
            }

            set
            {
                // The range is rebuilt from the offset first, so the change notification reports
                // the new range.
                this.UpdateRangeValue(value);
                this.NotifyPropertyChanged(OffsetProperty);
            }
        }

        /// <summary>
        /// Gets the maximum offset value.
        /// </summary>
        public override long OffsetMaximum
        {
            get
            {
                double verticalOffset = Math.Abs(this.AxisMinimum) / this.NormalizedActualScale;

                long offsetMaximum = (long)(this.NumberOfDivisions + verticalOffset);
                if (!GeneralConstants.AreAlmostEqual(0, Math.IEEERemainder(this.NumberOfDivisions + verticalOffset, 1)))
                {
                    offsetMaximum++;
                }

                // A negative upper bound is raised to zero, so the offset range always includes
                // zero.
                if (offsetMaximum < 0)
                {
                    offsetMaximum = 0;
                }

                // The bound is widened to include the current offset, so the current value is
                // never outside the reported limits.
                if (this.Offset > offsetMaximum)
                {
                    offsetMaximum = this.Offset;
                }

                return offsetMaximum;
            }
        }

        /// <summary>
        /// Gets the minimum offset value.
        /// </summary>
        public override long OffsetMinimum
        {
            get
            {
                long offsetMin;
                if (this.AxisMaximum >= 0)
                {
                    // The cast truncates toward zero. For example, an AxisMaximum of 52 at scale 5
                    // gives -10, not -10.4.
                    offsetMin = (long)(-1 * this.AxisMaximum / this.NormalizedActualScale);
                }
                else
                {
                    offsetMin = 0;
                }

                // The bound is widened to include the current offset, so the current value is
                // never below the reported minimum.
                if (this.Offset < offsetMin)
                {
                    offsetMin = this.Offset;
                }

                return offsetMin;
            }
        }

        #endregion

        #region AxisMaximum
        /// <summary>
        /// Gets or sets the maximum value of the Y-Axis. Before setting the value of the Maximum, 
        /// the NormalizedClosestScale value corresponding to the value is calculated, 
        /// And if the maximum value is greater than the actual maximum value, update the Maximum value.
        /// </summary>
        public override double  AxisMaximum
        {
            get
            {
                return base.AxisMaximum;
            }

            set
            {
                // The value is snapped to the scale before it is compared, so a near-equal request
                // is a no-op.
                double normalizedValue = NormalizedScaleValues.RoundScaleValue(value, this.Scale);
                if (GeneralConstants.AreAlmostEqual(normalizedValue, this.AxisMaximum))
                {
                    return;
                }

                bool notify = true;
                // Setting zero resets the axis. Otherwise the maximum can only grow, and a smaller
                // non-zero value is silently ignored without a notification.
                if (GeneralConstants.AreAlmostEqual(0, normalizedValue) || (GeneralConstants.AreAlmostEqual(0, this.AxisMaximum) && GeneralConstants.AreAlmostEqual(0, normalizedValue)))
                {
                    base.AxisMaximum = normalizedValue;
                    this.AfterResettingAxisValues();
                }
                else if (normalizedValue > this.AxisMaximum)
                {
                    base.AxisMaximum = normalizedValue;
                    this.AfterSetBiggerMaximumValue();
                }
                else
                {
                    notify = false;
                }

                if (notify)
                {
                    this.NotifyPropertyChanged(AxisMaximumProperty);
                }
            }
        }

        #endregion

        #region AxisMinimum
        /// <summary>
        /// Gets or sets the minimum value of the Y-Axis. Before setting the value of the Minimum, 
        /// the NormalizedClosestScale value corresponding to the value is calculated, 
        /// And if the minimum value is smaller than the actual minimum value, update the Minimum value.
        /// </summary>
        public override double AxisMinimum
        {
            get
            {
                return base.AxisMinimum;
            }

            set
            {
                // In Absolute display the minimum is taken as given. Other display types snap it
                // to the scale.
                double normalizedValue = (this.DisplayType == AxisDisplayType.Absolute) ? value : NormalizedScaleValues.RoundScaleValue(value, this.Scale);
                // The minimum is accepted only when it is lower than the current one, when the
                // current one is still zero, or when it resets to zero.
                if (normalizedValue < this.AxisMinimum || (GeneralConstants.AreAlmostEqual(this.AxisMinimum, 0) && !GeneralConstants.AreAlmostEqual(this.AxisMinimum, normalizedValue) || GeneralConstants.AreAlmostEqual(normalizedValue, 0)))
                {
                    base.AxisMinimum = normalizedValue;
                    this.NotifyPropertyChanged(AxisMinimumProperty);
                }
            }
        }

        #endregion

        /// <summary>
        /// Gets the Y axis object.
        /// </summary>
        private YAxis YAxis
        {
            get
            {
                return (YAxis)this.Axis;
            }
        }
        #endregion

        #region methods
        /// <summary>
        /// Initializes the yaxis properties.
        /// </summary>
        /// <param name="axis">The axis.</param>
        public void Initialize(YAxis axis)
        {
            this.Initialize(axis as Axis);
        }

        /// <summary>
        /// Zoom out Y axis
        /// </summary>
        /// <param name="newScale">New scale in y axis range value</param>
        public void ZoomOutY(double newScale)
        {
            // A zero scale would divide by zero below, so only the offset is reset.
            if (newScale == 0)
            {
                this.Offset = 0;
                this.NotifyPropertyChanged(DisplayAxisRangeProperty);
                return;
            }

            // get maximum and minimum of range from Y axis
            var axisRange = this.DisplayAxisRange;

            // new range
            var newRange = newScale * NumberOfDivisions;

            // half of extra range
            var extraRange = Math.Abs(newRange - axisRange.Interval) / 2;

            // new maximum and minimum
            this.DisplayAxisRange = new DisplayRange(axisRange.Minimum - extraRange, axisRange.Maximum + extraRange);

            // update offset
            long offset = (long)Math.Round(-1 * this.DisplayAxisRange.Minimum / newScale, MidpointRounding.AwayFromZero);
            // Scale is set before the offset, so the range is rebuilt in the new scale.
            Scale = newScale;
            this.NotifyPropertyChanged(DisplayAxisRangeProperty);
            Offset = offset;
            this.NotifyPropertyChanged(DisplayAxisRangeProperty);
        }

        /// <summary>
        /// Pans the Y-Axis.
        /// </summary>
        public bool PanInY()
        {
            // Panning only re-derives the range from an offset already set by the caller. The
            // offset limits are re-announced because they depend on that offset.
            this.UpdateRangeValue(this.Offset);
            this.NotifyPropertyChanged(DisplayAxisRangeProperty);
            this.NotifyPropertyChanged(OffsetMinimumProperty);
            this.NotifyPropertyChanged(OffsetMaximumProperty);

            return true;
        }
        /// <summary>
        /// Zooms in the Y-Axis.
        /// </summary>
        public bool ZoomInY()
        {
            bool canZoomInY = true;
            double scaleValue = this.DisplayAxisRange.Interval / this.NumberOfDivisions;

            // use the fixed scale instead of normalizing when the scale is fixed
            double newYScale = this.IsFixedScale() ? this.FixedScaleValue() : NormalizedScaleValues.NormalizeScale(scaleValue);

            double largeNormalizedScale = this.AllowedRangeMaximumGetter();
            double smallNormalizedScale = this.AllowedRangeMinimumGetter();

            // A scale outside the allowed bounds cancels the zoom. It is not applied at the
            // clamped value.
            if (newYScale < smallNormalizedScale)
            {
                canZoomInY = false;
                newYScale = smallNormalizedScale;
            }
            else if (newYScale > largeNormalizedScale)
            {
                canZoomInY = false;
                newYScale = largeNormalizedScale;
            }

            if (canZoomInY)
            {
                // Save the Minimum and Maximum before normalizing the scale
                double currentMinimum = this.DisplayAxisRange.Minimum;
                double currentMaximum = this.DisplayAxisRange.Maximum;

                // The scale must change before the offset is computed, because
                // GetOffsetAfterNormalizeScale reads the new Scale and DisplayAxisRange.
                this.Scale = newYScale;
                this.NotifyPropertyChanged(DisplayAxisRangeProperty);

                // Calculate the offset after normalizing the scale. This is needed to keep the current 0 at the 0 position.
                long offset = this.IsFixedScale() ? 0 : this.GetOffsetAfterNormalizeScale(currentMinimum, currentMaximum);
                this.Offset = offset;

                // This range is kept as the rollback target for a later rejected zoom.
                this.OldDisplayAxisRange = this.DisplayAxisRange;
                this.NotifyPropertyChanged(DisplayAxisRangeProperty);
                this.NotifyPropertyChanged(OffsetMinimumProperty);
                this.NotifyPropertyChanged(OffsetMaximumProperty);
            }
            else
            {
                // Don't allow the zoom as the zoom fails at this point.
                this.DisplayAxisRange = OldDisplayAxisRange;
                this.NotifyPropertyChanged(DisplayAxisRangeProperty);
            }

            return canZoomInY;
        }

        private long GetOffsetAfterNormalizeScale(double noNormalizedMin, double noNormalizedMax)
        {
            double offest1 = (this.DisplayAxisRange.Minimum - noNormalizedMin) / this.Scale;
            double offset2 = (this.DisplayAxisRange.Maximum - noNormalizedMax) / this.Scale;

            // This sums how far both ends moved in divisions, measured in the new scale.
            double initialOffset = Math.Round(offest1 + offset2);
            if (this.DisplayAxisRange.Minimum < 0 && this.DisplayAxisRange.Maximum > 0)
            {
                // When the range straddles zero, the shift is halved so that zero stays in the
                // same position.
                initialOffset = initialOffset / 2;
            }
            // A range that is entirely non-negative, or that ends at zero, keeps the plain offset
            // with no correction.
            if ((this.DisplayAxisRange.Minimum >= 0 && this.DisplayAxisRange.Maximum >= 0) || this.DisplayAxisRange.Maximum == 0)
            {
                initialOffset = 0;
            }
            
            return (long)Math.Round(-1 * this.DisplayAxisRange.Minimum / this.Scale + (int)initialOffset);
        }
        /// <summary>
        /// Updates the range value.
        /// </summary>
        /// <param name="offset">The offset.</param>
        protected override void UpdateRangeValue(long offset)
        {
            // This is the inverse of the Offset getter. For example, offset 4, scale 5 and 10
            // divisions give a minimum of -20 and a maximum of 30, so the range always spans
            // exactly NumberOfDivisions * Scale.
            double minimum = -1 * this.Scale * offset;
            double maximum = minimum + this.NumberOfDivisions * this.Scale;

            this.DisplayAxisRange = new DisplayRange(minimum, maximum);
        }
        #endregion
    }
}
