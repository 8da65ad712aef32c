// The program's own XAML assembly for the rich-text help boxes of the motor setup pages (017): the formatter contract.

namespace Omron.Controls.UI.Common
{
	using System.Windows.Documents;

	/// <summary>
	/// Turns the text of a <see cref="HtmlRichTextBox"/> into the content of its document and back.
	/// </summary>
	public interface ITextFormatter
	{
		/// <summary>
		/// Reads the text held by a document.
		/// </summary>
		/// <param name="document">The document to read.</param>
		/// <returns>The text of the document.</returns>
		string GetText(FlowDocument document);

		/// <summary>
		/// Replaces the content of a document with the given text.
		/// </summary>
		/// <param name="document">The document to fill.</param>
		/// <param name="text">The text to show.</param>
		void SetText(FlowDocument document, string text);
	}
}
