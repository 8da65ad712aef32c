namespace Omron.Controls.Flowchart.Elements 
{
    /// <summary>
    /// IF flowchart statement element, layered on top of the BranchElement class
    /// </summary>
    public sealed class IfsElement : BranchElement
    {
        /// <summary>
        /// Constructor, marks the branch contact as a continuing output
        /// </summary>
        public IfsElement() : base()
        {
            // The base may not create a branch contact, so it is checked before being marked.
            if (BranchContact != null)
            {
                BranchContact.IsContinuingOutput = true;
            }
        }

        /// <summary>
        /// Constructor, cloning given IfsElement
        /// </summary>
        public IfsElement(IfsElement other) : base(other)
        {
        }

        /// <summary>
        /// Returns true if both the branch and continue contacts are connected, false otherwise
        /// </summary>
        public override bool RequiredOutputsAreConnected
        {
            get 
            {
                FlowchartContact fc = this.BranchContact;
                FlowchartContact fc1 = this.ContinueContact;
                // Both outputs need at least one connector; a missing contact counts as
                // unconnected.
                return ((fc != null) && (fc1 != null) && (fc.Connectors.Count > 0 && fc1.Connectors.Count > 0));
            }
        }
    }
}
