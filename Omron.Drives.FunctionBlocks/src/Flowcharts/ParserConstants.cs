using Omron.Common.DataModel;
using Omron.Common.CXDrive.Resources;

namespace Omron.Drives.FunctionBlocks.Flowcharts
{
    /// <summary>
    /// Constants used by the flowchart parser.
    /// </summary>
    public sealed class ParserConstants
    {
        /// <summary>
        /// Block number value indicating that a block has no block number assigned.
        /// </summary>
        public const int UnassignedBlockNumber = -1;

        private ParserConstants()
        {
        }
    }
}
