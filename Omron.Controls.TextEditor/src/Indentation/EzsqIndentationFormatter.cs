namespace Omron.Controls.TextEditor.Indentation
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Text;
    using Omron.Common.DataModel;
    using Omron.Drives.FunctionBlocks.TextEditor;

    /// <summary>
    /// Code Formatting for EzSQ.
    /// </summary>
    public sealed class EzsqIndentationFormatter
    {
        /// <summary>
        /// The current block state
        /// </summary>
        private Block block;

        /// <summary>
        /// True when the current position is inside a string literal, where indentation rules don't apply
        /// </summary>
        private bool intrinsectString;
        private bool verbatim;

        /// <summary>
        /// Current indentation
        /// </summary>
        private string currentIndentation = string.Empty;
        /// <summary>
        /// Init resets numberOfTabs, currentIndentation and previousIndentationType, so they do not
        /// carry over between calls on the same instance.
        /// </summary>
        private int numberOfTabs;
        private IndentationType previousIndentationType = IndentationType.None;

        /// <summary>
        /// TextUtilities
        /// </summary>
        private EzSQIndentationTextUtilities textUtilities;

        /// <summary>
        /// Reformat the whole document based on the settings
        /// </summary>
        /// <param name="doc">The document for indentation</param>
        /// <param name="set">Contains the settings for indentation.</param>
        /// <param name="functionManager">Provides information of the EzSQ functionality in current project</param>
        public void Reformat(IDocumentAccessor doc, IndentationSettings set, ICAFunctionManager functionManager)
        {
            this.Init(functionManager);
            while (doc.MoveNext())
            {
                this.Step(doc, set);
            }
        }

        /// <summary>
        /// Increment the indentation of all selected lines
        /// </summary>
        /// <param name="doc">The document for indent</param>
        /// <param name="set">Contains the settings for indentation.</param>
        /// <param name="functionManager">Provides information of the EzSQ functionality in current project</param>
        public void IncrementIndent(IDocumentAccessor doc, IndentationSettings set, ICAFunctionManager functionManager)
        {
            this.Init(functionManager);
            while (doc.MoveNext())
            {
                StepIncrementIndent(doc, set);
            }
        }

        /// <summary>
        /// Decrement the indentation of all selected lines
        /// </summary>
        /// <param name="doc">The document to indent</param>
        /// <param name="set">Contains the settings for indentation.</param>
        /// <param name="functionManager">Provides information of the EzSQ functionality in current project</param>
        public void DecrementIndent(IDocumentAccessor doc, IndentationSettings set, ICAFunctionManager functionManager)
        {
            this.Init(functionManager);
            while (doc.MoveNext())
            {
                StepDecrementIndent(doc, set);
            }
        }

        /// <summary>
        /// Comment selected lines
        /// </summary>
        /// <param name="doc">The document.</param>
        /// <param name="functionManager">Provides information of the EzSQ functionality in current project</param>
        public void CommentLines(IDocumentAccessor doc, ICAFunctionManager functionManager)
        {
            this.Init(functionManager);
            while (doc.MoveNext())
            {
                StepComment(doc);
            }
        }

        /// <summary>
        /// Uncomment selected lines
        /// </summary>
        /// <param name="doc">The document to indentation</param>
        /// <param name="functionManager">Provides information of the EzSQ functionality in current project</param>
        public void UncommentLines(IDocumentAccessor doc, ICAFunctionManager functionManager)
        {
            this.Init(functionManager);
            while (doc.MoveNext())
            {
                StepUncomment(doc);
            }
        }

        /// <summary>
        /// Reset the state
        /// </summary>
        /// <param name="functionManager">Provides information of the EzSQ functionality in current project</param>
        public void Init(ICAFunctionManager functionManager)
        {
            // The Block instance is reused and only its fields are reset.
            if (this.block == null)
            {
                this.block = new Block();
            }

            this.block.InnerIndent = string.Empty;
            this.block.OuterIndent = string.Empty;
            this.block.Bracket = '{';
            this.block.Continuation = false;
            this.block.LastWord = string.Empty;
            this.block.StartWord = string.Empty;
            this.block.OneLineBlock = 0;
            this.block.PreviousOneLineBlock = 0;
            this.block.StartLine = 0;
            // Recreated on every Init, so keyword checks follow the function manager passed to
            // this call.
            this.textUtilities = new EzSQIndentationTextUtilities(functionManager);

            this.intrinsectString = false;
            this.verbatim = false;

            this.currentIndentation = string.Empty;
            this.numberOfTabs = 0;
            this.previousIndentationType = IndentationType.None;
        }

        /// <summary>
        /// Format the current line
        /// </summary>
        /// <param name="doc">The document to update</param>
        /// <param name="set">Contains the settings for indentation.</param>
        public void Step(IDocumentAccessor doc, IndentationSettings set)
        {
            string text = doc.Text;

            // Only truly empty lines are skipped here. Whitespace-only lines fall through and are
            // re-indented below.
            if (set.LeaveEmptyLines && text.Length == 0)
            {
                return;
            }

            text = text.TrimStart();
            var indent = new StringBuilder();

            if (text.Length == 0)
            {
                if (this.intrinsectString && this.verbatim)
                {
                    return;
                }

                // The indent is InnerIndent plus OneLineBlock copies of IndentString, plus one
                // more when continuing. For example, "" with OneLineBlock 2 and Continuation gives
                // three IndentStrings.
                indent.Append(this.block.InnerIndent);
                indent.Append(Repeat(set.IndentString, this.block.OneLineBlock));
                if (this.block.Continuation)
                {
                    indent.Append(set.IndentString);
                }

                // Writing only on change avoids edits that would leave the text as it was.
                if (doc.Text != indent.ToString())
                {
                    doc.Text = indent.ToString();
                }

                return;
            }

            // TrimEnd needs a non-empty line, which holds here because the trimmed text is not
            // empty. The text is reread so the trimmed version is indented.
            if (TrimEnd(doc))
            {
                text = doc.Text.TrimStart();
            }

            bool isVerbatimString = this.intrinsectString && this.verbatim;

            if (isVerbatimString)
            {
                return;
            }

            // Lines starting with a quote are EzSQ comments. They are left as typed and do not
            // change the depth.
            if (text.Trim()[0] == '\'')
            {
                // EzSQ: comments
                return;
            }

            if (doc.Text.StartsWith("//\t", StringComparison.Ordinal) || doc.Text == "//")
            {
                return;
            }

            indent = this.IndentCurrentLine(doc, set, text, indent);
        }

        private StringBuilder IndentCurrentLine(IDocumentAccessor doc, IndentationSettings set, string line, StringBuilder indent)
        {
            string startWord = TextEditorTextUtilities.StartWord(line);
            if (textUtilities.IsNothingStatementKeyword(startWord))
            {
                doc.Text = currentIndentation + line;
                previousIndentationType = IndentationType.None;
            }
            else if (textUtilities.IsElseBlock(startWord))
            {
                // else is written one level out, and the depth is then restored. At depth 2, else
                // goes at 1 and the following lines at 2.
                numberOfTabs--;
                indent.Append(Repeat(set.IndentString, Math.Max(0, numberOfTabs)));
                currentIndentation = indent.ToString();
                doc.Text = currentIndentation + line;
                numberOfTabs++;
                indent = new StringBuilder();
                indent.Append(Repeat(set.IndentString, numberOfTabs));
                currentIndentation = indent.ToString();

                previousIndentationType = IndentationType.Else;

            }
            else if (textUtilities.IsBlockStatement(startWord))
            {
                // A block statement right after an If keeps the If's raised level. Otherwise it
                // first steps one level out. In both cases the lines after it go one level deeper.
                if (previousIndentationType != IndentationType.If)
                {
                    numberOfTabs--;
                    indent.Append(Repeat(set.IndentString, Math.Max(0, numberOfTabs)));
                    currentIndentation = indent.ToString();
                    previousIndentationType = IndentationType.If;
                }

                doc.Text = currentIndentation + line;
                numberOfTabs++;
                indent = new StringBuilder();
                indent.Append(Repeat(set.IndentString, numberOfTabs));
                currentIndentation = indent.ToString();
                previousIndentationType = IndentationType.Do;

            }
            else if (textUtilities.IsStatementKeyword(startWord))
            {
                // Lines that IsSpecialLine accepts stay at the current depth and open no level.
                if (!EzSQIndentationTextUtilities.IsSpecialLine(line))
                {
                    numberOfTabs++;
                    indent.Append(Repeat(set.IndentString, numberOfTabs));
                    // The keyword line uses the old indentation before currentIndentation is
                    // raised, so only its body moves in.
                    doc.Text = currentIndentation + line;
                    currentIndentation = indent.ToString();

                    previousIndentationType = IndentationType.If;

                }
                else
                {
                    doc.Text = currentIndentation + line;
                    previousIndentationType = IndentationType.None;
                }
            }
            else if (textUtilities.IsDecrementDoubleStatementKeyword(startWord))
            {
                // Drops up to two levels but never below zero: depth 3 gives 1 and depth 1 gives
                // 0. At depth 0 the line keeps its original leading whitespace.
                if (numberOfTabs > 0)
                {
                    numberOfTabs--;
                    if (numberOfTabs > 0)
                    {
                        numberOfTabs--;
                    }

                    indent = new StringBuilder();
                    indent.Append(Repeat(set.IndentString, numberOfTabs));
                    currentIndentation = indent.ToString();

                    doc.Text = currentIndentation + line;

                    previousIndentationType = IndentationType.For;

                }
            }
            else if (textUtilities.IsSpecialStatementKeyword(startWord))
            {
                // Written flush left, and the depth is unchanged.
                doc.Text = line;
                previousIndentationType = IndentationType.Include;
            }
            else if (textUtilities.IsEndStatementKeyword(startWord))
            {
                // At depth 0 the line is left as typed, leading whitespace included.
                if (numberOfTabs > 0)
                {
                    numberOfTabs--;
                    indent = new StringBuilder();
                    indent.Append(Repeat(set.IndentString, numberOfTabs));
                    currentIndentation = indent.ToString();

                    doc.Text = currentIndentation + line;

                    previousIndentationType = IndentationType.End;

                }
            }
            else
            {
                doc.Text = currentIndentation + line;
            }

            return indent;
        }

        /// <summary>
        /// count must not be negative, because a negative count reaches the StringBuilder capacity
        /// and throws ArgumentOutOfRangeException.
        /// </summary>
        private static string Repeat(string text, int count)
        {
            if (count == 0)
            {
                return string.Empty;
            }

            if (count == 1)
            {
                return text;
            }

            var b = new StringBuilder(text.Length * count);
            for (int i = 0; i < count; ++i)
            {
                b.Append(text);
            }

            return b.ToString();
        }

        /// <summary>
        /// remove empty spaces at the line end. returns true when there are were any changes made
        /// </summary>
        /// <param name="doc">The document to update</param>
        /// <returns>false when there are were no changes made</returns>
        private static bool TrimEnd(IDocumentAccessor doc)
        {
            string text = doc.Text;
            // Callers must pass a non-empty line, or the index is -1.
            if (!char.IsWhiteSpace(text[text.Length - 1]))
            {
                return false;
            }

            // A trailing space after "// " or "* " is kept.
            if (text.EndsWith("// ", StringComparison.Ordinal) || text.EndsWith("* ", StringComparison.Ordinal))
            {
                return false; // don't trim when line ends with comment
            }

            doc.Text = text.TrimEnd();
            return true;
        }

        private static void StepIncrementIndent(IDocumentAccessor doc, IndentationSettings set)
        {
            // Empty lines get the indent too.
            doc.Text = set.IndentString + doc.Text;
        }

        private static void StepDecrementIndent(IDocumentAccessor doc, IndentationSettings set)
        {
            // Only one whole IndentString is removed. A line starting with less whitespace than
            // that is unchanged.
            if (doc.Text.StartsWith(set.IndentString, StringComparison.OrdinalIgnoreCase))
            {
                doc.Text = doc.Text.Substring(set.IndentString.Length);
            }
        }

        private static void StepComment(IDocumentAccessor doc)
        {
            string txt = doc.Text;
            string linetrim = txt.TrimStart(new[] { '\t', ' ' });

            if (linetrim.Length == 0)
            {
                return; // Do nothing
            }

            char com = linetrim[0];
            string com2 = new string(com, 1);

            // Everything before the first non-blank character is tab or space, so the first match
            // is that character. The quote therefore lands after the indent: "\tx = 1" becomes
            // "\t'x = 1".
            int indexoc = txt.IndexOf(com2, StringComparison.OrdinalIgnoreCase);

            doc.Text = txt.Insert(indexoc, "'");
        }

        private static void StepUncomment(IDocumentAccessor doc)
        {
            string txt = doc.Text;

            if (txt.TrimStart(new[] { '\t', ' ' }).StartsWith("'", StringComparison.OrdinalIgnoreCase))
            {
                // Only the first quote is removed, so "''x" becomes "'x", one level per call.
                doc.Text = txt.Remove(txt.IndexOf("'", StringComparison.OrdinalIgnoreCase), 1);
            }
        }
    }
}
