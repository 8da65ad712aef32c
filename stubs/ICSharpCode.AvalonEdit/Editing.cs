// Stand-in for AvalonEdit 4.x's editing area (ICSharpCode.AvalonEdit.Editing): TextArea with its caret and
// selection over a TextDocument.
namespace ICSharpCode.AvalonEdit.Editing
{
	using System;
	using System.Windows.Controls;
	using System.Windows.Input;
	using ICSharpCode.AvalonEdit.Document;
	using ICSharpCode.AvalonEdit.Indentation;
	using ICSharpCode.AvalonEdit.Rendering;

	/// <summary>
	/// The caret of a text area.
	/// </summary>
	public sealed class Caret
	{
		/// <summary>The text area.</summary>
		private readonly TextArea textArea;

		/// <summary>The offset.</summary>
		private int offset;

		/// <summary>
		/// Initializes a new instance of the <see cref="Caret"/> class.
		/// </summary>
		/// <param name="textArea">The text area.</param>
		internal Caret(TextArea textArea)
		{
			this.textArea = textArea;
		}

		/// <summary>Gets or sets the offset, kept within the document.</summary>
		public int Offset
		{
			get { return Math.Min(this.offset, this.textArea.Document.TextLength); }
			set { this.offset = Math.Max(0, Math.Min(value, this.textArea.Document.TextLength)); }
		}

		/// <summary>Gets the 1-based line of the caret.</summary>
		public int Line
		{
			get { return this.textArea.Document.GetLineByOffset(this.Offset).LineNumber; }
		}
	}

	/// <summary>
	/// The selection of a text area (one range).
	/// </summary>
	public sealed class Selection
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Selection"/> class.
		/// </summary>
		/// <param name="startOffset">Start offset.</param>
		/// <param name="endOffset">End offset.</param>
		internal Selection(int startOffset, int endOffset)
		{
			this.SurroundingSegment = new TextSegment { StartOffset = Math.Min(startOffset, endOffset), EndOffset = Math.Max(startOffset, endOffset) };
		}

		/// <summary>Gets a value indicating whether nothing is selected.</summary>
		public bool IsEmpty
		{
			get { return this.SurroundingSegment.Length == 0; }
		}

		/// <summary>Gets the selected range.</summary>
		public ISegment SurroundingSegment { get; private set; }
	}

	/// <summary>
	/// The editing area of a text editor.
	/// </summary>
	public class TextArea : Control
	{
		/// <summary>The selection.</summary>
		private Selection selection;

		/// <summary>
		/// Initializes a new instance of the <see cref="TextArea"/> class.
		/// </summary>
		public TextArea()
		{
			this.Document = new TextDocument();
			this.Caret = new Caret(this);
			this.TextView = new TextView(this);
			this.IndentationStrategy = new DefaultIndentationStrategy();
		}

		/// <summary>Raised before typed text is inserted.</summary>
		public event TextCompositionEventHandler TextEntering;

		/// <summary>Raised after typed text was inserted.</summary>
		public event TextCompositionEventHandler TextEntered;

		/// <summary>Raised when the selection changed.</summary>
		public event EventHandler SelectionChanged;

		/// <summary>Gets or sets the document.</summary>
		public TextDocument Document { get; set; }

		/// <summary>Gets the caret.</summary>
		public Caret Caret { get; private set; }

		/// <summary>Gets the text view.</summary>
		public TextView TextView { get; private set; }

		/// <summary>Gets or sets the indentation strategy (may be null).</summary>
		public IIndentationStrategy IndentationStrategy { get; set; }

		/// <summary>Gets or sets the selection.</summary>
		public Selection Selection
		{
			get
			{
				int length = this.Document.TextLength;
				if (this.selection == null || this.selection.SurroundingSegment.EndOffset > length)
				{
					this.selection = new Selection(this.Caret.Offset, this.Caret.Offset);
				}

				return this.selection;
			}

			set
			{
				this.selection = value;
				EventHandler handler = this.SelectionChanged;
				if (handler != null)
				{
					handler(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>Selects nothing.</summary>
		public void ClearSelection()
		{
			this.Selection = new Selection(this.Caret.Offset, this.Caret.Offset);
		}

		/// <summary>Selects a range.</summary>
		/// <param name="start">Start offset.</param>
		/// <param name="length">Length.</param>
		internal void Select(int start, int length)
		{
			this.Selection = new Selection(start, start + length);
		}
	}
}
