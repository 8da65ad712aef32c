namespace Omron.Controls.TextEditor.Indentation
{
    using ICSharpCode.AvalonEdit.Document;

    /// <summary>
    /// Walks the lines of a range of a text document; setting Text replaces the current line.
    /// </summary>
    public sealed class TextDocumentAccessor : IDocumentAccessor
    {
        /// <summary>
        /// The document.
        /// </summary>
        private readonly TextDocument document;

        /// <summary>
        /// The last line of the range (1-based, inclusive).
        /// </summary>
        private readonly int maxLine;

        /// <summary>
        /// The number of the current line; one before the range until the first MoveNext.
        /// </summary>
        private int lineNumber;

        /// <summary>
        /// Initializes a new instance of the <see cref="TextDocumentAccessor"/> class.
        /// </summary>
        /// <param name="document">The document.</param>
        /// <param name="minLine">The first line.</param>
        /// <param name="maxLine">The last line.</param>
        public TextDocumentAccessor(TextDocument document, int minLine, int maxLine)
        {
            this.document = document;
            this.lineNumber = minLine - 1;
            this.maxLine = maxLine;
        }

        /// <summary>
        /// Gets a value indicating whether the lines cannot be changed; they always can.
        /// </summary>
        public bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Gets the number of the current line.
        /// </summary>
        public int LineNumber
        {
            get { return this.lineNumber; }
        }

        /// <summary>
        /// Gets or sets the text of the current line (without its line end).
        /// </summary>
        public string Text
        {
            get
            {
                return this.document.GetText(this.document.GetLineByNumber(this.lineNumber));
            }

            set
            {
                DocumentLine line = this.document.GetLineByNumber(this.lineNumber);
                this.document.Replace(line.Offset, line.Length, value);
            }
        }

        /// <summary>
        /// Moves to the next line of the range.
        /// </summary>
        /// <returns>False after the last line of the range or of the document.</returns>
        public bool MoveNext()
        {
            if (this.lineNumber >= this.maxLine || this.lineNumber >= this.document.LineCount)
            {
                return false;
            }

            this.lineNumber++;
            return true;
        }
    }
}
