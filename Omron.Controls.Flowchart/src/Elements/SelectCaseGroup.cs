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
    /// Represents an SELECT-CASE
    /// </summary>
    /// <date>17-08-2008</date>
    [Serializable]
    sealed class SelectCaseGroup : FlowchartGroup
    {
        /// <summary>
        /// The @e SelectCaseElement associated with this element. Is read-only.
        /// </summary>
        /// <date>17-08-2008</date>
        [NonSerialized]
        private FlowchartElement selectElement;

        /// <summary>
        /// The @e CaseElement associated with this element. Is read-only.
        /// </summary>
        /// <date>17-08-2008</date>
        [NonSerialized]
        private FlowchartElement caseElement;

        /// <summary>
        /// The @e CaseElseElement associated with this element. Is read-only.
        /// </summary>
        /// <date>17-08-2008</date>
        [NonSerialized]
        private FlowchartElement caseElseElement;

        /// <summary>
        /// The @e EndSelectElement associated with this element. Is read-only.
        /// </summary>
        /// <date>17-08-2008</date>
        [NonSerialized]
        private FlowchartElement endSelectElement;

        /// <summary>
        /// Create a new instance of the @e SelectCaseGroup class.
        /// </summary>        
        /// <date>17-08-2008</date>
        public SelectCaseGroup()
        {
        }

        /// <summary>
        /// Create a new instance of the @e SelectCaseGroup class.
        /// </summary>        
        /// <date>17-08-2008</date>
        /// <exception cref="T:System.ArgumentNullException">
        /// Thrown if any of the reference parameters passed do not point to a defined
        /// object.
        /// </exception>
        public SelectCaseGroup(FlowchartElement selectElement, FlowchartElement caseElement, FlowchartElement caseElseElement,
            
            FlowchartElement endSelectElement)
            : base(CreateElementEnum(selectElement, caseElement, caseElseElement, endSelectElement))
        {
            this.selectElement = selectElement;
            this.caseElement = caseElement;
            this.caseElseElement = caseElseElement;
            this.endSelectElement = endSelectElement;
            if (selectElement != null)
            {
                this.Caption = selectElement.Caption;
            }
            this.LayoutGroup();
        }

        /// <summary>
        /// Lays out the group.
        /// </summary>
        /// <date>17-08-2008</date>
        protected override void LayoutGroup()
        {
            // verify group states
            if (this.selectElement == null || this.caseElement == null || this.caseElseElement == null || this.endSelectElement == null)
            {
                return;
            }

            FlowchartDirection diagramFlow = this.DiagramFlow;

            // initialise default base position
            this.selectElement.Location = new Point(0, 0);
            if (diagramFlow == FlowchartDirection.TopToBottom)
            {
                // Top to bottom, each element is placed 50 pixels below the one before it, all on
                // the same left edge.
                this.caseElement.Location = new Point(0, this.selectElement.Size.Height + 50);
                this.caseElseElement.Location = new Point(0, this.caseElement.Location.Y + this.caseElement.Size.Height + 50);
                this.endSelectElement.Location = new Point(0, this.caseElseElement.Location.Y + this.caseElseElement.Size.Height + 50);
            }
            else // diagramFlow == FlowchartDirection.LeftToRight
            {
                // Left to right, each element is centred vertically on the SELECT element and
                // placed 50 pixels past the previous one.
                this.caseElement.Location = new Point(this.selectElement.Size.Width + 50, this.selectElement.Size.Height / 2 - this.caseElement.Size.Height / 2);
                this.caseElseElement.Location = new Point(this.caseElement.Location.X + this.caseElement.Size.Width + 50, this.selectElement.Size.Height / 2 - this.caseElseElement.Size.Height / 2);
                this.endSelectElement.Location = new Point(this.caseElseElement.Location.X + this.caseElseElement.Size.Width + 50, this.selectElement.Size.Height / 2 - this.endSelectElement.Size.Height / 2);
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
        private static IEnumerable<IDiagramElement> CreateElementEnum(FlowchartElement selectElement, FlowchartElement caseElement,
            
            FlowchartElement caseElseElement, FlowchartElement endSelectElement)
        {
            if (selectElement == null)
            {
                throw new ArgumentNullException("selectElement");
            }
            if (caseElement == null)
            {
                throw new ArgumentNullException("caseElement");
            }
            if (caseElseElement == null)
            {
                throw new ArgumentNullException("caseElseElement");
            }
            if (endSelectElement == null)
            {
                throw new ArgumentNullException("endSelectElement");
            }

            // The elements are chained in a line, select to case to case else to end select; no
            // branch connector is added.
            IDiagramConnector connectorSelectCaseElement = selectElement.ContinueContact.MakeConnection(caseElement.InputContact);
            IDiagramConnector connectorCaseCaseElseElement = caseElement.ContinueContact.MakeConnection(caseElseElement.InputContact);
            IDiagramConnector connectorCaseElseEndSelectElement = caseElseElement.ContinueContact.MakeConnection(endSelectElement.InputContact);            

            // The elements must come first and in this order, because after deserialization they
            // are read back by index 0 to 3.
            return new List<IDiagramElement>() {selectElement, caseElement, caseElseElement, endSelectElement, connectorSelectCaseElement, connectorCaseCaseElseElement, connectorCaseElseEndSelectElement};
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
            // Four elements and at least one connector are needed, so five or more entries are
            // expected.
            if (elements.Count > 4)
            {
                this.selectElement = elements[0] as FlowchartElement;
                this.caseElement = elements[1] as FlowchartElement;
                this.caseElseElement = elements[2] as FlowchartElement;
                this.endSelectElement = elements[3] as FlowchartElement;
            }
            else
            {
                throw new SerializationException();
            }

            // An entry that is there but is not a FlowchartElement is treated as corrupt data too.
            if (this.selectElement == null || this.caseElement == null || this.caseElseElement == null || this.endSelectElement == null)
            {
                throw new SerializationException();
            }
        }
    }
}
