/*
 * Supplies the placement rules a LayoutGroup uses when it arranges the elements attached to one
 * contact of a parent element. These rules decide where the block of children sits relative to the
 * parent, how far it is nudged, and whether the children are stacked vertically. Each rule is
 * picked by the contact's ContactLayoutHint, and every offset is measured from the parent's
 * current Location and Size.
 */
using System.Drawing;
using Omron.Controls.Flowchart.Elements;

namespace Omron.Controls.Flowchart.AutoArrange
{
    internal class HorizontalLayoutGroup : LayoutGroup
    {
        #region Construction

        /// <summary>
        /// Initialises a new instance of the <see cref="HorizontalLayoutGroup"/> class.
        /// </summary>
        /// <param name="parent">
        /// The parent <see cref="FlowchartElement"/> around which the group is to be laid out.
        /// </param>
        public HorizontalLayoutGroup(FlowchartElement parent)
            : base(parent)
        {
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// With no hint the child area stays at the origin, sized but not placed. Otherwise it
        /// keeps a 50-pixel gap from the parent. For example, a parent at (100,50) of size 80×40
        /// with a 200×120 child area gives (230,10) for South, (230,140) for Southeast and (40,140)
        /// for East.
        /// </summary>
        protected override Rectangle PositionChildArea(ContactLayoutHint hint, Size childAreaSize)
        {
            if (hint == ContactLayoutHint.None)
            {
                return new Rectangle(0, 0, childAreaSize.Width, childAreaSize.Height);
            }

            Point childAreaPosition;
            Point location = Parent.Location;
            Size size = Parent.Size;

            switch (hint)
            {
                // South puts the area to the right of the parent, centred on the parent's vertical
                // midpoint.
                case ContactLayoutHint.South:
                    childAreaPosition = new Point(
                        location.X + size.Width + 50,
                        location.Y + (size.Height / 2) - (childAreaSize.Height / 2)
                    );

                    break;
                case ContactLayoutHint.Southeast:
                    childAreaPosition = new Point(
                        location.X + size.Width + 50,
                        location.Y + size.Height + 50
                    );

                    break;
                // East puts the area below the parent, centred on the parent's horizontal
                // midpoint.
                case ContactLayoutHint.East:
                    childAreaPosition = new Point(
                        location.X + (size.Width / 2) - (childAreaSize.Width / 2),
                        location.Y + size.Height + 50
                    );

                    break;
                // Every other hint falls back to the same right-hand, vertically centred placement
                // as South.
                default:
                    childAreaPosition = new Point(
                        location.X + size.Width + 50,
                        location.Y + (size.Height / 2) - (childAreaSize.Height / 2)
                    );

                    break;
            }

            return new Rectangle(childAreaPosition, childAreaSize);
        }

        /// <summary>
        /// The horizontal and vertical parts come from two independent switches, so compound hints
        /// combine both: Southeast gives (30,30), Northwest (-30,-30), East (0,30) and North
        /// (-30,0).
        /// </summary>
        protected override Point GetLayoutShift(ContactLayoutHint hint)
        {
            int xVal = 0;
            int yVal = 0;

            // None gives no shift; hints that neither switch matches also end up at (0,0).
            if (hint == ContactLayoutHint.None)
            {
                return new Point(xVal, yVal);
            }

            switch (hint)
            {
                case ContactLayoutHint.North:
                case ContactLayoutHint.Northeast:
                case ContactLayoutHint.Northwest:
                    xVal = -30;
                    break;
                case ContactLayoutHint.Southeast:
                case ContactLayoutHint.South:
                case ContactLayoutHint.Southwest:
                    xVal = 30;
                    break;
            }

            switch (hint)
            {
                case ContactLayoutHint.Southwest:
                case ContactLayoutHint.West:
                case ContactLayoutHint.Northwest:
                    yVal = -30;
                    break;
                case ContactLayoutHint.Northeast:
                case ContactLayoutHint.East:
                case ContactLayoutHint.Southeast:
                    yVal = 30;
                    break;
            }

            return new Point(xVal, yVal);
        }

        /// <summary>
        /// Only East and West turn off vertical spreading; None and every other hint return true.
        /// </summary>
        protected override bool SpreadChildrenVertically(ContactLayoutHint hint)
        {
            if ((hint == ContactLayoutHint.East) || (hint == ContactLayoutHint.West))
            {
                return false;
            }

            return true;
        }
        #endregion
    }
}
