using System;
using Omron.Common.DataModel;

namespace Omron.Drives.Core
{
    /// <summary>
    /// Implements the motor specification
    /// </summary>
    public class DeviceMotorSpecification : ICAMotorSpecification
    {
        #region ICAMotorSpecification

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name
        {
            get; set;
        }

        /// <summary>
        /// Gets the type.
        /// </summary>
        /// <value>
        /// The type.
        /// </value>
        public MotorType Type
        {
            get; set;
        }

        /// <summary>
        /// Gets the nominal.
        /// </summary>
        /// <value>
        /// The nominal.
        /// </value>
        public double INominal
        {
            get; set;
        }

        /// <summary>
        /// Gets the peak.
        /// </summary>
        /// <value>
        /// The peak.
        /// </value>
        public double IPeak
        {
            get; set;
        }

        /// <summary>
        /// Gets the nominal.
        /// </summary>
        /// <value>
        /// The nominal.
        /// </value>
        public double FNominal
        {
            get; set;
        }

        /// <summary>
        /// Gets the peak.
        /// </summary>
        /// <value>
        /// The peak.
        /// </value>
        public double FPeak
        {
            get; set;
        }

        /// <summary>
        /// Gets the pole pitch.
        /// </summary>
        /// <value>
        /// The pole pitch.
        /// </value>
        public double PolePitch
        {
            get; set;
        }

        /// <summary>
        /// Gets the pole pairs.
        /// </summary>
        /// <value>
        /// The pole pairs.
        /// </value>
        public int PolePairs
        {
            get; set;
        }

        /// <summary>
        /// Gets the mass.
        /// </summary>
        /// <value>
        /// The mass.
        /// </value>
        public double Mass
        {
            get; set;
        }

        /// <summary>
        /// Gets the rated RMS current.
        /// </summary>
        /// <value>
        /// The rated RMS current.
        /// </value>
        public double RatedRMSCurrent
        {
            get; set;
        }

        /// <summary>
        /// Gets the peak absolute current.
        /// </summary>
        /// <value>
        /// The peak absolute current.
        /// </value>
        public double PeakAbsoluteCurrent
        {
            get; set;
        }

        /// <summary>
        /// Gets the inductance.
        /// </summary>
        /// <value>
        /// The inductance.
        /// </value>
        public double Inductance
        {
            get; set;
        }

        /// <summary>
        /// Gets the resistance.
        /// </summary>
        /// <value>
        /// The resistance.
        /// </value>
        public double Resistance
        {
            get; set;
        }

        /// <summary>
        /// Gets the overload curve.
        /// </summary>
        /// <value>
        /// The overload curve.
        /// </value>
        public double OverloadCurve
        {
            get; set;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets a value indicating whether [has loop tuning].
        /// </summary>
        /// <value>
        /// <c>true</c> if [has loop tuning]; otherwise, <c>false</c>.
        /// </value>
        public bool HasLoopTuning { get; set; }

        /// <summary>
        /// Gets the proportional gain.
        /// </summary>
        /// <value>
        /// The proportional gain.
        /// </value>
        public int ProportionalGain { get; set; }

        /// <summary>
        /// Gets the integral gain.
        /// </summary>
        /// <value>
        /// The integral gain.
        /// </value>
        public int IntegralGain { get; set; }

        #endregion
    }
}
