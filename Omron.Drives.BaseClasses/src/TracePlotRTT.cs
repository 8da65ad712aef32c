using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using Omron.Common.DataModel;

namespace Omron.Drives.BaseClasses
{
    /// <summary>
    /// This class encapsulates real time trace plot. It is used by clients to access point informtaion and files connected to it.
    /// </summary>
    /// <remarks>
    /// For remarks about thread safety look at constructor remarks.
    /// </remarks>
    public class TracePlotRTT : TracePlotBase, ICATracePlot
    {
        private const string TraceplotName = "TracePlotRTT";
        private const int CapturingBufferLength = 10000;
        private readonly ReviewManager fileManager;
        private readonly TraceItemCollection tempList;
        private bool receptionStarted;
        private bool updateLists;
        private bool updateWithValues;
        private bool capturing;
        /// <summary>
        /// Holds at most 10000 points between the capture producer (AddPoint) and the background
        /// consumer (CapturingConsume).
        /// </summary>
        private readonly QueuedBuffer<ICATracePoint> capturingBuffer = new QueuedBuffer<ICATracePoint>(CapturingBufferLength);

        /// <summary>
        /// <see cref="TracePlotRTT"/> constructor.
        /// </summary>
        /// <param name="monitoredParameter">The monitored parameter</param>
        /// <remarks>
        /// Any object that uses this constructor must be thread safe. 
        /// It is NOT guaranteed that the Dispatcher thread will be used to update the TracePoints.
        /// public access is forced to guarantee update of binding
        /// </remarks>
        public TracePlotRTT(ICAParameter monitoredParameter, ICAMonitorProperty monitorProperty)
            : base(monitoredParameter)
        {
            // The cast gives null when the property is not a RealTimeTraceMonitorProperty. In that
            // case no handler is attached and IsMonitorEnabled does not forward to it.
            MonitorProperty = monitorProperty as RealTimeTraceMonitorProperty;
            if (MonitorProperty != null)
                MonitorProperty.PropertyChanged += MonitorPropertyPropertyChanged;
            // The file manager is given the same TracePoints list, so file loads fill the list the
            // UI shows.
            fileManager = new ReviewManager(TracePoints);
            LockMonitorProperty = false;
            // Starts true so that captured batches go straight into the UI lists until a request
            // reloads an older window from file.
            updateLists = true;
            // tempList keeps the most recent points, up to PlotCapacity, so the UI lists can be
            // restored without reading the file.
            tempList = new TraceItemCollection(PlotCapacity);
        }

        /// <summary>
        /// Represents whether the plot contains digital or analog channel samples.
        /// </summary>
        public override Boolean IsDigital
        {
            get
            {
                return base.IsDigital ||
                       MonitoredParameter.Roles.Contains("ISDIGITAL") ||
                       MonitoredParameter.Address.IsDigital;
            }
            set { base.IsDigital = value; }
        }

        /// <summary>
        /// Indicates if the instance represents history plot or real time plot.
        /// </summary>
        public override bool IsHistory
        {
            get { return false; }
        }

        /// <summary>
        /// Monitor the signal.
        /// </summary>
        public override bool IsMonitorEnabled { get { return base.IsMonitorEnabled; } set { if (!LockMonitorProperty && MonitorProperty != null) MonitorProperty.MonitoringEnabled = value; base.IsMonitorEnabled = value; } }

        public bool LockMonitorProperty { get; set; }

        public RealTimeTraceMonitorProperty MonitorProperty { get; private set; }

        /// <summary>
        /// Signal's description.
        /// </summary>
        public override string SignalDescription
        {
            get
            {
                return string.IsNullOrEmpty(FunctionDescription) ? MonitoredParameter.ShortDescription : FunctionDescription;
            }
        }

        /// <summary>
        /// Signal's name.
        /// </summary>
        public override string SignalName
        {
            get { return MonitoredParameter.Index; }
        }

        #region Overrides of TracePlotBase

        /// <summary>
        /// Indicates if the plot contains points.
        /// </summary>
        public override Boolean HasPoints
        {
            // A single point, or points that all share one timestamp, count as no points because
            // the time span is zero.
            get { return MaximumTimestampPoint.Timestamp > MinimumTimestampPoint.Timestamp; }
        }

        #endregion Overrides of TracePlotBase

        /// <summary>
        /// <see cref="ReviewManager"/> that takes care of the files used by this <see cref="TracePlotRTT"/> instance.
        /// </summary>
        public ReviewManager FileManager
        {
            get { return fileManager; }
        }

        #region Public Methods

        /// <summary>
        /// Add a new point to this <see cref="TracePlotRTT"/> instance.
        /// </summary>
        /// <param name="timeStamp">Time value for the point to be added.</param>
        /// <param name="value">Point value for the point to be added.</param>
        /// <remarks>
        /// This is the way for a <see cref="TracePlotRTT"/> instance to get new points.
        /// </remarks>
        public override void AddPoint(double timeStamp, double value)
        {
            var tracePoint = new TraceItem(timeStamp, value);

            // While capturing, the point is written to file at once and queued for the background
            // consumer. Otherwise the caller's thread does all the work.
            if (capturing)
            {
                fileManager.WritePoint(tracePoint);
                capturingBuffer.Push(tracePoint);
            }
            else
            {
                AddPointFromFile(tracePoint);
            }
        }

        #endregion Public Methods

        #region IComparer<ICATracePlot> Members

        /// <summary>
        /// Compares two <see cref="ICATracePlot"/> instances.
        /// </summary>
        /// <param name="x">First <see cref="ICATracePlot"/> to be compared.</param>
        /// <param name="y">Second <see cref="ICATracePlot"/> to be compared.</param>
        /// <returns></returns>
        public int Compare(ICATracePlot x, ICATracePlot y)
        {
            // Plots are ordered, and treated as equal, by the monitored parameter index, ignoring
            // case.
            return string.Compare(x.MonitoredParameter.Index, y.MonitoredParameter.Index, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Compares the current <see cref="ICATracePlot"/> with specified one.
        /// </summary>
        /// <param name="other">The <see cref="ICATracePlot"/> to compare with the current <see cref="ICATracePlot"/>.</param>
        /// <returns> Value that indicates whether this instance precedes, follows, or appears in the same 
        /// position in the sort order as the other object.</returns>
        public int CompareTo(ICATracePlot other)
        {
            return Compare(this, other);
        }

        // IEquatable<ICATracePlot>
        /// <summary>
        /// Compares the current <see cref="ICATracePlot"/> with specified one.
        /// </summary>
        /// <param name="other">The <see cref="ICATracePlot"/> to compare with the current <see cref="ICATracePlot"/>.</param>
        /// <returns><c>true</c> current <see cref="ICATracePlot"/> equals specified one, <c>false</c> otherwise.</returns>
        public bool Equals(ICATracePlot other)
        {
            if (other == null)
            {
                return false;
            }

            return (CompareTo(other) == 0);
        }

        #endregion IComparer<ICATracePlot> Members

        #region Overrides of TracePlotBase

        /// <summary>
        /// Serves as a hash function for a <see cref="TracePlotRTT"/> type.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="TracePlotRTT"/>.
        /// </returns>
        public override int GetHashCode()
        {
            String input = MonitoredParameter.Index + TraceplotName;
            // The class name is appended so that this hash differs from a hash of the bare index
            // string.
            return input.GetHashCode();
        }

        /// <summary>
        /// Gets a type safe enumerator to iterate arround the points of this <see cref="ICATracePlot"/>.
        /// </summary>
        /// <returns>An <see cref="System.Collections.Generic.IEnumerator{T}"/> where T is an <see cref="ICATracePoint"/>.</returns>
        public override IEnumerator<ICATracePoint> GetEnumerator()
        {
            bool fileOpened = false;
            IEnumerator<ICATracePoint> enumerator = null;

            try
            {
                // The file may not exist or may not open yet. ArgumentException and IOException
                // then give an empty enumerator instead of an error.
                enumerator = new FileEnumerator(fileManager.FileName);
                fileOpened = true;
            }
            catch (ArgumentException) { } //ignore the exception, if file could not be opened, fileOpened flag remains falseand an empty enumerator is returned
            catch (System.IO.IOException) { }
            if (!fileOpened) { enumerator = Enumerable.Empty<ICATracePoint>().GetEnumerator(); }

            return enumerator;
        }

        /// <summary>
        /// Requests points from specified time window.
        /// </summary>
        /// <param name="minimumTimestamp"></param>
        /// <param name="maximumTimestamp"></param>
        public override void RequestPoints(double minimumTimestamp, double maximumTimestamp)
        {
            // if trace is empty return to avoid wrong operation
            if (GeneralConstants.AreAlmostEqual(MinimumTimestampPoint.Timestamp, 0) && GeneralConstants.AreAlmostEqual(MaximumTimestampPoint.Timestamp, 0))
                return;
            // The request is clamped to the recorded range. For example, 0..50 on a trace covering
            // 10..40 becomes 10..40.
            if (minimumTimestamp < MinimumTimestampPoint.Timestamp)
                minimumTimestamp = MinimumTimestampPoint.Timestamp;
            if (maximumTimestamp > MaximumTimestampPoint.Timestamp)
                maximumTimestamp = MaximumTimestampPoint.Timestamp;
            // if after correction it results to smaller period, return
            if (minimumTimestamp < maximumTimestamp)
            {
                // During reception, tempList holds the newest points and can replace the UI lists
                // cheaply.
                if (receptionStarted)
                {
                    // the updating of ui lists takes lots of time, so we use temp list to get new values to ui lists
                    var t = tempList.GetElementAt(tempList.Count / 2);
                    // An empty tempList gives null here, and 0 is used instead, so any positive
                    // maximum passes the next test.
                    var timestampInMiddleOfTempList = t != null ? t.Timestamp : 0;
                    // if requested max value is after the point in the middle of tempList, we can take the rest points over there to ui lists
                    if (GeneralConstants.AreAlmostEqual(maximumTimestamp, MaximumTimestampPoint.Timestamp) ||
                        maximumTimestamp > timestampInMiddleOfTempList)
                    {
                        // The UI lists are refilled from tempList only once, when coming back from
                        // a file-loaded view.
                        if (!updateLists)
                        {
                            TracePoints.Clear();
                            TracePoints.AddRange(tempList, ListInputMethod.QueueMethod);
                            updateLists = true;
                        }
                    }
                    // if it was updated with new values, don't get values from file
                    else if (updateLists)
                    {
                        // checking if minimumTimestamp < firstPointTimestampInPlot
                        // firstPointTimestampInPlot is not checked because plot may be empty and return a wrong first point value
                        // so we check if tracePoints has any values (count>0) and if yes, take first point timestamp else we add a small value to minimumTimestamp (to block execution in next 'if' operator)
                        var firstPointTimestampInPlot = TracePoints.Count > 0 ? TracePoints.FirstPoint.Timestamp : minimumTimestamp + 1;
                        // if the requested minimumTimestamp is smaller than the first point in graph, we must not move the plot forward but load the points from file and set updateLists to false
                        // requests for samples after TracePoints.MinimumTimestampPoint (points between tempList and minimumTimestampPoint) always load points from file
                        if (minimumTimestamp < firstPointTimestampInPlot)
                        {
                            // we have to make sure there will be a little time to take the real time values added to the tempList to the ui lists
                            updateLists = false;
                            Thread.Sleep(100);
                            TracePoints.Clear();
                            fileManager.LoadPoints(minimumTimestamp, maximumTimestamp);
                        }
                    }
                    // if updateLists == false, we must not update ui lists with new values, load them from file
                    else
                    {
                        fileManager.LoadPoints(minimumTimestamp, maximumTimestamp);
                    }
                }
                else
                {
                    // Without reception there is no live buffer, so every request reads the file.
                    fileManager.LoadPoints(minimumTimestamp, maximumTimestamp);
                }
            }
        }

        /// <summary>
        /// Starts point reception.
        /// </summary>
        /// <remarks>
        /// This mechanism gives flexibility to the plot instance regarding point storage.
        /// The point will be available through the same interface on a queue.
        /// </remarks>
        public void StartReceive()
        {
            // Queue input keeps the list bounded while live points stream in.
            TracePoints.InputMethod = ListInputMethod.QueueMethod;
            updateWithValues = true;

            fileManager.StartReceive();
            receptionStarted = true;
            // Points from an earlier reception are dropped so they cannot be restored into the UI
            // lists.
            tempList.Clear();
        }

        /// <summary>
        /// Stops elements reception.
        /// All the points that are received through <see cref="TracePlotRTT.AddPoint(double,double)"/>
        /// will be stored on the internal container, and will be written to file.
        /// </summary>
        /// <remarks>
        /// This mechanism gives flexibility to the plot instance regarding point storage.
        /// Prior to using this method user must use <see cref="StartReceive"/> otherwise no points will
        /// be stored.
        /// </remarks>
        public void StopReceive()
        {
            TracePoints.InputMethod = ListInputMethod.ListMethod;
            updateWithValues = false;

            fileManager.StopReceive();
            receptionStarted = false;
        }
        /// <summary>
        /// Starts capturing.
        /// Reception path is changed, pushing to a normal queue.
        /// </summary>
        public void StartCapturing()
        {
            // The buffer is cleared before the flag is set so the consumer never processes points
            // left from a previous capture.
            capturingBuffer.Clear();
            capturing = true;

            // If no pool thread can be queued, capturing is reset so AddPoint takes the direct
            // path and points are not left in the buffer.
            bool ok = ThreadPool.QueueUserWorkItem(CapturingConsume);
            if (!ok)
                capturing = false;
        }

        /// <summary>
        /// Stops capturing.
        /// Reception path is changed back to normal, pushing directly to the file.
        /// </summary>
        public void StopCapturing()
        {
            // The consumer does not stop at once. It makes one more pass to drain points pushed
            // before the flag changed.
            capturing = false;
        }

        /// <summary>
        /// Frees resources used by this object.
        /// </summary>
        /// <param name="disposing">true if called due to Dispose.</param>
        /// <remarks>
        /// This is the second phase of dispose pattern.
        /// Normal derived class dispose code should be added here.
        /// </remarks>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (disposing)
            {
                // Dispose managed resources.
                fileManager.Dispose();
            }
        }

        #endregion Overrides of TracePlotBase

        #region Private methods

        private void AddPointFromFile(ICATracePoint point)
        {
            fileManager.WritePoint(point);
            CalculateMinimumMaximumValues(new[] { point });
            TracePoints.Add(point);
        }

        /// <summary>
        /// Background loop that moves captured points from the buffer into the min/max values, the
        /// UI lists and tempList.
        /// </summary>
        private void CapturingConsume(object state)
        {
            TimeSpan block = TimeSpan.FromSeconds(1);
            var needsPurge = false;

            // needsPurge keeps the loop running one more round after capturing stops, so late
            // points are still processed.
            while (capturing || needsPurge)
            {
                try
                {
                    // Blocks for up to one second. An empty result just repeats the loop condition
                    // check.
                    ICATracePoint[] points = capturingBuffer.PopAllItems(block);
                    if (points.Length == 0)
                    {
                        needsPurge = false;
                        continue;
                    }

                    ProcessPointList(points);

                    needsPurge = false;
                    if (capturing)
                    {
                        // The pause lets points accumulate into larger batches. If capturing stops
                        // during the pause, one more drain pass is made.
                        Thread.Sleep(100);
                        if (!capturing)
                            needsPurge = true;
                    }
                }
                catch (ThreadInterruptedException)
                {
                }
            }
        }

        private void ProcessPointList(ICATracePoint[] points)
        {
            // Calculates the Minimum/Maximum values of the samples
            CalculateMinimumMaximumValues(points);

            // While updateLists is false the UI shows a window loaded from file, so live points go
            // only to tempList.
            if (updateLists)
            {
                // Add points directly to user lists
                TracePoints.AddRange(points, ListInputMethod.QueueMethod, false);
            }

            // Add points to temp lists
            tempList.AddRange(points, ListInputMethod.QueueMethod, false);
        }

        private void MonitorPropertyPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var monitorProperty = sender as MonitorProperty;
            var propertyName = e != null ? e.PropertyName : null;
            // Only Value changes are handled, and only while reception is active.
            if (monitorProperty != null && 
                !string.IsNullOrEmpty(propertyName) &&
                (updateWithValues && propertyName == "Value"))
            {
                var response = (MonitorResponse)monitorProperty.Value;
                // DateTime ticks become milliseconds and then seconds. For example, 15,000 ms
                // gives a timestamp of 15.
                double timeStamp = TimeSpan.FromTicks(response.SampleTime.Ticks).TotalMilliseconds;
                // Scales by 10^-3, turning milliseconds into seconds.
                timeStamp *= Math.Pow(10, 0 - 3);
                AddPoint(timeStamp, response.Value);
            }
        }
        #endregion
    }
}
