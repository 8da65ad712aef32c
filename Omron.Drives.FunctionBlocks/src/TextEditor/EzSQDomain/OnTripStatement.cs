namespace Omron.Drives.FunctionBlocks.TextEditor.EzSQDomain
{
    using System;
    using Antlr.Runtime.Tree;

    /// <summary>
    /// Implements an eztext OnTripStatement
    /// </summary>
    public class OnTripStatement : AbstractStatement
    {
        /// <summary>
        /// stores the reference to the parameter for warning trigger
        /// </summary>
        private string parameter;

        /// <summary>
        /// Initializes a new instance of the <see cref="OnTripStatement"/> class.
        /// </summary>
        public OnTripStatement()
        {
            this.Token = "OnTrip";
        }

        /// <summary>
        /// Gets or sets the parameter.
        /// </summary>
        /// <value>The parameter.</value>
        public string Parameter
        {
            get { return this.parameter; }
            set { this.parameter = value; }
        }

        /// <summary>
        /// parse arguments.
        /// </summary>
        /// <param name="node">The node being parsed.</param>
        public override void ParseArguments(CommonTree node)
        {
            // A missing argument is reported through the shared parser error path rather than
            // leaving Parameter null.
            if (node.ChildCount > 0)
            {
                // Only the first child is read; extra children are ignored.
                this.Parameter = NormalizeVariable(node.GetChild(0).Text);
            }
            else
            {
                AbstractStatement.ThrowParserArgumentException(node, "Error argument ontrip");
            }
        }

        /// <summary>
        /// Apply the suited Visitor logic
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
            OnTripStatement st = obj as OnTripStatement;
            if (st == null)
            {
                return false;
            }

            // Only Parameter is compared; Token and Label play no part in equality.
            if (this.Parameter == st.Parameter)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String"/> that represents this instance.</returns>
        public override string ToString()
        {
            // The backing field is used directly, so a null parameter prints as an empty suffix.
            return "OnTripStatement " + this.parameter;
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.</returns>
        public override int GetHashCode()
        {
            // Throws NullReferenceException if Parameter was never set, since the constructor
            // leaves it null.
            return this.Token.GetHashCode() ^ this.parameter.GetHashCode();
        }
    }
}
