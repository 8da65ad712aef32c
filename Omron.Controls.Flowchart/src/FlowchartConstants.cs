using System.Drawing;

namespace Omron.Controls.Flowchart
{
    /// <summary>
    /// Collection of static constants related to the flowcharting functionality, for example block number values that are global/singular and not tied to the operation of a specific block
    /// </summary>
    public sealed class FlowchartConstants
    {
        #region Constants

        /// <summary>
        /// This reflects COIN specification reference of -1.
        /// </summary>
        public const int UnassignedBlockNumber = -1;

        /// <summary>
        /// This is the original SPEC.xml constant, -1.  It still is used by older specification versions.
        /// </summary>
        public const int NullSubroutineReference = -1;

        /// <summary>
        /// Position of an element that has not been placed yet
        /// </summary>
        public static readonly Point UnplacedPos = new Point(int.MinValue, int.MinValue);

        #endregion

        #region Construction

        /// <summary>
        /// Prevents instantiation
        /// </summary>
        private FlowchartConstants()
        {
        }
        #endregion
    }
}
