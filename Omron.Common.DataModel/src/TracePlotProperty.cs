namespace Omron.Common.DataModel
{
	/// <summary>
	/// Names of the properties a trace plot (<see cref="ICATracePlot"/>) announces through
	/// PropertyChanged. An interface cannot hold constants on .NET Framework, so they stand here.
	/// </summary>
	public static class TracePlotProperty
	{
		public const string PropertySignalValue = "SignalValue";

		public const string PropertyIsSelected = "IsSelected";

		public const string PropertyLineColor = "LineColor";

		public const string PropertyMinimumTimestampPoint = "MinimumTimestampPoint";

		public const string PropertyMaximumTimestampPoint = "MaximumTimestampPoint";

		public const string PropertyOffset = "Offset";

		public const string PropertyOffsetMinimum = "OffsetMinimum";

		public const string PropertyOffsetMaximum = "OffsetMaximum";
	}
}
