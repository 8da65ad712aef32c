/*
 * Wraps a Measurement Studio XYCursor so that it can be shown as a horizontal line, a vertical
 * line, a cross, or a labelled point marker, and reports its changes through PropertyChanged.
 * Initialize must run first: it stores the cursor, hooks its move events and the shared
 * TraceEventAggregator, and most properties read or write that cursor directly. Turning the line
 * flags on or off recomputes visibility, the point marker, the selected trace and the snap mode in
 * a set order. Clearing the trace or the bound element moves the cursor back to the default plot
 * and rescales its Y value. Dispose unhooks the handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using NationalInstruments;
using NationalInstruments.UI;
using Omron.Common.DataModel;

namespace Omron.Controls.DataTrace
{
    /// <summary>
    /// One instance per graph cursor; Name also selects the centering offset in GetCenterPosition.
    /// </summary>
    public class CursorElement
    {
        #region PrivateMembers

        /// <summary>
        /// Names of the changes this cursor announces through PropertyChanged.
        /// </summary>
        public const string PropertySelectedTrace = "SelectedTrace";
        public const string PropertyXPosition = "XPosition";
        public const string PropertyYPosition = "YPosition";

        /// <summary>
        /// The wrapped cursor; it is assigned only by Initialize, so members that use it fail
        /// before that call.
        /// </summary>
        private XYCursor cursorObject;
        /// <summary>
        /// Plot the cursor falls back to when no trace or graph element holds it.
        /// </summary>
        private XYPlot defaultPlot;
        private bool isaPoint;
        private ICATracePlot selectedTrace;
        private GraphElement graphElement;
        /// <summary>
        /// Last accepted point style, remembered so it can be restored after cross or point mode
        /// replaces the cursor's own style with None or SolidDiamond.
        /// </summary>
        private PointStyleOption pointStyle = PointStyleOption.CircleSmall;
        /// <summary>
        /// Last accepted line style, restored when point mode is turned off.
        /// </summary>
        private LineStyleOption lineStyle;
        private TraceEventAggregator eventAggregator;
        #endregion PrivateMembers

        #region PublicMembers

        #region CursorProperties

        public event PropertyChangedEventHandler PropertyChanged;

        public int CurrentIndex { get { return this.cursorObject.GetCurrentIndex() ; } }

        public GraphElement BoundGraphElement
        {
            get
            {
                return this.graphElement;
            }

            // Binding snaps the cursor to the element's plot. Unbinding outside point mode
            // releases it to the default plot and keeps its relative height. In point mode the
            // plot and snap mode are left as they are.
            set
            {
                this.graphElement = value;
                if (value != null)
                {
                    this.cursorObject.Plot = value.GraphicPlot;
                    this.cursorObject.SnapMode = CursorSnapMode.ToPlot;
                }
                else
                {
                    if (!this.IsaPoint)
                    {
                        this.OnReleaseFixedCursor();
                    }
                }
            }
        }

        public bool HasHorizontalLine 
        {
            get { return this.cursorObject.HorizontalCrosshairMode == CursorCrosshairMode.OnCursorAndMouse; }
            set
            {
                // Visibility follows whether either line is on; turning off the last line hides
                // the cursor, and IsVisible then zeroes both positions and switches both
                // crosshairs off.
                this.IsVisible = value || this.HasVerticalLine;
                this.cursorObject.HorizontalCrosshairMode = value ? CursorCrosshairMode.OnCursorAndMouse : CursorCrosshairMode.Off;
                // The order matters: the marker depends on whether both lines are on, the selected
                // trace is dropped when neither is, and the snap mode is then chosen for the
                // untraced cases.
                this.UpdateCrossPoint();
                this.UpdateFixCursor();
                this.UpdateJumpCursor();
                if (value)
                {
                    // Centering does nothing while the cursor is snapped ToPlot.
                    this.CenterYPosition();
                }

                this.NotifyPropertyChanged("HasHorizontalLine");
            }
        }
 
        public bool HasVerticalLine 
        { 
            get { return this.cursorObject.VerticalCrosshairMode == CursorCrosshairMode.OnCursorAndMouse; }
            set
            {
                this.IsVisible = value || this.HasHorizontalLine;
                this.cursorObject.VerticalCrosshairMode = value ? CursorCrosshairMode.OnCursorAndMouse : CursorCrosshairMode.Off;
                this.UpdateCrossPoint();
                this.UpdateFixCursor();
                if (value)
                {
                    // Centering X runs before UpdateJumpCursor here, so a vertical-only cursor
                    // with no trace is centered on its current plot and then moved to the default
                    // plot.
                    this.CenterXPosition();
                }

                this.UpdateJumpCursor();
                this.NotifyPropertyChanged("HasVerticalLine");
            }
        }

        public bool InheritTraceProperties { get; set; }

        public bool IsCross 
        {
            get { return this.cursorObject.VerticalCrosshairMode == CursorCrosshairMode.OnCursorAndMouse && this.cursorObject.HorizontalCrosshairMode == CursorCrosshairMode.OnCursorAndMouse; }
            set
            {
                // Passing false only shows the cursor and leaves both crosshair modes unchanged.
                this.IsVisible = true;
                if (value)
                {
                    this.cursorObject.VerticalCrosshairMode = CursorCrosshairMode.OnCursorAndMouse;
                    this.cursorObject.HorizontalCrosshairMode = CursorCrosshairMode.OnCursorAndMouse;
                }

                this.NotifyPropertyChanged("IsCross");
            }
        }

        public bool IsLockedInPosition { get; set; }

        public bool IsaPoint
        {
            get
            {
                return this.isaPoint;
            }

            // True turns the cursor into a fixed, labelled diamond coloured like the selected
            // trace. False restores the remembered styles and sets BoundGraphElement again, which
            // either re-snaps to the element's plot or, if it is null, releases the cursor to the
            // default plot.
            set
            {
                this.isaPoint = value;
                this.cursorObject.LabelVisible = value;

                if (value)
                {
                    this.cursorObject.LabelYFormat = UtilityFunctions.LabelFormat;
                    this.cursorObject.LineStyle = NationalInstruments.UI.LineStyle.None;
                    this.cursorObject.PointStyle = NationalInstruments.UI.PointStyle.SolidDiamond;
                    this.cursorObject.SnapMode = CursorSnapMode.Fixed;
                    if (this.SelectedTrace != null)
                     {
                         this.cursorObject.LabelForeColor = this.SelectedTrace.Style.LineColor;
                     }
                }
                else
                {
                    this.LineStyle = this.lineStyle;
                    this.PointStyle = this.pointStyle;
                    this.BoundGraphElement = this.graphElement;
                }
            }
        }

        public bool IsVisible 
        {
            get { return this.cursorObject.Visible; }
            set
            {
                this.cursorObject.Visible = value;
                if (!value)
                {
                    // Each position raises its change only if it was not already 0.
                    this.XPosition = 0;
                    this.YPosition = 0;
                    this.cursorObject.VerticalCrosshairMode = CursorCrosshairMode.Off;
                    this.cursorObject.HorizontalCrosshairMode = CursorCrosshairMode.Off;
                }

                this.NotifyPropertyChanged("IsVisible");
            }
        }

        public Color LineColor
        {
            get
            {
                return this.cursorObject.Color;
            }

            set
            {
                this.cursorObject.Color = value;
                this.NotifyPropertyChanged("LineColor");
            }
        }

        public LineStyleOption LineStyle 
        {
            get
            {
                // Maps the cursor's style to the option of the same name; if no option has that
                // name, the last remembered style is returned.
                LineStyleOption styleOption = this.lineStyle;
                string styleName = this.cursorObject.LineStyle.ToString();
                List<string> options = Enum.GetNames(typeof(LineStyleOption)).ToList();
                if (options.Contains(styleName))
                {
                    styleOption = (LineStyleOption)Enum.Parse(typeof(LineStyleOption), styleName, true);
                }

                return styleOption;
            }

            set
            {
                // A value with no same-named cursor style keeps the cursor's current style and the
                // remembered one, but PropertyChanged is still raised.
                NationalInstruments.UI.LineStyle val = this.cursorObject.LineStyle;
                List<string> options = EnumObject.GetNames(typeof(NationalInstruments.UI.LineStyle)).ToList();
                if (options.Contains(value.ToString()))
                {
                    this.lineStyle = value;
                    val = (NationalInstruments.UI.LineStyle)EnumObject.Parse(typeof(NationalInstruments.UI.LineStyle), value.ToString(), true);
                }

                this.cursorObject.LineStyle = val;
                this.NotifyPropertyChanged("LineStyle");
            }
        }

        public int LineWidth
        {
            get
            {
                return (int)this.cursorObject.LineWidth;
            }

            set
            {
                this.cursorObject.LineWidth = value;
                this.NotifyPropertyChanged("LineWidth");
            }
        }

        public string Name { get; set; }

        public PointStyleOption PointStyle
        {
            get
            {
                PointStyleOption styleOption = this.pointStyle;
                string styleName = this.cursorObject.PointStyle.ToString();
                List<string> options = Enum.GetNames(typeof(PointStyleOption)).ToList();
                if (options.Contains(styleName))
                {
                    styleOption = (PointStyleOption)Enum.Parse(typeof(PointStyleOption), styleName, true);
                }

                return styleOption;
            }

            set
            {
                NationalInstruments.UI.PointStyle point = this.cursorObject.PointStyle;
                List<string> options = EnumObject.GetNames(typeof(NationalInstruments.UI.PointStyle)).ToList();
                if (options.Contains(value.ToString()))
                {
                    this.pointStyle = value;
                    point = (NationalInstruments.UI.PointStyle)EnumObject.Parse(typeof(NationalInstruments.UI.PointStyle), value.ToString(), true);
                }

                this.cursorObject.PointStyle = point;
                // The marker is a square five pixels larger than the line width at this moment, so
                // a width of 2 gives 7 by 7; None gives 0 by 0. A later LineWidth change does not
                // resize it.
                this.cursorObject.PointSize = this.cursorObject.PointStyle != NationalInstruments.UI.PointStyle.None ? new Size((int)this.cursorObject.LineWidth + 5, (int)this.cursorObject.LineWidth + 5) : new Size(0, 0);
                this.NotifyPropertyChanged("PointStyle");
            }
        }

        public ICATracePlot SelectedTrace
        {
            get
            {
                return this.selectedTrace;
            }

            set
            {
                // In point mode a null value is ignored, so the marker keeps its trace; otherwise
                // clearing the trace also unbinds the graph element.
                if (this.selectedTrace != value)
                {
                    if (value != null || !this.IsaPoint)
                    {
                        this.selectedTrace = value;

                        if (this.selectedTrace == null)
                        {
                            this.BoundGraphElement = null;
                        }

                        this.NotifyPropertyChanged("SelectedTrace");
                        this.UpdateJumpCursor();
                    }
                }
            }
        }

        public double XPosition
        {
            get
            {
                return this.cursorObject.XPosition;
            }

            set
            {
                // Changes made through this setter notify here, while moves made on the cursor
                // itself are reported through OnAfterMoveCursorObject.
                if (this.cursorObject.XPosition != value)
                {
                    this.cursorObject.XPosition = value;
                    this.NotifyPropertyChanged("XPosition");
                }
            }
        }

        public double YPosition
        {
            get
            {
                return this.cursorObject.YPosition;
            }

            set
            {
                if (this.cursorObject.YPosition != value)
                {
                    this.cursorObject.YPosition = value;
                    this.NotifyPropertyChanged("YPosition");
                }
            }
        }

        public bool IsSnapped
        {
            get
            {
                // Fixed and Floating both count as not snapped.
                bool returnValue = this.cursorObject.SnapMode == CursorSnapMode.NearestPoint ||
                                   this.cursorObject.SnapMode == CursorSnapMode.ToPlot;
                return returnValue;
            }
        }

        #endregion CursorProperties

        #region PublicMethods
        /// <summary>
        /// Only detaches handlers and clears no fields; both null checks let it run before
        /// Initialize.
        /// </summary>
        public void Dispose()
        {
            if (this.eventAggregator != null)
            {
                this.eventAggregator.PropertyChanged -= this.OnStylePropertyChanged;
            }

            if (this.cursorObject != null)
            {
                this.cursorObject.AfterMove -= this.OnAfterMoveCursorObject;
                this.cursorObject.BeforeMove -= this.OnBeforeMoveCursorObject;
            }
        }

        /// <summary>
        /// Handlers are attached before IsVisible is set to false, so the resulting reset of the
        /// positions is already reported. The graph element and trace fields are assigned directly,
        /// so their setters' release and notify steps do not run.
        /// </summary>
        public void Initialize(XYCursor objectsCursors, XYPlot defaultXYPlot, TraceEventAggregator aggregator)
        {
            this.cursorObject = objectsCursors;
            this.cursorObject.AfterMove += this.OnAfterMoveCursorObject;
            this.cursorObject.BeforeMove += this.OnBeforeMoveCursorObject;
            this.IsVisible = false;
            this.graphElement = null;
            this.selectedTrace = null;
            this.defaultPlot = defaultXYPlot;
            this.cursorObject.SnapMode = CursorSnapMode.Floating;
            this.eventAggregator = aggregator;
            if (this.eventAggregator != null)
            {
                this.eventAggregator.PropertyChanged += this.OnStylePropertyChanged;
            }
        }

        public void MoveCursor(double xposition, double yposition)
        {
            this.cursorObject.MoveCursor(xposition, yposition);
        }

        /// <summary>
        /// An index at or beyond HistoryCount, or a cursor with no plot, leaves the cursor where it
        /// is. The two values are passed to MoveCursor in the order GetDataPoint returns them.
        /// </summary>
        public void MoveCursor(int position)
        {
            if (this.cursorObject.Plot != null && this.cursorObject.Plot.HistoryCount > position)
            {
                double xPos, yPos;
                this.cursorObject.Plot.GetDataPoint(position, out yPos, out xPos);
                this.cursorObject.MoveCursor(yPos, xPos);
            }
        }
        #endregion PublicMethods

        #endregion PublicMembers

        #region PrivateMethods

        /// <summary>
        /// With neither line on, dropping the trace unbinds the graph element outside point mode
        /// and so releases the cursor to the default plot.
        /// </summary>
        private void UpdateFixCursor()
        {
            if (!this.HasHorizontalLine && !this.HasVerticalLine)
            {
                this.SelectedTrace = null;
            }
        }

        /// <summary>
        /// Applies only when no trace is selected: a vertical-only cursor snaps to the default
        /// plot, while any cursor with a horizontal line floats. With neither line on, nothing
        /// changes.
        /// </summary>
        private void UpdateJumpCursor()
        {
            if (this.SelectedTrace == null)
            {
                if (this.HasVerticalLine && !this.HasHorizontalLine)
                {
                    this.cursorObject.Plot = this.defaultPlot;
                    this.cursorObject.SnapMode = CursorSnapMode.ToPlot;
                }
                else if (this.HasHorizontalLine)
                {
                    this.cursorObject.SnapMode = CursorSnapMode.Floating;
                }
            }
        }
        
        /// <summary>
        /// Keeps the cursor at the same fraction of the Y axis when moving to the default plot. For
        /// example, Y = 4 on an axis from 0 to 10 gives 4 above the minimum; on a new axis from 100
        /// to 300 that becomes 4 * 200 / 10 + 100 = 180. The lock flag is cleared around the
        /// assignment and then restored.
        /// </summary>
        private void OnReleaseFixedCursor()
        {
            if (this.cursorObject != null && this.cursorObject.Plot != null)
            {
                double ypos = this.YPosition - this.cursorObject.Plot.YAxis.Range.Minimum;
                double range = this.cursorObject.Plot.YAxis.Range.Interval;

                this.cursorObject.SnapMode = CursorSnapMode.Floating;
                this.cursorObject.Plot = this.defaultPlot;
                double newRange = this.cursorObject.Plot.YAxis.Range.Interval;
                double newYval = (ypos * newRange) / range + this.cursorObject.Plot.YAxis.Range.Minimum;
                bool wasLocked = this.IsLockedInPosition;
                this.IsLockedInPosition = false;
                this.YPosition = newYval;
                this.IsLockedInPosition = wasLocked;
            }
        }

        private void CenterYPosition()
        {
            if (this.cursorObject != null && this.cursorObject.Plot != null && this.cursorObject.SnapMode != CursorSnapMode.ToPlot)
            {
                Range range = this.cursorObject.Plot.YAxis.Range;
                double pos = this.GetCenterPosition(range, false);
                this.YPosition = pos;
            }
        }

        /// <summary>
        /// A Log10 X scale is centered in log space, not linearly.
        /// </summary>
        private void CenterXPosition()
        {
            if (this.cursorObject != null && this.cursorObject.Plot != null)
            {
                Range range = this.cursorObject.Plot.XAxis.Range;
                Boolean isLogarithmic = this.cursorObject.Plot.XAxis != null && this.cursorObject.Plot.XAxis.ScaleType == ScaleType.Log10;
                double pos = this.GetCenterPosition(range, isLogarithmic);
                this.XPosition = pos;
            }
        }

        /// <summary>
        /// Linear range 0 to 100: the center is 50 and the offset is 10, so C1 gets 40, C2 gets 60
        /// and any other name gets 50. Log range 1 to 1000: the logs are 0 and 3, giving a center
        /// of 1.5 and an offset of 0.3, so the results are about 31.6, 15.8 for C1 and 63.1 for C2.
        /// The log branch needs a positive minimum.
        /// </summary>
        private double GetCenterPosition(Range axisRange, bool isLogarithmic)
        {
            double centerPosition = axisRange.Minimum + (axisRange.Interval / 2);
            double delta = axisRange.Interval / 10;
            double centerValue = centerPosition;

            if (isLogarithmic)
            {
                centerPosition = (Math.Log10(axisRange.Minimum) + Math.Log10(axisRange.Maximum)) / 2;
                delta = (Math.Log10(axisRange.Maximum) - Math.Log10(axisRange.Minimum)) / 10;
                centerValue = Math.Pow(10, centerPosition);
            }

            if (!string.IsNullOrEmpty(this.Name))
            {
                if (this.Name == "C1")
                {
                    centerValue = isLogarithmic ? Math.Pow(10, centerPosition - delta) : centerPosition - delta;
                }
                else if (this.Name == "C2")
                {
                    centerValue = isLogarithmic ? Math.Pow(10, centerPosition + delta) : centerPosition + delta;
                }
            }

            return centerValue;
        }

        private void NotifyPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// The aggregator relays style changes from any trace; only changes from the selected trace
        /// are used, and only while InheritTraceProperties is set.
        /// </summary>
        private void OnStylePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            ICATracePlot trace = sender as ICATracePlot;

            if (trace == null || this.SelectedTrace == null || e == null || string.IsNullOrEmpty(e.PropertyName) || trace != this.SelectedTrace)
            {
                return;
            }

            if (!this.InheritTraceProperties)
            {
                return;
            }

            switch (e.PropertyName)
            {
                case ("LineColor"):
                    // Line and label both take the trace colour, so a point marker's label matches
                    // as well.
                    this.cursorObject.Color = this.SelectedTrace.Style.LineColor;
                    this.cursorObject.LabelForeColor = this.SelectedTrace.Style.LineColor;
                    break;

                case ("IsSelected"):
                    // Deselecting the trace elsewhere also releases this cursor from it.
                    if (!trace.Style.IsSelected)
                    {
                        this.SelectedTrace = null;
                    }

                    break;
            }
        }

        /// <summary>
        /// A marker is drawn only where the two lines cross. Otherwise the point style is None,
        /// sized to the line width; for a cross, the remembered style is applied through the
        /// setter, which resizes it and raises PointStyle.
        /// </summary>
        private void UpdateCrossPoint()
        {
            if (!this.IsCross)
            {
                this.cursorObject.PointStyle = NationalInstruments.UI.PointStyle.None;
                this.cursorObject.PointSize = new Size((int)this.cursorObject.LineWidth, (int)this.cursorObject.LineWidth);
            }
            else
            {
                this.PointStyle = this.pointStyle;
            }
        }
 
        /// <summary>
        /// A drag on the cursor changes both coordinates without using the setters, so both changes
        /// are raised here.
        /// </summary>
        private void OnAfterMoveCursorObject(object sender, AfterMoveXYCursorEventArgs e)
        {
            this.NotifyPropertyChanged("XPosition");
            this.NotifyPropertyChanged("YPosition");
        }

        private void OnBeforeMoveCursorObject(object sender, BeforeMoveXYCursorEventArgs e)
        {
            // Cancelling the move keeps a locked cursor where it is while the lock is set.
            if (this.IsLockedInPosition)
            {
                e.Cancel = true;
            }
        }

        #endregion PrivateMethods
    }
}
