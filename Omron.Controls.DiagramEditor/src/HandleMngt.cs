using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Omron.Controls.DiagramEditor.Interfaces;
using Omron.Common.CXDrive.Resources;

namespace Omron.Controls.DiagramEditor
{
    /// <summary>
    /// Manages and draws the selection handles and borders of a diagram element.
    /// </summary>
    [Serializable()]
    public class HandleMngt
    {
        /// <summary>
        /// Gap in pixels between an element's edge and the focus or primary border drawn around it.
        /// </summary>
        private const int focusBorderSpace = 4;


        /// <summary>
        /// Creates the grab handles around a rectangle.
        /// </summary>
        /// <params>Rectangle rect
        /// </params>
        /// <returns>void
        /// </returns>
        public void MakeHandles(Rectangle rect)
        { 
            // Grows the rectangle by the handle size on each side, so the handles sit outside the
            // element rather than covering it.
            rect.Inflate(grabHandleSize, grabHandleSize);//enlarge handles (make room for selection handles)

            DiagramElementHandle eh;
            // Eight handles are laid out as corners, edge midpoints and sides. For example, with
            // rect (0,0,100,50) and size 7 the inflated rect is (-7,-7,114,64), and TopMiddle goes
            // at X = -7 + 57 - 3 = 47.
            Rectangle r = new Rectangle(rect.X, rect.Y, grabHandleSize, grabHandleSize);

            eh = new DiagramElementHandle(r, GrabHandle.TopLeft);
            handles.Add(eh);
            r.X = rect.X + rect.Width / 2 - grabHandleSize / 2;
            eh = new DiagramElementHandle(r, GrabHandle.TopMiddle);
            handles.Add(eh);
            r.X = rect.X + rect.Width - grabHandleSize;
            eh = new DiagramElementHandle(r, GrabHandle.TopRight);
            handles.Add(eh);
            r.Y = rect.Y + rect.Height / 2 - grabHandleSize / 2;
            r.X = rect.X;
            eh = new DiagramElementHandle(r, GrabHandle.MiddleLeft);
            handles.Add(eh);
            // The +1 moves the right and bottom handles one pixel further out than TopRight and
            // BottomMiddle.
            r.X = rect.X + rect.Width + 1 - grabHandleSize;
            eh = new DiagramElementHandle(r, GrabHandle.MiddleRight);
            handles.Add(eh);
            r.X = rect.X;
            r.Y = rect.Y + rect.Height + 1 - grabHandleSize;
            eh = new DiagramElementHandle(r, GrabHandle.BottomLeft);
            handles.Add(eh);
            r.X = rect.X + rect.Width / 2 - grabHandleSize / 2;
            eh = new DiagramElementHandle(r, GrabHandle.BottomMiddle);
            handles.Add(eh);
            r.X = rect.X + rect.Width - grabHandleSize;
            eh = new DiagramElementHandle(r, GrabHandle.BottomRight);
            handles.Add(eh);
        }


        /// <summary>
        /// Tests whether a Point is in any of the handles or not.
        /// </summary>
        /// <params>Point pt
        /// </params>
        /// <returns>GrabHandle the handle at the point if there is one, otherwise returns GrabHandle.None
        /// </returns>
        public GrabHandle HitTestHandles(Point pt)
        {
            // Returns the first handle that contains the point, so where handles overlap the
            // earlier one in the list wins.
            foreach (DiagramElementHandle eh in handles)
            {
                if (eh.rect.Contains(pt))
                {
                    return eh.pos;
                }
            }
            return GrabHandle.None;
        }


        private void DrawLockedHandle(Graphics g, bool primary, Rectangle rectangle)
        {
            Bitmap image = null;

            if (primary)
            {
                // Primary and other selected elements get different images; the lock mark is drawn
                // 8 pixels up and to the left of the element's top-left corner.
                image = ImageResources.Protect;
            }
            else
            {
                image = ImageResources.InvProtect;
            }
            
            // Magenta pixels in the resource image become transparent. The bitmap is then
            // disposed, so the resource getter must return a new Bitmap each time.
            image.MakeTransparent(Color.Magenta);
            g.DrawImage(image, (rectangle.X - 8), (rectangle.Y - 8));
            image.Dispose();
            image = null;
        }

        private void DrawPinnedHandle(Graphics g, bool primary, Rectangle rectangle)
        {
            Bitmap image = null;

            if (primary)
            {
               image = ImageResources.Pushpin;
            }
            else
            {
               image = ImageResources.InvPushpin;
            }
           
            image.MakeTransparent(Color.Magenta);
            // The pin mark is placed at the top-right corner, so a lock and a pin can both show
            // without overlapping.
            g.DrawImage(image, (rectangle.X + rectangle.Width - 8), (rectangle.Y - 8));
            image.Dispose();
            image = null;
        }

        /// <summary>
        /// Draws the handles to the screen.
        /// </summary>
        /// <params>Graphics g, bool primary, IDiagramElement element
        /// </params>
        /// <returns>void
        /// </returns>
        public void DrawHandles(Graphics g, bool primary, IDiagramElement element)
        {
            Rectangle rect = new Rectangle(element.Location, element.Size);

            // The handles are rebuilt on every draw, so HitTestHandles only sees handles from the
            // last draw of a resizable element that is neither locked nor pinned.
            handles.Clear();

            if (element.Locked)
            {
                DrawLockedHandle(g,primary, rect);
            }

            if (element.Pinned)
            {
                DrawPinnedHandle(g,primary, rect);
            }

            // Locked or pinned elements get no grab handles, so they cannot be hit-tested for
            // resizing.
            if ((element.Resizeable) && (!element.Locked) && (!element.Pinned))
            {
                MakeHandles(rect);
                foreach (DiagramElementHandle eh in handles)
                {
                    ControlPaint.DrawGrabHandle(g, eh.rect, primary, element.Resizeable);
                }
            }
        }

        /// <summary>
        /// Draws the border.
        /// </summary>
        /// <params>Graphics g, Rectangle rect
        /// </params>
        /// <returns>void
        /// </returns>
        public void DrawBorder(Graphics g, Rectangle rect)
        {
            // rect is passed by value, so inflating it here does not change the caller's
            // rectangle.
            rect.Inflate(new Size(focusBorderSpace, focusBorderSpace));
            ControlPaint.DrawFocusRectangle(g, rect);
        }

        /// <summary>
        /// Draws the border.
        /// </summary>
        /// <params>Graphics g, Rectangle rect
        /// </params>
        /// <returns>void
        /// </returns>
        public void DrawPrimaryBorder(Graphics g, Rectangle rect)
        {
            // A dashed border in primarySelectionColor marks the primary selection, while other
            // selected elements get the focus rectangle.
            Pen p = new Pen(primarySelectionColor);
            p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            rect.Inflate(new Size(focusBorderSpace, focusBorderSpace));
            g.DrawRectangle(p, rect);
            p.Dispose();
            p = null;
        }

        /// <summary>
        /// Holds the handles.
        /// </summary>
        private List<DiagramElementHandle> handles = new List<DiagramElementHandle>();
        /// <summary>
        /// The size of a grab handle.
        /// </summary>
        public static int grabHandleSize = 7;


        /// <summary>
        /// Static and shared by all instances.
        /// </summary>
        public static Color primarySelectionColor    = Color.Green;
    }
}
