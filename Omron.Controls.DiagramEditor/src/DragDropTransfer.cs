using System;
using System.Collections.Generic;
using Omron.Controls.DiagramEditor.Interfaces;

namespace Omron.Controls.DiagramEditor
{
    /// <summary>
    /// A DragDropTransfer Class, which is serializable for DragDrop operations.
    /// </summary>
    [Serializable]
    public class DragDropTransfer
    {
        /// <summary>
        /// The class is [Serializable], so every element placed in this list must also be
        /// serializable for the drag and drop transfer to work.
        /// </summary>
        private List<IDiagramElement> elements = new List<IDiagramElement>();

        /// <summary>
        /// Gets the elements.
        /// </summary>
        /// <value>The elements.</value>
        public List<IDiagramElement> Elements
        {
            get { return elements; }
        }
    }
}
