using System.Collections.Generic;
using Omron.Common.DataModel;

namespace Omron.Drives
{
	/// <summary>
	/// Interface to be implemented by the Function Managers.
	/// </summary>
	public interface IFunctionManager : ICAFunctionManager
	{
		/// <summary>
		/// Gets the list of Device Parameters.
		/// </summary>
		ICollection<ICAParameter> Parameters { get; }

        /// <summary>
        /// Verify if i can import programs from the device with the same driver model and firmware.
        /// </summary>
        /// <param name="model">Model of the device</param>
        /// <param name="firmware">Firmware of the device</param>
        /// <returns>Whether i can import programs , in that case the device will be refreshed with the info of the device i am just importing.</returns>
        bool CanImportProgram(string model, string firmware);
	}
}
