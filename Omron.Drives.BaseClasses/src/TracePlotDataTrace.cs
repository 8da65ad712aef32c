/*
 * Plots a data-trace parameter, adding role-based history and digital flags and a fixed display
 * order. Compare puts live plots before history plots and mixes digital and analog plots by index.
 * Among plots with equal flags it orders by the first run of digits in the parameter index.
 * CompareTo and Equals both reuse Compare, so two plots are equal when their flags match and their
 * numeric indexes match.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Text.RegularExpressions;
using Omron.Common.DataModel;
using Omron.Common.Resources;

namespace Omron.Drives.BaseClasses
{
    public class TracePlotDataTrace : TracePlotBase, ICATracePlot, IComparer<ICATracePlot>, IComparable<ICATracePlot>, IEquatable<ICATracePlot>
    {
        public TracePlotDataTrace(ICAParameter monitorParameter) : base(monitorParameter)
        { }
        public override bool IsHistory
        {
            // A plot counts as history if the base says so or if its parameter carries either of
            // two role tags.
            get { return base.IsHistory || MonitoredParameter.Roles.Contains("DTRACETH1") || MonitoredParameter.Roles.Contains("H1DTRACETVAL"); }
        }
        public override bool IsDigital
        {
            // The setter only stores the base flag; either role tag still makes the getter return
            // true.
            get { return base.IsDigital || MonitoredParameter.Roles.Contains("ISDIGITAL") || MonitoredParameter.Roles.Contains("DTRACEG_OUTPUTSIGNAL"); }
            set { base.IsDigital = value; }
        }
        public void CopyPointsFrom(TracePlotDataTrace plot)
        {
            if (plot != null)
            {
                // Existing points are dropped first so the result mirrors the source, and each
                // point is rebuilt as a new TraceItem rather than shared.
                TracePoints.Clear();
                var points = new Collection<ICATracePoint>();
                foreach (var point in plot.TracePoints)
                {
                    points.Add(new TraceItem(point.Timestamp, point.Value));
                }
                AddRange(points);
            }
        }
        private const string TraceplotName = "TracePlotDataTrace";
        private const string Pattern = @"\d+";
        #region IComparer<TracePlot> Members
        public int Compare(ICATracePlot x, ICATracePlot y)
        {
            int result;

            // The index must contain a digit run, because Int32.Parse throws otherwise; for an
            // index such as "A12B3" the first match, 12, is used.
            int indexX = Int32.Parse(Regex.Match(x.MonitoredParameter.Index, Pattern).Value, CultureInfo.InvariantCulture);
            int indexY = Int32.Parse(Regex.Match(y.MonitoredParameter.Index, Pattern).Value, CultureInfo.InvariantCulture);

            if (x.IsDigital == y.IsDigital && x.IsHistory == y.IsHistory)
            {
                result = indexX.CompareTo(indexY);
            }
            else if (x.IsDigital == y.IsDigital)
            {
                // When the digital flags match but the history flags differ, the history plot
                // sorts after the live one.
                if (x.IsHistory)
                    result = 1;
                else
                    result = -1;
            }
            else if (x.IsHistory == y.IsHistory)
            {
                bool xIsDigitalOutput = x.IsDigital && x.MonitoredParameter.Roles.Contains("DTRACEG_OUTPUTSIGNAL");
                bool yIsDigitalOutput = y.IsDigital && y.MonitoredParameter.Roles.Contains("DTRACEG_OUTPUTSIGNAL");
                // For a digital and an analog plot, a digital output signal always goes after the
                // analog plot. Otherwise the lower index goes first, and a tie puts the analog
                // plot first; for example, a digital x with index 3 against an analog y with index
                // 5 gives -1.
                if (xIsDigitalOutput || yIsDigitalOutput)
                    result = x.IsDigital ? 1 : -1;
                else if (x.IsDigital && !y.IsDigital)
                {
                    result = indexX < indexY ? -1 : 1;
                }
                else
                {
                    result = indexX <= indexY ? -1 : 1;
                }
            }
            else
            {
                // When both flags differ, history still decides, and the history plot goes last.
                if (x.IsHistory)
                    result = 1;
                else
                    result = -1;
            }
            return result;
        }
        #endregion

        #region IComparable<TracePlot> Members
        public int CompareTo(ICATracePlot other)
        {
            return Compare(this, other);
        }
        #endregion

        #region IEquatable<TracePlot> Members
        public bool Equals(ICATracePlot other)
        {
            if (other == null) return false;
            return (this.CompareTo(other) == 0);
        }
        public override int GetHashCode()
        {
            // The hash is built from the raw index string plus a type tag, so an FFT plot with the
            // same index hashes differently.
            string composition = this.MonitoredParameter.Index + TraceplotName;
            return composition.GetHashCode();
        }
        #endregion
    }
}
