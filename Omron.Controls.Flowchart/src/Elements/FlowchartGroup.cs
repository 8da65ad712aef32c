using System.Collections.Generic;

using Omron.Controls.DiagramEditor.Interfaces;
using Omron.Controls.DiagramEditor.InterfaceImplementations;

namespace Omron.Controls.Flowchart.Elements
{
    #region class FlowchartGroup

    /// <summary>
    /// FlowchartGroup.
    /// 
    /// A Group is a set of diagram elements that can be dragged and dropped as a single entity. 
    /// </summary>
    [global::System.Serializable]
    internal class FlowchartGroup : Group
    {
        #region data

        /// <summary>
        /// Backing field for DiagramFlow property.
        /// </summary>
        private FlowchartDirection diagramFlow = FlowchartDirection.TopToBottom;

        #endregion

        #region ctors

        /// <summary>
        /// Constructs an empty FlowchartGroup.
        /// </summary>
        public FlowchartGroup()
        {
        }

        /// <summary>
        /// Constructs a FlowchartGroup containing the specified diagram elements.
        /// </summary>
        /// <param name="elements"></param>
        public FlowchartGroup(IEnumerable<IDiagramElement> elements)
            : base(elements)
        {
        }

        #endregion

        #region properties

        /// <summary>
        /// Gets or sets the FlowchartDirection.
        /// </summary>
        public virtual FlowchartDirection DiagramFlow
        {
            get
            {
                return diagramFlow;
            }
            set
            {
                // Setting the same direction again does nothing: no propagation and no relayout.
                if (diagramFlow != value)
                {
                    diagramFlow = value;

                    // Propagate the direction change to all elements in the group.
                    foreach (IDiagramElement element in base.Elements)
                    {
                        FlowchartElement flowchartElement = element as FlowchartElement;
                        if (flowchartElement != null)
                        {
                            flowchartElement.DiagramFlow = value;
                        }

                        ArrowConnector arrowConnector = element as ArrowConnector;
                        if (arrowConnector != null)
                        {
                            arrowConnector.DiagramFlow = value;
                        }
                    }

                    // Runs after every element has taken the new direction, so the layout sees the
                    // sizes and contacts that match it.
                    LayoutGroup();
                }
            }
        }

        #endregion

        #region methods

        /// <summary>
        /// Re-aligns the element in the group.
        /// </summary>
        protected virtual void LayoutGroup()
        {
        }

        #endregion
    }

    #endregion

    #region class UntilLoopGroup
    /// <summary>
    /// UntilLoopGroup is a dedicated type of FlowchartGroup.
    /// 
    /// Until-loops have a very specific structure, with quite unique layout. Hence this dedicated class.
    /// </summary>
    [global::System.Serializable]
    internal sealed class UntilLoopGroup : FlowchartGroup
    {
        #region data

        /// <summary>
        /// Pointer to UNTIL element.
        /// 
        /// This is a convenient reference to the element, and should not cause any serialization issues.
        /// </summary>
        [global::System.NonSerialized]
        private FlowchartElement untilElement;

        /// <summary>
        /// Pointer to LOOP element.
        ///
        /// This is a convenient reference to the element, and should not cause any serialization issues.
        /// </summary>
        [global::System.NonSerialized]
        private FlowchartElement loopElement;

        #endregion

        #region ctors

        /// <summary>
        /// Constructs an empty UntilLoopGroup.
        /// </summary>
        public UntilLoopGroup()            
        {
        }

        /// <summary>
        /// Constructs a UntilLoopGroup with the two specified elements.
        /// </summary>
        /// <param name="untilElement">
        /// The FlowchartElement representing the start of the until loop.
        /// </param>
        /// <param name="loopElement">
        /// The FlowchartElement representing the end of the until loop.
        /// </param>
        public UntilLoopGroup(FlowchartElement untilElement, FlowchartElement loopElement)
            : base(CreateElementEnum(untilElement, loopElement))
        {
            // The fields are set before LayoutGroup runs, because LayoutGroup returns early while
            // either one is null.
            this.untilElement = untilElement;
            this.loopElement = loopElement;

            if (untilElement != null)
            {
                Caption = untilElement.Caption;
            }

            // Called directly here as well, because the DiagramFlow setter only lays out on a
            // change, and a new group starts at TopToBottom.
            LayoutGroup();
        }

        #endregion

        #region methods

        /// <summary>
        /// Perform the layout of the until-loop contained in the Group object.
        /// </summary>
        protected override void LayoutGroup()
        {
            // We rely on UntilLoopGroup being relying on the presence of these ellements.
            if (untilElement == null || loopElement == null)
            {
                // A group built by the empty constructor has no elements to place, so layout is a
                // no-op until both references exist.
                return;
            }

            // Just get the direction here once. (It is set at a Group level.)
            FlowchartDirection effectiveDirection = DiagramFlow;

            // The UNTIL element is the group's origin; LOOP is placed relative to it with a
            // 50-pixel gap along the flow direction.
            untilElement.Location = new global::System.Drawing.Point(0, 0);
            if (effectiveDirection == FlowchartDirection.TopToBottom)
            {
                // Centred under UNTIL, e.g. UNTIL 120 wide and LOOP 80 wide gives x = 60 - 40 =
                // 20, y = UNTIL height + 50.
                loopElement.Location = new global::System.Drawing.Point(
                    x: untilElement.Size.Width / 2 - loopElement.Size.Width / 2,
                    y: untilElement.Size.Height + 50);
            }
            else
            {
                // Centred beside UNTIL, e.g. UNTIL 60 high and LOOP 40 high gives y = 30 - 20 =
                // 10, x = UNTIL width + 50.
                loopElement.Location = new global::System.Drawing.Point(
                    x: untilElement.Size.Width + 50,
                    y: untilElement.Size.Height / 2 - loopElement.Size.Height / 2);
            }
        }

        /// <summary>
        /// Creates an enumeration of the elements in the UntilLoopGroup.
        /// </summary>
        /// <param name="untilElement">
        /// The FlowchartElement representing the start of the until loop.
        /// </param>
        /// <param name="loopElement">
        /// The FlowchartElement representing the end of the until loop.
        /// </param>
        /// <returns>
        /// Returns an enumeration of the specified FlowchartElements, and the connectors between them.
        /// </returns>
        private static IEnumerable<IDiagramElement> CreateElementEnum(
            FlowchartElement untilElement,
            FlowchartElement loopElement)
        {
            if (untilElement == null)
            {
                throw new global::System.ArgumentNullException("untilElement");
            }

            if (loopElement == null)
            {
                throw new global::System.ArgumentNullException("loopElement");
            }

            // No parameter checking to make sure there is not already a connection there,
            // this is only any risk when this stuff is called at the core level, which
            // is also not allowed per spec anyway.
            IDiagramConnector continueConnector = untilElement.ContinueContact.MakeConnection(loopElement.InputContact);
            // The two connectors close the loop: UNTIL continues into LOOP, and LOOP branches back
            // to UNTIL's input.
            IDiagramConnector branchConnector = loopElement.BranchContact.MakeConnection(untilElement.InputContact);

            // We automatically add the connections and their contacts to the diagram
            // when they are created. We don't do that here. This enumeration is just a
            // description of how the group members are connected to each other.
            return new List<IDiagramElement>
            {
                untilElement, loopElement, continueConnector, branchConnector
            };
        }

        /// <summary>
        /// The element references are NonSerialized, so they are rebuilt here from the deserialized
        /// element list by position.
        /// </summary>
        [global::System.Runtime.Serialization.OnDeserialized]
        private void OnDeserializedMethod(global::System.Runtime.Serialization.StreamingContext context)
        {
            // A copy is taken so the list can be indexed whatever collection type Elements holds.
            List<IDiagramElement> elements = new List<IDiagramElement>(Elements); 

            // UntilLoopGroup relies on it containing at least 2 FlowchartElements in a certain order. (Gah.)
            // (This is a precaution after the elements are deserialized, which is a gray area.
            // Checking here is hence better than just not being able to deserialize otherwise.)
            if (elements.Count > 3)
            {
                // The UNTIL element is the first element in the untilloop.
                untilElement = elements[0] as FlowchartElement;

                // The LOOP element is the second element in the untilloop.
                loopElement = elements[1] as FlowchartElement;
            }
            else
            {
                // This is not a valid untilloop.
                throw new global::System.Runtime.Serialization.SerializationException();
            }

            // Check there is expected derived type at each position.
            if (untilElement == null || loopElement == null)
            {
                // Fails when position 0 or 1 does not hold a FlowchartElement, e.g. when the order
                // of the elements was changed.
                throw new global::System.Runtime.Serialization.SerializationException();
            }
        }
        #endregion
    }
    #endregion
}
