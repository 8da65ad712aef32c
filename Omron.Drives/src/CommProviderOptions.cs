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
		IgnoreLoopback,

		// Further options the providers and the core set or read.
		ASSIGNMENT_INFORMATION_ATTRIBUTE_VALUE_1,
		ASSIGNMENT_INFORMATION_ATTRIBUTE_VALUE_2,
		AlarmDetectionEnabled,
		AlarmParameter,
		COMMISIONING_DEVICE_COMMPROVIDER_2,
		ErrorCheckMessageEcOnly,
		OptimizedCommunication,
		ScanAndSelectDriveAlmPrm,
		UseMdc,
		UseMlii,
		UsePacketSequence,
		UsePresetRzValues
	}
}
