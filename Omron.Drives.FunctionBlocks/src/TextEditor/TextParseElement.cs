/*
 * Stands in for a flowchart parse element for code entered as text. Only the block, the two block
 * numbers and the termination flag hold values. Every connection, input, output and argument query
 * returns null or false, and the compilation-error methods discard their input. Callers iterating
 * these collections must handle null.
 */
using System;
using System.Collections.Generic;
using Omron.Common.DataModel;

namespace Omron.Drives.FunctionBlocks.TextEditor
{
    public class TextParseElement : ICAFlowchartParseElement
    {
        private int blocknumber;
        private int fixedblocknumber;
        private Boolean isTermination;
        ICAAtomicBlock block;
       
        public Boolean RequiredInputsAreConnected
        {
            // Always false, as is RequiredOutputsAreConnected.
            get { return false; }
        }

        public Boolean RequiredOutputsAreConnected
        {
            get { return false; }
        }

        public ICAAtomicBlock Block
        {
            get { return this.block; }
            set { this.block = value; }
        }

        public Int32 BlockNumber
        {
            set { this.blocknumber = value; }
            get { return this.blocknumber; }
        }

        public Int32 FixedBlockNumber
        {
            set { this.fixedblocknumber = value; }
            get { return this.fixedblocknumber; }
        }

        public Boolean IsTermination
        {
            set { this.isTermination = value; }
            get { return this.isTermination; }
        }

        /// <summary>
        /// Returns null rather than an empty sequence, as do all the collection properties below.
        /// </summary>
        public IEnumerable<ICAFlowchartParseElement> InputElements
        {
            get { return null; }
        }

        public IEnumerable<ICAFlowchartParseElement> BranchElements
        {
            get { return null; }
        }

        public ICAFlowchartParseElement ContinueElement
        {
            get { return null; }
        }

        public ICollection<ICAFlowchartParseElement> ContinuousInputs
        {
            get { return null; }
        }

        public ICollection<ICAFlowchartParseElement> AllInputs
        {
            get { return null; }
        }

        public ICollection<ICAFlowchartParseElement> ContinuousOutputs
        {
            get { return null; }
        }

        public ICollection<ICAFlowchartParseElement> Outputs
        {
            get { return null; }
        }

        public Boolean HasUnlinkedContinuousOutputs()
        {
            return false;
        }

        /// <summary>
        /// Returns null for every argument type.
        /// </summary>
        public System.Collections.Generic.IList<ICABlockArgument> GetArgumentsByType(BlockArgumentType type)
        {
            return null;
        }

        public void ClearCompilationError()
        {
        }

        /// <summary>
        /// Errors passed here are not stored.
        /// </summary>
        public void AddCompilationError(ICACompilationResult compileError)
        {
        }
    }
}
