// Stand-in for AvalonEdit 4.x's rendering (ICSharpCode.AvalonEdit.Rendering): TextView with its background
// renderers and line transformers. Nothing is drawn here, so there are no visual lines to colour or measure.
namespace ICSharpCode.AvalonEdit.Rendering
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Windows;
	using System.Windows.Media;
	using ICSharpCode.AvalonEdit.Document;
	using ICSharpCode.AvalonEdit.Editing;

	/// <summary>
	/// The layers of a text view.
	/// </summary>
	public enum KnownLayer
	{
		/// <summary>Behind the text.</summary>
		Background,
	}

	/// <summary>
	/// Draws behind or over the text.
	/// </summary>
	public interface IBackgroundRenderer
	{
		/// <summary>Gets the layer drawn on.</summary>
		KnownLayer Layer { get; }

		/// <summary>Draws.</summary>
		/// <param name="textView">The text view.</param>
		/// <param name="drawingContext">Where to draw.</param>
		void Draw(TextView textView, DrawingContext drawingContext);
	}

	/// <summary>
	/// Changes how the lines are shown.
	/// </summary>
	public interface IVisualLineTransformer
	{
	}

	/// <summary>
	/// What a transformer works on.
	/// </summary>
	public interface ITextRunConstructionContext
	{
		/// <summary>Gets the document.</summary>
		TextDocument Document { get; }
	}

	/// <summary>
	/// How a run of text is shown.
	/// </summary>
	public class VisualLineElementTextRunProperties
	{
		/// <summary>Gets the text colour.</summary>
		public Brush ForegroundBrush { get; private set; }

		/// <summary>Sets the text colour.</summary>
		/// <param name="foregroundBrush">The colour.</param>
		public void SetForegroundBrush(Brush foregroundBrush)
		{
			this.ForegroundBrush = foregroundBrush;
		}
	}

	/// <summary>
	/// A piece of a shown line.
	/// </summary>
	public class VisualLineElement
	{
		/// <summary>Gets how the text is shown.</summary>
		public VisualLineElementTextRunProperties TextRunProperties { get; } = new VisualLineElementTextRunProperties();
	}

	/// <summary>
	/// Base of transformers that colour document lines.
	/// </summary>
	public abstract class DocumentColorizingTransformer : IVisualLineTransformer
	{
		/// <summary>Gets the context of the line being coloured.</summary>
		protected ITextRunConstructionContext CurrentContext { get; private set; }

		/// <summary>Colours one line.</summary>
		/// <param name="line">The line.</param>
		protected abstract void ColorizeLine(DocumentLine line);

		/// <summary>Changes the look of part of the current line; there are no visual elements here.</summary>
		/// <param name="startOffset">Start offset.</param>
		/// <param name="endOffset">End offset.</param>
		/// <param name="action">The change.</param>
		protected void ChangeLinePart(int startOffset, int endOffset, Action<VisualLineElement> action)
		{
		}
	}

	/// <summary>
	/// Builds shapes for text ranges.
	/// </summary>
	public static class BackgroundGeometryBuilder
	{
		/// <summary>Gets the rectangles a segment covers; nothing is laid out here, so there are none.</summary>
		/// <param name="textView">The text view.</param>
		/// <param name="segment">The segment.</param>
		/// <param name="extendToFullWidthAtLineEnd">Whether to extend to the full width.</param>
		/// <returns>No rectangles.</returns>
		public static IEnumerable<Rect> GetRectsForSegment(TextView textView, ISegment segment, bool extendToFullWidthAtLineEnd)
		{
			return new Rect[0];
		}
	}

	/// <summary>
	/// Shows the document of a text area.
	/// </summary>
	public class TextView : FrameworkElement
	{
		/// <summary>The text area.</summary>
		private readonly TextArea textArea;

		/// <summary>
		/// Initializes a new instance of the <see cref="TextView"/> class.
		/// </summary>
		/// <param name="textArea">The text area.</param>
		internal TextView(TextArea textArea)
		{
			this.textArea = textArea;
		}

		/// <summary>Gets the document.</summary>
		public TextDocument Document
		{
			get { return this.textArea.Document; }
		}

		/// <summary>Gets the background renderers.</summary>
		public IList<IBackgroundRenderer> BackgroundRenderers { get; } = new Collection<IBackgroundRenderer>();

		/// <summary>Gets the line transformers.</summary>
		public IList<IVisualLineTransformer> LineTransformers { get; } = new Collection<IVisualLineTransformer>();

		/// <summary>Builds the shown lines; nothing is shown here.</summary>
		public void EnsureVisualLines()
		{
		}

		/// <summary>Asks for the view to be drawn again.</summary>
		public void Redraw()
		{
			this.InvalidateVisual();
		}
	}
}
