// Stand-in for AvalonEdit 4.x's folding (ICSharpCode.AvalonEdit.Folding): a folding strategy hands its new
// foldings to the FoldingManager installed on a text area, which keeps them.
namespace ICSharpCode.AvalonEdit.Folding
{
	using System.Collections.Generic;
	using System.Linq;
	using ICSharpCode.AvalonEdit.Document;
	using ICSharpCode.AvalonEdit.Editing;

	/// <summary>
	/// A folding made by a folding strategy.
	/// </summary>
	public class NewFolding
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="NewFolding"/> class.
		/// </summary>
		/// <param name="start">Start offset.</param>
		/// <param name="end">End offset.</param>
		public NewFolding(int start, int end)
		{
			this.StartOffset = start;
			this.EndOffset = end;
		}

		/// <summary>Gets or sets the start offset.</summary>
		public int StartOffset { get; set; }

		/// <summary>Gets or sets the end offset.</summary>
		public int EndOffset { get; set; }

		/// <summary>Gets or sets the text shown when folded.</summary>
		public string Name { get; set; }
	}

	/// <summary>
	/// Keeps the foldings of a text area.
	/// </summary>
	public class FoldingManager
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="FoldingManager"/> class.
		/// </summary>
		/// <param name="textArea">The text area.</param>
		private FoldingManager(TextArea textArea)
		{
			this.TextArea = textArea;
			this.Foldings = new List<NewFolding>();
		}

		/// <summary>Gets the text area.</summary>
		public TextArea TextArea { get; private set; }

		/// <summary>Gets the current foldings, by start offset.</summary>
		public IList<NewFolding> Foldings { get; private set; }

		/// <summary>Installs a folding manager on a text area.</summary>
		/// <param name="textArea">The text area.</param>
		/// <returns>The manager.</returns>
		public static FoldingManager Install(TextArea textArea)
		{
			return new FoldingManager(textArea);
		}

		/// <summary>Removes a folding manager.</summary>
		/// <param name="manager">The manager.</param>
		public static void Uninstall(FoldingManager manager)
		{
			manager.Foldings.Clear();
		}

		/// <summary>Replaces the foldings.</summary>
		/// <param name="newFoldings">The new foldings.</param>
		/// <param name="firstErrorOffset">Offset of the first error, or -1.</param>
		public void UpdateFoldings(IEnumerable<NewFolding> newFoldings, int firstErrorOffset)
		{
			this.Foldings = newFoldings.OrderBy(f => f.StartOffset).ToList();
		}
	}

	/// <summary>
	/// Base of the strategies that find the foldings of a document.
	/// </summary>
	public abstract class AbstractFoldingStrategy
	{
		/// <summary>Finds the foldings of the document and hands them to the manager.</summary>
		/// <param name="manager">The manager.</param>
		/// <param name="document">The document.</param>
		public void UpdateFoldings(FoldingManager manager, TextDocument document)
		{
			int firstErrorOffset;
			IEnumerable<NewFolding> foldings = this.CreateNewFoldings(document, out firstErrorOffset);
			manager.UpdateFoldings(foldings, firstErrorOffset);
		}

		/// <summary>Finds the foldings of the document.</summary>
		/// <param name="document">The document.</param>
		/// <param name="firstErrorOffset">Offset of the first error, or -1.</param>
		/// <returns>The foldings.</returns>
		public abstract IEnumerable<NewFolding> CreateNewFoldings(TextDocument document, out int firstErrorOffset);
	}
}
