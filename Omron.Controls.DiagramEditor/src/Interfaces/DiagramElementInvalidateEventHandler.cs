/*
 * Delegate type for IDiagramElement.ElementInvalidateEvent, carrying
 * InvalidateDiagramElementEventArgs.
 */
namespace Omron.Controls.DiagramEditor.Interfaces
{
  public delegate void DiagramElementInvalidateEventHandler(object sender, InvalidateDiagramElementEventArgs e);
}
