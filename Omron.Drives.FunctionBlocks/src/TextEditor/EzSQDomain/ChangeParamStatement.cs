namespace Omron.Drives.FunctionBlocks.TextEditor.EzSQDomain
{
    using System;
    using System.Globalization;
    using Antlr.Runtime.Tree;
    using Omron.Drives.FunctionBlocks.TextEditor.EzSQDomain.Visitors;

    /// <summary>
    /// Defines a statement that will change a parameter. A parameter is denoted by it being wrapped in # and #.
    /// FE# always denotes a read only parameter and FEw# denotes a write based parameter.
    /// </summary>
    public class ChangeParamStatement : AbstractStatement
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ChangeParamStatement"/> class.
        /// </summary>
        public ChangeParamStatement()
        {
            // Every parameter change statement uses the token "ChgParam"; equality and hashing
            // ignore it.
            Token = "ChgParam";
        }

        /// <summary>
        /// Gets or sets the type of the user param.
        /// </summary>
        /// <value>The type of the user param.</value>
        public ArgumentType UserParamType { get; set; }

        /// <summary>
        /// Gets or sets the user param or value.
        /// </summary>
        /// <value>The user param or value.</value>
        public string UserParamOrValue { get; set; }

        /// <summary>
        /// Gets or sets the parameter writable e.g. FE# or FEw#.
        /// </summary>
        /// <value>The parameter writable.</value>
        public string ParameterWritable { get; set; }

        /// <summary>
        /// Accepts the specified visitor.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void Accept(IVisitor visitor)
        {
            base.Accept(visitor);
        }

        /// <summary>
        /// Determines whether the specified System.Object is equal to the current System.Object. Compares UserParamType, UserParamOrValue, ParameterWritable
        /// </summary>
        /// <param name="obj">The System.Object to compare with the current System.Object.</param>
        /// <returns>true if the specified System.Object is equal to the current System.Object; otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            ChangeParamStatement other = obj as ChangeParamStatement;
            if (other == null)
            {
                return false;
            }

            if (other.UserParamType == this.UserParamType && other.UserParamOrValue == this.UserParamOrValue && other.ParameterWritable == this.ParameterWritable)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Provides a user friendly string representation of this object
        /// </summary>
        /// <returns>Returns a string representation of this object</returns>
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "ChangeParamStatement Param RW: {0} Value: {1} Type: {2} ", this.ParameterWritable, this.UserParamOrValue, this.UserParamType);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>A 32-bit signed integer that is the hash code for this instance.</returns>
        public override int GetHashCode()
        {
            // Hash is built from ToString, which shows the same three fields Equals compares.
            return this.ToString().GetHashCode();
        }

        /// <summary>
        /// Parse arguments from the typed grammar.
        /// </summary>
        /// <param name="node">Typed AST node.</param>
        public override void ParseArguments(CommonTree node)
        {
            // The first child is the parameter reference, stored normalised as the written
            // parameter.
            string temp = node.GetChild(0).GetChild(0).Text;
            ParameterWritable = NormalizeVariable(temp);
            int tempValue = 0;
            // A variable-node value that parses as Int32 counts as a constant, otherwise it is a
            // user variable.
            if (node.GetChild(1).Type == 54) // variable node
            {
                UserParamOrValue = NormalizeVariable(node.GetChild(1).GetChild(0).Text);
                
                if (Int32.TryParse(UserParamOrValue, out tempValue))
                {
                    UserParamType = ArgumentType.Constant;
                }
                else
                {
                    UserParamType = ArgumentType.Variable;
                }
            }
            else
            {
                // A literal value must parse as Int32 after normalisation; otherwise a compiler
                // error is thrown with an empty message, pointing at this statement.
                string value = node.GetChild(1).Text;
                UserParamOrValue = NormalizeVariable(value);

                //check that constant is indeed number
                if (!Int32.TryParse(UserParamOrValue, out tempValue))
                {
                    throw new GenericTextCompilerDriveProgrammingException(string.Empty, Line, StartIndex, StopIndex);
                }

                UserParamType = ArgumentType.Constant;
            }
        }
    }
}
