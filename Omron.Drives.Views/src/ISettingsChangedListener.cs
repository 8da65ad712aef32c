using System;
using System.Collections.Generic;

namespace Omron.Drives.Views
{
    /// <summary>
    /// Setting's changed event interface.
    /// </summary>
	public interface ISettingsChangedListener
	{
        /// <summary>
        /// Settings changed event.
        /// </summary>
        /// <param name="props">List of settings changed.</param>
		void OnSettingsChanged(IDictionary<string, Object> props);
	}
}
