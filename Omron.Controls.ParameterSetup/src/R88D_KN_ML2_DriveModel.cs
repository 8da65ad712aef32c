using System.Globalization;

using Omron.Common.DataModel;

namespace Omron.Controls.ParameterSetup
{
    /// <summary>
    /// Drive model for the R88D-KN MECHATROLINK-II drives (-ML2, -ML2-Z).
    /// </summary>
    public class R88D_KN_ML2_DriveModel : R88D_KN_DriveModel
    {
        /// <summary>
        /// Initializes a new instance of the R88D_KN_ML2_DriveModel class.
        /// </summary>
        /// <param name="device">Drive device object.</param>
        /// <param name="currentCulture">Current culture.</param>
        /// <param name="zoneId">Zone id; zone 3 hides the address column, as for the KT drives.</param>
        public R88D_KN_ML2_DriveModel(ICADevice device, CultureInfo currentCulture, int zoneId)
            : base(device, currentCulture, false)
        {
            this.ShowParamEditAddressColumn = zoneId != 3;
            this.ShowParamEditODColumn = false;
        }
    }
}
