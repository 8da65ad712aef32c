using System.Collections.Generic;

namespace Omron.Common.DataModel
{
    /// <summary>
    /// Specifies a flowchart entry and exit point available in a decompiled program to allow a single block inspection.
    /// </summary>
    public interface ICAFlowchartParseElement
    {
        #region Properties

        /// <summary>
        /// False when some input this block needs is not linked.
        /// </summary>
        bool RequiredInputsAreConnected { get; }

        /// <summary>
        /// False when some output this block needs is not linked.
        /// </summary>
        bool RequiredOutputsAreConnected { get; }

        /// <summary>
        /// Gets the block.
        /// </summary>
        /// <value>The block.</value>
        ICAAtomicBlock Block { get; }

        /// <summary>
        /// Gets or sets the block number.
        /// </summary>
        /// <value>The block number.</value>
        int BlockNumber { get; set; }

        /// <summary>
        /// Gets or sets the fixed block number.
        /// </summary>
        /// <value>The fixed block number.</value>
        int FixedBlockNumber { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is termination.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is termination; otherwise, <c>false</c>.
        /// </value>
        bool IsTermination { get; set; }

        /// <summary>
        /// Gets the input elements.
        /// </summary>
        /// <value>The input elements.</value>
        IEnumerable<ICAFlowchartParseElement> InputElements { get; }

        /// <summary>
        /// Gets the branch elements.
        /// </summary>
        /// <value>The branch elements.</value>
        IEnumerable<ICAFlowchartParseElement> BranchElements { get; }

        /// <summary>
        /// Gets the continue element.
        /// </summary>
        /// <value>The continue element.</value>
        ICAFlowchartParseElement ContinueElement { get; }

        /// <summary>
        /// Gets the continuous inputs elements.
        /// </summary>
        /// <value>The continuous inputs elements.</value>
        ICollection<ICAFlowchartParseElement> ContinuousInputs { get; }

        /// <summary>
        /// Gets all inputs elements.
        /// </summary>
        /// <value>All inputs elements.</value>
        ICollection<ICAFlowchartParseElement> AllInputs { get; }

        /// <summary>
        /// Gets the continuous outputs elements.
        /// </summary>
        /// <value>The continuous outputs elements.</value>
        ICollection<ICAFlowchartParseElement> ContinuousOutputs { get; }

        /// <summary>
        /// Gets the outputs elements.
        /// </summary>
        /// <value>The outputs elements.</value>
        ICollection<ICAFlowchartParseElement> Outputs { get; }

        #endregion

        #region Methods

        /// <summary>
        /// True when one of the block's continuous outputs is not linked to any following element.
        /// </summary>
        bool HasUnlinkedContinuousOutputs();

        /// <summary>
        /// Returns only the block arguments of the given type.
        /// </summary>
        IList<ICABlockArgument> GetArgumentsByType(BlockArgumentType type);

        /// <summary>
        /// Clear the errors before a new parse, so errors from an earlier run are not reported
        /// again; AddCompilationError then attaches each new error to this element.
        /// </summary>
        void ClearCompilationError();

        void AddCompilationError(ICACompilationResult compileError);

        #endregion
    }
}
