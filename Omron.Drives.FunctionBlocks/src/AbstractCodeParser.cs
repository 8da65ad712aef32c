using System.Collections.Generic;
using Omron.Common.DataModel;

namespace Omron.Drives.FunctionBlocks
{
    /// <summary>
    /// Base class for parsers that turn retrieved program machine code into modules.
    /// </summary>
    public abstract class AbstractCodeParser : ICodeParser
    {
        /// <summary>
        /// Kept for subclasses through the protected Device property.
        /// </summary>
        private ICADevice device;

        /// <summary>
        /// Initializes a new instance of the <see cref="AbstractCodeParser"/> class.
        /// </summary>
        /// <param name="device">Device connected.</param>
        protected AbstractCodeParser(ICADevice device)
        {
            // The device is not checked for null here; subclasses use it through Device.
            this.device = device;
        }

        /// <summary>
        /// Gets or sets variables.
        /// </summary>
        public abstract ICollection<ICABlockArgument> Variables
        {
            get;
            set;
        }

        /// <summary>
        /// Gets a value indicating whether the program bytecode includes variables or not.
        /// </summary>
        public abstract bool ProgramBytecodeIncludesVariables
        {
            get;
        }

        /// <summary>
        /// Gets the device this parser works for.
        /// </summary>
        protected ICADevice Device
        {
            get
            {
                return this.device;
            }
        }

        /// <summary>
        /// Create a task module from retrieved bytecodes.
        /// </summary>
        /// <param name="code">Retrieved bytecodes from the drive.</param>
        /// <returns>The parsed module.</returns>
        public abstract ICAModule Parse(byte[] code);
    }
}
