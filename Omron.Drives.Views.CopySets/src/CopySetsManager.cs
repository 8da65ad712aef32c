using Omron.Common.DataModel;
using System.ComponentModel;
using System.Linq;

namespace Omron.Drives.Views.CopySets
{
	/// <summary>
	/// Abstract implementation of ICACopySetsManager.
	/// Its associate to a C1000 subseries. 
	/// </summary>
	public abstract class CopySetsManager : ICACopySetsManager
	{
		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="device">Device Associated</param>
		protected CopySetsManager(ICADevice device)
		{
			Device = device;
		}

		#endregion

		#region Interface

		/// <summary>
		/// Gets the differents Copy Options Availables.
		/// </summary>
		public System.Collections.Generic.ICollection<string> CopyOptions
		{
			get 
			{
				// Stays null when no copy-sets parameter was found, so callers get null rather
				// than an empty collection.
				System.Collections.Generic.List<string> options = null;
				if( CopySetsParameter != null )
				{
					// The list order matches the option values, so an index into this list is the
					// copyValue passed to DoCopyParameters and ReadParametersSetChanged.
					options = CopySetsParameter.Options.Select( o => o.Caption ).ToList();
				}

				return options;
			}
		}

		/// <summary>
		/// Gets the status of copysets. If device is online the copy will realize with the device parameters, else it will
		/// copy the parameters offline.
		/// </summary>
		public bool IsOnline
		{
			get
			{
				// Read on every access, so a connection change between calls switches a copy
				// between the online and offline paths.
				return Device.IsOnline;
			}
		}
        
		/// <summary>
        /// Gets the CADevice associated to the Copysets manager.
		/// </summary>
        public ICADevice Device
        {
            get;
            private set;
        }


        /// <summary>
        /// Gets or set the Parameter associated to the Copy Sets View, if null the view will be hidden
        /// </summary>
        protected ICAParameter CopySetsParameter
        {
            // Set only by LoadCopyParameters, so it stays null until Initialize has run.
            get;
            set;
        }

		/// <summary>
		/// Gets or sets the monitor associated to the Copy Sets parameter for ICABaseDevice.
		/// </summary>
		protected ICAProgressMonitor Monitor
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the worker associated to the Copy Sets parameter for device offline.
		/// </summary>
		protected BackgroundWorker Worker
		{
			get;
			set;
		}


		/// <summary>
		/// Initializes the manager.
		/// </summary>
		public void Initialize()
		{
			// Must run before CopyOptions or any copy call; until then CopySetsParameter is null
			// and CopyOptions returns null.
			LoadCopyParameters();
		}

		/// <summary>
		/// Do the copyParameter action, depending on the CopyValue choose by the user.
		/// </summary>
		/// <param name="copyValue">Value of choose by the user, it represent a position on CopyOptions property.</param>
		/// <param name="monitor">Monitor of execution used if the device is online.</param>
		/// <param name="worker">Background Worker used to do the action if the device is offline, null if it's not necessary.</param>
		/// <returns>Status of execution. True is fine, False is cancel.</returns>
		public abstract bool DoCopyParameters(int copyValue, ICAProgressMonitor monitor, BackgroundWorker worker);

		/// <summary>
		/// Execute the reading of the parameter from the device when the copyValue changes.
		/// the behavior must be override by the subclasses.
		/// </summary>
		/// <param name="copyValue">Value of choose by the user, it represent a position on CopyOptions property.</param>
		public abstract void ReadParametersSetChanged(int copyValue);

		/// <summary>
		/// Load the CopySetsParameter associated to the View, depending on the device selected. Its an abstract method because the loading
		/// depends on the device.
		/// </summary>
		protected abstract void LoadCopyParameters();

		#endregion
	}
}
