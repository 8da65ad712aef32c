namespace Omron.Drives
{
	/// <summary>
	/// Enumeration of the different commands to be passed to the
	/// <see cref="ICommProvider"/>.
	/// </summary>
	public enum CommProviderOptions
	{
		/// <summary>
		/// Ignore alarm warnings.
		/// </summary>
		IgnoreAlarms,

		/// <summary>
		/// Ignore option board errors.
		/// </summary>
		IgnoreOptionBoardErrors,

		/// <summary>
		/// Ignore the use of loopback.
		/// </summary>
		IgnoreLoopback
	}
}
