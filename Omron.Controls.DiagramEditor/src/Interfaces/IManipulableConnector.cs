/*
 * Connector that can be reshaped: it stores opaque manipulation state, hit-tests manipulation
 * handles and drags by mouse position.
 */
using System.Drawing;
namespace Omron.Controls.DiagramEditor.Interfaces
{
  public interface IManipulableConnector : IDiagramConnector
  {
    object ConnectorManipulationInfo
    {
      get;
      set;
    }
    IConnectionHandle HitTestManipulationConnectionHandles(Point mouseClick);
    void Drag(Point mouseClick);
  }
}
