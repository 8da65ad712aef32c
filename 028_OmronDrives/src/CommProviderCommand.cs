namespace Omron.Drives
{
	/// <summary>
	/// Commands to be sent to the ICommProvider.
	/// </summary>
	public enum CommProviderCommand
	{
		/// <summary>
		/// No command.
		/// </summary>
		NoCommand = -1,

		/// <summary>
		/// Clear alarm command.
		/// </summary>
		ClearAlarm = 0,

		/// <summary>
		/// Read alarm command.
		/// </summary>
		ReadAlarm = 1,

		/// <summary>
		/// Clear alarm history command.
		/// </summary>
		ClearAlarmHistory = 2,

		/// <summary>
		/// Read alarm history command.
		/// </summary>
		ReadAlarmHistory = 3,

		/// <summary>
		/// Reset drive command.
		/// </summary>
		DriveReset = 4,

		/// <summary>
		/// Clear drive command.
		/// </summary>
		DriveClear = 5,

		/// <summary>
		/// Drive status command.
		/// </summary>
		DriveStatus = 6,

		/// <summary>
		/// Drive inputs command.
		/// </summary>
		DriveInputs = 7,

		/// <summary>
		/// Read complete access command.
		/// </summary>
		ReadCompleteAccess = 8,

		/// <summary>
		/// Write complete access command.
		/// </summary>
		WriteCompleteAccess = 9,

		/// <summary>
		/// Read Error Occurrence Time command.
		/// </summary>
		ReadAlarmOcurrencyTime = 10,

        //H Series specific commands. \ /

        /// <summary>
		/// Read Alarm Information Data command.
		/// </summary>
		ReadAlarmInfodata = 11, 
        /// <summary>
        /// Gain setting operation command.
        /// </summary>
        GainSettingOperation = 12,
        /// <summary>
        /// Gain setting operation result command.
        /// </summary>
        GainSettingOperationResult= 13,
        /// <summary>
        /// Read address command.
        /// </summary>
        ReadAddress= 14,
        /// <summary>
        /// Read Alarm Information Life Data command.
        /// </summary>
        ReadAlarmInfoLifeData = 15,
        /// <summary>
        /// Read Alarm Information Incidental Data command.
        /// </summary>
        ReadAlarmInfoIncidentalData = 16,
        /// <summary>
        /// Read Monitor Information command.
        /// </summary>
        ReadingMonitorInformation = 17,
        /// <summary>
        /// FFT Functionality command.
        /// </summary>
        FFTFunctionality = 18
        //H Series specific commands. /_\
    }
}
