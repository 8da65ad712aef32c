/*
 * Two small data holders for diagram drawing: one carries the rectangle of an element that needs
 * redrawing, the other carries how selected an element is.
 */
namespace Omron.Controls.DiagramEditor
{
    #region Namespace(s) to include

    using System.Drawing;
    using System;
    #endregion

    public class InvalidateDiagramElementEventArgs : EventArgs
    {
        /// <summary>
        /// The constructor always replaces this Empty initial value with its argument.
        /// </summary>
        private Rectangle invalidationRect = Rectangle.Empty;

        public InvalidateDiagramElementEventArgs(Rectangle rect)
        {
            this.invalidationRect = rect;
        }

        #region Properties

        public Rectangle InvalidationRect
        {
            set
            {
                this.invalidationRect = value;
            }
            get
            {
                return this.invalidationRect;
            }
        }

        #endregion
    }

    public class DrawArgs
    {
        public enum SelState
        {
            None = 0,
            Selected = 1,
            Primary = 2,
            /// <summary>Another name for None.</summary>
            NotSelected = None
        }

        /// <summary>
        /// Defaults to None (0), which is the same value as NotSelected, so a new DrawArgs reports
        /// no selection until SelectionState is set.
        /// </summary>
        private SelState selectionState = SelState.None;

        public SelState SelectionState
        {
            set
            {
                this.selectionState = value;
            }
            get
            {
                return this.selectionState;
            }
        }
    }
}
