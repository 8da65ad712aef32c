using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using System.Xml.Serialization;
using Omron.Controls.DiagramEditor.Interfaces;
using Omron.Controls.DiagramEditor.InterfaceImplementations;

namespace Omron.Controls.Flowchart.Elements
{
    /// <summary>
    /// Represents an IF block extended group.
    /// </summary>
    /// <date>17-08-2008</date>
    [Serializable]
    sealed class IfsGroup : FlowchartGroup
    {
        /// <summary>
        /// The IF @e FlowchartElement associated with this element. Is read-only.
        /// </summary>
        /// <date>17-08-2008</date>
        [NonSerialized]
        private FlowchartElement ifsElement;

        /// <summary>
        /// The @e FlowchartElement associated with this element. Is read-only.
        /// </summary>
        /// <date>17-08-2008</date>
        [NonSerialized] 
        private FlowchartElement elseElement;

        /// <summary>
        /// The END IF @e FlowchartElement associated with this element. Is read-only.
        /// </summary>
        /// <date>17-08-2008</date>
        [NonSerialized]
        private FlowchartElement endIfsElement;

        /// <summary>
        /// Create a new instance of the @e IfsGroup class.
        /// </summary>        
        /// <date>17-08-2008</date>
        public IfsGroup()
        {
        }

        /// <summary>
        /// Create a new instance of the @e IfsGroup class.
        /// </summary>        
        /// <date>17-08-2008</date>
        /// <exception cref="T:System.ArgumentNullException">
        /// Thrown if any of the reference parameters passed do not point to a defined
        /// object.
        /// </exception>
        public IfsGroup(FlowchartElement ifsElement, FlowchartElement elseElement, FlowchartElement endIfsElement)
            : base(CreateElementEnum(ifsElement, elseElement, endIfsElement))
        {
            // The elements are kept again here because the base class only receives them as one
            // list; CreateElementEnum has already rejected null elements.
            this.ifsElement = ifsElement;
            this.elseElement = elseElement;
            this.endIfsElement = endIfsElement;
            if (ifsElement != null)
            {
                this.Caption = ifsElement.Caption;
            }
            // The group is laid out once the fields are set, since LayoutGroup returns early while
            // any of them is null.
            this.LayoutGroup();
        }

        /// <summary>
        /// Lays out the group.
        /// </summary>
        /// <date>17-08-2008</date>
        protected override void LayoutGroup()
        {
            // verify group states
            if (this.ifsElement == null || this.elseElement == null || this.endIfsElement == null)
            {
                // A group built with the default constructor has no elements yet, so there is
                // nothing to place.
                return;
            }

            FlowchartDirection diagramFlow = this.DiagramFlow;

            // initialise default base position
            this.ifsElement.Location = new Point(0, 0);
            if (diagramFlow == FlowchartDirection.TopToBottom)
            {
                // Top to bottom, each element sits 50 pixels below the previous one, and the END
                // IF is moved 100 pixels to the right so the branch line can be seen.
                this.elseElement.Location = new Point(0, this.ifsElement.Size.Height + 50);
                this.endIfsElement.Location = new Point(this.elseElement.Location.X + 100, this.elseElement.Location.Y + this.elseElement.Size.Height + 50);
            }
            else // diagramFlow == FlowchartDirection.LeftToRight
            {
                this.elseElement.Location = new Point(this.ifsElement.Size.Width + 50, this.ifsElement.Size.Height / 2 - this.elseElement.Size.Height / 2);
                // Left to right, the else element is centred on the IF's height, and the END IF
                // sits 20 pixels below the IF's bottom edge.
                this.endIfsElement.Location = new Point(this.elseElement.Location.X + this.elseElement.Size.Width + 50, this.ifsElement.Size.Height + 20);
            }
        }

        /// <summary>
        /// Connects the elements of the group to each other.
        /// </summary>
        /// <returns>
        /// The group elements followed by the connectors between them.
        /// </returns>
        /// <exception cref="T:System.ArgumentNullException">
        /// Thrown if any of the reference parameters passed do not point to a defined
        /// object.
        /// </exception>
        /// <date>21-08-2008</date>
        private static IEnumerable<IDiagramElement> CreateElementEnum(FlowchartElement ifsElement, FlowchartElement elseElement, FlowchartElement endIfsElement)
        {
            if (ifsElement == null)
            {
                throw new ArgumentNullException("ifsElement");
            }
            if (elseElement == null)
            {
                throw new ArgumentNullException("elseElement");
            }
            if (endIfsElement == null)
            {
                throw new ArgumentNullException("endIfsElement");
            }

            // The IF continues into the else element, which continues into the END IF; the IF's
            // branch goes straight to the END IF, so the END IF input has two connections.
            IDiagramConnector connectorIfsElseElement = ifsElement.ContinueContact.MakeConnection(elseElement.InputContact);
            IDiagramConnector connectorElseElseElement = elseElement.ContinueContact.MakeConnection(endIfsElement.InputContact);
            IDiagramConnector connectorIfsToNextIfElement = ifsElement.BranchContact.MakeConnection(endIfsElement.InputContact);
                        
            // The elements must come first and in this order, because after deserialization they
            // are read back by index 0 to 2.
            return new List<IDiagramElement>() {ifsElement, elseElement, endIfsElement, connectorIfsElseElement , connectorElseElseElement, connectorIfsToNextIfElement};
        }

        /// <summary>
        /// Gets called after a member is deserialized.
        /// </summary>
        /// <param name="context">
        /// The streaming context.
        /// </param>
        /// <exception cref="T:System.Runtime.Serialization.SerializationException">
        /// Thrown if the elements stored within the base objected were corrupt.
        /// </exception>
        /// <date>16-08-2008</date>
        [OnDeserialized]
        void OnDeserializedMethod(StreamingContext context)
        {
            // rebuild the child elements
            List<IDiagramElement> elements = new List<IDiagramElement>(this.Elements);
            // Three elements and at least one connector are needed, so four or more entries are
            // expected.
            if (elements.Count > 3)
            {
                this.ifsElement = elements[0] as FlowchartElement;
                this.elseElement = elements[1] as FlowchartElement;
                this.endIfsElement = elements[2] as FlowchartElement;                
            }
            else
            { 
                throw new SerializationException();
            }

            if (this.ifsElement == null || this.elseElement == null || this.endIfsElement == null)
            {
                throw new SerializationException();
            }
        }
    }
}
