/*
 * Compiles a drive module into an EzSQ program image in two passes over its program units.
 * PreprocessCompilationUnits sorts each unit's blocks by number and records each atomic block's
 * task, unit, nest level and byte offset in blockToBytecodeInfos; it also numbers subroutine
 * entries in subroutinesMap. GenerateBytecodeForCompilationUnits then walks the units again and
 * adds label and block instructions to an EzSQProgram, while Generate packs arguments into bits,
 * resolving jump addresses and nest levels from the first pass's records. Both passes share
 * currentTask and the counters, so preprocessing must run first, as Compile(ICAModule) does.
 */
using System;
using Omron.Common.DataModel;
using Omron.Common.CXDrive.Resources;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using Omron.Drives.FunctionBlocks.TextEditor;

namespace Omron.Drives.FunctionBlocks
{
    public class EzSQCodeGenerator : AbstractCodeGenerator
    {
        private const string DefaultHeader = "CX-Drive Program";
        /// <summary>
        /// Deepest block nesting allowed; GetCurrentNestLevel throws once an opening block would go
        /// past it.
        /// </summary>
        private const short MaximumNestLevel = 8;
        private const short InstructionsInitialOffset = 0;
        /// <summary>
        /// Running nest level during preprocessing, reset at the start of every unit by
        /// PreProcessBlocks.
        /// </summary>
        private short currentNestLevel;
        /// <summary>
        /// Byte offset and nest level of each atomic block, found by task unit number and block
        /// number. Preprocessing fills it, and address and nest-level arguments read it.
        /// </summary>
        private List<EzSQBlockToBytecodeInfo> blockToBytecodeInfos;
        /// <summary>
        /// Maps a subroutine unit number to the sub number given to its entry block, so call blocks
        /// can be pointed at it.
        /// </summary>
        private Dictionary<int, int> subroutinesMap;
        /// <summary>
        /// Cached label instruction, built once by GetLabelBlock and reused for every labelled
        /// block, with its label number overwritten each time.
        /// </summary>
        private AtomicBlock labelBlock;
        /// <summary>
        /// Label counter, reset only when a main unit starts, so subroutine units keep counting on
        /// from it.
        /// </summary>
        private int lastLabelNumber;
        /// <summary>
        /// Sub number counter, reset with each main unit during preprocessing.
        /// </summary>
        private int lastSubNumber;
        /// <summary>
        /// Task whose records are searched in blockToBytecodeInfos: the unit's own number for a
        /// main unit, the parent's number for a subroutine.
        /// </summary>
        private int currentTask;
        private int frameSize;

        /// <summary>
        /// Descriptor of the extra label instruction. It must be set before compiling a module with
        /// labelled blocks, since preprocessing reads its length.
        /// </summary>
        public ICABlockDescriptor LabelDescriptor { get; set; }

        public EzSQCodeGenerator(ICADevice dev)
            : base(dev)
        {
            LittleEndian = true;
            blockToBytecodeInfos = new List<EzSQBlockToBytecodeInfo>();
            subroutinesMap = new Dictionary<int, int>();
            // Frame size depends on the connection type and is copied into every program this
            // generator produces.
            frameSize = EzSQProgram.GetFrameSize(Device.Connection.Type);
        }

        /// <summary>
        /// Packs a block's arguments into a bit array of the descriptor's length, each at its own
        /// bit offset and length. Address and nest-level arguments are computed from the
        /// preprocessing records, so the current module must already be preprocessed and
        /// currentTask set.
        /// </summary>
        public byte[] Generate(ICAAtomicBlock block)
        {
            BitArray bitArray = new BitArray(block.Descriptor.Length);
            bitArray.LittleEndian = this.LittleEndian;
            foreach (var blockArgument in block.Arguments)
            {
                decimal originalArgumentCurrentValue;
                switch (blockArgument.Descriptor.Type)
                {
                    case BlockArgumentType.Address:
                        {
                            originalArgumentCurrentValue = CalculateDestinationAddress(block, blockArgument);
                            break;
                        }
                    case BlockArgumentType.NestLevel:
                        {
                            originalArgumentCurrentValue = CalculateNestLevel(block,blockArgument);
                            break;
                        }
                    case BlockArgumentType.Decimal:
                        {
                            // Decimal arguments keep their fraction. Other numeric types fall to
                            // the default case, which truncates toward zero, so 2.7 becomes 2 and
                            // -2.7 becomes -2.
                            originalArgumentCurrentValue = (decimal)(double)blockArgument.CurrentValue;
                            break;
                        }
                    case BlockArgumentType.Internal:
                        {
                            // Internal arguments get a 0 or 1 flag from CalculateDataType rather
                            // than a user value.
                            originalArgumentCurrentValue = CalculateDataType(block, blockArgument.Descriptor.Role);
                            break;
                        }
                    default:
                        {
                            originalArgumentCurrentValue = (decimal)(double)Math.Truncate(blockArgument.CurrentValue);
                            break;
                        }
                    // These argument types are not written into the instruction; SubNumber is read
                    // by ProcessCallElement instead.
                    case BlockArgumentType.None:
                    case BlockArgumentType.ExpressionString:
                    case BlockArgumentType.SubNumber:
                        continue;
                }
                bitArray.Set(blockArgument.Descriptor.BitOffset, blockArgument.Descriptor.BitLength, originalArgumentCurrentValue);
            }
            return bitArray.ToArray();                  
        }

        /// <summary>
        /// Concatenates the bytecode of a unit's atomic blocks in their current order, with no
        /// sorting, no label instructions and no program header.
        /// </summary>
        public byte[] Compile(ICAProgramUnit unit)
        {
            List<byte> result = new List<byte>();

            foreach (var block in unit.Blocks)
            {
                ICAAtomicBlock atomicBlock = block as ICAAtomicBlock;
                if (atomicBlock != null)
                {
                    byte[] bytecode = Generate(atomicBlock);
                    result.AddRange(bytecode);
                }
            }

            return result.ToArray();
        }
        
        public override byte[] Compile(ICAModule module)
        {
            try
            {
                EzSQProgram protocol = new EzSQProgram();
                protocol.FileName = DefaultHeader;
                // The access code is only set when the module has one; otherwise it is left as the
                // program has it.
                if (!string.IsNullOrEmpty(module.DriveProgramAccessCode))
                {
                    protocol.AccessCode = module.DriveProgramAccessCode;
                }
                // Program number 7 becomes "0007".
                protocol.FileVersion = module.ProgramNumber.ToString("D4", CultureInfo.InvariantCulture);
                protocol.Created = DateTime.Now;
                protocol.Modified = protocol.Created;
                protocol.Password = "00000000";
                protocol.InverterName = EzSQProgram.InternalModelNames.GetInternalModelName(Device.Connection.Firmware.Model.Family.Series);
                protocol.FrameSize = frameSize;
                // The device's function manager is read as an IFunctionManager to supply the
                // program's parameter list.
                protocol.Variables = (Device.FunctionManager as IFunctionManager).Parameters;

                // Must come first, because generation looks up the byte offsets and nest levels
                // recorded here.
                PreprocessCompilationUnits(module);
                GenerateBytecodeForCompilationUnits(module, protocol);

                protocol.Generate();
                return protocol.ToArray();
            }
            catch(DriveProgrammingException)
            {
                // Exceptions already of this type pass through unchanged; any other failure is
                // wrapped in one with a generic compile error message.
                throw;
            }
            catch (Exception ex)
            {
                throw new DriveProgrammingException(StringResources.FunctionBlocks_EzSQCodeGeneratorCompilingError, ex);
            }
        }

        /// <summary>
        /// Calculate the data type that operators will use.  
        /// </summary>
        private static decimal CalculateDataType(ICAAtomicBlock block, string argRole)
        {
            // Returns 1 when the data argument paired with this type argument holds a custom
            // value, else 0. FB_DATATYPE1 pairs with FB_DATA1 and FB_DATATYPE2 with FB_DATA2;
            // roles naming neither return 0.
            string fbDataArgumentId = string.Empty;
            if (argRole.Contains("FB_DATATYPE1"))
            {
                fbDataArgumentId = "FB_DATA1";
            }
            else if (argRole.Contains("FB_DATATYPE2"))
            {
                fbDataArgumentId = "FB_DATA2";
            }
            else
            {
                return new decimal(0);
            }

            //find the data argument
            ICABlockArgument dataArgument = null;
            // The block must carry the paired data argument; the first argument whose role
            // contains the id is used.
            foreach (ICABlockArgument arg in block.Arguments)
            {
                if (arg.Descriptor.Role.Contains(fbDataArgumentId))
                {
                    dataArgument = arg;
                    break;
                }
            }
           
            if (!dataArgument.IsCustomValue)
            {
                return new decimal(0);   
            }
            return new decimal(1);
            
        }

        /// <summary>
        /// Iterate over the ProgramUnit object model (in memory representation)
        /// and add the bytecode instructions for all ICABlockAtomics blocks.
        /// </summary>
        private void GenerateBytecodeForCompilationUnits(ICAModule module, EzSQProgram protocol)
        {
            // Units are taken in module order. currentTask is set per unit so that lookups in
            // Generate use the same task keys as preprocessing.
            foreach (ICACompilationUnit compilationUnit in module.Units)
            {
                ICAProgramUnit unit = compilationUnit as ICAProgramUnit;
                if (unit != null)
                {
                    currentTask = unit.IsSubroutine ? unit.ParentUnitNumber : unit.UnitNumber;
                    //We need to generate all subroutines, but only add the main unit as new tasks. 
                    if (unit.Blocks.Count > 0 && !unit.IsSubroutine && protocol.Is5TasksSupported)
                    {
                        // Only non-empty main units add a task, and only when the program supports
                        // five tasks; subroutine code goes into the current task.
                        protocol.AddTask();
                    }
                    
                    // Sorts the blocks in place by block number, non-atomic blocks last, matching
                    // the order used when offsets were recorded. Blocks must be a List.
                    List<ICABlock> blocks = unit.Blocks as List<ICABlock>;
                    blocks.Sort(delegate(ICABlock x, ICABlock y)
                        {
                            int xNumber = x is ICAAtomicBlock ? ((ICAAtomicBlock)x).BlockNumber : int.MaxValue;
                            int yNumber = y is ICAAtomicBlock ? ((ICAAtomicBlock)y).BlockNumber : int.MaxValue;
                            return xNumber.CompareTo(yNumber);
                        });

                    //We need to reset the label count only when the translation of a new main 
                    //program unit starts (not when the subroutine's unit does it).
                    if (!unit.IsSubroutine)
                    {
                        lastLabelNumber = 0;
                    }
                    
                    foreach (ICABlock block in blocks)
                    {
                        //store byte code positions for block
                        ICAAtomicBlock atomicBlock = block as ICAAtomicBlock;                        
                        if (atomicBlock != null)
                        {
                            //Blocks with Label argument are translated into two instructions: one 
                            //for label entry and one for block. Variables need to be updated accordingly.
                            if (atomicBlock.Descriptor.Type == BlockType.LabelBlock)
                            {
                                // A label block is itself the label instruction, so it only takes
                                // the next label number.
                                SetLabelNumber(atomicBlock, false);
                            }
                            else if (!string.IsNullOrEmpty(atomicBlock.Label))
                            {
                                //we generate an extra block for the label
                                ICAAtomicBlock labelBlock = GetLabelBlock();
                                // The shared label instruction is numbered, with 0 when it
                                // precedes a SubBlock, and emitted in front of the block, matching
                                // the bytes preprocessing reserved for it.
                                SetLabelNumber(labelBlock, atomicBlock.Descriptor.Type == BlockType.SubBlock);
                                
                                byte[] labelByteCode = Generate(labelBlock);
                                protocol.AddInstruction(labelByteCode);
                            }

                            if (atomicBlock.Descriptor.Type == BlockType.CallBlock)
                            {
                                // Call blocks get the target subroutine's sub number before their
                                // bytes are generated.
                                ProcessCallElement(atomicBlock);
                            }
                            
                            byte[] byteCode = Generate(atomicBlock);
                            protocol.AddInstruction(byteCode);

                            //Fill the programInternalLine on the AtomicBlock.
                            protocol.FillProgramInternalLine(atomicBlock);
                        }

                        if (block is ICABlockMacro)
                        {
                            // Macro blocks produce no bytecode; only a trace message is written.
                            Trace.WriteLine("The passed compilation unit contains ICABlockMacros that are not supported yet.");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// First pass: clears the records, then walks every non-empty program unit with its blocks
        /// sorted by number. Offsets come from a counter that restarts at each main unit and runs
        /// on through the units after it.
        /// </summary>
        private void PreprocessCompilationUnits(ICAModule module)
        {
            short theOffset = InstructionsInitialOffset;
            //The blockToBytecodeInfos list is used for computing some blocks arguments values but it should be emptied after the compilation.
            blockToBytecodeInfos.Clear();
            subroutinesMap.Clear();
                        
            foreach (ICACompilationUnit compilationUnit in module.Units)
            {
                ICAProgramUnit unit = compilationUnit as ICAProgramUnit;
                if (unit != null && unit.Blocks.Count > 0)
                {
                    List<ICABlock> blocks = unit.Blocks as List<ICABlock>;
                    blocks.Sort(delegate(ICABlock x, ICABlock y)
                        {
                            int xNumber = x is ICAAtomicBlock ? ((ICAAtomicBlock)x).BlockNumber : int.MaxValue;
                            int yNumber = y is ICAAtomicBlock ? ((ICAAtomicBlock)y).BlockNumber : int.MaxValue;
                            return xNumber.CompareTo(yNumber);
                        });

                    if(unit.IsSubroutine)
                    {
                        currentTask = unit.ParentUnitNumber;
                    }
                    else
                    {
                        currentTask = unit.UnitNumber;

                        // This is necessary, since this unit is a normal programming program so the current task is unit.UnitNumber.
                        // The other reset is within the next if-Subroutine.
                        theOffset = InstructionsInitialOffset; //To restart the byte offset counter at the completion of wach main program.

                        // Sub numbers restart per main unit, so the first subroutine entry after
                        // it gets 1.
                        lastSubNumber = 0;

                    }

                    theOffset = PreProcessBlocks(blocks, currentTask, unit.UnitNumber, theOffset);
                }
            }
        }

        /// <summary>
        /// Records one entry per atomic block and returns the offset after the last one. Example
        /// with 40-bit blocks and a 16-bit label descriptor: blocks sit at 0 and 5, and if the
        /// second has a label, the next block starts at 12.
        /// </summary>
        private short PreProcessBlocks(ICollection<ICABlock> blocks, int taskUnitNumber, int unitNumber, short offset)
        {
            //Subroutines start one level deeper than their main program.
            currentNestLevel = (short)(taskUnitNumber == unitNumber ? 0 : 1);

            foreach (ICABlock block in blocks)
            {
                ICAAtomicBlock atomicBlock = block as ICAAtomicBlock;
                if (atomicBlock != null)
                {
                    EzSQBlockToBytecodeInfo blockInfo = new EzSQBlockToBytecodeInfo();
                    blockInfo.TaskUnitNumber = taskUnitNumber;
                    blockInfo.UnitNumber = unitNumber;
                    blockInfo.BlockNumber = atomicBlock.BlockNumber;
                    // The level is recorded before the block's own change, so an If at level 0
                    // records 0, its body 1, and its EndIf still 1.
                    blockInfo.NestLevel = currentNestLevel;
                    GetCurrentNestLevel(atomicBlock);
                    // For a labelled block this is where its label instruction starts, since the
                    // label is emitted first.
                    blockInfo.ByteOffset = offset;
                    blockInfo.HasLabel = false;

                    // Descriptor lengths are in bits; integer division turns them into bytes.
                    offset += (short)(atomicBlock.Descriptor.Length / 8);

                    //Blocks with a label get an extra label instruction in front of them.
                    if (!string.IsNullOrEmpty(atomicBlock.Label) && atomicBlock.Descriptor.Type != BlockType.LabelBlock)
                    {
                        offset += (short)(LabelDescriptor.Length / 8);
                        blockInfo.HasLabel = true;
                    }

                    blockToBytecodeInfos.Add(blockInfo);

                    if (atomicBlock.Descriptor.Type == BlockType.SubEntryBlock)
                    {
                        SetSubNumber(atomicBlock);
                        // Adding throws if a unit has a second subroutine entry block, because the
                        // unit number is the key.
                        subroutinesMap.Add(unitNumber, lastSubNumber);
                    }
                }

                if (block is ICABlockMacro)
                {
                    Trace.WriteLine("The passed compilation unit contains ICABlockMacros that are not supported yet.");
                }
            }

            return offset;
        }
        
        /// <summary>
        /// Raises the level for If, For, While, DoWhile and SubBlock, lowers it for EndIf,
        /// Continue, ForExit, WhileExit and Return, and leaves Else unchanged. A main unit throws
        /// on its ninth nested opening; a subroutine, which starts at level 1, throws on its
        /// eighth.
        /// </summary>
        private short GetCurrentNestLevel(ICAAtomicBlock atomicBlock)
        {
            switch(atomicBlock.Descriptor.Type)
            {
                case BlockType.IfAtomic:
                case BlockType.ForAtomic:
                case BlockType.WhileAtomic:
                case BlockType.DoWhileAtomic:
                case BlockType.SubBlock:

                    currentNestLevel++;

                    if(currentNestLevel > MaximumNestLevel)
                    {
                        throw new DriveProgrammingException(
                                string.Format(StringResources.Culture, StringResources.FunctionBlocks_EzSQCodeGeneratorTooComplexProgram, string.Format(StringResources.Culture, StringResources.FunctionBlocks_EzSQCodeGeneratorMaxNestLevelReached, MaximumNestLevel)), 
                                new CAException("Reached the maximum nest level."));
                    }
                    break;

                case BlockType.ElseBlock:

                    break;
                
                case BlockType.EndIfAtomic:
                case BlockType.ContinueBlock:
                case BlockType.ForExitBlock:
                case BlockType.WhileExitBlock:
                case BlockType.ReturnBlock:

                    currentNestLevel--;
                    break;
                default:
                    break;
            }

            return currentNestLevel;
        }

        /// <summary>
        /// Resolves an address argument (FB_H_ADDRESS1 to 3) to the byte offset of the block named
        /// by the paired FB_H_DESTBLOCK argument in the current task. With FB_H_RELATIVE the result
        /// is measured from this block's own offset, otherwise from 0. With FB_H_SUB the
        /// destination value is a unit number, and that unit's first block is used. Example: a
        /// relative jump from offset 20 to a block at 50 gives 30.
        /// </summary>
        private decimal CalculateDestinationAddress(ICAAtomicBlock block, ICABlockArgument arg)
        {
            //get the destination block argument
            string fbArgumentId = string.Empty;
            if (arg.Descriptor.Role.Contains("FB_H_ADDRESS1"))
            {
                fbArgumentId = "FB_H_DESTBLOCK1";
            }
            else if (arg.Descriptor.Role.Contains("FB_H_ADDRESS2"))
            {
                fbArgumentId = "FB_H_DESTBLOCK2";
            }
            else if (arg.Descriptor.Role.Contains("FB_H_ADDRESS3"))
            {
                fbArgumentId = "FB_H_DESTBLOCK3";
            }
            else
            {
                return new decimal(0);
            }

            ICABlockArgument destArgument = null;
            foreach (var blockArgument in block.Arguments)
            {
                if (blockArgument.Descriptor.Role.Contains(fbArgumentId))
                {
                    destArgument = blockArgument;
                    break;
                }
            }

            int theOffset = arg.Descriptor.Role.Contains("FB_H_RELATIVE")
                                ? blockToBytecodeInfos.Find(x => x.TaskUnitNumber == currentTask
                                                                && x.BlockNumber == block.BlockNumber).ByteOffset
                                : 0;

            int theDestBlockNumber = arg.Descriptor.Role.Contains("FB_H_SUB")
                                ? GetSubroutineFirstBlockNumber((int) destArgument.CurrentValue)
                                : (int) destArgument.CurrentValue;

            EzSQBlockToBytecodeInfo blockInfo = blockToBytecodeInfos.Find(x => x.TaskUnitNumber == currentTask &&
                                                                    x.BlockNumber == theDestBlockNumber);
            // A labelled subroutine's recorded offset is its label instruction; lowering the base
            // by the label length moves the result past the label onto the block.
            if (arg.Descriptor.Role.Contains("FB_H_SUB") && blockInfo.HasLabel)
            {
                theOffset -= GetLabelBlock().Descriptor.Length / 8;
            }

            //check for special cases 8bit-offset values
            return CheckOffsetLimit(block, arg, theOffset, blockInfo.ByteOffset);
        }

        /// <summary>
        /// Returns byteOffset minus the base. An 8-bit field rejects 255 and above, so 254 passes
        /// and 255 throws. The error names the block's FB_DATA1 value, or "Else" when it has none.
        /// Text-editor blocks report their task and line; other blocks get a flowchart message.
        /// </summary>
        private static int CheckOffsetLimit(ICAAtomicBlock block, ICABlockArgument arg, int relativeAddressOffset, short byteOffset)
        {
            var offset = byteOffset - relativeAddressOffset;
            if (arg.Descriptor.BitLength == 8 && offset >= 0xFF)
            {
                string dataRoleId = "Else";
                var dataArgument = block.Arguments.Where(a => a.Descriptor.Role.Contains("FB_DATA1"));
                if(dataArgument.Count() > 0)
                {
                    dataRoleId = dataArgument.First().CurrentValue.ToString(CultureInfo.InvariantCulture);
                }

                TextEditorBlock textEditorBlock = block as TextEditorBlock;
                if (textEditorBlock != null)
                {
                    string strErrorMessage = StringResources.FunctionBlocks_EzSQCodeGeneratorInvalidCaseOffsetDestination;
                    GenericTextCompilerDriveProgrammingException exception = new GenericTextCompilerDriveProgrammingException(string.Format(CultureInfo.CurrentCulture, strErrorMessage, dataRoleId, textEditorBlock.TaskName, textEditorBlock.Line, 1), textEditorBlock.Line, 1, 1);
                    exception.UnitNumber = textEditorBlock.UnitNumber;
                    throw exception;
                }
                throw new DriveProgrammingException(string.Format(CultureInfo.InvariantCulture, StringResources.FunctionBlocks_EzSQCodeGeneratorInvalidCaseOffsetDestinationFlowchart, dataRoleId));
            }

            return offset;
        }

        /// <summary>
        /// Gives how many levels a jump climbs: this block's recorded level minus that of its
        /// FB_H_DESTBLOCK1 block in the current task. A block at level 3 jumping to one at level 1
        /// yields 2; a jump into a deeper level throws.
        /// </summary>
        private decimal CalculateNestLevel(ICAAtomicBlock block, ICABlockArgument arg)
        {
            ICABlockArgument destinationArgument = null;
            foreach (var blockArgument in block.Arguments)
            {
                if (blockArgument.Descriptor.Role.Contains("FB_H_DESTBLOCK1"))
                {
                    destinationArgument = blockArgument;
                    break;
                }
            }

            decimal nestLevel = blockToBytecodeInfos.Find(x => x.TaskUnitNumber == currentTask && x.BlockNumber == block.BlockNumber).NestLevel
                - blockToBytecodeInfos.Find(x => x.TaskUnitNumber == currentTask && x.BlockNumber == (int)destinationArgument.CurrentValue).NestLevel; ;
            if(nestLevel < 0)
            {
                throw new DriveProgrammingException(
                    string.Format(StringResources.Culture, StringResources.FunctionBlocks_EzSQCodeGeneratorInvalidGotoDestinationError, block.BlockNumber, block.Name),
                    new CAException("A jump to other instruction could be done only to a higher indentation level.")
                );
            }

            return nestLevel;
        }

        /// <summary>
        /// Returns the block number of the unit's first record, the lowest because blocks were
        /// sorted, or 0 when the unit has no record.
        /// </summary>
        private int GetSubroutineFirstBlockNumber(int unitNumber)
        {
            foreach (EzSQBlockToBytecodeInfo blockInfo in blockToBytecodeInfos)
            {
                if (blockInfo.UnitNumber == unitNumber)
                {
                    return blockInfo.BlockNumber;
                }
            }
            return 0;
        }

        /// <summary>
        /// Builds the label block once from LabelDescriptor, with block number 0 and default
        /// argument values; returns null while no descriptor is set.
        /// </summary>
        private ICAAtomicBlock GetLabelBlock()
        {
            if (LabelDescriptor == null)
            {
                return null;
            }

            if (labelBlock != null)
            {
                return labelBlock;
            }

            //create the new instance of label and blockargs
            labelBlock = new AtomicBlock(LabelDescriptor.Name, LabelDescriptor, 0);

            BlockArgument arg;
            foreach (ICABlockArgumentDescriptor des in LabelDescriptor.Arguments)
            {
                arg = new BlockArgument();
                arg.Descriptor = des;
                arg.CurrentValue = des.DefaultValue;

                labelBlock.Arguments.Add(arg);
            }
            return labelBlock;
        }

        /// <summary>
        /// Numbers every LabelNumber argument of the block: entries get 0, others the next label
        /// number, starting at 1 after a reset.
        /// </summary>
        private void SetLabelNumber(ICAAtomicBlock label, bool isEntry)
        {
            foreach (ICABlockArgument arg in label.Arguments)
            {
                if (arg.Descriptor.Type == BlockArgumentType.LabelNumber)
                {
                    if(isEntry)
                    {
                        arg.CurrentValue = 0.0;
                    }
                    else
                    {
                        lastLabelNumber++;
                        arg.CurrentValue = (double) lastLabelNumber;
                    }
                }
            }
        }

        /// <summary>
        /// Gives each LabelNumber argument of a subroutine entry the next sub number, starting at 1
        /// after a reset.
        /// </summary>
        private void SetSubNumber(ICAAtomicBlock sub)
        {
            foreach (ICABlockArgument arg in sub.Arguments)
            {
                if (arg.Descriptor.Type == BlockArgumentType.LabelNumber)
                {
                    lastSubNumber++;
                    arg.CurrentValue = (double)lastSubNumber;
                }
            }
        }

        /// <summary>
        /// Reads the call's first SubNumber argument as a unit number and copies that unit's mapped
        /// sub number into the call's first LabelNumber argument. An unmapped unit gives 0.
        /// </summary>
        private void ProcessCallElement(ICAAtomicBlock call)
        {
            int num = 0;
            foreach (ICABlockArgument arg in call.Arguments)
            {
                if (arg.Descriptor.Type == BlockArgumentType.SubNumber)
                {
                    subroutinesMap.TryGetValue((int)arg.CurrentValue, out num);
                    break;
                }
            }

            foreach (ICABlockArgument arg in call.Arguments)
            {
                if (arg.Descriptor.Type == BlockArgumentType.LabelNumber)
                {
                    arg.CurrentValue = (double)num;
                    break;
                }
            }
        }

    }
}
