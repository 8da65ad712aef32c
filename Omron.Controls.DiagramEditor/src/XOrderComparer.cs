/*
 * Orders diagram elements left to right by Location.X for non-generic IComparer sorts; elements
 * with equal X compare as equal.
 */
using System.Collections;
using Omron.Controls.DiagramEditor.Interfaces;

namespace Omron.Controls.DiagramEditor
{
    public class XOrderComparer : IComparer
    {
        public int Compare(object a, object b)
        {
            // An argument not implementing IDiagramElement throws InvalidCastException here.
            IDiagramElement aa = (IDiagramElement)a;
            IDiagramElement bb = (IDiagramElement)b;
            if (aa.Location.X > bb.Location.X)
            {
                return 1;
            }
            if (aa.Location.X == bb.Location.X)
            {
                return 0;
            }
            return -1;
        }
    }
}
