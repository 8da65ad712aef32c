/*
 * Holds a parsed Abs statement: a result variable and one operand that is either a variable or a
 * constant. ParseArguments fills these from the syntax tree node; until it runs, the data are
 * empty and the operand type is None.
 */
using System;
using Omron.Common.DataModel;
using Antlr.Runtime.Tree;

namespace Omron.Drives.FunctionBlocks.TextEditor.EzSQDomain
{
    public class AbsStatement : AbstractStatement
    {

        public AbsStatement()
        {
            this.Token = "Abs";
            this.Argument1Data = string.Empty;
            this.Argument2Data = string.Empty;
            this.Argument2Type = ArgumentType.None;
        }

        public String Argument1Data { get; set; }
        public String Argument2Data { get; set; }
        public ArgumentType Argument2Type { get; set; }

        /// <summary>
        /// Child 0 is the result and child 1 wraps the operand. A result that is not a VARIABLE
        /// node leaves Argument1Data empty.
        /// </summary>
        public override void ParseArguments(CommonTree node)
        {
            // Resultant argument
            if (node.GetChild(0).Type == (int)EzSQLexer.VARIABLE)
            {
                this.Argument1Data = NormalizeVariable(node.GetChild(0).GetChild(0).Text);
            }

            //argument1 
            if (node.GetChild(1).GetChild(0).Type == (int)EzSQLexer.VARIABLE)
            {
                this.Argument2Type = ArgumentType.Variable;
                String left = node.GetChild(1).GetChild(0).GetChild(0).Text;
                this.Argument2Data = this.NormalizeVariable(left);
                Int32 result = 0;
                // A variable name that is numeric after normalizing is treated as a constant.
                if (Int32.TryParse(this.Argument2Data, out result))
                {
                    this.Argument2Type = ArgumentType.Constant;
                }
            }
            else
            {
                // A non-variable operand keeps its raw token text.
                this.Argument2Type = ArgumentType.Constant;
                this.Argument2Data = node.GetChild(1).GetChild(0).Text;
            }
        }
        public override void Accept(IVisitor visitor)
        {

            base.Accept(visitor);
        }
    }
    
}
