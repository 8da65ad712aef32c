/*
 * Walks the parser's tree depth first and builds a matching tree of statement objects.
 * AddStatement maps each node type to a statement class and decides which children are operands
 * and which are nested statements; AddChildren recurses over the nested statements. Prepare copies
 * the shared alias manager, the unit, the nesting level and the token positions into each
 * statement before its ParseArguments runs. Create sets the fields again on every call, so a
 * factory builds one tree at a time.
 */
namespace Omron.Drives.FunctionBlocks.TextEditor.EzSQDomain
{
    using System;
    using Antlr.Runtime.Tree;
    using Omron.Common.DataModel;

    /// <summary>
    /// Turns the tree of EzSQParser.program() into statements: the root is an EmptyStatement that
    /// holds the program label, the ENTRY or SUB part and its statements, nested as in the tree.
    /// </summary>
    public class EzSQStatementFactory : IStatementFactory
    {
        private string tabName;
        private PreprocessorCompilerManager aliasManager;
        private ICAProgramUnit unit;

        /// <summary>
        /// Gets the deepest nesting of structures (IF, WHILE, FOR, UNTIL, SELECT) in the last tree made.
        /// </summary>
        public int MaxDeepLevel { get; private set; }

        public AbstractStatement Create(CommonTree tree, string tabName, PreprocessorCompilerManager aliasManager, ICAProgramUnit unit)
        {
            this.tabName = tabName;
            this.aliasManager = aliasManager;
            this.unit = unit;
            // Reset on every call, so the value covers only the tree being built.
            this.MaxDeepLevel = 0;

            // The root has no parent and level 0, and it is the one EmptyStatement that
            // BlockParserStatementVisitor skips.
            var root = new EmptyStatement();
            this.Prepare(root, tree, null, 0);
            root.ParseArguments(tree);
            // A single part comes back without the nil root, as the node itself.
            if (tree.IsNil)
            {
                // For a nil root, each child from index 0 is a top-level part.
                this.AddChildren(root, tree, 0, 0);
            }
            else
            {
                this.AddStatement(root, tree, 0);
            }

            return root;
        }

        private void AddChildren(AbstractStatement parent, ITree node, int first, int deep)
        {
            for (int i = first; i < node.ChildCount; i++)
            {
                this.AddStatement(parent, (CommonTree)node.GetChild(i), deep);
            }
        }

        private void AddStatement(AbstractStatement parent, CommonTree node, int deep)
        {
            AbstractStatement statement;
            // firstChild is the index of the first child that is itself a statement. Left at
            // ChildCount, no child is walked, and every child is an operand for ParseArguments.
            int firstChild = node.ChildCount;
            // Only SELECT, FOR, IF, WHILE and UNTIL raise the level given to nested statements, so
            // CASE, THEN and ELSE bodies sit at their own level. For example, an IF at level 0
            // puts its THEN at 1, an IF inside that THEN is also at 1, and the inner IF's children
            // are at 2.
            int childDeep = deep;
            switch (node.Type)
            {
                case EzSQParser.PROGRAMLABEL:
                    // Read by the root's ParseArguments.
                    return;
                case EzSQParser.ENTRY:
                    statement = new EntryStatement(string.Empty);
                    // Every child of ENTRY or SUB is a statement.
                    firstChild = 0;
                    break;
                case EzSQParser.SUB:
                    statement = new SubStatement(this.unit.Name);
                    firstChild = 0;
                    break;
                case EzSQParser.END:
                    statement = new EndStatement();
                    break;
                case EzSQParser.ENDSUB:
                    statement = new EndStatement();
                    // Token is what BlockParserStatementVisitor matches, ignoring case, against a
                    // function's token, so this text chooses the block used for ENDSUB.
                    statement.Token = "EndSub";
                    break;
                case EzSQParser.LABEL:
                    statement = new LabelStatement();
                    break;
                case EzSQParser.GOTO:
                    statement = new GotoStatement();
                    break;
                case EzSQParser.CALL:
                    statement = new CallStatement();
                    break;
                case EzSQParser.STOP:
                    statement = new StopStatement();
                    break;
                case EzSQParser.WAIT:
                    statement = new WaitStatement();
                    break;
                case EzSQParser.ASSIGN:
                    // Child 1 is the expression root built by assignmentstatement: an ABS root
                    // gives AbsStatement, and anything else gives AssignStatement.
                    statement = node.GetChild(1).Type == EzSQParser.ABS ? (AbstractStatement)new AbsStatement() : new AssignStatement();
                    break;
                case EzSQParser.INC:
                    statement = new IncStatement();
                    break;
                case EzSQParser.DEC:
                    statement = new DecStatement();
                    break;
                case EzSQParser.DELAY:
                    statement = new DelayStatement();
                    break;
                case EzSQParser.RTCSET:
                    statement = new RtcSetStatement();
                    break;
                case EzSQParser.EEPWRT:
                    statement = new EpwrtStatement();
                    break;
                case EzSQParser.ONTRIP:
                    statement = new OnTripStatement();
                    break;
                case EzSQParser.TRIP:
                    statement = new TripStatement();
                    break;
                case EzSQParser.TIMER:
                    statement = new TimerStatement();
                    break;
                case EzSQParser.SELECT:
                    statement = new SelectStatement();
                    // Child 0 stays with the SELECT as an operand, and the children from 1 on are
                    // its statements.
                    firstChild = 1;
                    childDeep = deep + 1;
                    break;
                case EzSQParser.CASE:
                    statement = new CaseStatement();
                    firstChild = 1;
                    break;
                case EzSQParser.FOR:
                    statement = new ForStatement();
                    // The first three children stay with the FOR, plus a fourth when that one is a
                    // STEP node. For example, with six children and STEP at index 3, the body
                    // starts at 4; otherwise it starts at 3.
                    firstChild = node.ChildCount > 3 && node.GetChild(3).Type == EzSQParser.STEP ? 4 : 3;
                    childDeep = deep + 1;
                    break;
                case EzSQParser.ENDSELECT:
                case EzSQParser.ENDIF:
                case EzSQParser.LOOP:
                case EzSQParser.WEND:
                case EzSQParser.NEXT:
                    statement = new LoopStatement();
                    // All block and loop ends share one class, and the node's text becomes the
                    // Token that chooses the block.
                    statement.Token = node.Text;
                    break;
                case EzSQParser.THEN:
                    statement = new ThenStatement();
                    firstChild = 0;
                    break;
                case EzSQParser.ELSE:
                    statement = new ElseStatement();
                    firstChild = 0;
                    break;
                case EzSQParser.IF:
                case EzSQParser.WHILE:
                case EzSQParser.UNTIL:
                    // A condition followed by its body; the keyword names the block.
                    statement = new UntilStatement();
                    statement.Token = node.Text;
                    firstChild = 1;
                    childDeep = deep + 1;
                    break;
                default:
                    // Any other node type goes to ThrowParserArgumentException, and the return
                    // keeps the unassigned statement from being used.
                    AbstractStatement.ThrowParserArgumentException(node, node.Text);
                    return;
            }

            this.Prepare(statement, node, parent, deep);
            // Leaf statements count too, with childDeep equal to their own level.
            this.MaxDeepLevel = Math.Max(this.MaxDeepLevel, childDeep);
            // ParseArguments runs when no child is walked as a statement, or for a structure whose
            // leading children are operands. ENTRY, SUB, THEN and ELSE skip it when they have
            // children, but get it when they have none, because 0 then equals ChildCount.
            if (firstChild == node.ChildCount || node.Type == EzSQParser.SELECT || node.Type == EzSQParser.CASE || node.Type == EzSQParser.FOR ||
                node.Type == EzSQParser.IF || node.Type == EzSQParser.WHILE || node.Type == EzSQParser.UNTIL)
            {
                statement.ParseArguments(node);
            }

            // The statement is added before its children are walked, so every Childs list keeps
            // the tree's order.
            parent.Childs.Add(statement);
            this.AddChildren(statement, node, firstChild, childDeep);
        }

        private void Prepare(AbstractStatement statement, CommonTree node, AbstractStatement parent, int deep)
        {
            statement.Parent = parent;
            statement.DeepLevel = deep;
            statement.AliasManager = this.aliasManager;
            statement.Unit = this.unit;
            statement.Line = node.Line;
            // TokenIndex and StartIndex both take the token index set by SetTokenBoundaries, not a
            // character offset.
            statement.TokenIndex = node.TokenStartIndex;
            statement.StartIndex = node.TokenStartIndex;
            statement.StopIndex = node.TokenStopIndex;
        }
    }
}
