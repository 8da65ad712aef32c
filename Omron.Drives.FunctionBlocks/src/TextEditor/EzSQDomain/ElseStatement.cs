using System;
using System.Linq;
using Antlr.Runtime.Tree;

namespace Omron.Drives.FunctionBlocks.TextEditor.EzSQDomain
{
    /// <summary>
    /// <para>
    /// Else statement in an If - Else - Endif block.
    /// </para>
    /// </summary>
    public class ElseStatement : AbstractStatement
    {
        #region Constructors

        /// <summary>
        /// <para>
        /// Constructor
        /// </para>
        /// </summary>
        public ElseStatement()
        {
            // The token text marks the start of the alternative branch of an If block.
            this.Token = "Else";
        }

        #endregion Constructors

        #region Override Methods

        /// <summary>
        /// <para>Return the EzSQ command object as string.</para>
        /// </summary>
        /// <returns>String representing the EzSQ command.</returns>
        public override string ToString()
        {
            return "ElseStatement";
        }

        /// <summary>
        /// <para>Computes hascode to be able to hash the EzSQ object.</para>
        /// </summary>
        /// <returns>Hashcode.</returns>
        public override int GetHashCode()
        {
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

        /// <summary>
        /// <para>Accepts the visitor pattern and propagates it to the objects childs.</para>
        /// </summary>
        /// <param name="visitor">visitor object</param>
        public override void Accept(IVisitor visitor)
        {
            // The Else node is visited before its children, so a visitor sees the branch marker
            // first and then the statements it holds, in order.
            base.Accept(visitor);

            foreach (IVisitable childVisitable in this.Childs)
            {
                childVisitable.Accept(visitor);
            }
        }

        /// <summary>
        /// <para>Compares an object to this for equality.</para>
        /// </summary>
        /// <param name="obj">Object to check for equality.</param>
        /// <returns>True if they are equal.</returns>
        public override bool Equals(object obj)
        {
            // Every ElseStatement is equal to every other, whatever its children are. This agrees
            // with the constant hash code above.
            return (obj is ElseStatement);
        }

        #endregion Override Methods
    }
}
