using System.Collections.Generic;
using Omron.Common.DataModel;

namespace Omron.Drives.Views
{
    /// <summary>
    /// Parameter monitor listener interface
    /// </summary>
	public interface IParameterMonitorListener
	{
        /// <summary>
        /// Called when parameter is changed.
        /// </summary>
        /// <param name="pars">List of parameter changed.</param>
		void OnParameterMonitorChanged(ICollection<ICAParameter> pars);
	}
}
