/*
 * Binds one trace's data and style to a main scatter plot, an optional offset plot and a Y axis of
 * its own, and keeps the drawn points, axis scale, offset and visibility in step with the trace.
 * InitializeGraph must run first. It stores the plots, builds the Y-axis wrapper and subscribes to
 * the trace event aggregator and the shared X-axis settings. It then either draws the points the
 * trace already holds and sizes the scale from them, or resets the offset and waits for live data.
 * After that, aggregator collection events append or clear plotted points, aggregator property
 * events copy style changes onto the plot and axis, and X-axis range changes ask the trace for
 * points again. Scale values move both ways: computed defaults are written into the trace style,
 * and the Y axis writes its offset and scale back into the style when its displayed range changes.
 */
namespace Omron.Controls.DataTrace
{
    using System;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using Omron.Common.DataModel;
    using NationalInstruments;
    using System.Linq;
    using NationalInstruments.UI;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Drawing;
using Omron.Common.Resources;

    /// <summary>
    /// There is one instance per trace. The plots and X-axis settings come from the caller through
    /// InitializeGraph, and PropertyChanged handlers run synchronously on whichever thread calls
    /// NotifyPropertyChanged.
    /// </summary>
    public class GraphElement : IDisposable, INotifyPropertyChanged
    {
        #region Constants and Fields

        /// <summary>
        /// Names of the changes this element announces through PropertyChanged.
        /// </summary>
        public const string PropertyIsVisibleLeft = "IsVisibleLeft";
        public const string PropertyIsVisibleRight = "IsVisibleRight";
        public const string PropertyIsVisible = "IsVisible";
        /// <summary>
        /// Painted is raised after each non-empty draw, and Cleared whenever a Reset or Remove
        /// collection event empties the plots.
        /// </summary>
        public const string Painted = "Painted";
        public const string Cleared = "Cleared";

        public YAxisProperties YAxisProperties
        {
            get { return yaxisProperties; }
            private set { yaxisProperties = value; }
        }

        /// <summary>
        /// Supplies the time subtracted from timestamps when the X axis shows AbsoluteRelative
        /// times, and added back when requesting points. It is called without a null check, so it
        /// must be set before points are drawn or requested in that mode.
        /// </summary>
        public Func<double> MinimumTimeGetter { get; set; }

        /// <summary>
        /// Both mode callbacks are invoked without a null check from aggregator handlers and from
        /// SetOptimumScale, so they must be assigned before InitializeGraph runs on a trace with
        /// data and before any aggregator event arrives.
        /// </summary>
        public Func<bool> IsReviewMode { get; set; }

        public Func<bool> IsMonitoringMode { get; set; }

        /// <summary>
        /// Assigning a cursor points it at this trace and at this element, while assigning null
        /// only drops the reference.
        /// </summary>
        public CursorElement Cursor
        {
            get { return this.cursor; }
            set
            {
                this.cursor = value;

                if (value != null)
                {
                    this.cursor.SelectedTrace = this.Trace;
                    this.cursor.BoundGraphElement = this;
                }
            }
        }

        /// <summary>
        /// Digital traces always use a fixed scale: ZoomIn returns at once for them, and the Y axis
        /// reads this value through IsFixedScale.
        /// </summary>
        public bool FixedScale
        {
            get { return this.Trace.IsDigital; }
        }

        /// <summary>
        /// Later checks override earlier ones: a digital trace gets 2, a gain role gives 20 and a
        /// phase role gives 90, so a trace carrying both gain and phase roles ends at 90.
        /// SetOptimumScale treats any result other than 1 as a fixed scale, even for non-digital
        /// traces.
        /// </summary>
        public double FixedScaleValue
        {
            get
            {
                double value = 1;

                if (this.Trace.IsDigital)
                {
                    value = 2;
                }

                if (this.Trace.MonitoredParameter.Roles.Contains("FFT_GAIN")
                    || this.Trace.MonitoredParameter.Roles.Contains("FFT_GAINREF"))
                {
                    value = 20;
                }

                if (this.Trace.MonitoredParameter.Roles.Contains("FFT_PHASE")
                    || this.Trace.MonitoredParameter.Roles.Contains("FFT_PHASEREF"))
                {
                    value = 90;
                }

                return value;
            }
        }

        public int GraphNumberOfDivisions
        {
            get
            {
                return this.yaxisProperties.NumberOfDivisions;
            }

            set
            {
                // Changing the division count re-derives the scale, passing false so that
                // SetOptimumScale counts the default offset rather than the current one.
                this.yaxisProperties.NumberOfDivisions = value;

                this.CalculateAndSetYScaleOptions(false);
            }
        }

        public NationalInstruments.UI.XYPlot GraphicPlot
        {
            get
            {
                return this.Plot;
            }
        }

        public Color GridlineColor
        {
            get { return this.yaxisProperties.MajorDivisionsGridColor; }
            set { this.yaxisProperties.MajorDivisionsGridColor = value; }
        }

        public bool GridlineVisible
        {
            get { return this.yaxisProperties.MajorLinesVisible; }
            set { this.yaxisProperties.MajorLinesVisible = value; }
        }

        public bool IsVisibleLeft
        {
            get { return this.visibleLeft && this.Trace.Style.IsSelectedLeft; }
            // Selecting the left side clears the right selection in the trace style, and the left
            // flag only stays set while the element itself is visible. The getter also needs the
            // style's left selection, so both must agree. When the left side is cleared, the axis
            // is hidden only if the right side is not showing it.
            set
            {
                if (value == true)
                {
                    this.Trace.Style.IsSelectedRight = false;
                }

                this.visibleLeft = value && this.IsVisible;

                if (this.visibleLeft)
                {
                    this.yaxisProperties.YAxisPosition = NationalInstruments.UI.YAxisPosition.Left;
                    this.SetAxisVisibility(true);
                }
                else if (!this.IsVisibleRight)
                {
                    this.SetAxisVisibility(false);
                }

                this.NotifyPropertyChanged("IsVisibleLeft");
            }
        }

        public bool IsVisibleRight
        {
            get { return this.visibleRight && this.Trace.Style.IsSelectedRight; }
            // This mirrors IsVisibleLeft: selecting the right side clears the left selection, and
            // the axis is hidden only if neither side shows it.
            set
            {
                if (value == true)
                {
                    this.Trace.Style.IsSelectedLeft = false;
                }

                this.visibleRight = value && this.IsVisible;

                if (this.visibleRight)
                {
                    this.yaxisProperties.YAxisPosition = NationalInstruments.UI.YAxisPosition.Right;
                    this.SetAxisVisibility(true);
                }
                else if (!this.IsVisibleLeft)
                {
                    this.SetAxisVisibility(false);
                }

                this.NotifyPropertyChanged("IsVisibleRight");
            }
        }

        public NationalInstruments.UI.ScatterPlot Plot
        {
            get
            {
                return this.plot;
            }
        }

        /// <summary>
        /// This optional second plot is drawn at the trace's X positions with Y fixed at 0, and
        /// every use checks it for null.
        /// </summary>
        public NationalInstruments.UI.ScatterPlot PlotOffset
        {
            get
            {
                return this.plotOffset;
            }
        }

        public ICATracePlot Trace { get; private set; }

        public bool IsVisible
        {
            get
            {
                return this.visible;
            }

            set
            {
                // Visibility can only be switched on while the trace holds items, so setting true
                // on an empty trace leaves it false. For digital traces the Y axis is forced
                // hidden and the offset plot is left untouched.
                this.visible = value && this.HasData;

                if (this.Trace.IsDigital)
                {
                    this.yaxisProperties.Visible = false;
                    this.Plot.Visible = this.visible;
                }
                else
                {
                    this.Plot.Visible = this.visible;

                    if (this.PlotOffset != null)
                    {
                        this.PlotOffset.Visible = this.visible;
                    }
                }

                this.NotifyPropertyChanged("IsVisible");
            }
        }

        private int AxisPrecision
        {
            get
            {
                return this.axisPrecision;
            }

            set
            {
                this.axisPrecision = value;
                // Each change rebuilds the axis label format as fixed-point with this many
                // decimals, so a precision of 2 gives "F2".
                this.yaxisProperties.MajorDivisionsLabelFormat = new FormatString(
                    CultureInfo.CurrentCulture,
                    FormatStringMode.Numeric,
                    "F" + this.axisPrecision);
            }
        }

        /// <summary>
        /// Stays true until the first Add event has drawn points. Reset and Remove set it back, so
        /// that the next Add recomputes the scale and reapplies the style.
        /// </summary>
        private bool firstAdd = true;

        private int axisPrecision;

        private CursorElement cursor;

        private NationalInstruments.UI.ScatterPlot plot;

        private NationalInstruments.UI.ScatterPlot plotOffset;

        private bool visibleLeft;

        private bool visibleRight;

        private bool visible;

        /// <summary>
        /// These X-axis settings come from the caller in InitializeGraph, while the Y-axis wrapper
        /// below is created for this element alone.
        /// </summary>
        private XAxisProperties xaxisProperties;

        private YAxisProperties yaxisProperties;

        private TraceEventAggregator eventAggregator;

        /// <summary>
        /// Set only while XAxisPropertyChanged is calling RequestPoints. A Remove event that
        /// arrives meanwhile clears the plots but skips rescaling and reapplying the style.
        /// </summary>
        private bool waitingOnrequest;

        private bool HasData
        {
            // Counts the trace's items, not the points currently held by the plot.
            get { return this.Trace.NumberOfTraceItems > 0; }
        }

        #endregion

        #region Constructors and Destructors

        public GraphElement(ICATracePlot trace)
        {
            if (trace == null)
            {
                throw new System.ArgumentNullException("trace", "Trace cannot be null");
            }

            Trace = trace;
        }

        #endregion

        #region Events

        private event PropertyChangedEventHandler propertyChangedHandler;

        public event PropertyChangedEventHandler PropertyChanged
        {
            // Add and remove use a compare-and-swap loop. The combined delegate is stored only if
            // the field still holds the value that was read; otherwise the loop rereads and
            // retries, so concurrent subscribe or unsubscribe calls are not lost.
            add
            {
                PropertyChangedEventHandler propertyChanged = this.propertyChangedHandler;
                PropertyChangedEventHandler combinedEventHandler;
                do
                {
                    combinedEventHandler = propertyChanged;
                    PropertyChangedEventHandler newEventHandler =
                        (PropertyChangedEventHandler)Delegate.Combine(combinedEventHandler, value);
                    propertyChanged = System.Threading.Interlocked.CompareExchange(ref this.propertyChangedHandler, newEventHandler, combinedEventHandler);
                }
                while (propertyChanged != combinedEventHandler);
            }

            remove
            {
                PropertyChangedEventHandler propertyChanged = this.propertyChangedHandler;
                PropertyChangedEventHandler combinedEventHandler;
                do
                {
                    combinedEventHandler = propertyChanged;
                    PropertyChangedEventHandler newEventHandler =
                        (PropertyChangedEventHandler)Delegate.Remove(combinedEventHandler, value);
                    propertyChanged = System.Threading.Interlocked.CompareExchange(ref this.propertyChangedHandler, newEventHandler, combinedEventHandler);
                }
                while (propertyChanged != combinedEventHandler);
            }
        }

        #endregion

        /// <summary>
        /// Returns the table's top value, shifted by the power of ten that brings the normalized
        /// data span inside the table's range. A zero span counts as 1. For example, if the
        /// normalized span is 100 times smaller than the table's first entry, it is multiplied by
        /// 10 twice, the factor becomes 0.01, and the result is 0.01 times the table's last entry.
        /// </summary>
        private static double GetMaximum(double minData, double maxData)
        {
            double value = NormalizedScaleValues.NormalizeScale(Math.Abs(maxData - minData));

            if (GeneralConstants.AreAlmostEqual(value, 0))
            {
                value = 1;
            }

            double multiplicationFactor = 1;

            while (value < NormalizedScaleValues.Values[0])
            {
                value = value * 10;
                multiplicationFactor = multiplicationFactor / 10;
            }

            while (value > NormalizedScaleValues.Values[NormalizedScaleValues.Values.Length - 1])
            {
                value = value / 10;
                multiplicationFactor = multiplicationFactor * 10;
            }

            return multiplicationFactor * NormalizedScaleValues.Values[NormalizedScaleValues.Values.Length - 1];
        }

        private void OnEventAggregatorCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            var affectedITrace = sender as ICATracePlot;

            // Only events from this very trace object with a matching parameter index are handled.
            if (e == null
                || affectedITrace == null
                || affectedITrace != this.Trace
                || affectedITrace.MonitoredParameter.Index != Trace.MonitoredParameter.Index)
            {
                return;
            }

            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    {
                        List<ICATracePoint> traces = e.NewItems.Cast<ICATracePoint>().ToList();
                        // GetFirstXPlotPoint returns 0 for an empty plot, so 0 stands for "no
                        // point" in the comparison below.
                        double oldFirstPointXValue = GetFirstXPlotPoint();
                        this.DrawTraceGraph(traces);

                        // On the first batch after creation or after a clear, the scale is sized
                        // from the trace's extremes and every style setting is pushed to the plot
                        // and axis.
                        if (this.firstAdd)
                        {
                            this.CalculateAndSetYScaleOptions(this.IsMonitoringMode());
                            this.ApplyAllProperties();
                            this.firstAdd = false;
                        }

                        double newFirstPointXValue = GetFirstXPlotPoint();

                        // If the first stored X has moved later after appending, older points are
                        // no longer held by the plot. When the visible range also starts before
                        // the new first point, the trace is asked for the whole visible range
                        // again. In AbsoluteRelative mode the axis shows times relative to
                        // MinimumTimeGetter, so that time is added back to turn axis values into
                        // trace timestamps.
                        bool requestPoints = oldFirstPointXValue != 0 && newFirstPointXValue != 0
                                             && newFirstPointXValue > oldFirstPointXValue;
                        bool displayBarLessThanMin = this.xaxisProperties.DisplayAxisRange.Minimum < newFirstPointXValue;
                        if (requestPoints && displayBarLessThanMin)
                        {
                            double timeOffset = this.xaxisProperties.DisplayType != AxisDisplayType.AbsoluteRelative ? 0 : this.MinimumTimeGetter();
                            this.Trace.RequestPoints(
                                this.xaxisProperties.DisplayAxisRange.Minimum + timeOffset, 
                                this.xaxisProperties.DisplayAxisRange.Maximum + timeOffset);
                        }
                    }

                    break;
                // Reset only empties the plots and leaves rescaling to the next Add.
                case NotifyCollectionChangedAction.Reset:
                    this.Plot.ClearData();
                    if (this.PlotOffset != null)
                    {
                        this.PlotOffset.ClearData();
                    }

                    this.NotifyPropertyChanged("Cleared");
                    this.firstAdd = true;
                    break;
                // Remove also recomputes the scale outside monitoring mode and reapplies the
                // style, unless a point request from the X axis is in progress.
                case NotifyCollectionChangedAction.Remove:
                    this.Plot.ClearData();
                    if (this.PlotOffset != null)
                    {
                        this.PlotOffset.ClearData();
                    }

                    this.NotifyPropertyChanged("Cleared");
                    if (!this.waitingOnrequest)
                    {
                        if (!this.IsMonitoringMode())
                        {
                            this.CalculateAndSetYScaleOptions(this.IsMonitoringMode());
                        }

                        this.ApplyAllProperties();
                    }

                    this.firstAdd = true;
                    break;
            }
        }

        private void OnEventAggregatorPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var affectedITrace = sender as ICATracePlot;

            // Unlike the collection handler, this one compares only the parameter index, so events
            // from another trace object for the same parameter are handled too.
            if (e == null
                || string.IsNullOrEmpty(e.PropertyName)
                || affectedITrace == null
                || affectedITrace.MonitoredParameter.Index != Trace.MonitoredParameter.Index)
            {
                return;
            }

            switch (e.PropertyName)
            {
                case ("MaximumValuePoint"):
                case ("MinimumValuePoint"):
                    // Live changes to the extremes resize the scale only in monitoring mode, and
                    // only once both extreme points exist, because the calculation reads both
                    // values.
                    if (this.Trace.MinimumValuePoint != null
                        && this.Trace.MaximumValuePoint != null
                        && this.IsMonitoringMode())
                    {
                        this.CalculateAndSetYScaleOptions(this.IsMonitoringMode());
                    }

                    break;
                case "IsSelected":
                    this.TraceStyleIsSelectedChanged();
                    break;
                case ("IsSelectedLeft"):
                    this.TraceStyleSelectedLeftChanged();
                    break;
                case ("IsSelectedRight"):
                    this.TraceStyleSelectedRightChanged();
                    break;
                case ("LineColor"):
                    this.TraceStyleColorChanged();
                    break;
                case ("LineStyle"):
                    this.TraceStyleLineStyleChanged();
                    break;
                case ("LineWidth"):
                    this.TraceStyleLineWidthChanged();
                    break;
                case ("PointStyle"):
                    this.TraceStylePointStyleChanged();
                    break;
                case ("Scale"):
                    this.TraceStyleScaleChanged();
                    break;
                case ("Offset"):
                    this.TraceStyleOffsetChanged();
                    break;
            }
        }

        private void SetAxisVisibility(bool show)
        {
            this.yaxisProperties.Visible = show;
            this.yaxisProperties.MajorLinesVisible = show;
            this.yaxisProperties.MajorDivisionsLabelVisible = show;
            this.yaxisProperties.MajorDivisionsTickVisible = show;

            // A hidden axis reserves no width, while a shown one reserves at least 50.
            this.yaxisProperties.MinimumYAxisWidth = show ? 50 : 0;
        }

        private void ApplyAllProperties()
        {
            // Pushes every style setting to the plot and axis. Visibility runs through IsVisible
            // before the left and right handlers, and the scale handler reapplies the offset
            // itself.
            this.TraceStyleColorChanged();
            this.TraceStyleLineStyleChanged();
            this.TraceStyleLineWidthChanged();
            this.TraceStylePointStyleChanged();
            this.TraceStyleIsSelectedChanged();
            this.TraceStyleSelectedLeftChanged();
            this.TraceStyleSelectedRightChanged();
            this.TraceStyleScaleChanged();
            this.TraceStyleOffsetChanged();
        }

        private void CalculateAndSetYScaleOptions(bool newValueUpdate)
        {
            // The axis range is widened to include zero, so data from 3 to 8 gives 0..8 and data
            // from -5 to -1 gives -5..0. Both MinimumValuePoint and MaximumValuePoint must be
            // non-null here.
            double min = this.Trace.MinimumValuePoint.Value > 0 ? 0 : this.Trace.MinimumValuePoint.Value;
            double max = this.Trace.MaximumValuePoint.Value < 0 ? 0 : this.Trace.MaximumValuePoint.Value;

            this.yaxisProperties.AxisMinimum = min;
            this.yaxisProperties.AxisMaximum = max;

            // The allowed minimum scale is only ever lowered, down to a thousandth of the table's
            // first value. Digital traces instead have both allowed limits pinned to 2.
            double normalizedMin = NormalizedScaleValues.Values[0] / 1000;

            if (this.Trace.IsDigital)
            {
                this.Trace.Style.ScaleMinimum = 2;
            }
            else
            {
                if (normalizedMin < this.Trace.Style.ScaleMinimum)
                {
                    this.Trace.Style.ScaleMinimum = normalizedMin;
                }
            }

            double normalizedMax = GetMaximum(min, max);

            if (this.Trace.IsDigital)
            {
                this.Trace.Style.ScaleMaximum = 2;
            }
            else
            {
                // The allowed maximum only grows, so a later, smaller data range never shrinks it.
                if (normalizedMax > this.Trace.Style.ScaleMaximum)
                {
                    this.Trace.Style.ScaleMaximum = normalizedMax;
                }
            }

            // The default scale is computed only once either timestamp extreme is non-zero.
            if (this.Trace.MinimumTimestampPoint.Timestamp != 0 || this.Trace.MaximumTimestampPoint.Timestamp != 0)
            {
                this.SetOptimumScale(this.yaxisProperties.AxisMinimum, this.yaxisProperties.AxisMaximum, newValueUpdate);
            }

            // Puts the full-range option at the front of the option list, adding it at most once.
            if (this.Trace.Style.ScaleOptions != null
                && !this.Trace.Style.ScaleOptions.Contains(Omron.Common.Resources.Resources.Control_DataTrace_Full))
            {
                this.Trace.Style.ScaleOptions.Insert(0, Omron.Common.Resources.Resources.Control_DataTrace_Full);
            }

            this.UpdateOffsetLimits();
        }

        private void SetOptimumScale(double minData, double maxData, bool newValueUpdate)
        {
            // The divisions left for data are the total minus one minus the offset, where the
            // default offset is used for a fresh sizing and the current offset for live updates;
            // the count never drops below 1. With 10 divisions and an offset of 2 that gives 7, so
            // data spanning 0..14 gives 2 per division before rounding to a table value.
            long divisionsForData = !newValueUpdate ? this.yaxisProperties.NumberOfDivisions - 1 - this.Trace.Style.OffsetDefault :
                this.yaxisProperties.NumberOfDivisions - 1 - this.Trace.Style.Offset;
            long normalizedDivisionsForData = divisionsForData <= 0 ? 1 : divisionsForData;

            // A digital trace, or any trace whose FixedScaleValue differs from 1, uses that fixed
            // value instead of a computed one.
            double value = this.FixedScale || !GeneralConstants.AreAlmostEqual(this.FixedScaleValue, 1) ? this.FixedScaleValue : 
                NormalizedScaleValues.NormalizeScale(Math.Abs(maxData - minData) / normalizedDivisionsForData, RoundMethod.Round);

            if (GeneralConstants.AreAlmostEqual(value, 0))
            {
                value = 1;
            }

            // The new value always becomes the default. The current scale follows it only if it
            // still equalled the previous default and the element is not in review mode.
            double scaleDefaultBck = this.Trace.Style.ScaleDefault;
            this.Trace.Style.ScaleDefault = value;

            if (GeneralConstants.AreAlmostEqual(this.Trace.Style.Scale, scaleDefaultBck) && !this.IsReviewMode())
            {
                this.Trace.Style.Scale = value;
            }
        }

        private void DrawTraceGraph(IList<ICATracePoint> pointCollection)
        {
            if (pointCollection == null || pointCollection.Count == 0)
            {
                return;
            }

            // A batch of points becomes parallel X and Y arrays appended in one call, while a
            // single point is appended directly. In AbsoluteRelative mode X is the timestamp minus
            // MinimumTimeGetter. The offset plot receives the same X values with every Y at zero.
            if (pointCollection.Count > 1)
            {
                var xdata = new double[pointCollection.Count];
                var ydata = new double[pointCollection.Count];

                for (int i = 0; i < pointCollection.Count; i++)
                {
                    ICATracePoint point = pointCollection[i];

                    xdata[i] = xaxisProperties.DisplayType != AxisDisplayType.AbsoluteRelative
                                   ? point.Timestamp
                                   : point.Timestamp - MinimumTimeGetter();
                    ydata[i] = point.Value;
                }

                Plot.PlotXYAppend(xdata, ydata);

                if (PlotOffset != null)
                {
                    PlotOffset.PlotXYAppend(xdata, new double[pointCollection.Count]);
                }
            }
            else
            {
                ICATracePoint point = pointCollection[0];

                double xdata =
                        xaxisProperties.DisplayType != AxisDisplayType.AbsoluteRelative
                            ? point.Timestamp
                            : point.Timestamp - MinimumTimeGetter();

                double ydata = point.Value;

                Plot.PlotXYAppend(xdata, ydata);

                if (PlotOffset != null)
                {
                    this.PlotOffset.PlotXYAppend(xdata, 0);
                }
            }

            this.NotifyPropertyChanged("Painted");
        }

        private void InitializeScatterPlot(ScatterPlot scatterPlot, int historyCapacity, LineStyle lineStyle)
        {
            this.InitializeScatterPlot(scatterPlot, historyCapacity, lineStyle, null, null);
        }

        /// <summary>
        /// Digital traces start hidden, do not rescale the Y axis and take digitalLineStep; other
        /// traces start visible and take normalLineStep. A null step or line style leaves the
        /// plot's current setting, and HistoryCapacity bounds how many points the plot keeps.
        /// </summary>
        private void InitializeScatterPlot(ScatterPlot scatterPlot, int historyCapacity, LineStyle lineStyle, LineStep? digitalLineStep, LineStep? normalLineStep)
        {
            if (lineStyle != null)
            {
                scatterPlot.LineStyle = lineStyle;
            }

            if (this.Trace.IsDigital)
            {
                scatterPlot.Visible = false;
                scatterPlot.CanScaleYAxis = false;

                if (digitalLineStep != null)
                {
                    scatterPlot.LineStep = (LineStep)digitalLineStep;
                }
            }
            else
            {
                scatterPlot.Visible = true;

                if (normalLineStep != null)
                {
                    scatterPlot.LineStep = (LineStep)normalLineStep;
                }
            }

            scatterPlot.HistoryCapacity = historyCapacity;
        }

        private void NotifyPropertyChanged(string propertyName)
        {
            if (this.propertyChangedHandler != null && !string.IsNullOrEmpty(propertyName))
            {
                this.propertyChangedHandler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #region Loosely Coupled Event Handlers

        /// <summary>
        /// Reads the X of the plot's oldest stored point, or 0 when the plot is empty.
        /// </summary>
        private double GetFirstXPlotPoint()
        {
            double value = 0;
            if (this.plot.HistoryCount > 0)
            {
                double yvalue;
                this.plot.GetDataPoint(0, out value, out yvalue);
            }

            return value;
        }

        private void TraceStyleColorChanged()
        {
            this.Plot.LineColor = this.Trace.Style.LineColor;

            if (this.PlotOffset != null)
            {
                this.PlotOffset.LineColor = this.Trace.Style.LineColor;
            }

            this.yaxisProperties.MajorDivisionsLabelForeColor = this.Trace.Style.LineColor;
        }

        private void TraceStyleIsSelectedChanged()
        {
            // Visibility is set first, because the left and right setters only keep true while
            // IsVisible is set.
            this.IsVisible = this.Trace.Style.IsSelected;

            this.IsVisibleLeft = this.Trace.Style.IsSelectedLeft;
            this.IsVisibleRight = this.Trace.Style.IsSelectedRight;
        }

        private void TraceStyleLineStyleChanged()
        {
            // The style value is matched to the plot's LineStyle by name, and a name with no match
            // leaves the plot unchanged.
            string lineStyle = this.Trace.Style.LineStyle.ToString();

            if (EnumObject.GetNames(typeof(LineStyle)).ToList().Contains(lineStyle))
            {
                this.Plot.LineStyle = (LineStyle)EnumObject.Parse(typeof(LineStyle), lineStyle, true);
            }
        }

        private void TraceStyleLineWidthChanged()
        {
            this.Plot.LineWidth = (float)this.Trace.Style.LineWidth;
        }

        private void TraceStyleOffsetChanged()
        {
            double scale = this.Trace.Style.Scale;

            // The offset is copied to the axis only while the scale is positive.
            if (scale > 0)
            {
                this.yaxisProperties.Offset = this.Trace.Style.Offset;
            }
        }

        private void TraceStylePointStyleChanged()
        {
            // The point style is matched by name in the same way as the line style, and names with
            // no match are ignored.
            string lineStyle = this.Trace.Style.PointStyle.ToString();

            if (EnumObject.GetNames(typeof(PointStyle)).ToList().Contains(lineStyle))
            {
                this.Plot.PointStyle = (PointStyle)EnumObject.Parse(typeof(PointStyle), lineStyle, true);
            }
        }

        private void TraceStyleScaleChanged()
        {
            this.yaxisProperties.ScaleDefault = this.Trace.Style.ScaleDefault;

            double scaleValue = this.Trace.Style.Scale;

            if (GeneralConstants.AreAlmostEqual(scaleValue, 0))
            {
                scaleValue = 1;
            }

            // Label decimals come from the scale. A scale of 1 or more gives 0 decimals; below 1,
            // it is the smallest n for which the scale times 10 to the n reaches 1, so 0.05 gives
            // 2 and 0.5 gives 1. A zero scale is treated as 1.
            if (scaleValue >= 1)
            {
                this.AxisPrecision = 0;
            }
            else
            {
                int numberOfDgits = 0;

                while (scaleValue * Math.Pow(10, numberOfDgits) < 1)
                {
                    numberOfDgits++;
                }

                this.AxisPrecision = numberOfDgits;
            }

            if (scaleValue > 0)
            {
                this.yaxisProperties.Scale = this.Trace.Style.Scale;
            }

            // The offset and its limits are reapplied after each scale change.
            this.TraceStyleOffsetChanged();

            this.UpdateOffsetLimits();
        }

        private void TraceStyleSelectedLeftChanged()
        {
            this.IsVisibleLeft = this.Trace.Style.IsSelectedLeft;
        }

        private void TraceStyleSelectedRightChanged()
        {
            this.IsVisibleRight = this.Trace.Style.IsSelectedRight;
        }

        private void XAxisPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case ("DisplayAxisRange"):
                case ("Offset"):
                case ("Scale"):
                    // Any change of the visible X range, offset or scale asks the trace for points
                    // across the new range. In AbsoluteRelative mode the axis values are shifted
                    // back to trace time by adding MinimumTimeGetter.
                    this.waitingOnrequest = true;

                    if (this.xaxisProperties.DisplayType != AxisDisplayType.AbsoluteRelative)
                    {
                        this.Trace.RequestPoints(this.xaxisProperties.DisplayAxisRange.Minimum, this.xaxisProperties.DisplayAxisRange.Maximum);
                    }
                    else
                    {
                        this.Trace.RequestPoints(this.xaxisProperties.DisplayAxisRange.Minimum + this.MinimumTimeGetter(), this.xaxisProperties.DisplayAxisRange.Maximum + this.MinimumTimeGetter());
                    }

                    this.waitingOnrequest = false;

                    break;
                case ("DisplayType"):
                    this.UpdateDisplayType();
                    break;
            }
        }

        /// <summary>
        /// Rebuilds the plotted X values when the display type changes. Switching to
        /// AbsoluteRelative subtracts MinimumTimeGetter from every X, switching to Absolute adds
        /// it, and any other type re-plots X unchanged. Y values are kept, and the offset plot is
        /// refilled with zeros.
        /// </summary>
        private void UpdateDisplayType()
        {
            if (this.xaxisProperties != null && this.plot.HistoryCount > 0)
            {
                double[] xdata = this.plot.GetXData();
                double[] ydata = this.plot.GetYData();

                if (xdata != null && xdata.Length > 0 && ydata != null && ydata.Length > 0)
                {
                    double absoluteTime = this.MinimumTimeGetter();

                    if (xaxisProperties.DisplayType == AxisDisplayType.AbsoluteRelative)
                    {
                        for (int index = 0; index < xdata.Length; index++)
                        {
                            xdata[index] = xdata[index] - absoluteTime;
                        }
                    }
                    else if (xaxisProperties.DisplayType == AxisDisplayType.Absolute)
                    {
                        for (int index = 0; index < xdata.Length; index++)
                        {
                            xdata[index] = xdata[index] + absoluteTime;
                        }
                    }

                    this.plot.ClearData();
                    this.Plot.PlotXYAppend(xdata, ydata);

                    if (this.PlotOffset != null)
                    {
                        this.PlotOffset.ClearData();
                        this.PlotOffset.PlotXYAppend(xdata, new double[xdata.Length]);
                    }
                }
            }
        }

        #endregion

        private void OnYAxisPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e == null || string.IsNullOrEmpty(e.PropertyName))
            {
                return;
            }

            // A change to the axis offset limits is copied into the trace style, and a new
            // displayed range copies the axis offset and scale back into the style.
            switch (e.PropertyName)
            {
                case "OffsetMaximum":
                case "OffsetMinimum":
                    this.UpdateOffsetLimits();

                    break;
                case ("DisplayAxisRange"):
                    this.OnYAxisRangeChanged();
                    break;
            }
        }

        private void OnYAxisRangeChanged()
        {
            this.Trace.Style.Offset = this.yaxisProperties.Offset;
            this.Trace.Style.Scale = this.yaxisProperties.Scale;
        }

        /// <summary>
        /// Copies the axis offset limits into the trace style. It also runs after every scale
        /// calculation and every scale change.
        /// </summary>
        public void UpdateOffsetLimits()
        {
            this.Trace.Style.OffsetMinimum = this.yaxisProperties.OffsetMinimum;
            this.Trace.Style.OffsetMaximum = this.yaxisProperties.OffsetMaximum;
        }

        #region Initialization and Dispose        

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        /// <summary>
        /// Returns false when the trace has no data. For digital traces the axis zoom still runs,
        /// but the result is false.
        /// </summary>
        public bool ZoomInY()
        {
            bool result = false;

            if (this.HasData)
            {
                result = this.yaxisProperties.ZoomInY();
                result = result && !this.Trace.IsDigital;
            }

            return result;
        }

        public bool PanInY()
        {
            // Returns false without calling the axis when the trace has no items.
            bool result = this.HasData ? this.yaxisProperties.PanInY() : false;
            return result;
        }

        #region Loosely Coupled Event Handlers        

        /// <summary>
        /// Used when the trace is empty at setup: the offset starts at its default.
        /// </summary>
        private void InitializeOnlineMode()
        {
            this.Trace.Style.Offset = this.Trace.Style.OffsetDefault;
        }

        /// <summary>
        /// Used when the trace already holds points. The Y scale is sized from them using the
        /// default offset, and the X axis range spans the trace's first to last timestamps.
        /// </summary>
        private void InitializeReviewMode()
        {
            this.CalculateAndSetYScaleOptions(false);

            this.TraceStyleOffsetChanged();

            if (this.xaxisProperties != null)
            {
                this.xaxisProperties.AxisMinimum = this.Trace.MinimumTimestampPoint.Timestamp;
                this.xaxisProperties.AxisMaximum = this.Trace.MaximumTimestampPoint.Timestamp;
            }
        }
        #endregion

        /// <summary>
        /// Must run before most other members, since they use the plots and Y axis set here. The
        /// plots are stored first because the Y-axis wrapper is initialized from the main plot's Y
        /// axis. Range limits and fixed-scale settings are passed as getters, so the axis always
        /// reads the current style values. xaxisProp must not be null, but traceEventAggregator may
        /// be.
        /// </summary>
        public void InitializeGraph(ScatterPlot tracePlot, ScatterPlot tracePlotOffset, XAxisProperties xaxisProp, TraceEventAggregator traceEventAggregator, int numberOfYDivisions)
        {
            this.plot = tracePlot;
            this.plotOffset = tracePlotOffset;
            
            this.yaxisProperties = new YAxisProperties();
            this.yaxisProperties.Initialize(this.Plot.YAxis);
            this.yaxisProperties.AllowedRangeMaximumGetter =
                () => { return this.Trace.Style.ScaleMaximum; };
            this.yaxisProperties.AllowedRangeMinimumGetter =
                () => { return this.Trace.Style.ScaleMinimum; };
            this.yaxisProperties.FixedScaleValue =
                () => { return this.FixedScaleValue; };
            this.yaxisProperties.IsFixedScale =
                () => { return this.FixedScale; };
            this.yaxisProperties.PropertyChanged += this.OnYAxisPropertyChanged;
            this.yaxisProperties.NumberOfDivisions = numberOfYDivisions;
            this.yaxisProperties.Mode = AxisMode.Fixed;
            this.yaxisProperties.AutoSpacing = false;
            this.yaxisProperties.InteractionMode = ScaleInteractionMode.Blocked;
            this.yaxisProperties.MajorDivisionsBase = 0;
            this.yaxisProperties.MajorDivisionsInterval = this.Trace.Style.Scale;
            this.yaxisProperties.MajorDivisionsLabelFormat = new FormatString(
                CultureInfo.CurrentCulture,
                FormatStringMode.Numeric,
                "F" + this.AxisPrecision);
            this.yaxisProperties.MajorDivisionsGridColor = Color.White;
            this.yaxisProperties.MajorDivisionsGridlineStyle = LineStyle.Dot;
            this.yaxisProperties.Visible = false;
            this.yaxisProperties.MinimumYAxisWidth = 0;
            this.yaxisProperties.MajorLinesVisible = false;

            // The main plot draws steps for digital traces and straight segments otherwise, while
            // the offset plot is dotted.
            this.InitializeScatterPlot(this.Plot, this.Trace.PlotCapacity, null, LineStep.XYStep, LineStep.None);

            if (this.PlotOffset != null)
            {
                this.InitializeScatterPlot(this.PlotOffset, this.Trace.PlotCapacity, LineStyle.Dot);
            }

            this.eventAggregator = traceEventAggregator;

            if (this.eventAggregator != null)
            {
                this.eventAggregator.PropertyChanged +=
                    this.OnEventAggregatorPropertyChanged;

                this.eventAggregator.CollectionChanged +=
                    this.OnEventAggregatorCollectionChanged;
            }

            this.xaxisProperties = xaxisProp;

            this.xaxisProperties.PropertyChanged += this.XAxisPropertyChanged;

            // Existing points are drawn and sized at once. An empty trace waits for Add events,
            // whose first batch sizes the scale.
            if (this.Trace.NumberOfTraceItems > 0)
            {
                this.DrawTraceGraph(this.Trace.GetPoints().ToList());
                this.InitializeReviewMode();
            }
            else
            {
                this.InitializeOnlineMode();
            }

            // Every style setting is pushed now, so the plot matches the style even before any
            // data arrives.
            this.ApplyAllProperties();
        }

        public void ResetZoom()
        {
            this.Trace.Style.Offset = this.Trace.Style.OffsetDefault;
            this.Trace.Style.Scale = this.Trace.Style.ScaleDefault;
        }

        /// <summary>
        /// Only the event subscriptions made in InitializeGraph are removed.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.eventAggregator != null)
                {
                    this.eventAggregator.CollectionChanged -= this.OnEventAggregatorCollectionChanged;
                    this.eventAggregator.PropertyChanged -= this.OnEventAggregatorPropertyChanged;
                }

                if (this.xaxisProperties != null)
                {
                    this.xaxisProperties.PropertyChanged -= this.XAxisPropertyChanged;
                }

                if (this.yaxisProperties != null)
                {
                    this.yaxisProperties.PropertyChanged -= this.OnYAxisPropertyChanged;
                }
            }
        }

        /// <summary>
        /// Fixed-scale traces report success without any change. Otherwise, when the current scale
        /// equals a numeric option at position 2 or later, the scale steps to the option just
        /// before it, provided that option also parses as a number. Options that do not parse are
        /// skipped.
        /// </summary>
        public bool ZoomIn()
        {
            if (this.FixedScale)
            {
                return true;
            }

            bool result = false;
            double scale = this.Trace.Style.Scale;

            for (int i = 0; i < this.Trace.Style.ScaleOptions.Count; i++)
            {
                double currentOptionValue;
                double previousOptionValue;

                if (double.TryParse(this.Trace.Style.ScaleOptions[i], out currentOptionValue)
                    &&
                    i > 1
                    &&
                    double.TryParse(this.Trace.Style.ScaleOptions[i - 1], out previousOptionValue)
                    &&
                    GeneralConstants.AreAlmostEqual(scale, currentOptionValue))
                {
                    this.Trace.Style.Scale = previousOptionValue;
                    result = true;
                }
            }

            return result;
        }

        public bool ZoomOut()
        {
            bool result = false;

            if (this.HasData)
            {
                double scale = this.Trace.Style.Scale;
                double newScale = 0;

                // The main branch runs only while the scale is below the allowed maximum. The loop
                // takes the first numeric option that equals the scale, or whose neighbours
                // bracket it, and picks the following option. With options 0.2, 0.5 and 1, a scale
                // of 0.7 matches at 0.5, because 0.2 < 0.7 < 1, and zooms out to 1. If nothing
                // matches, 0 is passed on.
                bool zoomingIn = scale < this.Trace.Style.ScaleMaximum;

                if (this.Trace.Style.ScaleOptions != null)
                {
                    if (zoomingIn)
                    {
                        for (int i = 0; i < this.Trace.Style.ScaleOptions.Count - 1; i++)
                        {
                            double previousOptionValue = 0;
                            double currentOptionValue = 0;
                            double nextOptionValue = 0;

                            if (double.TryParse(this.Trace.Style.ScaleOptions[i], out currentOptionValue))
                            {
                                if (i > 0)
                                {
                                    double.TryParse(this.Trace.Style.ScaleOptions[i - 1], out previousOptionValue);
                                }

                                if (i < this.Trace.Style.ScaleOptions.Count - 1)
                                {
                                    double.TryParse(this.Trace.Style.ScaleOptions[i + 1], out nextOptionValue);
                                }

                                if (GeneralConstants.AreAlmostEqual(scale, currentOptionValue)
                                    || (previousOptionValue < scale) && (scale < nextOptionValue))
                                {
                                    newScale = nextOptionValue;
                                    break;
                                }
                            }
                        }
                    }
                }

                if (zoomingIn)
                {
                    this.yaxisProperties.ZoomOutY(newScale);
                    result = true;
                }
                else
                {
                    // At or above the maximum, only digital traces call the axis, and even then
                    // the result stays false.
                    if (this.Trace.IsDigital)
                    {
                        this.yaxisProperties.ZoomOutY(0);
                    }
                }
            }

            return result;
        }
    }
}
