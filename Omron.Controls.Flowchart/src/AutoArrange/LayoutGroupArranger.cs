using System.Collections.Generic;
using System.Drawing;

using Omron.Controls.Flowchart.Elements;

namespace Omron.Controls.Flowchart.AutoArrange
{
    internal abstract class LayoutGroupArranger : IFlowchartArranger
    {
        /// <summary>
        /// The map is shared by the private methods and cleared at the start of each tree; an
        /// instance is not safe for concurrent arranging.
        /// </summary>
        private Dictionary<FlowchartElement, LayoutGroup> layoutMap = new Dictionary<FlowchartElement, LayoutGroup>();

        /// <summary>
        /// Determines how connected branches should be arranged relative to each other.
        /// </summary>
        /// <returns>
        /// A size specifying an additional (X, Y) shift between independent networks in the diagram.
        /// </returns>
        protected abstract Size GetNewTreeShift();

        /// <summary>
        /// Determines what type of layout group should be used for a given diagram element.
        /// </summary>
        /// <param name="current">The diagram element to associcate with a layout group.</param>
        /// <returns>A LayoutGroup instance.</returns>
        protected abstract LayoutGroup CreateLayoutGroup(FlowchartElement current);

        /// <summary>
        /// Performs an auto layout and returns the extent of the diagram that was layed out.
        /// </summary>
        /// <param name="firstElements">
        /// The elements that are not continuations of anything else.
        /// </param>
        /// <returns>
        /// The overall size of the laid out diagram.
        /// </returns>
        public Rectangle AutoArrange(IEnumerable<FlowchartElement> firstElements)
        {
            Point defaultStartPos = new Point(40, 40);  // Arbitrary.
            Size shift = GetNewTreeShift();

            Rectangle layedOutExtent = new Rectangle();
            foreach (FlowchartElement current in firstElements)
            {
                // Each tree is laid out in full, then moved so its top-left corner is at the
                // current start position.
                Rectangle extent = LayoutTree(current, defaultStartPos);

                // The union starts from an empty rectangle at the origin, so the result always
                // includes the point (0,0).
                layedOutExtent = Rectangle.Union(layedOutExtent, extent);

                // Only the axis with a positive shift moves, so trees are stacked side by side or
                // one below another.
                if (shift.Width > 0)
                {
                    defaultStartPos.X = extent.Right + shift.Width;
                }

                if (shift.Height > 0)
                {
                    defaultStartPos.Y = extent.Bottom + shift.Height;
                }
            }

            return layedOutExtent;
        }

        private Rectangle LayoutTree(FlowchartElement topmost, Point topLeft)
        {
            LayoutGroup group = LayoutTree(topmost);
            if (group != null)
            {
                group.Location = topLeft;
                return group.Bounds;
            }
            else
            {
                // An empty tree adds only the origin to the union, and the next start position is
                // set from its empty extent.
                return new Rectangle();
            }
        }

        private LayoutGroup LayoutTree(FlowchartElement topmost)
        {
            LinkedList<FlowchartElement> remaining = new LinkedList<FlowchartElement>();
            layoutMap.Clear();

            remaining.AddLast(topmost);
            while (remaining.Count > 0)
            {
                // The queue is used as a stack, so it works depth-first: a node is built only
                // after all its laid-out children are done.
                FlowchartElement current = remaining.First.Value;
                remaining.RemoveFirst();

                Dictionary<ContactLayoutHint, List<LayoutGroup>> childGroups = new Dictionary<ContactLayoutHint, List<LayoutGroup>>();
                List<FlowchartElement> ungroupedChildren = new List<FlowchartElement>();
                ExploreChildGroups(current, ungroupedChildren, childGroups);

                // Establish which ungrouped children does not already have an entry in the remaining work queue.
                List<FlowchartElement> childrenToAdd = new List<FlowchartElement>();
                foreach (FlowchartElement unprocessed in ungroupedChildren)
                {
                    // Skips self-links and elements already queued, so a cycle does not add the
                    // same element twice.
                    if (unprocessed != current && !remaining.Contains(unprocessed))
                    {
                        childrenToAdd.Add(unprocessed);
                    }
                }
                
                if (childrenToAdd.Count == 0)
                {
                    // Leaf found, create associated layout group.
                    current.Location = new Point(0, 0);
                    LayoutGroup group = CreateLayoutGroup(current);
                    // Layout stays suspended while the children are added; this method never sets
                    // it back.
                    group.SuspendLayout = true;

                    foreach (ContactLayoutHint hint in childGroups.Keys)
                    {
                        // Find all free groups associated with a flowchart element that is connected to a specific contact.
                        List<LayoutGroup> freeGroups =  new List<LayoutGroup>();
                        foreach (LayoutGroup addMe in childGroups[hint])
                        {
                            // A group already owned by another parent is not added again, so a
                            // shared child is placed under its first parent only.
                            if (addMe.Owner == null)
                            {
                                freeGroups.Add(addMe);
                                addMe.Owner = group;
                            }
                        }

                        group.AddChildren(hint, freeGroups);
                    }

                    layoutMap.Add(current, group);
                }
                else
                {
                    // Children still to be analysed.
                    remaining.AddFirst(current);
                    foreach (FlowchartElement unprocessed in childrenToAdd)
                    {
                        remaining.AddFirst(unprocessed);
                    }
                }
            }

            // Gives null when the top element never got a group.
            return layoutMap.ContainsKey(topmost) ? layoutMap[topmost] : null;
        }

        private void ExploreChildGroups(
            FlowchartElement current,
            List<FlowchartElement> ungroupedChildren,
            Dictionary<ContactLayoutHint, List<LayoutGroup>> childGroups)
        {
            foreach (FlowchartContact contact in current.Contacts)
            {
                // Only continuing outputs with a layout hint are laid out.
                if (contact.IsContinuingOutput)
                {
                    ContactLayoutHint hint = contact.LayoutHint;
                    // Outputs with no hint are ignored, so their targets are neither grouped nor
                    // queued.
                    if (hint != ContactLayoutHint.None)
                    {
                        // Cache child elements.
                        ICollection<FlowchartElement> childElements = contact.ConnectedElements;

                        // Get the group for these children.
                        foreach (FlowchartElement flowchartElement in childElements)
                        {
                            if (!layoutMap.ContainsKey(flowchartElement))
                            {
                                // The child has not been laid out yet.
                                ungroupedChildren.Add(flowchartElement);
                            }
                            else
                            {
                                List<LayoutGroup> groups;
                                if (childGroups.ContainsKey(hint))
                                {
                                    groups = childGroups[hint];
                                }
                                else
                                {
                                    groups = new List<LayoutGroup>();
                                    childGroups.Add(hint, groups);
                                }

                                groups.Add(layoutMap[flowchartElement]);
                            }
                        }
                    }
                }
            }
        }
    }
}
