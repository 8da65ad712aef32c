/*
 * A Windows Forms user control that shows data-trace captures on a NationalInstruments.UI scatter
 * graph, with a vertical offset slide on each side and a horizontal time scroll bar. Initialize
 * binds it to a trace manager and controller. It then builds the X-axis settings object, two user
 * cursors, and one GraphElement per trace of every saved capture and of the current capture, each
 * with its own Y axis and two scatter plots. From then on, events from the controller's
 * aggregator, the graph elements, the cursors, the X-axis settings and the capture collection keep
 * the sliders, cursors, axis range and scroll bar in step. Most public members expect Initialize
 * to have run first, since they use the cursors, graph list and axis settings it creates.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using Omron.Common.DataModel;

using R = Omron.Common.Resources.Resources;

namespace Omron.Controls.DataTrace
{
    [SuppressMessage("Microsoft.Performance", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable")]
    public partial class GraphDisplay : UserControl
    {
        /// <summary>
        /// Lower bound for the Y division count. It is the initial count, the first candidate tried
        /// for one-shot traces and the fixed count in monitor mode.
        /// </summary>
        const int MinimumYAxisDivisions = 10;
        /// <summary>
        /// Handed to the X-axis settings object as its division count when the axis is set up.
        /// </summary>
        const int NumberOfXAxisDivisions = 10;
        /// <summary>
        /// Exclusive upper bound of the one-shot division search, so the candidates tried are 10,
        /// 15, 20 and 25.
        /// </summary>
        const int MaximumYAxisDivisions = 30;
        /// <summary>
        /// Slider caption built from the trace description, its units and the localized
        /// per-division word, giving a caption of the form "description [units/division word]".
        /// </summary>
        const string SliderLabelFormat = "{0} [{1}/{2}]";

        // ReSharper disable InconsistentNaming
        const string GraphColorsNodeName = "GRAPH_COLORS";
        /// <summary>
        /// The same node names are used by SaveGraphColors and ProcessXmlPlotAtributes. Renaming
        /// one without the other stops saved colors from loading back.
        /// </summary>
        const string GraphBackgoundNodeName = "Background";
        const string GraphForegoundNodeName = "Foreground";
        const string GraphHorizontalGridNodeName = "HorizontalGrid";
        const string GraphVerticalGridNodeName = "VerticalGrid";

        /// <summary>
        /// Backing fields for the appearance properties. They are also written by the
        /// ChangeGraphColors helpers and read back when settings are saved.
        /// </summary>
        Color horizontalGridColor = Color.Turquoise;
        bool horizontalGridVisible = true;
        // ReSharper restore InconsistentNaming

        GraphElement visibleLeft;
        /// <summary>
        /// Graph elements bound to the left and right offset slides. Each is null while no trace is
        /// bound to that side, and the slide handlers write offsets only when it is set.
        /// </summary>
        GraphElement visibleRight;
        /// <summary>
        /// The default Y axis always spans 0 to this count, and every graph element is given the
        /// same count.
        /// </summary>
        int numberOfYDivisions = MinimumYAxisDivisions;
        Color plotAreaBackColor = Color.Black;
        Color plotAreaForeColor = Color.White;

        Color verticalGridColor = Color.DarkGreen;
        /// <summary>
        /// Created by InitializeXAxisSettings, so it stays null until Initialize has run. The
        /// handlers that can fire earlier check it for null.
        /// </summary>
        XAxisProperties axisSettings;

        // ReSharper restore InconsistentNaming
        CursorElement cursor1;
        /// <summary>
        /// The two user cursors, created in InitializeCursorObjects. ClearPlotArea, the cursor show
        /// methods and the settings methods dereference them without null checks.
        /// </summary>
        CursorElement cursor2;

        /// <summary>
        /// Supplied through Initialize. Its TraceType flags choose between the one-shot, monitor,
        /// review and logarithmic behaviour throughout the class.
        /// </summary>
        ICADataTraceManager dataTraceManager;
        // ReSharper restore InconsistentNaming

        List<GraphElement> graphList;
        /// <summary>
        /// Y and X distances between the two cursors, captured when parallel movement is switched
        /// on and kept while either cursor is dragged.
        /// </summary>
        double horizontalCursorDifference;

        // ReSharper disable InconsistentNaming
        DataTraceController mainViewController;
        /// <summary>
        /// When true, UpdateParallelCursor moves the second cursor so it keeps the captured
        /// distance from the one being dragged.
        /// </summary>
        bool moveCursorsInParallel;

        /// <summary>
        /// Replaced with a new dialog on each axis double-click. Only the most recent one is held.
        /// </summary>
        ScaleEditorDialog scaleEditor;
        double verticalCursorDifference;
        bool verticalGridVisible;
        /// <summary>
        /// Set during DoJustifyY so that ScatterGraphCursorChanged does not replace the wait cursor
        /// with the default one.
        /// </summary>
        bool waitCursorActive;

        /// <summary>
        /// Builds the designer layout and loads the localized wait text. No data is bound until
        /// Initialize is called.
        /// </summary>
        public GraphDisplay()
        {
            InitializeComponent();
            LoadStrings();
        }

        /// <summary>
        /// Pass-through to the control's own Cursor, used by ScatterGraphCursorChanged to reset the
        /// pointer.
        /// </summary>
        public Cursor CurrentCursor
        {
            get { return Cursor; }
            set { Cursor = value; }
        }

        /// <summary>
        ///  Color of the horizontal lines of the grid that is displayed when data is painted.
        /// </summary>
        [RefreshPropertiesAttribute(RefreshProperties.All)]
        [Description("Color of the horizontal lines of the grid that is displayed when data is painted")]
        [Category("Appearance")]
        public Color HorizontalGridColor
        {
            // Setting the color stores it and also recolors the Y-axis grids and the bound
            // elements' grid lines through ChangeGraphColorsHorizontalGrid.
            get { return horizontalGridColor; }
            set
            {
                horizontalGridColor = value;
                ChangeGraphColors(GraphPropertyElement.HorizontalGrid, value);
            }
        }

        /// <summary>
        ///  Show/Hide horizontal gridlines
        /// </summary>
        [RefreshPropertiesAttribute(RefreshProperties.All)]
        [Description("Show/Hide the horizontal lines of the grid that is displayed when data is painted")]
        [Category("Appearance")]
        public bool HorizontalGridlines
        {
            get { return horizontalGridVisible; }
            set
            {
                // The native major grid is turned off on every Y axis, including the default one.
                // Horizontal lines are then drawn only through the bound left and right elements'
                // GridlineVisible, so an element that is not bound to a slide shows none from this
                // setter.
                horizontalGridVisible = value;

                foreach (YAxis yaxis in GraphControl.YAxes)
                {
                    yaxis.MajorDivisions.GridVisible = false;
                    defaultYAxis.MajorDivisions.GridVisible = false;
                }

                if (visibleLeft != null)
                {
                    visibleLeft.GridlineVisible = horizontalGridVisible;
                }
                if (visibleRight != null)
                {
                    visibleRight.GridlineVisible = horizontalGridVisible;
                }
            }
        }

        /// <summary>
        ///  Background color of the plot area
        /// </summary>
        [Description("Background color of the plot area")]
        [RefreshPropertiesAttribute(RefreshProperties.All)]
        [Category("Appearance")]
        public Color PlotAreaBackgroundColor
        {
            get { return plotAreaBackColor; }
            // The field is stored inside ChangeGraphColorsBackground, which also repaints the
            // panels, slides, labels and graph.
            set { ChangeGraphColors(GraphPropertyElement.Background, value); }
        }

        /// <summary>
        ///  Foreground color of the plot area
        /// </summary>
        [RefreshPropertiesAttribute(RefreshProperties.All)]
        [Description("Foreground color of the plot area")]
        [Category("Appearance")]
        public Color PlotAreaForegroundColor
        {
            get { return plotAreaForeColor; }
            // The field is stored inside ChangeGraphColorsForeground, which also recolors axis
            // ticks, labels and captions.
            set { ChangeGraphColors(GraphPropertyElement.Foreground, value); }
        }

        /// <summary>
        ///  Color of the vertical lines of the grid that is displayed when data is painted.
        /// </summary>
        [RefreshPropertiesAttribute(RefreshProperties.All)]
        [Description("Color of the vertical lines of the grid that is displayed when data is painted")]
        [Category("Appearance")]
        public Color VerticalGridColor
        {
            get { return verticalGridColor; }
            set
            {
                // Stores the color and applies it to the major and minor grids of the default X
                // axis.
                verticalGridColor = value;
                ChangeGraphColors(GraphPropertyElement.VerticalGrid, value);
            }
        }

        /// <summary>
        /// Show/Hide vertical gridlines
        /// </summary>
        [Description("Show/Hide the vertical lines of the grid that is displayed when data is painted")]
        [Category("Appearance")]
        [RefreshPropertiesAttribute(RefreshProperties.All)]
        public bool VerticalGridlines
        {
            get { return verticalGridVisible; }
            set
            {
                verticalGridVisible = value;
                // Axes are only updated while the controller reports current data. Otherwise the
                // flag is only stored, and OnGraphElementPaintedData applies it when the first
                // data is painted.
                if (mainViewController != null && mainViewController.HasCurrentData())
                {
                    foreach (XAxis axis in GraphControl.XAxes)
                    {
                        axis.MajorDivisions.GridVisible = value;

                        if (dataTraceManager != null)
                        {
                            // Minor vertical grid lines are shown only for logarithmic traces, and
                            // only when vertical lines are on at all.
                            axis.MinorDivisions.GridVisible =
                                ((dataTraceManager.TraceType & TraceType.Logarithmic) != 0) && verticalGridVisible;
                        }
                        else
                        {
                            axis.MinorDivisions.GridVisible = false;
                        }
                    }
                }
            }
        }

        #region OFFSET VIEW

        public GraphElement VisibleLeft
        {
            get { return visibleLeft; }
            // A non-null value is bound only if its trace style is already marked IsSelectedLeft.
            // A null value releases the current binding and blanks the slide.
            set
            {
                if (value != null)
                {
                    BindLeftSliderTo(value);
                }
                else
                {
                    ReleaseSlider(ref visibleLeft, LeftSlider, LeftSliderLabel);
                }
            }
        }

        public GraphElement VisibleRight
        {
            get { return visibleRight; }
            // Mirror of VisibleLeft for the right slide, gated on IsSelectedRight.
            set
            {
                if (value != null)
                {
                    BindRightSliderTo(value);
                }
                else
                {
                    ReleaseSlider(ref visibleRight, RightSlider, RightSliderLabel);
                }
            }
        }

        #endregion

        #region control members

        /// <summary>
        /// Thin accessors that give the designer controls role names. The slide and label pairs are
        /// passed together to the slider helpers.
        /// </summary>
        ScatterGraph GraphControl
        {
            get { return graphControl; }
        }

        Slide LeftSlider
        {
            get { return YSlideLeft; }
        }

        Label LeftSliderLabel
        {
            get { return lblYScale1; }
        }

        Slide RightSlider
        {
            get { return YSlideRight; }
        }

        Label RightSliderLabel
        {
            get { return lblYScale2; }
        }

        int NumberOfYDivisions
        {
            get { return numberOfYDivisions; }
            // Values of 1 or more are stored, and the default Y axis range becomes 0 to that
            // value. Zero or negative values leave the count unchanged, but every graph element is
            // still re-assigned the current count.
            set
            {
                if (value >= MinimumYAxisDivisions)
                {
                    numberOfYDivisions = value;
                    defaultYAxis.Range = new Range(0, value);
                }
                else if (value >= 1)
                {
                    numberOfYDivisions = value;
                    defaultYAxis.Range = new Range(0, value);
                }


                // graphList is null before LoadTraceData, so the propagation step is skipped then.
                if (graphList != null)
                {
                    foreach (GraphElement graph in graphList)
                    {
                        graph.GraphNumberOfDivisions = numberOfYDivisions;
                    }
                }
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Also called from Initialize, so the wait label follows the current resource culture at
        /// bind time.
        /// </summary>
        public void LoadStrings()
        {
            lblWait.Text = R.Control_DataTrace_LoadTraceData;
        }

        /// <summary>
        /// Resets the display to an empty state. The slider bindings are dropped by nulling the
        /// fields directly, without clearing the traces' IsSelectedLeft or IsSelectedRight flags.
        /// Both cursors must exist, because the cursor show methods dereference them.
        /// </summary>
        public void ClearPlotArea()
        {
            visibleLeft = null;
            visibleRight = null;

            defaultYAxis.Visible = false;
            defaultScatterPlot.Visible = false;
            defaultScatterPlot.ClearData();

            ShowHorizontalCursors(false);
            ShowVerticalCursors(false);

            defaultXAxis.MajorDivisions.GridVisible = false;
            defaultXAxis.MinorDivisions.GridVisible = false;
            defaultXAxis.Visible = false;

            timeScroll.Enabled = false;

            RightSliderLabel.Text = string.Empty;
            RightSlider.PointerColor = Color.White;
            // A 0 to 0.1 range gives the slide a non-empty range while its pointer sits at zero,
            // in white, disabled.
            RightSlider.Range = new Range(0, 0.1);
            RightSlider.Value = 0;
            RightSlider.Enabled = false;

            LeftSliderLabel.Text = string.Empty;
            LeftSlider.PointerColor = Color.White;
            LeftSlider.Range = new Range(0, 0.1);
            LeftSlider.Value = 0;
            LeftSlider.Enabled = false;
        }

        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", MessageId = "0")]
        public void DisableCursorsParallel()
        {
            // Clears the captured distances as well, so a later EnableCursorsParallel measures
            // them again.
            moveCursorsInParallel = false;
            horizontalCursorDifference = 0.0d;
            verticalCursorDifference = 0.0d;
        }

        public void DisableFixOnPosition()
        {
            // Only cursor1 is locked by FixCursorOnPosition, so only cursor1 is unlocked here.
            cursor1.IsLockedInPosition = false;
        }

        public void DisableInteraction()
        {
            // With no default interaction mode, ScatterGraphCursorChanged keeps resetting the
            // pointer to the default cursor.
            GraphControl.InteractionModeDefault = GraphDefaultInteractionMode.None;
            GraphControl.Cursor = Cursors.Default;

            Cursor.Current = Cursors.Default;
        }

        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", MessageId = "0")]
        public void EnableCursorsParallel()
        {
            moveCursorsInParallel = true;
            // Captures the current separation as absolute values. For example, cursors at X 2.0
            // and 5.5 give a vertical-line distance of 3.5, kept while either one is dragged.
            horizontalCursorDifference = Math.Abs(cursor1.YPosition - cursor2.YPosition);
            verticalCursorDifference = Math.Abs(cursor1.XPosition - cursor2.XPosition);
        }

        /// <summary>
        /// The pan and zoom methods only set the graph's default interaction mode.
        /// OnGraphControlPerformedZoom later reads this mode to decide whether X, Y or both were
        /// zoomed.
        /// </summary>
        public void EnablePan()
        {
            GraphControl.InteractionModeDefault = GraphDefaultInteractionMode.Pan;
        }

        public void EnableZoomInX()
        {
            GraphControl.InteractionModeDefault = GraphDefaultInteractionMode.ZoomX;
        }

        public void EnableZoomInY()
        {
            GraphControl.InteractionModeDefault = GraphDefaultInteractionMode.ZoomY;
        }

        public void EnableZoomSelection()
        {
            GraphControl.InteractionModeDefault = GraphDefaultInteractionMode.ZoomXY;
        }

        public void DoJustifyX()
        {
            // Restores the X zoom. The offset is reset too, except in monitor mode, where the
            // scroll position is left as it is.
            axisSettings.ResetZoom();
            if ((dataTraceManager.TraceType & TraceType.Monitor) == 0)
            {
                axisSettings.ResetOffset();
            }
        }

        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", MessageId = "0")]
        public void DoJustifyY()
        {
            // The flag is raised before the wait cursor is shown and lowered only after every
            // element's Y zoom has been reset.
            waitCursorActive = true;
            Cursor.Current = Cursors.WaitCursor;

            foreach (GraphElement element in graphList)
            {
                if (element != null)
                {
                    element.ResetZoom();
                }
            }

            waitCursorActive = false;
            Cursor.Current = Cursors.Default;
        }

        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", MessageId = "0")]
        public void DoZoomOutX()
        {
            // ZoomOut reports false when no further zoom-out is possible, and the user then sees
            // the zoom-limit error.
            if (!axisSettings.ZoomOut())
            {
                ShowZoomError();
            }
        }

        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", MessageId = "0")]
        public void DoZoomOutY()
        {
            // Each element's ZoomOut is called before the OR, so every element zooms out even
            // after one has succeeded. The error is shown only if none could.
            var isZoomed = false;
            foreach (GraphElement element in graphList)
            {
                if (element != null)
                {
                    bool zoomed = element.ZoomOut();
                    isZoomed = isZoomed || zoomed;
                }
            }

            if (!isZoomed)
            {
                ShowZoomError();
            }
        }

        public void FixCursorOnPosition(int position, string triggerTrace)
        {
            // Picks the current-capture trace whose parameter index equals triggerTrace, falling
            // back to the first trace. First throws if the current capture has no traces.
            ICATracePlot selectTrigger = dataTraceManager.CurrentTraceCapture.Traces
                                             .FirstOrDefault(tracePlot => tracePlot.MonitoredParameter.Index == triggerTrace) ??
                                         dataTraceManager.CurrentTraceCapture.Traces.First();

            // Clearing the selection first means the next assignment always changes the value, so
            // the selection-change handling in SnapCursors runs for both cursors.
            cursor1.SelectedTrace = null;
            cursor2.SelectedTrace = null;
            cursor1.SelectedTrace = selectTrigger;
            cursor2.SelectedTrace = selectTrigger;

            cursor1.IsCross = true;
            cursor2.IsCross = true;

            // Only cursor1 is moved to the position and locked. cursor2 shares the trace and cross
            // style but stays movable.
            cursor1.MoveCursor(position);
            cursor1.IsLockedInPosition = true;
        }

        public void Initialize(ICADataTraceManager dataManager, DataTraceController ctrlView)
        {
            // Returns silently if either argument is null, leaving the control unbound.
            if (dataManager == null || ctrlView == null)
            {
                return;
            }

            // The order matters. Cursors need the controller's event aggregator, and the X-axis
            // settings must exist before LoadTraceData, because each graph element receives them.
            // Event subscriptions are attached last, after all graph elements exist.
            dataTraceManager = dataManager;
            mainViewController = ctrlView;
            LoadStrings();

            InitializeDefaultGraphObjects();
            InitializeCursorObjects();

            InitializeXAxisSettings();
            LoadTraceData();

            mainViewController.EventAggregator.CollectionChanged += OnEventAggregatorCollectionChanged;
            mainViewController.EventAggregator.PropertyChanged += OnEventAggregatorPropertyChanged;
            dataTraceManager.TraceCaptureCollection.CollectionChanged += OnTraceCaptureCollectionChanged;
        }

        /// <summary>
        /// Cursor settings are read first, then graph colors. The document must contain a
        /// GRAPH_COLORS element, because ProcessXmlPlotAtributes reads its first occurrence without
        /// a check.
        /// </summary>
        public void OnSettingsLoad(XmlDocument xmlDocument)
        {
            ProcessXmlCursorAtributes(xmlDocument);
            ProcessXmlPlotAtributes(xmlDocument);
        }

        /// <summary>
        /// Writes the CURSORS element and then the GRAPH_COLORS element, the same names the load
        /// path reads back.
        /// </summary>
        public void OnSettingsSave(XmlWriter xmlTextWriter)
        {
            SaveCursors(xmlTextWriter);
            SaveGraphColors(xmlTextWriter);
        }

        public void ShowCutoffPoint(bool show)
        {
            // Hiding affects only the per-trace cutoff point cursors, marked IsaPoint. They are
            // created only for gain traces in logarithmic mode.
            if (!show)
            {
                foreach (GraphElement graph in graphList)
                {
                    if (graph.Cursor != null && graph.Cursor.IsaPoint)
                    {
                        graph.Cursor.IsVisible = false;
                    }
                }
            }
            else
            {
                foreach (GraphElement graph in graphList)
                {
                    if (graph.Cursor != null && graph.Cursor.IsaPoint)
                    {
                        // Saved history traces get a cutoff point only while reference traces are
                        // switched on.
                        if (!graph.Trace.IsHistory || mainViewController.Properties[PropertiesConstants.ReferenceTraces].Activated)
                        {
                            graph.Trace.Style.IsSelected = true;
                            graph.Cursor.LineColor = graph.Trace.Style.LineColor;
                            graph.Cursor.IsVisible = true;
                            graph.Cursor.BoundGraphElement = graph;

                            // The point cursor is unlocked just long enough to move it to the
                            // controller's cutoff point, then locked there. When no cutoff point
                            // is returned, it stays visible at its previous position.
                            var cutOffPoint = mainViewController.GetCutOffPoint(graph.Trace);

                            if (cutOffPoint != null)
                            {
                                graph.Cursor.IsLockedInPosition = false;
                                graph.Cursor.MoveCursor(cutOffPoint.Timestamp, cutOffPoint.Value);
                                graph.Cursor.IsLockedInPosition = true;
                            }
                        }
                    }
                }
            }
        }

        public void ShowHorizontalCursors(bool show)
        {
            if (show)
            {
                // Horizontal lines need a trace to measure against, so a request to show them with
                // no graph elements is ignored.
                if (graphList.Count == 0)
                {
                    return;
                }

                cursor1.HasHorizontalLine = true;
                cursor2.HasHorizontalLine = true;
            }
            else
            {
                cursor1.HasHorizontalLine = false;
                cursor2.HasHorizontalLine = false;
            }
        }

        /// <summary>
        /// Unlike the horizontal case, vertical lines are shown even when no graph exists.
        /// </summary>
        public void ShowVerticalCursors(bool show)
        {
            cursor1.HasVerticalLine = show;
            cursor2.HasVerticalLine = show;
        }

        public void ChangeSavedTraceCapturesVisibility(bool show)
        {
            foreach (GraphElement graph in graphList)
            {
                // Only history traces are affected. They become visible only if shown and their
                // style is selected, so deselected history traces stay hidden either way.
                if (graph.Trace != null && graph.Trace.IsHistory)
                {
                    graph.IsVisible = show && graph.Trace.Style.IsSelected;
                }
            }
        }

        public void SetReviewMode(bool enabled)
        {
            // In a running monitor, review follows the request and auto-scroll is its opposite. A
            // stopped monitor is always put in review with auto-scroll off. Other trace types only
            // turn auto-scroll off and leave the controller's review state alone.
            bool isMonitoring = (dataTraceManager.TraceType & TraceType.Monitor) != 0;
            bool isRunning = dataTraceManager.State == StateType.Running;

            if (isMonitoring)
            {
                if (isRunning)
                {
                    mainViewController.SetReviewMode(enabled);
                    axisSettings.ScrollToLast = !enabled;
                }
                else
                {
                    mainViewController.SetReviewMode(true);
                    axisSettings.ScrollToLast = false;
                }
            }
            else
            {
                axisSettings.ScrollToLast = false;
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Keeps the moved cursor on the same side of the fixed one. For example, with the fixed
        /// cursor at Y 4, the moved cursor at Y 1 and a distance of 2, the moved cursor goes to Y
        /// 2. MoveCursor keeps the moved cursor's X.
        /// </summary>
        static void MoveYParallelCursors(CursorElement fixedElement, CursorElement elementToMove, double distance)
        {
            if (elementToMove.YPosition < fixedElement.YPosition)
            {
                elementToMove.MoveCursor(elementToMove.XPosition, fixedElement.YPosition - distance);
            }
            else
            {
                elementToMove.MoveCursor(elementToMove.XPosition, fixedElement.YPosition + distance);
            }
        }

        /// <summary>
        /// Same side rule for X. Here XPosition is assigned directly instead of going through
        /// MoveCursor.
        /// </summary>
        static void MoveXParallelCursors(CursorElement fixedElement, CursorElement elementToMove, double distance)
        {
            if (elementToMove.XPosition < fixedElement.XPosition)
            {
                elementToMove.XPosition = fixedElement.XPosition - distance;
            }
            else
            {
                elementToMove.XPosition = fixedElement.XPosition + distance;
            }
        }

        static void UpdateSliderLabel(GraphElement element, Slide slider, Label sliderlabel)
        {
            // A bound and selected trace colors the slide pointer and caption with its line color.
            // Its offset limits are refreshed before UpdateSlider reads them into the slide range.
            if (element != null && element.Trace.Style.IsSelected)
            {
                slider.PointerColor = element.Trace.Style.LineColor;
                sliderlabel.ForeColor = element.Trace.Style.LineColor;
                sliderlabel.Text = string.Format(CultureInfo.CurrentCulture,
                                                 SliderLabelFormat,
                                                 element.Trace.SignalDescription,
                                                 element.Trace.SignalUnits,
                                                 R.Control_DataTrace_Division);

                element.UpdateOffsetLimits();
                UpdateSlider(element, slider);
            }
            else
            {
                // Any other case blanks the slide with the same 0 to 0.1 empty state that
                // ClearPlotArea uses.
                slider.PointerColor = Color.White;
                slider.Range = new Range(0, 0.1);
                slider.Value = 0;
                sliderlabel.Text = string.Empty;
            }
        }

        /// <summary>
        /// Takes the field by ref so that the visibleLeft or visibleRight field itself is cleared.
        /// The trace's IsSelectedLeft or IsSelectedRight flag is not touched.
        /// </summary>
        static void ReleaseSlider(ref GraphElement element, Slide slider, Label sliderLabel)
        {
            if (element != null)
            {
                element = null;
                UpdateSliderLabel(null, slider, sliderLabel);
            }
        }

        /// <summary>
        /// Handles the PropertyChanged event of the event aggregator
        /// </summary>
        /// <param name="sender">The changed trace plot</param>
        /// <param name="e">Event arguments</param>
        void OnEventAggregatorPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only changes whose sender is a trace plot and that carry a property name are
            // handled.
            var plot = sender as ICATracePlot;

            if (e == null || string.IsNullOrEmpty(e.PropertyName) || plot == null)
            {
                return;
            }

            switch (e.PropertyName)
            {
                case TracePlotProperty.PropertySignalValue:
                    // A signal value change on a current trace recomputes the default offsets and
                    // applies them, but only while the controller reports no current data.
                    if (dataTraceManager != null && mainViewController != null && dataTraceManager.CurrentTraceCapture.Traces.Contains(plot))
                    {
                        if (!mainViewController.HasCurrentData())
                        {
                            RepositionPlots(true);
                        }
                    }
                    break;
                case TracePlotProperty.PropertyIsSelected:
                case TracePlotProperty.PropertyLineColor:
                    // The colors are refreshed first. The full caption is rebuilt only for the
                    // side whose bound trace is still selected for that side.
                    UpdateSliderColor(plot.Style);

                    if (visibleRight != null && (plot == visibleRight.Trace) && plot.Style.IsSelectedRight)
                    {
                        UpdateSliderLabel(visibleRight, RightSlider, RightSliderLabel);
                    }
                    else if (visibleLeft != null && (plot == visibleLeft.Trace) && plot.Style.IsSelectedLeft)
                    {
                        UpdateSliderLabel(visibleLeft, LeftSlider, LeftSliderLabel);
                    }
                    break;
                case TracePlotProperty.PropertyMinimumTimestampPoint:
                    // The axis minimum follows the plot's earliest timestamp whenever it changes.
                    if (axisSettings != null)
                    {
                        axisSettings.AxisMinimum = plot.MinimumTimestampPoint.Timestamp;
                    }
                    break;
                case TracePlotProperty.PropertyMaximumTimestampPoint:
                    // CheckIfResetXAxis returning true means every trace has a zero maximum, and
                    // then the axis maximum is not updated.
                    if (axisSettings != null && !CheckIfResetXAxis(plot.MaximumTimestampPoint.Timestamp))
                    {
                        if (!plot.IsHistory || ((dataTraceManager.TraceType & TraceType.Review) != 0))
                        {
                            // Saved traces are matched with Contains on the index string, so any
                            // saved trace whose index contains the plot's index as a substring
                            // counts. After that, AxisMaximum is assigned the plot's own maximum,
                            // and that value is the one it keeps.
                            if (mainViewController.HasHistoryData())
                            {
                                var currentPlot = dataTraceManager.TraceCaptureCollection[0].Traces
                                                      .FirstOrDefault(
                                                          trace => trace.MonitoredParameter.Index.Contains(plot.MonitoredParameter.Index));
                                if (currentPlot != null)
                                {
                                    axisSettings.AxisMaximum = currentPlot.MaximumTimestampPoint.Timestamp;
                                }
                            }

                            axisSettings.AxisMaximum = plot.MaximumTimestampPoint.Timestamp;
                        }
                    }
                    break;
                case TracePlotProperty.PropertyOffset:
                case TracePlotProperty.PropertyOffsetMinimum:
                case TracePlotProperty.PropertyOffsetMaximum:
                    // Offset or limit changes refresh whichever slide the plot is selected for.
                    // The left side is checked first.
                    if (plot.Style.IsSelectedLeft)
                    {
                        UpdateSlider(visibleLeft, LeftSlider);
                    }
                    else if (plot.Style.IsSelectedRight)
                    {
                        UpdateSlider(visibleRight, RightSlider);
                    }
                    break;
            }
        }

        /// <summary>
        /// Any change in the aggregator's collection re-applies the cutoff points and refreshes the
        /// default plot.
        /// </summary>
        void OnEventAggregatorCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            UpdateCutOffPoint();
            UpdateDefaultPlot();
        }

        void UpdateDefaultPlot()
        {
            // The default plot is kept only for one-shot traces. It is filled while current data
            // exists and emptied otherwise.
            if ((dataTraceManager.TraceType & TraceType.OneShot) != 0)
            {
                if (mainViewController.HasCurrentData())
                {
                    FillDefaultPlot();
                }
                else
                {
                    defaultScatterPlot.ClearData();
                }
            }
        }

        void UpdateCutOffPoint()
        {
            // Cutoff points are re-shown only in logarithmic mode with the cutoff option active.
            // Hiding is left to ShowCutoffPoint(false) and OnGraphElementClearedData.
            if (((dataTraceManager.TraceType & TraceType.Logarithmic) != 0) &&
                mainViewController.Properties[PropertiesConstants.CutoffPoint].Activated)
            {
                ShowCutoffPoint(true);
            }
        }

        void InitializeXAxisSettings()
        {
            // Logarithmic traces get the logarithmic subclass, which the graph elements then
            // receive.
            axisSettings = (dataTraceManager.TraceType & TraceType.Logarithmic) != 0
                              ? new LogarithmicXAxisProperties()
                              : new XAxisProperties();

            axisSettings.Initialize(defaultXAxis);
            axisSettings.NumberOfDivisions = NumberOfXAxisDivisions;

            // When several flags are set, one-shot takes precedence over monitor, and monitor over
            // logarithmic, for the display type. With none of them set, the default display type
            // of the settings object stays.
            if ((dataTraceManager.TraceType & TraceType.OneShot) != 0)
            {
                axisSettings.DisplayType = AxisDisplayType.Relative;
            }
            else if ((dataTraceManager.TraceType & TraceType.Monitor) != 0)
            {
                axisSettings.DisplayType = AxisDisplayType.Absolute;
            }
            else if ((dataTraceManager.TraceType & TraceType.Logarithmic) != 0)
            {
                axisSettings.DisplayType = AxisDisplayType.Logarithmic;
            }

            // Auto-scroll to the newest data is on only for a monitor trace that is not in review.
            axisSettings.ScrollToLast = ((dataTraceManager.TraceType & TraceType.Monitor) != 0) &&
                                        ((dataTraceManager.TraceType & TraceType.Review) == 0);

            // Logarithmic axes get dashed lines. Other axes get no line style.
            axisSettings.LineStyle = (dataTraceManager.TraceType & TraceType.Logarithmic) != 0 ? LineStyleOption.Dash : LineStyleOption.Null;
            axisSettings.Caption = axisSettings.Units;
            axisSettings.LineColor = verticalGridColor;
            // These subscriptions keep the time scroll bar and caption in sync and report errors
            // raised by the axis settings as dialogs.
            axisSettings.PropertyChanged += OnXAxisSettingsPropertyChanged;
            axisSettings.ErrorOccurred += OnSettingsErrorOccurred;

            // The controller receives the same settings object, so changes made on either side are
            // seen by both.
            mainViewController.XAxisSettings = axisSettings;
            UpdateTimeSlider();
        }

        void InitializeDefaultGraphObjects()
        {
            defaultYAxis.Visible = false;
            // The default Y axis stays hidden and serves only as the fixed 0 to N division scale.
            // The pan and zoom handlers restore this range after every interaction.
            defaultYAxis.Range = new Range(0, NumberOfYDivisions);
            defaultScatterPlot.ClearData();
        }

        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", MessageId = "0")]
        void InitializeCursorObjects()
        {
            // Each user cursor wraps its own native XYCursor added to the graph, and starts out
            // tied to the default scatter plot. The PropertyChanged subscription is what drives
            // snapping to a selected trace and parallel movement.
            var nativeCursor = new XYCursor();
            GraphControl.Cursors.Add(nativeCursor);
            cursor1 = new CursorElement { Name = "C1" };
            cursor1.Initialize(nativeCursor, defaultScatterPlot, mainViewController.EventAggregator);
            cursor1.LineColor = Color.White;
            cursor1.LineStyle = LineStyleOption.Solid;
            cursor1.LineWidth = 2;
            cursor1.PointStyle = PointStyleOption.Plus;
            cursor1.PropertyChanged += OnCursorElementPropertyChanged;

            // The controller shares these cursor objects, so its changes to them reach this
            // control through OnCursorElementPropertyChanged.
            mainViewController.Cursor1 = cursor1;

            var otherNativeCursor = new XYCursor();
            GraphControl.Cursors.Add(otherNativeCursor);
            cursor2 = new CursorElement { Name = "C2" };
            cursor2.Initialize(otherNativeCursor, defaultScatterPlot, mainViewController.EventAggregator);
            cursor2.LineColor = Color.LimeGreen;
            cursor2.LineStyle = LineStyleOption.Solid;
            cursor2.LineWidth = 2;
            cursor2.PointStyle = PointStyleOption.Plus;
            cursor2.PropertyChanged += OnCursorElementPropertyChanged;

            mainViewController.Cursor2 = cursor2;
        }

        void BindLeftSliderTo(GraphElement graph)
        {
            // Re-binding the same element does nothing. A different element is bound only if its
            // trace is already marked for the left side.
            if (visibleLeft == graph)
            {
                return;
            }

            if (graph.Trace.Style.IsSelectedLeft)
            {
                // The previously bound trace is unmarked, so at most one trace is selected for the
                // left slide when both bindings go through here.
                if (visibleLeft != null)
                {
                    visibleLeft.Trace.Style.IsSelectedLeft = false;
                }

                visibleLeft = graph;

                UpdateSliderLabel(graph, LeftSlider, LeftSliderLabel);
            }
        }

        void BindRightSliderTo(GraphElement graph)
        {
            // Mirror of BindLeftSliderTo for the right slide and IsSelectedRight.
            if (visibleRight == graph)
            {
                return;
            }

            if (graph.Trace.Style.IsSelectedRight)
            {
                if (visibleRight != null)
                {
                    visibleRight.Trace.Style.IsSelectedRight = false;
                }

                visibleRight = graph;

                UpdateSliderLabel(graph, RightSlider, RightSliderLabel);
            }
        }

        /// <summary>
        /// save color settings of graph for later use
        /// </summary>
        /// <param name="xmlTextWriter"></param>
        void SaveGraphColors(XmlWriter xmlTextWriter)
        {
            // Writes a GRAPH_COLORS element with one child per area, each wrapping a color
            // element. The loader reads the first child of each area node, so the color element
            // must stay first.
            xmlTextWriter.WriteStartElement(GraphColorsNodeName);

            xmlTextWriter.WriteStartElement(GraphBackgoundNodeName);
            xmlTextWriter.WriteStartElement("color");
            // ColorTranslator.ToHtml writes known colors by name, for example "Black", and other
            // colors in hexadecimal #RRGGBB form. ColorTranslator.FromHtml reads both forms back.
            xmlTextWriter.WriteString(ColorTranslator.ToHtml(plotAreaBackColor));
            xmlTextWriter.WriteEndElement();
            xmlTextWriter.WriteEndElement();

            xmlTextWriter.WriteStartElement(GraphForegoundNodeName);
            xmlTextWriter.WriteStartElement("color");
            xmlTextWriter.WriteString(ColorTranslator.ToHtml(plotAreaForeColor));
            xmlTextWriter.WriteEndElement();
            xmlTextWriter.WriteEndElement();

            xmlTextWriter.WriteStartElement(GraphHorizontalGridNodeName);
            xmlTextWriter.WriteStartElement("color");
            xmlTextWriter.WriteString(ColorTranslator.ToHtml(horizontalGridColor));
            xmlTextWriter.WriteEndElement();
            xmlTextWriter.WriteEndElement();

            xmlTextWriter.WriteStartElement(GraphVerticalGridNodeName);
            xmlTextWriter.WriteStartElement("color");
            xmlTextWriter.WriteString(ColorTranslator.ToHtml(verticalGridColor));
            xmlTextWriter.WriteEndElement();
            xmlTextWriter.WriteEndElement();

            xmlTextWriter.WriteEndElement();
        }

        /// <summary>
        /// save cursor positions for later use
        /// </summary>
        /// <param name="xmlTextWriter"></param>
        void SaveCursors(XmlWriter xmlTextWriter)
        {
            // Writes a CURSORS element with one cursor element per user cursor, with id 1 or 2. On
            // load, cursor elements are found by tag name anywhere in the document.
            xmlTextWriter.WriteStartElement("CURSORS");
            xmlTextWriter.WriteComment("Cursor Properties. ");

            xmlTextWriter.WriteStartElement("cursor");
            xmlTextWriter.WriteAttributeString("id", "1");
            xmlTextWriter.WriteStartElement("color");
            xmlTextWriter.WriteString(ColorTranslator.ToHtml(cursor1.LineColor));
            xmlTextWriter.WriteEndElement();
            xmlTextWriter.WriteStartElement("lineStyle");
            // Styles are stored as numeric codes from StyleConversions and mapped back with the
            // matching ByCode methods on load.
            xmlTextWriter.WriteValue(StyleConversions.GetLineStyleCode(cursor1.LineStyle));
            xmlTextWriter.WriteEndElement();
            xmlTextWriter.WriteStartElement("pointStyle");
            xmlTextWriter.WriteValue(StyleConversions.GetPointStyleCode(cursor1.PointStyle));
            xmlTextWriter.WriteEndElement();
            xmlTextWriter.WriteStartElement("width");
            // Width is an integer, so the culture used here does not change the digits, and the
            // loader's int.TryParse reads it back.
            xmlTextWriter.WriteString(cursor1.LineWidth.ToString(CultureInfo.CurrentCulture));
            xmlTextWriter.WriteEndElement();
            xmlTextWriter.WriteEndElement();

            xmlTextWriter.WriteStartElement("cursor");
            xmlTextWriter.WriteAttributeString("id", "2");
            xmlTextWriter.WriteStartElement("color");
            xmlTextWriter.WriteString(ColorTranslator.ToHtml(cursor2.LineColor));
            xmlTextWriter.WriteEndElement();
            xmlTextWriter.WriteStartElement("lineStyle");
            xmlTextWriter.WriteValue(StyleConversions.GetLineStyleCode(cursor2.LineStyle));
            xmlTextWriter.WriteEndElement();
            xmlTextWriter.WriteStartElement("pointStyle");
            xmlTextWriter.WriteValue(StyleConversions.GetPointStyleCode(cursor2.PointStyle));
            xmlTextWriter.WriteEndElement();
            xmlTextWriter.WriteStartElement("width");
            xmlTextWriter.WriteString(cursor2.LineWidth.ToString(CultureInfo.CurrentCulture));
            xmlTextWriter.WriteEndElement();
            xmlTextWriter.WriteEndElement();

            xmlTextWriter.WriteEndElement();
        }

        void FillDefaultPlot()
        {
            // The plot is rebuilt only when it holds fewer points than the controller's maximum,
            // and an existing fill is kept otherwise. The points are evenly spaced in X at the
            // sampling interval, all at Y 0. For example, a maximum of 4 with sampling 0.5 gives X
            // values 0, 0.5, 1.0 and 1.5.
            int maximumPointNumber = mainViewController.TraceMaximumPointNumber;

            if (defaultScatterPlot.HistoryCount < maximumPointNumber)
            {
                // ReSharper disable PossibleLossOfFraction
                defaultScatterPlot.HistoryCapacity = maximumPointNumber;
                double timespacing = mainViewController.SamplingValue;
                double timestamp = 0;

                defaultScatterPlot.ClearData();

                for (int i = 0; i < maximumPointNumber; i++)
                {
                    defaultScatterPlot.PlotXYAppend(timestamp, 0);
                    timestamp += timespacing;
                }

                // ReSharper restore PossibleLossOfFraction
            }
        }

        void AddHistoryGraphs(ICATraceCapture capture)
        {
            // Every trace gets its own Y axis and two scatter plots that share the default X axis
            // and that Y axis. Both plots and the axis are added to the graph before the element
            // is initialized with them.
            foreach (ICATracePlot plot in capture.Traces)
            {
                var yaxis = new YAxis();
                var plotLeft = new ScatterPlot(defaultXAxis, yaxis);
                var plotRight = new ScatterPlot(defaultXAxis, yaxis);

                GraphControl.YAxes.Add(yaxis);

                GraphControl.Plots.Add(plotLeft);
                GraphControl.Plots.Add(plotRight);

                var graph = new GraphElement(plot)
                {
                    MinimumTimeGetter = GetMinimumTraceTime,
                    IsReviewMode = GetIsReviewMode,
                    IsMonitoringMode = GetIsMonitoringMode
                };

                // The handler is attached and the element is put in graphList before
                // InitializeGraph runs, so events raised during initialization reach
                // OnGraphElementPropertyChanged with the element already in the list.
                graph.PropertyChanged += OnGraphElementPropertyChanged;
                graphList.Add(graph);

                graph.InitializeGraph(plotLeft, plotRight,
                                      axisSettings, mainViewController.EventAggregator, NumberOfYDivisions);

                // In logarithmic mode, gain traces get an extra native cursor used as a cutoff
                // marker. It takes the trace's look and stays hidden until ShowCutoffPoint shows
                // it.
                if ((((dataTraceManager.TraceType & TraceType.Logarithmic) > 0)))
                {
                    //Create cutOffPoint here
                    if ((plot.MonitoredParameter.Roles.Contains(ParameterConstants.GainRole) ||
                         plot.MonitoredParameter.Roles.Contains(ParameterConstants.GainHistoryRole)))
                    {
                        var nativeCursor = new XYCursor();

                        GraphControl.Cursors.Add(nativeCursor);

                        var xyCursor = new CursorElement();
                        xyCursor.Initialize(nativeCursor, defaultScatterPlot, mainViewController.EventAggregator);
                        xyCursor.InheritTraceProperties = true;
                        graph.Cursor = xyCursor;
                        xyCursor.IsaPoint = true;
                        xyCursor.IsVisible = false;
                    }

                    // In logarithmic mode, history traces start deselected while reference traces
                    // are switched off.
                    if (!mainViewController.Properties[PropertiesConstants.ReferenceTraces].Activated
                        && plot.IsHistory)
                    {
                        plot.Style.IsSelected = false;
                    }
                }
            }
        }

        /// <summary>
        /// Handed to each GraphElement as a callback, so the elements read the mode live from the
        /// manager's flags.
        /// </summary>
        bool GetIsReviewMode()
        {
            return ((dataTraceManager.TraceType & TraceType.Review) != 0);
        }

        bool GetIsMonitoringMode()
        {
            return ((dataTraceManager.TraceType & TraceType.Monitor) != 0);
        }

        /// <summary>
        /// Earliest timestamp over current traces that have points. If none has points,
        /// double.MaxValue is returned.
        /// </summary>
        double GetMinimumTraceTime()
        {
            var minTimestamp = double.MaxValue;

            foreach (ICATracePlot plot in dataTraceManager.CurrentTraceCapture.Traces)
            {
                if (plot.HasPoints && plot.MinimumTimestampPoint.Timestamp < minTimestamp)
                {
                    minTimestamp = plot.MinimumTimestampPoint.Timestamp;
                }
            }

            return minTimestamp;
        }

        void CalculateDefaultOffset(int analogueOffset, bool setOffset)
        {
            // Digital traces are stacked one division apart from 0, with separate counters for
            // history and non-history traces. Analog traces all share analogueOffset. For example,
            // two digital current traces, one digital history trace and one analog trace with an
            // offset of 11 give 0, 1, 0 and 11.
            int digitalCounter = 0;
            int historyCounter = 0;

            List<ICATracePlot> plotList = new List<ICATracePlot>(dataTraceManager.CurrentTraceCapture.Traces);
            // The current capture's traces come first, then those of the capture at index 0 of the
            // collection. Which counter a digital trace uses depends on its IsHistory flag, not on
            // the capture it came from.
            plotList.AddRange(dataTraceManager.TraceCaptureCollection[0].Traces);

            foreach (ICATracePlot plot in plotList)
            {
                if (plot.IsDigital)
                {
                    if (plot.IsHistory)
                    {
                        plot.Style.OffsetDefault = historyCounter;
                        historyCounter++;
                    }
                    else
                    {
                        plot.Style.OffsetDefault = digitalCounter;
                        digitalCounter++;
                    }
                }
                else
                {
                    plot.Style.OffsetDefault = analogueOffset;
                }

                // With setOffset false only the defaults change, so offsets already set by the
                // user are kept.
                if (setOffset)
                {
                    plot.Style.Offset = plot.Style.OffsetDefault;
                }
            }
        }

        void CalculateYDivisions()
        {
            if ((dataTraceManager.TraceType & TraceType.OneShot) != 0)
            {
                // One-shot traces need room for each digital trace plus three spare divisions, and
                // the first candidate larger than that is used. For example, 8 digital traces give
                // 11, so the count becomes 15. With 22 or more digital traces no candidate fits,
                // and the count is left unchanged.
                int numberOfDigitalPlots = dataTraceManager.CurrentTraceCapture.Traces.Count(trace => trace.IsDigital);
                int totalPlots = (numberOfDigitalPlots + 3);

                for (int divisions = MinimumYAxisDivisions; divisions < MaximumYAxisDivisions; divisions += 5)
                {
                    if (totalPlots < divisions)
                    {
                        NumberOfYDivisions = divisions;
                        break;
                    }
                }
            }
            else if ((dataTraceManager.TraceType & TraceType.Monitor) != 0)
            {
                NumberOfYDivisions = MinimumYAxisDivisions;
            }
            else
            {
                // Neither one-shot nor monitor: four divisions.
                NumberOfYDivisions = 4;
            }
        }

        bool CheckIfResetXAxis(double timeStamp)
        {
            var reset = false;

            // A reset is considered only outside monitor mode and only for an exact zero
            // timestamp. graphList must not be empty then, because Max over an empty sequence
            // throws.
            if (((dataTraceManager.TraceType & TraceType.Monitor) ==
                 0) &&
                (timeStamp ==
                 0))
            {
                double maxTimestamp = graphList.Max(element => element.Trace.MaximumTimestampPoint.Timestamp);

                // True when the largest maximum over all graph elements is effectively zero,
                // meaning no trace has advanced past time zero.
                if (Math.Abs(maxTimestamp) < double.Epsilon)
                {
                    reset = true;
                }
            }

            return reset;
        }

        void OnCursorElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Cursor events may arrive from another thread. They are re-posted synchronously onto
            // the UI thread before any control is touched.
            if (InvokeRequired)
            {
                Invoke(new PropertyChangedDelegate(OnCursorElementPropertyChanged), new[] {sender, e});
                return;
            }

            var element = sender as CursorElement;
            if (element == null || e == null || string.IsNullOrEmpty(e.PropertyName))
            {
                return;
            }

            switch (e.PropertyName)
            {
                // A trace selection change snaps the cursor to that trace. Position changes may
                // drag the other cursor along.
                case CursorElement.PropertySelectedTrace:
                    SnapCursors(element);
                    break;

                case CursorElement.PropertyXPosition:
                case CursorElement.PropertyYPosition:
                    UpdateParallelCursor(element);
                    break;
            }
        }

        int GetAnalogueOffset()
        {
            int offset;

            // The count covers every digital trace in the current capture. It is only used when at
            // least one digital trace qualifies: in review, one with points in the current or
            // first saved capture, and otherwise one whose style is not read-only.
            int digitalPlots = dataTraceManager.CurrentTraceCapture.Traces.Count(tracePlot => tracePlot.IsDigital);

            bool hasDigitalPlots;

            if ((dataTraceManager.TraceType & TraceType.Review) != 0)
            {
                hasDigitalPlots = dataTraceManager.CurrentTraceCapture.Traces.Any(plot => plot.IsDigital && plot.HasPoints) ||
                                  dataTraceManager.TraceCaptureCollection[0].Traces.Any(plot => plot.IsDigital && plot.HasPoints);
            }
            else
            {
                hasDigitalPlots = dataTraceManager.CurrentTraceCapture.Traces.Any(plot => plot.IsDigital && (!plot.Style.IsReadOnly)) ||
                                  dataTraceManager.TraceCaptureCollection[0].Traces.Any(plot => plot.IsDigital && (!plot.Style.IsReadOnly));
            }

            int digital = 0;
            if (hasDigitalPlots)
            {
                digital = digitalPlots;
            }

            if ((dataTraceManager.TraceType & TraceType.OneShot) != 0)
            {
                if (digital > 0)
                {
                    // Analog traces sit in the middle of the free divisions above the digital
                    // stack, with integer division. For example, 15 divisions and 8 digital traces
                    // leave 6 blanks, giving an offset of 15 - 1 - 3 = 11.
                    int graphBlanks = NumberOfYDivisions - digital - 1;

                    offset = NumberOfYDivisions - 1 - (graphBlanks / 2);
                }
                else
                {
                    // With no digital traces, analog traces sit at mid-height, for example 5 of 10
                    // divisions.
                    offset = NumberOfYDivisions / 2;
                }
            }
            else if ((dataTraceManager.TraceType & TraceType.Monitor) != 0)
            {
                // Monitor mode uses a fixed offset of 5 and other modes 3, matching their fixed
                // division counts of 10 and 4.
                offset = 5;
            }
            else
            {
                offset = 3;
            }

            return offset;
        }

        bool UpdateXAxisRange(bool fixLimits)
        {
            // When fixLimits is set, a failed FixLimits skips FixRange. The result is true only
            // when FixRange succeeds.
            bool zoomed = fixLimits ? axisSettings.FixLimits() : true;

            if (zoomed)
            {
                zoomed = axisSettings.FixRange();
            }

            return zoomed;
        }

        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", MessageId = "0")]
        void OnGraphControlPerformedPan(object sender, ActionEventArgs e)
        {
            // The graph's own pan moves the axes, so the default Y axis is put back to its 0 to N
            // scale. Each element then applies the pan to its own trace through PanInY.
            defaultYAxis.Range = new Range(0, NumberOfYDivisions);

            // The X range is checked against the limits after a pan. Its result is ignored, so no
            // zoom error is shown for a pan.
            UpdateXAxisRange(true);

            foreach (GraphElement element in graphList)
            {
                if (element != null)
                {
                    element.PanInY();
                }
            }
        }

        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", MessageId = "0")]
        void OnGraphControlPerformedZoom(object sender, ActionEventArgs e)
        {
            defaultYAxis.Range = new Range(0, NumberOfYDivisions);

            // The current default interaction mode tells which axes the user zoomed. XY zoom
            // counts as both.
            bool isYZoom = GraphControl.InteractionModeDefault == GraphDefaultInteractionMode.ZoomY ||
                           GraphControl.InteractionModeDefault == GraphDefaultInteractionMode.ZoomXY;

            bool isXZoom = GraphControl.InteractionModeDefault == GraphDefaultInteractionMode.ZoomX ||
                           GraphControl.InteractionModeDefault == GraphDefaultInteractionMode.ZoomXY;

            bool zoomed = false;
            if (isXZoom)
            {
                // After an X zoom only FixRange runs, without first fixing the limits as a pan
                // does.
                zoomed = UpdateXAxisRange(false);
            }

            bool yzoomed = false;
            if (isYZoom)
            {
                foreach (GraphElement element in graphList)
                {
                    if (element != null)
                    {
                        // The non-short-circuit |= lets every element attempt its Y zoom even
                        // after one has succeeded.
                        yzoomed |= element.ZoomInY();
                    }
                }
            }

            // The zoom-limit error appears only when neither the X range nor any element's Y zoom
            // took effect.
            if (!yzoomed && !zoomed)
            {
                ShowZoomError();
            }
        }

        void OnGraphElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Element events are marshalled to the UI thread in the same way as cursor events.
            if (InvokeRequired)
            {
                Invoke(new PropertyChangedDelegate(OnGraphElementPropertyChanged), new[] {sender, e});
                return;
            }

            var element = sender as GraphElement;
            if (element == null || e == null || string.IsNullOrEmpty(e.PropertyName))
            {
                return;
            }

            switch (e.PropertyName)
            {
                case GraphElement.PropertyIsVisibleLeft:
                    // An element reporting itself visible on the left tries to take the left
                    // slide. One that stops being visible there releases the slide only if it was
                    // the bound one.
                    if (element.IsVisibleLeft)
                    {
                        BindLeftSliderTo(element);
                    }
                    else if (element == visibleLeft)
                    {
                        ReleaseSlider(ref visibleLeft, LeftSlider, LeftSliderLabel);
                    }
                    break;
                case GraphElement.PropertyIsVisibleRight:
                    if (element.IsVisibleRight)
                    {
                        BindRightSliderTo(element);
                    }
                    else if (element == visibleRight)
                    {
                        ReleaseSlider(ref visibleRight, RightSlider, RightSliderLabel);
                    }
                    break;
                case GraphElement.PropertyIsVisible:
                    // The cutoff marker follows its element's visibility only while the cutoff
                    // option is active.
                    if (element.Cursor != null && element.Cursor.IsaPoint && mainViewController.Properties[PropertiesConstants.CutoffPoint].Activated)
                    {
                        element.Cursor.IsVisible = element.IsVisible;
                    }
                    break;
                case GraphElement.Painted:
                    OnGraphElementPaintedData(element);
                    break;
                case GraphElement.Cleared:
                    OnGraphElementClearedData();
                    break;
            }
        }

        void OnGraphElementPaintedData(GraphElement element)
        {
            // The first element painted with items makes the X axis visible and applies the stored
            // grid flags that VerticalGridlines could not apply earlier.
            if (!axisSettings.Visible && element.Trace.NumberOfTraceItems > 0)
            {
                axisSettings.Visible = true;
                axisSettings.MajorLinesVisible = verticalGridVisible;
                axisSettings.MinorLinesVisible = (((dataTraceManager.TraceType & TraceType.Logarithmic) != 0) && verticalGridVisible);
            }
        }

        void OnGraphElementClearedData()
        {
            // The X axis is hidden again only when no element has any trace items left.
            if (axisSettings.Visible)
            {
                int dataCount = graphList.Count(graph => graph.Trace.NumberOfTraceItems > 0);

                if (dataCount == 0)
                {
                    axisSettings.Visible = false;
                }
            }

            // Clearing data also hides every cutoff marker and hides both user cursors, unbinding
            // them from their traces.
            if ((dataTraceManager.TraceType & TraceType.Logarithmic) > 0)
            {
                foreach (GraphElement element in graphList)
                {
                    if (element.Cursor != null && element.Cursor.IsaPoint)
                    {
                        element.Cursor.IsVisible = false;
                    }
                }
            }

            cursor1.IsVisible = false;
            cursor1.SelectedTrace = null;
            cursor2.IsVisible = false;
            cursor2.SelectedTrace = null;
        }

        void LoadTraceData()
        {
            // The list is created even without a manager, so later loops over graphList do not
            // meet null in design mode.
            graphList = new List<GraphElement>();

            if (dataTraceManager == null)
            {
                return; //Design mode
            }

            // The division count is computed before offsets, because GetAnalogueOffset reads it.
            // Offsets are computed with setOffset false, so offsets already stored are kept.
            CalculateYDivisions();

            RepositionPlots(false);

            // Saved captures are added before the current one, so graphList holds the history
            // elements first.
            foreach (ICATraceCapture capture in dataTraceManager.TraceCaptureCollection)
            {
                AddHistoryGraphs(capture);
            }

            AddHistoryGraphs(dataTraceManager.CurrentTraceCapture);

            // The elements, sliders and default plot are refreshed only after all elements exist.
            UpdateGraphProperties();
            UpdateSliders();
            UpdateDefaultPlot();
        }

        /// <summary>
        /// Pushes the current division count to every element. This repeats what the
        /// NumberOfYDivisions setter does, without changing the count.
        /// </summary>
        void UpdateGraphProperties()
        {
            if (graphList != null)
            {
                foreach (GraphElement graph in graphList)
                {
                    graph.GraphNumberOfDivisions = NumberOfYDivisions;
                }
            }
        }

        void UpdateSliders()
        {
            // Refreshes a slide for each current trace selected for that side. Until a slide is
            // bound its field is null, and UpdateSlider returns at once.
            foreach (ICATracePlot plot in dataTraceManager.CurrentTraceCapture.Traces)
            {
                if (plot.Style.IsSelectedLeft)
                {
                    UpdateSlider(visibleLeft, LeftSlider);
                }
                else if (plot.Style.IsSelectedRight)
                {
                    UpdateSlider(visibleRight, RightSlider);
                }
            }
        }

        void ProcessXmlCursorAtributes(XmlDocument xmlDocument)
        {
            XmlNodeList nodeList = xmlDocument.GetElementsByTagName("cursor");
            foreach (XmlNode node in nodeList)
            {
                XmlNodeList childNodeList = node.ChildNodes;
                // The id is parsed with the invariant culture and must be present and numeric,
                // otherwise parsing throws. Ids other than 1 and 2 are read but change nothing.
                int cursorId = int.Parse(node.Attributes["id"].InnerText, CultureInfo.InvariantCulture);
                foreach (XmlNode childNode in childNodeList)
                {
                    switch (childNode.Name)
                    {
                        case "color":
                            // A color text that ColorTranslator cannot read raises a
                            // FormatException, which is swallowed so the cursor keeps its current
                            // color.
                            try
                            {
                                if (cursorId == 1)
                                {
                                    cursor1.LineColor = ColorTranslator.FromHtml(childNode.InnerText);
                                }
                                if (cursorId == 2)
                                {
                                    cursor2.LineColor = ColorTranslator.FromHtml(childNode.InnerText);
                                }
                            }
                            catch (FormatException)
                            {
                            }
                            break;
                        case "lineStyle":
                            int lineStyle;
                            // Non-numeric style and width values are skipped and leave the cursor
                            // as it was.
                            if (int.TryParse(childNode.InnerText, out lineStyle))
                            {
                                if (cursorId == 1)
                                {
                                    cursor1.LineStyle = (StyleConversions.GetLineStyleByCode(lineStyle));
                                }
                                if (cursorId == 2)
                                {
                                    cursor2.LineStyle = (StyleConversions.GetLineStyleByCode(lineStyle));
                                }
                            }
                            break;
                        case "pointStyle":
                            int pointStyle;
                            if (int.TryParse(childNode.InnerText, out pointStyle))
                            {
                                if (cursorId == 1)
                                {
                                    cursor1.PointStyle = (StyleConversions.GetPointStyleByCode(pointStyle));
                                }
                                if (cursorId == 2)
                                {
                                    cursor2.PointStyle = (StyleConversions.GetPointStyleByCode(pointStyle));
                                }
                            }
                            break;
                        case "width":
                            int width;
                            if (int.TryParse(childNode.InnerText, out width))
                            {
                                if (cursorId == 1)
                                {
                                    cursor1.LineWidth = (width);
                                }
                                if (cursorId == 2)
                                {
                                    cursor2.LineWidth = (width);
                                }
                            }
                            break;
                    }
                }
            }
        }

        void ProcessXmlPlotAtributes(XmlDocument xmlDocument)
        {
            XmlNodeList nodeList = xmlDocument.GetElementsByTagName(GraphColorsNodeName);
            // Only the first GRAPH_COLORS element is read. Each area node's first child holds the
            // color text.
            XmlNodeList childNodeList = nodeList[0].ChildNodes;

            foreach (XmlNode childNode in childNodeList)
            {
                XmlNode colorNode = childNode.FirstChild;
                switch (childNode.Name)
                {
                    case GraphBackgoundNodeName:
                        try
                        {
                            // Loaded colors go through ChangeGraphColors, so both the stored field
                            // and the visible controls are updated. A color text that cannot be
                            // read is skipped.
                            ChangeGraphColors(GraphPropertyElement.Background, ColorTranslator.FromHtml(colorNode.InnerText));
                        }
                        catch (FormatException)
                        {
                        }
                        break;
                    case GraphForegoundNodeName:
                        try
                        {
                            ChangeGraphColors(GraphPropertyElement.Foreground, ColorTranslator.FromHtml(colorNode.InnerText));
                        }
                        catch (FormatException)
                        {
                        }
                        break;
                    case GraphHorizontalGridNodeName:
                        try
                        {
                            ChangeGraphColors(GraphPropertyElement.HorizontalGrid, ColorTranslator.FromHtml(colorNode.InnerText));
                        }
                        catch (FormatException)
                        {
                        }
                        break;
                    case GraphVerticalGridNodeName:
                        try
                        {
                            ChangeGraphColors(GraphPropertyElement.VerticalGrid, ColorTranslator.FromHtml(colorNode.InnerText));
                        }
                        catch (FormatException)
                        {
                        }
                        break;
                }
            }
        }

        [SuppressMessage("Microsoft.Usage", "CA1804:RemoveUnusedLocals", MessageId = "plot")]
        void RemoveHistoryGraphs(ICATraceCapture capture)
        {
            // Elements are found by reference equality with the capture's trace objects. Traces
            // without an element are skipped.
            foreach (ICATracePlot plot in capture.Traces)
            {
                // A local copy of the loop variable for the lambda to capture.
                ICATracePlot auxPlot = plot;
                GraphElement graphElement = graphList.FirstOrDefault(element => element.Trace == auxPlot);
                if (graphElement != null)
                {
                    // The handler is detached and the element removed from graphList, then its two
                    // plots and its Y axis are taken off the graph.
                    graphElement.PropertyChanged -= OnGraphElementPropertyChanged;
                    graphList.Remove(graphElement);
                    graphControl.Plots.Remove(graphElement.Plot);
                    graphControl.Plots.Remove(graphElement.PlotOffset);
                    graphControl.YAxes.Remove((((XYPlot) (graphElement.Plot)).YAxis));
                }
            }

            // Offsets are recomputed and applied once, after all traces of the capture are gone.
            RepositionPlots(true);
        }

        void RepositionPlots(bool setOffset)
        {
            // Computes the analog offset from the current traces and division count, then assigns
            // default offsets to all traces.
            CalculateDefaultOffset(GetAnalogueOffset(), setOffset);
        }

        void ScatterGraphCursorChanged(object sender, EventArgs e)
        {
            // With no interaction mode set and no wait in progress, the pointer is reset to the
            // default cursor. The SizeAll, SizeNS and SizeWE resize cursors are left as they are.
            if (GraphControl.InteractionModeDefault == GraphDefaultInteractionMode.None &&
                (!waitCursorActive) &&
                GraphControl.Cursor != Cursors.SizeAll &&
                GraphControl.Cursor != Cursors.SizeNS &&
                GraphControl.Cursor != Cursors.SizeWE)
            {
                GraphControl.Cursor = Cursors.Default;
                CurrentCursor = Cursors.Default;
            }
        }

        void ScatterGraphDisplayEnter(object sender, EventArgs e)
        {
            // Entering the control moves keyboard focus to the left offset slide.
            LeftSlider.Select();
            LeftSlider.Focus();
        }

        void ScatterGraphDoubleClick(object sender, EventArgs e)
        {
            //Verificar se foi clicado em um eixo do YAxis
            YAxis axis = GraphControl.GetYAxisAt(GraphControl.PointToClient(Control.MousePosition).X,
                                                 GraphControl.PointToClient(Control.MousePosition).Y);
            XAxis xAxis = GraphControl.GetXAxisAt(GraphControl.PointToClient(Control.MousePosition).X,
                                                  GraphControl.PointToClient(Control.MousePosition).Y);

            if (axis != null)
            {
                if (axis.Position == YAxisPosition.Left && visibleLeft != null)
                {
                    // The editor receives the trace style itself. Scale and offset are captured
                    // first so they can be written back on any result other than OK.
                    var scale = visibleLeft.Trace.Style.Scale;
                    var offset = visibleLeft.Trace.Style.Offset;
                    scaleEditor = new ScaleEditorDialog {Text = R.Control_DataTrace_STR_YAXIS};

                    scaleEditor.Initialize(visibleLeft.Trace.Style, true);

                    DialogResult result = scaleEditor.ShowDialog();
                    if (result != DialogResult.OK)
                    {
                        visibleLeft.Trace.Style.Scale = scale;
                        visibleLeft.Trace.Style.Offset = offset;
                    }
                }

                if (axis.Position == YAxisPosition.Right && visibleRight != null)
                {
                    var scale = visibleRight.Trace.Style.Scale;
                    var offset = visibleRight.Trace.Style.Offset;

                    scaleEditor = new ScaleEditorDialog {Text = R.Control_DataTrace_STR_YAXIS};
                    scaleEditor.Initialize(visibleRight.Trace.Style, true);

                    DialogResult result = scaleEditor.ShowDialog();
                    if (result != DialogResult.OK)
                    {
                        visibleRight.Trace.Style.Scale = scale;
                        visibleRight.Trace.Style.Offset = offset;
                    }
                }
            }

            // The X scale editor is not offered for logarithmic axes. Cancelling restores only the
            // scale captured before the dialog opened.
            if (xAxis != null && axisSettings != null && axisSettings.DisplayType != AxisDisplayType.Logarithmic)
            {
                var scale = axisSettings.Scale;

                scaleEditor = new ScaleEditorDialog {Text = R.Control_DataTrace_STR_XAXIS};
                scaleEditor.Initialize(axisSettings, false);

                DialogResult result = scaleEditor.ShowDialog();
                if (result != DialogResult.OK)
                {
                    axisSettings.Scale = scale;
                }
            }
        }

        void OnSettingsErrorOccurred(object sender, ErrorDataEventArgs e)
        {
            // Errors reported by the X-axis settings are shown to the user as modal error dialogs.
            UtilityFunctions.ShowDialog(dataTraceManager, mainViewController.ParentApplication,
                                        e.ErrorMessage, CAMessageBoxButtons.Ok, CAMessageBoxIcon.Error, false);
        }

        void ShowZoomError()
        {
            UtilityFunctions.ShowDialog(dataTraceManager,
                                        mainViewController.ParentApplication,
                                        R.Control_DataTrace_ErrorZoomLimit, CAMessageBoxButtons.Ok, CAMessageBoxIcon.Error, false);
        }

        void SnapCursors(CursorElement cursorElement)
        {
            // The cursor is bound to the element whose trace is the one selected. If no element
            // matches, the binding is left as it was.
            if (cursorElement.SelectedTrace != null)
            {
                foreach (GraphElement graph in graphList)
                {
                    if (graph.Trace == cursorElement.SelectedTrace)
                    {
                        if (!cursorElement.IsLockedInPosition)
                        {
                            cursorElement.BoundGraphElement = graph;
                        }
                        else
                        {
                            // A locked cursor is unlocked for the rebind, moved to the
                            // controller's trigger position on its new trace, and locked again.
                            cursorElement.IsLockedInPosition = false;
                            cursorElement.BoundGraphElement = graph;

                            cursorElement.MoveCursor(mainViewController.TriggerPosition);
                            cursorElement.IsLockedInPosition = true;
                        }
                        break;
                    }
                }
            }
            else
            {
                // Clearing the trace selection unbinds the cursor from any element.
                cursorElement.BoundGraphElement = null;
            }
        }

        void OnTimeScrollScroll(object sender, ScrollEventArgs e)
        {
            // Only real movements count. Reaching the maximum leaves review mode, and any other
            // position enters it. The new offset then raises the settings' offset change, which
            // resyncs the scroll bar.
            if (e.OldValue != e.NewValue)
            {
                SetReviewMode(e.NewValue != timeScroll.Maximum);

                axisSettings.Offset = e.NewValue;
            }
        }

        void OnTraceCaptureCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                // On add, the default offsets are recomputed before the new capture's graphs are
                // created. On remove, each capture's graphs are taken out. Other collection
                // actions are ignored.
                case NotifyCollectionChangedAction.Add:
                    RepositionPlots(true);
                    foreach (ICATraceCapture capture in e.NewItems)
                    {
                        AddHistoryGraphs(capture);
                    }
                    break;
                case NotifyCollectionChangedAction.Remove:
                    foreach (ICATraceCapture capture in e.OldItems)
                    {
                        RemoveHistoryGraphs(capture);
                    }
                    break;
            }
        }

        void UpdateParallelCursor(CursorElement cursorElement)
        {
            // Parallel movement applies only while neither cursor is bound to a trace.
            if (cursor1.SelectedTrace != null || cursor2.SelectedTrace != null)
            {
                return;
            }

            // Each direction moves in parallel only when both cursors are visible and both show
            // lines in that direction.
            bool visibleCursors = cursor1.IsVisible && cursor2.IsVisible;
            bool verticalCursors = visibleCursors && cursor1.HasVerticalLine && cursor2.HasVerticalLine;
            bool horizontalCursors = visibleCursors && cursor1.HasHorizontalLine && cursor2.HasHorizontalLine;

            if (moveCursorsInParallel)
            {
                if (verticalCursors)
                {
                    double tempDiff = Math.Abs(cursor1.XPosition - cursor2.XPosition);
                    // Nothing moves when the current distance already matches the stored one
                    // within 1e-11. If moving the other cursor raises its own position event, this
                    // check stops the chain.
                    if (Math.Abs(tempDiff - verticalCursorDifference) > 0.00000000001)
                    {
                        if ((dataTraceManager.TraceType & TraceType.OneShot) != 0 &&
                            mainViewController.SamplingValue > 0)
                        {
                            // For one-shot traces the stored distance is rounded to whole samples,
                            // but it is adopted only when both cursors are snapped. For example, a
                            // distance of 0.37 at a sampling of 0.1 gives 4 steps, so the distance
                            // becomes 0.4.
                            double steps = Math.Round(verticalCursorDifference / mainViewController.SamplingValue);
                            double newDiff = steps * mainViewController.SamplingValue;
                            if (cursor1.IsSnapped && cursor2.IsSnapped &&
                                Math.Abs(newDiff - verticalCursorDifference) > 0.00000000001)
                            {
                                verticalCursorDifference = newDiff;
                            }
                        }

                        // The cursor that raised the event stays fixed and the other one is placed
                        // at the stored distance on its current side.
                        if (cursorElement == cursor1)
                        {
                            MoveXParallelCursors(cursor1, cursor2, verticalCursorDifference);
                        }
                        else if (cursorElement == cursor2)
                        {
                            MoveXParallelCursors(cursor2, cursor1, verticalCursorDifference);
                        }
                    }
                }

                if (horizontalCursors)
                {
                    double tempDiff = Math.Abs(cursor1.YPosition - cursor2.YPosition);
                    // The horizontal distance is compared with the shared near-equality helper
                    // instead of the fixed tolerance used for X.
                    if (!GeneralConstants.AreAlmostEqual(tempDiff, horizontalCursorDifference))
                    {
                        if (cursorElement == cursor1)
                        {
                            MoveYParallelCursors(cursor1, cursor2, horizontalCursorDifference);
                        }
                        else if (cursorElement == cursor2)
                        {
                            MoveYParallelCursors(cursor2, cursor1, horizontalCursorDifference);
                        }
                    }
                }
            }
        }

        void UpdateSliderColor(ICATraceStyle style)
        {
            // A slide is recolored only when the changed style belongs to the trace bound to that
            // side and is still selected for it.
            if (visibleLeft != null && style.IsSelectedLeft && visibleLeft.Trace.Style == style)
            {
                LeftSlider.PointerColor = style.LineColor;
                LeftSliderLabel.ForeColor = style.LineColor;
            }

            if (visibleRight != null && style.IsSelectedRight && visibleRight.Trace.Style == style)
            {
                RightSlider.PointerColor = style.LineColor;
                RightSliderLabel.ForeColor = style.LineColor;
            }
        }

        void UpdateTimeSlider()
        {
            if (axisSettings == null)
            {
                return;
            }

            // The scroll bar is updated only when the limits are ordered and the offset lies
            // between them.
            if (axisSettings.OffsetMinimum <= axisSettings.OffsetMaximum &&
                axisSettings.Offset >= axisSettings.OffsetMinimum &&
                axisSettings.Offset <= axisSettings.OffsetMaximum)
            {
                // Values are truncated to integers for the scroll bar. For example, 0.0, 12.7 and
                // 40.9 become 0, 12 and 40. The scroll range is replaced only when the limits
                // differ, so equal limits keep the previous range.
                int minOffset = (int) axisSettings.OffsetMinimum;
                int offSet = (int) axisSettings.Offset;
                int maxOffset = (int) axisSettings.OffsetMaximum;

                if (minOffset < maxOffset)
                {
                    timeScroll.Minimum = minOffset;
                    timeScroll.Maximum = maxOffset;
                }

                // The value is clamped into the scroll bar's range, which may be the older range
                // when the limits were equal.
                if (timeScroll.Minimum <= offSet && offSet <= timeScroll.Maximum)
                {
                    timeScroll.Value = offSet;
                }
                else if (offSet < timeScroll.Minimum)
                {
                    timeScroll.Value = timeScroll.Minimum;
                }
                else if (offSet > timeScroll.Maximum)
                {
                    timeScroll.Value = timeScroll.Maximum;
                }

                timeScroll.ResetCursor();
                timeScroll.Refresh();
            }
        }

        void OnXAxisSettingsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Axis setting changes may come from another thread and are handled on the UI thread.
            if (InvokeRequired)
            {
                Invoke(new PropertyChangedDelegate(OnXAxisSettingsPropertyChanged), new[] {sender, e});
                return;
            }

            switch (e.PropertyName)
            {
                // Any change to the offset, limits, range or scale resyncs the time scroll bar.
                case XAxisProperties.PropertyOffset:
                case XAxisProperties.PropertyOffsetMaximum:
                case XAxisProperties.PropertyOffsetMinimum:
                case XAxisProperties.PropertyAxisMinimum:
                case XAxisProperties.PropertyAxisMaximum:
                case XAxisProperties.PropertyScale:
                case XAxisProperties.PropertyScaleMinimum:
                case XAxisProperties.PropertyScaleMaximum:
                case XAxisProperties.PropertyDisplayAxisRange:
                    UpdateTimeSlider();
                    break;
                case XAxisProperties.PropertyDisplayType:
                    // A new display type can change the axis units, so the caption is refreshed
                    // from them.
                    axisSettings.Caption = axisSettings.Units;
                    break;
            }
        }

        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", MessageId = "0")]
        void OnYSlideLeftAfterValueChange(object sender, AfterChangeNumericValueEventArgs e)
        {
            // The slide value is truncated to a whole offset and written to the bound trace. The
            // resulting offset change comes back through the aggregator and refreshes the slide.
            if (visibleLeft != null)
            {
                visibleLeft.Trace.Style.Offset = (long) LeftSlider.Value;
            }
        }

        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", MessageId = "0")]
        void OnYSlideRightAfterValueChange(object sender, AfterChangeNumericValueEventArgs e)
        {
            // Mirror of the left handler for the right slide and its bound trace.
            if (visibleRight != null)
            {
                visibleRight.Trace.Style.Offset = (long) RightSlider.Value;
            }
        }

        static void UpdateSlider(GraphElement element, Slide slider)
        {
            if (element == null)
            {
                return;
            }

            // The slide is updated only when the range is non-empty and holds the current offset.
            // Otherwise it keeps its previous range and value.
            long minimumOffset = element.Trace.Style.OffsetMinimum;
            long maximumOffset = element.Trace.Style.OffsetMaximum;
            long offset = element.Trace.Style.Offset;

            if (((minimumOffset <= offset) &&
                 (offset <= maximumOffset) &&
                 (minimumOffset < maximumOffset)))
            {
                slider.Range = new Range(minimumOffset, maximumOffset);
                slider.Value = offset;
                slider.Refresh();
            }
        }

        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", MessageId = "0")]
        void DisposeGraphElements()
        {
            // ClearPlotArea needs both cursors, so it is skipped when the control was never
            // initialized.
            if (cursor1 != null && cursor2 != null)
            {
                ClearPlotArea();
            }
            if (graphList != null)
            {
                // Each element is detached before it is disposed, then the list is emptied.
                foreach (GraphElement element in graphList)
                {
                    element.PropertyChanged -= OnGraphElementPropertyChanged;
                    element.Dispose();
                }

                graphList.Clear();
            }

            // Every subscription made in Initialize, InitializeXAxisSettings and
            // InitializeCursorObjects is removed. Each one is guarded, because disposal can happen
            // before Initialize.
            if (mainViewController != null && mainViewController.EventAggregator != null)
            {
                mainViewController.EventAggregator.CollectionChanged -= OnEventAggregatorCollectionChanged;
                mainViewController.EventAggregator.PropertyChanged -= OnEventAggregatorPropertyChanged;
            }

            if (axisSettings != null)
            {
                axisSettings.PropertyChanged -= OnXAxisSettingsPropertyChanged;
                axisSettings.ErrorOccurred -= OnSettingsErrorOccurred;
            }

            if (cursor1 != null)
            {
                cursor1.PropertyChanged -= OnCursorElementPropertyChanged;
                cursor1.Dispose();
            }

            if (cursor2 != null)
            {
                cursor2.PropertyChanged -= OnCursorElementPropertyChanged;
                cursor2.Dispose();
            }

            if (dataTraceManager != null)
            {
                dataTraceManager.TraceCaptureCollection.CollectionChanged -= OnTraceCaptureCollectionChanged;
            }

            // Finally the graph's plots, axes and cursors collections are emptied, including the
            // designer's default plot and axes.
            graphControl.Plots.Clear();
            graphControl.XAxes.Clear();
            graphControl.YAxes.Clear();
            graphControl.Cursors.Clear();
        }

        #region Change graph colors

        void ChangeGraphColors(GraphPropertyElement element, Color color)
        {
            // Central dispatch used by the color properties and by settings loading, so both paths
            // update the same fields and controls.
            switch (element)
            {
                case GraphPropertyElement.Background:
                    ChangeGraphColorsBackground(color);
                    break;
                case GraphPropertyElement.Foreground:
                    ChangeGraphColorsForeground(color);
                    break;
                case GraphPropertyElement.HorizontalGrid:
                    ChangeGraphColorsHorizontalGrid(color);
                    break;
                case GraphPropertyElement.VerticalGrid:
                    ChangeGraphColorsVerticalGrid(color);
                    break;
            }
        }

        void ChangeGraphColorsVerticalGrid(Color color)
        {
            // Only the default X axis is recolored. Both its major and minor grids take the color.
            verticalGridColor = color;
            defaultXAxis.MajorDivisions.GridColor = verticalGridColor;
            defaultXAxis.MinorDivisions.GridColor = verticalGridColor;
        }

        void ChangeGraphColorsHorizontalGrid(Color color)
        {
            horizontalGridColor = color;
            // The bound elements get the color through GridlineColor, and every Y axis in the
            // graph gets it on both grids.
            if (visibleLeft != null)
            {
                visibleLeft.GridlineColor = horizontalGridColor;
            }
            if (visibleRight != null)
            {
                visibleRight.GridlineColor = horizontalGridColor;
            }

            foreach (YAxis yaxis in graphControl.YAxes)
            {
                yaxis.MajorDivisions.GridColor = horizontalGridColor;
                yaxis.MinorDivisions.GridColor = horizontalGridColor;
            }
        }

        void ChangeGraphColorsForeground(Color color)
        {
            plotAreaForeColor = color;

            // Ticks, labels and captions of all X axes change, but only the major ticks of the Y
            // axes. The scroll bar's ForeColor follows too.
            foreach (XAxis axis in GraphControl.XAxes)
            {
                axis.MajorDivisions.TickColor = plotAreaForeColor;
                axis.MajorDivisions.LabelForeColor = plotAreaForeColor;
                axis.CaptionForeColor = plotAreaForeColor;
            }

            foreach (YAxis axis in GraphControl.YAxes)
            {
                axis.MajorDivisions.TickColor = plotAreaForeColor;
            }

            timeScroll.ForeColor = plotAreaForeColor;
        }

        void ChangeGraphColorsBackground(Color color)
        {
            // Every surface behind the graph takes the color, so no differently colored strip
            // shows around the plot area.
            plotAreaBackColor = color;
            panel1.BackColor = plotAreaBackColor;
            panel2.BackColor = plotAreaBackColor;
            GraphPanel.BackColor = plotAreaBackColor;

            LeftSlider.FillBackColor = plotAreaBackColor;
            LeftSlider.BackColor = plotAreaBackColor;
            RightSlider.FillBackColor = plotAreaBackColor;
            RightSlider.BackColor = plotAreaBackColor;
            GraphControl.BackColor = plotAreaBackColor;
            GraphControl.PlotAreaColor = plotAreaBackColor;
            LeftSliderLabel.BackColor = plotAreaBackColor;
            RightSliderLabel.BackColor = plotAreaBackColor;

            // axisSettings is null before Initialize. It is skipped then, and the X-axis caption
            // keeps its earlier back color.
            if (axisSettings != null)
            {
                axisSettings.CaptionBackColor = plotAreaBackColor;
            }

            if (defaultYAxis != null)
            {
                defaultYAxis.MajorDivisions.LabelBackColor = plotAreaBackColor;
            }
        }
        #endregion

        #endregion

        #region image
        public Image GetImage(int width, int height)
        {
            // Returns a new bitmap that the caller owns. It has a light gray background, the slide
            // caption panel stretched across the top, and the graph drawn below. The sliders and
            // scroll bar are not included.
            Image panelImage = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            Graphics graph = Graphics.FromImage(panelImage);

            graph.SmoothingMode = SmoothingMode.HighQuality;
            graph.InterpolationMode = InterpolationMode.Bicubic;

            // background
            graph.FillRectangle(Brushes.LightGray, new Rectangle(0, 0, width, height));

            int nextDrawingPosition = 0;
            // The graph fills the height left below the caption panel. For example, 600 pixels
            // with a 20-pixel panel gives a graph from y 20, 580 pixels tall.
            int graphHeight = height - panel1.Height;

            // draw 'panel1'
            Bitmap panelBitmap = new Bitmap(panel1.Width, panel1.Height);
            // The panel is rendered at its own size and then stretched to the requested width.
            panel1.DrawToBitmap(panelBitmap, panel1.ClientRectangle);
            graph.DrawImage(panelBitmap, new Rectangle(0, nextDrawingPosition, width, panel1.Height));
            nextDrawingPosition += panel1.Height;

            //***********************    GraphControl DRAWING   *************************
            GraphControl.Draw(new ComponentDrawArgs(graph, new Rectangle( 0, nextDrawingPosition, width, graphHeight)));
            //**********************************************************************

            panelBitmap.Dispose();
            graph.Dispose();

            return panelImage;
        }
        #endregion

        /// <summary>
        /// On explicit disposal, event subscriptions and graph objects are released before the
        /// designer components and the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                DisposeGraphElements();
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Signature used to re-invoke the PropertyChanged handlers on the UI thread.
        /// </summary>
        delegate void PropertyChangedDelegate(object sender, PropertyChangedEventArgs e);
    }
}
