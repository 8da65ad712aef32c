using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Omron.Controls.Flowchart.Elements
{
    /// <summary>
    /// Statement  block, a hexagon shape with an input and a continue contact
    /// </summary>
    public class HexagonStatement : HexagonElement
    {
        /// <summary>
        /// Constructor, create the input and continue contacts
        /// </summary>
        public HexagonStatement()
            : base()
        {
            // set up the input contact
            FlowchartContact inputContact = new FlowchartContact();
            // Contact order is fixed: index 0 is the input and index 1 is continue, matching
            // InputContact and ContinueContact below.
            inputContact.Initialise(FunctionIOType.Input, ContactOrientation.Horizontal, this);
            this.Contacts.Add(inputContact);

            // now set up the continue contact
            FlowchartContact continueContact = new FlowchartContact();
            continueContact.Initialise(FunctionIOType.Output, ContactOrientation.Horizontal, this);
            continueContact.LayoutHint = ContactLayoutHint.South;
            // Marks this output as continuing, which NEXT and Loop elements require on the contact
            // that feeds their input.
            continueContact.IsContinuingOutput = true;
            this.Contacts.Add(continueContact);
        }

        /// <summary>
        /// Constructor, cloning given HexagonStatement
        /// </summary>
        public HexagonStatement(HexagonStatement other)
            : base(other)
        {
        }

        /// <summary>
        /// Gets the input contact
        /// </summary>
        public override FlowchartContact InputContact
        {
            get
            {
                // Index 0 matches the order in which the constructor adds the contacts.
                return GetContactByIndex(0);
            }
        }

        /// <summary>
        /// Gets the continue (i.e. the output contact)
        /// </summary>
        public override FlowchartContact ContinueContact
        {
            get
            {
                return GetContactByIndex(1);
            }
        }

        /// <summary>
        /// Reposition the input and continue contacts based on the direction of the flowchart
        /// </summary>
        public override void RepositionContacts()
        {
            FlowchartContact inputContact = this.InputContact;
            FlowchartContact continueContact = this.ContinueContact;

            // Contacts are moved only when both exist; otherwise their positions are left
            // unchanged.
            if (inputContact != null && continueContact != null)
            {
                switch (this.DiagramFlow)
                {
                    case FlowchartDirection.LeftToRight:
                    {
                        // Centres a 6 pixel high horizontal contact vertically; for a height of
                        // 40, Y is location.Y + 17 - 1.
                        int yOfContacts = location.Y + ((Size.Height - 6) / 2) - 1;
                        inputContact.Location = new Point(location.X + 12, yOfContacts);
                        continueContact.Location = new Point(location.X + Size.Width - 20, yOfContacts);
                    }
                    break;

                    case FlowchartDirection.TopToBottom:
                    {
                        // Centres an 8 pixel wide contact horizontally; for a width of 100, X is
                        // location.X + 46.
                        int xOfContacts = location.X + ((Size.Width - 8) / 2);
                        inputContact.Location = new Point(xOfContacts, location.Y + 10 - 6 - 1);
                        // Other flow directions leave the contacts where they are.
                        continueContact.Location = new Point(xOfContacts, location.Y + Size.Height - 10);
                    }
                    break;
                }
            }
        }
    }
}
