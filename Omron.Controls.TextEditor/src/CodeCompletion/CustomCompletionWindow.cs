using System;
using System.Linq;
using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.CodeCompletion;
using ICSharpCode.AvalonEdit.Editing;
using System.Windows.Input;
using System.Windows;

namespace Omron.Controls.TextEditor.CodeCompletion
{
  /// <summary>
  /// Completion window popup.
  /// </summary>
  public class CustomCompletionWindow : CompletionWindow
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="CustomCompletionWindow"/> class.
    /// </summary>
    /// <param name="textArea">Text area of the code editor.</param>
    public CustomCompletionWindow(TextArea textArea)
      : base(textArea)
    {
      // Transparency must be set before the window is shown; WPF rejects the change afterwards.
      this.AllowsTransparency = true;
      // Double clicks in the list are marked handled, so double clicking never inserts an item.
      this.CompletionList.MouseDoubleClick += new MouseButtonEventHandler(this.CompletionListMouseDoubleClick);
      // With this false, the window closes when the caret moves before the place where it opened.
      this.ExpectInsertionBeforeStart = false;
    }

    /// <summary>
    /// Stops the popup from closing, although it does not have the focus.
    /// </summary>
    protected override bool CloseOnFocusLost
    {
      get
      {
        // Keeps the popup open when the editor or another window takes the focus.
        return false;
      }
    }

    /// <summary>
    /// Overrides the OnMouseDoubleClick event.
    /// </summary>
    /// <param name="e">Data about the mouse event.</param>
    protected override void OnMouseDoubleClick(MouseButtonEventArgs e)
    {
      // Swallows double clicks on the window itself so they do not reach the base handling.
      e.Handled = true;
    }

    /// <summary>
    /// Overrides the MouseDoubleClick event.
    /// </summary>
    /// <param name="sender">Object referece to this listener.</param>
    /// <param name="e">Data about the mouse event.</param>
    private void CompletionListMouseDoubleClick(object sender, MouseButtonEventArgs e)
    {
      e.Handled = true;
    }
  }
}
