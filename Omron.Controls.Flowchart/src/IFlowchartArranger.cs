namespace Omron.Controls.Flowchart
{
    using System.Collections.Generic;
    using System.Drawing;
    using Omron.Controls.Flowchart.Elements;

    /// <summary>
    /// Lays out the elements of a flowchart.
    /// </summary>
    public interface IFlowchartArranger
    {
        /// <summary>
        /// Moves every element reachable from the given first elements to its place.
        /// </summary>
        /// <param name="firstElements">The elements that are not continuations of anything else.</param>
        /// <returns>The extent of the laid out diagram.</returns>
        Rectangle AutoArrange(IEnumerable<FlowchartElement> firstElements);
    }
}
