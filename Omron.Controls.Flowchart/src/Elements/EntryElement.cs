/*
 * Builds an oval flowchart element that starts a flow. It owns an output contact at index 0, used
 * as the continue contact, and a north goto-label input contact at index 1. RepositionContacts
 * places both contacts on the shape's centre line for the current diagram flow. ReadXml restores
 * the goto contact after loading when none is found at index 1.
 */
using System.Drawing;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml;
using System.Xml.Serialization;

namespace Omron.Controls.Flowchart.Elements
{
    /// <summary>
    /// Description of EntryElement.
    /// </summary>
    public class EntryElement : OvalElement
    {
        public EntryElement()
        {
            // This contact is added first so that GetContactByIndex(0) in ContinueContact finds
            // it; the add order fixes the indices both properties rely on.
            FlowchartContact outputContact = new FlowchartContact();
            outputContact.Initialise(FunctionIOType.Output, ContactOrientation.Horizontal, this);
            outputContact.LayoutHint = ContactLayoutHint.South;
            outputContact.IsContinuingOutput = true;
            this.Contacts.Add(outputContact);

            FlowchartContact gotoContact = new FlowchartContact();
            gotoContact.Initialise(FunctionIOType.Input, ContactOrientation.Horizontal, this);
            gotoContact.LayoutHint = ContactLayoutHint.North;
            gotoContact.ContactType = ContactType.GoToLabelContact;
            this.Contacts.Add(gotoContact);
        }

        /// <summary>
        /// Adds no contacts of its own; any contacts the copy has come from the base copy
        /// constructor.
        /// </summary>
        public EntryElement(EntryElement other)
            : base(other)
        {
        }

        public override FlowchartContact ContinueContact
        {
            get { return GetContactByIndex(0); }
        }

        public override FlowchartContact InputContact
        {
            get { return GetContactByIndex(1); }
        }

        /// <summary>
        /// Repositions all the contacts on this element.
        /// </summary>
        /// <date>13/08/2008</date>
        public override void RepositionContacts()
        {
            FlowchartContact continueContact = this.ContinueContact;
            FlowchartContact gotoContact = this.InputContact;
            if (continueContact != null && gotoContact != null)
            {
                // Flow values other than the two handled leave both contacts where they were.
                switch (this.DiagramFlow)
                {
                    case FlowchartDirection.TopToBottom:
                        // Centres across the width, allowing 8 pixels for the contact. With Width
                        // 100 and Margin 10, x is X + 46, the continue contact sits at Y + Height
                        // - 10 (Y + 40 for the default height of 50), and the goto contact sits at
                        // Y + 4.
                        int x = this.location.X + (Size.Width - 8) / 2;
                        continueContact.Location = new Point(x, this.location.Y + Size.Height - Margin);
                        gotoContact.Location = new Point(x, this.location.Y + Margin - 6);
                        return;
                    case FlowchartDirection.LeftToRight:
                        // Centres vertically, allowing 6 pixels. For Height 50 this gives Y + 21,
                        // with the continue contact at the right edge minus Margin and the goto
                        // contact at X + 3.
                        int y = this.location.Y + (Size.Height - 6) / 2 - 1;
                        continueContact.Location = new Point(this.location.X + Size.Width - Margin, y);
                        gotoContact.Location = new Point(this.location.X + Margin - 8 + 1, y);
                        return;
                }
            }
        }

        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            // This runs after the base has read the stored contacts. A missing entry at index 1 is
            // replaced, because RepositionContacts moves nothing unless both contacts exist.
            if (this.InputContact == null)
            {
                FlowchartContact gotoContact = new FlowchartContact();
                gotoContact.Initialise(FunctionIOType.Input, ContactOrientation.Horizontal, this);
                gotoContact.LayoutHint = ContactLayoutHint.North;
                // Contacts added while loading are marked as goto label contacts, as in the
                // constructor.
                gotoContact.ContactType = ContactType.GoToLabelContact;
                this.Contacts.Add(gotoContact);
            }
        }
    }
}
