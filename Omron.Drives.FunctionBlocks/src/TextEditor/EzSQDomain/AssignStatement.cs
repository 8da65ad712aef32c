namespace Omron.Drives.FunctionBlocks.TextEditor.EzSQDomain
{
    using System;
    using System.Globalization;
    using System.Linq;
    using Antlr.Runtime;
    using Antlr.Runtime.Tree;
    using Omron.Drives.FunctionBlocks.TextEditor.EzSQDomain.Visitors;


    /// <summary>
    /// Defines an assignment statement.
    /// It has the following syntax:
    /// &lt;target&gt;=&lt;expression&gt;
    /// With various valid operation tokens.
    /// </summary>
    public class AssignStatement : AbstractStatement
    {
        #region Private members

        /// <summary>
        /// Argument 1 data.
        /// </summary>
        private string argument1Data;

        /// <summary>
        /// Argument 2 data.
        /// </summary>
        private string argument2Data;

        /// <summary>
        /// Argument 3 data.
        /// </summary>
        private string argument3Data;

        /// <summary>
        /// The statement argument1 type.
        /// </summary>
        private ArgumentType argument1Type;

        /// <summary>
        /// The statement argument2 type.
        /// </summary>
        private ArgumentType argument2Type;

        /// <summary>
        /// The statement argument3 type.
        /// </summary>
        private ArgumentType argument3Type;

        #endregion

        /// <summary>
        /// Initializes a new instance of the AssignStatement class.
        /// </summary>
        public AssignStatement()
        {
            // "=" is the default token; GetExpression replaces it with the operator name when the
            // right side is an expression.
            this.Token = "=";

            // Arguments start empty with type None, so Equals and GetHashCode can run on a new
            // statement without null checks.
            this.Argument1Data = string.Empty;
            this.Argument2Data = string.Empty;
            this.Argument3Data = string.Empty;
            this.Argument1Type = ArgumentType.None;
            this.Argument2Type = ArgumentType.None;
            this.Argument3Type = ArgumentType.None;
        }

        /// <summary>
        /// Gets or sets the data of the argument 1.
        /// </summary>
        public string Argument1Data
        {
            get
            {
                return argument1Data;
            }

            set
            {
                argument1Data = value;
            }
        }

        /// <summary>
        /// Gets or sets the data of the argument 2.
        /// </summary>
        public string Argument2Data
        {
            get
            {
                return argument2Data;
            }

            set
            {
                argument2Data = value;
            }
        }

        /// <summary>
        /// Gets or sets the data of the argument 3.
        /// </summary>
        public string Argument3Data
        {
            get
            {
                return argument3Data;
            }

            set
            {
                argument3Data = value;
            }
        }

        /// <summary>
        /// Gets or sets the argument 1 type.
        /// </summary>
        public ArgumentType Argument1Type
        {
            get
            {
                return argument1Type;
            }

            set
            {
                argument1Type = value;
            }
        }

        /// <summary>
        /// Gets or sets the argument 2 type.
        /// </summary>
        public ArgumentType Argument2Type
        {
            get
            {
                return argument2Type;
            }

            set
            {
                argument2Type = value;
            }
        }

        /// <summary>
        /// Gets or sets the argument3 type.
        /// </summary>
        public ArgumentType Argument3Type
        {
            get
            {
                return argument3Type;
            }

            set
            {
                argument3Type = value;
            }
        }

        /// <summary>
        /// Accept the visitor for this type.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void Accept(IVisitor visitor) 
        {
            base.Accept(visitor);
        }

        /// <summary>
        /// Parse arguments from the typed grammar.
        /// </summary>
        /// <param name="node">Typed AST node.</param>
        public override void ParseArguments(CommonTree node)
        {
            // The child count picks the form: 2 children is a plain or expression assignment, 3
            // keeps only the target, and 1 or more than 3 is rejected as a parse error.
            switch (node.ChildCount)
            {
                case 1:
                    ThrowParserArgumentException(node, "Error: Not enough arguments.");
                    break;
                case 2:
                    SetArguments(node);
                    break;
                case 3:
                    SetArgumentWithExpression(node);
                    break;
                default:
                    ThrowParserArgumentException(node, "Error: Too many arguments.");
                    break;
            }
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object. Validates the member fields only.
        /// </summary>
        /// <param name="obj">The object to compare with the current object.</param>
        /// <returns>true if the specified object is equal to the current object; otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            // Equality compares the token and the three data strings only; the argument types are
            // not compared.
            AssignStatement other = obj as AssignStatement;
            if (other == null) return false;

            // Now compare tokens.
            if (this.Token != other.Token ||
                this.Argument1Data != other.Argument1Data ||
                this.Argument2Data != other.Argument2Data ||
                this.Argument3Data != other.Argument3Data)
                return false;

            //otherwise
            return true;
        }

        /// <summary>
        /// Serves as a hash function for a particular type. 
        /// </summary>
        /// <returns>A hash code for the object.</returns>
        public override int GetHashCode()
        {
            // XOR of the same four fields Equals uses, so equal statements get equal hash codes; a
            // null data string would throw here.
            return (this.Token.GetHashCode()
                ^ this.Argument1Data.GetHashCode()
                ^ this.Argument2Data.GetHashCode()
                ^ this.Argument3Data.GetHashCode());
        }

        /// <summary>
        /// Gets formatted information about the type.
        /// </summary>
        /// <returns>Information about the type.</returns>
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "AssignStatement Token {0} Arg1 {1} Arg2 {2} Arg3 {3}",
                                         this.Token,
                                         this.Argument1Data,
                                         this.Argument2Data,
                                         this.Argument3Data);
        }

        /// <summary>
        /// Sets the with expression.
        /// </summary>
        /// <param name="node">The node.</param>
        private void SetArgumentWithExpression(CommonTree node)
        {
            // With three children only the target variable is recorded; the other children are not
            // read here.
            this.Argument1Type = ArgumentType.Variable;
            this.Argument1Data = node.GetChild(0).GetChild(0).Text;
        }

        /// <summary>
        /// Sets the arguments
        /// </summary>
        /// <param name="node">The node.</param>
        private void SetArguments(CommonTree node)
        {
            // Type 54 is the variable node; its first child holds the name text.
            if (node.GetChild(0).Type == 54) // variable node
            {
                string temp = node.GetChild(0).GetChild(0).Text;
                Argument1Data = NormalizeVariable(temp);
                //check if argument is constant
                int tempValue = 0;
                // A variable-node name that parses as Int32 after normalisation is treated as a
                // constant, so "5" and a variable named 5 give the same result.
                if (Int32.TryParse(argument1Data, out tempValue))
                {
                    Argument1Type = ArgumentType.Constant;
                }
                else
                {
                    Argument1Type = ArgumentType.Variable;
                }
            }
            else
            {
                //if not it is constant
                Argument1Type = ArgumentType.Constant;
                Argument1Data = node.GetChild(0).Text;
            }

            // The right side is a variable, a constant (type 36), or an operator tree that fills
            // Token and arguments 2 and 3.
            if (node.GetChild(1).Type == 54) // variable node
            {
                string temp = node.GetChild(1).GetChild(0).Text;
                Argument2Data = NormalizeVariable(temp);
                //check if argument is Constant
                int tempValue = 0;
                if (Int32.TryParse(argument2Data, out tempValue))
                {
                    Argument2Type = ArgumentType.Constant;
                }
                else
                {
                    Argument2Type = ArgumentType.Variable;
                }
            }
            else
            {
                // if not it is Constant
                if (node.GetChild(1).Type == 36)
                {
                    Argument2Type = ArgumentType.Constant;
                    Argument2Data = node.GetChild(1).Text;
                }
                else //if it is not a variable
                {
                    //we have an expression
                    GetExpression((CommonTree)node.GetChild(1));
                }
            }
        }

        /// <summary>
        /// Gets the expression.
        /// </summary>
        /// <param name="tree">The tree.</param>
        private void GetExpression(CommonTree tree)
        {
            // Maps the operator node type to the token the code generators use; an unlisted type
            // keeps "=" while its operands are still filled in.
            switch (tree.Type)
            {
                case 4: 
                    Token = "Abs";
                    break;
                case 6: // AND
                    Token = "And";
                    break;
                case 16: // DIVIDE
                    Token = "/";
                    break;
                case 53: 
                    Token = "Or";
                    break;
                case 43: 
                    Token = "Mod";
                    break;
                case 42: 
                    Token = "-";
                    break;
                case 55: // PLUS
                    Token = "+";
                    break;
                case 44: // MULTIPLY
                    Token = "*";
                    break;
                case 78: 
                    Token = "XOr";
                    break;
            }

            // The left operand goes into argument 2 and the right operand into argument 3, and the
            // generators depend on that order.
            if (tree.GetChild(0).Type == 54) // variable node
            {
                Argument2Data = NormalizeVariable(tree.GetChild(0).GetChild(0).Text);
                int tempValue = 0;
                if (Int32.TryParse(argument2Data, out tempValue))
                {
                    Argument2Type = ArgumentType.Constant;
                }
                else
                {
                    Argument2Type = ArgumentType.Variable;
                }
            }
            else
            {
                // Any operand that is not a variable node is taken as a constant without checking
                // that its text is numeric.
                Argument2Type = ArgumentType.Constant;
                Argument2Data = tree.GetChild(0).Text;
            }

            if (tree.GetChild(1).Type == 54) // variable node
            {
                Argument3Data = NormalizeVariable(tree.GetChild(1).GetChild(0).Text);
                int tempValue = 0;
                if (Int32.TryParse(argument3Data, out tempValue))
                {
                    Argument3Type = ArgumentType.Constant;
                }
                else
                {
                    Argument3Type = ArgumentType.Variable;
                }
            }
            else
            {
                Argument3Type = ArgumentType.Constant;
                Argument3Data = tree.GetChild(1).Text;
            }
        }
    }
}
