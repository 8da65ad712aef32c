/*
 * Groups a WHILE element and its WEND element into one flowchart group, connected as a loop and
 * laid out as a pair. CreateElementEnum validates and connects the two elements and hands them to
 * the base constructor. The constructor then stores them, copies WHILE's caption and calls
 * LayoutGroup. Because the element fields are not serialized, OnDeserializedMethod recovers them
 * from the restored children.
 */
using System.Collections.Generic;
using Omron.Controls.DiagramEditor.Interfaces;
using System.Runtime.Serialization;
using System;
using System.Drawing;

namespace Omron.Controls.Flowchart.Elements
{
    [Serializable]
    internal sealed class WhileWendGroup : FlowchartGroup
    {
        [NonSerialized]
        private FlowchartElement whileElement;

        [NonSerialized]
        private FlowchartElement wendElement;

        public WhileWendGroup()
            : base()
        {
        }

        /// <summary>
        /// Passing null for either element throws ArgumentNullException from CreateElementEnum.
        /// </summary>
        public WhileWendGroup(FlowchartElement whileElement, FlowchartElement wendElement)
            : base(CreateElementEnum(whileElement, wendElement))
        {
            this.whileElement = whileElement;
            this.wendElement = wendElement;

            if (whileElement != null)
            {
                Caption = whileElement.Caption;
            }

            this.LayoutGroup();
        }

        protected override void LayoutGroup()
        {
            if (whileElement == null || wendElement == null)
            {
                return;
            }

            FlowchartDirection dir = this.DiagramFlow;

            // WHILE sits at the group origin. Example, top-to-bottom with WHILE 80x40 and WEND
            // 60x30: WEND lands at (40 - 30, 40 + 50) = (10, 90), centred underneath with a
            // 50-pixel gap. Any other direction puts WEND 50 pixels to the right, centred
            // vertically.
            whileElement.Location = new Point(0, 0);

            if (dir == FlowchartDirection.TopToBottom)
            {
                wendElement.Location = new Point((whileElement.Size.Width / 2) - (wendElement.Size.Width / 2), whileElement.Size.Height + 50);
            }
            else
            {
                wendElement.Location = new Point(whileElement.Size.Width + 50, (whileElement.Size.Height / 2) - (wendElement.Size.Height / 2));
            }
        }

        private static IEnumerable<IDiagramElement> CreateElementEnum(FlowchartElement whileElement, FlowchartElement wendElement)
        {
            if (whileElement == null)
            {
                throw new ArgumentNullException("whileElement");
            }

            if (wendElement == null)
            {
                throw new ArgumentNullException("wendElement");
            }

            // WHILE's continue contact feeds WEND's input, and WEND's branch contact returns to
            // WHILE's input, forming the loop.
            IDiagramConnector whileElementConnector = whileElement.ContinueContact.MakeConnection(wendElement.InputContact);
            IDiagramConnector wendElementConnector = wendElement.BranchContact.MakeConnection(whileElement.InputContact);

            // The first two entries must stay WHILE then WEND, because deserialization reads them
            // by index.
            return new List<IDiagramElement>()
            {
                whileElement,
                wendElement,
                whileElementConnector,
                wendElementConnector
            };
        }

        [OnDeserialized]
        private void OnDeserializedMethod(StreamingContext context)
        {
            List<IDiagramElement> children = new List<IDiagramElement>(this.Elements);

            // More than three children, so all four entries, are required. Fewer, or a first or
            // second child that is not a FlowchartElement, throws SerializationException.
            if (children.Count > 3)
            {
                whileElement = children[0] as FlowchartElement;
                wendElement = children[1] as FlowchartElement;
            }
            else
            {
                throw new SerializationException();
            }

            if (whileElement == null || wendElement == null)
            {
                throw new SerializationException();
            }
        }
    }
}
