/*
 * Builds AvalonEdit folding regions from lines that EzSQIndentationTextUtilities reports as region
 * starts and ends, pairing them the way braces are paired. The text is read one line at a time
 * while a running offset tracks where each line begins, adding each line break's real length so
 * offsets stay correct for CRLF, CR or LF. Open starts wait on a stack, so a nested region pairs
 * with its nearest unclosed start.
 */
using System;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Folding;
using Omron.Drives.FunctionBlocks.TextEditor;
using System.IO;
using System.Collections.Generic;

namespace Omron.Controls.TextEditor.SnippetsFolding
{
	/// <summary>
	/// Folding strategy that works like the default brace folding code,
	/// but compares region start and end lines instead of {}.
	/// </summary>
	public class EzsqBraceFoldingStrategy : AbstractFoldingStrategy
	{
		/// <summary>
		/// Shared between calls and cleared at the start of each scan; starts still open when the
		/// text ends are dropped.
		/// </summary>
		private Stack<NewFolding> foldingStack;
		private NewFolding currentFolding;

		public EzsqBraceFoldingStrategy()
		{
			foldingStack = new Stack<NewFolding>();
		}

		public override IEnumerable<NewFolding> CreateNewFoldings(TextDocument document, out int firstErrorOffset)
		{
			firstErrorOffset = -1;
			return this.CreateNewFoldings((ITextSource)document, out firstErrorOffset);
		}

		public IEnumerable<NewFolding> CreateNewFoldings(ITextSource document, out int firstErrorOffset)
		{
			string text = document.Text;
			var reader = new StringReader(text);
			var newFoldings = new List<NewFolding>();
			foldingStack.Clear();

			int startOffset = 0;
			int previousLineLength = 0;
			int previousDelimiterLength = 2;

			while (true)
			{
				string line = reader.ReadLine();

				if (line == null) break;

				// Advance past the previous line and its actual line break (CRLF, CR or LF);
				// startOffset stays two past the start of the current line.
				startOffset = startOffset + previousLineLength + previousDelimiterLength;

				if (EzSQIndentationTextUtilities.IsRegionStart(line))
				{
					// Begins at the first character of the start line; the end offset set here is
					// replaced when the matching end line pops this folding.
					currentFolding = new NewFolding(startOffset - 2, startOffset + line.Length);
					currentFolding.Name = line.TrimStart(new char[] { '\t', ' ' }) + "...";
					foldingStack.Push(currentFolding);
				}
				else if (EzSQIndentationTextUtilities.IsRegionEnd(line) && foldingStack.Count > 0)
				{
					// An end line with no open start never reaches here because of the Count
					// check.
					currentFolding = foldingStack.Pop();
					// Ends at the end of the closing line: a line starting at 10 with length 9 has
					// startOffset 12, giving 12 + 9 - 2 = 19.
					currentFolding.EndOffset = startOffset + line.Length - 2;

					if (currentFolding.StartOffset < currentFolding.EndOffset)
					{
						newFoldings.Add(currentFolding);
					}
				}

				previousLineLength = line.Length;
				int lineEnd = startOffset - 2 + line.Length;
				// For "a\r\nb", line "a" ends at 1 where \r\n follows, so 2 is added and "b"
				// starts at 0 + 1 + 2 = 3; the last line adds 0.
				previousDelimiterLength = lineEnd >= text.Length ? 0
					: (text[lineEnd] == '\r' && lineEnd + 1 < text.Length && text[lineEnd + 1] == '\n') ? 2 : 1;
			}
			reader.Close();
			// Inner regions close first, so the list is in closing order; sorting puts it back in
			// start order.
			newFoldings.Sort((a, b) => a.StartOffset.CompareTo(b.StartOffset));
			firstErrorOffset = -1;
			return newFoldings;
		}
	}
}
