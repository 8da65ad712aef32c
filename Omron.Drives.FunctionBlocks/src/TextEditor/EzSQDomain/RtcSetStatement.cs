/*
 * Holds a parsed RtcSet statement, made of an on/off state and a variable name. ParseArguments
 * fills both values from a syntax tree node. Equals compares only those two values, and ToString
 * prints them after a fixed prefix.
 */
using System;
using Antlr.Runtime.Tree;
using Omron.Common.CXDrive.Resources;
using System.Globalization;

namespace Omron.Drives.FunctionBlocks.TextEditor.EzSQDomain
{
    public class RtcSetStatement : AbstractStatement
    {
        const string Off = "OFF";
        const string On = "ON";

        public RtcSetStatement()
            : base()
        {
            this.Token = "RtcSet";
        }

        public bool State { get; set; }
        public string Variable { get; set; }

        public override void Accept(IVisitor visitor)
        {
            base.Accept(visitor);
        }

        public override bool Equals(object obj)
        {
            RtcSetStatement other = obj as RtcSetStatement;
            if (other == null)
            {
                return false;
            }
            if (other.Variable == this.Variable && other.State == this.State)
            {
                return true;
            }
    		return false;
        }

        public override int GetHashCode()
        {
            return base.ToString().GetHashCode();
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "RtcSetStatement {0} {1}", this.Variable, this.State);
        }

        public override void ParseArguments(CommonTree node)
        {
            // The first child holds the state, matched case-insensitively: "on" or "ON" gives true
            // and "Off" gives false. Any other text is reported through
            // ThrowParserArgumentException, with "Rtc" placed into the resource message.
            string stateString = node.GetChild(0).Text;
            if (stateString.Equals(On, StringComparison.OrdinalIgnoreCase))
            {
                this.State = true;
            }
            else if (stateString.Equals(Off, StringComparison.OrdinalIgnoreCase))
            {
                this.State = false;
            }
            else
            {
                string msg = StringResources.FunctionBlocks_TextCompilerStatementParamError;
                ThrowParserArgumentException(
                    (CommonTree)node.GetChild(0),
                    string.Format(CultureInfo.InvariantCulture, msg, "Rtc"));
            }

            // The variable name is the first child of the node's second child. It is passed
            // through NormalizeVariable before being stored, so Equals compares normalized names.
            this.Variable = NormalizeVariable(node.GetChild(1).GetChild(0).Text);
        }
    }
}
