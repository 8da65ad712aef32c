// The program's own XAML assembly for the rich-text help boxes of the motor setup pages (017): the HTML formatter.

namespace Omron.Controls.UI.Common.HTMLConverter
{
	using System.Net;
	using System.Text.RegularExpressions;
	using System.Windows;
	using System.Windows.Documents;

	/// <summary>
	/// Shows simple HTML (the help texts of the resources) in a document: &lt;p&gt; and &lt;br /&gt; break lines,
	/// &lt;b&gt;/&lt;strong&gt;, &lt;i&gt;/&lt;em&gt; and &lt;u&gt; style the text, &lt;li&gt; starts a bulleted line;
	/// other tags are dropped and entities decoded.
	/// </summary>
	public class HtmlFormatter : ITextFormatter
	{
		/// <summary>
		/// Splits the text into tags and the text between them.
		/// </summary>
		private static readonly Regex TagPattern = new Regex(@"<\s*(/?)\s*([a-zA-Z0-9]+)[^>]*?(/?)\s*>", RegexOptions.CultureInvariant);

		/// <summary>
		/// Reads the plain text held by a document.
		/// </summary>
		/// <param name="document">The document to read.</param>
		/// <returns>The text of the document.</returns>
		public string GetText(FlowDocument document)
		{
			return new TextRange(document.ContentStart, document.ContentEnd).Text;
		}

		/// <summary>
		/// Replaces the content of a document with the formatted text.
		/// </summary>
		/// <param name="document">The document to fill.</param>
		/// <param name="text">The HTML text.</param>
		public void SetText(FlowDocument document, string text)
		{
			document.Blocks.Clear();
			var paragraph = new Paragraph();
			int bold = 0, italic = 0, underline = 0;
			int position = 0;
			text = text ?? string.Empty;

			foreach (Match tag in TagPattern.Matches(text))
			{
				AddRun(paragraph, text.Substring(position, tag.Index - position), bold, italic, underline);
				position = tag.Index + tag.Length;

				bool closing = tag.Groups[1].Value.Length > 0;
				int step = closing ? -1 : 1;
				switch (tag.Groups[2].Value.ToLowerInvariant())
				{
					case "br":
						paragraph.Inlines.Add(new LineBreak());
						break;
					case "p":
					case "div":
					case "ul":
					case "ol":
						if (paragraph.Inlines.Count > 0)
						{
							document.Blocks.Add(paragraph);
							paragraph = new Paragraph();
						}

						break;
					case "li":
						if (!closing)
						{
							if (paragraph.Inlines.Count > 0)
							{
								paragraph.Inlines.Add(new LineBreak());
							}

							paragraph.Inlines.Add(new Run("\u2022 "));
						}

						break;
					case "b":
					case "strong":
						bold = System.Math.Max(0, bold + step);
						break;
					case "i":
					case "em":
						italic = System.Math.Max(0, italic + step);
						break;
					case "u":
						underline = System.Math.Max(0, underline + step);
						break;
				}
			}

			AddRun(paragraph, text.Substring(position), bold, italic, underline);
			document.Blocks.Add(paragraph);
		}

		/// <summary>
		/// Adds a piece of text with the styles in force.
		/// </summary>
		private static void AddRun(Paragraph paragraph, string html, int bold, int italic, int underline)
		{
			if (html.Length == 0)
			{
				return;
			}

			var run = new Run(WebUtility.HtmlDecode(html));
			if (bold > 0)
			{
				run.FontWeight = FontWeights.Bold;
			}

			if (italic > 0)
			{
				run.FontStyle = FontStyles.Italic;
			}

			if (underline > 0)
			{
				run.TextDecorations = TextDecorations.Underline;
			}

			paragraph.Inlines.Add(run);
		}
	}
}
