/*
 * Builds an oval flowchart element that ends a flow. It has a single input contact at index 0 and
 * no continue contact, and it places that contact at the top or left of the shape according to the
 * diagram flow.
 */
using System.Drawing;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;
using Omron.Controls.DiagramEditor;
using Omron.Controls.DiagramEditor.InterfaceImplementations;
using Omron.Controls.DiagramEditor.Interfaces;

namespace Omron.Controls.Flowchart.Elements
{
    /// <date>21-08-2008</date>
    public class ExitElement : OvalElement
    {
        /// <summary>
        /// Creates a new instance of the @e EntryElements.ExitElement class.
        /// </summary>
        /// <date>21-08-2008</date>
        public ExitElement()
            : base()
        {
            // This is the only contact, so InputContact reads it at index 0.
            FlowchartContact input = new FlowchartContact();
            input.Initialise(FunctionIOType.Input, ContactOrientation.Horizontal, this);
            this.Contacts.Add(input);
            this.BackColor = Color.Gainsboro;
        }

        /// <summary>
        /// Creates a copy of another instance of the @e EntryElements.ExitElement class.
        /// </summary>
        /// <date>21-08-2008</date>
        public ExitElement(ExitElement other)
            : base(other)
        {
        }

        public override FlowchartContact InputContact
        {
            get { return GetContactByIndex(0); }
        }

        /// <summary>
        /// Repositions all the contacts on this element.
        /// </summary>
        /// <date>13/08/2008</date>
        public override void RepositionContacts()
        {
            FlowchartContact inputContact = this.InputContact;
            if (inputContact != null)
            {
                // Flow values other than the two handled leave the contact where it was.
                switch (this.DiagramFlow)
                {
                    case FlowchartDirection.TopToBottom:
                        {
                            // With Width 100 and Margin 10 the contact lands at (X + 46, Y + 4),
                            // the spot the entry element uses for its goto contact.
                            int x = this.location.X + (Size.Width - 8) / 2;
                            inputContact.Location = new Point(x, this.location.Y + Margin - 6);
                        }
                        return;
                    case FlowchartDirection.LeftToRight:         
                        {
                            // For Height 50 this gives y = Y + 22, so after the one-pixel lift the
                            // contact is placed at (X + 3, Y + 21).
                            int y = this.location.Y + (Size.Height - 6) / 2;
                            inputContact.Location = new Point(this.location.X + Margin - 8 + 1, y - 1);
                        }
                        return;
                }
            }
        }

    }
}
