namespace Omron.Controls.Flowchart.AutoArrange
{
    using System.Collections.Generic;
    using System.Drawing;

    /// <summary>
    /// The rectangles covered by a layout group.
    /// </summary>
    internal class RectangleCollection : List<Rectangle>
    {
        /// <summary>
        /// Gets the smallest rectangle that contains every rectangle of the collection, or an
        /// empty rectangle when the collection is empty.
        /// </summary>
        public Rectangle Bounds
        {
            get
            {
                if (Count == 0)
                {
                    return Rectangle.Empty;
                }

                Rectangle bounds = this[0];
                for (int i = 1; i < Count; i++)
                {
                    bounds = Rectangle.Union(bounds, this[i]);
                }

                return bounds;
            }
        }

        /// <summary>
        /// Tells whether any rectangle of the collection overlaps the given one.
        /// </summary>
        public bool IntersectsWith(Rectangle rect)
        {
            foreach (Rectangle covered in this)
            {
                if (covered.IntersectsWith(rect))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Moves every rectangle of the collection by the given amount.
        /// </summary>
        public void Offset(int x, int y)
        {
            for (int i = 0; i < Count; i++)
            {
                Rectangle moved = this[i];
                moved.Offset(x, y);
                this[i] = moved;
            }
        }
    }
}
