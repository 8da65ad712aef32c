// The program's own XAML assembly for the rich-text help boxes of the motor setup pages (017): the help box.

namespace Omron.Controls.UI.Common
{
	using System.Windows.Controls;
	using System.Windows.Documents;

	/// <summary>
	/// A read-only rich-text box whose <see cref="Text"/> is shown through its <see cref="TextFormatter"/>.
	/// </summary>
	public class HtmlRichTextBox : RichTextBox
	{
		/// <summary>
		/// The text last assigned.
		/// </summary>
		private string text = string.Empty;

		/// <summary>
		/// The formatter in use.
		/// </summary>
		private ITextFormatter textFormatter;

		/// <summary>
		/// Initializes a new instance of the <see cref="HtmlRichTextBox"/> class.
		/// </summary>
		public HtmlRichTextBox()
		{
			this.IsReadOnly = true;
			this.IsDocumentEnabled = true;
		}

		/// <summary>
		/// Gets or sets the formatter that turns the text into the document. Assign it before the text.
		/// </summary>
		public ITextFormatter TextFormatter
		{
			get
			{
				return this.textFormatter;
			}

			set
			{
				this.textFormatter = value;
				this.ShowText();
			}
		}

		/// <summary>
		/// Gets or sets the text shown in the box.
		/// </summary>
		public string Text
		{
			get
			{
				return this.textFormatter != null ? this.textFormatter.GetText(this.Document) : this.text;
			}

			set
			{
				this.text = value ?? string.Empty;
				this.ShowText();
			}
		}

		/// <summary>
		/// Fills the document from the text, plainly when there is no formatter.
		/// </summary>
		private void ShowText()
		{
			var document = new FlowDocument();
			if (this.textFormatter != null)
			{
				this.textFormatter.SetText(document, this.text);
			}
			else
			{
				document.Blocks.Add(new Paragraph(new Run(this.text)));
			}

			this.Document = document;
		}
	}
}
