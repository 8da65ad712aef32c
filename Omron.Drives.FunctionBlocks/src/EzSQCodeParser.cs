/*
 * Turns a drive program bytecode image into a module of program units and blocks. Parse first
 * checks the header (length, model name, declared size, empty-program marker), reads 40 user
 * variables into Variables, then reads the task count and the start offset of each task. Each task
 * is decoded by matching opcodes against the device's supported block descriptors: first the main
 * unit up to its end-of-program block, then subroutines until the next task's offset. Every
 * decoded block is recorded with its byte offset in blockToBytecodeInfos, which later turns jump
 * addresses into block and unit numbers, and label blocks are folded into the block that follows
 * them. Variables has to be set before Parse runs.
 */
using Omron.Common.CXDrive.Resources;
using Omron.Common.DataModel;
using Omron.Drives.Db;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace Omron.Drives.FunctionBlocks
{
    public class EzSQCodeParser : AbstractCodeParser
    {
        // Offsets and fixed sizes
        const int EmptyProgramIDOffset = 0x0;
        /// <summary>
        /// Byte positions in the header; InstructionsOffset is where the first instruction starts,
        /// and every task offset is stored relative to it.
        /// </summary>
        const int InverterTypeNameOffset = 0x48;
        const int ProgramSizeOffset = 0x58;
        const int UserVariablesOffset = 0x60;
        const int InternalUserVariablesOffset = 0xA0;
        const int TasksNumOffset = 0xE8;
        const int TasksEntriesOffset = 0xEA;
        const int PasswordOffset = 0xF4;
        const int InstructionsOffset = 0x100;

        const int MininumBytecodeLength = 263;
        /// <summary>
        /// 100 * 64 = 6400 bytes is the largest image Verify accepts.
        /// </summary>
        const int MaximumBytecodeLength = 100 * 64;

        const int ProgramNumberOffset = 0x10;
        const int AccessCodeOffset = 0x24;
        const int SoftwareToolOffset = 0x14;
        const string OmronSoftwareCxDrive = "CX-Drive";
        /// <summary>
        /// Indicates if byte order is LittleEndian for block arguments
        /// </summary>
        const Boolean LittleEndian = true;
        /// <summary>
        /// Tool names whose images carry an access code; filled once by the static constructor.
        /// </summary>
        static List<String> OmronSoftware;

        private String internalInverterName;
        /// <summary>
        /// Set by Verify from the header and later used by Parse to bound the last task.
        /// </summary>
        private int totalProgramSize;
        private Int32 tasks;
        /// <summary>
        /// Holds tasks + 1 entries: the start of each task plus an end sentinel, so task t spans
        /// taskOffsets[t] up to taskOffsets[t + 1].
        /// </summary>
        private Int32[] taskOffsets;
        private int frameSize;
        private Boolean emptyProgram;
        private ICollection<ICABlockDescriptor> supportedFunctions;
        private ICollection<ICABlockArgument> variables;
        /// <summary>
        /// One entry per decoded block across all tasks, holding its task unit, unit, block number
        /// and byte offset from its task's start; used to resolve jump arguments.
        /// </summary>
        private List<EzSQBlockToBytecodeInfo> blockToBytecodeInfos;

        static EzSQCodeParser()
        {
            OmronSoftware = new List<string>();
            Assembly entryAssembly = Assembly.GetEntryAssembly();
            FileVersionInfo myFileVersionInfo = FileVersionInfo.GetVersionInfo(entryAssembly.Location);


            // Holds the entry assembly's file description plus the fixed tool name, which is added
            // only when it is not already present.
            OmronSoftware.Add(myFileVersionInfo.FileDescription);
            if (!OmronSoftware.Contains(OmronSoftwareCxDrive))
            {
                OmronSoftware.Add(OmronSoftwareCxDrive);
            }


        }


        public EzSQCodeParser(ICADevice device)
            : base(device)
        {
            // Read once; FindBlock tries these descriptors in this collection's order.
            this.supportedFunctions = device.FunctionManager.SupportedFunctions;
            this.internalInverterName = EzSQProgram.InternalModelNames.GetInternalModelName(device.Connection.Firmware.Model.Family.Series);
            // Depends on the connection type and sets the alignment that Verify expects of the
            // image length.
            this.frameSize = EzSQProgram.GetFrameSize(device.Connection.Type);
        }

        public int Tasks
        {
            get
            {
                return tasks;
            }
        }


        public override ICollection<ICABlockArgument> Variables
        {
            get
            {
                return variables;
            }
            set
            {
                variables = value;
            }
        }

        public override bool ProgramBytecodeIncludesVariables
        {
            get
            {
                return true;
            }
        }




        public override ICAModule Parse(byte[] code)
        {
            try
            {

                Module module = new Module();
                module.Units.Clear();

                // Must run first: it sets totalProgramSize and emptyProgram, and both are read
                // below.
                this.Verify(code);

                if (emptyProgram)
                {
                    // An empty program yields null instead of a module with no units.
                    return null;
                }

                this.ReadVariables(code);

                EzSQProgram driveProgram = new EzSQProgram();


                module.DriveProgramAccessCode = GetAccessCode(code);
                // The four bytes at ProgramNumberOffset are read as text; if they are not a
                // number, int.Parse throws FormatException, which the catch below wraps in a
                // DriveProgrammingException.
                module.ProgramNumber = int.Parse(GetProgramNumber(code));
                module.DriveProgramAccessEnabled = string.IsNullOrEmpty(module.DriveProgramAccessCode);

                // By default as minimum 1 task
                tasks = 1;

                // If the drive supports 5 tasks, read number of tasks from header
                if (driveProgram.Is5TasksSupported && !emptyProgram)
                {
                    tasks = GetNumberOfTasks(code);
                }

                // initializing next offset after last task
                taskOffsets = new int[tasks + 1];
                // The extra slot marks the end of the last task: with totalProgramSize 300 it is
                // 0x100 + 300 = 556.
                taskOffsets[tasks] = InstructionsOffset + totalProgramSize;

                if (driveProgram.Is5TasksSupported)
                {
                    GetTasksOffsets(code);
                }
                else
                {
                    // 1 task, offset set to instructions offset
                    taskOffsets[0] = InstructionsOffset;
                }

                // Rebuilt on each Parse call, so entries from an earlier program never take part
                // in lookups.
                blockToBytecodeInfos = new List<EzSQBlockToBytecodeInfo>();

                for (int task = 0; task < tasks; task++)
                {
                    this.ParseTask(module, task, code, driveProgram);
                }

                // Unit destinations are resolved only after every task and its subroutines are
                // parsed, because a jump may target a subroutine decoded later.
                PostProcessDestinationArguments(module);


                return module;

            }
            catch (DriveProgrammingException)
            {
                // DriveProgrammingException passes through unchanged; every other exception type
                // is wrapped with the invalid-program message.
                throw;
            }
            catch (Exception ex)
            {
                throw new DriveProgrammingException(StringResources.FunctionBlocks_EzSQCodeParserInvalidProgramError, ex);
            }

        }

        private static void InitializeBlockArguments(ICABlockDescriptor blockDesc, AtomicBlock atomicBlock, byte[] code, int ofs)
        {
            double currentValue;

            // Read, in block's length, block's arguments values
            int blockLength = blockDesc.Length / 8;
            // Descriptor lengths are in bits, so a 64-bit block copies 8 bytes starting at ofs.
            byte[] blocksData = new byte[blockLength];
            Array.Copy(code, ofs, blocksData, 0, blockLength);
            BitArray bitArray = new BitArray(blocksData, LittleEndian);
            Boolean isCustomValue = false;

            List<ICABlockArgumentDescriptor> blockArgsDescriptors = blockDesc.Arguments as List<ICABlockArgumentDescriptor>;

            // Walks descriptors from last to first and inserts each argument at index 0, so the
            // final list follows descriptor order; while an argument is read, only the arguments
            // after it are already in atomicBlock.Arguments.
            for (int j = blockArgsDescriptors.Count - 1; j >= 0; j--)
            {
                isCustomValue = false;

                ICABlockArgumentDescriptor argDesc = blockArgsDescriptors[j];
                switch (argDesc.Type)
                {
                    case BlockArgumentType.BlockNew:
                    case BlockArgumentType.Connection:
                        // Argument ignored - current value doesn't needed to be calculated because is a absolute 
                        // address relative to the begining of the block, its required to calculate for other arguments
                        // of type FunctionBlockDestinationBlockRelativeIfNotEmpty or FunctionBlockDestinationBlock
                        currentValue = 0;
                        break;
                    case BlockArgumentType.HexValue:
                        // For an FB_DATA1 or FB_DATA2 value, a matching DATATYPE argument equal to
                        // 1.0 marks it custom, and that flag is also passed to GetInt32.
                        isCustomValue = IsDataCustomValue(atomicBlock, argDesc);
                        currentValue = bitArray.GetInt32(argDesc.BitOffset, argDesc.BitLength, isCustomValue);
                        break;
                    case BlockArgumentType.SignedInput:
                        // Passes whether the role contains FB_H_INTEGER as the extra GetInt32
                        // flag.
                        currentValue = bitArray.GetInt32(argDesc.BitOffset, argDesc.BitLength, argDesc.Role.Contains("FB_H_INTEGER"));
                        break;
                    default:
                        currentValue = bitArray.GetInt32(argDesc.BitOffset, argDesc.BitLength);
                        break;
                }

                BlockArgument blockArg = new BlockArgument();
                blockArg.CurrentValue = currentValue;
                blockArg.Descriptor = argDesc;
                blockArg.IsCustomValue = isCustomValue;

                // Sort block parameters by assigning the CurrentValue parameter to the correct position
                ((List<ICABlockArgument>)atomicBlock.Arguments).Insert(0, blockArg);
            }
        }

        private static int GetNumberOfTasks(byte[] code)
        {
            byte[] tasksNum = new byte[2];
            Array.Copy(code, TasksNumOffset, tasksNum, 0, 2);
            BitArray bitArray = new BitArray(tasksNum, LittleEndian);
            int tasks = bitArray.ToInt16();

            // A 16-bit count outside 1 to 5 is rejected, so a zero count never leaves Parse with
            // no task to decode.
            if (tasks < 1 || tasks > 5)
                throw new CAException("Invalid number of tasks");

            return tasks;
        }

        /// <summary>
        /// Returns <c>True</c> when the value is specified manually in the block argument.
        /// Note: The method fetch the value from the DATATYPE argument.
        /// </summary>
        /// <param name="block">The block to be parsed</param>
        /// <param name="descriptor">The argument's descriptor</param>
        /// <returns><c>True</c> when the value is specified manually. Otherwise <c>False</c></returns>
        private static Boolean IsDataCustomValue(ICAAtomicBlock block, ICABlockArgumentDescriptor descriptor)
        {
            string dataType = string.Empty;

            // Only FB_DATA1 and FB_DATA2 roles have a type argument; any other role is never
            // custom.
            if (descriptor.Role.Contains("FB_DATA1"))
            {
                dataType = "FB_DATATYPE1";
            }
            else if (descriptor.Role.Contains("FB_DATA2"))
            {
                dataType = "FB_DATATYPE2";
            }
            else
            {
                return false;
            }

            ICABlockArgument arg = null;
            // Takes the first argument whose role contains the type role; because arguments are
            // filled back to front, the type argument must come after the data argument in the
            // descriptor list to be found here.
            foreach (var blockArg in block.Arguments)
            {
                if (blockArg.Descriptor.Role.Contains(dataType))
                {
                    arg = blockArg;
                    break;
                }
            }

            return (arg.CurrentValue == 1.0);
        }

        private static int GetLabelNumber(ICAAtomicBlock label)
        {
            foreach (var arg in label.Arguments)
            {
                if (arg.Descriptor.Type == BlockArgumentType.StringProgramNumber)
                {
                    return (int)arg.CurrentValue;
                }
            }

            // Note: Controllers before xS1 can't have Subroutine > 0, so Label with no number must equal Subroutine 0 
            return 0;
        }

        private void ParseTask(Module module, int task, byte[] code, EzSQProgram program)
        {
            var originalCulture = Omron.Common.CXDrive.Resources.StringResources.Culture;
            // The resource culture is held at invariant while the task unit is created, then put
            // back.
            Omron.Common.CXDrive.Resources.StringResources.Culture = CultureInfo.InvariantCulture;

            //1. Create program unit node
            ProgramUnit programUnit = new ProgramUnit();
            // Tasks are numbered from one with two digits: task 0 becomes Task01.
            programUnit.Name = String.Format(CultureInfo.InvariantCulture, "Task{0:00}", task + 1);
            programUnit.UnitNumber = this.Device.FunctionManager.GenerateUnitNumber();
            programUnit.IsSubroutine = false;

            module.Units.Add(programUnit);

            Omron.Common.CXDrive.Resources.StringResources.Culture = originalCulture;

            //2. Find atomic blocks
            int ofs = this.taskOffsets[task];
            // Parses the main unit; the returned offset is just past its EndProgram block and is
            // where the first subroutine starts.
            ofs = ParseProgramUnit(programUnit, task, programUnit.UnitNumber, programUnit.UnitNumber, code, ofs, program);


            //3. parse subroutines
            int subroutine = 0;
            // Bytes left before the next task's offset are read as consecutive subroutines,
            // numbered from 1.
            while (ofs < this.taskOffsets[task + 1] &&
                   ofs < code.Length)
            {
                subroutine++;
                ofs = ParseSubroutine(module, task, subroutine, programUnit.UnitNumber, code, ofs, program);
            }
        }

        private int ParseSubroutine(Module module, int task, int subroutine, int taskUnitNumber, byte[] code, int ofs, EzSQProgram program)
        {
            //1. Create program unit node
            ProgramUnit programUnit = new ProgramUnit();
            // Unlike task names, this uses the current UI culture; subroutine 3 is named
            // Subroutine03.
            programUnit.Name = string.Format(CultureInfo.CurrentUICulture, "Subroutine{0:00}", subroutine);
            programUnit.UnitNumber = Device.FunctionManager.GenerateUnitNumber();
            programUnit.IsSubroutine = true;
            // Links the subroutine to its task, which PostProcessDestinationArguments uses to
            // search the task's bytecode entries.
            programUnit.ParentUnitNumber = taskUnitNumber;

            module.Units.Add(programUnit);

            //2. Find atomic blocks
            return ParseProgramUnit(programUnit, task, taskUnitNumber, programUnit.UnitNumber, code, ofs, program);
        }

        private int ParseProgramUnit(ProgramUnit programUnit, int task, int taskUnitNumber, int subroutineUnitNumber, byte[] code, int ofs, EzSQProgram program)
        {
            int blockNumber = 0;
            Boolean stop = false;
            // A subroutine ends at EndSubroutine and a main unit at EndProgram; reaching the task
            // end or the code end first throws below.
            BlockType endOfTask = programUnit.IsSubroutine ? BlockType.EndSubroutine : BlockType.EndProgram;

            while (ofs < this.taskOffsets[task + 1] &&
                   ofs < code.Length &&
                   !stop)
            {
                ICABlockDescriptor blockDesc = FindBlock(code, ofs);

                if (blockDesc != null)
                {
                    // Block numbers start at 0 in each unit and follow bytecode order until
                    // PostprocessDeprecatedBlocks renumbers them.
                    AtomicBlock atomicBlock = new AtomicBlock(blockDesc.Name, blockDesc, blockNumber);

                    InitializeBlockArguments(blockDesc, atomicBlock, code, ofs);


                    EzSQBlockToBytecodeInfo bytecodeInfo = new EzSQBlockToBytecodeInfo();
                    bytecodeInfo.BlockNumber = atomicBlock.BlockNumber;
                    bytecodeInfo.NestLevel = 0;
                    bytecodeInfo.TaskUnitNumber = taskUnitNumber;
                    bytecodeInfo.UnitNumber = subroutineUnitNumber;
                    // Stored relative to the task start so jump arguments can be matched against
                    // it: a block at 0x130 in a task starting at 0x120 gets 16.
                    bytecodeInfo.ByteOffset = (short)(ofs - this.taskOffsets[task]);
                    this.blockToBytecodeInfos.Add(bytecodeInfo);

                    program.FillProgramInternalLine(atomicBlock);

                    programUnit.Blocks.Add(atomicBlock);

                    blockNumber++;
                    // Advances by the block's length in bytes, so the next match starts right
                    // after this block.
                    ofs += blockDesc.Length / 8;

                    if (blockDesc.Type == endOfTask)
                    {
                        stop = true;
                    }


                }
                else
                {
                    throw new CAException("Unexpected or unsupported instruction found.");
                }
            }

            if (!stop)
            {
                throw new CAException("Unexpected end of program reached.");
            }

            // Labels are folded and block jumps resolved per unit right after its blocks are read,
            // so these lookups see only the entries recorded so far.
            PostprocessBlocks(programUnit, taskUnitNumber);

            return ofs;
        }

        private void PostProcessDestinationArguments(Module module)
        {
            foreach (ProgramUnit unit in module.Units)
            {
                foreach (AtomicBlock block in unit.Blocks)
                {
                    foreach (BlockArgument arg in block.Arguments)
                    {
                        switch (arg.Descriptor.Type)
                        {
                            case BlockArgumentType.UnitNew:
                                // Passes the parent unit number for subroutines so the lookup
                                // searches the whole task, and stores the number of the unit that
                                // holds the destination.
                                arg.CurrentValue = CalculateDestinationUnitNumber(unit.IsSubroutine ? unit.ParentUnitNumber : unit.UnitNumber, unit.UnitNumber, block, arg);
                                break;
                        }
                    }
                }
            }
        }

        private void PostprocessBlocks(ProgramUnit programUnit, int taskUnitNumber)
        {
            // Label folding must come first, because it renumbers the blocks and bytecode entries
            // that the jump resolution below reads.
            PostprocessDeprecatedBlocks(programUnit, taskUnitNumber);
            PostProcessBlockArguments(programUnit, taskUnitNumber);
        }

        private void PostProcessBlockArguments(ProgramUnit programUnit, int taskUnitNumber)
        {
            foreach (AtomicBlock block in programUnit.Blocks)
            {
                foreach (BlockArgument arg in block.Arguments)
                {
                    switch (arg.Descriptor.Type)
                    {
                        case BlockArgumentType.BlockNew:
                            // Replaces the raw address with the block number of the entry at the
                            // target offset.
                            arg.CurrentValue = CalculateDestinationBlockNumber(taskUnitNumber, programUnit.UnitNumber, block, arg);
                            break;
                    }
                }
            }
        }

        private void PostprocessDeprecatedBlocks(ProgramUnit programUnit, int taskUnitNumber)
        {
            // ProgramNumber blocks act as labels: each gets the text Label plus a two-digit
            // number, hands that text to the next block, and is then removed.
            List<AtomicBlock> labels = new List<AtomicBlock>();
            Boolean fixLinks = false;
            int blockNumber = 0;
            for (int i = 0; i < programUnit.Blocks.Count; i++)
            {
                AtomicBlock block = (AtomicBlock)programUnit.Blocks.ElementAt(i);

                // Set only when the previous block was a label.
                if (fixLinks)
                {
                    fixLinks = false;
                    switch (block.Descriptor.Type)
                    {
                        case BlockType.Crc:
                        case BlockType.RestoreTransmitIgnore:
                        case BlockType.TimerTransmitEnable:
                        case BlockType.TimerTransmitSpecified:
                        case BlockType.TimerTransmitStop:
                        case BlockType.ProgramNumber:
                        case BlockType.TimerClearSpecified:
                        case BlockType.TimerInterruptsStop:
                        case BlockType.TimerLineHolding:
                            // After one of these block types, the label stays in the unit as a
                            // block: it is dropped from the removal list and nothing is moved.
                            labels.RemoveAt(labels.Count - 1);
                            break;
                        default:
                            // The next block takes the label's text and block number: with blocks
                            // A, label, B numbered 0, 1, 2, B becomes 1 and this unit's entries
                            // above 1 move down one, so jumps to the label's or B's offset both
                            // resolve to block 1.
                            block.Label = labels[labels.Count - 1].Label;
                            blockNumber--;

                            for (int j = 0; j < this.blockToBytecodeInfos.Count; j++)
                            {
                                EzSQBlockToBytecodeInfo bytecodeInfo = this.blockToBytecodeInfos[j];
                                if (bytecodeInfo.TaskUnitNumber == taskUnitNumber && bytecodeInfo.UnitNumber == programUnit.UnitNumber &&
                                    bytecodeInfo.BlockNumber > blockNumber)
                                {
                                    bytecodeInfo.BlockNumber--;
                                }
                                this.blockToBytecodeInfos[j] = bytecodeInfo;
                            }
                            break;
                    }
                }

                block.BlockNumber = blockNumber;
                blockNumber++;

                if (block.Descriptor.Type == BlockType.ProgramNumber)
                {
                    labels.Add(block);
                    fixLinks = true;

                    block.Label = string.Format(CultureInfo.InvariantCulture, "Label{0:00}", GetLabelNumber(block));
                }
            }

            foreach (var label in labels)
            {
                // Only labels still in the list are removed; labels followed by the listed types
                // stay in the unit.
                programUnit.Blocks.Remove(label);
            }

            labels.Clear();
            labels = null;
        }

        private void Verify(byte[] code)
        {
            //check code
            if (code == null)
                throw new CAException("Invalid code length: program code is empty.");

            //check code's length
            if (code.Length < MininumBytecodeLength)
                throw new CAException("Invalid code length: program length is smaller than minimum.");

            if (code.Length > MaximumBytecodeLength)
                throw new CAException("Invalid code length: program length is greater than maximum.");

            //check device
            byte[] tmp = new byte[16];
            // The 16 bytes at InverterTypeNameOffset must read as the internal model name of the
            // device's series.
            Array.Copy(code, InverterTypeNameOffset, tmp, 0, 16);
            BitArray bitArray = new BitArray(tmp, LittleEndian);
            if (this.internalInverterName != bitArray.ToString())
                throw new CAException("Invalid inverter model");

            // Check program size: total size == header size + instructions size
            tmp = new byte[4];
            Array.Copy(code, ProgramSizeOffset, tmp, 0, 4);
            bitArray = new BitArray(tmp, LittleEndian);
            totalProgramSize = bitArray.ToInt32();

            // Header plus declared instruction size, rounded up to the frame size: with a frame
            // size of 16 and 300 instruction bytes, 256 + 300 = 556 rounds up to 560.
            int expectedLength = (InstructionsOffset + totalProgramSize);

            // memory is aligned to the frame size boundary
            int mod16 = expectedLength % frameSize;
            if (mod16 > 0)
            {
                expectedLength += frameSize - mod16;
            }

            // Longer images are cut to the expected length inside this method, so only a shorter
            // image fails the check below.
            if (code.Length > expectedLength)
            {
                Array.Resize(ref code, expectedLength);
            }

            if (code.Length != expectedLength)
                throw new CAException("Invalid code length");

            emptyProgram = false;
            string emptyProgramContent = StringResources.FunctionBlocks_EzSQEmptyProgram;
            string emptyProgramContentNewTool = StringResources.FunctionBlocks_EzSQEmptyProgramNewFormat;
            // The start of the image, as long as the first marker string, is compared as text
            // against both empty-program markers.
            tmp = new byte[emptyProgramContent.Length];
            Array.Copy(code, 0, tmp, 0, emptyProgramContent.Length);
            bitArray = new BitArray(tmp, LittleEndian);

            if (bitArray.ToString() == emptyProgramContent || bitArray.ToString() == emptyProgramContentNewTool)
            {
                emptyProgram = true;
            }
        }

        private void ReadVariables(byte[] code)
        {
            byte[] tmp;
            BitArray bitArray;

            int offset = UserVariablesOffset;
            int length = 2;
            // 32 unsigned 16-bit values from 0x60 fill Variables[0] to Variables[31], ending at
            // InternalUserVariablesOffset 0xA0.
            for (int i = 0; i < 32; i++)
            {
                tmp = new byte[length];
                Array.Copy(code, offset, tmp, 0, length);
                bitArray = new BitArray(tmp, LittleEndian);
                (variables as List<ICABlockArgument>)[i].CurrentValue = bitArray.ToUInt16();

                offset += length;
            }

            offset = InternalUserVariablesOffset;
            length = 4;
            // Then 8 signed 32-bit values from 0xA0 fill Variables[32] to Variables[39], so
            // Variables must be a List with at least 40 entries.
            for (int i = 32; i < (32 + 8); i++)
            {
                tmp = new byte[length];
                Array.Copy(code, offset, tmp, 0, length);
                bitArray = new BitArray(tmp, LittleEndian);
                (variables as List<ICABlockArgument>)[i].CurrentValue = bitArray.ToInt32();

                offset += length;
            }
        }

        private static string GetAccessCode(byte[] code)
        {
            // The access code is read only when the tool name at SoftwareToolOffset is in the
            // known tool list; otherwise it is empty.
            if (!ValidateSoftwareTool(code))
            {
                return string.Empty;
            }
            byte[] tmp = new byte[8];
            int offset = AccessCodeOffset;
            Array.Copy(code, offset, tmp, 0, 8);
            BitArray bitArray = new BitArray(tmp, LittleEndian);
            return bitArray.ToString();
            
        }


        private static bool ValidateSoftwareTool(byte[] code)
        {
            byte[] tmp = new byte[12];
            int offset = SoftwareToolOffset;
            Array.Copy(code, offset, tmp, 0, 12);
            BitArray bitArray = new BitArray(tmp, LittleEndian);
            // The 12 bytes are compared as text, so they must equal a list entry exactly.
            string swTool = bitArray.ToString();
            return OmronSoftware.Contains(swTool);
        }

        private static string GetProgramNumber(byte[] code)
        {
            byte[] tmp = new byte[4];
            int offset = ProgramNumberOffset;
            Array.Copy(code, offset, tmp, 0, 4);
            BitArray bitArray = new BitArray(tmp, LittleEndian);
            return bitArray.ToString();
            
        }

        private void GetTasksOffsets(byte[] code)
        {
            byte[] tmp;
            BitArray bitArray;

            int offset = TasksEntriesOffset;
            for (int i = 0; i < tasks; i++)
            {
                tmp = new byte[2];
                Array.Copy(code, offset, tmp, 0, 2);
                bitArray = new BitArray(tmp, LittleEndian);
                // Each entry is a 16-bit offset from the instructions start: an entry of 0x20 puts
                // the task at 0x120; the end sentinel set in Parse is left as it is.
                taskOffsets[i] = bitArray.ToInt16() + InstructionsOffset;

                offset += 2;
            }
        }

        private int CalculateDestinationBlockNumber(int taskUnitNumber, int unitNumber, ICAAtomicBlock block, ICABlockArgument arg)
        {
            var dest = GetDestinationArgument(taskUnitNumber, unitNumber, block, arg);
            return dest.BlockNumber;
        }

        private int CalculateDestinationUnitNumber(int taskUnitNumber, int unitNumber, ICAAtomicBlock block, ICABlockArgument arg)
        {
            var dest = GetDestinationArgument(taskUnitNumber, unitNumber, block, arg);
            return dest.UnitNumber;
        }

        private EzSQBlockToBytecodeInfo GetDestinationArgument(int taskUnitNumber, int unitNumber, ICAAtomicBlock block, ICABlockArgument arg)
        {
            string role = string.Empty;
            // Each destination-block role maps to its address argument: FB_H_DESTBLOCK1 to
            // FB_H_ADDRESS1, and so on up to 3.
            if (arg.Descriptor.Role.Contains("FB_H_DESTBLOCK1"))
            {
                role = "FB_H_ADDRESS1";
            }
            else if (arg.Descriptor.Role.Contains("FB_H_DESTBLOCK2"))
            {
                role = "FB_H_ADDRESS2";
            }
            else if (arg.Descriptor.Role.Contains("FB_H_DESTBLOCK3"))
            {
                role = "FB_H_ADDRESS3";
            }
            else
                throw new CAException("The block argument has not a proper role", new CAException("A 'Connection' argument must have the 'FunctionBlockDestinationBlock' role."));

            ICABlockArgument destinationArgument = null;
            foreach (var blockArg in block.Arguments)
            {
                if (blockArg.Descriptor.Role.Contains(role))
                {
                    destinationArgument = blockArg;
                    break;
                }
            }

            int absoluteAddressOffset;
            // Addresses whose role contains FB_H_RELATIVE count from this block's own byte offset;
            // others count from the task start.
            if (!destinationArgument.Descriptor.Role.Contains("FB_H_RELATIVE"))
            {
                absoluteAddressOffset = 0; 
            }
            else
            {
                absoluteAddressOffset = this.blockToBytecodeInfos.Find(x => x.TaskUnitNumber == taskUnitNumber && x.UnitNumber == unitNumber && x.BlockNumber == block.BlockNumber).ByteOffset;
            }

            // Returns the first entry in the task at the computed offset: a block at offset 40
            // with relative value 8 looks for 48; the unit is not part of the match, so the target
            // may lie in another unit of the same task.
            return this.blockToBytecodeInfos.Find(x => x.TaskUnitNumber == taskUnitNumber && ( x.ByteOffset == ((short)destinationArgument.CurrentValue + absoluteAddressOffset)));
        }
    
    
        ICABlockDescriptor FindBlock(byte[] code, int ofs)
        {
            foreach (ICABlockDescriptor blockDesc in supportedFunctions)
            {
                int blockSize = blockDesc.Length / 8;
                // Descriptors longer than the bytes left from ofs are skipped.
                if ((blockSize + ofs) <= code.Length)
                {
                    byte[] instr = new byte[blockSize];
                    Array.Copy(code, ofs, instr, 0, blockSize);
                    BitArray bitArray = new BitArray(instr, LittleEndian);

                    Boolean compareOk = true;
                    // Only descriptors with at least one operation-code argument can match, and
                    // every such field must equal its default value; the first match in collection
                    // order wins.
                    if (blockDesc.Arguments.Count(b => b.Type == BlockArgumentType.StringOperationCode) > 0)
                    {
                        foreach (ICABlockArgumentDescriptor arg in blockDesc.Arguments)
                        {
                            if (arg.Type == BlockArgumentType.StringOperationCode)
                            {
                                int val = bitArray.GetInt32(arg.BitOffset, arg.BitLength);
                                int cmp = (int)arg.DefaultValue;
                                compareOk &= (val == cmp);
                            }
                        }

                        if (compareOk)
                            return blockDesc;
                    }
                }
            }

            // With no match, ParseProgramUnit throws for an unsupported instruction.
            return null;
        }
    }
}
