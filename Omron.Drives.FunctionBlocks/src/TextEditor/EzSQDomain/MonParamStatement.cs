using System;
using System.Linq;
using Antlr.Runtime.Tree;
using System.Globalization;

namespace Omron.Drives.FunctionBlocks.TextEditor.EzSQDomain
{
    /// <summary>
    /// <para>
    /// Monitors a parameter.
    /// </para>
    /// </summary>
    public class MonParamStatement : AbstractStatement
    {
        public string UserParameter { get; set; }
        public ArgumentType UserParameterType { get; set; }
        /// <summary>
        /// Holds the normalised text of the second argument. The parse rejects a plain integer
        /// here.
        /// </summary>
        public string ParameterReadOnly { get; set; }

        #region Constructors

        /// <summary>
        /// <para>
        /// Constructor
        /// </para>
        /// </summary>
        public MonParamStatement()
        {
            // The parameter starts empty with type None until ParseArguments runs.
            this.Token = "MonParam";
            this.UserParameter = string.Empty;
            this.UserParameterType = ArgumentType.None;
        }

        #endregion Constructors

        #region Override Methods

        public override bool Equals(object obj)
        {
            MonParamStatement other = obj as MonParamStatement;
            if (other == null)
            {
                return false;
            }

            // The comparison uses the parsed arguments only. Line and position are not included.
            if (other.UserParameter == this.UserParameter &&
                other.ParameterReadOnly == this.ParameterReadOnly &&
                other.UserParameterType == this.UserParameterType)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// <para>Return the EzSQ command object as string.</para>
        /// </summary>
        /// <returns>String representing the EzSQ command.</returns>
        public override string ToString()
        {
            // Hashing uses this text, so any field added to Equals must also appear here to keep
            // equal objects' hashes the same.
            return String.Format(CultureInfo.InvariantCulture, "MonParamStatement {0} {1}  {2}",
                this.UserParameter, this.UserParameterType, this.ParameterReadOnly);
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
        /// <para>Accepts the visitor pattern to this object.</para>
        /// </summary>
        /// <param name="visitor">visitor object</param>
        public override void Accept(IVisitor visitor)
        {
            base.Accept(visitor);
        }

        /// <summary>
        /// <para>Sets the command arguments from the command ANTLR tree node.</para>
        /// </summary>
        /// <param name="node">ANTLR tree node with the command.</param>
        public override void ParseArguments(CommonTree node)
        {
            string strparameterReadOnly = node.GetChild(1).GetChild(0).Text;
            this.ParameterReadOnly = NormalizeVariable(strparameterReadOnly);
            int t = 0;
            // A second argument that parses as an integer is reported as a compile error at this
            // statement's position.
            if (Int32.TryParse(this.ParameterReadOnly, out t))
            {
                throw new GenericTextCompilerDriveProgrammingException("", this.Line, this.StartIndex, this.StopIndex);
            }

            // When the first child has type 54, the argument is taken from its first child and
            // normalised. Its type is Constant if it parses as an integer, otherwise Variable.
            if (node.GetChild(0).Type == 54)
            {
                string strcommand = node.GetChild(0).GetChild(0).Text;
                this.UserParameter = NormalizeVariable(strcommand);
                int temp = 0;
                if (Int32.TryParse(this.UserParameter, out temp))
                {
                    this.UserParameterType = ArgumentType.Constant;
                }
                else
                {
                    this.UserParameterType = ArgumentType.Variable;
                }
            }
            else
            {
                // In any other case the first child's raw text is used without normalising, and it
                // is always treated as a constant.
                this.UserParameterType = ArgumentType.Constant;
                this.UserParameter = node.GetChild(0).Text;
            }
        }

        #endregion Override Methods
    }
}
