using System.Windows.Forms;
using Omron.Controls.DiagramEditor.Interfaces;

namespace Omron.Controls.DiagramEditor
{
    /// <summary>
    ///    EventArgs for working with DiagramElement Events
    /// </summary>
    public class DiagramElementMouseEventArgs : MouseEventArgs
    {
        /// <summary>
        /// The mouse data is copied field by field in the constructor; this class keeps no
        /// reference to the original event args.
        /// </summary>
        private IDiagramElement element;


        /// <summary>
        ///    Construct a DiagramElementMouseEventArgs.
        /// </summary>
        /// <param name="element">An IDiagramElement.</param>
        /// <param name="mouseArgs">The mouse event data to copy.</param>
        public DiagramElementMouseEventArgs(IDiagramElement element, MouseEventArgs mouseArgs)
            : base(mouseArgs.Button, mouseArgs.Clicks, mouseArgs.X, mouseArgs.Y, mouseArgs.Delta)
        {
            this.element = element;
        }

        /// <summary>
        ///    Gets or Sets the value of the IDiagramElement.
        /// </summary>
        /// <value>An IDiagramElement.</value>
        public IDiagramElement Element
        {
            get { return element; }
            set { element = value; }
        }
    }
}
