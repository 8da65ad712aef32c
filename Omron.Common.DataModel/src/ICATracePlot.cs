/*
 * One plotted signal: its style, monitored parameter, name, description, value and units, its
 * digital, monitor and history flags, and its points. AddPoint adds one point at a time,
 * RequestPoints asks for a timestamp range, and GetPoints returns the points; four extreme points
 * bound them by time and by value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.Specialized;

namespace Omron.Common.DataModel
{
    /// <summary>
    /// It implements both IComparer and IComparable, so a plot can order other plots and be
    /// compared with another one; being IDisposable, a plot should be disposed when no longer
    /// needed.
    /// </summary>
    public interface ICATracePlot : IComparer<ICATracePlot>, IComparable<ICATracePlot>, IEquatable<ICATracePlot>, INotifyPropertyChanged, INotifyCollectionChanged, IEnumerable<ICATracePoint>, IEnumerable, IDisposable
    {
        ICATraceStyle Style { get; }

        ICAParameter MonitoredParameter { get; }

        string SignalName { get; }
        string SignalDescription { get; }
        double SignalValue { get; set; }
        string SignalUnits { get; }

        bool IsDigital { get; }
        bool IsMonitor { get; }
        bool IsHistory { get; }
        bool IsMonitorEnabled { get; set; }

        ICATracePoint MinimumTimestampPoint { get; }
        ICATracePoint MaximumTimestampPoint { get; }
        ICATracePoint MinimumValuePoint { get; }
        ICATracePoint MaximumValuePoint { get; }

        int PlotCapacity { get; }
        int NumberOfTraceItems { get; }
        bool HasPoints { get; }

        void AddPoint(double timeStamp, double value);
        void RequestPoints(double minimumTimestamp, double maximumTimestamp);

        ICollection<ICATracePoint> GetPoints();
    }
}
