/*
 * Wraps a NationalInstruments axis so that a subclass controls its visible window through two
 * values, Scale and Offset. The window starts at AxisMinimum + Scale*Offset and spans
 * NumberOfDivisions*Scale, and UpdateRangeValue writes it into the axis. The Offset getter reads
 * the position back from the current window. The Scale setter checks the new value against the
 * allowed-range getters and normalizes it. It then rebuilds the window at the same offset and
 * raises PropertyChanged for the values that depend on it. A subclass must call Initialize with
 * its axis before any axis-backed member is used, and can react through the virtual hooks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using NationalInstruments;
using NationalInstruments.UI;
using Omron.Common.DataModel;
using Omron.Common.Resources;

namespace Omron.Controls.DataTrace
{
    /// <summary>
    /// Wraps a NationalInstruments.UI.Axis and exposes its display properties.
    /// It provides abstraction to inherited classes allowing them to change default 
    /// behavior of its parent.
    /// </summary>
    public abstract class AxisPropertiesBase
    {
        #region Constants and Fields

        private static readonly DisplayRange DefaultDisplayRange = new DisplayRange(0.0, 1.0);
        private static readonly IList<string> LineStylesNames = EnumObject.GetNames(typeof(LineStyle)).ToList();
        /// <summary>
        /// Property names passed to PropertyChanged, so listeners can compare against these
        /// constants instead of literals.
        /// </summary>
        public const string AxisDisplayTypeProperty = "DisplayType";
        public const string AxisMaximumProperty = "AxisMaximum";
        public const string AxisMinimumProperty = "AxisMinimum";
        public const string DisplayAxisRangeProperty = "DisplayAxisRange";

        /// <summary>
        /// Represents default scale value that should be set.
        /// </summary>
        private const int DefaultScaleValue = 1;

        public const string OffsetMaximumProperty = "OffsetMaximum";
        public const string OffsetMinimumProperty = "OffsetMinimum";
        public const string OffsetProperty = "Offset";
        public const string ScaleMaximumProperty = "ScaleMaximum";
        public const string ScaleMinimumProperty = "ScaleMinimum";
        public const string ScaleProperty = "Scale";
        private AxisDisplayType displayType;
        private double scale = DefaultScaleValue;
        private double scaleMaximum;
        private double scaleMinimum;
        private string units;

        #endregion

        #region Constructors and Destructor

        protected AxisPropertiesBase()
        {
            // The lambdas read ScaleMaximum and ScaleMinimum when they are called, not now, so
            // later changes to those limits take effect. A subclass may replace the getters with
            // other limits.
            AllowedRangeMaximumGetter = () => ScaleMaximum;
            AllowedRangeMinimumGetter = () => ScaleMinimum;
            ScaleDefault = DefaultScaleValue;
        }

        #endregion

        #region Properties

        public PointStyleOption PointStyle { get; set; }

        public Func<double> AllowedRangeMaximumGetter { get; set; }

        public Func<double> AllowedRangeMinimumGetter { get; set; }

        public Func<double> FixedScaleValue { get; set; }

        public Func<bool> IsFixedScale { get; set; }

        /// <summary>
        /// Gets or sets a value indicating if the scale will automatically choose the
        /// spacing for the gridlines and labels.
        /// </summary>
        public bool AutoSpacing
        {
            get { return Axis.AutoSpacing; }
            set { Axis.AutoSpacing = value; }
        }

        public virtual double AxisMaximum { get; set; }

        public virtual double AxisMinimum { get; set; }

        /// <summary>
        /// Gets or sets caption associated with an axis.
        /// </summary>
        public string Caption
        {
            get { return Axis.Caption; }
            set { Axis.Caption = value; }
        }

        /// <summary>
        /// Gets or sets the color of the caption.
        /// </summary>
        public Color CaptionBackColor
        {
            get { return Axis.CaptionBackColor; }
            set { Axis.CaptionBackColor = value; }
        }

        /// <summary>
        /// Gets or sets the axis range interval.
        /// </summary>
        public DisplayRange DisplayAxisRange
        {
            get { return new DisplayRange(Axis.Range.Minimum, Axis.Range.Maximum); }
            protected set
            {
                // A window where Minimum is not below Maximum is ignored without any error, and
                // the axis keeps its previous range.
                if (value.Minimum < value.Maximum)
                {
                    Axis.Range = new NationalInstruments.UI.Range(value.Minimum, value.Maximum);
                    // Anchors the major gridlines at the left edge of the window so that divisions
                    // start there.
                    Axis.MajorDivisions.Base = Axis.Range.Minimum;
                }
            }
        }

        /// <summary>
        /// Gets or sets the display type.
        /// </summary>
        public AxisDisplayType DisplayType
        {
            get { return displayType; }
            set
            {
                AxisDisplayType oldValue = displayType;
                bool pushNotification = displayType != value;
                displayType = value;
                // The hook runs even when the value is unchanged, but PropertyChanged is raised
                // only on an actual change.
                OnDisplayTypeChange(oldValue, value);
                if (pushNotification)
                {
                    NotifyPropertyChanged(AxisDisplayTypeProperty);
                }
            }
        }

        /// <summary>
        /// Gets or sets the user interaction mode of the axis.
        /// </summary>
        public ScaleInteractionMode InteractionMode
        {
            get { return Axis.InteractionMode; }
            set { Axis.InteractionMode = value; }
        }

        /// <summary>
        /// Gets or sets the line color.
        /// </summary>
        public Color LineColor
        {
            get { return Axis.MajorDivisions.GridColor; }
            set
            {
                Axis.MajorDivisions.GridColor = value;
                Axis.MinorDivisions.GridColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the style of the grid lines.
        /// </summary>
        public LineStyleOption LineStyle
        {
            get { return Axis.MajorDivisions.GridLineStyle.ToString().GetLineStyleByText(); }
            set
            {
                var lineStyleOption = Axis.MajorDivisions.GridLineStyle;

                // A name that LineStyle does not define leaves the current grid style in place.
                // Whichever style results is applied to both the major and minor gridlines.
                if (LineStylesNames.Contains(value.ToString()))
                    lineStyleOption = EnumObject.Parse(typeof(LineStyle), value.ToString(), true) as LineStyle;

                Axis.MajorDivisions.GridLineStyle = lineStyleOption;
                Axis.MinorDivisions.GridLineStyle = lineStyleOption;
            }
        }

        public Int32 LineWidth { get; set; }

        public double MajorDivisionsBase
        {
            get { return Axis.MajorDivisions.Base; }
            set { Axis.MajorDivisions.Base = value; }
        }

        public Color MajorDivisionsGridColor
        {
            get { return Axis.MajorDivisions.GridColor; }
            set { Axis.MajorDivisions.GridColor = value; }
        }

        public LineStyle MajorDivisionsGridlineStyle
        {
            get { return Axis.MajorDivisions.GridLineStyle; }
            set { Axis.MajorDivisions.GridLineStyle = value; }
        }

        public double MajorDivisionsInterval
        {
            get { return Axis.MajorDivisions.Interval; }
            set { Axis.MajorDivisions.Interval = value; }
        }

        public Color MajorDivisionsLabelForeColor
        {
            get { return Axis.MajorDivisions.LabelForeColor; }
            set { Axis.MajorDivisions.LabelForeColor = value; }
        }

        public FormatString MajorDivisionsLabelFormat
        {
            get { return Axis.MajorDivisions.LabelFormat; }
            set { Axis.MajorDivisions.LabelFormat = value; }
        }

        public bool MajorDivisionsLabelVisible
        {
            get { return Axis.MajorDivisions.LabelVisible; }
            set { Axis.MajorDivisions.LabelVisible = value; }
        }

        public bool MajorDivisionsTickVisible
        {
            get { return Axis.MajorDivisions.TickVisible; }
            set { Axis.MajorDivisions.TickVisible = value; }
        }

        public bool MajorLinesVisible
        {
            get { return Axis.MajorDivisions.GridVisible; }
            set
            {
                // One switch shows or hides gridlines, labels and ticks of the major divisions
                // together.
                Axis.MajorDivisions.GridVisible = value;
                Axis.MajorDivisions.LabelVisible = value;
                Axis.MajorDivisions.TickVisible = value;
            }
        }

        public bool MinorLinesVisible
        {
            get { return Axis.MinorDivisions.GridVisible; }
            set { Axis.MinorDivisions.GridVisible = value; }
        }

        public AxisMode Mode
        {
            get { return Axis.Mode; }
            set { Axis.Mode = value; }
        }

        public int NumberOfDivisions { get; set; }

        public virtual long Offset
        {
            get
            {
                // Counts whole Scale steps between AxisMinimum and the window's left edge,
                // truncated toward zero. For example, AxisMinimum 0, window minimum 35 and Scale
                // 10 give 3.5, which becomes 3.
                var axisMinimum = AxisMinimum;
                var numOfSteps = Math.Abs(DisplayAxisRange.Minimum - axisMinimum)/Scale;
                return (long) numOfSteps;
            }
            set
            {
                UpdateRangeValue(value);
                NotifyPropertyChanged(OffsetProperty);
            }
        }

        public long OffsetDefault { get; set; }

        public virtual long OffsetMaximum
        {
            get
            {
                // Returns how many Scale steps the window can move before its right edge passes
                // AxisMaximum. A partial step is rounded up and a negative result becomes 0. For
                // example, axis 0..105, window 0..40 and Scale 10 give 6.5, which becomes 7. A
                // window wider than the axis gives 0.
                var displayRange = DisplayAxisRange.Maximum - DisplayAxisRange.Minimum;
                var axisRange = AxisMaximum - AxisMinimum;
                var offset = (axisRange - displayRange)/Scale;

                var offsetAsLong = (long)offset;
                if (!GeneralConstants.AreAlmostEqual(0, Math.IEEERemainder(offset, 1)))
                    ++offsetAsLong;

                if (offsetAsLong < 0)
                    offsetAsLong = 0;

                return offsetAsLong;
            }
            set
            {
            }
        }

        public virtual long OffsetMinimum
        {
            get { return 0; }
            set
            {
            }
        }

        public double Scale
        {
            get { return scale; }
            set
            {
                // No change when the value equals the current scale, and Scale is never changed
                // while the display type is Logarithmic.
                if (GeneralConstants.AreAlmostEqual(scale, value) || DisplayType == AxisDisplayType.Logarithmic) return;

                var scaleMax = AllowedRangeMaximumGetter.Invoke();
                var scaleMin = AllowedRangeMinimumGetter.Invoke();
                // Values outside the allowed range raise ErrorOccurred with the zoom-limit message
                // and leave the scale untouched.
                if (value < scaleMin || value > scaleMax)
                {
                    NotifyErrorOccurred(Resources.Control_DataTrace_ErrorZoomLimit);
                    return;
                }

                // ScaleDefault is stored exactly as given. Other values go through NormalizeScale
                // unless the display type is Absolute, which keeps them as entered.
                var newValue = GeneralConstants.AreAlmostEqual(value, ScaleDefault)
                                   ? value
                                   : (DisplayType != AxisDisplayType.Absolute)
                                         ? NormalizedScaleValues.NormalizeScale(value)
                                         : value;

                scale = newValue;

                // Offset is read after the new scale is stored, so it is measured in new steps and
                // the left edge stays put where it divides evenly. For example, window minimum 30
                // with the scale going from 10 to 5 gives Offset 6, and 0 + 5*6 is again 30.
                UpdateRangeValue(Offset);

                Axis.MajorDivisions.Base = DisplayAxisRange.Minimum;
                // One major division per scale step.
                Axis.MajorDivisions.Interval = scale;

                NotifyPropertyChanged(ScaleProperty);
                // OffsetMaximum depends on Scale and the window width, so listeners are told to
                // re-read both offset bounds.
                NotifyPropertyChanged(OffsetMinimumProperty);
                NotifyPropertyChanged(OffsetMaximumProperty);
            }
        }

        public double ScaleDefault { get; set; }

        public double ScaleMaximum
        {
            get { return scaleMaximum; }
            set
            {
                scaleMaximum = value;
                NotifyPropertyChanged(ScaleMaximumProperty);
            }
        }

        public double ScaleMinimum
        {
            get { return scaleMinimum; }

            set
            {
                scaleMinimum = value;
                NotifyPropertyChanged(ScaleMinimumProperty);
            }
        }

        public String Units
        {
            get { return units; }
            protected set
            {
                units = value;
                // The units text also becomes the axis caption.
                Caption = units;
            }
        }

        public bool Visible
        {
            get { return Axis.Visible; }
            set
            {
                Axis.Visible = value;
                Axis.CaptionVisible = value;

                // Hiding the axis also hides its gridlines, labels and ticks. Showing it again
                // does not restore them.
                if (!value)
                {
                    MajorLinesVisible = false;
                    MinorLinesVisible = false;
                }
            }
        }

        public double NormalizedActualScale
        {
            get
            {
                // The window width divided by the division count, normalized by the same rules as
                // the Scale setter. For example, a window of 30..80 with 5 divisions gives 10.
                var actualScale = Math.Abs(DisplayAxisRange.Maximum - DisplayAxisRange.Minimum)/NumberOfDivisions;
                var tempScale = GeneralConstants.AreAlmostEqual(actualScale, ScaleDefault)
                                    ? actualScale
                                    : (DisplayType != AxisDisplayType.Absolute)
                                          ? NormalizedScaleValues.NormalizeScale(actualScale)
                                          : actualScale;

                return tempScale;
            }
        }

        protected Axis Axis { get; private set; }

        /// <summary>
        /// Keeps the last window written by UpdateRangeValue or Initialize, for subclasses to
        /// compare against.
        /// </summary>
        protected DisplayRange OldDisplayAxisRange { get; set; }

        #endregion

        public event EventHandler<ErrorDataEventArgs> ErrorOccurred;
        public event PropertyChangedEventHandler PropertyChanged;


        protected virtual void AfterResettingAxisValues()
        {
        }

        protected virtual void AfterSetBiggerMaximumValue()
        {
        }

        #region Methods

        /// <summary>
        /// Must run before any axis-backed member is used. It sets both the axis window and
        /// OldDisplayAxisRange to 0..1.
        /// </summary>
        protected void Initialize(Axis axis)
        {
            Axis = axis;
            DisplayAxisRange = DefaultDisplayRange;
            OldDisplayAxisRange = DefaultDisplayRange;
        }

        protected void NotifyErrorOccurred(String errorMessage)
        {
            if (ErrorOccurred != null)
                ErrorOccurred(this, new ErrorDataEventArgs(errorMessage));
        }

        protected void NotifyPropertyChanged(String propertyName)
        {
            // Null or empty property names are dropped, so no event is raised for them.
            if (PropertyChanged != null && !String.IsNullOrEmpty(propertyName))
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        protected virtual void OnDisplayTypeChange(AxisDisplayType oldValue, AxisDisplayType newValue)
        {
        }

        protected virtual void UpdateRangeValue(long offset)
        {
            // For example, AxisMinimum 0, Scale 10, offset 3 and NumberOfDivisions 5 give a window
            // of 30..80. A result where minimum is not below maximum is ignored by the
            // DisplayAxisRange setter, but OldDisplayAxisRange is still set to whatever range the
            // axis then reports.
            var minimum = AxisMinimum + Scale*offset;
            var maximum = minimum + NumberOfDivisions*Scale;

            DisplayAxisRange = new DisplayRange(minimum, maximum);
            OldDisplayAxisRange = DisplayAxisRange;
        }

        #endregion
    }
}
