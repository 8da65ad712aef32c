namespace Omron.Drives.FunctionBlocks.TextEditor.EzSQDomain.Visitors
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using Omron.Common.DataModel;

    /// <summary>
    /// First pass of the text compiler: numbers the statements that become blocks, from Counter on, and
    /// collects the labels of the program (label to block number) and the units that can be called.
    /// </summary>
    public class LabelStatementVisitor : AbstractStatementVisitor
    {
        private Dictionary<string, int> labels = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
        private List<Exception> listErrors = new List<Exception>();
        private string pendingLabel;

        public int Counter { get; set; }

        public int CurrentUnitNumber { get; set; }

        public int ParentUnitNumber { get; set; }

        public ICAProgramUnit CompilationUnit { get; set; }

        public int MaxDeep { get; set; }

        /// <summary>
        /// Gets or sets whether the visit only numbers blocks and collects labels.
        /// </summary>
        public bool IsCountMode { get; set; }

        /// <summary>
        /// Gets the module whose units calls are resolved against.
        /// </summary>
        public ICAModule Module { get; private set; }

        public IDictionary<string, int> Labels
        {
            get { return this.labels; }
        }

        public List<Exception> ListErrors
        {
            get { return this.listErrors; }
        }

        public override void Visit(object visitable)
        {
            var statement = visitable as AbstractStatement;
            if (statement == null || (statement is EmptyStatement && statement.Parent == null))
            {
                return;
            }

            var labelStatement = statement as LabelStatement;
            if (labelStatement != null)
            {
                if (this.labels.ContainsKey(labelStatement.Label))
                {
                    this.listErrors.Add(new GenericTextCompilerDriveProgrammingException(
                        string.Format(CultureInfo.CurrentCulture, Omron.Common.CXDrive.Resources.StringResources.FunctionBlocks_TextCompilerErrorGeneric, labelStatement.Label, this.CompilationUnit != null ? this.CompilationUnit.Name : string.Empty, labelStatement.Line, 1),
                        labelStatement.Line, labelStatement.StartIndex, labelStatement.StopIndex) { UnitNumber = this.CurrentUnitNumber });
                    return;
                }

                // A label names the block that follows it.
                this.labels.Add(labelStatement.Label, this.Counter);
                this.pendingLabel = labelStatement.Label;
                return;
            }

            statement.BlockNumber = this.Counter;
            if (this.pendingLabel != null)
            {
                statement.Label = this.pendingLabel;
                this.pendingLabel = null;
            }

            this.Counter++;
        }

        /// <summary>
        /// Takes the labels of a unit that is already made of blocks.
        /// </summary>
        public void LoadProgramUnit(ICAProgramUnit unit)
        {
            foreach (ICABlock block in unit.Blocks)
            {
                var atomic = block as ICAAtomicBlock;
                if (atomic != null && !string.IsNullOrEmpty(atomic.Label) && !this.labels.ContainsKey(atomic.Label))
                {
                    this.labels.Add(atomic.Label, atomic.BlockNumber);
                }
            }
        }

        public void LoadModule(ICAModule module)
        {
            this.Module = module;
        }

        public void Clear()
        {
            this.labels.Clear();
            this.pendingLabel = null;
        }
    }
}
