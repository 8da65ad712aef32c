using System;
using System.Collections.Generic;
using System.Linq;
using Omron.Common.DataModel;
using Omron.Common.CXDrive.Resources;
using System.Globalization;

namespace Omron.Drives.FunctionBlocks
{
    /// <summary>
    /// Generic code parser that is used for parsing the retrieved program machine code into module/units/programs.
    /// </summary>
    /// <remarks>
    /// This implements the generic parser used for parsing blocks from the retrieved machine code.
    /// </remarks>
    public class GenericCodeParser : AbstractCodeParser
    {
        private ICollection<ICABlockDescriptor> supportedFunctions;

        /// <summary>
        /// Initializes a new instance of the <see cref="GenericCodeParser"/> class. 
        /// </summary>
        /// <param name="device">Device connected.</param>
        public GenericCodeParser(ICADevice device)
            : base(device)
        {
            supportedFunctions = device.FunctionManager.SupportedFunctions;
        }

        /// <summary>
        /// Gets or sets variables.
        /// </summary>
        /// <remarks>G5 does not handle the setting of variables.</remarks>
        public override ICollection<Omron.Common.DataModel.ICABlockArgument> Variables
        {
            get
            {
                // There are no variables to read, and setting them always throws.
                return null;
            }

            set
            {
                throw new CAException("The program bytecode does not include the initial values of the variables");
            }
        }

        /// <summary>
        /// Gets a value indicating whether the program bytecode includes variables or not.
        /// </summary>
        public override bool ProgramBytecodeIncludesVariables
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Create a task module from retrieved bytecodes.
        /// </summary>
        /// <param name="code">Retrieved bytecodes from the drive.</param>
        /// <returns>A <see cref="ICAModule"/> containing the main task/unit.</returns>
        public override ICAModule Parse(byte[] code)
        {
            // The code area is searched for complete blocks as described by the
            // drive specific block table, until no more blocks are found.
            // If a block matches at the current address, its length is used to
            // move on. If no block matches but the bytes are empty, the empty
            // block is skipped. Otherwise the loop ends.
            Module newModule = new Module();
            int blockNumber = 0;
            int ofs = 0;
            bool fileEnd = false;
           
            // The task name is built with the invariant culture, and the caller's culture is put
            // back afterwards; an exception between these lines would leave it changed.
            CultureInfo oldCulture = StringResources.Culture;
            StringResources.Culture = CultureInfo.InvariantCulture;
            ProgramUnit task = new ProgramUnit();
            // There is always exactly one task, named "Task01".
            task.Name = string.Format(CultureInfo.InvariantCulture, "Task{0:00}", 1);
            // Block numbers count the empty slots that were skipped as well, so they track
            // positions in the code.
            task.UnitNumber = this.Device.FunctionManager.GenerateUnitNumber();
            task.IsSubroutine = false;
            newModule.Units.Add(task);
            StringResources.Culture = oldCulture;

            AtomicBlock previousBlock = null;
            while (ofs < code.Length && !fileEnd)
            {
                ICABlockDescriptor block = this.FindBlock(code, ofs);

                if (block != null)
                {
                    AtomicBlock nb = new AtomicBlock(block.Name, block, blockNumber);
                    this.SetFixedBlockNumber(nb, previousBlock);
                    
                    // Block lengths are in bits; dividing by 8 truncates any leftover bits. Only
                    // blocks that fit in the remaining code are found.
                    byte[] data = new byte[block.Length / 8];
                    Array.Copy(code, ofs, data, 0, block.Length / 8);

                    BitArray arr = new BitArray(data, true);
                   
                    double val;
                    BlockArgument blockArg;
                    foreach (ICABlockArgumentDescriptor arg in block.Arguments)
                    {
                        // Every argument is read as a bit-field integer, and constants are
                        // included.
                        val = arr.GetInt32(arg.BitOffset, arg.BitLength);
                        blockArg = new BlockArgument();
                       
                        blockArg.CurrentValue = val;
                        blockArg.Descriptor = arg;
                        nb.Arguments.Add(blockArg);
                    }
                   
                    task.Blocks.Add(nb);
                   
                    blockNumber++;
                    ofs += block.Length / 8;
                    previousBlock = nb;
                }
                else
                {
                    if (IsEmptyBlock(code, ofs))
                    {
                        // Move to next potential block.
                        blockNumber++;
                        // A skipped empty slot moves 6 bytes, although only 4 are checked as zero,
                        // and it breaks the chain so the next block gets a fixed number.
                        ofs += 6;
                        previousBlock = null;
                    }
                    else
                    {
                        // The first unrecognised, non-empty bytes end parsing; anything after them
                        // is ignored.
                        fileEnd = true;
                    }
                }
            }

            return newModule;
        }

        /// <summary>
        /// This method set the fixed number to a block.
        /// </summary>
        /// <param name="atomicBlock">Current iteration block.</param>
        /// <param name="previousBlock">Previous block for checking purpose.</param>
        /// <returns>True if the fixed number or the atomicBlock was set, otherwise false.</returns>
        protected virtual bool SetFixedBlockNumber(AtomicBlock atomicBlock, AtomicBlock previousBlock)
        {
            // The first block, and any block after an empty slot, has its fixed number set to its
            // own block number.
            if (previousBlock == null)
            {
                atomicBlock.FixedBlockNumber = atomicBlock.BlockNumber;
                return true;
            }

            return false;
        }

        private ICABlockDescriptor FindBlock(byte[] code, int ofs)
        {
            int blockLength;
            byte[] data;
            BitArray arr;
            bool match;
            int val, def;

            // Descriptors are tried in order and the first whose constant fields all match wins,
            // so a descriptor with fewer constants can shadow a more specific one.
            foreach (ICABlockDescriptor block in supportedFunctions)
            {
                blockLength = block.Length / 8;
                if (blockLength > code.Length - ofs)
                {
                    continue;
                }

                data = new byte[blockLength];
                Array.Copy(code, ofs, data, 0, blockLength);
                arr = new BitArray(data, true);

                match = true;
                foreach (ICABlockArgumentDescriptor arg in block.Arguments)
                {
                    if (arg.Type == BlockArgumentType.Constant)
                    {
                        val = arr.GetInt32(arg.BitOffset, arg.BitLength);
                        def = (int)arg.DefaultValue;
                        match &= (val == def);
                    }
                }

                if (match)
                {
                    return block;
                }
            }

            return null;
        }

        private static bool IsEmptyBlock(byte[] code, int ofs)
        {
            // Checks whether the first bytes at the offset are all zero.
            byte[] empty = new byte[4];

            // Fewer than 4 bytes left at the offset are no empty block, so parsing ends there.
            if (code.Length - ofs < empty.Length)
            {
                return false;
            }

            byte[] data = new byte[empty.Length];
            Array.Copy(code, ofs, data, 0, empty.Length);

            for (int i = 0; i < empty.Length; i++)
            {
                if (data[i] != empty[i])
                {
                    return false;
                }
            }

            return true;
        }
    }
}
