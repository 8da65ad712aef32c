using System.ComponentModel;
using Omron.Common.CXDrive.Resources;

namespace Omron.Controls.Flowchart.Elements
{
    /// <summary>
    /// Loop flowchart statement element, layered on top of the BranchElement class
    /// </summary>
    public sealed class LoopElement : BranchElement
    {
        /// <summary>
        /// Constructor, the branch contact is a NormalContact labelled false, the continue contact is labelled true
        /// </summary>
        public LoopElement()
            : base()
        {
            // The branch is a normal contact labelled false, and continue is labelled true, so the
            // loop exits on the branch output.
            FlowchartContact branch = this.BranchContact;

            if (branch != null)
            {
                branch.ContactType = ContactType.NormalContact;

                // Set default label
                branch.Label = StringResources.FlowChartEditor_False;
            }

            FlowchartContact cont = this.ContinueContact;

            if (cont != null)
            {
                // Set default label as true of Continue Contact
                cont.Label = StringResources.FlowChartEditor_True;
            }
        }

        /// <summary>
        /// Constructor, cloning given LoopElement
        /// </summary>
        public LoopElement(LoopElement other)
            : base(other)
        {
        }

        /// <summary>
        /// Return true if the input contact is connected to a continuing output, false otherwise
        /// </summary>
        [Browsable(false)]
        public override bool RequiredInputsAreConnected
        {
            get
            {
                FlowchartContact input = this.InputContact;

                if (input != null)
                {
                    foreach (Omron.Controls.DiagramEditor.Interfaces.IDiagramConnector connector in input.Connectors)
                    {
                        FlowchartContact fromContact = connector.FromContact as FlowchartContact;

                        if (fromContact != null)
                        {
                            // Only a continuing output satisfies the input, in the same way as for
                            // NextElement.
                            if (fromContact.IsContinuingOutput == true)
                            {
                                return true;
                            }
                        }
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Returns true if both branch and continue contacts are connected, false otherwise
        /// </summary>
        [Browsable(false)]
        public override bool RequiredOutputsAreConnected
        {
            get
            {
                FlowchartContact fc = this.BranchContact;
                FlowchartContact fc1 = this.ContinueContact;
                // Both outputs must be connected; a null contact counts as unconnected.
                return ((fc != null) && (fc1 != null) && (fc.Connectors.Count > 0 && fc1.Connectors.Count > 0));
            }
        }

        /// <summary>
        /// Return false: we don't allow Loop element to have labels
        /// </summary>
        public override bool AllowLabels
        {
            get
            {
                // Labels are never allowed on this element, even though its contacts carry the
                // true and false labels.
                return false;
            }
        }
    }
}
