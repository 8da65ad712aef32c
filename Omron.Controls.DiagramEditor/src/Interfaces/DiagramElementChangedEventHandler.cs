/*
 * Delegate type for IDiagramElement.ElementChangedEvent, carrying DiagramElementChangedEventArgs.
 */
using Omron.Controls.DiagramEditor.Interfaces;

namespace Omron.Controls.DiagramEditor.Interfaces
{
  public delegate void DiagramElementChangedEventHandler(object sender, DiagramElementChangedEventArgs e);
}
