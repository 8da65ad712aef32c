/*
 * Event data for a contact's Connected event, carrying the connector supplied at construction
 * through a read-only property.
 */
using System;
using Omron.Controls.DiagramEditor.Interfaces;

namespace Omron.Controls.DiagramEditor
{
  public class ContactConnectedEventArgs : EventArgs
  {
    IDiagramConnector connector;

    public ContactConnectedEventArgs(IDiagramConnector connector)
    {
      this.connector = connector;
    }

    public IDiagramConnector Connector
    {
      get { return connector; }
    }
  }
}
