namespace Omron.Drives.FunctionBlocks
{
    using System;
    using System.Linq;
    using Omron.Common.DataModel;
    using Omron.Common.CXDrive.Resources;

    /// <summary>
    /// Code parser for G5 drives that is used for parsing the retrieved program machine code into module/units/programs.
    /// </summary>
    /// <remarks>
    /// Extends the generic parser with the G5 rules for fixed block numbers.
    /// </remarks>
    public class G5CodeParser : GenericCodeParser
    {
        /// <summary>
        /// The previous block's argument role that decides whether the next block starts a new
        /// fixed number.
        /// </summary>
        private const string FunctionBlockG5JumpCondition = "FB_CONTINUECONDITION";
        private const int FinishBlockOperation1 = 0;
        private const int FinishBlockOperation2 = 1;

        /// <summary>
        /// Initializes a new instance of the <see cref="G5CodeParser"/> class. 
        /// </summary>
        /// <param name="device">Device connected.</param>
        public G5CodeParser(ICADevice device)
            : base(device)
        {
        }

        /// <summary>
        /// This method set the fixed number to a block.
        /// </summary>
        /// <param name="atomicBlock">Current iteration block.</param>
        /// <param name="previousBlock">Previous block for checking purpose.</param>
        /// <returns>True if the fixed number or the atomicBlock was set, otherwise false.</returns>
        protected override bool SetFixedBlockNumber(AtomicBlock atomicBlock, AtomicBlock previousBlock)
        {
            // The base case covers the first block and blocks right after an empty slot.
            bool result = base.SetFixedBlockNumber(atomicBlock, previousBlock);
            if (!result)
            {
                if (previousBlock != null)
                {
                    // Every previous block must have an argument with this role; otherwise arg is
                    // null and this throws.
                    ICABlockArgument arg = previousBlock.Arguments.FirstOrDefault(argument => argument.Descriptor.Role.Contains(FunctionBlockG5JumpCondition));
                    // A previous jump-condition value of 0 or 1 means the current block gets its
                    // own fixed number.
                    if (arg.CurrentValue == FinishBlockOperation1 || arg.CurrentValue == FinishBlockOperation2)
                    {
                        atomicBlock.FixedBlockNumber = atomicBlock.BlockNumber;
                        result = true;
                    }
                    
                }
            }

            return result;
        }
    }
}
