namespace Omron.Drives.FunctionBlocks.TextEditor.EzSQDomain
{
    using System;
    using System.Globalization;
    using Antlr.Runtime.Tree;

    /// <summary>
    /// Implements a call to subroutine
    /// </summary>
    public class CallStatement : AbstractStatement
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CallStatement"/> class.
        /// </summary>
        public CallStatement()
        {
            this.Token = "Call";
            this.LabelToJump = string.Empty;
        }

        /// <summary>
        /// Gets or sets the label to jump.
        /// </summary>
        /// <value>The label to jump.</value>
        public string LabelToJump { get; set; }

        /// <summary>
        /// parse arguments.
        /// </summary>
        /// <param name="node">The node being parsed.</param>
        public override void ParseArguments(CommonTree node)
        {
            // The label text is stored unnormalized, unlike variable arguments in other
            // statements.
            this.LabelToJump = node.GetChild(0).Text;
        }

        /// <summary>
        /// Accepts a visitor
        /// </summary>
        /// <param name="visitor">The visitor that will be accepted.</param>
        public override void Accept(IVisitor visitor)
        {
            base.Accept(visitor);
        }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object"/> is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object"/> to compare with this instance.</param>
        /// <returns><c>true</c> if the specified <see cref="System.Object"/> is equal to this instance; otherwise, <c>false</c>.</returns>
        public override bool Equals(object obj)
        {
            CallStatement callStatement = obj as CallStatement;
            if (callStatement == null)
            {
                return false;
            }

            // Equality depends on LabelToJump alone.
            if (this.LabelToJump == callStatement.LabelToJump)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.</returns>
        public override int GetHashCode()
        {
            // LabelToJump starts as empty, so this only throws if a caller sets it to null.
            return "CallStatement".GetHashCode() ^ this.LabelToJump.GetHashCode();
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String"/> that represents this instance.</returns>
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "CallStatement {0}", this.LabelToJump);
        }
    }
}
