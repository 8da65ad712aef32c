/*
 * Keeps the current selection of diagram elements in an ordered linked list and applies group
 * edits to it: dragging, moving, mouse and keyboard resizing, grid snapping, alignment, spacing,
 * pinning and locking. Most group edits use the first node of the list as the anchor that the
 * other elements copy or are measured from. That makes the order from AddFirst and AddLast
 * significant. Moves and alignments skip elements that are not Relocatable or are Locked or
 * Pinned, while resizes check only CanResize. All changes go through each element's Location, Size
 * or Resize, and most edits then call Invalidate on the elements they touch.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using Omron.Controls.DiagramEditor.Interfaces;

namespace Omron.Controls.DiagramEditor
{
    /// <summary>
    /// Non-generic enumerable wrapper around the selection list; enumerating it walks the list from
    /// the anchor (first node) to the last added-at-end element.
    /// </summary>
    internal class SelectedElementsMngt : System.Collections.IEnumerable
    {
        /// <summary>
        /// Order matters: the first node is the anchor for alignment, size matching, dragging and
        /// spacing. Nothing here prevents the same element from being added twice.
        /// </summary>
        private LinkedList<IDiagramElement> selectedElements = new LinkedList<IDiagramElement>();
        /// <summary>
        /// Comparers passed to SortLocation; XComparer orders elements for the horizontal spacing
        /// edits and YComparer for the vertical ones.
        /// </summary>
        System.Collections.IComparer XComparer = new XOrderComparer();
        System.Collections.IComparer YComparer = new YOrderComparer();

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumerates the live list, so adding or removing selection entries during a foreach
            // over this object makes LinkedList's enumerator throw InvalidOperationException.
            return selectedElements.GetEnumerator();
        }

        /// <summary>
        /// Exposes the live list itself, not a copy; changes made through it change the selection
        /// directly.
        /// </summary>
        public LinkedList<IDiagramElement> SelectedElements
        {
            get { return selectedElements; }
        }

        public int Count
        {
            get { return selectedElements.Count; }
        }

        /// <summary>
        /// The caller must ensure Count &gt; 0: on an empty list LinkedList.First is null and
        /// reading Value throws NullReferenceException.
        /// </summary>
        public IDiagramElement First
        {
            get { return selectedElements.First.Value; }
        }

        /// <summary>
        /// Returns null instead of throwing when the selection has fewer than two elements.
        /// </summary>
        public IDiagramElement Second
        {
            get
            {
                if (selectedElements.Count > 1)
                    return selectedElements.First.Next.Value;

                return null;
            }
        }

        /// <summary>
        /// Copies the references into a new List, so callers can change the selection while
        /// iterating the snapshot; the elements themselves are shared, not cloned.
        /// </summary>
        internal List<IDiagramElement> GetElements()
        {
            List<IDiagramElement> elements = new List<IDiagramElement>();
            foreach (IDiagramElement element in selectedElements)
                elements.Add(element);
            return elements;
        }

        internal void AddLast(IDiagramElement element)
        {
            selectedElements.AddLast(element);
        }

        /// <summary>
        /// Putting an element at the front makes it the new anchor for every anchor-based edit.
        /// </summary>
        internal void AddFirst(IDiagramElement element)
        {
            selectedElements.AddFirst(element);
        }

        internal void Clear()
        {
            selectedElements.Clear();
        }

        internal LinkedListNode<IDiagramElement> Find(IDiagramElement element)
        {
            return selectedElements.Find(element);
        }

        /// <summary>
        /// Removes only the first matching node and returns false when the element is not selected.
        /// </summary>
        internal bool Remove(IDiagramElement element)
        {
            return selectedElements.Remove(element);
        }

        internal void Invalidate()
        {
            foreach (IDiagramElement element in selectedElements)
                element.Invalidate();
        }

        internal bool Contains(IDiagramElement element)
        {
            return selectedElements.Contains(element);
        }

        /// <summary>
        /// Invalidates every element before clearing the list, because after Clear the elements are
        /// no longer reachable from here to be redrawn.
        /// </summary>
        internal void ClearCurrentSelection()
        {
            foreach (IDiagramElement element in selectedElements)
                element.Invalidate();

            selectedElements.Clear();
        }

        /// <summary>
        /// Drags the selection so the anchor's top-left lands at the mouse position minus the click
        /// offset inside it. Every movable element then shifts by that same delta. Example: anchor
        /// at (100,50), offset (10,5), mouse at (130,70) gives target (120,65), delta (-20,-15), so
        /// each element moves by (+20,+15). The list must be non-empty. No Invalidate is issued
        /// here.
        /// </summary>
        internal void PositionElements(Point mouseClick, int clickOffsetX, int clickOffsetY)
        {
            IDiagramElement el = selectedElements.First.Value;

            // A locked or pinned anchor holds the whole group still, even if other elements could
            // move.
            if (el.Locked || el.Pinned)
                return;

            int deltaX = el.Location.X - (mouseClick.X - clickOffsetX);
            int deltaY = el.Location.Y - (mouseClick.Y - clickOffsetY);

            foreach (IDiagramElement e in selectedElements)
            {
                if (e.Relocatable)
                    if (!e.Locked && !e.Pinned)
                    {
                        Point p = e.Location;
                        p = new Point(p.X - deltaX, e.Location.Y - deltaY);
                        e.Location = p;
                    }
            }
        }

        /// <summary>
        /// Shifts each movable element by the given offset. The return value is false only for an
        /// empty selection; it is true even when every element was locked, pinned or not
        /// relocatable.
        /// </summary>
        internal bool MoveElements(int x, int y)
        {
            if (selectedElements.Count <= 0)
                return false;

            foreach (IDiagramElement element in selectedElements)
            {
                if (element.Relocatable)
                    if (!element.Locked && !element.Pinned)
                    {
                        element.Location = new Point(element.Location.X + x, element.Location.Y + y);
                        element.Invalidate();
                    }
            }

            return true;
        }

        /// <summary>
        /// Turns a mouse drag on a grab handle into whole-grid-cell steps. For left handles the
        /// width grows when the cursor moves left, and for right handles when it moves right. Top
        /// and bottom handles map the same way to height. X and Y are tested independently, so a
        /// corner handle can step both axes in one call. Example: grid 10, lastPoint.X 100,
        /// thisPoint.X 112 on MiddleRight gives ResizeWidthToGrid(10, true, false), and lastPoint.X
        /// becomes 112.
        /// </summary>
        internal void ResizeElementsToGrid(Size gridSize, Point thisPoint, ref Point lastPoint, GrabHandle hitHandle)
        {
            // Acts only when the cursor has moved at least one grid cell since lastPoint. Smaller
            // moves build up until a full cell is reached; lastPoint is moved only when a step is
            // applied.
            if (Math.Abs(thisPoint.X - lastPoint.X) >= gridSize.Width)
            {
                // TopMiddle, BottomMiddle, Center and None match no case here, yet lastPoint.X is
                // still updated below.
                switch (hitHandle)
                {
                    case GrabHandle.TopLeft:
                    case GrabHandle.MiddleLeft:
                    case GrabHandle.BottomLeft:
                        ResizeWidthToGrid(gridSize.Width, thisPoint.X < lastPoint.X, true);
                        break;
                    case GrabHandle.TopRight:
                    case GrabHandle.MiddleRight:
                    case GrabHandle.BottomRight:
                        ResizeWidthToGrid(gridSize.Width, thisPoint.X > lastPoint.X, false);
                        break;
                }

                // Resets to the cursor, not to lastPoint plus one cell, so any extra movement
                // beyond one cell is dropped: a 15-pixel move on a 10-pixel grid applies one step
                // and discards the other 5.
                lastPoint.X = thisPoint.X;
            }

            if (Math.Abs(thisPoint.Y - lastPoint.Y) >= gridSize.Height)
            {
                switch (hitHandle)
                {
                    case GrabHandle.BottomLeft:
                    case GrabHandle.BottomMiddle:
                    case GrabHandle.BottomRight:
                        ResizeHeightToGrid(gridSize.Height, thisPoint.Y > lastPoint.Y, false);
                        break;
                    case GrabHandle.TopLeft:
                    case GrabHandle.TopMiddle:
                    case GrabHandle.TopRight:
                        ResizeHeightToGrid(gridSize.Height, thisPoint.Y < lastPoint.Y, true);
                        break;
                }

                lastPoint.Y = thisPoint.Y;
            }
        }

        /// <summary>
        /// Freehand mouse resize. delta is the mouse position relative to the anchor's top-left.
        /// The click offsets hold the previous mouse position relative to that corner. Left and top
        /// handles use delta directly, because the edge follows the mouse. Right and bottom handles
        /// use delta minus offset, which is the movement since the last call. The offsets are
        /// rewritten afterwards so the next call stays incremental. The same delta and offset are
        /// applied to every resizable element.
        /// </summary>
        internal void ResizeElements(Point mouseClick, ref int clickOffsetX, ref int clickOffsetY, GrabHandle hitHandle)
        {
            if (selectedElements.Count == 0)
                return;

            IDiagramElement el = selectedElements.First.Value;
            Point delta = new Point(mouseClick.X - el.Location.X, mouseClick.Y - el.Location.Y);

            foreach (IDiagramElement e in selectedElements)
            {
                if (e.CanResize())
                    ResizeElement(e, delta, new Point(clickOffsetX, clickOffsetY), hitHandle);
            }

            // Recomputed after resizing so the offsets are measured from the anchor's new
            // location; for left and top handles the anchor has moved, so using the old location
            // would double-count the move next time. Example: BottomRight, anchor at (100,100),
            // offset (50,40), mouse (160,150) gives delta (60,50), growth (10,10), new offsets
            // (60,50).
            clickOffsetX = mouseClick.X - el.Location.X;
            clickOffsetY = mouseClick.Y - el.Location.Y;
        }

        /// <summary>
        /// Builds the new bounds for one element and applies them with a single Resize call. Each
        /// axis changes only if the result stays at or above minSize; otherwise that axis keeps its
        /// old value rather than being clamped. Example: width 8 and a left-handle delta.X of 4
        /// would give 4 &lt; 5, so X and width stay as they were. None and Center still call Resize
        /// with the unchanged bounds.
        /// </summary>
        private void ResizeElement(IDiagramElement el, Point delta, Point offset, GrabHandle hitHandle)
        {
            int width;
            int height;
            int locX;
            int locY;

            locX = el.Location.X;
            locY = el.Location.Y;

            width = el.Size.Width;
            height = el.Size.Height;

            switch (hitHandle)
            {
                case GrabHandle.TopLeft:
                    // Left-side handles move the left edge by delta and shrink the width by the
                    // same amount, keeping locX + width (the right edge) fixed; top handles do the
                    // same for the bottom edge.
                    if (width - delta.X >= minSize)
                    {
                        locX += delta.X;
                        width -= delta.X;
                    }
                    if (height - delta.Y >= minSize)
                    {
                        locY += delta.Y;
                        height -= delta.Y;
                    }
                    break;
                case GrabHandle.MiddleLeft:
                    if (width - delta.X >= minSize)
                    {
                        locX += delta.X;
                        width -= delta.X;
                    }
                    break;
                case GrabHandle.BottomLeft:
                    if (width - delta.X >= minSize)
                    {
                        locX += delta.X;
                        width -= delta.X;
                    }
                    // Bottom and right handles keep the location and grow by the mouse movement
                    // since the last call (delta minus the stored offset).
                    if (height + delta.Y - offset.Y >= minSize)
                    {
                        height += (delta.Y - offset.Y);
                    }
                    break;
                case GrabHandle.TopMiddle:
                    if (height - delta.Y >= minSize)
                    {
                        locY += delta.Y;
                        height -= delta.Y;
                    }
                    break;
                case GrabHandle.BottomMiddle:
                    if (height + delta.Y - offset.Y >= minSize)
                    {
                        height += (delta.Y - offset.Y);
                    }
                    break;
                case GrabHandle.TopRight:
                    if (width + delta.X - offset.X >= minSize)
                    {
                        width += (delta.X - offset.X);
                    }
                    if (height - delta.Y >= minSize)
                    {
                        locY += delta.Y;
                        height -= delta.Y;
                    }
                    break;
                case GrabHandle.MiddleRight:
                    if (width + delta.X - offset.X >= minSize)
                    {
                        width += (delta.X - offset.X);
                    }
                    break;
                case GrabHandle.BottomRight:
                    if (width + delta.X - offset.X >= minSize)
                    {
                        width += (delta.X - offset.X);
                    }
                    if (height + delta.Y - offset.Y >= minSize)
                    {
                        height += (delta.Y - offset.Y);
                    }
                    break;
                case GrabHandle.None:
                case GrabHandle.Center:
                    //Do nothing
                    break;
            }
            el.Resize(new Point(locX, locY), new Size(width, height));
        }

        /// <summary>
        /// Gives every resizable element the anchor's width, but at least minSize; heights are
        /// kept. At least two selected elements are required. The anchor is resized too if it can
        /// be, which matters only when its width is below minSize.
        /// </summary>
        internal bool ResizeElementsWidth()
        {
            if (selectedElements.Count < 2)
                return false;

            IDiagramElement el = selectedElements.First.Value;

            foreach (IDiagramElement e in selectedElements)
            {
                if (e.CanResize())
                {
                    e.Size = new Size(Math.Max(el.Size.Width, minSize), e.Size.Height);
                    e.Invalidate();
                }
            }

            return true;
        }

        /// <summary>
        /// Same as ResizeElementsWidth for height: copies the anchor's height, at least minSize, to
        /// every resizable element and keeps widths.
        /// </summary>
        internal bool ResizeElementsHeight()
        {
            if (selectedElements.Count < 2)
                return false;

            IDiagramElement el = selectedElements.First.Value;

            foreach (IDiagramElement e in selectedElements)
            {
                if (e.CanResize())
                {
                    e.Size = new Size(e.Size.Width, Math.Max(el.Size.Height, minSize));
                    e.Invalidate();
                }
            }

            return true;
        }

        /// <summary>
        /// Copies both anchor dimensions at once, each raised to minSize if smaller.
        /// </summary>
        internal bool ResizeElementsBoth()
        {
            if (selectedElements.Count < 2)
                return false;

            IDiagramElement el = selectedElements.First.Value;

            foreach (IDiagramElement e in selectedElements)
            {
                if (e.CanResize())
                {
                    e.Size = new Size(Math.Max(el.Size.Width, minSize), Math.Max(el.Size.Height, minSize));
                    e.Invalidate();
                }
            }

            return true;
        }

        /// <summary>
        /// Snaps size and location of each resizable element to the nearest grid multiple. A
        /// remainder exactly half a cell rounds down because the test is strictly greater. Example
        /// on a grid of 10: 34 gives 30, 36 gives 40, 35 gives 30. C# % keeps the sign of a
        /// negative value, so -7 gives 0. A zero grid dimension throws DivideByZeroException.
        /// minSize is not applied, so a width of 4 on a grid of 10 becomes 0.
        /// </summary>
        internal bool SizeToGrid(Size gridSize)
        {
            if (selectedElements.Count <= 0)
                return false;

            foreach (IDiagramElement element in selectedElements)
            {
                if (element.CanResize())
                {
                    Size size = new Size();
                    int modulus;
                    modulus = element.Size.Width % gridSize.Width;
                    size.Width = element.Size.Width - modulus;
                    if (modulus > gridSize.Width / 2)
                        size.Width += gridSize.Width;

                    modulus = element.Size.Height % gridSize.Height;
                    size.Height = element.Size.Height - modulus;
                    if (modulus > gridSize.Height / 2)
                        size.Height += gridSize.Height;

                    Point location = new Point();
                    modulus = element.Location.X % gridSize.Width;
                    location.X = element.Location.X - modulus;
                    if (modulus > gridSize.Width / 2)
                        location.X += gridSize.Width;

                    modulus = element.Location.Y % gridSize.Height;
                    location.Y = element.Location.Y - modulus;
                    if (modulus > gridSize.Height / 2)
                        location.Y += gridSize.Height;

                    // Location is snapped here for any resizable element; Relocatable, Locked and
                    // Pinned are not consulted.
                    element.Size = size;
                    element.Location = location;
                    element.Invalidate();
                }
            }

            return true;
        }

        /// <summary>
        /// Grows or shrinks every resizable element by a fixed amount, clamped to minSize, and
        /// keeps its location, so only the right and bottom edges move. Example: width 7 with
        /// deltaWidth -5 gives Max(2, 5) = 5.
        /// </summary>
        internal bool ResizeElements(int deltaWidth, int deltaHeight)
        {
            if (selectedElements.Count <= 0)
                return false;

            foreach (IDiagramElement element in selectedElements)
            {
                if (element.CanResize())
                {
                    element.Size = new Size(Math.Max(element.Size.Width + deltaWidth, minSize), Math.Max(element.Size.Height + deltaHeight, minSize));
                    element.Invalidate();
                }
            }

            return true;
        }

        /// <summary>
        /// Moves the right and bottom edges (location plus size) to the next grid line in the
        /// direction of the sign, keeping the location. Example for x = 10: a right edge at 23
        /// gives a step of 7 and lands on 30. For x = -10 the step is -3 and the edge lands on 20.
        /// Sizes never drop below one cell (|x| or |y|). There is no empty-selection check, and the
        /// result is true regardless.
        /// </summary>
        internal bool ResizeToGrid(int x, int y)
        {
            foreach (IDiagramElement element in selectedElements)
            {
                if (element.CanResize())
                {
                    Size size = new Size();

                    int stepX = 0;
                    if (x != 0)
                    {
                        if (x > 0)
                            stepX = x - (element.Location.X + element.Size.Width) % Math.Abs(x);
                        else
                            stepX = -((element.Location.X + element.Size.Width) % Math.Abs(x));
                    }
                    // For positive x the step is never 0 for non-negative edges. This fallback
                    // matters when x is negative and the edge is already on a line (the step
                    // becomes -x cells, a full cell back), and when x is 0 (no change).
                    if (stepX == 0)
                        stepX = x;

                    size.Width = Math.Max(element.Size.Width + stepX, Math.Abs(x));

                    int stepY = 0;
                    if (y != 0)
                    {
                        if (y > 0)
                            stepY = y - (element.Location.Y + element.Size.Height) % Math.Abs(y);
                        else
                            stepY = -((element.Location.Y + element.Size.Height) % Math.Abs(y));
                    }
                    if (stepY == 0)
                        stepY = y;

                    size.Height = Math.Max(element.Size.Height + stepY, Math.Abs(y));
                    element.Size = size;
                    element.Invalidate();
                }
            }

            return true;
        }

        /// <summary>
        /// Steps one side of each resizable element by grid cells. With left set, the step is the
        /// distance from X back to the previous grid line; otherwise it is the distance from the
        /// right edge forward to the next grid line. A step of 0 becomes one full cell. Example on
        /// grid 10 with X = 23 and width 40, growing on the left: step 3, so width becomes 43 and X
        /// becomes 20. The width never drops below one cell. A zero grid returns false.
        /// </summary>
        internal bool ResizeWidthToGrid(int width, bool incWidth, bool left)
        {
            if (width == 0)
                return false;
            foreach (IDiagramElement element in selectedElements)
            {
                if (element.CanResize())
                {
                    Point location = new Point(element.Location.X, element.Location.Y);
                    Size size = new Size(element.Size.Width, element.Size.Height);
                    int step = 0;
                    if (left)
                        step = element.Location.X % Math.Abs(width);
                    else
                        step = width - (element.Location.X + element.Size.Width) % Math.Abs(width);

                    if (step == 0)
                        step = width;

                    if (left)
                    {
                        if (incWidth)
                        {
                            size.Width = Math.Max(element.Size.Width + step, Math.Abs(width));
                            // Moves X by the actual width change after clamping, so the right edge
                            // stays put while the left edge grows.
                            location.X = element.Location.X - (size.Width - element.Size.Width);
                        }
                        else
                        {
                            size.Width = Math.Max(element.Size.Width - step, Math.Abs(width));
                            // Shrinking from the left adds the step to X and subtracts it from the
                            // width.
                            location.X = element.Location.X + step;
                        }
                    }
                    else
                    {
                        if (incWidth)
                            size.Width = Math.Max(element.Size.Width + step, Math.Abs(width));
                        else
                            size.Width = Math.Max(element.Size.Width - step, Math.Abs(width));
                    }

                    element.Location = location;
                    element.Size = size;
                    element.Invalidate();
                }
            }
            return true;
        }

        /// <summary>
        /// Mirror of ResizeWidthToGrid for the vertical axis: with top set, the step is measured
        /// from Y back to the previous grid line, otherwise from the bottom edge forward to the
        /// next line. The height keeps at least one cell.
        /// </summary>
        internal bool ResizeHeightToGrid(int height, bool incHeight, bool top)
        {
            if (height == 0)
                return false;
            foreach (IDiagramElement element in selectedElements)
            {
                if (element.CanResize())
                {
                    Point location = new Point(element.Location.X, element.Location.Y);
                    Size size = new Size(element.Size.Width, element.Size.Height);
                    int step = 0;
                    if (top)
                        step = element.Location.Y % Math.Abs(height);
                    else
                        step = height - (element.Location.Y + element.Size.Height) % Math.Abs(height);

                    if (step == 0)
                        step = height;

                    if (top)
                    {
                        if (incHeight)
                        {
                            size.Height = Math.Max(element.Size.Height + step, Math.Abs(height));
                            location.Y = element.Location.Y - (size.Height - element.Size.Height);
                        }
                        else
                        {
                            size.Height = Math.Max(element.Size.Height - step, Math.Abs(height));
                            location.Y = element.Location.Y + step;
                        }
                    }
                    else
                    {
                        if (incHeight)
                            size.Height = Math.Max(element.Size.Height + step, Math.Abs(height));
                        else
                            size.Height = Math.Max(element.Size.Height - step, Math.Abs(height));
                    }
                    element.Location = location;
                    element.Size = size;
                    element.Invalidate();
                }
            }
            return true;
        }

        // Justified alignment
        internal bool AlignTop()
        {
            // AlignTop gives each movable element the anchor's Y and keeps its X. Every element is
            // invalidated, including ones that were not moved. Fewer than two selected elements
            // returns false.
            if (selectedElements.Count < 2)
                return false;

            IDiagramElement el = selectedElements.First.Value;

            foreach (IDiagramElement e in selectedElements)
            {
                if (e.Relocatable)
                    if (!e.Locked && !e.Pinned)
                        e.Location = new Point(e.Location.X, el.Location.Y);
                e.Invalidate();
            }

            return true;
        }

        /// <summary>
        /// Matches bottom edges: Y becomes the anchor's bottom minus the element's own height.
        /// Example: anchor Y 100 with height 50 gives bottom 150, so an element of height 20 gets Y
        /// 130.
        /// </summary>
        internal bool AlignBottom()
        {
            if (selectedElements.Count < 2)
                return false;

            IDiagramElement el = selectedElements.First.Value;

            foreach (IDiagramElement e in selectedElements)
            {
                if (e.Relocatable)
                    if (!e.Locked && !e.Pinned)
                        e.Location = new Point(e.Location.X, el.Location.Y + el.Size.Height - e.Size.Height);
                e.Invalidate();
            }
            return true;
        }

        /// <summary>
        /// Gives each movable element the anchor's X and keeps its Y.
        /// </summary>
        internal bool AlignLeft()
        {
            if (selectedElements.Count < 2)
                return false;

            IDiagramElement el = selectedElements.First.Value;

            foreach (IDiagramElement e in selectedElements)
            {
                if (e.Relocatable)
                    if (!e.Locked && !e.Pinned)
                        e.Location = new Point(el.Location.X, e.Location.Y);
                e.Invalidate();
            }
            return true;
        }

        /// <summary>
        /// Matches right edges: X becomes the anchor's right edge minus the element's own width.
        /// </summary>
        internal bool AlignRight()
        {
            if (selectedElements.Count < 2)
                return false;

            IDiagramElement el = selectedElements.First.Value;

            foreach (IDiagramElement e in selectedElements)
            {
                if (e.Relocatable)
                    if (!e.Locked && !e.Pinned)
                        e.Location = new Point(el.Location.X + el.Size.Width - e.Size.Width, e.Location.Y);
                e.Invalidate();
            }
            return true;
        }

        /// <summary>
        /// Centres each movable element on the anchor's X midpoint using integer halves. Example:
        /// anchor X 100 with width 51 gives a midpoint of 125, so an element of width 21 gets X
        /// 115.
        /// </summary>
        internal bool AlignHorizontalCenters()
        {
            if (selectedElements.Count < 2)
                return false;

            IDiagramElement el = selectedElements.First.Value;

            foreach (IDiagramElement e in selectedElements)
            {
                if (e.Relocatable)
                    if (!e.Locked && !e.Pinned)
                        e.Location = new Point(el.Location.X + el.Size.Width / 2 - e.Size.Width / 2, e.Location.Y);
                e.Invalidate();
            }
            return true;
        }

        /// <summary>
        /// Centres each movable element on the anchor's Y midpoint using integer halves; X is kept.
        /// </summary>
        internal bool AlignVerticalCenters()
        {
            if (selectedElements.Count < 2)
                return false;

            IDiagramElement el = selectedElements.First.Value;

            foreach (IDiagramElement e in selectedElements)
            {
                if (e.Relocatable)
                    if (!e.Locked && !e.Pinned)
                        e.Location = new Point(e.Location.X, el.Location.Y + el.Size.Height / 2 - e.Size.Height / 2);
                e.Invalidate();
            }
            return true;
        }

        /// <summary>
        /// Rounds each movable element's location to the nearest grid multiple, using the same
        /// rounding as SizeToGrid. The selection must be non-empty, because First.Value is read
        /// before the loop. Every element is invalidated whether it moved or not.
        /// </summary>
        internal bool AlignToGrid(Size gridSize)
        {
            IDiagramElement el = selectedElements.First.Value;

            foreach (IDiagramElement element in selectedElements)
            {
                if (element.Relocatable)
                {
                    if (!element.Locked && !element.Pinned)
                    {
                        Point location = new Point();
                        int modulus;
                        modulus = element.Location.X % gridSize.Width;
                        location.X = element.Location.X - modulus;
                        if (modulus > gridSize.Width / 2)
                            location.X += gridSize.Width;

                        modulus = element.Location.Y % gridSize.Height;
                        location.Y = element.Location.Y - modulus;
                        if (modulus > gridSize.Height / 2)
                            location.Y += gridSize.Height;

                        element.Location = location;
                    }
                }
                element.Invalidate();
            }

            return true;
        }

        /// <summary>
        /// Moves each movable element to the next grid line in the direction of each sign. An
        /// element already on a line moves a full cell. Example for x = 10: X 23 goes to 30 and X
        /// 30 goes to 40. For x = -10, X 23 goes to 20 and X 20 goes to 10. A zero component leaves
        /// that coordinate unchanged.
        /// </summary>
        internal bool MoveToGrid(int x, int y)
        {
            foreach (IDiagramElement element in selectedElements)
            {
                if (element.Relocatable)
                    if (!element.Locked && !element.Pinned)
                    {
                        Point location = new Point();

                        int step = 0;
                        if (x != 0)
                        {
                            if (x > 0)
                                step = Math.Abs(x) - element.Location.X % Math.Abs(x);
                            else
                                step = -(element.Location.X % Math.Abs(x));
                        }
                        if (step == 0)
                            step = x;

                        location.X = element.Location.X + step;

                        // Reset because step still holds the X step; without it, y == 0 would
                        // apply the X step to Y.
                        step = 0;
                        if (y != 0)
                        {
                            if (y > 0)
                                step = Math.Abs(y) - element.Location.Y % Math.Abs(y);
                            else
                                step = -(element.Location.Y % Math.Abs(y));
                        }
                        if (step == 0)
                            step = y;

                        location.Y = element.Location.Y + step;
                        element.Location = location;
                    }

                element.Invalidate();
            }

            return true;
        }

        /// <summary>
        /// Spaces elements horizontally with equal gaps. At least three elements must be selected.
        /// Only relocatable elements are sorted, using XComparer. The first and last in that order
        /// stay put, and the inner ones are placed between them. A locked or pinned inner element
        /// is not moved, but its width still advances the running position, so later elements are
        /// placed as if it sat in its slot.
        /// </summary>
        internal bool HorizSpaceMakeEqual()
        {
            if (selectedElements.Count < 3)
                return false;

            ArrayList Ordered = SortLocation(XComparer);
            // The sorted list can be shorter than the selection, because non-relocatable elements
            // are left out.
            if (Ordered.Count < 2)
                return false;

            IDiagramElement el1 = (IDiagramElement)Ordered[0];
            IDiagramElement el2 = (IDiagramElement)Ordered[Ordered.Count - 1];

            int totalSpace;
            int widths;

            IDiagramElement el;
            int i;

            totalSpace = el2.Location.X - (el1.Location.X + el1.Size.Width);
            widths = 0;
            el = null;

            for (i = 1; i < Ordered.Count - 1; i++)
            {
                el = (IDiagramElement)Ordered[i];
                widths += el.Size.Width;
            }

            // The free space is split over Count - 1 gaps by integer division. Example: first at X
            // 0 with width 10, last at X 100, two inner widths of 20: (90 - 40) / 3 = 16, so the
            // inner elements go to 26 and 62. The leftover 2 pixels widen the last gap.
            int spacing = (totalSpace - widths) / (Ordered.Count - 1);
            int end = Ordered.Count - 1;

            // When the inner elements do not fit, the gap becomes 0. The loop is extended to
            // include the last element, packing everything edge to edge after the first.
            if (spacing < 0)
            {
                spacing = 0;
                end++;
            }

            int position = el1.Location.X + el1.Size.Width + spacing;
            int j;

            for (j = 1; j < end; j++)
            {
                el = (IDiagramElement)Ordered[j];
                if (!el.Locked && !el.Pinned)
                    el.Location = new Point(position, el.Location.Y);

                position += el.Size.Width + spacing;
            }

            return true;
        }


        /// <summary>
        /// Packs elements horizontally against the anchor, the first selected element, which itself
        /// does not move. If the anchor is not relocatable, IndexOf returns -1. The leftward loop
        /// is then skipped and every sorted element is packed rightward from the anchor's right
        /// edge.
        /// </summary>
        internal bool HorizSpaceConcatenate()
        {
            if (selectedElements.Count < 2)
                return false;

            ArrayList Ordered = SortLocation(XComparer);

            IDiagramElement el = selectedElements.First.Value;
            int index = Ordered.IndexOf(el);

            int i = index - 1;
            IDiagramElement el2 = null;
            int pos = el.Location.X;
            // Shapes before the anchor are packed leftward from its left edge, each ending where
            // the next begins. Locked or pinned shapes stay in place.
            while (i >= 0)
            {
                el2 = (IDiagramElement)Ordered[i--];
                if (!el2.Locked && !el2.Pinned)
                    el2.Location = new Point(pos - el2.Size.Width, el2.Location.Y);
                pos -= el2.Size.Width;
            }

            // Elements after the anchor are packed rightward from its right edge. Locked or pinned
            // elements stay put but still consume their width in pos.
            i = index + 1;
            pos = el.Location.X + el.Size.Width;
            while (i < Ordered.Count)
            {
                el2 = (IDiagramElement)Ordered[i++];
                if (!el2.Locked && !el2.Pinned)
                    el2.Location = new Point(pos, el2.Location.Y);

                pos += el2.Size.Width;
            }

            return true;
        }

        /// <summary>
        /// Widens each horizontal gap by delta relative to the anchor, and narrows it for a
        /// negative delta. Neighbours move by delta, the next ones by 2 × delta, and so on outward
        /// on both sides. Example with delta 5: the elements just left and right move 5 pixels away
        /// and the next ones 10. pos grows even past locked or pinned elements, so elements beyond
        /// them still move by their full multiple.
        /// </summary>
        internal bool HorizSpaceChange(int delta)
        {
            if (selectedElements.Count < 2)
                return false;

            ArrayList Ordered = SortLocation(XComparer);

            IDiagramElement el = selectedElements.First.Value;
            int index = Ordered.IndexOf(el);

            int i = index - 1;
            IDiagramElement el2 = null;
            int pos = delta;
            while (i >= 0)
            {
                el2 = (IDiagramElement)Ordered[i--];
                if (!el2.Locked && !el2.Pinned)
                    el2.Location = new Point(el2.Location.X - pos, el2.Location.Y);
                pos += delta;
            }

            i = index + 1;
            pos = delta;
            while (i < Ordered.Count)
            {
                el2 = (IDiagramElement)Ordered[i++];
                if (!el2.Locked && !el2.Pinned)
                    el2.Location = new Point(el2.Location.X + pos, el2.Location.Y);

                pos += delta;
            }

            return true;
        }

        /// <summary>
        /// Returns the relocatable selected elements in comparer order; Locked and Pinned are not
        /// filtered here. ArrayList.Sort is not stable, so elements the comparer ranks equal may
        /// come out in any order.
        /// </summary>
        private ArrayList SortLocation(System.Collections.IComparer Comparer)
        {
            ArrayList Ordered = new ArrayList(selectedElements.Count);

            foreach (IDiagramElement element in selectedElements)
            {
                if (element.Relocatable)
                    Ordered.Add(element);
            }
            Ordered.Sort(Comparer);

            return Ordered;
        }

        /// <summary>
        /// Vertical counterpart of HorizSpaceMakeEqual: it uses YComparer, heights and Y positions,
        /// with the same integer-division and zero-gap overflow rules.
        /// </summary>
        internal bool VertSpaceMakeEqual()
        {
            if (selectedElements.Count < 3)
                return false;

            ArrayList Ordered = SortLocation(YComparer);
            if (Ordered.Count < 2)
                return false;

            IDiagramElement el1 = (IDiagramElement)Ordered[0];
            IDiagramElement el2 = (IDiagramElement)Ordered[Ordered.Count - 1];

            int totalSpace;
            int heights;

            IDiagramElement el;
            int i;

            totalSpace = el2.Location.Y - (el1.Location.Y + el1.Size.Height);
            heights = 0;
            el = null;

            for (i = 1; i < Ordered.Count - 1; i++)
            {
                el = (IDiagramElement)Ordered[i];
                heights += el.Size.Height;
            }

            int spacing = (totalSpace - heights) / (Ordered.Count - 1);
            int end = Ordered.Count - 1;

            if (spacing < 0)
            {
                spacing = 0;
                end++;
            }

            int position = el1.Location.Y + el1.Size.Height + spacing;
            int j;

            for (j = 1; j < end; j++)
            {
                el = (IDiagramElement)Ordered[j];
                if (!el.Locked && !el.Pinned)
                    el.Location = new Point(el.Location.X, position);

                position += el.Size.Height + spacing;
            }

            return true;
        }


        /// <summary>
        /// Vertical counterpart of HorizSpaceConcatenate: elements are stacked above and below the
        /// anchor in YComparer order, and the same -1 index case applies when the anchor is not
        /// relocatable.
        /// </summary>
        internal bool VertSpaceConcatenate()
        {
            if (selectedElements.Count < 2)
                return false;

            ArrayList Ordered = SortLocation(YComparer);

            IDiagramElement el = selectedElements.First.Value;
            int index = Ordered.IndexOf(el);

            int i = index - 1;
            IDiagramElement el2 = null;
            int pos = el.Location.Y;
            while (i >= 0)
            {
                el2 = (IDiagramElement)Ordered[i--];
                if (!el2.Locked && !el2.Pinned)
                    el2.Location = new Point(el2.Location.X, pos - el2.Size.Height);
                pos -= el2.Size.Height;
            }

            i = index + 1;
            pos = el.Location.Y + el.Size.Height;
            while (i < Ordered.Count)
            {
                el2 = (IDiagramElement)Ordered[i++];
                if (!el2.Locked && !el2.Pinned)
                    el2.Location = new Point(el2.Location.X, pos);

                pos += el2.Size.Height;
            }

            return true;
        }

        /// <summary>
        /// Vertical counterpart of HorizSpaceChange: gaps grow by delta per step away from the
        /// anchor, in YComparer order.
        /// </summary>
        internal bool VertSpaceChange(int delta)
        {
            if (selectedElements.Count < 2)
                return false;

            ArrayList Ordered = SortLocation(YComparer);

            IDiagramElement el = selectedElements.First.Value;
            int index = Ordered.IndexOf(el);

            int i = index - 1;
            IDiagramElement el2 = null;
            int pos = delta;
            while (i >= 0)
            {
                el2 = (IDiagramElement)Ordered[i--];
                if (!el2.Locked && !el2.Pinned)
                    el2.Location = new Point(el2.Location.X, el2.Location.Y - pos);
                pos += delta;
            }

            i = index + 1;
            pos = delta;
            while (i < Ordered.Count)
            {
                el2 = (IDiagramElement)Ordered[i++];
                if (!el2.Locked && !el2.Pinned)
                    el2.Location = new Point(el2.Location.X, el2.Location.Y + pos);

                pos += delta;
            }

            return true;
        }

        /// <summary>
        /// Static and writable, so it is shared by every instance. It is the lower bound for mouse
        /// resizing, size matching and fixed-amount resizing. The grid resizes use one grid cell as
        /// their floor instead, and SizeToGrid applies no floor.
        /// </summary>
        public static int minSize = 5;

        /// <summary>
        /// True if any selected element is pinnable; an empty selection gives false.
        /// </summary>
        internal bool CanPin()
        {
            foreach (IDiagramElement e in selectedElements)
            {
                if (e.Pinnable)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Toggles each pinnable element on its own, so a mixed selection flips both ways: one
        /// pinned and one unpinned element swap states. The result is true for any non-empty
        /// selection, even if nothing was pinnable.
        /// </summary>
        internal bool PinElements()
        {
            if (selectedElements.Count < 1)
                return false;

            foreach (IDiagramElement e in selectedElements)
            {
                if (e.Pinnable)
                {
                    e.Pinned = !e.Pinned;
                    e.Invalidate();
                }
            }

            return true;
        }

        /// <summary>
        /// True if any selected element is lockable; false on an empty selection.
        /// </summary>
        internal bool CanLock()
        {
            foreach (IDiagramElement e in selectedElements)
            {
                if (e.Lockable)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Toggles Locked per lockable element rather than setting one shared state, so mixed
        /// selections swap states; the result is true for any non-empty selection.
        /// </summary>
        internal bool LockElements()
        {
            if (selectedElements.Count < 1)
                return false;

            foreach (IDiagramElement e in selectedElements)
            {
                if (e.Lockable)
                {
                    e.Locked = !e.Locked;
                    e.Invalidate();
                }
            }

            return true;
        }
    }
}
