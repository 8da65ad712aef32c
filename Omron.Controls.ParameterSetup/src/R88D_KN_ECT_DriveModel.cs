using System.Globalization;

using Omron.Common.DataModel;

namespace Omron.Controls.ParameterSetup
{
    /// <summary>
    /// Drive model for the R88D-KN EtherCAT drives (-ECT, -ECT-SK). The parameter editor shows the
    /// object dictionary column beside the address.
    /// </summary>
    public class R88D_KN_ECT_DriveModel : R88D_KN_DriveModel
    {
        /// <summary>
        /// Initializes a new instance of the R88D_KN_ECT_DriveModel class.
        /// </summary>
        /// <param name="device">Drive device object.</param>
        /// <param name="currentCulture">Current culture.</param>
        public R88D_KN_ECT_DriveModel(ICADevice device, CultureInfo currentCulture)
            : this(device, currentCulture, false)
        {
        }

        /// <summary>
        /// Initializes a new instance of the R88D_KN_ECT_DriveModel class.
        /// </summary>
        /// <param name="device">Drive device object.</param>
        /// <param name="currentCulture">Current culture.</param>
        /// <param name="isLinear">True for the linear motor drives.</param>
        protected R88D_KN_ECT_DriveModel(ICADevice device, CultureInfo currentCulture, bool isLinear)
            : base(device, currentCulture, isLinear)
        {
            this.ShowParamEditAddressColumn = true;
            this.ShowParamEditODColumn = true;
        }
    }
}
