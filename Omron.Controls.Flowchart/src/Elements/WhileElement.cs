using System.ComponentModel;
using Omron.Common.CXDrive.Resources;
using Omron.Controls.DiagramEditor.Interfaces;

namespace Omron.Controls.Flowchart.Elements
{
    /// <summary>
    /// Represents a Flowchart element that performs a While operation.
    /// </summary>
    /// <remarks>
    /// This type of element corresponds to the CJ2 'While' instruction (FB554).
    /// </remarks>
    public sealed class WhileElement : BranchElement
    {
        /// <summary>
        /// Initialises a new instance of the <see cref="WhileElement"/> class.
        /// </summary>
        public WhileElement()
        {
            // A While block swaps the meanings of the exits: the side exit becomes the false path
            // and continues the sequence, and the in-line exit becomes true.
            FlowchartContact branchContact = BranchContact;

            if (branchContact != null)
            {
                branchContact.IsContinuingOutput = true;
                branchContact.Label = StringResources.FlowChartEditor_False;
            }

            FlowchartContact continueContact = ContinueContact;

            if (continueContact != null)
            {
                continueContact.Label = StringResources.FlowChartEditor_True;
            }
        }

        /// <summary>
        /// Copy constructor used when copying a <see cref="WhileElement"/> object via XML.
        /// </summary>
        /// <param name="other">The <see cref="WhileElement"/> object to copy.</param>
        public WhileElement(WhileElement other)
            : base(other)
        {
        }

        #region FlowchartElement Overrides

        /// <inheritdoc />
        [Browsable(false)]
        public override bool RequiredInputsAreConnected
        {
            // A While block needs only its input connected.
            get
            {
                FlowchartContact inputContact = InputContact;
                return (inputContact != null) && (inputContact.Connectors.Count > 0);
            }
        }

        /// <inheritdoc />
        [Browsable(false)]
        public override bool RequiredOutputsAreConnected
        {
            // Unlike some other blocks, a While block needs both exits connected before its
            // outputs count as complete.
            get
            {
                FlowchartContact branchContact = BranchContact;
                FlowchartContact continueContact = ContinueContact;

                return (branchContact != null) && (continueContact != null) &&
                    (branchContact.Connectors.Count > 0) && (continueContact.Connectors.Count > 0);
            }
        }

        #endregion
    }
}
