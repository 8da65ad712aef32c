/*
 * Holds the display settings of one plotted trace: visibility, selection, line and point look,
 * vertical offset and scale, with the list of scale choices offered for it. Every setter except
 * OffsetDefault and ScaleDefault raises PropertyChanged through InvokePropertyChanged when its
 * stored value changes, so a bound view refreshes. Scale values are rounded to three decimals and
 * kept within ScaleMinimum and ScaleMaximum. Changing either scale limit rebuilds ScaleOptions,
 * which CalculateScaleOptions derives as 1-2-5 steps up to the maximum. CopySettingsFrom copies
 * another style's limits before its current values.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

using Omron.Common.DataModel;

namespace Omron.Drives.BaseClasses
{
    /// <summary>
    /// Represents all the visual clues of a trace.
    /// </summary>
    public class TraceStyle : ICATraceStyle
    {

        #region CONSTANTS

        /// <summary>
        /// Number of decimals that every scale setter rounds its input to before comparing or
        /// storing it.
        /// </summary>
        private const int MaximumPrecision = 3;
        private const int InitialScaleValue = 1;
        private const int InitialOffsetValue = 1;

        /// <summary>
        /// Lowest scale a new style allows, and also the first step that CalculateScaleOptions
        /// multiplies the 1-2-5 series by.
        /// </summary>
        private const double InitialMinimumScaleLimit = 0.001;

        #endregion CONSTANTS

        #region FIELDS

        #region State Fields

        private bool isReadOnly;

        private bool isVisible = true;

        private LineStyleOption lineStyle;

        private Color lineColor = Color.Empty;

        private  int lineWidth = 1;

        /// <summary>
        /// Offset, its default and both offset limits all start at 1; no setter checks the offset
        /// against the limits.
        /// </summary>
        private long offsetDefault = InitialOffsetValue;

        private long offset = InitialOffsetValue;

        private long offsetMaximum = InitialOffsetValue;

        private  long offsetMinimum = InitialOffsetValue;

        private PointStyleOption pointStyle = PointStyleOption.None;

        private double scale = InitialScaleValue;

        private double scaleDefault = InitialScaleValue;

        private double scaleMaximum = InitialScaleValue;

        /// <summary>
        /// The scale starts at 1 with a range of 0.001 to 1, so a fresh style already yields a
        /// non-empty options list.
        /// </summary>
        private double scaleMinimum = InitialMinimumScaleLimit;

        /// <summary>
        /// Filled on first read of ScaleOptions or by a change to either scale limit; null makes
        /// the next read recompute it.
        /// </summary>
        private IList<string> scaleOptions;

        private  bool selected = false;

        private bool selectedLeft = false;

        private bool selectedRight = false;

        #endregion State Fields
       
        #endregion FIELDS

        #region PROPERTIES

        /// <summary>Gets or sets a value indicating whether values is read only.</summary>
        /// <value><c>true</c> if it is read only; otherwise, <c>false</c>.</value>
        public bool IsReadOnly
        {
            get { return this.isReadOnly; }
            set
            {
                if (this.isReadOnly != value)
                {
                    this.isReadOnly = value;

                    this.InvokePropertyChanged(new PropertyChangedEventArgs("IsReadOnly"));
                }
            }
        }

        public bool IsVisible
        {
            get { return this.isVisible; }
            set
            {
                if (this.isVisible != value)
                {
                    this.isVisible = value;
                    this.InvokePropertyChanged(new PropertyChangedEventArgs("IsVisible"));
                }
            }
        }

        public bool IsSelected
        {
            get { return this.selected; }
            set 
            { 
                if(this.selected != value)
                {
                    this.selected = value;
                    this.InvokePropertyChanged(new PropertyChangedEventArgs("IsSelected"));
                }
            }
        }

        public bool IsSelectedLeft
        {
            get { return this.selectedLeft; }
            set
            {
                if (this.selectedLeft != value)
                {
                    this.selectedLeft = value;
                    // Left and right selection are mutually exclusive. Clearing the other side
                    // through its property raises its own notification before this one, and cannot
                    // loop back, because that side was just set false.
                    if (this.selectedLeft)
                        this.IsSelectedRight = false;
                    this.InvokePropertyChanged(new PropertyChangedEventArgs("IsSelectedLeft"));
                }
            }
        }

        public bool IsSelectedRight
        {
            get { return this.selectedRight; }
            set
            {
                if (this.selectedRight != value)
                {
                    this.selectedRight = value;
                    if (this.selectedRight)
                        this.IsSelectedLeft = false;
                    this.InvokePropertyChanged(new PropertyChangedEventArgs("IsSelectedRight"));
                }
            }
        }

        public Color LineColor
        {
            get { return this.lineColor; }
            set
            {
                if (this.lineColor != value)
                {
                    this.lineColor = value;
                    this.InvokePropertyChanged(new PropertyChangedEventArgs("LineColor"));
                }
            }
        }
        public LineStyleOption LineStyle
        {
            get { return lineStyle; }
            set
            {
                if (this.lineStyle != value)
                {
                    this.lineStyle = value;
                    this.InvokePropertyChanged(new PropertyChangedEventArgs("LineStyle"));
                }
            }
        }

        public int LineWidth
        {
            get { return lineWidth; }
            set
            {
                // Widths outside 1 to 5 are dropped silently, and the previous width stays.
                if (value >= 1 && value <= 5)
                {
                    if (this.lineWidth != value)
                    {
                        this.lineWidth = value;
                        this.InvokePropertyChanged(new PropertyChangedEventArgs("LineWidth"));
                    }
                }
            }
        }

        public long Offset
        {
            get { return this.offset; }
            set
            {
                if (value != this.offset)
                {
                    this.offset = value;
                    this.InvokePropertyChanged(new PropertyChangedEventArgs("Offset"));
                }
            }
        }

        public long OffsetDefault
        {
            get { return this.offsetDefault; }
            set { this.offsetDefault = value; }
        }

        public long OffsetMaximum
        {
            get
            {
                return this.offsetMaximum;
            }
            set
            {
                if(this.offsetMaximum != value)
                {
                    this.offsetMaximum = value;

                    this.InvokePropertyChanged(new PropertyChangedEventArgs("OffsetMaximum"));
                }
            }
        }

        public long OffsetMinimum
        {
            get
            {
                return this.offsetMinimum;
            }
            set
            {
                if(this.offsetMinimum != value)
                {
                    this.offsetMinimum = value;

                    this.InvokePropertyChanged(new PropertyChangedEventArgs("OffsetMinimum"));
                }
            }
        }

        public PointStyleOption PointStyle
        {
            get { return pointStyle; }
            set
            {
                if (this.pointStyle != value)
                {
                    this.pointStyle = value;
                    this.InvokePropertyChanged(new PropertyChangedEventArgs("PointStyle"));
                }
            }
        }

        public double Scale
        {
            get { return this.scale; }
            set
            {
                // For example, 0.0004 rounds to 0 and is ignored. 2.5 with a maximum of 2 is
                // stored as 2.
                double newValue = System.Math.Round(value, MaximumPrecision);

                // A value that only differs from the current one within AreAlmostEqual's tolerance
                // raises no event. A value past a limit is clamped but still raises Scale, even
                // when the clamped result equals the stored value.
                if (newValue != 0 && !GeneralConstants.AreAlmostEqual(this.scale, newValue))
                {
                    this.scale = newValue;

                    if (newValue > this.ScaleMaximum)
                    {
                        this.scale = this.ScaleMaximum;
                    }
                    else if (newValue < this.ScaleMinimum)
                    {
                        this.scale = this.ScaleMinimum;
                    }

                    this.InvokePropertyChanged(new PropertyChangedEventArgs("Scale"));
                }
            }
        }

        public double ScaleDefault
        {
            get { return this.scaleDefault; }
            set
            {
                // Same rounding and clamping as Scale, but raises no notification.
                double newValue = System.Math.Round(value, MaximumPrecision);

                if(newValue != 0 && !GeneralConstants.AreAlmostEqual(this.scaleDefault, newValue))
                {
                    this.scaleDefault = newValue;

                    if (newValue > this.ScaleMaximum)
                    {
                        this.scaleDefault = this.ScaleMaximum;
                    }
                    else if (newValue < this.ScaleMinimum)
                    {
                        this.scaleDefault = this.ScaleMinimum;
                    }
                }
            }
        }
        public double ScaleMaximum
        {
            get
            {
                return this.scaleMaximum;
            }
            set
            {
                // Changing a limit does not re-clamp Scale or ScaleDefault; those are only clamped
                // on their next set.
                double newValue = System.Math.Round(value, MaximumPrecision);

                if(newValue != 0 && !GeneralConstants.AreAlmostEqual(this.scaleMaximum, newValue))
                {
                    // A rounded value that AreAlmostEqual treats as zero is not stored, yet the
                    // options list is still rebuilt from the unchanged limits.
                    if(!GeneralConstants.AreAlmostEqual(newValue, 0))
                    {
                        this.scaleMaximum = newValue;
                    }

                    this.scaleOptions = this.CalculateScaleOptions();

                    // CalculateScaleOptions always returns a list, possibly empty, so this
                    // notification is raised on every accepted change.
                    if (this.scaleOptions != null)
                    {
                        this.InvokePropertyChanged(new PropertyChangedEventArgs("ScaleOptions"));
                    }
                }
            }
        }

        public double ScaleMinimum
        {
            get
            {
                return this.scaleMinimum;
            }
            set
            {
                double newValue = System.Math.Round(value, MaximumPrecision);

                if (newValue != 0 && !GeneralConstants.AreAlmostEqual(this.scaleMinimum, newValue))
                {
                    if (!GeneralConstants.AreAlmostEqual(newValue, 0))
                    {
                        this.scaleMinimum = newValue;
                    }

                    this.scaleOptions = this.CalculateScaleOptions();

                    // As with ScaleMaximum, the list is never null here, so ScaleOptions is always
                    // announced after a minimum change.
                    if(this.scaleOptions != null)
                    {
                        this.InvokePropertyChanged(new PropertyChangedEventArgs("ScaleOptions"));
                    }
                }
            }
        }

        public IList<string> ScaleOptions
        {
            get
            {
                // Computes the list lazily on first read and caches it until a limit changes or a
                // caller assigns it.
                return this.scaleOptions ?? (this.scaleOptions = this.CalculateScaleOptions());
            }
            set
            {
                this.scaleOptions = value;

                // Clearing the options writes 0 straight to the field, bypassing the Scale
                // setter's rounding, clamping and notification; the next read of ScaleOptions
                // rebuilds the list.
                if(value == null)
                {
                    this.scale = 0;
                }

                if (this.scaleOptions != null)
                {
                    this.InvokePropertyChanged(new PropertyChangedEventArgs("ScaleOptions"));
                }
            }
        }
        #endregion PROPERTIES

        #region PUBLIC METHODS
        /// <summary>
        /// copy settings
        /// </summary>
        /// <param name="style"></param>
        public void CopySettingsFrom(ICATraceStyle style)
        {
            // Copies through the public setters, so every rule and notification applies: a source
            // width outside 1 to 5 is ignored. LineColor, IsVisible and the left/right selection
            // are not copied.
            this.IsReadOnly = style.IsReadOnly;           
            this.IsSelected = style.IsSelected;
            this.LineStyle = style.LineStyle;
            this.LineWidth = style.LineWidth;
            this.PointStyle = style.PointStyle;

            // Offset limits and default are copied before Offset; the offset setter does no
            // clamping, so this order only affects the order of notifications.
            this.OffsetMaximum = style.OffsetMaximum;
            this.OffsetMinimum = style.OffsetMinimum;
            this.OffsetDefault = style.OffsetDefault;
            this.Offset = style.Offset;

            // Limits are set before ScaleDefault and Scale so that those two are clamped against
            // the copied range rather than the old one.
            this.ScaleMaximum = style.ScaleMaximum;
            this.ScaleMinimum = style.ScaleMinimum;
            this.ScaleDefault = style.ScaleDefault;
            this.Scale = style.Scale;
        }
        #endregion PUBLIC METHODS

        #region PRIVATE METHODS

        /// <summary>
        /// Builds the scale choices as 1, 2 and 5 times powers of ten, starting from 0.001 and not
        /// from ScaleMinimum. For example, with a maximum of 0.3 it adds the steps from 0.001 up to
        /// 0.2, then stops at 0.5.
        /// </summary>
        private List<string> CalculateScaleOptions()
        {
            List<string> optionList = new List<string>();

            // Returns an empty list when either limit is about zero or the minimum is not below
            // the maximum.
            if(!GeneralConstants.AreAlmostEqual(this.scaleMinimum, 0) && !GeneralConstants.AreAlmostEqual(this.scaleMaximum, 0) && ScaleMinimum < ScaleMaximum)
            {
                int[] productSeries = { 1, 2, 5, 10 };

                double currentProduct = InitialMinimumScaleLimit; 

                double result = 0;

                bool maximumFound = false;
                
                while (result < this.scaleMaximum && !maximumFound)
                {
                    // The bound stops one short of the array's length, so each decade contributes
                    // the 1, 2 and 5 steps only.
                    for(int i = 0; i < productSeries.Length - 1; i++)
                    {
                        result = productSeries[i] * currentProduct;

                        if(result <= this.ScaleMaximum)
                        {
                            // Formatted with the current culture, so the decimal separator in the
                            // strings follows the user's locale.
                            optionList.Add(result.ToString(System.Globalization.CultureInfo.CurrentCulture));
                        }

                        // The first step that reaches the maximum ends both loops. It was added
                        // above only if it equals the maximum.
                        if(result >= this.ScaleMaximum)
                        {
                            maximumFound = true;

                            break;
                        }
                    }

                    // Moves to the next decade; products are built by repeated multiplication, so
                    // they can carry small floating-point error.
                    currentProduct *= 10;
                }
            }

            return optionList;
        }

        private void InvokePropertyChanged(PropertyChangedEventArgs e)
        {
            // Reads the event into a local before the null check, so a subscriber removed between
            // the check and the call cannot cause a null invocation.
            PropertyChangedEventHandler handler = this.PropertyChanged;

            if (handler != null)
                handler(this, e);
        }

        #endregion PRIVATE METHODS

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
    }
}
