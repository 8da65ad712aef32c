/*
 * Declares a cursor that MoveNext advances, exposing LineNumber, Text and IsReadOnly for the
 * current position.
 */
namespace Omron.Controls.TextEditor.Indentation
{
    public interface IDocumentAccessor
    {
        bool IsReadOnly
        { get; }

        bool MoveNext();

        int LineNumber
        { get; }

        string Text
        { get; set; }
    }
}
