/*
 * Reads each rendered line as uppercased text and tests whether its trimmed text begins with '#';
 * no part of the line is recolored.
 */
using System;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Rendering;

namespace Omron.Controls.TextEditor.Diagnostics
{
  /// <summary>
  /// Colorize Alias being defined.
  /// </summary>
  public class ColorizeAliasLine : DocumentColorizingTransformer
  {
    protected override void ColorizeLine(DocumentLine line)
    {
      // The whole line is fetched through the document of the current rendering context.
      string text = base.CurrentContext.Document.GetText(line.Offset, line.Length).ToUpperInvariant();
      if (text.Trim().StartsWith("#", StringComparison.OrdinalIgnoreCase))
      {
      }
    }
  }
}
