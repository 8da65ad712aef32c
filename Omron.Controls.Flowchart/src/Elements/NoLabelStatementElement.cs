namespace Omron.Controls.Flowchart.Elements
{
    /// <summary>
    /// StatementElement with no label
    /// </summary>
    public class NoLabelStatementElement : StatementElement
    {
        /// <summary>
        /// Constructor, default
        /// </summary>
        public NoLabelStatementElement()
            : base()
        {
        }

        /// <summary>
        /// Constructor, cloning with given element
        /// </summary>
        /// <param name="other"></param>
        public NoLabelStatementElement(NoLabelStatementElement other)
            : base(other)
        {
        }

        /// <summary>
        /// Constructor, from a given StatementElement
        /// </summary>
        /// <param name="other"></param>
        public NoLabelStatementElement(StatementElement other)
            : base(other)
        {
        }

        /// <summary>
        /// Label is always empty, setting it has no effect
        /// </summary>
        public override string Label
        {
            // Always returns an empty string, whatever has been assigned.
            get
            {
                return "";
            }
            // Assignments are ignored without error, so label edits made through the base type
            // have no effect.
            set
            {
                // allow this element to not have a label
            }
        }

        /// <summary>
        /// No, this statement doesen't allow labels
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
