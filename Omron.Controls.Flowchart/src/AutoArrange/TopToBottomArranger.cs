/*
 * Builds vertical layout groups per element, placing independent networks side by side.
 */
using System.Drawing;

using Omron.Controls.Flowchart.Elements;

namespace Omron.Controls.Flowchart.AutoArrange
{
    internal class TopToBottomArranger : LayoutGroupArranger
    {
        protected override Size GetNewTreeShift()
        {
            // Zero height keeps the start Y; each network starts 40 right of the previous one's
            // right edge.
            return new Size(40, 0);
        }

        protected override LayoutGroup CreateLayoutGroup(FlowchartElement current)
        {
            return new VerticalLayoutGroup(current);
        }
    }
}
