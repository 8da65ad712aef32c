namespace Omron.Common.DataModel
{
	/// <summary>
	/// Returns the first flowchart element of the given compilation unit.
	/// </summary>
	public delegate ICAFlowchartParseElement GetFirstFlowchartElementDelegate(int unitNumber);
}
