namespace Omron.Controls.Flowchart.Elements
{
    /// <summary>
    /// A statement written as a text alias (a command alias of the text editor). It has no
    /// flowchart form, so the flowchart editor refuses to take one.
    /// </summary>
    public class TextStatementElement : StatementElement
    {
        public TextStatementElement()
            : base()
        {
        }

        public TextStatementElement(TextStatementElement other)
            : base(other)
        {
        }
    }
}
