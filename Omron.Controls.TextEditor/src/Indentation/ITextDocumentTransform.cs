/*
 * Declares four edits on an AvalonEdit TextDocument. Each takes the same begin and end line pair,
 * so callers pass a line range rather than text offsets.
 */
using System.Windows;

using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.Editing;
using ICSharpCode.AvalonEdit.Document;


namespace Omron.Controls.TextEditor.Indentation
{
    public interface ITextDocumentTransform
    {
        void IncrementIndentLines(TextDocument document, int beginLine, int endLine);

        void DecrementIndentLines(TextDocument document, int beginLine, int endLine);

        void CommentLines(TextDocument document, int beginLine, int endLine);

        void UncommentLines(TextDocument document, int beginLine, int endLine);
    }
}
