/*
 * Groups a FOR element and its NEXT element into one flowchart group, connected as a loop and laid
 * out as a pair. The constructor gets its children from CreateElementEnum, keeps both elements in
 * fields and places them with LayoutGroup. The fields are not serialized, so OnDeserializedMethod
 * rebuilds them from the group's children.
 */
using System.Collections.Generic;
using Omron.Controls.DiagramEditor.Interfaces;
using System.Runtime.Serialization;
using System;
using System.Drawing;

namespace Omron.Controls.Flowchart.Elements
{
    [Serializable]
    internal sealed class ForNextGroup : FlowchartGroup
    {
        [NonSerialized]
        private FlowchartElement forElement;

        [NonSerialized]
        private FlowchartElement nextElement;

        public ForNextGroup()
            : base()
        {
        }

        /// <summary>
        /// A null element makes CreateElementEnum throw ArgumentNullException before the base
        /// constructor runs.
        /// </summary>
        public ForNextGroup(FlowchartElement forElement, FlowchartElement nextElement)
            : base(CreateElementEnum(forElement, nextElement))
        {
            this.forElement = forElement;
            this.nextElement = nextElement;

            if (forElement != null)
            {
                Caption = forElement.Caption;
            }

            this.LayoutGroup();
        }

        protected override void LayoutGroup()
        {
            if (forElement == null || nextElement == null)
            {
                return;
            }

            FlowchartDirection dir = this.DiagramFlow;

            // FOR is anchored at the group origin. Example, top-to-bottom with FOR 80x40 and NEXT
            // 60x30: NEXT goes to (40 - 30, 40 + 100) = (10, 140), centred below FOR with a
            // 100-pixel gap. Any other direction puts NEXT 100 pixels to the right, centred
            // vertically.
            forElement.Location = new Point(0, 0);

            if (dir == FlowchartDirection.TopToBottom)
            {
                nextElement.Location = new Point((forElement.Size.Width / 2) - (nextElement.Size.Width / 2), forElement.Size.Height + 100);
            }
            else
            {
                nextElement.Location = new Point(forElement.Size.Width + 100, (forElement.Size.Height / 2) - (nextElement.Size.Height / 2));
            }
        }

        private static IEnumerable<IDiagramElement> CreateElementEnum(FlowchartElement forElement, FlowchartElement nextElement)
        {
            if (forElement == null)
            {
                throw new ArgumentNullException("forElement");
            }

            if (nextElement == null)
            {
                throw new ArgumentNullException("nextElement");
            }

            // Two connectors close the loop: FOR's continue contact to NEXT's input, and NEXT's
            // branch contact back to FOR's input.
            IDiagramConnector forElementConnector = forElement.ContinueContact.MakeConnection(nextElement.InputContact);
            IDiagramConnector nextElementConnector = nextElement.BranchContact.MakeConnection(forElement.InputContact);

            // OnDeserializedMethod depends on this order: index 0 is FOR and index 1 is NEXT.
            return new List<IDiagramElement>()
            {
                forElement,
                nextElement,
                forElementConnector,
                nextElementConnector
            };
        }

        [OnDeserialized]
        private void OnDeserializedMethod(StreamingContext context)
        {
            List<IDiagramElement> children = new List<IDiagramElement>(this.Elements);

            // More than two children are required. Otherwise, or if either of the first two is not
            // a FlowchartElement, a SerializationException is thrown.
            if (children.Count > 2)
            {
                forElement = children[0] as FlowchartElement;
                nextElement = children[1] as FlowchartElement;
            }
            else
            {
                throw new SerializationException();
            }

            if (forElement == null || nextElement == null)
            {
                throw new SerializationException();
            }
        }
    }
}
