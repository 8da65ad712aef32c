namespace Omron.Controls.MotorSetup.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Forms.Integration;
    using System.Windows.Media;

    /// <summary>
    /// Extends WindowsFormsHost control to support
    /// reliable scrolling.
    /// </summary>
    public class ScrollableWindowsFormsHost : WindowsFormsHost
    {
        /// <summary>
        /// Created lazily on the first registration, so it is null until RegisterScrollViewer runs.
        /// Capacity 3 is only a starting size.
        /// </summary>
        private List<ScrollViewer> registeredScrollViewerList;

        /// <summary>
        /// Backing variable.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Initializes a new instance of the ScrollableWindowsFormsHost class.
        /// </summary>
        public ScrollableWindowsFormsHost()
        {
        }

        /// <summary>
        /// Top left X location of the intersection rectangle
        /// used to define the host window.
        /// </summary>
        private int topLeftX = -1;

        /// <summary>
        /// Top left Y location of the intersection rectangle
        /// used to define the host window.
        /// </summary>
        private int topLeftY = -1;

        /// <summary>
        /// Bottom right X location of the intersection rectangle
        /// used to define the host window.
        /// </summary>
         private int bottomRightX = -1;

        /// <summary>
        /// Bottom right Y location of the intersection rectangle
        /// used to define the host window.
        /// </summary>
         private int bottomRightY = -1;

        /// <summary>
        /// Register a ScrollViewer by installing a scroll changed event hander.
        /// </summary>
        /// <param name="scrollViewer">
        /// Container scroll viewer that needs to have an event handler installed.
        /// </param>
        public void RegisterScrollViewer(ScrollViewer scrollViewer)
        {
            if (scrollViewer == null)
            {
                throw new ArgumentNullException("scollViwer");
            }

            if (this.registeredScrollViewerList == null)
            {
                // The list stays null if no viewer is ever registered, and Dispose checks for
                // that.
                this.registeredScrollViewerList = new List<ScrollViewer>(3);
            }

            // Registering the same viewer twice adds two handlers and two list entries; each needs
            // its own unregister.
            scrollViewer.ScrollChanged += this.ScrollHandler;
            this.registeredScrollViewerList.Add(scrollViewer);
        }

        /// <summary>
        /// Unregister a ScrollViewer by removing a scroll changed event hander.
        /// </summary>
        /// <param name="scrollViewer">
        /// Container scroll viewer that needs to have an event handler removed.
        /// </param>
        public void UnregisterScrollViewer(ScrollViewer scrollViewer)
        {
            if (scrollViewer == null)
            {
                throw new ArgumentNullException("scollViewer");
            }

            scrollViewer.ScrollChanged -= this.ScrollHandler;
            // This throws NullReferenceException if called before any RegisterScrollViewer,
            // because the list is still null then.
            this.registeredScrollViewerList.Remove(scrollViewer);
        }

        /// <summary>
        /// Dispose the unmanaged resource.
        /// </summary>
        /// <param name="disposing">
        /// True means that the dispose is called explicitly,
        /// false means the dispose is called from the destructor
        /// (during garbage collection).
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // Handlers are detached only on an explicit dispose; the base class is also disposed
            // only on that path here.
            if (disposing)
            {
                try
                {
                    // Makes sure that the event handlers are cleared.
                    if (!this.disposed &&
                        registeredScrollViewerList != null)
                    {
                        // Unsubscribing from each viewer lets the viewers stop referencing this
                        // host after disposal.
                        this.registeredScrollViewerList.ForEach
                        (
                            s => s.ScrollChanged -= this.ScrollHandler
                        );
                    }

                    // The disposed flag makes a second Dispose skip the unsubscribe loop, while
                    // the base dispose in finally still runs.
                    disposed = true;
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
        }

        /// <summary>
        /// Creates a rectangular region.
        /// </summary>
        /// <param name="x1">X coordinate of the upper left corner.</param>
        /// <param name="y1">Y coordinate of the upper left corner.</param>
        /// <param name="x2">X coordinate of the lower right corner.</param>
        /// <param name="y2">Y coordinate of the lower right corner.</param>
        /// <returns>The handle of the region.</returns>
        [DllImport("GDI32.DLL")]
        private static extern IntPtr CreateRectRgn(int x1, int y1, int x2, int y2);

        /// <summary>
        /// Sets the window rectangle region.
        /// </summary>
        /// <param name="window">
        /// Returns the handle of the window.
        /// </param>
        /// <param name="region">
        /// Returns the handle of the region.
        /// </param>
        /// <param name="needsRedraw">True if needs a redraw.</param>
        /// <returns>Integer return value.</returns>
        [DllImport("User32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.I4)]
        private static extern int SetWindowRgn(IntPtr window, IntPtr region, Boolean needsRedraw);

        /// <summary>
        /// Handles the ScrollChanged event of the ScrollViewer.
        /// This is executed when the window is dragged over the application window.
        /// </summary>
        /// <param name="sender">ScrollViewer that has scrolled.</param>
        /// <param name="ea">Event argument.</param>
        private void ScrollHandler(object sender, ScrollChangedEventArgs ea)
        {
            // Get the active window that hosts this control.
            PresentationSource presentationSource = PresentationSource.FromVisual(this);
            // Not yet attached to a presentation source, for example before load, so there is no
            // root to measure against.
            if (presentationSource == null)
            {
                return;
            }

            Visual rootVisual = presentationSource.RootVisual;
            if (rootVisual == null)
            {
                return;
            }

            ScrollViewer sv = (ScrollViewer)sender;
            // TransformToAncestor throws if the viewer is not under the same root, so such viewers
            // are ignored.
            if (!sv.IsDescendantOf(rootVisual))
            {
                return;
            }

            // Get the sv client rectangle in the coordinate space of the render root.
            Rect svRect = sv.TransformToAncestor(rootVisual).TransformBounds(new Rect(0.0, 0.0, sv.ViewportWidth, sv.ViewportHeight));

            // Get the host element rectangle in the coordinate space of the render root.
            Rect hostRect = TransformToAncestor(rootVisual).TransformBounds(new Rect(this.Padding.Left, this.Padding.Top, RenderSize.Width, RenderSize.Height));

            // Only the part of the host that lies inside the viewer's viewport stays visible. A
            // host scrolled fully out gives an empty rect, and the region then collapses to zero
            // size at 0,0.
            Rect channelRect = Rect.Intersect(svRect, hostRect);
            int channelTopLeftX = 0;
            int channelTopLeftY = 0;
            int channelBottomRightX = 0;
            int channelBottomRightY = 0;
            // Coordinates are made relative to the host's own top-left, because a window region is
            // expressed in the host window's coordinates. Example: viewport top 100, host top 60
            // gives channel top 100 and local Y 40.
            if (channelRect != Rect.Empty)
            {
                // Transfer the channel rect in window coordinate space.  This is the inverse of the
                // TransformToAncestor().
                channelTopLeftX = (int)(channelRect.TopLeft.X - hostRect.TopLeft.X);
                channelTopLeftY = (int)(channelRect.TopLeft.Y - hostRect.TopLeft.Y);
                channelBottomRightX = (int)(channelRect.BottomRight.X - hostRect.TopLeft.X);
                channelBottomRightY = (int)(channelRect.BottomRight.Y - hostRect.TopLeft.Y);
            }

            // The region is rebuilt only when an edge changes, which avoids creating a new GDI
            // region on every scroll tick with the same result.
            if (topLeftX != channelTopLeftX ||
                topLeftY != channelTopLeftY ||
                bottomRightX != channelBottomRightX ||
                bottomRightY != channelBottomRightY)
            {
                // Update the rectangle.
                topLeftX = channelTopLeftX;
                topLeftY = channelTopLeftY;
                bottomRightX = channelBottomRightX;
                bottomRightY = channelBottomRightY;

                // This is the actual work around.  The rectangle defults the window region of the host window
                // giving it an effect of cropping the effect at the specified rectangle.
                IntPtr windowRegion = CreateRectRgn(topLeftX, topLeftY, bottomRightX, bottomRightY);
                // Once SetWindowRgn succeeds, the system owns the region handle, so the handle is
                // not deleted here.
                SetWindowRgn(this.Handle, windowRegion, true);
            }
        }
    }
}
