using System.Drawing;
using System;
using System.Windows.Forms;

namespace Omron.Controls.DiagramEditor
{
	/// <summary>
    /// Summary description for DiagramElementHandle.
	/// </summary>
    [Serializable()]
    public class DiagramElementHandle
	{
        /// <summary>
        ///Actual rectangle for grabing.
        /// </summary>
		internal Rectangle rect;
        /// <summary>
        ///Grab handle position.
        /// </summary>
		internal GrabHandle pos;

		/// <summary>
		///DiagramElementHandle Constructor.
		/// </summary>
		/// <param name="r">Rectangle.</param>
		/// <param name="handlePosition">Handle position</param>
        public DiagramElementHandle(Rectangle r, GrabHandle handlePosition)
		{
			// The rectangle is stored as given, so handle hit-testing and drawing both use this
			// same area.
			rect = r;
			pos = handlePosition;
		}

		internal void Draw(Graphics g)
		{
			// The handle is drawn as the primary selection and enabled.
			ControlPaint.DrawGrabHandle(g, rect, true, true);
		}
	}
}
