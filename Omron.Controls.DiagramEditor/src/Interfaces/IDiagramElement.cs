/*
 * Contract for each item on a diagram: appearance, bounds and identity, drawing of the item and
 * its selection, hit testing of points, grab handles and contacts, moving and resizing, and change
 * and invalidation events. Capability flags such as Resizeable and Pinnable are read-only, while
 * Pinned, Locked and SuspendLayout are settable state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Omron.Controls.DiagramEditor.InterfaceImplementations;

namespace Omron.Controls.DiagramEditor.Interfaces
{
  public interface IDiagramElement : ICloneable
  {
    object Tag { get; set; }
    object Properties { get; }
    string Caption { get; set; }
    Control ParentControl { get; set; }
    Region Region { get; }
    Font Font { get; set; }
    Color BackColor { get; set; }
    Color ForeColor { get; set; }

    Size Size { get; set; }
    Point Location { get; set; }

    long ID { get; set; }

    bool Resizeable { get; }
    bool Pinnable { get; }
    bool Lockable { get; }
    bool Relocatable { get; }

    bool Pinned { get; set; }
    bool Locked { get; set; }
    bool SuspendLayout { get; set; }
    bool AreContactsVisible { get; }

    void Draw(Graphics g);
    void DrawSelection(Graphics g, DrawArgs a);

    // invalidation
    void Invalidate();
    /// <summary>
    /// Receives a property name with its old and new values, the same three items an undo record
    /// carries.
    /// </summary>
    void OnPropertyChanged(string propertyName, object oldValue, object newValue);

    bool ContainsPoint(Point pt);

    // contact hit testing
    IDiagramContact GetContact(Point pt, bool input);
    List<DiagramContact> Contacts { get; }

    GrabHandle HitTestHandles(Point pt);
    /// <summary>
    /// IOElement uses Initialise to build its default contacts and RepositionContacts to place
    /// them.
    /// </summary>
    void Initialise();
    void RepositionContacts();

    bool CanResize();
    void Reposition(Point pt);
    void Resize(Point pt, Size size);
    bool IntersectsWith(Rectangle rect);

    Point HitTestContacts(Point pt, bool input);
    void SetFullDisplay();
    bool Invariant();

    event DiagramElementInvalidateEventHandler ElementInvalidateEvent;
    event DiagramElementChangedEventHandler ElementChangedEvent;
  }
}
