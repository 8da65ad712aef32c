// Stand-in for AvalonEdit 4.x's indentation (ICSharpCode.AvalonEdit.Indentation): the default strategy gives a
// line the indentation of the line before it.
namespace ICSharpCode.AvalonEdit.Indentation
{
	using ICSharpCode.AvalonEdit.Document;

	/// <summary>
	/// Indents lines.
	/// </summary>
	public interface IIndentationStrategy
	{
		/// <summary>Indents a line.</summary>
		/// <param name="document">The document.</param>
		/// <param name="line">The line.</param>
		void IndentLine(TextDocument document, DocumentLine line);

		/// <summary>Indents a range of lines.</summary>
		/// <param name="document">The document.</param>
		/// <param name="beginLine">First line number.</param>
		/// <param name="endLine">Last line number.</param>
		void IndentLines(TextDocument document, int beginLine, int endLine);
	}

	/// <summary>
	/// Gives a line the indentation of the line before it.
	/// </summary>
	public class DefaultIndentationStrategy : IIndentationStrategy
	{
		/// <summary>Replaces the leading whitespace of the line by that of the line before.</summary>
		/// <param name="document">The document.</param>
		/// <param name="line">The line.</param>
		public virtual void IndentLine(TextDocument document, DocumentLine line)
		{
			DocumentLine previousLine = line.PreviousLine;
			if (previousLine != null)
			{
				string indentation = document.GetText(TextUtilities.GetWhitespaceAfter(document, previousLine.Offset));
				ISegment current = TextUtilities.GetWhitespaceAfter(document, line.Offset);
				document.Replace(current.Offset, current.Length, indentation);
			}
		}

		/// <summary>Does nothing: the default strategy indents only new lines.</summary>
		/// <param name="document">The document.</param>
		/// <param name="beginLine">First line number.</param>
		/// <param name="endLine">Last line number.</param>
		public virtual void IndentLines(TextDocument document, int beginLine, int endLine)
		{
		}
	}
}

namespace ICSharpCode.AvalonEdit.Indentation.CSharp
{
	/// <summary>
	/// Indentation for C# (only the default behaviour here).
	/// </summary>
	public class CSharpIndentationStrategy : DefaultIndentationStrategy
	{
	}
}
