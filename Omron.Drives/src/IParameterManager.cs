using Omron.Common.DataModel;

namespace Omron.Drives
{
	/// <summary>
	/// interface to be implemented by the Parameter Managers.
	/// </summary>
	public interface IParameterManager : ICAParameterManager
	{
		/// <summary>
		/// Gets or sets a boolean value stating if we are downloading Serially or in groups.
		/// </summary>
		bool SerializeMode { get;set; }

		/// <summary>
		/// Gets or sets a boolean value to disables device autoDownload event temporally.
		/// </summary>
		bool DisableTemporallyAutodownload { get; set; }

		/// <summary>
		/// Gets the Parameters strategies for each of the devices.
		/// </summary>
		IParameterStrategy ParameterStrategy { get; }

		/// <summary>
		/// Commit Parameters to the Device.
		/// </summary>
		void CommitParameters();
		
	}
}
