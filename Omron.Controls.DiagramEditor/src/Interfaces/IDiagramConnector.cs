/*
 * A diagram element joining two DiagramContact endpoints, with repositioning, resizing to its
 * handles, connection-handle hit testing and a FullMoving flag.
 */
using System;
using System.Drawing;
using Omron.Controls.DiagramEditor.InterfaceImplementations;

namespace Omron.Controls.DiagramEditor.Interfaces
{
  public interface IDiagramConnector : IDiagramElement, ICloneable
  {
    void Reposition();
    IConnectionHandle HitTestConnectionHandles(Point mouseClick);
    void ResizeToHandles();

    DiagramContact FromContact { get; set; }
    DiagramContact ToContact { get; set; }
    bool FullMoving { get; set; }
  }
}
