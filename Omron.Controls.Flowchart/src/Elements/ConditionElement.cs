using Omron.Common.DataModel;
using Omron.Controls.DiagramEditor;
using Omron.Common.CXDrive.Resources;
using System;
using System.Xml;
using Omron.Controls.DiagramEditor.Interfaces;

namespace Omron.Controls.Flowchart.Elements
{
    /// <summary>
    /// Represents a conditional (if) statement in a Flowchart.
    /// </summary>
    public class ConditionElement : BranchElement
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public ConditionElement()
            : base()
        {
            // The branch is a goto-label contact whose caption is rewritten from the connection
            // target each time it connects.
            this.BranchContact.ContactType = ContactType.GoToLabelContact;
            this.BranchContact.Connected += this.OutContactConnected;
            this.BranchContact.Label = StringResources.FlowChartEditor_True;
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="other">The ConditionElement to copy.</param>
        public ConditionElement(ConditionElement other) : base(other)
        {
            this.BranchContact.ContactType = ContactType.GoToLabelContact;
            this.BranchContact.Connected += this.OutContactConnected;
            this.BranchContact.Label = StringResources.FlowChartEditor_True;
        }

        /// <summary>
        /// Gets a value that indicates whether outputs are required for the element.
        /// <see langword="true"/> if outputs are required, otherwise <see langword="false"/>.
        /// </summary>
        public override bool RequiredOutputsAreConnected
        {
            get { return this.BranchContact != null && this.BranchContact.Connectors.Count > 0; }
        }

        /// <summary>
        /// Reads (Deserializes) from the Element
        /// </summary>
        /// <param name="reader"></param>
        public override void ReadXml(XmlReader reader)
        {
            // Deserialization can replace the branch contact, so its type and the Connected
            // handler are set again after the base read.
            base.ReadXml(reader);

            // Make sure the TrueBranchContact is treated as a goto contact.
            this.BranchContact.ContactType = ContactType.GoToLabelContact;
            this.BranchContact.Connected += this.OutContactConnected;
        }

        /// <summary>
        /// Updates the label of the branch contact with the goto destination when it gets connected.
        /// </summary>
        /// <param name="source"></param>
        /// <param name="args"></param>
        private void OutContactConnected(object source, ContactConnectedEventArgs args)
        {
            IDiagramConnector connector = args.Connector;
            if (connector != null)
            {
                // The names are reversed: the destination element is taken from the connector's
                // ToContact, and the label is set on its FromContact.
                FlowchartContact fromContact = connector.ToContact as FlowchartContact;
                FlowchartContact toContact = connector.FromContact as FlowchartContact;

                if (fromContact != null && toContact != null)
                {
                    var parent = fromContact.Parent;
                    if (parent != null)
                    {
                        // Caption order: the destination's own label, then its block name when
                        // optional labels apply, otherwise the no-label text.
                        string destination = parent.HasLabel ? parent.Label : 
                            (IsOptionalLabel() ? fromContact.Parent.Block.Name : StringResources.FlowChartEditor_NoLabelText);

                        string format = String.Format(Culture, StringResources.FlowChartEditor_Goto, destination);
                        // The result reads as the True caption, then " > ", then the formatted
                        // goto text.
                        toContact.Label = string.Format("{0} > {1}", StringResources.FlowChartEditor_True, format);
                    }
                }
            }
        }
    }
}
