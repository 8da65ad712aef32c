namespace Omron.Controls.TextEditor.Indentation
{
    /// <summary>
    /// The state of the block the indentation formatter is in.
    /// </summary>
    public sealed class Block
    {
        /// <summary>
        /// Gets or sets the indentation of the lines inside the block.
        /// </summary>
        public string InnerIndent { get; set; }

        /// <summary>
        /// Gets or sets the indentation of the line that opens the block.
        /// </summary>
        public string OuterIndent { get; set; }

        /// <summary>
        /// Gets or sets the bracket that opens the block.
        /// </summary>
        public char Bracket { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the current statement continues on the next line.
        /// </summary>
        public bool Continuation { get; set; }

        /// <summary>
        /// Gets or sets the last word read.
        /// </summary>
        public string LastWord { get; set; }

        /// <summary>
        /// Gets or sets the word that opened the block.
        /// </summary>
        public string StartWord { get; set; }

        /// <summary>
        /// Gets or sets the number of open one-line blocks.
        /// </summary>
        public int OneLineBlock { get; set; }

        /// <summary>
        /// Gets or sets the number of one-line blocks open before the current line.
        /// </summary>
        public int PreviousOneLineBlock { get; set; }

        /// <summary>
        /// Gets or sets the line on which the block starts.
        /// </summary>
        public int StartLine { get; set; }
    }
}
