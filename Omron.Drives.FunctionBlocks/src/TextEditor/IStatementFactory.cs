namespace Omron.Drives.FunctionBlocks.TextEditor
{
    using Omron.Common.DataModel;
    using Antlr.Runtime.Tree;
    using Omron.Drives.FunctionBlocks.TextEditor.EzSQDomain;

    /// <summary>
    /// Interface for abstract statement generators.
    /// </summary>
    public interface IStatementFactory
    {
        /// <summary>
        /// Creates an AbstractStatement from a CommonTree node.
        /// </summary>
        /// <param name="tree">The tree.</param>
        /// <param name="tabName">Name of the tab.</param>
        /// <param name="aliasManager">aliasManager.</param>
        /// <param name="unit">unit.</param>
        /// <returns>
        /// The created <see cref="Omron.Drives.FunctionBlocks.TextEditor.EzSQDomain.AbstractStatement"/>.
        /// </returns>
        AbstractStatement Create(CommonTree tree, string tabName, PreprocessorCompilerManager aliasManager, ICAProgramUnit unit);
    }
}
