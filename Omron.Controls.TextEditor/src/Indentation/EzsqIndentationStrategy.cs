namespace Omron.Controls.TextEditor.Indentation
{
    using System;
    using System.Globalization;
    using System.Text;
    using ICSharpCode.AvalonEdit.Document;
    using ICSharpCode.AvalonEdit.Indentation;
    using Omron.Common.DataModel;
    using Omron.Drives.FunctionBlocks.TextEditor;

    /// <summary>
    /// Indentation strategy that copies the indentation from the previous line 
    /// </summary>
    public class EzsqIndentationStrategy : DefaultIndentationStrategy, ITextDocumentTransform
    {
        /// <summary>
        /// For calculate correctness the indentation in the text editor
        /// </summary>
        private int endStatementsCounter;

        /// <summary>
        /// Object for utilitites about indentation
        /// </summary>
        private EzSQIndentationTextUtilities utilities;

        /// <summary>
        /// The current functionManager
        /// </summary>
        private ICAFunctionManager functionManager;

        /// <summary>
        /// String for indentation for auto indenting tabs in text editor
        /// </summary>
        private string indentationString = "\t";

        /// <summary>
        /// Initializes a new instance of the <see cref="EzsqIndentationStrategy"/> class
        /// </summary>
        /// <param name="functionManager">The current function manager</param>
        public EzsqIndentationStrategy(ICAFunctionManager functionManager)
        {
            this.functionManager = functionManager;
            this.utilities = new EzSQIndentationTextUtilities(functionManager);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EzsqIndentationStrategy"/> class
        /// </summary>
        private EzsqIndentationStrategy()
        {
        }

        /// <summary>
        /// Gets or sets indentation string
        /// </summary>
        public string IndentationString
        {
            get
            {
                return this.indentationString;
            }
            
            set
            {
                // An empty indent string would make every indent step do nothing, so it is
                // rejected.
                if (string.IsNullOrEmpty(value))
                {
                    throw new ArgumentException("Indentation string must not be null or empty");
                }

                this.indentationString = value;
            }
        }

        /// <summary>
        /// Indents line
        /// </summary>
        /// <param name="document">Document to format</param>
        /// <param name="beginLine">Begin line</param>
        /// <param name="endLine">End line</param>
        public override void IndentLines(TextDocument document, int beginLine, int endLine)
        {
            // All the range operations pass keepEmptyLines as true and hand the work to
            // EzsqIndentationFormatter.
            this.Indent(new TextDocumentAccessor(document, beginLine, endLine), true);
        }

        /// <summary>
        /// Increments the indent of the lines
        /// </summary>
        /// <param name="document">Document to format</param>
        /// <param name="beginLine">Begin Line</param>
        /// <param name="endLine">End Line</param>
        public void IncrementIndentLines(TextDocument document, int beginLine, int endLine)
        {
            this.IncrementIndent(new TextDocumentAccessor(document, beginLine, endLine), true);
        }

        /// <summary>
        /// Decrements the indent of the lines
        /// </summary>
        /// <param name="document">Document to format</param>
        /// <param name="beginLine">Begin line</param>
        /// <param name="endLine">End line</param>
        public void DecrementIndentLines(TextDocument document, int beginLine, int endLine)
        {
            this.DecrementIndent(new TextDocumentAccessor(document, beginLine, endLine), true);
        }

        /// <summary>
        /// Comments the lines
        /// </summary>
        /// <param name="document">Text document to comment</param>
        /// <param name="beginLine">Begin Line</param>
        /// <param name="endLine">End Line</param>
        public void CommentLines(TextDocument document, int beginLine, int endLine)
        {
            this.CommentLines(new TextDocumentAccessor(document, beginLine, endLine), true);
        }

        /// <summary>
        /// Uncomment the lines
        /// </summary>
        /// <param name="document">Text document to comment</param>
        /// <param name="beginLine">Begin Line</param>
        /// <param name="endLine">End Line</param>
        public void UncommentLines(TextDocument document, int beginLine, int endLine)
        {
            this.UncommentLines(new TextDocumentAccessor(document, beginLine, endLine), true);
        }

        /// <summary>
        /// Indents the given line. Indent in this strategy means,
        /// that the indentation of the last line is copied
        /// </summary>                   
        /// <param name="document">Document</param>
        /// <param name="line">Line to indent</param>
        public override void IndentLine(TextDocument document, DocumentLine line)
        {
            if (document == null)
            {
                throw new ArgumentNullException("document");
            }
            
            if (line == null)
            {
                throw new ArgumentNullException("line");
            }

            // string.empty because there isn't previous line
            string previousLineIndentation = string.Empty;

            // none because there isn't previous line
            IndentationType previousLineBeforeType = IndentationType.None;

            //// Create a DocumentLine for the previous and the one before that
            DocumentLine previousLine = line.PreviousLine;
            DocumentLine lineBeforePrevious = previousLine != null ? previousLine.PreviousLine : null;

            //// If exists line behind the previous one
            if (lineBeforePrevious != null)
            {
                // The type of the line two above decides whether a block opener has to undo the
                // double indent of the line before it.
                previousLineBeforeType = this.utilities.SearchTypeByToken(TextEditorTextUtilities.StartWord(document.GetText(lineBeforePrevious.Offset, lineBeforePrevious.Length)));

                //// We get its indentation
                ISegment lineBeforePreviousIndentSegment = TextUtilities.GetWhitespaceAfter(document, lineBeforePrevious.Offset);
                previousLineIndentation = document.GetText(lineBeforePreviousIndentSegment);
            }

            //// If the previous line isn't null (it would be null for line 1
            if (previousLine != null)
            {
                //// We get the indentation from the previous line
                ISegment indentationSegment = TextUtilities.GetWhitespaceAfter(document, previousLine.Offset);
                string indentation = document.GetText(indentationSegment);

                //// Change the offset for the last segment in line 
                indentationSegment = TextUtilities.GetWhitespaceAfter(document, line.Offset);

                //// Gets the first token in the line
                string previousToken = TextEditorTextUtilities.StartWord(document.GetText(previousLine.Offset, previousLine.Length));

                //// Get the possible type
                IndentationType previousLineAfterType = this.utilities.SearchTypeByToken(previousToken);

                //// If double indent is needed, we will need to know which the last token is
                this.endStatementsCounter = 0;
                string indentationOpenToken = this.SearchLastTokenIndentation(document, previousLine);

                // Every branch of SetIndentation inserts text at line.Offset, so calling this
                // changes the document; the value it returns is not used here.
                indentation = this.SetIndentation(document, line, previousLineIndentation, previousLineBeforeType, previousLine, indentation, previousLineAfterType, indentationOpenToken);
            }
        }

        /// <summary>
        /// After a double indent, as after if or for, two characters are removed. For example, with
        /// indentation "\t\t\t" and opener "\t", the result is "\t", and then one character is
        /// removed from the start of the previous line.
        /// </summary>
        private static string SetIndentationDecrementDoubleCase(ICSharpCode.AvalonEdit.Document.TextDocument document, ICSharpCode.AvalonEdit.Document.DocumentLine line, DocumentLine previousLine, string indentation, string indentationOpenToken)
        {
            // si la forma de abrir es un if o un for,
            // indentamos dos veces e insertamos en la linea actual y ya no indentamos usando la
            // base porque ya lo hicimos con el doble indentation
            if (indentation.Length > 1 && indentationOpenToken.Length < indentation.Length)
            {
                indentation = indentation.Substring(0, indentation.Length - 2);

                // The removal is only done when the previous line is longer than the removed
                // amount, so it never deletes past the end of that line.
                if (indentation.Length < previousLine.Length)
                {
                    document.Remove(previousLine.Offset, indentation.Length);
                }
            }

            document.Insert(line.Offset, indentation);
            return indentation;
        }

        /// <summary>
        /// The single-level case: one indent character is removed from the new line and one from
        /// the start of the previous line.
        /// </summary>
        private static string SetIndentationDecrementCase(ICSharpCode.AvalonEdit.Document.TextDocument document, ICSharpCode.AvalonEdit.Document.DocumentLine line, DocumentLine previousLine, string indentation, string indentationOpenToken)
        {
            // si la forma de abrir es lo que sea menos if o for, indentamos y hacemos el insert
            if (indentation.Length > 0 && indentationOpenToken.Length < indentation.Length)
            {
                // The indent character is assumed to be one character long; with a multi-character
                // IndentationString only part of it is removed here.
                indentation = indentation.Substring(0, indentation.Length - 1);

                document.Remove(previousLine.Offset, 1);
            }

            document.Insert(line.Offset, indentation);
            return indentation;
        }

        private string SetIndentation(ICSharpCode.AvalonEdit.Document.TextDocument document, ICSharpCode.AvalonEdit.Document.DocumentLine line, string indentationPrevious, IndentationType previousLineBeforeType, DocumentLine previousLine, string indentation, IndentationType currentTokenType, string indentationOpenToken)
        {
            IndentationType previousLineAfterType = currentTokenType;
            switch (previousLineAfterType)
            {
                // Indentation is always inserted at the start of the new line, even when it is
                // empty. The fall-through cases also let the base strategy copy the previous
                // line's indentation.
                case IndentationType.Block:
                    indentation = SetIndentBlockCase(document, line, previousLineBeforeType, previousLine, indentation);
                    break;
                case IndentationType.IncreaseIndent:
                    indentation = SetIndentationIncreaseIndentCase(document, line, indentationPrevious, indentation);
                    break;
                case IndentationType.DecrementIndent:
                    indentation = SetIndentationDecrementCase(document, line, previousLine, indentation, indentationOpenToken);
                    break;
                case IndentationType.DecrementDoubleIndent:
                    indentation = SetIndentationDecrementDoubleCase(document, line, previousLine, indentation, indentationOpenToken);
                    break;
                case IndentationType.ResetIndentation:
                    indentation = string.Empty;
                    document.Insert(line.Offset, indentation);
                    base.IndentLine(document, line);
                    break;
                case IndentationType.None:
                case IndentationType.DecreaseAndIncreaseIndent:
                    document.Insert(line.Offset, indentation);
                    base.IndentLine(document, line);
                    break;
                case IndentationType.DecreaseDoubleANDIncreaseIndent:
                    document.Insert(line.Offset, indentation);
                    base.IndentLine(document, line);
                    break;
                default:
                    break;
            }

            return indentation;
        }

        /// <summary>
        /// This method is to increment the indentation
        /// </summary>
        /// <param name="document">Text document</param>
        /// <param name="line">Line to increment the indentation</param>
        /// <param name="indentationPrevious">Indentation for previous line</param>
        /// <param name="indentation">Indentation</param>
        /// <returns>Returns the correct indentation</returns>
        private string SetIndentationIncreaseIndentCase(TextDocument document, DocumentLine line, string indentationPrevious, string indentation)
        {
            ////Indentation is needed twice in the case of IncreaseIndent we don't need to do it
            ////if one of the indentations is empty, indent once the current line
            if (indentationPrevious.Length > 0)
            {
                // If the indentation is equal
                Int32 totalIndentationSize = string.Format(CultureInfo.InvariantCulture, "{0}{1}", indentation, this.indentationString).Length;

                if (indentationPrevious.Length + 1 == totalIndentationSize)
                {
                    indentation += this.indentationString;
                    document.Insert(line.Offset, indentation);
                }
                else
                {
                    document.Insert(line.Offset, indentation);
                    base.IndentLine(document, line);
                }
            }
            else
            {
                indentation += this.indentationString;
                document.Insert(line.Offset, indentation);
            }

            return indentation;
        }

        /// <summary>
        /// This method is to indent a block
        /// </summary>
        /// <param name="document">Text document</param>
        /// <param name="line">Line to increment the indentation</param>
        /// <param name="previousLineBeforeType">Indentation type of the line after previous</param>
        /// <param name="previousLine">Previous line</param>
        /// <param name="indentation">Indentation</param>
        /// <returns>Returns the correct indentation</returns>
        private string SetIndentBlockCase(TextDocument document, DocumentLine line, IndentationType previousLineBeforeType, DocumentLine previousLine, string indentation)
        {
            ////default decrement by one tab because we use double indentation after some statements
            if (indentation.Length > 0 && previousLineBeforeType != IndentationType.IncreaseIndent)
            {
                indentation = indentation.Substring(0, indentation.Length - 1);
                document.Remove(previousLine.Offset, 1);
            }

            indentation += this.indentationString;
            document.Insert(line.Offset, indentation);

            return indentation;
        }

        /// <summary>
        /// A recursive method to retrieve the correct indentation for the end statements
        /// </summary>
        /// <param name="document">Document to determine the correct indentation</param>
        /// <param name="documentLine"> Line to determine the correct identation</param>
        /// <returns>Returns the correct indentation</returns>
        private string SearchLastTokenIndentation(TextDocument document, DocumentLine documentLine)
        {
            // Stops at the top of the document and returns empty when no opening statement is
            // found.
            if (documentLine == null)
            {
                return string.Empty;
            }

            string lastToken = document.GetText(documentLine.Offset, documentLine.Length);
            string startWord = TextEditorTextUtilities.StartWord(lastToken);

            if (this.utilities.IsEndStatementKeyword(startWord))
            {
                this.endStatementsCounter++;
            }

            // Each end keyword raises the counter and each statement keyword lowers it, so nested
            // blocks are skipped until the matching opener brings it to zero or below.
            if (this.utilities.IsStatementKeyword(TextEditorTextUtilities.StartWord(lastToken)))
            {
                this.endStatementsCounter--;
                if (this.endStatementsCounter <= 0)
                {
                    StringBuilder result = new StringBuilder();
                    CharEnumerator myEnumerator;
                    // Only leading tabs are copied; leading spaces end the loop, so space-indented
                    // openers give empty indentation.
                    for (myEnumerator = lastToken.GetEnumerator(); myEnumerator.MoveNext();)
                    {
                        if (!myEnumerator.Current.Equals('\t'))
                        {
                            break;
                        }

                        result.Append(myEnumerator.Current);
                    }

                    return result.ToString();
                }
            }

            ////recursion for searching
            if (documentLine.PreviousLine != null)
            {
                // The recursion goes one level per line, so very long documents make the call
                // stack deep.
                return this.SearchLastTokenIndentation(document, documentLine.PreviousLine);
            }

            return string.Empty;
        }

        /// <summary>
        /// A method to indent a document if wasn't indented already
        /// </summary>
        /// <param name="document">Document to indent</param>
        /// <param name="keepEmptyLines">used for the indentation</param>
        private void Indent(IDocumentAccessor document, bool keepEmptyLines)
        {
            if (document == null)
            {
                throw new ArgumentNullException("document");
            }

            IndentationSettings indentationSettings = new IndentationSettings();
            indentationSettings.IndentString = this.IndentationString;
            indentationSettings.LeaveEmptyLines = keepEmptyLines;
            EzsqIndentationFormatter formatter = new EzsqIndentationFormatter();
            formatter.Reformat(document, indentationSettings, this.functionManager);
        }

        /// <summary>
        /// A method to dec the indent of a document
        /// </summary>
        /// <param name="document">Document to indent</param>
        /// <param name="keepEmptyLines">used for the indentation</param>
        private void DecrementIndent(IDocumentAccessor document, bool keepEmptyLines)
        {
            if (document == null)
            {
                throw new ArgumentNullException("document");
            }

            IndentationSettings indentationSettings = new IndentationSettings();
            indentationSettings.IndentString = this.IndentationString;
            indentationSettings.LeaveEmptyLines = keepEmptyLines;
            EzsqIndentationFormatter formatter = new EzsqIndentationFormatter();
            formatter.DecrementIndent(document, indentationSettings, this.functionManager);
        }

        /// <summary>
        /// A method to inc the indent of a document
        /// </summary>
        /// <param name="document">Document to indent</param>
        /// <param name="keepEmptyLines">used for the indentation</param>
        private void IncrementIndent(IDocumentAccessor document, bool keepEmptyLines)
        {
            if (document == null)
            {
                throw new ArgumentNullException("document");
            }

            IndentationSettings indentationSettings = new IndentationSettings();
            indentationSettings.IndentString = this.IndentationString;
            indentationSettings.LeaveEmptyLines = keepEmptyLines;
            EzsqIndentationFormatter formatter = new EzsqIndentationFormatter();
            formatter.IncrementIndent(document, indentationSettings, this.functionManager);
        }

        /// <summary>
        /// A method to comment the text document
        /// </summary>
        /// <param name="document">Document to indent</param>
        /// <param name="keepEmptyLines">used for the indentation</param>
        private void CommentLines(IDocumentAccessor document, bool keepEmptyLines)
        {
            if (document == null)
            {
                throw new ArgumentNullException("document");
            }

            // The settings built here are not passed to the comment formatter; only the document
            // and the function manager are.
            IndentationSettings indentationSettings = new IndentationSettings();
            indentationSettings.IndentString = this.IndentationString;
            indentationSettings.LeaveEmptyLines = keepEmptyLines;
            EzsqIndentationFormatter formatter = new EzsqIndentationFormatter();
            formatter.CommentLines(document, this.functionManager);
        }

        /// <summary>
        /// A method to uncomment the text document
        /// </summary>
        /// <param name="document">Document to indent</param>
        /// <param name="keepEmptyLines">used for the indentation</param>
        private void UncommentLines(IDocumentAccessor document, bool keepEmptyLines)
        {
            if (document == null)
            {
                throw new ArgumentNullException("document");
            }

            IndentationSettings indentationSettings = new IndentationSettings();
            indentationSettings.IndentString = this.IndentationString;
            indentationSettings.LeaveEmptyLines = keepEmptyLines;
            EzsqIndentationFormatter formatter = new EzsqIndentationFormatter();
            formatter.UncommentLines(document, this.functionManager);
        }
    }
}
