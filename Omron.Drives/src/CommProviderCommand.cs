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
        FFTFunctionality = 18,
        //H Series specific commands. /_\

        // Commands the providers and the core name besides the ones above; internal numbers only. Where the core and
        // the providers name one command differently, the names are aliases of one value.
        AlarmClearCommand = 19,
        AlarmCommand = 20,
        AlarmHistoryClearCommand = 21,
        AlarmHistoryInfoListReading = 22,
        AlarmHistoryOccurrenceTimeReading = 23,
        AlarmInfoListReading = 24,
        AlarmOccurrenceTime = 25,
        AlarmParameterReading = 26,
        CcvReadMonitor = 27,
        ClearFlagAlms = 28,
        ClearFlagUa = 29,
        CommitConfigCommand = 30,
        DeleteAlarmHistory = 31,
        DriveRun = 32,
        EnableMonitor = 33,
        ExecuteFFT = 34,
        FFTTransferring = ExecuteFFT,
        GainOperationBegin1 = 36,
        GainOperationStatus = 37,
        GainSetting = GainOperationBegin1,
        GainSettingStatus = GainOperationStatus,
        GetDriveInputs = 40,
        GetDriveStatus = 41,
        Loopback = 42,
        MonitoringData = CcvReadMonitor,
        PerformGainSettingRead = GainOperationStatus,
        PerformGainSettingWrite = GainOperationBegin1,
        PowerCycle = 46,
        ReadAlarmCurrent = 47,
        ReadAlarmCurrentAddress = 48,
        ReadAlarmCurrentNormalize = 49,
        ReadAlarmHistoryInfo = 50,
        ReadAlarmIncidentalInfo = 51,
        ReadAlarmInfo = 52,
        ReadAlarmLifeInfo = 53,
        ReadAlarmMinutes = 54,
        ReadAlarmOccurrency = 55,
        ReadAlarms = 56,
        ReadExtAlarm = 57,
        ReadObject = 58,
        ReadParameter = 59,
        ReadParameterAlarmInfo = 60,
        ReadParameterData = 61,
        ReadParameterInformation = CcvReadMonitor,
        ReadPrevAlarm = 63,
        Reset = 64,
        ResetAlarm = ClearAlarm,
        ResetAlarms = ClearAlarm,
        SetFlagUa = 67,
        SoftReset = 68,
        WriteParameter = 69,
        WritePosData = 70
    }
}
