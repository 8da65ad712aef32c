namespace Omron.Drives.Scripting
{
    /// <summary>
    /// When scripts are compiled, this class is used to indicate the 
    /// position in the parameter script.  (To be more exact, it is 
    /// more helpful to think of this as an offset relevant to the 
    /// begining of the parameter script in the TcInfo file.)
    /// </summary>
    internal class CodePosition
    {
        /// <summary>
        /// Gets or sets the line of code in the script.
        /// </summary>
        public int Line
        {
            // Line is relative to the start of the parameter script; ErrorProcessor subtracts the
            // offset's Line from compiler lines before comparing.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the character position for the beginning of 
        /// this point instance.
        /// </summary>
        public int StartPosition
        {
            // StartPosition and EndPosition are character indexes, and the gap between them is the
            // exact length removed when a segment is replaced.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the character position for the end of the 
        /// code segement in script for this instance.
        /// </summary>
        public int EndPosition
        {
            get;
            set;
        }
    }
}
