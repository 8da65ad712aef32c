/*
 * Defines two tree statements used by the EzSQ text parser. A subroutine statement visits itself
 * and then its children, and any two of them compare equal. A label statement takes its label from
 * its first child node and compares by label text. Both build their hash codes from ToString, so
 * equal statements always hash the same.
 */
using System;
using System.Globalization;
using Omron.Common.DataModel;
using Antlr.Runtime.Tree;
namespace Omron.Drives.FunctionBlocks.TextEditor.EzSQDomain
{
    public class SubStatement : AbstractStatement
    {
        public SubStatement(String labelSub)
        {
            this.Token = "Sub";
            this.Label = labelSub;
            
        }
        /// <summary>
        /// Visits this statement first, then each child in Childs order.
        /// </summary>
        public override void Accept(IVisitor visitor)
        {
            base.Accept(visitor);
            foreach (IVisitable node in this.Childs)
            {
                node.Accept(visitor);
            }           
        }

         /// <summary>
         /// Any two SubStatements are equal, whatever their labels.
         /// </summary>
         public override Boolean Equals(object obj)
         {
             return (obj is SubStatement);

         }
         public override int GetHashCode()
         {
             // ToString is constant, so every SubStatement has the same hash, in line with Equals.
             return this.ToString().GetHashCode();
         }
         public override void ParseArguments(CommonTree node)
         {
             //Embedded statement do not need any parameter
         }
         public override string ToString()
         {
             return "SubStatement";
         }
    }
    public class LabelStatement : AbstractStatement
    {

        public LabelStatement()
        {
            
        }
        public override void Accept(IVisitor visitor)
        {
            base.Accept(visitor);
        }

        public override void ParseArguments(CommonTree node)
        {
            // The label is the text of the first child node.
            this.Label = node.GetChild(0).Text;
        }

        public override Boolean Equals(object obj)
        {
            
            LabelStatement stm = obj as LabelStatement;
            if (stm == null)
            {
                return false;
            }
            
            // Compares labels by ordinal string equality; two null labels count as equal.
            if (stm.Label == this.Label)
            {
                return true;
            }
            return false;            
        }
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture,"LabelStatement {0}", this.Label );
        }

        public override int GetHashCode()
        {
            // The hash comes from the label through ToString, so equal labels give equal hashes.
            return this.ToString().GetHashCode();
        }
    }
}
