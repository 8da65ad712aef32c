using Omron.Common.DataModel;

namespace Omron.Drives.FunctionBlocks
{
    /// <summary>
    /// A block of a text unit: the atomic block with the line of the code it stands on, the unit it
    /// belongs to and that unit's tab name.
    /// </summary>
    public class TextEditorBlock : AtomicBlock
    {
        public TextEditorBlock(ICAAtomicBlock block, int line)
            : base(block.Name, block.Descriptor, block.BlockNumber)
        {
            this.Line = line;
            this.Label = block.Label;
            this.FixedBlockNumber = block.FixedBlockNumber;
            this.ProgramInternalLine = block.ProgramInternalLine;
            foreach (ICABlockArgument argument in block.Arguments)
            {
                this.Arguments.Add(argument);
            }
        }

        public int Line { get; set; }

        public int UnitNumber { get; set; }

        public string TaskName { get; set; }
    }
}
