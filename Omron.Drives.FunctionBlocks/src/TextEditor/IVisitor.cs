namespace Omron.Drives.FunctionBlocks.TextEditor
{
    /// <summary>
    /// Interface for a statement style visitor.
    /// </summary>
    public interface IVisitor
    {
        /// <summary>
        /// Generic visit method.
        /// </summary>
        /// <param name="visitable">The visitable that has been sent to the iStatementVisitor.</param>
        void Visit(object visitable);
    }
}
