using System.Linq;
using Omron.Drives.BaseClasses;
using Omron.Drives.Comm;
using Omron.Common.Resources;
using Omron.Common.DataModel;

namespace Omron.Drives.Core
{
    /// <summary>
    /// Instances of this class represents on/off type
    /// monitor value reading strategy for the 
    /// rotation hindering stataus parameter.
    /// </summary>
    internal abstract class G5EtcRotationHinderingMonitorStrategy : G5EtcDefaultOnOffMonitorStatusStrategy
    {
        #region CTOR

        /// <summary>
        /// Initializes a new instance of the
        /// G5EtcRotationHinderingMonitorStrategy class.
        /// </summary>
        /// <param name="device">The device to use for
        /// performing operations.</param>
        /// <param name="context">The monitor context this
        /// strategy is created for.</param>
        /// <param name="statusCategoryName">The name of the
        /// category which the monitor values belong to.</param>
        public G5EtcRotationHinderingMonitorStrategy(ICoreDevice device,
            ICAMonitorContext context, string statusCategoryName)
            : base(device, context, statusCategoryName)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Reads the drive for rotation hindering information
        /// and performs desired conversion to bring correct bool
        /// values for the crorresponding on/off type monitor values.
        /// </summary>
        public override void ReadStatus()
        {
            // This read is done like the base ReadStatus, but it uses a complete-access byte read
            // instead of ReadParameter.
            if (this.Device.IsOnline)
            {
                // The parameter's Address must be an Address instance. Otherwise the "as" cast
                // yields null and dereferencing it throws NullReferenceException.
                var byteValue = this.Device.CommManager.ReadParameterCompleteAccess((int)(this.StatusDataParameter.Address as Address).Value);
                // Each subclass decides how the raw bytes become the status word that the masks
                // below are tested against.
                var statusValue = this.GetRotationStatusParameterValue(byteValue);
                foreach (var param in this.ContextParameters)
                {
                    var propShown = this.Context.Properties
                                        .Where(pr => pr.Description == param.ShortDescription);
                    foreach (var p in propShown)
                    {
                        // A bit counts as on when any bit of the mask is set in the status, so a
                        // mask with several bits reads 1 if any one of them is set.
                        var mask = long.Parse(param.Address.MaskAddress, System.Globalization.NumberStyles.AllowHexSpecifier);
                        (p as MonitorProperty).Value = (statusValue & mask) > 0 ? 1 : 0;
                    }
                }
            }
        }

        /// <summary>
        /// When overridden in derived classes returns
        /// the value from the bytes that correspond to
        /// the status parameter value.
        /// </summary>
        /// <param name="byteValue">The bytes of values which corresponds
        /// to th ermonitor value.</param>
        /// <returns>The value which we read from the drive for the
        /// monitor value.</returns>
        protected abstract long GetRotationStatusParameterValue(byte[] byteValue);
        #endregion
    }
}
