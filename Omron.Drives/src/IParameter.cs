using Omron.Common.DataModel;

namespace Omron.Drives
{
	/// <summary>
	/// Interface to be implemented by all the Parameters.
	/// </summary>
	public interface IParameter : ICAParameter
	{
		/// <summary>
		/// Gets the Download Priority.
		/// </summary>
		int DownloadOrder { get; }
	}
}
