using System;
using System.Linq;
using System.Globalization;
using Antlr.Runtime.Tree;

namespace Omron.Drives.FunctionBlocks.TextEditor.EzSQDomain
{
    /// <summary>
    /// Defines an Until line.
    /// </summary>
    public class UntilStatement : AbstractStatement
    {
        #region constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="UntilStatement"/> class.
        /// </summary>
        public UntilStatement()
        {
            Token = "Until";
        }

        #endregion

        #region properties

        /// <summary>
        /// Gets or sets the DataType of the first condition argument.
        /// </summary>
        public ArgumentType Argument1DataType
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the DataType of the second condition argument.
        /// </summary>
        public ArgumentType Argument2DataType
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Data of the first condition argument.
        /// </summary>
        public string Argument1Data
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Data of the second condition argument.
        /// </summary>
        public string Argument2Data
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the arithmetic operator of the condition.
        /// </summary>
        public string ArgumentOperation
        {
            get;
            set;
        }

        #endregion

        #region overrides

        /// <summary>
        /// Handles the Visit can call all Child Visit method for this Until Statement.
        /// </summary>
        /// <param name="visitor">Visitor call the Participan to accept Visit.</param>
        public override void Accept(IVisitor visitor)
        {
            base.Accept(visitor);

            // Children are visited after the statement itself, in list order.
            foreach (IVisitable child in Childs)
            {
                child.Accept(visitor);
            }
        }

        /// <summary>
        /// Parses until arguments to support a conditional constant and condition
        /// </summary>
        /// <param name="node">CommonTree UntilStatement from parser</param>
        public override void ParseArguments(CommonTree node)
        {
            // The first child holds the operator as its text, and its own two children are the
            // operands.
            ArgumentOperation = node.GetChild(0).Text;

            // Process first condition argument
            if (node.GetChild(0).GetChild(0).Type == 54)
            {
                // Type 54 marks an operand wrapper whose first child holds the name; it starts as
                // a variable.
                Argument1DataType = ArgumentType.Variable;
                Argument1Data = NormalizeVariable(node.GetChild(0).GetChild(0).GetChild(0).Text);
                int variableNumber = 0;
                // A wrapped operand whose normalized text parses as Int32 counts as a constant,
                // e.g. "5" becomes Constant with data "5".
                if (Int32.TryParse(Argument1Data, out variableNumber))
                {
                    Argument1DataType = ArgumentType.Constant;
                }
            }
            else
            {
                // Other node types are taken as constants using the operand node's own text.
                Argument1DataType = ArgumentType.Constant;
                Argument1Data = node.GetChild(0).GetChild(0).Text;
            }

            // Process second condition argument
            if (node.GetChild(0).GetChild(1).Type == 54)
            {
                // Same rules as the first operand, applied to the second child of the operator
                // node.
                Argument2DataType = ArgumentType.Variable;
                Argument2Data = NormalizeVariable(node.GetChild(0).GetChild(1).GetChild(0).Text);
                int variableNumber = 0;
                if (Int32.TryParse(Argument2Data, out variableNumber))
                {
                    Argument2DataType = ArgumentType.Constant;
                }
            }
            else
            {
                Argument2DataType = ArgumentType.Constant;
                Argument2Data = node.GetChild(0).GetChild(1).Text;
            }
        }

        /// <summary>
        /// Returns if specified object is equal to the current object or not.
        /// </summary>
        /// <param name="obj">Instance of UntilStatement.</param>
        /// <returns>Always false.</returns>
        public override bool Equals(object obj)
        {
            // Always false, even for the same instance, so hash lookups and Contains never find an
            // UntilStatement.
            return false;
        }

        /// <summary>
        /// Returns the hashcode of the object.
        /// </summary>
        /// <returns>hashcode.</returns>
        public override int GetHashCode()
        {
            // Uses the base ToString, not this override, so the hash ignores the argument fields.
            return base.ToString().GetHashCode();
        }

        /// <summary>
        /// Returns a readable object members information in string format.
        /// </summary>
        /// <returns>String format object member information.</returns>
        public override string ToString()
        {
            return string.Format(
                CultureInfo.InvariantCulture,
                "UntilStatement {0} {1} {2} {3} {4}",
                Argument1Data,
                Argument1DataType,
                Argument2Data,
                Argument2DataType,
                ArgumentOperation);
        }

        #endregion
    }
}
