using System.Collections.Generic;
using Omron.Common.DataModel;

namespace Omron.Drives.FunctionBlocks.Flowcharts
{
	/// <summary>
	/// An open structure (If, Else, While, For, Until, Select) on the parser's stack: its kind, the
	/// element that opened it and the outputs still to be walked.
	/// </summary>
	public class ParseStackEntry
	{
		private List<ICAFlowchartParseElement> args = new List<ICAFlowchartParseElement>();

		public BlockType NoteType { get; set; }

		public ICAFlowchartParseElement StructStart { get; set; }

		public List<ICAFlowchartParseElement> Args
		{
			get { return args; }
		}
	}
}
