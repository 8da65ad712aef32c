using System.Collections.Generic;
using Omron.Common.DataModel;

namespace Omron.Drives.Views
{
    /// <summary>
    /// Parameter listener interface
    /// </summary>
    public interface IParameterListener
    {
        /// <summary>
        /// Parameter changed. (parameter values)
        /// </summary>
        /// <param name="pars">List of parameters changed.</param>
        void OnParameterChanged(ICollection<ICAParameter> pars);
    }
}
