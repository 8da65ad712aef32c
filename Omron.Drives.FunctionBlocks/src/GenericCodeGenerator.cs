/*
 * Compiles a module into a flat program where each atomic block's position follows its block
 * number. Blocks are sorted, and every skipped number is filled with an empty instruction sized
 * like the next block. Each block's arguments are packed into bits with their values truncated.
 * Macro blocks produce nothing but a trace line.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Omron.Common.DataModel;

namespace Omron.Drives.FunctionBlocks
{
    public class GenericCodeGenerator : AbstractCodeGenerator
    {
        public GenericCodeGenerator(ICADevice dev)
            : base(dev)
        {
            LittleEndian = true;
        }

        public override byte[] Compile(ICAModule module)
        {
            Program program = new Program();

            foreach (ICACompilationUnit compilationUnit in module.Units)
            {
                ICAProgramUnit unit = compilationUnit as ICAProgramUnit;
                if (unit != null)
                {
                    // Sorts the unit's block list in place by block number, non-atomic blocks
                    // last; Blocks must be a List.
                    List<ICABlock> blocks = unit.Blocks as List<ICABlock>;
                    blocks.Sort(delegate(ICABlock x, ICABlock y)
                        {
                            int xNumber = x is ICAAtomicBlock ? ((ICAAtomicBlock)x).BlockNumber : int.MaxValue;
                            int yNumber = y is ICAAtomicBlock ? ((ICAAtomicBlock)y).BlockNumber : int.MaxValue;
                            return xNumber.CompareTo(yNumber);
                        });

                    // Starting at -1 means a unit whose first block is 2 gets two fillers; lastIdx
                    // restarts with every unit.
                    int lastIdx = -1;

                    foreach (ICABlock block in blocks)
                    {
                        ICAAtomicBlock atomicBlock = block as ICAAtomicBlock;

                        if (atomicBlock != null)
                        {
                            // Example: after block 0, block 3 gives 3 - 0 - 1 = 2 fillers. A
                            // repeated number gives a negative count and no filler.
                            int count = atomicBlock.BlockNumber - lastIdx - 1;

                            for (int i = 0; i < count; i++)
                            {
                                byte[] byteCode = GenerateEmpty(atomicBlock);
                                program.AddInt8(byteCode);
                            }

                            byte[] actualByteCode = Generate(atomicBlock);
                            program.AddInt8(actualByteCode);
                            lastIdx = atomicBlock.BlockNumber;
                        }

                        if (block is ICABlockMacro)
                        {
                            Trace.WriteLine("The passed compilation unit contains ICABlockMacros that are not supported yet.");
                        }                        
                    }
                }
            }

            program.Generate();
            return program.ToArray();
        }

        public byte[] Generate(ICAAtomicBlock block)
        {
            BitArray bitArray = new BitArray(block.Descriptor.Length);
            bitArray.LittleEndian = this.LittleEndian;
            foreach (var blockArgument in block.Arguments)
            {
                // Every argument is written, whatever its type, with its value truncated toward
                // zero.
                int theCurrentValue = (int)Math.Truncate(blockArgument.CurrentValue);
                int bitOffset = blockArgument.Descriptor.BitOffset;
                int bitLength = blockArgument.Descriptor.BitLength;

                bitArray.Set(bitOffset, bitLength, theCurrentValue);
            }
            return bitArray.ToArray();

        }

        /// <summary>
        /// Allocates the block's length without setting any argument bits.
        /// </summary>
        public static byte[] GenerateEmpty(ICAAtomicBlock block)
        {
            BitArray bitArray = new BitArray(block.Descriptor.Length);
            return bitArray.ToArray();
        }
    }
}
