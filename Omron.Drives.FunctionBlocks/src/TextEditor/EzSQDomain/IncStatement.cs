using System;
using System.Globalization;
using Antlr.Runtime.Tree;

namespace Omron.Drives.FunctionBlocks.TextEditor.EzSQDomain
{
    /// <summary>
    /// Defines an Inc statement.
    /// </summary>
    public class IncStatement : AbstractStatement
    {
        private string parameter;

        #region properties

        /// <summary>
        /// Get or sets the parameter to increment.
        /// </summary>
        public string Parameter
        {
            get
            {
                return parameter;
            }

            set
            {
                parameter = value;
            }
        }

        #endregion

        #region constructors

        /// <summary>
        /// Creates new instance of the class.
        /// </summary>
        public IncStatement()
        {
            Token = "Inc";
        }

        #endregion

        #region override

        /// <summary>
        /// To get a string that represents the current object.
        /// </summary>
        /// <returns>string containing the Inc.</returns>
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "IncStatement {0}", parameter);
        }

        /// <summary>
        /// Returns a hash code for this <see cref="IncStatement"/>.
        /// </summary>
        /// <returns>
        /// An integer value that specifies a hash value for this <see cref="IncStatement"/>.
        /// </returns>
        public override int GetHashCode()
        {
            // Built from the same text that ToString formats from Parameter, so statements that
            // Equals treats as equal also share a hash code.
            return ToString().GetHashCode();
        }

        /// <summary>
        /// Parses the arguments of the statement.
        /// </summary>
        /// <param name="node">The node containing the arguments to parse.</param>
        /// <remarks>
        /// At the moment, only the parameter is supported.
        /// </remarks>
        public override void ParseArguments(CommonTree node)
        {
            // process parameter
            if(node.GetChild(0).Type == 54)
            {
                // Only a type 54 node sets the parameter; any other node leaves the earlier value,
                // null for a new instance.
                parameter = NormalizeVariable(node.GetChild(0).GetChild(0).Text);
            }
        }

        /// <summary>
        /// Handles the Visit can call Inc Statement Visit method.
        /// </summary>
        /// <param name="visitor">Visitor call the Participan to accept Visit.</param>
        public override void Accept(IVisitor visitor)
        {
            // No children are visited, unlike UntilStatement.
            base.Accept(visitor);
        }

        /// <summary>
        /// Illustrates whether two token objects are equal to each other or not.
        /// </summary>
        /// <param name="obj">object to be checked for equalness.</param>
        /// <returns>returns true on equal or false on non-equal.</returns>
        public override bool Equals(object obj)
        {
            // Only another IncStatement, or a subclass, can compare equal; null and other types
            // give false.
            IncStatement inc = obj as IncStatement;

            if (inc == null)
            {
                return false;
            }

            // Ordinal string comparison; two statements with null parameters are equal.
            if (Parameter != inc.Parameter)
            {
                return false;
            }

            return true;
        }

        #endregion
    }
}
