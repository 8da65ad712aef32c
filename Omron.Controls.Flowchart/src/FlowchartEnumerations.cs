namespace Omron.Controls.Flowchart
{
    /// <summary>
    /// Direction in which a flowchart is drawn and laid out.
    /// </summary>
    public enum FlowchartDirection
    {
        /// <summary>Blocks follow each other downwards; branches leave to the right.</summary>
        TopToBottom = 0,

        /// <summary>Blocks follow each other to the right; branches leave downwards.</summary>
        LeftToRight = 1
    }

    /// <summary>
    /// How much of a block a flowchart element draws inside its outline.
    /// </summary>
    public enum FlowchartDetail
    {
        /// <summary>Only the outline, number and label.</summary>
        NoDetail = 0,

        /// <summary>The block text without the icon.</summary>
        TextOnly = 1,

        /// <summary>The block icon without text.</summary>
        IconOnly = 2,

        /// <summary>The icon and the block text.</summary>
        IconAndText = 3,

        /// <summary>The icon, the block name and its visible arguments.</summary>
        All = 4
    }

    /// <summary>
    /// Where auto-arrange places the elements connected to a contact, relative to the contact's
    /// element. None leaves the connected elements out of the layout.
    /// </summary>
    public enum ContactLayoutHint
    {
        None = 0,
        Default = 1,
        North = 2,
        South = 3,
        East = 4,
        West = 5,
        Northeast = 6,
        Northwest = 7,
        Southeast = 8,
        Southwest = 9
    }

    /// <summary>
    /// The side of an element a contact is drawn on: Horizontal on the top or bottom edge,
    /// Vertical on the left or right edge (for top-to-bottom flow).
    /// </summary>
    public enum ContactOrientation
    {
        Horizontal = 0,
        Vertical = 1
    }

    /// <summary>
    /// Whether a flowchart contact receives or gives the flow.
    /// </summary>
    public enum FunctionIOType
    {
        Input = 0,
        Output = 1
    }

    /// <summary>
    /// The role of a flowchart contact: an ordinary link, a go-to-label link whose caption names
    /// its destination, or the moving end of an arrow being dragged.
    /// </summary>
    public enum ContactType
    {
        NormalContact = 0,
        GoToLabelContact = 1,
        MovingContact = 2
    }
}
