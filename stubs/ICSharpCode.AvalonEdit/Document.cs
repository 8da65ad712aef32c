// Stand-in for AvalonEdit 4.x's text model (ICSharpCode.AvalonEdit.Document): the document text is kept in a
// StringBuilder and split into lines after every change; changes are kept for undo.
namespace ICSharpCode.AvalonEdit.Document
{
	using System;
	using System.Collections.Generic;
	using System.Text;

	/// <summary>
	/// A range of text.
	/// </summary>
	public interface ISegment
	{
		/// <summary>Gets the start offset.</summary>
		int Offset { get; }

		/// <summary>Gets the length.</summary>
		int Length { get; }

		/// <summary>Gets the end offset.</summary>
		int EndOffset { get; }
	}

	/// <summary>
	/// Read access to a text.
	/// </summary>
	public interface ITextSource
	{
		/// <summary>Gets the whole text.</summary>
		string Text { get; }
	}

	/// <summary>
	/// A segment given by its start and end offsets.
	/// </summary>
	public class TextSegment : ISegment
	{
		/// <summary>Gets or sets the start offset.</summary>
		public int StartOffset { get; set; }

		/// <summary>Gets or sets the end offset.</summary>
		public int EndOffset { get; set; }

		/// <summary>Gets the start offset.</summary>
		public int Offset
		{
			get { return this.StartOffset; }
		}

		/// <summary>Gets the length.</summary>
		public int Length
		{
			get { return this.EndOffset - this.StartOffset; }
		}
	}

	/// <summary>
	/// A line of a document (without its line break).
	/// </summary>
	public sealed class DocumentLine : ISegment
	{
		/// <summary>Gets the start offset.</summary>
		public int Offset { get; internal set; }

		/// <summary>Gets the length without the line break.</summary>
		public int Length { get; internal set; }

		/// <summary>Gets the offset where the line break starts.</summary>
		public int EndOffset
		{
			get { return this.Offset + this.Length; }
		}

		/// <summary>Gets the 1-based line number.</summary>
		public int LineNumber { get; internal set; }

		/// <summary>Gets the line before, or null for the first line.</summary>
		public DocumentLine PreviousLine { get; internal set; }
	}

	/// <summary>
	/// Helpers for text.
	/// </summary>
	public static class TextUtilities
	{
		/// <summary>
		/// Gets the spaces and tabs that start at the offset.
		/// </summary>
		/// <param name="textSource">The text.</param>
		/// <param name="offset">Where to start.</param>
		/// <returns>The whitespace segment (maybe empty).</returns>
		public static ISegment GetWhitespaceAfter(ITextSource textSource, int offset)
		{
			string text = textSource.Text;
			int end = offset;
			while (end < text.Length && (text[end] == ' ' || text[end] == '\t'))
			{
				end++;
			}

			return new TextSegment { StartOffset = offset, EndOffset = end };
		}
	}

	/// <summary>
	/// The changes of a document that can be undone and redone.
	/// </summary>
	public sealed class UndoStack
	{
		/// <summary>Changes that can be undone, latest last.</summary>
		private readonly List<Change> undo = new List<Change>();

		/// <summary>Changes that can be redone, latest last.</summary>
		private readonly List<Change> redo = new List<Change>();

		/// <summary>True while an undo or redo is applied, so that it is not recorded.</summary>
		private bool applying;

		/// <summary>Gets a value indicating whether there is a change to undo.</summary>
		public bool CanUndo
		{
			get { return this.undo.Count > 0; }
		}

		/// <summary>Gets a value indicating whether there is a change to redo.</summary>
		public bool CanRedo
		{
			get { return this.redo.Count > 0; }
		}

		/// <summary>Forgets all changes.</summary>
		public void ClearAll()
		{
			this.undo.Clear();
			this.redo.Clear();
		}

		/// <summary>Records a change.</summary>
		/// <param name="change">The change.</param>
		internal void Push(Change change)
		{
			if (!this.applying)
			{
				this.undo.Add(change);
				this.redo.Clear();
			}
		}

		/// <summary>Undoes the latest change.</summary>
		/// <param name="document">The document.</param>
		internal void Undo(TextDocument document)
		{
			if (this.CanUndo)
			{
				Change change = this.undo[this.undo.Count - 1];
				this.undo.RemoveAt(this.undo.Count - 1);
				this.Apply(document, change.Offset, change.Inserted.Length, change.Removed);
				this.redo.Add(change);
			}
		}

		/// <summary>Redoes the latest undone change.</summary>
		/// <param name="document">The document.</param>
		internal void Redo(TextDocument document)
		{
			if (this.CanRedo)
			{
				Change change = this.redo[this.redo.Count - 1];
				this.redo.RemoveAt(this.redo.Count - 1);
				this.Apply(document, change.Offset, change.Removed.Length, change.Inserted);
				this.undo.Add(change);
			}
		}

		/// <summary>Applies a replacement without recording it.</summary>
		/// <param name="document">The document.</param>
		/// <param name="offset">Where.</param>
		/// <param name="length">How much to remove.</param>
		/// <param name="text">What to insert.</param>
		private void Apply(TextDocument document, int offset, int length, string text)
		{
			this.applying = true;
			try
			{
				document.Replace(offset, length, text);
			}
			finally
			{
				this.applying = false;
			}
		}

		/// <summary>
		/// A replacement of text.
		/// </summary>
		internal sealed class Change
		{
			/// <summary>Gets or sets where it happened.</summary>
			public int Offset { get; set; }

			/// <summary>Gets or sets the text removed.</summary>
			public string Removed { get; set; }

			/// <summary>Gets or sets the text inserted.</summary>
			public string Inserted { get; set; }
		}
	}

	/// <summary>
	/// The text of an editor, split into lines.
	/// </summary>
	public sealed class TextDocument : ITextSource
	{
		/// <summary>The text.</summary>
		private readonly StringBuilder text = new StringBuilder();

		/// <summary>The lines, rebuilt after each change.</summary>
		private readonly List<DocumentLine> lines = new List<DocumentLine>();

		/// <summary>Nesting depth of BeginUpdate.</summary>
		private int updateDepth;

		/// <summary>
		/// Initializes a new instance of the <see cref="TextDocument"/> class.
		/// </summary>
		public TextDocument()
		{
			this.UndoStack = new UndoStack();
			this.BuildLines();
		}

		/// <summary>Raised after the text changed (after the outermost EndUpdate while updating).</summary>
		public event EventHandler TextChanged;

		/// <summary>Gets or sets the whole text.</summary>
		public string Text
		{
			get { return this.text.ToString(); }
			set { this.Replace(0, this.text.Length, value ?? string.Empty); }
		}

		/// <summary>Gets the length of the text.</summary>
		public int TextLength
		{
			get { return this.text.Length; }
		}

		/// <summary>Gets the number of lines.</summary>
		public int LineCount
		{
			get { return this.lines.Count; }
		}

		/// <summary>Gets the lines.</summary>
		public IList<DocumentLine> Lines
		{
			get { return this.lines.AsReadOnly(); }
		}

		/// <summary>Gets the undo stack.</summary>
		public UndoStack UndoStack { get; private set; }

		/// <summary>Gets part of the text.</summary>
		/// <param name="offset">Start offset.</param>
		/// <param name="length">Length.</param>
		/// <returns>The text.</returns>
		public string GetText(int offset, int length)
		{
			return this.text.ToString(offset, length);
		}

		/// <summary>Gets the text of a segment.</summary>
		/// <param name="segment">The segment.</param>
		/// <returns>The text.</returns>
		public string GetText(ISegment segment)
		{
			return this.GetText(segment.Offset, segment.Length);
		}

		/// <summary>Gets the character at an offset.</summary>
		/// <param name="offset">The offset.</param>
		/// <returns>The character.</returns>
		public char GetCharAt(int offset)
		{
			return this.text[offset];
		}

		/// <summary>Gets a line by its 1-based number.</summary>
		/// <param name="number">The line number.</param>
		/// <returns>The line.</returns>
		public DocumentLine GetLineByNumber(int number)
		{
			if (number < 1 || number > this.lines.Count)
			{
				throw new ArgumentOutOfRangeException("number", number, "Line number out of range.");
			}

			return this.lines[number - 1];
		}

		/// <summary>Gets the line that holds an offset.</summary>
		/// <param name="offset">The offset.</param>
		/// <returns>The line.</returns>
		public DocumentLine GetLineByOffset(int offset)
		{
			if (offset < 0 || offset > this.text.Length)
			{
				throw new ArgumentOutOfRangeException("offset", offset, "Offset out of range.");
			}

			DocumentLine found = this.lines[0];
			foreach (DocumentLine line in this.lines)
			{
				if (line.Offset > offset)
				{
					break;
				}

				found = line;
			}

			return found;
		}

		/// <summary>Gets the offset of a 1-based line and column (kept within the line).</summary>
		/// <param name="line">The line number.</param>
		/// <param name="column">The column.</param>
		/// <returns>The offset.</returns>
		public int GetOffset(int line, int column)
		{
			DocumentLine documentLine = this.GetLineByNumber(line);
			return documentLine.Offset + Math.Max(0, Math.Min(column - 1, documentLine.Length));
		}

		/// <summary>Inserts text.</summary>
		/// <param name="offset">Where.</param>
		/// <param name="text">What.</param>
		public void Insert(int offset, string text)
		{
			this.Replace(offset, 0, text);
		}

		/// <summary>Removes text.</summary>
		/// <param name="offset">Where.</param>
		/// <param name="length">How much.</param>
		public void Remove(int offset, int length)
		{
			this.Replace(offset, length, string.Empty);
		}

		/// <summary>Replaces text.</summary>
		/// <param name="offset">Where.</param>
		/// <param name="length">How much to remove.</param>
		/// <param name="text">What to insert.</param>
		public void Replace(int offset, int length, string text)
		{
			string removed = this.text.ToString(offset, length);
			this.text.Remove(offset, length);
			this.text.Insert(offset, text);
			this.UndoStack.Push(new UndoStack.Change { Offset = offset, Removed = removed, Inserted = text });
			this.BuildLines();
			if (this.updateDepth == 0)
			{
				this.OnTextChanged();
			}
		}

		/// <summary>Starts a group of changes; TextChanged is raised once at the end.</summary>
		public void BeginUpdate()
		{
			this.updateDepth++;
		}

		/// <summary>Ends a group of changes.</summary>
		public void EndUpdate()
		{
			if (this.updateDepth > 0 && --this.updateDepth == 0)
			{
				this.OnTextChanged();
			}
		}

		/// <summary>Raises TextChanged.</summary>
		private void OnTextChanged()
		{
			EventHandler handler = this.TextChanged;
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}

		/// <summary>Splits the text into lines at "\r\n", "\n" and "\r".</summary>
		private void BuildLines()
		{
			this.lines.Clear();
			int start = 0;
			DocumentLine previous = null;
			for (int i = 0; ; i++)
			{
				bool atEnd = i >= this.text.Length;
				if (atEnd || this.text[i] == '\n' || this.text[i] == '\r')
				{
					DocumentLine line = new DocumentLine { Offset = start, Length = i - start, LineNumber = this.lines.Count + 1, PreviousLine = previous };
					this.lines.Add(line);
					previous = line;
					if (atEnd)
					{
						break;
					}

					if (this.text[i] == '\r' && i + 1 < this.text.Length && this.text[i + 1] == '\n')
					{
						i++;
					}

					start = i + 1;
				}
			}
		}
	}
}
