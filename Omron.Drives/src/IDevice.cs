using System.ComponentModel;
using Omron.Common.DataModel;

namespace Omron.Drives
{
	/// <summary>
	/// Interface that needs to be implemented by the entire Vendor device.
	/// </summary>
	public interface IDevice : ICADevice, INotifyPropertyChanged
	{
		/// <summary>
		/// Gets the Function Communication Manager
		/// </summary>
		IFunctionCommunicationManager FunctionCommunicationManager { get; }
	}
}
