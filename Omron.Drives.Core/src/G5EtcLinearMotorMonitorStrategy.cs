using System;
using System.Collections.Generic;
using System.Linq;
using Omron.Common.DataModel;
using Omron.Drives.BaseClasses;

namespace Omron.Drives.Core
{
    /// <summary>
    /// Monitor strategy for G5 parameter profile
    /// </summary>
    public class G5EtcLinearMotorMonitorStrategy : IMonitorStrategy
    {
        internal MonitorContext context;
        protected Parameter dataParameter;
        protected List<Parameter> contextParameters;
        protected ICoreDevice device;

        /// <summary>
        /// Constructor for G5EtcLinearMotorMonitorStrategy
        /// </summary>
        public G5EtcLinearMotorMonitorStrategy(ICoreDevice device, ICAMonitorContext context)
        {
            this.device = device;
            // The cast throws InvalidCastException if the context is not a MonitorContext.
            this.context = (MonitorContext)context;
        }

        #region IParameterMonitor
        /// <summary>
        /// Poll motor monitor properties (velocity and position) and set the corresponding converted value 
        /// in the motor cycle monitor element
        /// </summary>
        public virtual void ReadStatus()
        {
            if (device.IsOnline)
            {
                // get the value of position and velocity
                var data = ((Device)device).CommManager.ReadParameterCompleteAccess(1107296257);
                // Both values stay 0 when the read returns null, an empty array or an array too
                // short for the field.
                Int32 encoderPositionMonitor = 0;
                Int32 motorVelocityMonitor = 0;
                if (data != null && data.Length > 0)
                {
                    //encoder position monitor data position defined in protocol 
                    //and array index starts from 0 -> 30. Hence length > 30
                    if (data.Length > 30)
                    {
                        // Position is a little-endian 32-bit value in bytes 30 to 33; the check
                        // only ensures index 30 exists, so an array of length 31 to 33 throws.
                        encoderPositionMonitor = data[30]| (data[31] <<  8) | (data[32] <<  16) |(data[33] << 24);
                    }
                    //motor velocity monitor data position defined in protocol and array index starts from 0 -> 70. Hence length > 70

                    if (data.Length > 70)
                    {
                        // Velocity is a little-endian 32-bit value in bytes 70 to 73; the same
                        // length rule applies from index 70.
                        motorVelocityMonitor = data[70] | (data[71]<<  8) | (data[72] <<  16) | (data[73] <<  24);
                    }
                }

                double overloadConversion = 1;
                // overload conversion parameter
                ICollection<ICAParameter> parametersCl = ((Device)device).ParameterManager.FindParametersByRole("OVERLOAD");
                if (parametersCl != null && parametersCl.Count > 0)
                {
                    ICAParameter oloadParameter = parametersCl.ElementAt(0);
                    // The factor is DefaultValue scaled by Precision, e.g. 500 with precision 2
                    // gives 5.0.
                    overloadConversion = oloadParameter.DefaultValue * Math.Pow(10, -oloadParameter.Precision);
                    // A zero factor is replaced with 5 so that the later division never divides by
                    // zero.
                    if (overloadConversion == 0)
                    {
                        overloadConversion = 5;
                    }
                }

                double torqueConversion = 1;
                // torque conversion parameter
                parametersCl = ((Device)device).ParameterManager.FindParametersByRole("GTRQC");
                if (parametersCl != null && parametersCl.Count > 0)
                {
                    ICAParameter torqueParameter = parametersCl.ElementAt(0);
                    // The factor is DefaultValue scaled by Precision, e.g. 2000 with precision 2
                    // gives 20.0.
                    torqueConversion = torqueParameter.DefaultValue * Math.Pow(10, -torqueParameter.Precision);
                    if (torqueConversion == 0)
                    {
                        torqueConversion = 20;
                    }
                }

                //get velocity and position conversion parameters
                ICAParameter velocityConversion = ParameterHelper.FindParameterByRole<ICAParameter>
                    ("ANALOGMONITORS7", device.Parameters.Values);
                ICAParameter positionConversion = ParameterHelper.FindParameterByRole<ICAParameter>
                    ("ANALOGMONITORS17", device.Parameters.Values);

                // Only properties whose Index is exactly "Speed" or "Position" are updated; all
                // others keep their values.
                foreach (MonitorProperty item in context.Properties)
                {
                    if (item.Index == "Speed")
                    {
                        item.Value = ProcessParameterConversion(overloadConversion, torqueConversion, velocityConversion, motorVelocityMonitor);
                    }

                    if (item.Index == "Position")
                    {
                        item.Value = ProcessParameterConversion(overloadConversion, torqueConversion, positionConversion, encoderPositionMonitor);
                    }
                }
            }
        }

        /// <summary>
        /// Process required parameter conversions 
        /// All monitor processing is done on the in code units not user units if parameter is to be converted into user units
        /// it is performed here
        /// Translation formulas
        /// 2^32 corresponds to full scale of load ratio this full scale is defined for the controller by encoder resolution
        /// So percentage of load = [MONITOR VALUE*(Conversion setting/2^32)]* {Conversion setting/Conversion_Percent} 
        /// Where conversion setting is the value selected in the different overload and torque conversions (1% by default)
        /// And conversion percent corresponds to 100 based on the const value provided in the controller
        /// </summary>
        private double ProcessParameterConversion(double overloadConversion, double torqueConversion,
            ICAParameter parameter, int value)
        {
            // Divides by each factor whose role the parameter carries, e.g. overload 5 with a raw
            // value of 1000 gives 200.
            double maxConversion = 1;
            // Throws NullReferenceException if the role lookup found no parameter.
            if (parameter.Roles.Contains("SCALECONVERSION_OVERLOAD"))
            {
                maxConversion /= overloadConversion;
            }
            if (parameter.Roles.Contains("SCALECONVERSION_TRQ"))
            {
                maxConversion /= torqueConversion;
            }
            // When no scaling role applies, the raw value is returned unchanged.
            if (maxConversion != 1)
            {
                return value * maxConversion;
            }
            return value;
        }
        #endregion
    }
}
