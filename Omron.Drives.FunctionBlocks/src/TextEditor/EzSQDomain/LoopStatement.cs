/*
 * Models a Loop statement that takes no arguments: ParseArguments ignores its node and Accept adds
 * nothing beyond the base visit.
 */
using Antlr.Runtime.Tree;

namespace Omron.Drives.FunctionBlocks.TextEditor.EzSQDomain
{
    public class LoopStatement : AbstractStatement
    {
        public LoopStatement()
        {
            this.Token = "Loop";
        }

        public override void Accept(IVisitor visitor)
        {
            base.Accept(visitor);
        }

        public override string ToString()
        {
            return "LoopStatement";
        }

        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }

        public override bool Equals(object obj)
        {
            // Every LoopStatement equals every other, consistent with the hash built from the
            // fixed ToString text.
            if (!(obj is LoopStatement))
            {
                return false;
            }
            return true;
        }

        public override void ParseArguments(CommonTree node)
        {            
        }
    }
}
