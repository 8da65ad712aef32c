namespace Omron.Drives.Db
{
	/// <summary>
	/// Text tables of the database extension (the function block texts).
	/// </summary>
	public enum ExtTableName
	{
		FunctionBlocks,
		FunctionBlocksHelp,
		FunctionBlockCategory
	}

	/// <summary>
	/// The query a reader manager's row comes from, when a name or unit is read from it.
	/// </summary>
	public enum ExternalQueriesName
	{
		ParameterEdit,
		ParameterControl,
		ParameterMonitor,
		ParameterSpecialVariations,
		ParameterCategory,
		MotorInformation,
		MotorDescription,
		MotorEncoderDescription,
		MotorAvailability
	}

	/// <summary>
	/// Kind of motor data asked for; the numbers are the DataType column of the MotorData table.
	/// </summary>
	public enum MotorDataType
	{
		SeriesList = 0,
		Series,
		Overload,
		PublicSeries,
		DriveRegenerativeResistance,
		ScaleCurrent,
		MaximumHallSpeed,
		MaximumMechanicalSpeed,
		EncoderSystem,
		RegenerativeResistance,
		Hardware,
		Template,
		Encoder,
		EncoderType
	}

	/// <summary>
	/// How much of the language table is read.
	/// </summary>
	public enum LanguageDataRequired
	{
		Full
	}
}
