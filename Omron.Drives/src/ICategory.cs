using Omron.Common.DataModel;

namespace Omron.Drives
{
	/// <summary>
	/// Interface to be implemented by all the Categories in the Device (DP and Parameters).
	/// </summary>
	public interface ICategory : ICACategory
	{
		/// <summary>
		/// Gets the type of category.
		/// </summary>
		CategoryType Type { get; }
	}
}
