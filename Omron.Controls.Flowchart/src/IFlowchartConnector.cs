namespace Omron.Controls.Flowchart
{
    using System.Collections.Generic;
    using Omron.Controls.DiagramEditor;
    using Omron.Controls.Flowchart.Elements;

    /// <summary>
    /// Makes the connections between the elements of a flowchart built from a program's blocks.
    /// </summary>
    public interface IFlowchartConnector
    {
        /// <summary>
        /// Establishes logical connections between the specified elements.
        /// </summary>
        /// <param name="manager">The <see cref="ElementManager"/> to which the connectors are added.</param>
        /// <param name="elements">The elements to connect.</param>
        void Connect(ElementManager manager, IEnumerable<FlowchartElement> elements);
    }
}
