/*
 * Read-only specification of a motor: its name and type, nominal and peak currents and forces,
 * pole data, mass, electrical values, an overload curve value, and a loop-tuning flag with integer
 * proportional and integral gains.
 */
using System;

namespace Omron.Common.DataModel
{
    /// <summary>
    /// Contains the specification of a motor
    /// </summary>
    public interface ICAMotorSpecification
    {        
        string Name { get; }

        /// <summary>
        /// MotorType.Unspecified is 0, so an unset value reads as Unspecified.
        /// </summary>
        MotorType Type { get; }

        double INominal { get; }

        double IPeak { get; }

        double FNominal { get; }

        double FPeak { get; }

        double PolePitch { get; }

        int PolePairs { get; }

        double Mass { get; }

        double RatedRMSCurrent { get; }

        double PeakAbsoluteCurrent { get; }

        double Inductance { get; }

        double Resistance { get; }

        double OverloadCurve { get; }

        bool HasLoopTuning { get; }

        int ProportionalGain { get; }

        int IntegralGain { get; }
    }
}
