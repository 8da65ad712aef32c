namespace Omron.Controls.DataTrace
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;
    using NationalInstruments.UI;
    using Omron.Common.DataModel;
    using Omron.Common.Resources;

    /// <summary>
    /// Handles the properties of the X Axis <see cref="XAxis"/>.
    /// </summary>
    public class XAxisProperties : AxisPropertiesBase, ICATraceStyle, INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// Default display axis range used when either axis min or max is not specified (is 0).
        /// </summary>
        private static readonly DisplayRange DefaultDisplayAxisRange = new DisplayRange(0, 1);

        /// <summary>
        /// Name of <see cref="ScaleOptions"/> Property.
        /// </summary>
        public const string ScaleOptionsProperty = "ScaleOptions";

        /// <summary>
        /// Names of the properties this axis announces through PropertyChanged.
        /// </summary>
        public const string PropertyOffset = OffsetProperty;
        public const string PropertyOffsetMaximum = OffsetMaximumProperty;
        public const string PropertyOffsetMinimum = OffsetMinimumProperty;
        public const string PropertyAxisMinimum = AxisMinimumProperty;
        public const string PropertyAxisMaximum = AxisMaximumProperty;
        public const string PropertyScale = ScaleProperty;
        public const string PropertyScaleMinimum = ScaleMinimumProperty;
        public const string PropertyScaleMaximum = ScaleMaximumProperty;
        public const string PropertyDisplayAxisRange = DisplayAxisRangeProperty;
        public const string PropertyDisplayType = AxisDisplayTypeProperty;

        /// <summary>
        /// Minimum scale value of a relative axis.
        /// </summary>
        private const double MinimumScaleValue = 0.001;

        /// <summary>
        /// Default scale used for monitoring.
        /// </summary>
        private const int DefaultMonitoringScale = 1;

        /// <summary>
        /// Number of decimals shown on the axis labels.
        /// </summary>
        private const int AxisPrecision = 3;

        /// <summary>
        /// Time format with milliseconds used on the axis labels.
        /// </summary>
        private const string TimeFormatMs = "H:mm:ss:fff";

        /// <summary>
        /// Simple time format.
        /// </summary>
        private const string TimeFormatSimple = "F";

        /// <summary>
        /// Collection of time values in milliseconds that can be used to scale the x-axis.
        /// </summary>
        private static readonly double[] TimeScaleOptionsMs = new[]
                                                                  {                                                                         
                                                                       1d, 2d, 5d, 10d, 20d, 50d, 100d, 200d, 500d
                                                                  };

        /// <summary>
        /// Collection of time values in seconds that can be used to scale the x-axis.
        /// </summary>
        private static readonly double[] TimeScaleOptionsSec = new[] { 1d, 2d, 5d, 10d };

        /// <summary>
        /// A scale options collection storing the possible scale values that can be applied.
        /// </summary>
        private IList<string> scaleOptions;

        /// <summary>
        /// XAxis TimeScale.
        /// </summary>
        private string timeScaleDescription;

        /// <summary>
        /// The absolute minimum of display axis range.
        /// </summary>
        private double absoluteMinimum;

        /// <summary>
        /// A description of the axis.
        /// </summary>
        private string description;

        #endregion Fields

        #region Public Properties

        /// <summary>
        /// Gets TimeScaleDescription.
        /// </summary>
        public string TimescaleDescription
        {
            get
            {
                return this.timeScaleDescription;
            }
        }

        /// <summary>
        /// Gets Description.
        /// </summary>
        public string Description
        {
            get
            {
                return this.description;
            }
        }
        
        /// <summary>
        /// Gets or sets a collection of the possible display types. This can change the obtained axis in the user interface by
        /// changing the axis DisplayType property. See <see cref="AxisDisplayType"/> for a complete list of values.
        /// </summary>
        public Collection<string> DisplayTypeOptions
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the axis is read only.
        /// </summary>
        public bool IsReadOnly
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether should the axis be displayed or not.
        /// </summary>
        public bool IsVisible
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the property is selected or not.
        /// </summary>
        public bool IsSelected
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the property is selected or not.
        /// </summary>
        public bool IsSelectedLeft
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the property is selected or not.
        /// </summary>
        public bool IsSelectedRight
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the possible scale options for the axis.
        /// </summary>
        public IList<string> ScaleOptions
        {
            get
            {
                // Options are built lazily and rebuilt after AfterResettingAxisValues sets them to
                // null.
                if (this.scaleOptions == null)
                {
                    this.CalculateScaleOptions();
                }

                return this.scaleOptions;
            }

            private set
            {
                this.scaleOptions = value;

                // Setting null raises no change event, so clearing the options is silent until
                // they are rebuilt.
                if (this.scaleOptions != null)
                {
                    this.NotifyPropertyChanged(ScaleOptionsProperty);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the the scroll to lat value should be used.
        /// </summary>
        public bool ScrollToLast { get; set; }

        /// <summary>
        /// Gets or sets AxisMinimum.
        /// </summary>
        public override double AxisMinimum
        {
            get
            {
                return base.AxisMinimum;
            }

            set
            {
                // Except on the Absolute type, the minimum is rounded up to a multiple of the
                // current Scale.
                double newMinimum = this.DisplayType != AxisDisplayType.Absolute
                                    ? NormalizedScaleValues.RoundScaleValue(value, this.Scale)
                                    : value;

                // The minimum can only move down, unless the current minimum is about zero (any
                // change is accepted) or the new value is about zero (a reset).
                if (newMinimum < AxisMinimum
                    || ((GeneralConstants.AreAlmostEqual(AxisMinimum, 0) && !GeneralConstants.AreAlmostEqual(AxisMinimum, newMinimum))
                    || GeneralConstants.AreAlmostEqual(newMinimum, 0)))
                {
                    base.AxisMinimum = newMinimum;

                    if (this.DisplayType == AxisDisplayType.Absolute)
                    {
                        // Stores the raw value, not a rounded one, because OnDisplayTypeChange
                        // uses it to shift between Absolute and AbsoluteRelative coordinates.
                        this.absoluteMinimum = value;
                    }

                    this.NotifyPropertyChanged(AxisMinimumProperty);
                }
            }
        }

        /// <summary>
        /// Gets or sets AxisMaximum.
        /// </summary>
        public override double AxisMaximum
        {
            get
            {
                return base.AxisMaximum;
            }

            set
            {
                double newMaximum = this.DisplayType != AxisDisplayType.Absolute
                                    ? NormalizedScaleValues.RoundScaleValue(value, this.Scale)
                                    : value;

                if (!GeneralConstants.AreAlmostEqual(newMaximum, this.AxisMaximum))
                {
                    var canNotifyChange = true;
                    // Setting the maximum to about zero counts as a reset, which rebuilds scale
                    // and range through AfterResettingAxisValues.
                    if (GeneralConstants.AreAlmostEqual(0, newMaximum)
                        || GeneralConstants.AreAlmostEqual(0, this.AxisMaximum)
                            && GeneralConstants.AreAlmostEqual(0, newMaximum))
                    {
                        base.AxisMaximum = newMaximum;
                        this.AfterResettingAxisValues();
                    }
                    else if (newMaximum > AxisMaximum || this.DisplayType == AxisDisplayType.AbsoluteRelative)
                    {
                        base.AxisMaximum = newMaximum;
                        this.AfterSetBiggerMaximumValue();
                    }
                    else
                    {
                        // A smaller maximum is dropped without any change event.
                        canNotifyChange = false;
                    }

                    if (canNotifyChange)
                    {
                        this.NotifyPropertyChanged(AxisMaximumProperty);
                    }
                }
            }
        }

        #endregion

        #region Private Properties

        /// <summary>
        /// Gets an indicator  to check if new min and max axis need be set.
        /// </summary>
        private bool AxisMinMaxNeedReset
        {
            get
            {
                // Both limits at about zero mean the axis holds no data yet.
                return (this.AxisMinimum.AreAlmostEqual(0) &&
                        this.AxisMaximum.AreAlmostEqual(0));
            }
        }

        #endregion Private Properties

        #region ICATraceStyle

        /// <summary>
        /// Implements <see cref="ICATraceStyle"/>; the X axis has no style settings to copy.
        /// </summary>
        /// <param name="style">The style to copy settings from.</param>
        public void CopySettingsFrom(ICATraceStyle style)
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Initializes the axis properties with the values from the <see cref="XAxis"/> component.
        /// </summary>
        /// <param name="xaxis"><see cref="XAxis"/> component to get properties from.</param>
        public virtual void Initialize(XAxis xaxis)
        {
            base.Initialize(xaxis);
         
            // Scrolling to the last value is off after initialization; UpdateRangeValue and
            // UpdateMaximumDisplayRange read this flag on Absolute axes.
            this.ScrollToLast = false;

            this.InitializeDisplayOptions();

            // The X axis starts hidden.
            this.Visible = false;

            this.description = Resources.Control_DataTrace_STR_XAXISSCALE;

            this.timeScaleDescription = Resources.Control_DataTrace_TimeScale;
        }

        /// <summary>
        /// Resets the zoom to its default value (time).
        /// </summary>
        public virtual void ResetZoom()
        {
            this.Scale = this.ScaleDefault;
        }

        /// <summary>
        /// Resets the axis range to its default value (range for a displayed axis).
        /// </summary>
        public void ResetOffset()
        {
            this.Offset = this.OffsetDefault;
        }

        /// <summary>
        /// Should be called when increasing the scale, it will modify the <see cref="XAxis.Range"/> by modifying the scale value in it.
        /// </summary>
        /// <returns>True if the method was able to modify the scale, False otherwise.</returns>
        public bool ZoomIn()
        {
            var value = false;

            var scale = this.Scale;

            // Reading ScaleOptions can build the options the first time.
            if (this.ScaleOptions != null && this.ScaleOptions.Count > 0)
            {
                for (int index = 0; index < this.ScaleOptions.Count; index++)
                {
                    var scaleParsed = false;
                    var scaleOptionCurrentValue = 0d;
                    var scaleOptionPreviousValue = 0d;

                    if (this.DisplayType == AxisDisplayType.Relative ||
                        this.DisplayType == AxisDisplayType.AbsoluteRelative)
                    {
                        scaleParsed = double.TryParse(
                            this.ScaleOptions[index], out scaleOptionCurrentValue);
                        // The index > 1 check means entry 0, the "Full" label, and entry 1 never
                        // supply a previous step. So the smallest numeric option has nothing to
                        // zoom in to and keeps a previous value of 0.
                        if (index > 1)
                        {
                            var scalePreviousParsed = double.TryParse(
                                this.ScaleOptions[index - 1], out scaleOptionPreviousValue);
                            scaleParsed = scaleParsed && scalePreviousParsed;
                        }
                    }
                    else if (this.DisplayType == AxisDisplayType.Absolute)
                    {
                        TimeSpan scaleOptionTimeSpan;
                        scaleParsed = TimeSpan.TryParse(
                            this.ScaleOptions[index], out scaleOptionTimeSpan);

                        // If parsing fails, the default TimeSpan gives 0 seconds, and scaleParsed
                        // being false keeps it from matching.
                        scaleOptionCurrentValue = scaleOptionTimeSpan.TotalSeconds;
                        if (index > 1)
                        {
                            TimeSpan scaleOptionPreviousTimeSpan;
                            var scalePreviousParsed = TimeSpan.TryParse(this.ScaleOptions[index - 1], out scaleOptionPreviousTimeSpan);
                            if (scalePreviousParsed)
                            {
                                scaleOptionPreviousValue = scaleOptionPreviousTimeSpan.TotalSeconds;
                            }

                            scaleParsed = scaleParsed && scalePreviousParsed;
                        }
                    }

                    // The loop doesn't break, so later iterations compare against the original
                    // local scale and at most one option matches.
                    if (scaleParsed && (Math.Abs(scale - scaleOptionCurrentValue) < 0.00000000001)
                          && scaleOptionPreviousValue != 0.0)
                    {
                        this.Scale = scaleOptionPreviousValue;

                        value = true;
                    }
                }
            }

            return value;
        }

        /// <summary>
        /// Should be called when decreasing the scale.
        /// </summary>
        /// <returns>True if the method was able to modify the scale, False otherwise.</returns>
        public virtual bool ZoomOut()
        {
            var value = false;
            var scale = this.Scale;

            // Nothing is done when the scale is already at the largest option.
            if (!GeneralConstants.AreAlmostEqual(scale, this.ScaleMaximum) && this.ScaleOptions != null && this.ScaleOptions.Count > 0)
            {
                // We need to make sure that the user does not make a zoom out that is bigger than the max range.
                for (int index = 0; index < this.ScaleOptions.Count - 1; index++)
                {
                    double scaleOption = 0;
                    double scaleOptionNext = 0;

                    if (this.DisplayType == AxisDisplayType.Relative ||
                        this.DisplayType == AxisDisplayType.AbsoluteRelative)
                    {
                        // Entry 0, the "Full" label, fails to parse and so is never a zoom-out
                        // source.
                        if (double.TryParse(this.ScaleOptions[index], out scaleOption))
                        {
                            double.TryParse(this.ScaleOptions[index + 1], out scaleOptionNext);
                        }
                    }
                    else
                    {
                        TimeSpan scaleOptionTimeSpan;
                        if (this.DisplayType == AxisDisplayType.Absolute &&
                            TimeSpan.TryParse(this.ScaleOptions[index], out scaleOptionTimeSpan))
                        {
                            scaleOption = scaleOptionTimeSpan.TotalSeconds;

                            TimeSpan scaleOptionNextTimeSpan;
                            if (TimeSpan.TryParse(this.ScaleOptions[index + 1], out scaleOptionNextTimeSpan))
                            {
                                scaleOptionNext = scaleOptionNextTimeSpan.TotalSeconds;
                            }
                        }
                    }

                        // Moves up from the bracket that holds the current scale. A scale exactly
                        // on an option goes to the next one, e.g. 2 with options 1, 2, 5 gives 5.
                        if (scaleOption != 0 && scaleOptionNext != 0 && scaleOption <= scale && scale < scaleOptionNext)
                        {
                            this.UpdateZoomOutScale(scaleOptionNext);

                            value = true;
                        }
                }
            }

            return value;
        }

        /// <summary>
        /// Calculates and sets the value of the new scale and display range.
        /// </summary>
        /// <param name="newScale">The new value of the scale.</param>
        private void UpdateZoomOutScale(double newScale)
        {
            var range = this.DisplayAxisRange;
            var newWidth = newScale * this.NumberOfDivisions;
            // The view widens evenly on both sides around its centre, but never past AxisMinimum.
            // E.g. range 4..6 with 10 divisions and new scale 1: width 10, increment 4, new
            // minimum 0.
            var increment = Math.Abs(newWidth - range.Interval) / 2;

            var newMinValue = Math.Max(range.Minimum - increment, this.AxisMinimum);

            this.DisplayAxisRange = new DisplayRange(newMinValue, newMinValue + newWidth);
            // Saves the accepted range so a later FixRange that fails can restore it.
            this.OldDisplayAxisRange = this.DisplayAxisRange;
            this.Scale = newScale;

            this.NotifyPropertyChanged(DisplayAxisRangeProperty);
        }

        /// <summary>
        /// Fixes the axis limits: brings back the displayed axis where it should be.
        /// </summary>
        /// <returns>True if it was able to fix the axis limits. False otherwise.</returns>
        public virtual bool FixLimits()
        {
            if (this.DisplayAxisRange.Minimum < this.AxisMinimum)
            {
                this.DisplayAxisRange = new DisplayRange(
                    this.AxisMinimum,
                    this.AxisMinimum + this.NumberOfDivisions * this.Scale);
            }
            else
            {
                // The maximum can pass AxisMaximum by NumberOfDivisions - 1 divisions, so the last
                // sample can scroll to the left edge. E.g. max 100, scale 10, 10 divisions gives
                // 190.
                var maximum = this.AxisMaximum + (this.NumberOfDivisions - 1) * this.Scale;
                if (this.DisplayAxisRange.Maximum > maximum)
                {
                    this.DisplayAxisRange = new DisplayRange(maximum - this.NumberOfDivisions * this.Scale, maximum);
                }
            }

            return true;
        }

        /// <summary>
        /// Fixes the axis range: brings the displayed axis in the allowed range and normalizes the scale value.
        /// </summary>
        /// <returns>True if it was able to fix the axis range. False otherwise.</returns>
        public virtual bool FixRange()
        {
            var valueFixed = false;
            // Limits are clamped first so the scale is measured from the clamped range.
            this.FixLimits();

            var scale = (this.DisplayAxisRange.Maximum - this.DisplayAxisRange.Minimum) / this.NumberOfDivisions;
            var normalizedScale = this.DisplayType != AxisDisplayType.Absolute ? NormalizedScaleValues.NormalizeScale(scale) : scale;

            var maxScaleLimit = this.AllowedRangeMaximumGetter();
            var minScaleLimit = this.AllowedRangeMinimumGetter();
            if (normalizedScale >= minScaleLimit && normalizedScale <= maxScaleLimit)
            {
                // Diff is how many divisions the range is off after normalizing. Half of it, cut
                // to an int, shifts the offset so the view stays centred.
                var diff = (this.DisplayAxisRange.Interval / normalizedScale) - this.NumberOfDivisions;

                this.Scale = normalizedScale;
                if (this.DisplayType != AxisDisplayType.Absolute)
                {
                    var newOffset = this.Offset + (int)(diff / 2);
                    this.Offset = newOffset;
                }
                else
                {
                    // Fix AbsoluteDisplayType Minimum issue.
                    ((ScaleDivisions)this.Axis.MajorDivisions).Base = this.DisplayAxisRange.Minimum;
                    ((ScaleDivisions)this.Axis.MajorDivisions).Interval = this.Scale;
                }

                // Record the new displayed range
                OldDisplayAxisRange = this.DisplayAxisRange;

                this.NotifyPropertyChanged(DisplayAxisRangeProperty);

                valueFixed = true;
            }
            else
            {
                // A scale outside the allowed limits puts back the last accepted range.
                this.DisplayAxisRange = this.OldDisplayAxisRange;
                this.NotifyPropertyChanged(DisplayAxisRangeProperty);
            }

            return valueFixed;
        }
        
        #endregion Public Methods

        #region Private and Protected Methods

        /// <summary>
        /// Resets the axis scrolling values when an axis limit changes.
        /// </summary>
        protected override void AfterResettingAxisValues()
        {
            if (this.AxisMinMaxNeedReset)
            {
                // Clearing the options makes the ScaleOptions getter rebuild them on next read.
                this.ScaleOptions = null;
                this.DisplayAxisRange = DefaultDisplayAxisRange;
                return;
            }

            if (this.AxisMinimum <= this.AxisMaximum)
            {
                switch (this.DisplayType)
                {
                    case AxisDisplayType.Logarithmic:
                        this.DisplayAxisRange = new DisplayRange(this.AxisMinimum, this.AxisMaximum);
                        this.ScaleOptions = null;
                        this.ScaleDefault = 1;
                        this.Scale = 1;
                        // Assigning Offset to itself recomputes the display range for the new
                        // scale through the offset setter.
                        this.Offset = this.Offset;
                        break;
                    case AxisDisplayType.Relative:
                        this.CalculateScaleOptions();

                        // This will make sure that the scale will be valid! (so that the maximum and minimum are on a division).
                        var scale = (this.AxisMaximum - this.AxisMinimum) / this.NumberOfDivisions;
                        var normalizedScale = NormalizedScaleValues.NormalizeScale(scale);

                        this.ScaleDefault = normalizedScale;
                        this.Scale = normalizedScale;
                        this.Offset = this.Offset;
                        break;
                    case AxisDisplayType.Absolute:
                    case AxisDisplayType.AbsoluteRelative:
                        this.ScaleDefault = 1;
                        // Absolute types start with a one-second scale, so the view shows
                        // NumberOfDivisions seconds from AxisMinimum.
                        this.DisplayAxisRange = new DisplayRange(this.AxisMinimum, this.AxisMinimum + this.ScaleDefault * this.NumberOfDivisions);
                        this.Scale = this.ScaleDefault;
                        this.Offset = this.Offset;
                        break;
                }
            }
        }

        /// <summary>
        /// Resets the axis scrolling values when a bigger axis maximum value is set.
        /// </summary>
        protected override void AfterSetBiggerMaximumValue()
        {
            this.UpdateMaximumDisplayRange();
        }

        /// <summary>
        /// Update the axis properties which are information about the axis type (units, label format, scale type)
        /// and the scale options.
        /// </summary>
        /// <param name="oldValue">The old axis display Type.</param>
        /// <param name="newValue">The new axis display Type.</param>
        protected override void OnDisplayTypeChange(AxisDisplayType oldValue, AxisDisplayType newValue)
        {
            switch (this.DisplayType)
            {
                case AxisDisplayType.Relative:
                    this.Axis.ScaleType = ScaleType.Linear;
                    this.Units = Resources.Control_DataTrace_Miliseconds;
                    this.Axis.MajorDivisions.LabelFormat = new FormatString(
                                CultureInfo.CurrentCulture, FormatStringMode.Numeric, "F" + AxisPrecision);
                    break;
                case AxisDisplayType.Absolute:
                    this.Axis.ScaleType = ScaleType.Linear;
                    this.Units = Resources.Control_DataTrace_AbsoluteUnits;
                    this.Axis.MajorDivisions.LabelFormat = new FormatString(
                                CultureInfo.CurrentCulture, FormatStringMode.DateTime, TimeFormatMs);
                    break;
                case AxisDisplayType.Logarithmic:
                    this.Axis.ScaleType = ScaleType.Logarithmic;
                    this.Units = Resources.Control_DataTrace_FrequencyUnits;
                    this.Axis.MajorDivisions.LabelFormat = new FormatString(
                                CultureInfo.CurrentCulture, FormatStringMode.Numeric, "F0");
                    break;
                case AxisDisplayType.AbsoluteRelative:
                    this.Axis.ScaleType = ScaleType.Linear;
                    this.Units = Resources.Control_DataTrace_Seconds;
                    this.Axis.MajorDivisions.LabelFormat = new FormatString(
                                CultureInfo.CurrentCulture, FormatStringMode.Numeric, "F" + AxisPrecision);
                    break;
            }

            // The conversion between absolute and relative coordinates only runs when there is
            // real axis data.
            if (this.AxisMinimum < this.AxisMaximum && (this.AxisMinimum != 0 || this.AxisMaximum != 0))
            {
                var oldDisplayAxisRange = this.DisplayAxisRange;
                DisplayRange newDisplayAxisRange = null;
                var newMinimum = 0d;
                var newMaximum = 0d;
                if (oldValue == AxisDisplayType.AbsoluteRelative && newValue == AxisDisplayType.Absolute)
                {
                    // Absolute = relative + absoluteMinimum; the branch below does the reverse and
                    // clamps the minimum at 0.
                    newMinimum = this.AxisMinimum + this.absoluteMinimum;
                    newMaximum = this.AxisMaximum + this.absoluteMinimum;
                    newDisplayAxisRange = new DisplayRange(oldDisplayAxisRange.Minimum + this.absoluteMinimum, oldDisplayAxisRange.Maximum + this.absoluteMinimum);
                }

                if (oldValue == AxisDisplayType.Absolute && newValue == AxisDisplayType.AbsoluteRelative)
                {
                    newMinimum = (this.AxisMinimum - this.absoluteMinimum) >= 0 ? this.AxisMinimum - this.absoluteMinimum : 0;
                    newMaximum = this.AxisMaximum - this.absoluteMinimum;
                    newDisplayAxisRange = new DisplayRange(oldDisplayAxisRange.Minimum - this.absoluteMinimum, oldDisplayAxisRange.Maximum - this.absoluteMinimum);
                }

                if (newMinimum != 0 || newMaximum != 0)
                {
                    if (newDisplayAxisRange != null)
                    {
                        this.DisplayAxisRange = newDisplayAxisRange;
                    }

                    // Minimum goes before maximum. Both setters only accept certain changes (a
                    // lower minimum, a higher maximum, or a reset), so some conversions may leave
                    // one limit unchanged.
                    this.AxisMinimum = newMinimum;
                    this.AxisMaximum = newMaximum;
                }
            }
           
            // Options are rebuilt for the new type even when no limits changed.
            this.CalculateScaleOptions();
        }

        /// <summary>
        /// Updates the range value base on the given offset.
        /// </summary>
        /// <param name="offset">The new offset value.</param>
        protected override void UpdateRangeValue(long offset)
        {
            // With ScrollToLast on, scrolling on Absolute axes is replaced by pinning the view to
            // the newest data.
            if (this.DisplayType == AxisDisplayType.Absolute && this.ScrollToLast)
            {
                this.UpdateRangeByMaximum();
                return;
            }

            base.UpdateRangeValue(offset);
        }

        /// <summary>
        /// Calculates the scale options based on the current display type.
        /// </summary>
        private void CalculateScaleOptions()
        {
            var scaleList = new List<string>();
            if (this.DisplayType == AxisDisplayType.Absolute)
            {
                this.DisplayTypeAbsolute(scaleList);
            }

            if (this.DisplayType == AxisDisplayType.Relative ||
                this.DisplayType == AxisDisplayType.AbsoluteRelative)
            {
                this.DisplayTypeRelative(scaleList);
            }

            // Logarithmic axes get an empty list, since neither builder runs.
            this.ScaleOptions = scaleList;
        }

        private void DisplayTypeRelative(ICollection<string> scaleList)
        {
            // The list order is what ZoomIn and ZoomOut step through: the "Full" label first, then
            // ascending numeric steps.
            scaleList.Add(Resources.Control_DataTrace_Full);

            if (this.AxisMinimum < this.AxisMaximum)
            {
                // The smallest step is 0.001. The loop below adds 0.002, 0.005 and 0.01 per decade
                // until the factor passes the rounded width, so steps can go up to about 10 times
                // the width.
                var minimum = NormalizedScaleValues.Values[0] / 1000;
                // A width that rounds to 0 (under 0.5) adds no steps at all, and ScaleMaximum
                // becomes 0.
                var width = Math.Round(Math.Abs(this.AxisMaximum - this.AxisMinimum), MidpointRounding.AwayFromZero);

                if (!GeneralConstants.AreAlmostEqual(width, 0.0))
                {
                    // Special minimum case: 
                    scaleList.Add((NormalizedScaleValues.Values[0] * minimum).ToString(System.Globalization.CultureInfo.CurrentCulture));
                }

                double maximum = 0;

                for (var factor = minimum; factor <= width; factor *= 10)
                {
                    for (var i = 1; i < NormalizedScaleValues.Values.Length; i++)
                    {
                        maximum = NormalizedScaleValues.Values[i] * factor;
                        // Options use the current culture, matching the culture double.TryParse
                        // uses in ZoomIn and ZoomOut.
                        scaleList.Add(maximum.ToString(System.Globalization.CultureInfo.CurrentCulture));
                    }
                }

                this.ScaleMinimum = MinimumScaleValue;
                this.ScaleMaximum = maximum;
            }
        }

        private void DisplayTypeAbsolute(ICollection<string> scaleList)
        {
            scaleList.Add(Resources.Control_DataTrace_Full);

            double minimum = 0;
            double maximum = 0;
            
            foreach (var scaleOptionMs in TimeScaleOptionsMs)
            {
                var scaleOptionMsDouble = scaleOptionMs;
                var span = TimeSpan.FromMilliseconds(scaleOptionMsDouble);
                // Millisecond steps are written as hh:mm:ss.fff so TimeSpan.TryParse reads them
                // back in ZoomIn and ZoomOut.
                var valueString = string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0:D2}:{1:D2}:{2:D2}.{3:D3}", span.Hours, span.Minutes, span.Seconds, span.Milliseconds);

                scaleList.Add(valueString);

                // Only the first (smallest) option sets the minimum, 0.001 s. The maximum ends as
                // the last second option, 10 s.
                if (Math.Abs(minimum) < 0.00000000001)
                {
                    minimum = span.TotalSeconds;
                }

                maximum = span.TotalSeconds;
            }

            foreach (var scaleOptionSec in TimeScaleOptionsSec)
            {
                var scaleOptionSecDouble = scaleOptionSec;
                var span = TimeSpan.FromSeconds(scaleOptionSecDouble);
                // Whole-second steps use the TimeSpan default text, e.g. 00:00:05.
                scaleList.Add(span.ToString());

                maximum = span.TotalSeconds;
            }

            this.ScaleMinimum = minimum;
            this.ScaleMaximum = maximum;
        }

        /// <summary>
        /// Initialize the collection of display type options.
        /// </summary>
        private void InitializeDisplayOptions()
        {
            // Only Relative and Absolute are offered, although the axis also handles Logarithmic
            // and AbsoluteRelative.
            this.DisplayTypeOptions = new Collection<string>
                                {
                                    Resources.Control_DataTrace_Relative,
                                    Resources.Control_DataTrace_Absolute,
                                };
        }

        /// <summary>
        /// Adjust display range based on maximum axis value according to x axis display type.
        /// </summary>
        private void UpdateMaximumDisplayRange()
        {
            if (this.AxisMinimum < this.AxisMaximum)
            {
                if (this.DisplayType == AxisDisplayType.Absolute && this.ScrollToLast)
                {
                    this.UpdateRangeByMaximum();
                    return;
                }

                if (this.DisplayType == AxisDisplayType.Absolute)
                {
                    this.FixRange();
                    return;
                }

                if (this.DisplayType == AxisDisplayType.Logarithmic)
                {
                    this.DisplayAxisRange = new DisplayRange(this.AxisMinimum, this.AxisMaximum);
                    this.OldDisplayAxisRange = new DisplayRange(this.AxisMinimum, this.AxisMaximum);
                    this.ScaleOptions = null;
                    this.ScaleDefault = 1;
                    this.Scale = 1;
                    this.Offset = this.Offset;
                    return;
                }

                if (this.DisplayType == AxisDisplayType.Relative)
                {
                    this.CalculateScaleOptions();

                    // This will make sure that the scale will be valid! (so that the maximum and minimum are on a division).
                    var scale = (this.AxisMaximum - this.AxisMinimum) / this.NumberOfDivisions;
                    var normalizedScale = NormalizedScaleValues.NormalizeScale(scale);

                    this.ScaleDefault = normalizedScale;
                    this.Scale = normalizedScale;
                    this.Offset = this.Offset;
                    return;
                }

                if (this.DisplayType == AxisDisplayType.AbsoluteRelative)
                {
                    this.CalculateScaleOptions();
                    this.FixRange();
                    this.Offset = this.Offset;
                }
            }
        }

        /// <summary>
        /// Update the range by the maximum value to ensure the range
        /// is updated when the axis maximum value change.
        /// </summary>
        private void UpdateRangeByMaximum()
        {
            // Puts AxisMaximum in the last division, matching the limit used by FixLimits. E.g.
            // max 100, scale 1, 10 divisions gives 91..101.
            var valueToUpdate = this.AxisMaximum - (this.Scale * (this.NumberOfDivisions - 1));
            if (valueToUpdate < this.AxisMinimum)
            {
                valueToUpdate = this.AxisMinimum;
            }

            this.DisplayAxisRange = 
                new DisplayRange(valueToUpdate, valueToUpdate + (this.Scale * this.NumberOfDivisions));
        }

        #endregion Private and Protected Methods
    }
}
