namespace Omron.Drives.FunctionBlocks.TextEditor
{
    /// <summary>
    /// Implements an argument type constants
    /// </summary>
    public enum ArgumentType
    {
        /// <summary>
        /// Argument is a constant number
        /// </summary>
        Constant,

        /// <summary>
        /// Argument is a variable
        /// </summary>
        Variable,

        /// <summary>
        /// Has no arguments
        /// </summary>
        None
    }
}
