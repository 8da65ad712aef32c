// Stand-in for AvalonEdit 4.x's TextEditor control (ICSharpCode.AvalonEdit): a WPF Control over a TextArea and
// its TextDocument, without rendering.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Editing;
using ICSharpCode.AvalonEdit.Highlighting;

[assembly: XmlnsDefinition("http://icsharpcode.net/sharpdevelop/avalonedit", "ICSharpCode.AvalonEdit")]

namespace ICSharpCode.AvalonEdit
{
	/// <summary>
	/// A line and column in the text view (1-based).
	/// </summary>
	public struct TextViewPosition
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="TextViewPosition"/> struct.
		/// </summary>
		/// <param name="line">The line.</param>
		/// <param name="column">The column.</param>
		public TextViewPosition(int line, int column)
			: this()
		{
			this.Line = line;
			this.Column = column;
		}

		/// <summary>Gets or sets the line.</summary>
		public int Line { get; set; }

		/// <summary>Gets or sets the column.</summary>
		public int Column { get; set; }
	}

	/// <summary>
	/// The text editor control.
	/// </summary>
	public class TextEditor : Control
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="TextEditor"/> class.
		/// </summary>
		public TextEditor()
		{
			this.TextArea = new TextArea();
			this.TextArea.Document.TextChanged += (sender, e) => this.OnTextChanged(e);
		}

		/// <summary>Raised when the text changed.</summary>
		public event EventHandler TextChanged;

		/// <summary>Raised when the mouse rests over the editor.</summary>
		public event MouseEventHandler MouseHover;

		/// <summary>Raised when the mouse moves after resting.</summary>
		public event MouseEventHandler MouseHoverStopped;

		/// <summary>Gets the text area.</summary>
		public TextArea TextArea { get; private set; }

		/// <summary>Gets the document.</summary>
		public TextDocument Document
		{
			get { return this.TextArea.Document; }
		}

		/// <summary>Gets or sets the whole text.</summary>
		public string Text
		{
			get { return this.Document.Text; }
			set { this.Document.Text = value; }
		}

		/// <summary>Gets or sets the caret offset.</summary>
		public int CaretOffset
		{
			get { return this.TextArea.Caret.Offset; }
			set { this.TextArea.Caret.Offset = value; }
		}

		/// <summary>Gets the start of the selection.</summary>
		public int SelectionStart
		{
			get { return this.TextArea.Selection.SurroundingSegment.Offset; }
		}

		/// <summary>Gets the length of the selection.</summary>
		public int SelectionLength
		{
			get { return this.TextArea.Selection.SurroundingSegment.Length; }
		}

		/// <summary>Gets the selected text.</summary>
		public string SelectedText
		{
			get { return this.Document.GetText(this.TextArea.Selection.SurroundingSegment); }
		}

		/// <summary>Gets the number of lines.</summary>
		public int LineCount
		{
			get { return this.Document.LineCount; }
		}

		/// <summary>Gets a value indicating whether there is a change to undo.</summary>
		public bool CanUndo
		{
			get { return this.Document.UndoStack.CanUndo; }
		}

		/// <summary>Gets a value indicating whether there is a change to redo.</summary>
		public bool CanRedo
		{
			get { return this.Document.UndoStack.CanRedo; }
		}

		/// <summary>Gets or sets a value indicating whether line numbers are shown.</summary>
		public bool ShowLineNumbers { get; set; }

		/// <summary>Gets or sets the syntax highlighting.</summary>
		public IHighlightingDefinition SyntaxHighlighting { get; set; }

		/// <summary>Copies the selection to the clipboard.</summary>
		public void Copy()
		{
			if (!this.TextArea.Selection.IsEmpty)
			{
				Clipboard.SetText(this.SelectedText);
			}
		}

		/// <summary>Moves the selection to the clipboard.</summary>
		public void Cut()
		{
			if (!this.TextArea.Selection.IsEmpty)
			{
				this.Copy();
				this.ReplaceSelection(string.Empty);
			}
		}

		/// <summary>Replaces the selection with the clipboard text.</summary>
		public void Paste()
		{
			if (Clipboard.ContainsText())
			{
				this.ReplaceSelection(Clipboard.GetText());
			}
		}

		/// <summary>Undoes the latest change.</summary>
		public void Undo()
		{
			this.Document.UndoStack.Undo(this.Document);
		}

		/// <summary>Redoes the latest undone change.</summary>
		public void Redo()
		{
			this.Document.UndoStack.Redo(this.Document);
		}

		/// <summary>Empties the editor.</summary>
		public void Clear()
		{
			this.Text = string.Empty;
		}

		/// <summary>Selects a range.</summary>
		/// <param name="start">Start offset.</param>
		/// <param name="length">Length.</param>
		public void Select(int start, int length)
		{
			this.TextArea.Select(start, length);
		}

		/// <summary>Selects all text.</summary>
		public void SelectAll()
		{
			this.TextArea.Select(0, this.Document.TextLength);
		}

		/// <summary>Scrolls a line into view; nothing is drawn here.</summary>
		/// <param name="line">The line.</param>
		public void ScrollToLine(int line)
		{
		}

		/// <summary>Gets the text position under a point; nothing is laid out here, so there is none.</summary>
		/// <param name="point">The point, relative to the editor.</param>
		/// <returns>Null.</returns>
		public TextViewPosition? GetPositionFromPoint(Point point)
		{
			return null;
		}

		/// <summary>Raises TextChanged.</summary>
		/// <param name="e">The event arguments.</param>
		protected virtual void OnTextChanged(EventArgs e)
		{
			EventHandler handler = this.TextChanged;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		/// <summary>Replaces the selection and puts the caret after the new text.</summary>
		/// <param name="text">The new text.</param>
		private void ReplaceSelection(string text)
		{
			ISegment segment = this.TextArea.Selection.SurroundingSegment;
			this.Document.Replace(segment.Offset, segment.Length, text);
			this.CaretOffset = segment.Offset + text.Length;
			this.TextArea.ClearSelection();
		}
	}
}
