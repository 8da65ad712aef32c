using System;
using System.Globalization;
using Antlr.Runtime.Tree;

namespace Omron.Drives.FunctionBlocks.TextEditor.EzSQDomain
{
    /// <summary>
    /// Represents a Wait Time statement (WaitTime) or Wait condition method (WaitCond).
    /// </summary>
    public class WaitStatement : AbstractStatement
    {
        /// <summary>
        /// This is the parser's token type for a variable reference; the variable name is that
        /// node's first child.
        /// </summary>
        private const int VariableTokenType = 54;

        public WaitStatement()
        {
            Token = "WaitTime";
            Argument1DataType = ArgumentType.None;
            Argument2DataType = ArgumentType.None;
            Argument1Data = string.Empty;
            Argument2Data = string.Empty;
        }

        /// <summary>
        /// Gets or sets the data type of the first argument of the operation.
        /// </summary>
        public ArgumentType Argument1DataType
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the data type of the second argument of the operation.
        /// </summary>
        public ArgumentType Argument2DataType
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the data of the first argument of the operation.
        /// </summary>
        /// <remarks>
        /// This can contains a constant value or a register name.
        /// </remarks>
        public string Argument1Data
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the data of the second argument of the operation.
        /// </summary>
        /// <remarks>
        /// This can contains a constant value or a register name.
        /// </remarks>
        public string Argument2Data
        {
            get;
            set;
        }

        /// <summary>
        /// Gets ot sets the operation performed between the two arguments.
        /// </summary>
        public string ArgumentOperation
        {
            get;
            set;
        }

        public override void Accept(IVisitor visitor)
        {
            base.Accept(visitor);
        }

        public override bool Equals(object obj)
        {
            WaitStatement compare = obj as WaitStatement;

            if (compare == null)
            {
                return false;
            }

            // Token is not compared.
            if ((compare.Argument1Data == this.Argument1Data) &&
                (compare.ArgumentOperation == this.ArgumentOperation) &&
                (compare.Argument1DataType == this.Argument1DataType) &&
                (compare.Argument2Data == this.Argument2Data) &&
                (compare.Argument2DataType == this.Argument2DataType))
            {
                return true;
            }

            return false;
        }

        public override string ToString()
        {
            // The hash is built from this text with the current culture, and the text also
            // includes Token, which Equals ignores.
            return string.Format(CultureInfo.CurrentCulture, " {0} {1} {2} {3} {4} ", this.Token, this.Argument1DataType, this.Argument1Data, this.Argument2DataType, this.Argument2Data);
        }

        public override int GetHashCode()
        {
            return this.ToString().GetHashCode();
        }

        public override void ParseArguments(CommonTree node)
        {
            // A first child with zero or one children is a single operand, either a constant or a
            // wrapped variable, so this is WaitTime.
            if ((node.GetChild(0).ChildCount == 0) || (node.GetChild(0).ChildCount == 1))
            {
                ArgumentOperation = string.Empty;
                if (node.GetChild(0).Type == VariableTokenType)
                {
                    Argument1DataType = ArgumentType.Variable;
                    Argument1Data = node.GetChild(0).GetChild(0).Text;
                }
                else
                {
                    Argument1Data = node.GetChild(0).Text;
                    Argument1DataType = ArgumentType.Constant;
                }
            }
            else
            {
                // Two or more children mean a comparison: the node text is the operator and its
                // first two children are the operands.
                Token = "WaitCond";
                ArgumentOperation = node.GetChild(0).Text;

                if (node.GetChild(0).GetChild(0).Type == VariableTokenType)
                {
                    Argument1DataType = ArgumentType.Variable;
                    Argument1Data = node.GetChild(0).GetChild(0).GetChild(0).Text;
                }
                else
                {
                    Argument1Data = node.GetChild(0).GetChild(0).Text;
                    Argument1DataType = ArgumentType.Constant;
                }

                if (node.GetChild(0).GetChild(1).Type == VariableTokenType)
                {
                    Argument2DataType = ArgumentType.Variable;
                    Argument2Data = node.GetChild(0).GetChild(1).GetChild(0).Text;
                }
                else
                {
                    Argument2DataType = ArgumentType.Constant;
                    Argument2Data = node.GetChild(0).GetChild(1).Text;
                }
            }
        }
    }
}
