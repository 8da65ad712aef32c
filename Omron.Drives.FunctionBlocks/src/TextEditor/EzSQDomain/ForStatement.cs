/*
 * Represents a FOR loop read from a parsed tree. ParseArguments reads the loop variable, start,
 * stop and step from the first four children of the node, normalizing names through the base
 * NormalizeVariable, and records whether each bound is a variable or a constant. Bounds are kept
 * as strings and the step as an int. Nested statements in Childs are visited after the loop
 * itself, and equality and hashing use only Parameter, Start, Stop and Step.
 */
#region Using Directives

using System;
using System.Globalization;

using Omron.Common.DataModel;
using Omron.Common.CXDrive.Resources;

using Antlr.Runtime.Tree;
#endregion

namespace Omron.Drives.FunctionBlocks.TextEditor.EzSQDomain
{
    public class ForStatement : AbstractStatement
    {
        /// <summary>
        /// Node type values that ParseArguments compares child types against to detect a left-value
        /// operand and a STEP clause.
        /// </summary>
        private const int LeftValueTokenType = 54;
        private const int StepTokenType = 63;

        private string param;
        private string start;
        private string stop;
        private ArgumentType argumentTypeStart;
        private ArgumentType argumentTypeStop;
        private int step;
        
        /// <summary>
        /// These defaults apply when a statement is built without parsing: bounds "0" and "0", step
        /// 1, and both argument types None.
        /// </summary>
        public ForStatement()
        {
            this.Token = "For";
            
            this.ArgumentTypeStart = ArgumentType.None;
            this.ArgumentTypeStop = ArgumentType.None;
            
            this.Start = "0";
            this.Stop = "0";
            this.Step = 1;
        }
        
        public string Parameter
        {
            get
            {
                return this.param;
            }
            set
            {
                this.param = value;
            }
        }

        public string Start
        {
            get
            {
                return this.start;
            }
            set
            {
                this.start = value;
            }
        }

        public ArgumentType ArgumentTypeStart
        {
            get
            {
                return this.argumentTypeStart;
            }
            set
            {
                this.argumentTypeStart = value;
            }
        }

        public string Stop
        {
            get
            {
                return this.stop;
            }
            set
            {
                this.stop = value;
            }
        }

        public ArgumentType ArgumentTypeStop
        {
            get
            {
                return this.argumentTypeStop;
            }
            set
            {
                this.argumentTypeStop = value;
            }
        }

        public int Step
        {
            get
            {
                return this.step;
            }
            set
            {
                this.step = value;
            }
        }
        
        /// <summary>
        /// Walks the tree in pre-order: the visitor sees the loop first, then each child in list
        /// order, and each child forwards the visitor to its own children if it overrides Accept.
        /// </summary>
        public override void Accept(IVisitor visitor)
        {
            base.Accept(visitor);
            foreach (IVisitable visitable in this.Childs)
            {
                visitable.Accept(visitor);
            }
        }
        
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "ForStatement Param {0} Start {1} Stop {2} Step {3}", this.param,
                                 this.start, this.stop, this.step);
        }
        
        /// <summary>
        /// Expects at least four children: the loop variable, start, stop, and an optional step
        /// clause in position three. A bad constant ends in ThrowParserArgumentException, and any
        /// fields set before the failure keep their new values.
        /// </summary>
        public override void ParseArguments(CommonTree node)
        {
            string variable = string.Empty;
            
            // The loop variable is the text of the first grandchild, resolved through aliases and
            // padded, so for example "UI(1)" is stored as "UI(01)".
            variable = this.NormalizeVariable(node.GetChild(0).GetChild(0).Text);
            this.param = variable;

            // Start is a variable
            if (node.GetChild(1).Type == LeftValueTokenType)
            {
                this.ArgumentTypeStart = ArgumentType.Variable;
                string startParameter = node.GetChild(1).GetChild(0).Text;
                this.start = this.NormalizeVariable(startParameter);
                
                int iValue = 0;
                
                // An alias may resolve to a literal number, so a left value whose normalized text
                // parses as an int is reclassified as Constant.
                if (int.TryParse(this.Start, out iValue))
                {
                    this.ArgumentTypeStart = ArgumentType.Constant;
                }
            }
            // Start is a number
            else
            {
                string message = StringResources.FunctionBlocks_TextCompilerForStatementNoSteptNumberCorrect;

                this.ArgumentTypeStart = ArgumentType.Constant;
                int result = 0;
                if (!int.TryParse(node.GetChild(1).Text, out result))
                {
                    AbstractStatement.ThrowParserArgumentException(node.GetChild(1) as CommonTree, message);
                }
                // Round-tripping through int normalizes the text, so a start written as "007" is
                // stored as "7".
                this.Start = result.ToString(CultureInfo.InvariantCulture);
            }

            // Stop is a variable
            if (node.GetChild(2).Type == LeftValueTokenType)
            {
                this.ArgumentTypeStop = ArgumentType.Variable;
                string stopParameter = node.GetChild(2).GetChild(0).Text;
                this.stop = this.NormalizeVariable(stopParameter);
                
                int iValue = 0;
                
                // Uses the same reclassification as Start: a name that resolves to a number counts
                // as Constant.
                if (int.TryParse(this.stop, out iValue))
                {
                    this.ArgumentTypeStop = ArgumentType.Constant;
                }
            }
            // Stop is a number
            else
            {
                this.ArgumentTypeStop = ArgumentType.Constant;
                int result = 1;
                if (!int.TryParse(node.GetChild(2).Text, out result))
                {
                    string messageStop = StringResources.FunctionBlocks_TextCompilerForStatementNotStopNumberFound;
                    AbstractStatement.ThrowParserArgumentException(node.GetChild(2)as CommonTree, messageStop);
                }
                this.Stop = result.ToString(CultureInfo.InvariantCulture);
            }

            // Step stays 1 when the fourth child is not a STEP clause.
            int strp = 1;
            if (node.GetChild(3).Type == StepTokenType)
            {
            	string stepStringValue = node.GetChild(3).GetChild(0).Text;
            	// Try getting the value as Constant a number
            	if(!int.TryParse(stepStringValue,out strp))
            	{
            		// Try getting the value as a variable
            		string stepStringValueVariable = NormalizeVariable(stepStringValue);
            		// A step that is neither a literal number nor an alias resolving to one is
            		// rejected, so Step always holds an integer.
            		if(!int.TryParse(stepStringValueVariable,out strp))
            		{
            			// Value sintax not correct
    	                string message = StringResources.FunctionBlocks_TextCompilerForStatementNoSteptNumberCorrect;
            			AbstractStatement.ThrowParserArgumentException(node.GetChild(3).GetChild(0) as CommonTree, message);
            		}
            	}
            }
            this.Step = strp;
        }

        /// <summary>
        /// ArgumentTypeStart and ArgumentTypeStop are not compared, and Start and Stop are compared
        /// as strings, so a constant "7" and a variable name never match.
        /// </summary>
        public override bool Equals(object obj)
        {
            ForStatement forStatement = obj as ForStatement;
            if (forStatement == null)
            {
                return false;
            }
            if (forStatement.Parameter == this.Parameter && forStatement.Start == this.Start
                && forStatement.Stop == this.Stop && forStatement.Step == this.Step)
            {
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            return this.Parameter.GetHashCode() ^ this.Start.GetHashCode() ^ this.Stop.GetHashCode() ^ this.Step.GetHashCode();
        }
    }
}
