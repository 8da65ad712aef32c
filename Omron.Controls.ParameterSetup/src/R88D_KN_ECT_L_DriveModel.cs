using System.Globalization;

using Omron.Common.DataModel;

namespace Omron.Controls.ParameterSetup
{
    /// <summary>
    /// Drive model for the R88D-KN EtherCAT drives for linear motors (-ECT-L): movement direction
    /// instead of rotation, and no absolute encoder switch.
    /// </summary>
    public class R88D_KN_ECT_L_DriveModel : R88D_KN_ECT_DriveModel
    {
        /// <summary>
        /// Initializes a new instance of the R88D_KN_ECT_L_DriveModel class.
        /// </summary>
        /// <param name="device">Drive device object.</param>
        /// <param name="currentCulture">Current culture.</param>
        public R88D_KN_ECT_L_DriveModel(ICADevice device, CultureInfo currentCulture)
            : base(device, currentCulture, true)
        {
        }
    }
}
