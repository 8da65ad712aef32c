using System.Collections.Generic;
using Omron.Common.DataModel;
using System.Globalization;

namespace Omron.Drives.FunctionBlocks
{
    /// <summary>
    /// Represents an atomic command inside a block compound.
    /// </summary>
    public class AtomicBlock : ICAAtomicBlock
    {
        int id;
        string name;
        ICABlockDescriptor blockDescriptor;
        List<ICABlockArgument> blockArguments = new List<ICABlockArgument>();
        int blocknumber;
        int fixedblocknumber;

        /// <summary>
        ///  Constructor.
        /// </summary>
        /// <param name="name">Instance name of this block.</param>
        /// <param name="descriptor">Template class that provides structure information for this block</param>
        /// <param name="blockNumber">Identification number of this block.</param>
        public AtomicBlock(string name, ICABlockDescriptor descriptor, int blockNumber)
        {
            // The argument list starts empty. FixedBlockNumber, Label and ProgramInternalLine keep
            // their defaults.
            this.Name = name;
            this.Descriptor = descriptor;
            this.BlockNumber = blockNumber;
        }

        /// <summary>
        /// Gets or sets the template class that provides structure information for this block.
        /// </summary>
        public ICABlockDescriptor Descriptor
        {
            get { return blockDescriptor; }
            set { blockDescriptor = value; }
        }

        /// <summary>
        /// Gets or sets the functional block number.
        /// </summary>
        /// <value>The block number.</value>
        /// <remarks>This lets programs to recognize blocks uniquely.</remarks>
        public int BlockNumber
        {
            get
            {
                return blocknumber;
            }
            set
            {
                blocknumber = value;
            }
        }
 
        /// <summary>
        /// Gets or sets the fixed block number.
        /// </summary>
        /// <value>The fixed block number.</value>
        /// <remarks>This lets programs to recognize blocks uniquely across copies of them.</remarks>
        public int FixedBlockNumber
        {
            get
            {
                return fixedblocknumber;
            }
            set
            {
                fixedblocknumber = value;
            }
        }

        /// <summary>
        /// Gets or sets the program internal line.
        /// </summary>
        /// <value>The program internal line.</value>
        /// <remarks>This lets programs to recognize blocks uniquely across copies of them.</remarks>
        public int ProgramInternalLine { get; set; }
 
        /// <summary>
        /// Gets or sets the descriptive label
        /// of this program block.
        /// </summary>
        /// <value>The label.</value>
        /// <remarks>
        /// The label is useful when processing jump blocks and their corresponding label blocks.
        /// </remarks>
        public string Label { get; set; }
        
        /// <summary>
        /// Gets a container class with all arguments.
        /// </summary>
        public ICollection<ICABlockArgument> Arguments
        {
            get { return blockArguments; }
        }
        
        /// <summary>
        /// Gets or sets the unique instance identifier of this block.
        /// </summary>
        public int Id
        {
            get { return id; }
            set { id = value; }
        }
 
        /// <summary>
        /// Gets or sets the instance name of this block.
        /// </summary>
        public string Name
        {
            get { return name; } 
            set { name = value; } 
        }

        /// <summary>
        /// This method just validates that the class is in sane state. 
        /// </summary>
        private bool Invariant
        {
            // A valid block has a non-empty name, a descriptor and a non-negative block number.
            get
            {
                if (Name == null)
                    return false;
                if (string.IsNullOrEmpty(Name))
                    return false;
                if (Descriptor == null)
                    return false;
                if (BlockNumber < 0)
                    return false;
                return true;
            }
        }

        /// <summary>
        /// Create a copy of this block.
        /// </summary>
        public object Clone()
        {
            // The copy keeps name, descriptor, block number, Id, FixedBlockNumber, Label,
            // ProgramInternalLine and the same argument instances.
            AtomicBlock copy = new AtomicBlock(this.Name, this.Descriptor, this.BlockNumber);
            copy.Id = this.Id;
            copy.FixedBlockNumber = this.FixedBlockNumber;
            copy.Label = this.Label;
            copy.ProgramInternalLine = this.ProgramInternalLine;
            copy.blockArguments.AddRange(this.blockArguments);
            return copy;
        }

        #region IFormattable Members

        /// <summary>
        /// This method formats this block.
        /// </summary>
        public string ToString(string format, System.IFormatProvider formatProvider)
        {
            // The descriptor's OperatorDisplay is used as a composite format string; argument
            // values fill {0}, {1} and so on in collection order.
            string formatString = Descriptor.OperatorDisplay;
            // With the "lower" format, spaces are removed from "End..." displays, for example "End
            // If" becomes "EndIf".
            if (format != null && format.Equals("lower", System.StringComparison.OrdinalIgnoreCase) && (formatString.StartsWith("End", System.StringComparison.OrdinalIgnoreCase)))
            { //if it is format for TEXT editor
                formatString = formatString.Replace(" ", string.Empty);
            }
            string formattedName = string.Empty;

            // A missing or empty display string gives an empty result, and no argument is
            // formatted.
            if( string.IsNullOrEmpty( formatString ) ) return string.Empty;

            int argc = Arguments.Count;
            int index = 0;
            object[] argv = new object[argc];
            foreach (ICABlockArgument arg in Arguments)
            {
                // Arguments that have options are shown by the caption of the selected option
                // instead of the raw value.
                if (arg.Descriptor.Options != null && arg.Descriptor.Options.Count > 0)
                {
                    bool printTransOperand = true;
                    // A custom parameter that holds a custom value is printed as it is and skips
                    // the option lookup.
                    if (arg.Descriptor.Type == BlockArgumentType.CustomParameter && arg.IsCustomValue)
                    {//in case of variable operand of custom parameter, displays parameter no. as it is.
                        argv[index] = arg.CurrentValue;
                        printTransOperand = false;
                    }
                    if (printTransOperand == true)
                    {
                        // This assumes Options is a List<ICAOption> and CurrentValue is a boxed
                        // int. Any other type would throw here.
                        ICAOption cur = (arg.Descriptor.Options as List<ICAOption>).Find(x => x.Value == (int)arg.CurrentValue);

                        if (cur != null)
                        {
                            // For a caption like "abc: text" only "abc" is printed. A caption
                            // without a colon is printed lowercased as a whole.
                            if( cur.Caption.Contains (":"))
                            {
                                argv[index] = cur.Caption.Substring(0,cur.Caption.IndexOf(":", System.StringComparison.OrdinalIgnoreCase)).Trim();
                            }
                            else
                            {
                                argv[index] = cur.Caption.ToLower(System.Globalization.CultureInfo.CurrentUICulture).Trim();
                            }
                        }
                        else
                        {
                            // If no option matches, the raw value is printed, lowercased.
                            argv[index] = arg.CurrentValue.ToString(CultureInfo.InvariantCulture).ToLower(System.Globalization.CultureInfo.CurrentUICulture);
                        }
                    }
                }
                else
                {
                    argv[index] = arg.CurrentValue;
                }
                ++index;
            }
            
            if(formatProvider == null)
            {
                // A null provider falls back to the invariant culture, so ToString() output does
                // not depend on the current culture.
                formatProvider = CultureInfo.InvariantCulture;
            }

            return string.Format(formatProvider, formattedName + formatString, argv);
        }

        /// <summary>
        /// This method converts this class to string.
        /// </summary>
        public override string ToString()
        {
            return ToString(null, null);
        }

        #endregion
    }
}
