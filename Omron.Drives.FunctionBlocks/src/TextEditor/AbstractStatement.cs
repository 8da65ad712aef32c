/*
 * Provides the common base for statements parsed from a text program. Each node holds its child
 * statements, parent, source position and block context, and subclasses fill their own fields in
 * ParseArguments from an ANTLR CommonTree. NormalizeVariable resolves aliases through AliasManager
 * and pads single-digit register indexes, so operands end up in one form.
 * ThrowParserArgumentException turns a bad tree node into an exception that carries its line and
 * token range.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

using Antlr.Runtime.Tree;

using Omron.Common.DataModel;
#endregion

namespace Omron.Drives.FunctionBlocks.TextEditor
{
	/// <summary>
	/// Abtract statement statement
	/// </summary>
	public abstract class AbstractStatement : IVisitable
	{
		private const string CheckOnlyOneDigitRegExp = @"^[a-zA-Z]+\(\d{1}\)";
		private List<AbstractStatement> childs;
		private string token;
		private ICABlock icaBlock;
	    private int deepLevel;
        private AbstractStatement parent;
	    private PreprocessorCompilerManager aliasManager;
        private ICAProgramUnit unit;

		/// <summary>
		/// Parse the children of the statement
		/// </summary>
		/// <param name="node"></param>
		public abstract void ParseArguments(CommonTree node);

        /// <summary>
        /// Label starts empty rather than null, so GetHashCode and ToString can use it on a
        /// statement that was never labelled.
        /// </summary>
        protected AbstractStatement()
        {
            childs = new List<AbstractStatement>();
            this.Label = String.Empty;
        }

        #region Properties

        /// <summary>
        /// The returned list is the live collection, so callers add children to it directly, and
        /// visitor overrides such as ForStatement.Accept walk it.
        /// </summary>
        public List<AbstractStatement> Childs
        {
            get
            {
                return this.childs;
            }
        }

        public PreprocessorCompilerManager AliasManager
        {
            get { return aliasManager; }
            set { aliasManager = value; }
        }

        public ICAProgramUnit Unit
        {
            get { return unit; }
            set { unit = value; }
        }


        /// <summary>
		/// Token of statement
		/// </summary>
		public string Token
		{
			get
			{
				return this.token;
			}
			set
			{
				this.token = value;
			}
		}
		
		/// <summary>
		/// Parent of the statement
		/// </summary>
		public AbstractStatement Parent
		{
			get
			{
				return this.parent;
			}
			set
			{
				this.parent = value;
			}
		}
		
		public ICABlock Block
		{
			get
			{
                return this.icaBlock;
			}
			set
			{
				this.icaBlock = value;
			}
		}
		
		public int DeepLevel
		{
			get
			{
				return this.deepLevel;
			}
			set
			{
			    this.deepLevel = value;
			}
		}
		
		public int TokenIndex { get; set; }
		public string Label { get; set; }
		public int Line { get; set; }
		public int StartIndex { get; set; }
		public int StopIndex { get; set; }
		
		public int BlockNumber { get; set; }

	    #endregion

		/// <summary>
		/// Visits only this statement; subclasses that own children override this to also forward
		/// the visitor to them.
		/// </summary>
		public virtual void Accept(IVisitor visitor)
		{
			visitor.Visit(this);
		}
		
		/// <summary>
		/// Never returns, because it always throws, so callers can use it as the end of a failed
		/// branch. The exception takes the tree's Line, TokenStartIndex and TokenStopIndex to
		/// locate the error.
		/// </summary>
		public static void ThrowParserArgumentException(CommonTree tree, string message)
		{
		    GenericTextCompilerDriveProgrammingException exception =
		        new GenericTextCompilerDriveProgrammingException(
		            message, tree.Line, tree.TokenStartIndex, tree.TokenStopIndex);
		    throw exception;
		}
		
        /// <summary>
        /// AliasManager must be assigned before this is called, because it is used without a null
        /// check. An alias is first replaced by its target for this statement's Line and Unit. The
        /// result then skips padding if it begins with TD, UMon(, YA(, UB( or XA(, compared
        /// case-insensitively.
        /// </summary>
        public string NormalizeVariable(string variable)
		{
            if (this.aliasManager.Exits(variable))
            {
                variable = this.aliasManager.FindTarget(variable,this.Line, this.unit);
            }
            
		    if (variable.StartsWith("TD", StringComparison.OrdinalIgnoreCase))
		    {
		        return variable;
		    }

            if (variable.StartsWith("UMon(", StringComparison.OrdinalIgnoreCase))
            {
                return variable;
            }

            if (variable.StartsWith("YA(", StringComparison.OrdinalIgnoreCase))
            {
                return variable;
            }

            if (variable.StartsWith("UB(", StringComparison.OrdinalIgnoreCase))
            {
                return variable;
            }
            
            if (variable.StartsWith("XA(", StringComparison.OrdinalIgnoreCase))
            {
                return variable;
            }

            // If the variable has only one digit, like "UI(0)", pad it to two digits: "UI(00)".
            if (Regex.IsMatch(variable, CheckOnlyOneDigitRegExp))
            {
                // Splitting "UI(0)" on '(' gives "UI" and "0)", which are rejoined as "UI(0" +
                // "0)" = "UI(00)".
                string[] array = variable.Split('(');
                variable = array[0] + "(0" + array[1];
            }

			return variable;
		}
		
		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture,"Block {0} Label {1} Line {2} TokenIndex {3} Label {4}", this.BlockNumber, this.Label,
			                     this.Line, this.TokenIndex, this.Label);
		}
		
		/// <summary>
		/// Combines Line, TokenIndex and Label with XOR; subclasses such as ForStatement replace it
		/// with their own Equals and GetHashCode pair.
		/// </summary>
		public override int GetHashCode()
		{
		    return this.Line.GetHashCode() ^ this.TokenIndex.GetHashCode() ^ this.Label.GetHashCode();
		}
	}
}
