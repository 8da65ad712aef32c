using System;
using System.Collections;
using System.Collections.Generic;

namespace Omron.Drives.Views
{
    /// <summary>
    /// Serializable setting interface.
    /// </summary>
	public interface ISettingsSerializable
	{

        /// <summary>
        /// Unique identifier.
        /// </summary>
		string Id {get;}

        /// <summary>
        /// Called on save.
        /// </summary>
        /// <param name="props">List of properties to save.</param>
		void OnSettingsSave(IDictionary<string, Object> props);

        /// <summary>
        /// Called on load.
        /// </summary>
        /// <param name="props">List of properties to load.</param>
		void OnSettingsLoad(IDictionary<string, Object> props);
	}
}
