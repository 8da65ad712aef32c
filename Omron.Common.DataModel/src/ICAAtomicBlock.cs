using System;
using System.Collections.Generic;

namespace Omron.Common.DataModel
{
    /// <summary>
    /// Represents an atomic block that is implemented natively and cannot be decomposed in other blocks.
    /// It provides all the descriptors of one instruction available to be written in the flowchart program.
    /// </summary>
    public interface ICAAtomicBlock : ICABlock, ICloneable
    {
        #region Properties

        /// <summary>
        /// Gets or sets the block argument descriptor.
        /// </summary>
        /// <value>The block descriptor.</value>
        ICABlockDescriptor Descriptor { get; set; }

        /// <summary>
        /// Gets or sets the block number.
        /// </summary>
        /// <value>The block number corresponds to the memory address where run time instructions and argument values are stored.</value>
        int BlockNumber { get; set; }

        /// <summary>
        /// Gets or sets the fixed block number. The programmer can choose not to move any flowchart elements by setting 
        /// </summary>
        /// <value>The block number corresponds to the memory address where run time instructions and argument values are stored.</value>
        int FixedBlockNumber { get; set; }

        /// <summary>
        /// Gets or sets the program internal line.
        /// </summary>
        /// <value>The program internal line in the compiled program corresponding to the block line number.</value>
        int ProgramInternalLine { get; set; }

        /// <summary>
        /// Gets or sets the label.
        /// </summary>
        /// <value>The label.</value>
        string Label { get; set; }

        /// <summary>
        /// Gets the block arguments.
        /// </summary>
        /// <value>The block arguments.</value>
        ICollection<ICABlockArgument> Arguments { get; }

        #endregion
    }
}
