using System;
using System.Linq;
using Antlr.Runtime.Tree;

namespace Omron.Drives.FunctionBlocks.TextEditor.EzSQDomain
{
    /// <summary>
    /// <para>End of the EzSQ program.</para>
    /// </summary>
    public class EndStatement : AbstractStatement
    {
        #region Constructors

        /// <summary>
        /// <para>
        /// Constructor
        /// </para>
        /// </summary>
        public EndStatement()
        {
            // The token text identifies this statement as the program terminator.
            this.Token = "End";
        }

        #endregion Constructors

        #region Override Methods

        /// <summary>
        /// <para>Accepts the visitor pattern to this object.</para>
        /// </summary>
        /// <param name="visitor">visitor object</param>
        public override void Accept(IVisitor visitor)
        {
            // End has no children, so only the base visit is needed.
            base.Accept(visitor);
        }

        /// <summary>
        /// <para>Return the EzSQ command object as string.</para>
        /// </summary>
        /// <returns>String representing the EzSQ command.</returns>
        public override string ToString()
        {
            return "EndStatement";
        }

        /// <summary>
        /// <para>Computes hascode to be able to hash the EzSQ object.</para>
        /// </summary>
        /// <returns>Hashcode.</returns>
        public override int GetHashCode()
        {
            // Every EndStatement produces the same text and so the same hash code.
            return this.ToString().GetHashCode();
        }

        /// <summary>
        /// <para>Sets the command arguments from the command ANTLR tree node.</para>
        /// </summary>
        /// <param name="node">ANTLR tree node with the command.</param>
        public override void ParseArguments(CommonTree node)
        {
            // No arguments to parse here.
        }

        #endregion Override Methods
    }
}
