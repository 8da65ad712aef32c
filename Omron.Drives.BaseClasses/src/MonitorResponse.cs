/*
 * Holds one monitored sample, pairing the time it was taken with its value; the constructor sets
 * both once and neither changes afterwards.
 */
using System;

namespace Omron.Drives.BaseClasses
{
    public class MonitorResponse
    {
        public MonitorResponse(DateTime sampleTime, double sampleValue)
        {
            SampleTime = sampleTime;
            Value = sampleValue;
        }

        public DateTime SampleTime { get; private set; }
        public double Value { get; private set; }
    }
}
