/*
 * Each Visit call turns one statement into a TextEditorBlock and appends it to the compilation
 * unit, whose block list the constructor empties first. CreateBlock finds the descriptor and fills
 * its arguments in order. Operands come from Operands, and a jump destination comes from Target
 * through the labels map. SetOperand turns each operand into an option value or a number. Errors
 * raised through Error go into ListErrors and the statement's block is left out, so a pass reports
 * every failing statement instead of stopping at the first.
 */
namespace Omron.Drives.FunctionBlocks.TextEditor.EzSQDomain.Visitors
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using Omron.Common.CXDrive.Resources;
    using Omron.Common.DataModel;

    /// <summary>
    /// Second pass of the text compiler: makes one block of the function manager's supported functions
    /// for each numbered statement and adds it to the unit. The block is the function whose token is
    /// the statement's token; its shown arguments take the statement's operands in order (a variable
    /// by the option of that name, a number as a custom value), and jump arguments the block number of
    /// the label.
    /// </summary>
    public class BlockParserStatementVisitor : AbstractStatementVisitor
    {
        private ICATextCompilationUnit compilationUnit;
        /// <summary>
        /// Maps a label to the block number that a jump to it stores.
        /// </summary>
        private IDictionary<string, int> labels;
        private PreprocessorCompilerManager compilerAlias;
        private List<Exception> listErrors = new List<Exception>();

        public BlockParserStatementVisitor(ICATextCompilationUnit compilationUnit, IDictionary<string, int> labels, PreprocessorCompilerManager compilerAlias)
        {
            this.compilationUnit = compilationUnit;
            this.labels = labels;
            this.compilerAlias = compilerAlias;
            // Cleared here so the unit holds only the blocks this visitor adds.
            this.compilationUnit.Blocks.Clear();
        }

        public List<Exception> ListErrors
        {
            get { return this.listErrors; }
        }

        public override void Visit(object visitable)
        {
            var statement = visitable as AbstractStatement;
            // Labels get no block of their own, and the parentless EmptyStatement is the root that
            // EzSQStatementFactory makes. An EmptyStatement that has a parent goes on to
            // CreateBlock like any other statement.
            if (statement == null || statement is LabelStatement || (statement is EmptyStatement && statement.Parent == null))
            {
                return;
            }

            try
            {
                this.compilationUnit.Blocks.Add(this.CreateBlock(statement));
            }
            catch (GenericTextCompilerDriveProgrammingException ex)
            {
                this.listErrors.Add(ex);
            }
        }

        private TextEditorBlock CreateBlock(AbstractStatement statement)
        {
            // The first supported function whose token equals the statement's, ignoring case, is
            // used. EzSQStatementFactory sets such tokens, for example "EndSub" for ENDSUB.
            ICABlockDescriptor descriptor = this.FunctionManager.SupportedFunctions.FirstOrDefault(
                d => string.Equals(d.Token, statement.Token, StringComparison.OrdinalIgnoreCase));
            if (descriptor == null)
            {
                throw this.Error(StringResources.FunctionBlocks_TextCompilerErrorCommandNotFound, statement.Token, statement);
            }

            var block = new TextEditorBlock(new AtomicBlock(descriptor.Name, descriptor, statement.BlockNumber), statement.Line);
            block.Label = string.IsNullOrEmpty(statement.Label) ? null : statement.Label;
            block.UnitNumber = this.compilationUnit.UnitNumber;
            block.TaskName = this.compilationUnit.Name;

            // Each visible argument that is neither a jump nor a label takes the next operand;
            // hidden arguments take none. For example, with arguments Label, visible A, hidden B
            // and visible C, and operands x and 5, A gets x, B keeps its default and C gets 5.
            // Leftover operands go unused, and missing ones leave defaults.
            Queue<string> operands = new Queue<string>(Operands(statement));
            string target = Target(statement);
            foreach (ICABlockArgumentDescriptor argumentDescriptor in descriptor.Arguments)
            {
                var argument = new BlockArgument { Descriptor = argumentDescriptor, CurrentValue = argumentDescriptor.DefaultValue };
                switch (argumentDescriptor.Type)
                {
                    case BlockArgumentType.BlockNew:
                    case BlockArgumentType.CallCondition:
                        // Only GotoStatement and OnTripStatement have a target, so for other
                        // statements these arguments keep their defaults.
                        if (target != null)
                        {
                            int destination;
                            if (!this.labels.TryGetValue(target, out destination))
                            {
                                throw this.Error(StringResources.FunctionBlocks_TextCompilerParamNotFound, target, statement);
                            }

                            argument.CurrentValue = destination;
                        }
                        break;
                    case BlockArgumentType.Label:
                    case BlockArgumentType.Connection:
                        break;
                    default:
                        if (argumentDescriptor.Visible && operands.Count > 0)
                        {
                            this.SetOperand(argument, operands.Dequeue(), statement);
                        }
                        break;
                }

                // Every argument of the descriptor is added, in descriptor order, whether or not a
                // value was set.
                block.Arguments.Add(argument);
            }

            return block;
        }

        private void SetOperand(BlockArgument argument, string operand, AbstractStatement statement)
        {
            double number;
            ICAOption option = argument.Descriptor.Options == null ? null : argument.Descriptor.Options.FirstOrDefault(
                o => string.Equals(OptionName(o.Caption), operand, StringComparison.OrdinalIgnoreCase));
            // An option whose name matches wins over number parsing.
            if (option != null)
            {
                argument.CurrentValue = option.Value;
            }
            else if (double.TryParse(operand, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
            {
                argument.CurrentValue = number;
                // IsCustomValue marks a number given to an argument that offers options. Without
                // options, the number is simply the value.
                argument.IsCustomValue = argument.Descriptor.Options != null && argument.Descriptor.Options.Count > 0;
            }
            else
            {
                throw this.Error(StringResources.FunctionBlocks_TextCompilerParamNotFound, operand, statement);
            }
        }

        private GenericTextCompilerDriveProgrammingException Error(string format, string word, AbstractStatement statement)
        {
            // The format receives the word, the unit's name, the line and the start token index as
            // {0} to {3}.
            var ex = new GenericTextCompilerDriveProgrammingException(
                string.Format(CultureInfo.CurrentCulture, format, word, this.compilationUnit.Name, statement.Line, statement.StartIndex),
                statement.Line, statement.StartIndex, statement.StopIndex);
            ex.UnitNumber = this.compilationUnit.UnitNumber;
            return ex;
        }

        /// <summary>
        /// The name an option is written with in the text: the caption up to its colon.
        /// </summary>
        private static string OptionName(string caption)
        {
            // For example, "Mode: 1" gives "Mode". A caption without a colon is used whole and
            // trimmed, and null gives an empty name.
            int colon = (caption ?? string.Empty).IndexOf(':');
            return (colon < 0 ? caption ?? string.Empty : caption.Substring(0, colon)).Trim();
        }

        private static string Target(AbstractStatement statement)
        {
            if (statement is GotoStatement) return ((GotoStatement)statement).LabelDestination;
            if (statement is OnTripStatement) return ((OnTripStatement)statement).Parameter;
            return null;
        }

        /// <summary>
        /// The operands are listed in the order the block's visible arguments take them. A
        /// statement type not listed here gives none, so its arguments keep their defaults.
        /// </summary>
        private static IEnumerable<string> Operands(AbstractStatement statement)
        {
            var assign = statement as AssignStatement;
            if (assign != null) return new[] { assign.Argument1Data, assign.Argument2Data, assign.Argument3Data };
            var abs = statement as AbsStatement;
            if (abs != null) return new[] { abs.Argument1Data, abs.Argument2Data };
            var wait = statement as WaitStatement;
            if (wait != null) return new[] { wait.Argument1Data, wait.Argument2Data };
            var delay = statement as DelayStatement;
            if (delay != null) return new[] { delay.ParameterReadWrite, delay.Timer, delay.ArgumentData };
            var timer = statement as TimerStatement;
            if (timer != null) return new[] { timer.Timer, timer.ArgumentData };
            if (statement is IncStatement) return new[] { ((IncStatement)statement).Parameter };
            if (statement is DecStatement) return new[] { ((DecStatement)statement).Parameter };
            if (statement is TripStatement) return new[] { ((TripStatement)statement).Parameter };
            if (statement is RtcSetStatement) return new[] { ((RtcSetStatement)statement).Variable };
            return new string[0];
        }
    }
}
