/*
 * Models an EzSQ statement that holds nothing beyond an optional label: ParseArguments takes that
 * label from the ANTLR tree node, Accept visits the statement before its children, and every
 * instance counts as equal to every other.
 */
using System;
using Antlr.Runtime.Tree;

namespace Omron.Drives.FunctionBlocks.TextEditor.EzSQDomain
{
    public class EmptyStatement : AbstractStatement
    {
        private const int LabelTokenType = 56;

        #region Constructor

        public EmptyStatement()
            : base()
        {
        }
        #endregion

        #region IVisitable メンバ

        public override void Accept(IVisitor visitor)
        {
            base.Accept(visitor);

            // Children are visited after the base call, so the visitor sees this statement before
            // anything beneath it.
            foreach (IVisitable item in Childs)
            {
                item.Accept(visitor);
            }
        }
        #endregion

        #region Override

        public override bool Equals(object obj)
        {
            // The label and children are ignored, so any two EmptyStatement objects are equal; the
            // constant ToString keeps GetHashCode consistent with this.
            if (!(obj is EmptyStatement))
            {
                return false;
            }

            return true;
        }
        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }
        public override String ToString()
        {
            return "EmptyStatement";
        }
        #endregion

        public override void ParseArguments(CommonTree node)
        {
            // (Label)行アドレスである
            if (node.ChildCount > 0)
            {
                // The text comes from the label node's own first child; with no children, or
                // another first child, Label stays unchanged.
                if (node.GetChild(0).Type == LabelTokenType)
                {
                    this.Label = node.GetChild(0).GetChild(0).Text;
                }
            }
        }
    }
}
