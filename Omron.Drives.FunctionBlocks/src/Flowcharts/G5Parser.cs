namespace Omron.Drives.FunctionBlocks.Flowcharts
{
	/// <summary>
	/// Flowchart parser of the servo series: the base rules, with none of the EzSQ structure checks.
	/// </summary>
	public class G5Parser : BaseParser
	{
	}
}
