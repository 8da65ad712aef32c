namespace Omron.Drives.FunctionBlocks.TextEditor.EzSQDomain
{
    using System;
    using Antlr.Runtime.Tree;
    using Omron.Common.DataModel;

    /// <summary>
    /// <para>Represents the Case Else (CaseElseStatement) statement.</para>
    /// <para>Class: CaseElseStatement.</para>
    /// </summary>
    public class CaseElseStatement : AbstractStatement
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the CaseElseStatement.
        /// </summary>
        public CaseElseStatement()
        {
          this.Token = "CaseElse";
        }
        #endregion Constructors

        #region Public Methods
      
        /// <summary>
        /// <para>The Accept method of the Visitor pattern.</para>
        /// <para>Method: Accept.</para>
        /// </summary>
        /// <param name="visitor">Contains the concrete visitor.</param>
        public override void Accept(IVisitor visitor)
        {
          base.Accept(visitor);
          // The statements of the case-else body are visited after the node itself, in order.
          foreach (var visitable in this.Childs)
          {
            visitable.Accept(visitor);
          }
        }

        /// <summary>
        /// Determines whether the specified System.Object, is equal to the current System.Object.
        /// </summary>
        /// <param name="obj">The System.Object to compare with the current System.Object.</param>
        /// <returns>true if the specified System.Object is equal to the current System.Object; otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            CaseElseStatement o1 = obj as CaseElseStatement;
            if (o1 == null)
            {
                return false;
            }

            // Every case-else is equal to every other, since the statement holds no data of its
            // own.
            return true;
        }

        /// <summary>
        /// Returns a String that represents the current statement.
        /// </summary>
        /// <returns>A String that represents the current CaseElse statement</returns>
        public override string ToString()
        {
          // Hashing uses this constant, so all CaseElseStatement instances share one hash code,
          // which matches Equals.
          return "EndCaseStatement";
        }

        /// <summary>
        /// Returns a hasCode. 
        /// </summary>
        /// <returns>A hascode</returns>
        public override int GetHashCode()
        {
          return this.ToString().GetHashCode();
        }

        public override void ParseArguments(CommonTree node)
        {
            // nothing to parse
        }
        #endregion
    }
}
