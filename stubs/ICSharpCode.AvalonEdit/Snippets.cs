// Stand-in for AvalonEdit 4.x's snippets (ICSharpCode.AvalonEdit.Snippets): a snippet is a list of elements whose
// text is inserted at the caret; a caret element tells where the caret goes.
namespace ICSharpCode.AvalonEdit.Snippets
{
	using System.Collections.Generic;
	using System.Text;
	using ICSharpCode.AvalonEdit.Editing;

	/// <summary>
	/// A part of a snippet.
	/// </summary>
	public abstract class SnippetElement
	{
	}

	/// <summary>
	/// Plain text of a snippet.
	/// </summary>
	public class SnippetTextElement : SnippetElement
	{
		/// <summary>Gets or sets the text.</summary>
		public string Text { get; set; }
	}

	/// <summary>
	/// Text of a snippet that the user is meant to replace.
	/// </summary>
	public class SnippetReplaceableTextElement : SnippetTextElement
	{
	}

	/// <summary>
	/// Where the caret goes after inserting a snippet.
	/// </summary>
	public class SnippetCaretElement : SnippetElement
	{
	}

	/// <summary>
	/// A snippet.
	/// </summary>
	public class Snippet : SnippetElement
	{
		/// <summary>Gets the elements.</summary>
		public IList<SnippetElement> Elements { get; } = new List<SnippetElement>();

		/// <summary>Inserts the snippet at the caret, replacing the selection.</summary>
		/// <param name="textArea">The text area.</param>
		public void Insert(TextArea textArea)
		{
			StringBuilder text = new StringBuilder();
			int caret = -1;
			foreach (SnippetElement element in this.Elements)
			{
				SnippetTextElement textElement = element as SnippetTextElement;
				if (textElement != null)
				{
					text.Append(textElement.Text);
				}
				else if (element is SnippetCaretElement && caret < 0)
				{
					caret = text.Length;
				}
			}

			int offset = textArea.Selection.IsEmpty ? textArea.Caret.Offset : textArea.Selection.SurroundingSegment.Offset;
			textArea.Document.Replace(offset, textArea.Selection.SurroundingSegment.Length, text.ToString());
			textArea.ClearSelection();
			textArea.Caret.Offset = offset + (caret < 0 ? text.Length : caret);
		}
	}
}
