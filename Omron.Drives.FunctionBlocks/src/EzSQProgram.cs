/*
 * Builds the downloadable EzSQ image. The layout is a fixed header, then initial values for the
 * user variables, then task entry points and password, and finally the instruction bytes.
 * Instructions and tasks are added first through AddInstruction and AddTask. Generate is called
 * once afterwards: it writes the header and both checksum placeholders through the inherited Add
 * methods, appends the instructions, checks the size, pads to the frame size and lets the base
 * class fill in the two checksums. ValidateChecksum checks a finished image against the same fixed
 * offsets.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using Omron.Common.DataModel;
using Omron.Common.CXDrive.Resources;

namespace Omron.Drives.FunctionBlocks
{
    public class EzSQProgram : Program
    {
        /// <summary>
        /// Keys of the two checksums registered in the constructor; base.Generate fills a
        /// placeholder for each.
        /// </summary>
        public const String CodeChecksum = "codeChecksum";
        public const String VarChecksum = "varChecksum";
        /// <summary>
        /// Transfer frame sizes in bytes; GetFrameSize returns the matching literal values.
        /// </summary>
        public const Int32 USBFrameSize = 32;
        public const Int32 RJ45FrameSize = 8;
        public const Int32 MLIIFrameSize = 4;
        /// <summary>
        /// The 32 parameter variables plus the 8 internal ones give AllUserVariablesCount of 40.
        /// </summary>
        public const Int32 ParameterUserVariablesCount = 32;
        public const Int32 InternalUserVariablesCount = 8;
        public const Int32 AllUserVariablesCount = 40;

        /// <summary>
        /// Raw instruction bytes, kept apart from the image until Generate appends them after the
        /// 256-byte header.
        /// </summary>
        private List<Byte> instructions = new List<Byte>();
        /// <summary>
        /// Byte offsets of each task's first instruction, pre-filled with five zeros by the
        /// constructor.
        /// </summary>
        private List<Int16> entryPoints = new List<Int16>(5);
        private String fileName = String.Empty;
        private String fileVersion = String.Empty;
        private String password = String.Empty;
        private String inverterName = String.Empty;
        private String accessCode = string.Empty;
        /// <summary>
        /// With the default -1, Size % -1 is always 0, so Generate adds no padding until a real
        /// frame size is set.
        /// </summary>
        private Int32 frameSize = -1;

        /// <summary>
        /// Counts calls to AddInstruction, not bytes; ProgramSize gives the byte count.
        /// </summary>
        private Int16 programLoc;
        private DateTime created;
        private DateTime modified;
        private Boolean supports5Tasks;
        private Int16 tasks;
        /// <summary>
        /// Running line counter for FillProgramInternalLine; it is reset at each Task block.
        /// </summary>
        private int currentProgramInternalLine;
        private ICollection<ICAParameter> variables;

        public EzSQProgram()
        {
            this.DateFormat = "yyyyMMddHHmmss";
            this.Checksums[CodeChecksum] = new EzSQChecksum();
            this.Checksums[VarChecksum] = new EzSQChecksum();

            // Always true here, so the five entry slots are always created and the 52-byte filler
            // branch in Generate is not taken.
            this.supports5Tasks = true;
            if (this.supports5Tasks)
            {
                this.entryPoints.Add(0);
                this.entryPoints.Add(0);
                this.entryPoints.Add(0);
                this.entryPoints.Add(0);
                this.entryPoints.Add(0);                
            }
        }

        /// <summary>
        /// Gets or sets the Access Code for program.
        /// </summary>
        public String AccessCode
        {
            get { return accessCode; }
            set { this.accessCode = value; }
        }

        /// <summary>
        /// Gets or sets the key/password for program.
        /// </summary>
        public String Password
        {
            get { return this.password; }
            set { this.password = value; }
        }

        /// <summary>
        /// Gets or sets the name of the inverter.
        /// </summary>
        /// <value>The name of the inverter. It is the name of inverter.</value>
        public String InverterName
        {
            get { return this.inverterName; }
            set { this.inverterName = value; }
        }

        public Int32 FrameSize
        {
            get { return this.frameSize; }
            set { this.frameSize = value; }
        }

        public String FileName
        {
            get { return this.fileName; }
            set { this.fileName = value; }
        }

        public String FileVersion
        {
            get { return this.fileVersion; }
            set { this.fileVersion = value; }
        }

        public DateTime Modified
        {
            get { return this.modified; }
            set { this.modified = value; }
        }

        public DateTime Created
        {
            get { return this.created; }
            set { this.created = value; }
        }

        public Int16 ProgramLoc
        {
            get { return this.programLoc; }
        }

        public Int32 ProgramSize
        {
            get { return this.instructions.Count; }
        }

        public Boolean Is5TasksSupported
        {
            get { return this.supports5Tasks; }
        }

        public ICollection<ICAParameter> Variables
        {
            get { return this.variables; }
            set { this.variables = value; }
        }

        /// <summary>
        /// Maps a protocol to its frame size in bytes. Every protocol not listed, including None,
        /// throws DriveProgrammingException wrapping an ArgumentOutOfRangeException.
        /// </summary>
        public static Int32 GetFrameSize(ProtocolType protocol)
        {
            switch (protocol)
            {
                case ProtocolType.RS232C:
                case ProtocolType.USB:
                    return 32;
                case ProtocolType.RS485:
                    return 32;
                case ProtocolType.MLII:
                    return 4;

                case ProtocolType.EthernetIPEmbedded:
                    return 8;
                case ProtocolType.EthernetIP:
                    return 32;
                case ProtocolType.ModbusTCPIP:
                    return 32;

                case ProtocolType.None:
                case ProtocolType.ASCII:
                case ProtocolType.ModbusRTU:
                case ProtocolType.ModbusASCII:
                case ProtocolType.InterAC:
                case ProtocolType.AsciiWithXBBCC:
                case ProtocolType.HostLinkFINS:
                case ProtocolType.Generic:
                default:
                    throw new DriveProgrammingException("Invalid communications protocol for an EzSQ program", new ArgumentOutOfRangeException("protocol", protocol, "Invalid communications protocol for an EzSQ program"));
            }
        }

        /// <summary>
        /// Needs Variables set and at least one instruction added. The header fields add up to 94
        /// bytes (16+4+12+12+14+14+16+4+2), putting the code checksum at 0x5E as ValidateChecksum
        /// expects. If the variable values take 96 bytes, the filler, tasks, password and var
        /// checksum end exactly at byte 256.
        /// </summary>
        public override void Generate()
        {
            // Description and version come from the running executable's file version resource and
            // fill fixed header fields.
            String description = FileVersionInfo.GetVersionInfo(Assembly.GetEntryAssembly().Location).FileDescription;
            String version = FileVersionInfo.GetVersionInfo(Assembly.GetEntryAssembly().Location).ProductVersion;

            this.AddString(this.FileName, 16, CodeChecksum);
            this.AddString(this.FileVersion, 4, CodeChecksum);
            this.AddString(description, 12, CodeChecksum);
            // Version and access code share 12 bytes: the version gets 12 when there is no access
            // code, otherwise 4 plus 8.
            if (string.IsNullOrEmpty(this.AccessCode))
            {
                this.AddString(version, 12, CodeChecksum);
            }
            else
            {
                this.AddString(version, 4, CodeChecksum);
                this.AddString(this.AccessCode, 8, CodeChecksum);
            }
            // Each date is 14 ASCII characters in the yyyyMMddHHmmss format, for example
            // 20240315143005.
            this.AddDate(this.Created, CodeChecksum);
            this.AddDate(this.Modified, CodeChecksum);
            this.AddString(this.InverterName, 16, CodeChecksum);
            // Stores the instruction byte count, then the instruction count, ahead of the code
            // checksum.
            this.AddInt32(this.instructions.Count, CodeChecksum);
            this.AddInt16(this.programLoc, CodeChecksum);

            // Reserves the code checksum slot now; base.Generate writes its value once all code
            // bytes have been added.
            this.AddChecksum(EzSQProgram.CodeChecksum);
            // Starts the var-checksummed region right after the code checksum slot.
            this.AddVariablesInitialValues();

            // Zero filler outside both checksums; 40 bytes with five-task support.
            this.AddInt8(0, this.supports5Tasks ? EzSQProgram.AllUserVariablesCount : 52);

            // Task count followed by five big-endian entry offsets, 12 bytes in all.
            if (this.supports5Tasks)
            {
                this.AddInt16(this.tasks, VarChecksum);
                for (int i = 0; i < 5; i++)
                {
                    this.AddInt16(this.entryPoints[i], VarChecksum);
                }
            }

            // An empty password is written as eight zero bytes kept out of the var checksum; a set
            // password is padded to 8 and included.
            if (String.IsNullOrEmpty(this.password))
            {
                this.AddInt8(0, 8);
            }
            else
            {
                this.AddString(this.Password, 8, VarChecksum);
            }
            // Two zero bytes between the password and the var checksum slot.
            this.AddInt8(0, 2);

            this.AddChecksum(EzSQProgram.VarChecksum);

            // Instruction bytes count toward the code checksum, matching ValidateChecksum's pass
            // from byte 256 to the end.
            this.AddInt8(this.instructions.ToArray(), CodeChecksum);

            // Checked after the bytes are written, so a failed Generate still leaves the header in
            // the image.
            if (this.instructions.Count == 0)
            {
                throw new DriveProgrammingException(StringResources.FunctionBlocks_EzSQCodeParserEmptyProgramError);
            }

            // Limit of 6144 bytes before padding. The message reports Size - 256 against 5888,
            // which is 6144 minus the header. For example, a 6400-byte image reports 6144 bytes of
            // code.
            if (this.Size > 6144)
            {
                throw new DriveProgrammingException(String.Format(StringResources.Culture, StringResources.FunctionBlocks_EzSQCodeGeneratorTooLargeProgram, this.Size - 256, 5888));
            }
                
            // Pads with zero bytes, outside any checksum, to a whole number of frames. For
            // example, Size 1000 with frameSize 32 leaves remainder 8, so 24 bytes are added and
            // Size becomes 1024.
            var remainder = this.Size % this.frameSize;
            if (remainder != 0)
            {
                this.AddInt8(0, this.frameSize - remainder);
            }
            
            // Must come last: it copies each checksum's final value into the slot reserved by
            // AddChecksum.
            base.Generate();
        }

        /// <summary>
        /// Returns false for null or for anything shorter than the 256-byte header. Otherwise it
        /// recomputes both checksums and compares them with the stored bytes.
        /// </summary>
        public override bool ValidateChecksum(Byte[] code)
        {
            int length = code == null ? -1 : code.GetLength(0);
            if (length < 256)
            {
                return false;
            }

            EzSQChecksum checksum = new EzSQChecksum();
            // The code checksum covers header bytes 0 to 0x5D and everything from 256 on, and is
            // stored at 0x5E and 0x5F.
            for (int i = 0; i < 0x5E; i++)
            {
                checksum.Update(code[i]);
            }

            for (int i = 256; i < length; i++)
            {
                checksum.Update(code[i]);
            }

            Byte[] check = checksum.ToArray();
            if (check[0] != code[0x5E]
                || check[1] != code[0x5F])
            {
                return false;
            }

            // The var checksum covers 0x60 to 0xBF and 0xE8 to 0xFB, skipping the filler, and is
            // stored at 0xFE and 0xFF.
            checksum = new EzSQChecksum();
            for (int i = 0x60; i < 0xC0; i++)
            {
                checksum.Update(code[i]);
            }
            for (int i = 0xE8; i < 0xFC; i++)
            {
                checksum.Update(code[i]);
            }

            check = checksum.ToArray();
            if (check[0] != code[0xFE]
                || check[1] != code[0xFF])
            {
                return false;
            }

            return true;
        }
    
        /// <summary>
        /// Appends one encoded instruction; programLoc goes up by one however many bytes it has.
        /// </summary>
        public virtual void AddInstruction(Byte[] code)
        {
            this.instructions.AddRange(code);
            this.programLoc++;
        }

        /// <summary>
        /// Starts a new task at the current end of the instruction bytes. A sixth call throws
        /// InvalidOperationException.
        /// </summary>
        public void AddTask()
        {
            if (this.tasks == (this.supports5Tasks ? 5 : 1))
            {
                throw new InvalidOperationException("Maximum number of tasks reached");
            }

            // The entry point is a byte offset into the instructions. For example, after 3
            // instructions of 4 bytes each, the next task starts at 12.
            this.entryPoints[this.tasks] = (Int16)this.instructions.Count;
            this.tasks++;
        }

        /// <summary>
        /// Numbers blocks in order within a task. For example, Task gets 1, a following
        /// FunctionBlock gets 2 and the counter moves to 3, and the next other block gets 4.
        /// </summary>
        public override void FillProgramInternalLine(ICAAtomicBlock block)
        {
            switch (block.Descriptor.Type)
            {
                case BlockType.Task:
                    {
                        this.currentProgramInternalLine = 1;
                        block.ProgramInternalLine = this.currentProgramInternalLine;
                        break;
                    }
                case BlockType.FunctionBlock:
                    {
                        this.currentProgramInternalLine = this.currentProgramInternalLine + 1;
                        block.ProgramInternalLine = this.currentProgramInternalLine;
                        this.currentProgramInternalLine = this.currentProgramInternalLine + 1;
                        break;
                    }
                case BlockType.Comment:
                    {
                        // Comments get -1 and leave the counter unchanged.
                        block.ProgramInternalLine = -1;
                        break;
                    }
                default:
                    {
                        this.currentProgramInternalLine = this.currentProgramInternalLine + 1;
                        block.ProgramInternalLine = this.currentProgramInternalLine;
                        break;
                    }
            }
        }

        /// <summary>
        /// Writes every variable's current value, sorted by Index ignoring case, so the order does
        /// not depend on the collection's order. Throws if Variables is null.
        /// </summary>
        private void AddVariablesInitialValues()
        {
            List<ICAParameter> sorted = new List<ICAParameter>(AllUserVariablesCount);
            foreach (ICAParameter variable in this.variables)
            {
                sorted.Add(variable);
            }
            sorted.Sort((x,y)=> String.Compare(x.Index, y.Index, StringComparison.OrdinalIgnoreCase));
            foreach (ICAParameter variable in sorted)
            {
                // A variable whose maximum is over 65535 takes 4 bytes; every other variable takes
                // 2.
                if (variable.Maximum > 65535d)
                {
                    this.AddInt32((Int32)variable.CurrentValue, VarChecksum);
                }
                else
                {
                    this.AddInt16((Int16)variable.CurrentValue, VarChecksum);
                }
            }
        }

        /// <summary>
        /// Maps a series name to an internal model name, using the same series strings as
        /// CodeParserFactory; any other name throws CAException.
        /// </summary>
        public static class InternalModelNames
        {
            public const String MX2 = "WJ200";
            public const String RX = "SJ700";
            public const String LX = "3G3LX-DB";

            public static String GetInternalModelName(String seriesName)
            {
                switch (seriesName)
                {
                    case "MX2":
                    case "3G3MX2":
                        return InternalModelNames.MX2;
                    case "RX":
                    case "3G3RX":
                        return InternalModelNames.RX;
                    case "3G3LX":
                        return InternalModelNames.LX;
                    default:
                        throw new CAException("Model not supported for Drive Programming");
                }
            }
        }
    }
}
