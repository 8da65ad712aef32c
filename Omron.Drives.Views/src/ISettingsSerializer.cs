using System;

namespace Omron.Drives.Views
{
    /// <summary>
    /// Settings serializer interface.
    /// </summary>
	public interface ISettingsSerializer
	{
        /// <summary>
        /// Version of serialized data.
        /// </summary>
		string Version
		{
			// Version, Product and Company name the storage location used by Open, so changing
			// them after Open has no effect until Open is called again.
			set;
			get;
		}

        /// <summary>
        /// Product name.
        /// </summary>
	    string Product
	    {
            set;
            get;
	    }

        /// <summary>
        /// Company
        /// </summary>
        string Company
        {
            set;
            get;
        }

        /// <summary>
        /// Open
        /// </summary>
        void Open();

        /// <summary>
        /// Save setting.
        /// </summary>
        /// <param name="view">Settings to save.</param>
		void Serialize(ISettingsSerializable view);

        /// <summary>
        /// Load setting
        /// </summary>
        /// <param name="view">Settings data to load.</param>
		void Deserialize(ISettingsSerializable view);
        
        /// <summary>
        /// Close
        /// </summary>
        void Close();
	}
}
