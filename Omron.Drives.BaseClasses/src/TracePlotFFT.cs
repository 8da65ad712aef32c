/*
 * Plots a frequency spectrum, keeping the raw values (OriginalData) and their frequency axis
 * (FrequencyData) alongside the displayed trace points. ApplySmoothing computes a centred moving
 * average of the raw values. It passes that average, with FrequencyData, to FillTracePoints, which
 * rebuilds the points inside a frequency window chosen by ExtendedFrequency and NotchFilter.
 * Ordering puts live plots before history plots and otherwise compares indexes as text.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Omron.Common.DataModel;

namespace Omron.Drives.BaseClasses
{
    public class TracePlotFFT : TracePlotBase, ICATracePlot, IComparer<ICATracePlot>, IComparable<ICATracePlot>, IEquatable<ICATracePlot>
    {
        public TracePlotFFT(ICAParameter monitorParameter) : base(monitorParameter)
        { }
        public ICAParameter ExtendedFrequency { get; set; }
        public double[] FrequencyData { get; set; }
        public ICAParameter NotchFilter { get; set; }
        public double[] OriginalData { get; set; }
        public int SamplingDataSets { get; set; }
        public override bool IsHistory
        {
            get { return base.IsHistory || MonitoredParameter.Roles.Contains("ISREF"); }
        }
        public override bool IsDigital
        {
            get { return false; }
        }
        public override void ClearPoints()
        {
            base.ClearPoints();
            // Clearing also drops the raw arrays, so ApplySmoothing does nothing until they are
            // set again.
            OriginalData = null;
            FrequencyData = null;
        }
        public void ApplySmoothing(int smoothValue)
        {
            if (smoothValue < 1)
                return;
            // Only the first half of the samples is averaged; temp entries outside [smoothValue-1,
            // range) stay zero.
            int range = SamplingDataSets / 2;
            // This check ensures OriginalData holds at least SamplingDataSets/2 entries for the
            // loop below.
            if (OriginalData == null || OriginalData.Length < range)
                return;
            double[] temp = new double[SamplingDataSets];
            double[] smoothedData = new double[SamplingDataSets];
            double sum = 0.0;

            // This is a trailing average: temp[i] is the mean of OriginalData[i-smoothValue+1..i],
            // so a smoothValue of 3 gives temp[2]=(O0+O1+O2)/3. If smoothValue exceeds range, no
            // average is computed and the result is all zeros.
            for (int i = smoothValue - 1; i < range; i++)
            {
                for (int j = i; j >= i - smoothValue + 1; j--)
                {
                    sum = sum + OriginalData[j];
                }
                temp[i] = (sum / smoothValue);
                sum = 0.0;
            }

            // Shifting left by half the window turns the trailing average into a centred one: an
            // odd window of 3 shifts by 1, and an even window of 4 shifts by 2-1=1.
            int delay_Smooth_div_2 = (smoothValue / 2);
            int Currentsmooth_div_2 = delay_Smooth_div_2;
            if ((smoothValue % 2) == 0)
                delay_Smooth_div_2--;
            for (int i = SamplingDataSets - delay_Smooth_div_2 - 1; i >= 0; i--)
            {
                smoothedData[i] = temp[i + delay_Smooth_div_2];
            }
            // The first half-window entries have no full centred average, so they repeat the first
            // one that does; for a smoothValue of 3, smoothedData[0] copies smoothedData[1].
            for (int i = Currentsmooth_div_2 - 1; i >= 0; i--)
            {
                smoothedData[i] = smoothedData[Currentsmooth_div_2];
            }
            // FrequencyData must not be longer than SamplingDataSets, because FillTracePoints
            // indexes the smoothed values by frequency position.
            FillTracePoints(FrequencyData, smoothedData);
        }
        public void CopyPointsFrom(TracePlotFFT plot)
        {
            if (plot != null)
            {
                TracePoints.Clear();
                this.OriginalData = CopyPointsFrom(plot.OriginalData);
                this.FrequencyData = CopyPointsFrom(plot.FrequencyData);

                var points = new Collection<ICATracePoint>();
                foreach (var point in plot.TracePoints)
                {
                    points.Add(new TraceItem(point.Timestamp, point.Value));
                }
                AddRange(points);
            }
        }
        private static double[] CopyPointsFrom(double[] source)
        {
            double[] result = null;
            // An empty array copies as null, the same as a null source.
            if (source != null && source.Length > 0)
            {
                result = new double[source.Length];
                source.CopyTo(result, 0);
            }
            return result;
        }
        private void FillTracePoints(double[] frequencyValues, double[] traceValues)
        {
            if (frequencyValues == null || traceValues == null || frequencyValues.Length == 0 || traceValues.Length == 0)
                return;
            // This calls the base clear rather than the override, so OriginalData and
            // FrequencyData, which ApplySmoothing reads, are not set to null.
            base.ClearPoints();

            int numSamples = frequencyValues.Length;
            var points = new Collection<ICATracePoint>();
            for (int i = 0; i < numSamples; i++)
            {
                double xValue = frequencyValues[i];
                double yValue = traceValues[i];

                // The last sample below 1 Hz before the axis reaches 1 is pinned at x=1 so the
                // curve starts at the left edge; for example, frequencies 0.5 and 1.2 put the 0.5
                // value at x=1.
                if (xValue >= 0 && xValue < 1)
                {
                    if (i < numSamples - 1 && frequencyValues[i + 1] >= 1)
                    {
                        points.Add(new TraceItem(1, yValue));
                    }
                }

                // The window runs from 1 to 1000 without ExtendedFrequency, from 1 to
                // NotchFilter.Maximum when both are set, and from 1 upward with no limit when only
                // ExtendedFrequency is set.
                if (ExtendedFrequency == null)
                {
                    if (xValue >= 1 && xValue <= 1000)
                    {
                        points.Add(new TraceItem(xValue, yValue));
                    }
                }
                else if (NotchFilter != null)
                {
                    double maximum = NotchFilter.Maximum;
                    if (xValue >= 1 && xValue <= maximum)
                    {
                        points.Add(new TraceItem(xValue, yValue));
                    }
                }
                else if (frequencyValues[i] >= 1)
                {
                    points.Add(new TraceItem(xValue, yValue));
                }
            }
            AddRange(points);
        }

        #region IComparer<TracePlot> Members
        public int Compare(ICATracePlot x, ICATracePlot y)
        {
            int result;
            // Plots with the same history flag compare by index text, ordinally and without regard
            // to case, so "10" sorts before "9"; a history plot sorts after a live one.
            if (x.IsHistory == y.IsHistory)
            {
                result = String.Compare(x.MonitoredParameter.Index, y.MonitoredParameter.Index, StringComparison.OrdinalIgnoreCase);
            }
            else
            {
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
            // Equality here means the same history flag and the same index text, ignoring case.
            return (this.CompareTo(other) == 0);
        }
        public override int GetHashCode()
        {
            string composition = this.MonitoredParameter.Index + "TracePlotFFT";
            return composition.GetHashCode();
        }
        #endregion

    }
}
