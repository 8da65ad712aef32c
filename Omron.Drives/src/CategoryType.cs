namespace Omron.Drives
{
	/// <summary>
	/// Category type.
	/// </summary>
	public enum CategoryType : int
	{
		/// <summary>
		/// A parameters category.
		/// </summary>
		General,
		/// <summary>
		/// A DP Category.
		/// </summary>
		DriveProgramming
	}
}
