/*
 * Models a Stop statement: the constructor sets Token to "Stop", Accept hands the visitor to the
 * base class, and ToString returns a fixed label.
 */
using System;
using Omron.Common;
using Antlr.Runtime.Tree;
using Omron.Drives.FunctionBlocks.MacroParser;

namespace Omron.Drives.FunctionBlocks.TextEditor.EzSQDomain
{
    public class StopStatement : AbstractStatement
    {
        public StopStatement()
        {
            Token = "Stop";
        }

        #region Overrides of AbstractStatement

        #region Overrides of AbstractVisitable

        public override void Accept(IVisitor visitor)
        {
            base.Accept(visitor);
        }

        #endregion

        public override bool Equals(object obj)
        {
            // Equality depends only on the type, so any two StopStatement instances compare equal,
            // and null fails the is test.
            if (!(obj is StopStatement))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The tree node is ignored, so no arguments are read.
        /// </summary>
        public override void ParseArguments(CommonTree node) { }

        public override Int32 GetHashCode()
        {
            return base.GetHashCode();
        }
        public override String ToString()
        {
            return "StopStatement";
        }

        #endregion
    }

    
}
