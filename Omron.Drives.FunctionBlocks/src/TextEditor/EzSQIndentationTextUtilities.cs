using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Omron.Common.DataModel;

namespace Omron.Drives.FunctionBlocks.TextEditor
{
    /// <summary>
    /// Helper Class for Text Utilities functions.
    /// </summary>
    public class EzSQIndentationTextUtilities
    {
        private const string Goto = "GOTO";
        /// <summary>
        /// Filled once from the function manager's supported functions; the Is...Keyword checks
        /// below only search this list.
        /// </summary>
        private List<IndentationToken> listOfTokens = new List<IndentationToken>();

        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="functionManager">Information about supported functions by CX-drive</param>
        public EzSQIndentationTextUtilities(ICAFunctionManager functionManager)
        {
            // A null manager leaves the token list empty, so every keyword check returns false and
            // SearchTypeByToken gives None or BlockStatement.
            if (functionManager == null)
            {
                return;
            }

            foreach (ICABlockDescriptor desc in functionManager.SupportedFunctions)
            {
                listOfTokens.Add(new IndentationToken(desc.Token, desc.Indentation));
            }
        }

        /// <summary>
        /// Gets the supported tokens.
        /// </summary>
        public List<IndentationToken> Tokens
        {
            get
            {
                return listOfTokens;
            }
        }

        /// <summary>
        /// This method create a string composite by the number of time that you define.
        /// </summary>
        /// <param name="text">Text to repeat</param>
        /// <param name="count">Number of repeats</param>
        /// <returns>String with the text repeated X time.</returns>
        public static string Repeat(string text, int count)
        {
            // A negative count is not caught here and makes the StringBuilder constructor throw.
            if (count == 0)
            {
                return string.Empty;
            }

            if (count == 1)
            {
                return text;
            }

            // The capacity is sized to the final length, e.g. "\t" with a count of 3 reserves 3
            // characters.
            StringBuilder builder = new StringBuilder(text.Length * count);
            for (int i = 0; i < count; i++)
            {
                builder.Append(text);
            }

            return builder.ToString();
        }

        /// <summary>
        /// Returns the text before the first space after trimming, e.g. "  IF x" gives "IF"; a
        /// blank line gives an empty string.
        /// </summary>
        public static string GetStartWord(string line)
        {
            line = line.Trim();
            if (line.Length == 0)
            {
                return string.Empty;
            }

            // Only a space splits the word, so a tab inside the line stays part of the word.
            if (line.IndexOf(' ') > -1)
            {
                return line.Substring(0, line.IndexOf(' '));
            }

            return line;
        }

        /// <summary>
        /// Evaluates if the keyword is a statement.
        /// </summary>
        /// <param name="keyword">Keyword to evaluate</param>
        /// <returns>True if is a Statement Keyword, false if not</returns>
        /// <remarks>
        /// This method uses only one type of keyword (IndentationType):
        /// {IndentationType.Statement}
        /// </remarks>
        public bool IsStatementKeyword(string keyword)
        {
            keyword = keyword.Trim();

            // Matching depends on how IndentationToken defines equality; the probe token carries
            // the same type, so only Statement tokens can match.
            var list = from t in listOfTokens
                       where t.TokenType == IndentationType.Statement
                       select t;

            if (list.Contains(new IndentationToken(keyword, IndentationType.Statement)))
            {
                return true;
            }

            return false;
        }

        public static bool IsRegionStart(string line)
        {
            // Only tabs and spaces are skipped before the prefix, and the match is
            // case-insensitive.
            if (line.TrimStart(new char[] { '\t', ' ' }).StartsWith("#region", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            return false;
        }

        public static bool IsRegionEnd(string line)
        {
            // Checked on its own, "#endregion" does not start with "#region", so the two checks
            // never overlap.
            if (line.TrimStart(new char[] { '\t', ' ' }).StartsWith("#endregion", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Evaluates if the keyword is a special statement.
        /// </summary>
        /// <param name="keyword">Keyword to evaluate</param>
        /// <returns>True if the keyword is a special statement.</returns>
        /// <remarks>
        /// Labels and regions are special statements, as are keywords of type (IndentationType):
        /// {IndentationType.BlockStatement}
        /// </remarks>
        public bool IsSpecialStatementKeyword(string keyword)
        {
            keyword = keyword.Trim();

            // Checks if the keyword is a region or label
            if (keyword.StartsWith(":", StringComparison.OrdinalIgnoreCase)
                || keyword.StartsWith("#", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            var list = from t in listOfTokens
                       where t.TokenType == IndentationType.BlockStatement
                       select t;

            if (list.Contains(new IndentationToken(keyword, IndentationType.BlockStatement)))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Evaluates if the keyword is a double increment and decrement statement.
        /// </summary>
        /// <param name="keyword">Keyword to evaluate</param>
        /// <returns>True if the keyword is a Double Increment and Decrement Keyword, false if not</returns>
        /// <remarks>
        /// This method uses only one type of keyword (IndentationType)
        /// {IndentationType.EndDecrement}
        /// </remarks>
        public bool IsDecrementDoubleStatementKeyword(string keyword)
        {
            keyword = keyword.Trim();

            var list = from t in listOfTokens
                       where t.TokenType == IndentationType.EndDecrement
                       select t;

            if (list.Contains(new IndentationToken(keyword, IndentationType.EndDecrement)))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Searches the indentation type by the token define.
        /// </summary>
        /// <param name="keyword">Keyword to search</param>
        /// <returns>IndentationType of the token</returns>
        public IndentationType SearchTypeByToken(string keyword)
        {
            keyword = keyword.Trim();
            // The token list is matched ignoring case, and the first match wins if a token appears
            // more than once.
            var list = from t in listOfTokens
                       where t.Token.Equals(keyword, StringComparison.OrdinalIgnoreCase)
                       select t;

            if (list.Count() == 0)
            {
                // A keyword outside the list can still be a label or region, which is reported as
                // BlockStatement.
                if (IsSpecialStatementKeyword(keyword))
                {
                    return IndentationType.BlockStatement;
                }

                return IndentationType.None;
            }

            return list.First().TokenType;
        }

        /// <summary>
        /// Evaluates if the Line have a special statement.
        /// </summary>
        /// <param name="line">Line to evaluate</param>
        /// <returns>True if the line have a special statement</returns>
        /// <remarks>
        /// This method uses only one type of token:
        /// {GOTO}
        /// </remarks>
        public static bool IsSpecialLine(string line)
        {
            // This matches "GOTO" anywhere in the line, including inside other words or comments.
            if (line.ToUpperInvariant().IndexOf(Goto, 0, StringComparison.OrdinalIgnoreCase) > -1)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Evaluates is the line is a call statement.
        /// </summary>
        /// <param name="line">Line to evaluate.</param>
        /// <returns>True is the line is a call statement, false if not.</returns>
        public static bool IsCall(string line)
        {
            string tokenStartWord = TextEditorTextUtilities.StartWord(line);
            if (tokenStartWord.Equals("CALL", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Evaluates is the line is a goto statement.
        /// </summary>
        /// <param name="line">Line to evaluate.</param>
        /// <returns>True is the line is a goto statement, false if not.</returns>
        public static bool IsGoto(string line)
        {
            if (line.ToUpperInvariant().IndexOf(Goto, StringComparison.OrdinalIgnoreCase) > -1)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Evaluates if the KeyWord is a block statement.
        /// </summary>
        /// <param name="keyword">Keyword to evaluate</param>
        /// <returns>True if is the keyword blockStatement</returns>
        /// <remarks>
        /// This method uses only one type of token:
        /// {IndentationType.Block}
        /// </remarks>
        public bool IsBlockStatement(string keyword)
        {
            // Unlike the other checks, the keyword is not trimmed here, so surrounding spaces
            // prevent a match.
            var list = from t in listOfTokens
                       where t.TokenType == IndentationType.Block
                       select t;

            if (list.Contains(new IndentationToken(keyword, IndentationType.Block)))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Evaluates if the KeyWord is a nothingStatement.
        /// </summary>
        /// <param name="keyword">Keyword to evaluate</param>
        /// <returns>True if is the keyword nothingStatement</returns>
        /// <remarks>
        /// This method uses only one type of token:
        /// {IndentationType.End}
        /// </remarks>
        public bool IsNothingStatementKeyword(string keyword)
        {
            keyword = keyword.Trim();

            var list = from t in listOfTokens
                       where t.TokenType == IndentationType.End
                       select t;

            if (list.Contains(new IndentationToken(keyword, IndentationType.End)))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Evaluates if the KeyWord is an else block.
        /// </summary>
        /// <param name="keyword">Keyword to evaluate</param>
        /// <returns>True if is the keyword an else block</returns>
        /// <remarks>
        /// This method uses only one type of token:
        /// {IndentationType.ElseBlock}
        /// </remarks>
        public bool IsElseBlock(string keyword)
        {
            keyword = keyword.Trim();

            var list = from t in listOfTokens
                       where t.TokenType == IndentationType.ElseBlock
                       select t;

            if (list.Contains(new IndentationToken(keyword, IndentationType.ElseBlock)))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Evaluates if the keyword is an end statement.
        /// </summary>
        /// <param name="keyword">Keyword to evaluate</param>
        /// <returns>True if the keyword is an end statement</returns>
        /// <remarks>
        /// This method uses only one type of token:
        /// {IndentationType.EndStatement}
        /// </remarks>
        public bool IsEndStatementKeyword(string keyword)
        {
            keyword = keyword.Trim();

            var list = from t in listOfTokens
                       where t.TokenType == IndentationType.EndStatement
                       select t;

            if (list.Contains(new IndentationToken(keyword, IndentationType.EndStatement)))
            {
                return true;
            }

            return false;
        }
    }
}
