/*
 * Delegate type for the editor control's ElementAdding, ElementAdded and ElementDeleted events.
 */
using Omron.Controls.DiagramEditor.Interfaces;

namespace Omron.Controls.DiagramEditor
{
  public delegate void ElementEventHandler(object sender, DiagramElementEventArgs e);
}
