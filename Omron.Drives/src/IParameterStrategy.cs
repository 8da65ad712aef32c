using System.Collections.Generic;
using Omron.Common.DataModel;
using System.ComponentModel;

namespace Omron.Drives
{
	/// <summary>
	/// Parameter Strategy Functions.
	/// </summary>
	public enum ParameterStrategyFunction
	{
		/// <summary>
		/// Change tasks to be performed on Device Connected.
		/// </summary>
		OnDeviceConnected,

		/// <summary>
		/// Change tasks to be performed on a Pre Process Download.
		/// </summary>
		PreProcessDownload,

		/// <summary>
		/// Change tasks to be performed on a Post Process Download.
		/// </summary>
		PostProcessDownload,

		/// <summary>
		/// Change tasks to be performed on a Pre Process Upload.
		/// </summary>
		PreProcessUpload,

		/// <summary>
		/// Change tasks to be performed on a Post Process Upload.
		/// </summary>
		PostProcessUpload
	}

	/// <summary>
	/// Interface to be implemented by all the Parameter strategies. When a Device is connected, it will instantiate
	/// the corresponding strategy based on its model and firmware.
	/// </summary>
	public interface IParameterStrategy
	{
		/// <summary>
		/// Gets or sets The Parameter Manager of the Device.
		/// </summary>
		IParameterManager ParameterManager { get; set; }

		/// <summary>
		/// Executes all the actions needed to be performed during a Device Connected Event.
		/// </summary>
		/// <param name="sender">Sender of this event.</param>
		/// <param name="e"><see cref="PropertyChangedEventArgs"/>.</param>
		void OnDeviceOnlineChange(object sender, PropertyChangedEventArgs e);

		/// <summary>
		/// Execute all the actions needed to process a Download.
		/// </summary>
		/// <param name="parameterList">Collection of parameters to be downloaded.</param>
		void ProcessDownload(ref List<IParameter> parameterList);

		/// <summary>
		/// Execute all the actions needed to process an Upload.
		/// </summary>
		/// <param name="parameterList">Collection of parameters to be uploaded.</param>
		void ProcessUpload(ref List<IParameter> parameterList);

		/// <summary>
		/// Execute all the actions needed to process before an Upload.
		/// </summary>
		/// <param name="parametersList">Collection of parameters to be uploaded.</param>
		void PreProcessUpload(ref List<IParameter> parametersList);

		/// <summary>
		/// Execute all the actions needed to process before an Upload.
		/// </summary>
		/// <param name="parametersList">Collection of parameters to be uploaded.</param>
		void PreProcessCompare(ref List<IParameter> parametersList);

		/// <summary>
		/// Execute all the actions needed to process after an Upload.
		/// </summary>
		/// <param name="parametersList">Collection of parameters to be uploaded.</param>
		void PostProcessUpload(ref List<IParameter> parametersList);

		/// <summary>
		/// Execute all the actions needed to process after an Upload.
		/// </summary>
		/// <param name="parametersList">Collection of parameters to be uploaded.</param>
		void PostProcessCompare(ref List<IParameter> parametersList);

		/// <summary>
		/// Execute all the actions needed to process before a Download.
		/// </summary>
		/// <param name="parametersList">Collection of parameters to be downloaded.</param>
		void PreProcessDownload(ref List<IParameter> parametersList);

		/// <summary>
		/// Execute all the actions needed to process after a Download.
		/// </summary>
		/// <param name="parametersList">Collection of parameters to be downloaded.</param>
		void PostProcessDownload(ref List<IParameter> parametersList);

        /// <summary>
        /// Execute all the actions needed after a reset to default command.
        /// </summary>
        /// <param name="parametersList">Collection of the parameters to be reset to default value.</param>
        void ResetToDefault(ref List<IParameter> parametersList);

        /// <summary>
        /// Execute all the changes needed on the imported parameters.
        /// </summary>
        void PreProcessImport(ICollection<ICAParameter> parametersList);
    }
}
