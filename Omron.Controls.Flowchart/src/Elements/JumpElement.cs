/*
 * Provides a rectangular flowchart element with one input contact and one non-continuing
 * go-to-label output. The output's label is rewritten to name its target each time the output is
 * connected. The two contacts sit at indices 0 and 1, which the InputContact and BranchContact
 * properties read. The Connected handler is attached in the default constructor, in the copy
 * constructor and after reading XML, so an element created by any of these routes updates its
 * output label. RepositionContacts places both contacts for the current flow direction.
 */
using System.Drawing;
using System.Xml;
using Omron.Common.DataModel;
using Omron.Common.CXDrive.Resources;
using Omron.Controls.DiagramEditor;
using Omron.Controls.DiagramEditor.Interfaces;
using Omron.Controls.DiagramEditor.InterfaceImplementations;

namespace Omron.Controls.Flowchart.Elements
{
    /// <summary>
    /// Represents a Flowchart element that performs an unconditional or conditional Jump to a Jump Label.
    /// </summary>
    /// <remarks>
    /// This type of element corresponds to the CX-Programmer 'Conditional Jump to Jump Label' instruction (FUN100).
    /// </remarks>
    public class JumpElement : RectangleElement
    {
        /// <summary>
        /// Initialises a new instance of the <see cref="JumpElement"/> class.
        /// </summary>
        public JumpElement()
        {
            // Contacts are added in index order: input at 0, output at 1.
            FlowchartContact inputContact = new FlowchartContact();
            inputContact.Initialise(FunctionIOType.Input, ContactOrientation.Horizontal, this);
            Contacts.Add(inputContact);

            FlowchartContact outputContact = new FlowchartContact();
            outputContact.Initialise(FunctionIOType.Output, ContactOrientation.Vertical, this);
            outputContact.IsContinuingOutput = false;
            outputContact.ContactType = ContactType.GoToLabelContact;
            outputContact.Connected += OutContactConnected;
            Contacts.Add(outputContact);
        }

        /// <summary>
        /// Copy constructor used when copying a <see cref="JumpElement"/> object via XML.
        /// </summary>
        /// <param name="other">The <see cref="JumpElement"/> object to copy.</param>
        public JumpElement(JumpElement other)
            : base(other)
        {
            // Subscribes on the contact that BranchContact returns once the base copy has
            // finished.
            BranchContact.Connected += OutContactConnected;
        }

        #region FlowchartElement Overrides

        /// <inheritdoc />
        public override FlowchartContact InputContact
        {
            get { return GetContactByIndex(0); }
        }

        /// <inheritdoc />
        public override FlowchartContact BranchContact
        {
            get { return GetContactByIndex(1); }
        }

        /// <inheritdoc />
        public override bool RequiredOutputsAreConnected
        {
            // The jump counts as complete only once its output has at least one connector; a
            // missing output counts as unconnected.
            get
            {
                FlowchartContact outputContact = BranchContact;
                return (outputContact != null) && (outputContact.Connectors.Count > 0);
            }
        }

        #endregion

        #region IMxDeserializable Implementation

        /// <inheritdoc />
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);

            // Attached after base.ReadXml, so the handler goes on the contact that exists once
            // reading has finished.
            BranchContact.Connected += OutContactConnected;
        }

        #endregion

        #region FlowchartElement Overrides

        /// <inheritdoc />
        public override void RepositionContacts()
        {
            FlowchartContact inputContact = InputContact;
            FlowchartContact outputContact = BranchContact;

            if ((inputContact != null) && (outputContact != null))
            {
                // For location (100,50) and size 160×80, LeftToRight puts the input at (112,85)
                // and the output at (177,120) on the bottom edge. TopToBottom puts the input at
                // (176,54) and the output at (240,87) on the right.
                switch (DiagramFlow)
                {
                    case FlowchartDirection.LeftToRight:
                        int yPosition = location.Y + ((Size.Height - 8) / 2) - 1;
                        int xPosition = location.X + ((Size.Width - 6) / 2);

                        inputContact.Location = new Point(location.X + 20 - 8, yPosition);
                        outputContact.Location = new Point(xPosition, location.Y + Size.Height - 10);
                        break;

                    case FlowchartDirection.TopToBottom:
                        int xPosition2 = location.X + ((Size.Width - 8) / 2);
                        int yPosition2 = location.Y + ((Size.Height - 6) / 2);

                        inputContact.Location = new Point(xPosition2, Location.Y + 10 - 6);
                        outputContact.Location = new Point(location.X + Size.Width - 20, yPosition2);
                        break;
                }
            }
        }

        #endregion

        #region Event Handling

        /// <summary>
        /// Labels the output with the go-to text for the element at the far end of the new
        /// connector, formatted with Culture. Nothing changes unless both ends are FlowchartContact
        /// objects and the target contact has a parent.
        /// </summary>
        protected virtual void OutContactConnected(object source, ContactConnectedEventArgs args)
        {
            IDiagramConnector connector = args.Connector;

            if (connector != null)
            {
                FlowchartContact toContact = connector.ToContact as FlowchartContact;
                FlowchartContact fromContact = connector.FromContact as FlowchartContact;

                if ((toContact != null) && (fromContact != null))
                {
                    FlowchartElement parent = toContact.Parent;

                    if (parent != null)
                    {
                        // The target name is the target's own label if it has one; otherwise its
                        // block's Name when IsOptionalLabel() is true; otherwise the no-label
                        // placeholder text.
                        string name = (parent.HasLabel ? parent.Label :
                            (IsOptionalLabel() ? ((ICABlock)toContact.Parent.Block).Name :
                                StringResources.FlowChartEditor_NoLabelText));

                        string label = string.Format(Culture, StringResources.FlowChartEditor_Goto, name);
                        fromContact.Label = label;
                    }
                }
            }
        }

        #endregion
    }
}
