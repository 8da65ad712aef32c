namespace Omron.Drives.FunctionBlocks.TextEditor
{
    /// <summary>
    /// Interface for a statement style visitor.
    /// </summary>
    public interface IVisitable
    {
        /// <summary>
        /// Accepts the specified <see cref="Omron.Drives.FunctionBlocks.TextEditor.IVisitor"/>.
        /// </summary>
        /// <param name="visitor"> The <see cref="Omron.Drives.FunctionBlocks.TextEditor.IVisitor"/>.</param>
        void Accept(IVisitor visitor);
    }
}
