/*
 * Models an argument-free statement with token EepWrt: parsing reads nothing, and all instances
 * compare equal.
 */
using Antlr.Runtime.Tree;

namespace Omron.Drives.FunctionBlocks.TextEditor.EzSQDomain
{
    public class EpwrtStatement : AbstractStatement
    {
        public EpwrtStatement()
        {
            Token = "EepWrt";
        }

        /// <summary>
        /// Double dispatch: selects the visitor's overload for this type.
        /// </summary>
        public override void Accept(IVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override void ParseArguments(CommonTree node)
        {

        }

        /// <summary>
        /// With no state to compare, any EpwrtStatement matches; null or other types do not.
        /// </summary>
        public override bool Equals(object obj)
        {
            EpwrtStatement stmt = obj as EpwrtStatement;
            if(null == stmt)
            {
                return false;
            }
            return true;
        }

        public override string ToString()
        {
            return "EpwrtStatement";
        }

        /// <summary>
        /// Hashes the constant ToString text, so all instances share one hash, matching Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }
    }
}
