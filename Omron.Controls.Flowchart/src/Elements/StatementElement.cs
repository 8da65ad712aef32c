/*
 * Gives a rectangle element two horizontal contacts, created in a fixed order so that index 0 is
 * the input and index 1 the continuing output. It then places them on the element's edges
 * according to the diagram flow direction. The contact accessors look them up by those indices.
 */
namespace Omron.Controls.Flowchart.Elements
{
    using System.Drawing;

    /// <summary>
    /// StatementElement is a container class that only has one input contact and one output contact,
    /// this needs to be drawn customised to the different flowchart representations.
    /// </summary>
    public class StatementElement : RectangleElement
    {
        public StatementElement()
        {
            // first contact is automatically Input
            FlowchartContact input = new FlowchartContact();
            input.Initialise(FunctionIOType.Input, ContactOrientation.Horizontal, this);
            this.Contacts.Add(input);

            // second contact is the continuing/output connecting contact
            FlowchartContact output = new FlowchartContact();
            output.Initialise(FunctionIOType.Output, ContactOrientation.Horizontal, this);
            // The south hint and IsContinuingOutput mark this as the contact the flow continues
            // from, which ContinueContact returns by index 1.
            output.LayoutHint = ContactLayoutHint.South;
            output.IsContinuingOutput = true;
            this.Contacts.Add(output);
        }

        public StatementElement(StatementElement other)
            : base(other)
        {
        }

        public override FlowchartContact InputContact
        {
            get
            {
                return this.GetContactByIndex(0);
            }
        }

        public override FlowchartContact ContinueContact
        {
            get
            {
                return this.GetContactByIndex(1);
            }
        }

        public override void RepositionContacts()
        {
            FlowchartContact input = this.InputContact;
            FlowchartContact output = this.ContinueContact;
            // Does nothing unless both contact indices resolve to contacts.
            if (input == null || output == null)
            {
                return;
            }

            switch (this.DiagramFlow)
            {
            case FlowchartDirection.LeftToRight:
                // Left to right: both contacts share one row near the vertical middle. The input
                // is at X + 12, 8 pixels left of the left inset, and the output is at the right
                // inset (X + Width - 20). Height 46 gives y = Y + 19.
                int y = this.location.Y + ((this.Size.Height - 6) / 2) - 1;
                input.Location = new Point(this.location.X + 20 - 8, y);
                output.Location = new Point(this.location.X + this.Size.Width - 20, y);
                break;
            case FlowchartDirection.TopToBottom:
                // Top to bottom: both contacts share a column at X + (Width - 8) / 2. The input
                // sits 6 pixels above the top inset and the output at the bottom inset. Other
                // directions leave the contacts where they are.
                int x = this.location.X + ((this.Size.Width - 8) / 2);
                input.Location = new Point(x, this.Location.Y + 10 - 6);
                output.Location = new Point(x, this.location.Y + this.Size.Height - 10);
                break;
            default:
                break;
            }
        }
    }
}
