/*
 * Event data for an element about to be added, with a Cancel flag that handlers can set;
 * AddingElementEventHandler is the matching delegate.
 */
using Omron.Controls.DiagramEditor.Interfaces;

namespace Omron.Controls.DiagramEditor
{
  public delegate void AddingElementEventHandler(object sender, AddingDiagramElementEventArgs e);

  public class AddingDiagramElementEventArgs : DiagramElementEventArgs
  {
    public AddingDiagramElementEventArgs(IDiagramElement element) : base(element)
    {
    }

    public bool Cancel
    {
      get;
      set;
    }
  }
}
