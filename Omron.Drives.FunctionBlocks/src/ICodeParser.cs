namespace Omron.Drives.FunctionBlocks
{
    using System.Collections.Generic;
    using Omron.Common.DataModel;

    /// <summary>
    /// Defines a generic code parser
    /// </summary>
    public interface ICodeParser
    {
        /// <summary>
        /// Gets or sets the variables.
        /// </summary>
        /// <value>The variables.</value>
        ICollection<ICABlockArgument> Variables { get; set; }

        /// <summary>
        /// Gets a value indicating whether the program code will include variables.
        /// </summary>
        /// <value>True if program code includes variables; otherwise, false.</value>
        bool ProgramBytecodeIncludesVariables { get; }

        /// <summary>
        /// Parses the specified code.
        /// </summary>
        /// <param name="code">The code to parse.</param>
        /// <returns>An ICAModule if the code is valid; otherwise, null.</returns>
        ICAModule Parse(byte[] code);
    }
}
