/*
 * A connection point on an element. It provides hit testing, the point connectors attach at, the
 * attached connectors and a Connected event. It also checks, makes or removes a connection to
 * another contact.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Omron.Controls.DiagramEditor.Interfaces
{
  public interface IDiagramContact : ICloneable
  {
    Point HitTest(Point point);
    Point GetConnectionPoint();
    void Draw(Graphics g);
    event EventHandler<ContactConnectedEventArgs> Connected;
    List<IDiagramConnector> Connectors { get; }
    Point Location { get; set; }
    Size Size { get; set; }
    long ID { get; set; }
    bool CanConnect(IDiagramContact contact);
    IDiagramConnector MakeConnection(IDiagramContact to);
    void DestroyConnection(IDiagramContact to);
  }
}
