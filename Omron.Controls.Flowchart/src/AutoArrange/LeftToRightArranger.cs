/*
 * Builds horizontal layout groups per element, stacking independent networks downward.
 */
using System.Drawing;

using Omron.Controls.Flowchart.Elements;

namespace Omron.Controls.Flowchart.AutoArrange
{
    internal class LeftToRightArranger : LayoutGroupArranger
    {
        protected override Size GetNewTreeShift()
        {
            // Zero width keeps the start X; each network starts 40 below the previous one's
            // bottom.
            return new Size(width: 0, height: 40);
        }

        protected override LayoutGroup CreateLayoutGroup(FlowchartElement current)
        {
            return new HorizontalLayoutGroup(current);
        }
    }
}
