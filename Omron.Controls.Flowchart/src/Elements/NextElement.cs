using System.ComponentModel;

using Omron.Controls.Flowchart;
using Omron.Controls.DiagramEditor.Interfaces;
using Omron.Common.CXDrive.Resources;

namespace Omron.Controls.Flowchart.Elements
{
    /// <summary>
    /// NEXT flowchart statement element, layered on top of the BranchElement class
    /// </summary>
    public class NextElement : BranchElement
    {
        /// <summary>
        /// Constructor, the branch contact is a NormalContact
        /// </summary>
        public NextElement()
            : base()
        {
            // The branch is a normal contact here instead of the base default type.
            FlowchartContact branch = this.BranchContact;

            if (branch != null)
            {
                branch.ContactType = ContactType.NormalContact;
            }
        }

        /// <summary>
        /// Constructor, cloning given NextElement
        /// </summary>
        public NextElement(NextElement other)
            : base(other)
        {
        }

        /// <summary>
        /// Return true if the input contact (continue contact of previous element) is connected, false otherwise
        /// </summary>
        [Browsable(false)]
        public override bool RequiredInputsAreConnected
        {
            // Only a connector from a continuing output counts; a link from a branch output alone
            // leaves the input unsatisfied.
            get
            {
                FlowchartContact input = this.InputContact;

                if (input != null)
                {
                    foreach (IDiagramConnector connector in input.Connectors)
                    {
                        // A connector whose source is not a FlowchartContact is skipped.
                        FlowchartContact fromContact = connector.FromContact as FlowchartContact;

                        if (fromContact != null)
                        {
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
        /// Returns true if both the branch and continue contacts are connected, false otherwise
        /// </summary>
        [Browsable(false)]
        public override bool RequiredOutputsAreConnected
        {
            get
            {
                FlowchartContact fc = this.BranchContact;
                FlowchartContact fc1 = this.ContinueContact;
                // Requires connectors on both the branch and continue outputs; a null contact
                // makes this false.
                return ((fc != null) && (fc1 != null) && (fc.Connectors.Count > 0 && fc1.Connectors.Count > 0));
            }
        }

        /// <summary>
        /// Always return false: we don't allow a Next element to have labels 
        /// </summary>
        public override bool AllowLabels
        {
            get
            {
                return false;
            }
        }
    }
}
