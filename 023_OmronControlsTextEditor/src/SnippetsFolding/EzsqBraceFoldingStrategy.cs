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
		private Stack<NewFolding> foldingStack;
		private NewFolding currentFolding;

		public EzsqBraceFoldingStrategy()
		{
			foldingStack = new Stack<NewFolding>();
		}

		public override IEnumerable<NewFolding> CreateNewFoldings(TextDocument document, out int firstErrorOffset)
		{
			firstErrorOffset = -1;
			// The ITextSource overload assigns firstErrorOffset itself, so the value set above is
			// overwritten.
			return this.CreateNewFoldings((ITextSource)document, out firstErrorOffset);
		}

		public IEnumerable<NewFolding> CreateNewFoldings(ITextSource document, out int firstErrorOffset)
		{
			var reader = new StringReader(document.Text);
			var newFoldings = new List<NewFolding>();

			int startOffset = 0;
			int previousLineLength = 0;

			while (true)
			{
				string line = reader.ReadLine();

				if (line == null) break;

				// This assumes two-character CRLF line endings; with LF-only text every offset
				// after the first line drifts by one per line.
				startOffset = startOffset + previousLineLength + 2;

				if (EzSQIndentationTextUtilities.IsRegionStart(line))
				{
					// Starting 2 back makes the first line's start -2 + 2 = 0.
					currentFolding = new NewFolding(startOffset - 2, startOffset + line.Length);
					currentFolding.Name = line.TrimStart(new char[] { '\t', ' ' }) + "...";
					foldingStack.Push(currentFolding);
				}
				else if (EzSQIndentationTextUtilities.IsRegionEnd(line) && foldingStack.Count > 0)
				{
					currentFolding = foldingStack.Pop();
					currentFolding.EndOffset = startOffset + line.Length - 2;

					// Empty or inverted ranges are skipped.
					if (currentFolding.StartOffset < currentFolding.EndOffset)
					{
						newFoldings.Add(currentFolding);
					}
				}

				previousLineLength = line.Length;
			}
			reader.Close();
			// Folds close innermost first, so sorting by start gives the ascending order the
			// folding manager expects.
			newFoldings.Sort((a, b) => a.StartOffset.CompareTo(b.StartOffset));
			firstErrorOffset = -1;
			return newFoldings;
		}
	}
}
