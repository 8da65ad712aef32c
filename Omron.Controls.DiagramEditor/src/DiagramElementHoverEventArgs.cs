using System.Drawing;
using Omron.Controls.DiagramEditor.Interfaces;

namespace Omron.Controls.DiagramEditor
{
    /// <summary>
    /// Event args that tell an app where the hover occurred
    /// </summary>
    public class DiagramElementHoverEventArgs : DiagramElementEventArgs
    {
        /// <summary>
        /// Both points are kept, so handlers can use screen coordinates or diagram coordinates.
        /// </summary>
        private Point scaledLocation;
        private Point unscaledLocation;

        /// <summary>
        /// Creates the event args for a hover
        /// </summary>
        /// <param name="element">the element hovered over</param>
        /// <param name="scaledLocation">the scaled hover location</param>
        /// <param name="unscaledLocation">the unscaled hover location</param>
        /// <returns>void</returns>
        /// 
        public DiagramElementHoverEventArgs(IDiagramElement element,
            Point scaledLocation, Point unscaledLocation)
            : base(element)
        {
            this.scaledLocation = scaledLocation;
            this.unscaledLocation = unscaledLocation;
        }

        /// <summary>
        /// Gets the scaled location.
        /// </summary>
        /// <params>
        /// </params>
        /// <returns>Point: the scaled location</returns>
        /// 
        public Point ScaledLocation
        {
            get
            {
                return scaledLocation;
            }
        }

        /// <summary>
        /// Gets the unscaled location.
        /// </summary>
        /// <params>
        /// </params>
        /// <returns>Point: unscaled location</returns>
        /// 
        public Point UnscaledLocation
        {
            get
            {
                return unscaledLocation;
            }
        }
    }
}
