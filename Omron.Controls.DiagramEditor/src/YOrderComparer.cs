/*
 * Orders diagram elements top to bottom by Location.Y for non-generic IComparer sorts; elements
 * with equal Y compare as equal.
 */
using System.Collections;
using Omron.Controls.DiagramEditor.Interfaces;

namespace Omron.Controls.DiagramEditor
{
    public class YOrderComparer : IComparer
    {
        public int Compare(object a, object b)
        {
            // An argument not implementing IDiagramElement throws InvalidCastException here.
            IDiagramElement aa = (IDiagramElement)a;
            IDiagramElement bb = (IDiagramElement)b;

            if (aa.Location.Y > bb.Location.Y)
            {
                return 1;
            }

            if (aa.Location.Y == bb.Location.Y)
            {
                return 0;
            }

            return -1;
        }
    }
}
