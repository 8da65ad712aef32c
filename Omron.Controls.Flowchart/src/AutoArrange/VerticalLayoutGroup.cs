using System.Drawing;
using Omron.Controls.Flowchart.Elements;

namespace Omron.Controls.Flowchart.AutoArrange
{
    /// <summary>
    /// A layout group that represents the layout of Parent and its child elements.
    /// </summary>
    /// <remarks>
    /// A layout group is used for vertical layout as opposed to the horizontal layout.
    /// </remarks>
    internal class VerticalLayoutGroup : LayoutGroup
    {
        #region Construction

        /// <summary>
        /// Initialise new instances of the VerticalLayoutGroup class.
        /// </summary>
        /// <param name="parent">Parent element</param>
        public VerticalLayoutGroup(FlowchartElement parent) : base(parent)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Positions the child area.
        /// </summary>
        /// <param name="hint">The hint.</param>
        /// <param name="childAreaSize">Size of the child area.</param>
        /// <returns>The rectangle representing the area.</returns>
        protected override Rectangle PositionChildArea(ContactLayoutHint hint, Size childAreaSize)
        {
            if (hint == ContactLayoutHint.Default)
            {
                // With the default hint the child area sits at the origin, not relative to the
                // parent.
                return new Rectangle(0, 0, childAreaSize.Width, childAreaSize.Height);
            }

            Point location;
            Point parentLocation = Parent.Location;
            Size parentSize = Parent.Size;

            switch (hint)
            {
                case ContactLayoutHint.South:
                    // South centres the children horizontally under the parent, 50 pixels below
                    // its bottom edge.
                    location = new Point(parentLocation.X + (parentSize.Width / 2) - (childAreaSize.Width / 2),
                        parentLocation.Y + parentSize.Height + 50);

                    break;

                case ContactLayoutHint.Southeast:
                    // Southeast places the children's top left corner 50 pixels right of and 50
                    // pixels below the parent.
                    location = new Point(parentLocation.X + parentSize.Width + 50,
                        parentLocation.Y + parentSize.Height + 50);

                    break;

                case ContactLayoutHint.East:
                    // East places the children 50 pixels to the right, centred vertically; for a
                    // parent 40 high and children 100 high, Y is parent Y + 20 - 50.
                    location = new Point(parentLocation.X + parentSize.Width + 50,
                        parentLocation.Y + (parentSize.Height / 2) - (childAreaSize.Height / 2));

                    break;

                default:
                    // Every other hint, including North and West, falls back to the South
                    // placement.
                    location = new Point(parentLocation.X + (parentSize.Width / 2) - (childAreaSize.Width / 2),
                        parentLocation.Y + parentSize.Height + 50);

                    break;
            }

            return new Rectangle(location, childAreaSize);
        }

        /// <summary>
        /// Gets the layout shift.
        /// </summary>
        /// <param name="hint">The hint.</param>
        /// <returns>The shift.</returns>
        protected override Point GetLayoutShift(ContactLayoutHint hint)
        {
            // The two switches combine vertical and horizontal parts independently; Southeast
            // gives (30, 30) and West gives (-30, 0).
            int xShift = 0;
            int yShift = 0;

            if (hint == ContactLayoutHint.Default)
            {
                return new Point(0, 0);
            }

            switch (hint)
            {
                case ContactLayoutHint.North:
                case ContactLayoutHint.Northeast:
                case ContactLayoutHint.Northwest:
                    yShift = -30;
                    break;

                case ContactLayoutHint.Southeast:
                case ContactLayoutHint.South:
                case ContactLayoutHint.Southwest:
                    yShift = 30;
                    break;
            }

            switch (hint)
            {
                case ContactLayoutHint.Southwest:
                case ContactLayoutHint.West:
                case ContactLayoutHint.Northwest:
                    xShift = -30;
                    break;

                case ContactLayoutHint.Northeast:
                case ContactLayoutHint.East:
                case ContactLayoutHint.Southeast:
                    xShift = 30;
                    break;
            }

            return new Point(xShift, yShift);
        }

        /// <summary>
        /// Determines whether the child elements are arranged vertically.
        /// </summary>
        /// <param name="hint">The hint.</param>
        /// <returns>true if the children are spaced vertically, otherwise false.</returns>
        protected override bool SpreadChildrenVertically(ContactLayoutHint hint)
        {
            // Children to the side of the parent are stacked vertically; all other hints spread
            // them horizontally.
            switch (hint)
            {
                case ContactLayoutHint.East:
                case ContactLayoutHint.West:
                    return true;

                default:
                    return false;
            }
        }

        #endregion
    }
}
