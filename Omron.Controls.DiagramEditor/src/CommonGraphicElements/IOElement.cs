/*
 * Draws a function block as a filled, outlined box with a centred caption and digital contacts on
 * its sides. Initialise adds the default contacts, two inputs and one output, only when the
 * element has none, and RepositionContacts then stacks inputs down the left edge and outputs down
 * the right. The body is drawn inset 5 pixels on each side, the width of a contact, leaving the
 * contacts in those margins. Both contact lookups filter by direction and treat a hit point with a
 * zero coordinate as a miss.
 */
using System;
using System.Drawing;
using Omron.Controls.DiagramEditor.Interfaces;
using Omron.Controls.DiagramEditor.InterfaceImplementations;
using System.Windows.Forms;

namespace Omron.Controls.DiagramEditor.CommonGraphicElements
{
  [Serializable]
  public class IOElement : DiagramElement
  {
    public IOElement() : base()
    {
      this.Caption = "Function";
      base.BackColor = Color.FromArgb(255, 255, 153);
    }

    public IOElement(IOElement that) : base(that)
    {
    }

    public override void Initialise()
    {
      base.Initialise();
      MakeContacts();
    }

    public override void Draw(Graphics g)
    {
      base.Draw(g);
      DrawOutline(g);
      DrawName(g);
    }

    public override Point HitTestContacts(Point pt, bool Input)
    {
      Point loc = new Point();

      // Every entry in Contacts must be a Contact, since foreach casts each one.
      foreach (Contact c in this.Contacts)
      {
        if (((Input) && (c.IO == Contact.ConnectionType.Input)) || ((!Input) && c.IO == Contact.ConnectionType.Output))
        {
          loc = c.HitTest(pt);
          // If nothing hits, the last tested result is returned; this is the empty point when no
          // contact has the requested direction.
          if (loc.X != 0 && loc.Y != 0)
          {
            return loc;
          }
        }
      }
      return loc;
    }

    public override IDiagramContact GetContact(Point pt, bool Input)
    {
      IDiagramContact contactPt = null;
      Point contactPt2 = new Point();
      foreach (Contact contact in this.Contacts)
      {
        if (((Input) && (contact.IO == Contact.ConnectionType.Input)) || ((!Input) && contact.IO == Contact.ConnectionType.Output))
        {
          contactPt2 = contact.HitTest(pt);
          if (contactPt2.X != 0 && contactPt2.Y != 0)
          {
            contactPt = contact;
            break;
          }
        }
      }
      return contactPt;
    }

    public override void RepositionContacts()
    {
      Rectangle loc = new Rectangle(Location, Size);

      // Inputs start 10 pixels below the top on the left edge, and outputs start 5 pixels in from
      // the right edge; each following contact goes 20 pixels lower. At (100,50) with width 80,
      // the inputs are at (100,60) and (100,80) and the output is at (175,60).
      Point reset = new Point(loc.X, loc.Y + 10);
      Point reset2 = new Point(loc.X + loc.Width - 5, loc.Y + 10);

      foreach (Contact c in this.Contacts)
      {
        if (c.IO == Contact.ConnectionType.Input)
        {
          c.Location = reset;
          c.Size = new Size(5, 10);
          reset.Y += 20;
        }
        else
        {
          c.Location = reset2;
          c.Size = new Size(5, 10);
          reset2.Y += 20;
        }
      }
    }

    private void DrawOutline(Graphics g)
    {
      Brush fb = new SolidBrush(BackColor);
      Rectangle r = new Rectangle(Location, Size);
      r.Inflate(-5, 0);
      g.FillRectangle(fb, r);
      g.DrawRectangle(Pens.Black, r);
      fb.Dispose();
      fb = null;
    }

    private void MakeContacts()
    {
      if (Contacts.Count == 0)
      {
        Contact c1 = new Contact(Contact.ContactType.Digital, Contact.ConnectionType.Input);
        this.Contacts.Add(c1);
        Contact c2 = new Contact(Contact.ContactType.Digital, Contact.ConnectionType.Input);
        this.Contacts.Add(c2);
        Contact c3 = new Contact(Contact.ContactType.Digital, Contact.ConnectionType.Output);
        this.Contacts.Add(c3);
        RepositionContacts();
      }
    }

    private void DrawName(Graphics g)
    {
      Rectangle r = new Rectangle(Location, Size);
      r.Inflate(-5, 0);
      StringFormat f = new StringFormat(StringFormat.GenericTypographic);
      f.LineAlignment = StringAlignment.Center;
      f.Alignment = StringAlignment.Center;

      Font tempFont = this.Font;

      g.DrawString(Caption, tempFont, Brushes.Black, r, f);
      tempFont.Dispose();
      tempFont = null;
    }

    public override object Clone()
    {
      return new IOElement(this);
    }
  }
}
