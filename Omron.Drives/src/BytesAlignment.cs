namespace Omron.Drives
{
	/// <summary>
	/// Enum defining the bytes alignment allowed.
	/// </summary>
	public enum BytesAlignment
	{
		/// <summary>
		/// Alignment is one byte.
		/// </summary>
		ByteAligned = 0,
		/// <summary>
		/// Alignment is double byte.
		/// </summary>
		WordAligned = 1,
		/// <summary>
		/// Alignment is four bytes.
		/// </summary>
		DoubleWordAligned = 2
	}
}
