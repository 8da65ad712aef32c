/*
 * Models an Entry statement with a label; ParseArguments may replace the constructor's label from
 * an ANTLR tree, and Accept visits this node, then each child in turn.
 */
using System;
using Antlr.Runtime;
using Antlr.Runtime.Tree;

namespace Omron.Drives.FunctionBlocks.TextEditor.EzSQDomain
{
    public class EntryStatement : AbstractStatement
    {
        string label = string.Empty;

        public EntryStatement(string label)
        {
            this.Token = "Entry";
            this.Label = label;
        }

        public override string ToString()
        {
            return "EntryStatement";
        }

        public override void Accept(IVisitor visitor)
        {
            base.Accept(visitor);
            foreach (IVisitable child in Childs)
            {
                child.Accept(visitor);
            }
        }

        public override void ParseArguments(CommonTree node)
        {
            if (node.ChildCount > 0)
            {
                // Only a first child of token type 38 sets the label, taken from that child's own
                // first child; otherwise the current label is kept.
                if (node.GetChild(0).Type == 38)
                {
                    this.Label = node.GetChild(0).GetChild(0).Text;
                }
            }
        }

        public override bool Equals(object obj)
        {
            // Any two EntryStatement instances are equal whatever their labels, which matches the
            // constant hash from ToString.
            if (!(obj is EntryStatement))
            {
                return false;
            }
            return true;
        }

        public override int GetHashCode()
        {
            return this.ToString().GetHashCode();
        }
    }
}
