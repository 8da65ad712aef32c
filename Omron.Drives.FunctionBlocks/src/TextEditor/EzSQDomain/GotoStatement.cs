/*
 * Holds the target label of a GoTo statement, taken from the first child of its syntax-tree node,
 * and compares and hashes statements by that label alone.
 */
using System.Globalization;
using Antlr.Runtime.Tree;

namespace Omron.Drives.FunctionBlocks.TextEditor.EzSQDomain
{
    /// <summary>
    /// Represents a GoTo block in an EzSQ Ladder (Token GoTo).
    /// </summary>
    public class GotoStatement : AbstractStatement
    {
        public GotoStatement()
        {
            Token = "GoTo";
            // Starting at an empty string lets Equals and ToString work before ParseArguments has
            // run.
            this.LabelDestination = string.Empty;
        }

        public string LabelDestination
        {
            get;
            set;
        }

        public override void Accept(IVisitor visitor)
        {
            base.Accept(visitor);
        }

        public override void ParseArguments(CommonTree node)
        {
            // Only the text of the first child is read as the label.
            LabelDestination = node.GetChild(0).Text;
        }

        public override bool Equals(object obj)
        {
            GotoStatement compare = obj as GotoStatement;

            if (compare == null)
            {
                return false;
            }

            // String equality here is ordinal and case-sensitive, so labels "Loop" and "LOOP" are
            // not equal; Token is not compared.
            if (compare.LabelDestination == LabelDestination)
            {
                return true;
            }

            return false;
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "GotoStatement {0}", this.LabelDestination);
        }

        public override int GetHashCode()
        {
            // The hash comes from text such as "GotoStatement Loop", so statements with equal
            // labels get equal hashes, matching Equals.
            return this.ToString().GetHashCode();
        }
    }
}
