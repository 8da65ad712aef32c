using System;
using System.Collections.Generic;
using System.Linq;
using Omron.Controls.Flowchart.Elements;
using System.Drawing;

namespace Omron.Controls.Flowchart.AutoArrange
{
    /// <summary>
    /// Controls the layout calculation of a group of <see cref="FlowchartElement">FlowchartElements</see>. When a contact is being laid-out, auto-arrange creates a series 
    /// of LayoutGroups -- one for the anchor contact and one for each child.
    /// </summary>
    abstract class LayoutGroup
    {
        #region LayoutGroup API

           /// <summary>
           /// Gets the position of the group.
           /// </summary>
           public Rectangle Bounds
           {
               get
               {
                   return areaCovered.Bounds;
               }
           }
           /// <summary>
           /// Gets or sets the position of the group.
           /// </summary>
           public Point Location
           {
               get
               {
                   Rectangle r = areaCovered.Bounds;

                   return new Point(r.X, r.Y);
               }
               set
               {
                   Point currentLocation = Location;

                   // Moving to a new location is done as an offset by the difference. From (10,
                   // 20) to (50, 20) this is Offset(40, 0), which moves every member.
                   Offset(value.X - currentLocation.X, value.Y - currentLocation.Y);
               }
           }
           /// <summary>
           /// Gets the size of the group.
           /// </summary>
           public Size Size
           {
               get
               {
                   return Bounds.Size;
               }
           }
           /// <summary>
           /// Gets or sets the owner of the group.
           /// </summary>
           public LayoutGroup Owner
           {
               get { return owner; }
               set { owner = value; }
           }
           /// <summary>
           /// This is the element that contains the children that are passed to <see cref="AddChildren"/>. For example, if you are laying-out the   
           /// children of two contact's (A and B), then there should be three LayoutGroup's -- one for parent, one for A's children and one for B's children.
           /// </summary>
           public FlowchartElement Parent
           {
               get { return parent; }
           }
           /// <summary>
           /// When true, the LayoutGroup will not result in any actual moving of elements.
           /// </summary>
           public bool SuspendLayout
           {
               get;
               set;
           }
           /// <summary>
           /// Adds members to the group in the given direction of the original parent element.
           /// </summary>
           /// <param name="direction">Description of the layout of the members (ie: are they to the left or below...)</param>
           /// <param name="childGroups">Layout details for each member.</param>
           public void AddChildren(ContactLayoutHint direction, List<LayoutGroup> childGroups)
           {
               // This is the step used to push the child area off anything this group already
               // covers.
               Point shift = GetLayoutShift(direction);
               bool vertical = SpreadChildrenVertically(direction);
               Size childrenSize = new Size(0,0);
               Size childSize;
               // The gaps fall between children, so 3 children give 2 gaps (20 px extra). An empty
               // list gives 0 gaps and a zero-sized child area.
               int gapCount = Math.Max(0, childGroups.Count - 1);

               // calculate how big is the group of childGroups
               if (vertical)
               {
                   // [0] [!] [!] [!] -- children are stacked vertically
                   foreach (LayoutGroup childGroup in childGroups)
                   {
                       childSize = childGroup.Size;

                       childrenSize.Height += childSize.Height;

                       if (childSize.Width > childrenSize.Width)
                       {
                           childrenSize.Width = childSize.Width;
                       }
                   }

                   // add height to separate elements
                   childrenSize.Height += 10 * gapCount;
               }
               else
               {
                   // [0][!][!][!] -- children are side-by-side

                   foreach (LayoutGroup childGroup in childGroups)
                   {
                       childSize = childGroup.Size;

                       childrenSize.Width += childSize.Width;

                       if (childSize.Height > childrenSize.Height)
                       {
                           childrenSize.Height = childSize.Height;
                       }
                   }

                   // add width to separate elements
                   childrenSize.Width += 10 * gapCount;
               }

               // place childGroups
               Size currentSize;
               // The subclass decides where the area starts relative to this group. The loop below
               // only pushes it further along the shift.
               Rectangle childArea = PositionChildArea(direction, childrenSize);

               // shift the childArea until we find an area that does not overlap anything already in this group
               while (areaCovered.IntersectsWith(childArea))
               {
                   // GetLayoutShift must return a non-zero step that eventually carries the child
                   // area clear of everything covered, or this loop never ends. Rectangles already
                   // merged from earlier AddChildren calls count as covered too.
                   childArea.Offset(shift);
               }

               int nextX = childArea.X;
               int nextY = childArea.Y;

               foreach (LayoutGroup childGroup in childGroups)
               {
                   currentSize = childGroup.Size;

                   // Each child is centred across the child area. For a vertical stack with an
                   // area 100 wide and a child 40 wide, the child's x is nextX + 50 - 20 = nextX +
                   // 30.
                   if (vertical)
                   {
                       // position the child horizontally centered in the child area
                       childGroup.Location = new Point(nextX + childArea.Width / 2 - currentSize.Width / 2, nextY);

                       // move down for the next child
                       nextY += 10 + currentSize.Height;
                   }
                   else
                   {
                       // position the child vertically centered in the child area
                       childGroup.Location = new Point(nextX, nextY + childArea.Height / 2 - currentSize.Height / 2);

                       // move right for the next child
                       nextX += 10 + currentSize.Width;
                   }

                   // move contents of childGroup to the parent
                   this.members.AddRange(childGroup.members);
                   // Merging the child's rectangles means later AddChildren calls on this group
                   // steer around them. Merging its members means a later Offset of this group
                   // moves these children as well. Both happen after the child has been
                   // positioned, so the stored positions are the final ones.
                   this.areaCovered.AddRange(childGroup.areaCovered);
               }

           }
           /// <summary>
           /// Offsets the group's contents by the specified amount
           /// </summary>
           /// <param name="x">the amount to offset the x position.</param>
           /// <param name="y">the amount to offset the y position.</param>
           public void Offset(int x, int y)
           {
               Point p;

               foreach (FlowchartElement element in members)
               {
                   p = element.Location;
                   p.Offset(x, y);

                   // The flag is copied before Location is assigned, so the element sees it when
                   // the move happens.
                   element.SuspendLayout = this.SuspendLayout;
                   element.Location = p;
               }

               // The covered area is shifted along with the elements so that later overlap tests
               // match where the elements now are.
               areaCovered.Offset(x, y);
           }
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="LayoutGroup"/> class.
        /// </summary>
        /// <param name="parent">the parent element of this group.</param>
        public LayoutGroup(FlowchartElement parent)
        {
            this.parent = parent;
            // The parent is always the first member, and its rectangle is the first covered area.
            // Children are placed so they do not overlap it.
            members.Add(parent);
            areaCovered.Add(new Rectangle(parent.Location, parent.Size));
        }

        /// <summary>
        /// Calculates how many pixels to shift the child group before it is been laid-out.
        /// </summary>
        /// <param name="hint">a description where the child will be placed.</param>
        protected abstract Point GetLayoutShift(ContactLayoutHint hint);
        /// <summary>
        /// Calculates the <see cref="Rectangle"/> in which the children are to be placed.
        /// </summary>
        /// <param name="hint">a description where the child will be placed.</param>
        /// <param name="childAreaSize">the size of the entire child area.</param>
        protected abstract Rectangle PositionChildArea(ContactLayoutHint hint, Size childAreaSize);
        /// <summary>
        /// If true, the children are stacked vertically. If false, the children are lined horzontally.
        /// </summary>
        /// <param name="hint">a description where the child will be placed.</param>
        protected abstract bool SpreadChildrenVertically(ContactLayoutHint hint);

        #region Private Member Data

        private FlowchartElement parent;
        private LayoutGroup owner;
        private List<FlowchartElement> members = new List<FlowchartElement>();
        private RectangleCollection areaCovered = new RectangleCollection();


        #endregion
    }
}
