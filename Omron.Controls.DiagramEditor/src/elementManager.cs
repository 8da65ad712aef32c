using System.Collections.Generic;
using System.Drawing;
using Omron.Controls.DiagramEditor.Interfaces;

namespace Omron.Controls.DiagramEditor
{
    /// <summary>
    /// Element event that are fired when element is added or removed.
    /// </summary>
    public class DiagramElementEventArgs
    {
        /// <summary>
        /// The element can be replaced through the Element property after construction.
        /// </summary>
        private IDiagramElement element;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="element"></param>
        public DiagramElementEventArgs(IDiagramElement element) { this.element = element; }

        /// <summary>
        /// Gets the diagram element
        /// </summary>
        public IDiagramElement Element { get { return element; } set { element = value; } }
    }
	/// <summary>
	/// Manages the diagram elements.
	/// </summary>
    public class ElementManager
    {
        /// <summary>
        /// Elements maintained as linked list.
        /// </summary>
        private System.Collections.Generic.LinkedList<IDiagramElement> elements = new LinkedList<IDiagramElement>();       

        /// <summary>
        /// ElementManager Default Constructor.
        /// </summary>
        public ElementManager()
        {
        }

		/// <summary>
		/// Gets the collection of elements.
		/// </summary>
        public System.Collections.Generic.LinkedList<Omron.Controls.DiagramEditor.Interfaces.IDiagramElement> Elements
        {
            get { return elements; }
        }

        /// <summary>
        /// Clears the element collection.
        /// </summary>
        internal void Clear()
        {
            elements.Clear();
        }

        //Return list of elements for the given diagram
        internal List<Omron.Controls.DiagramEditor.Interfaces.IDiagramElement> GetElements()
        {
            List<IDiagramElement> list = new List<IDiagramElement>();
            //Copy the elements to List
            foreach (IDiagramElement ele in Elements)
            {
                list.Add(ele);
            }
            return list;
        }

        /// <summary>
        /// Invokes the event handlers.
        /// </summary>
        /// <param name="element">Diagram element</param>
        /// <returns>True if the element could be added; else false.</returns>
        public bool AddingElement(IDiagramElement element)
        {
            // With no handler, or with a null element, the add is allowed. Any handler that sets
            // Cancel vetoes it.
            if (element != null && ElementAdding != null)
            {
                AddingDiagramElementEventArgs args = new AddingDiagramElementEventArgs(element);
                ElementAdding(this, args);
                return !args.Cancel;
            }

            return true;
        }

        /// <summary>
        /// Adds a element to the diagram.
        /// </summary>
        /// <param name="element">Diagram element</param>
        public void AddElement(IDiagramElement element)
        {
            if (element != null)
            {
                elements.AddLast(element);
                // The manager subscribes to each element so it can raise ElementMoved. Removal and
                // replacement must unsubscribe to avoid duplicate handlers and to avoid keeping
                // removed elements alive.
                element.ElementChangedEvent += new DiagramElementChangedEventHandler(element_ElementChangedEvent);
                if (ElementAdded != null)
                {
                    ElementAdded(this, new DiagramElementEventArgs(element));
                }
            }            
        }

        /// <summary>
        /// Replaces a element in the diagram.
        /// </summary>
        /// <param name="oldElement">Element to be replaced</param>
        /// <param name="newElement">New Element instance</param>
        public void ReplaceElement (IDiagramElement oldElement, IDiagramElement newElement)
        {
            if (oldElement != null && newElement != null)
            {
                oldElement.ElementChangedEvent -= new DiagramElementChangedEventHandler(element_ElementChangedEvent);
                elements.Remove(oldElement);                
                // The replacement goes to the top of the drawing order, not to the old element's
                // position. No added or deleted events are raised.
                elements.AddLast(newElement);
                newElement.ElementChangedEvent += new DiagramElementChangedEventHandler(element_ElementChangedEvent);
            }
        }

        /// <summary>
        /// Fired when element changed event is fired.
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">Event Args</param>
        private void element_ElementChangedEvent(object sender, DiagramElementChangedEventArgs e)
        {
            // Only Location and Size changes count as a move. Other property changes are not
            // raised from here.
            if (e.PropertyName == "Location" || e.PropertyName == "Size")
            {
                if (ElementMoved != null)
                {
                    ElementMoved(this, new DiagramElementEventArgs(sender as IDiagramElement));
                }
            }
        }

        /// <summary>
        /// Returns the number of elements.
        /// </summary>
        /// <returns>Integer gives the count of elements present</returns>
        public int Count
        {
            get { return elements.Count; }
        }

        /// <summary>
        /// Returns the element next to given element.
        /// </summary>
        /// <param name="element">Diagram element</param>
        /// <returns>Next IDiagramElement</returns>
        public IDiagramElement GetNext(IDiagramElement element)
        {
            IDiagramElement nextElement = null;
            // Find uses equality, not identity, and returns the first match. An element that is
            // not in the list returns null.
            LinkedListNode<IDiagramElement> node = elements.Find(element);
            if (node != null && node.Next != null)
            {
                nextElement = node.Next.Value;
            }

            return nextElement;
        }

        /// <summary>
        /// Returns the element previous to given element.
        /// </summary>
        /// <param name="element">Diagram element</param>
        /// <returns>Previous DiagramElement</returns>
        public IDiagramElement GetPrevious(IDiagramElement element)
        {
            IDiagramElement previousElement = null;
            LinkedListNode<IDiagramElement> node = elements.Find(element);
            if (node != null && node.Previous != null)
            {
                previousElement = node.Previous.Value;
            }

            return previousElement;
        }
 
        /// <summary>
        /// Returns the first element.
        /// </summary>
        /// <returns>First DiagramElement</returns>
        public IDiagramElement GetFirst()
        {
            if (elements.Count > 0)
            {
                return elements.First.Value; 
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the last element.
        /// </summary>
        /// <returns>Last DiagramElement</returns>
        public IDiagramElement GetLast()
        {
            if (elements.Count > 0)
            {
                return elements.Last.Value;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Sends the element to back.
        /// </summary>
        /// <param name="element">Diagram element</param>
        /// <returns>True if the element could be sent back; else false</returns>
        public bool SendToBack(IDiagramElement element)
        {
            // Remove returns false for an element that is not present, so unknown elements are not
            // added.
            bool retVal = elements.Remove(element);
            if (retVal)
            {
                elements.AddFirst(element);
            }

            return retVal;
        }

        /// <summary>
        /// Brings the element to front.
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        public bool BringToFront(IDiagramElement element)
        {
            bool retVal = elements.Remove(element);
            if (retVal)
            {
                elements.AddLast(element);
            }

            return retVal;
        }

        /// <summary>
        /// Sends the element backward.
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        public bool SendBackward(IDiagramElement element)
        {
            bool retVal = false;
            LinkedListNode<IDiagramElement> node = elements.Find(element);
            if (node != null)
            {
                LinkedListNode<IDiagramElement> previousNode = node.Previous;
                if (previousNode != null)
                {
                    elements.Remove(element);
                    // The element is placed before its former predecessor, so it swaps one step
                    // toward the back. An element already first stays where it is and false is
                    // returned.
                    elements.AddBefore(previousNode, element);
                    retVal = true;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Moves the element forward.
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        public bool BringForward(IDiagramElement element)
        {
            bool retVal = false;
            LinkedListNode<IDiagramElement> node = elements.Find(element);
            if (node != null)
            {
                LinkedListNode<IDiagramElement> nextNode = node.Next;
                if (nextNode != null)
                {
                    elements.Remove(element);
                    // The element is placed after its former successor. An element already last
                    // stays where it is and false is returned.
                    elements.AddAfter(nextNode, element);
                    retVal = true;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Returns the element that is hit.
        /// </summary>
        /// <param name="point">Point to test</param>
        /// <returns>IDiagramElement specified by point coordinate.</returns>
        public IDiagramElement HitTest(Point point)
        {
            if (elements.Count == 0)
            {
                return null;
            }

            // The search runs from the topmost element downward, so the visually uppermost element
            // wins where elements overlap.
            for (LinkedListNode<IDiagramElement> element = elements.Last ; element != null ; element = element.Previous)
            {
                IDiagramElement diagramElement = element.Value;
                if (diagramElement.ContainsPoint(point))
                {
                    return diagramElement;
                }
            }

            return null;
        }

        /// <summary>
        /// Occurs when an element is about to be added.
        /// </summary>
        public event AddingElementEventHandler ElementAdding;
        /// <summary>
        /// Occurs when an element is added.
        /// </summary>
        public event ElementEventHandler ElementAdded;
        /// <summary>
        /// Occurs when an element is deleted.
        /// </summary>
        public event ElementEventHandler ElementDeleted;
        /// <summary>
        /// Occurs when an element is moved.
        /// </summary>
        public event ElementEventHandler ElementMoved;

        /// <summary>
        /// Removes an element.
        /// </summary>
        /// <param name="element"></param>
        internal void RemoveElement(IDiagramElement element)
        {
            if (element != null)
            {
                element.ElementChangedEvent -= new DiagramElementChangedEventHandler(element_ElementChangedEvent);
                // ElementDeleted is raised even when the element was not in the list.
                elements.Remove(element);
                if (ElementDeleted != null)
                {
                    ElementDeleted(this, new DiagramElementEventArgs(element));
                }
            }
        }

        /// <summary>
        /// Returns the size of the area covered by all elements.
        /// </summary>
        public Size FindMaximumElementArea()
        {
            Size elementDiagramSize = new Size(0, 0);
            foreach (IDiagramElement element in elements)
            {
                Rectangle rectangle = new Rectangle(element.Location, element.Size);
                if (elementDiagramSize.Width < (rectangle.Right))
                {
                    elementDiagramSize.Width = (rectangle.Right);
                }
                if (elementDiagramSize.Height < (rectangle.Bottom))
                {
                    elementDiagramSize.Height = rectangle.Bottom;
                }
            }
            // A margin of one grab handle plus one pixel keeps the handles at the far right and
            // bottom edges visible. With no elements the result is just this margin.
            elementDiagramSize.Width += HandleMngt.grabHandleSize + 1;
            elementDiagramSize.Height += HandleMngt.grabHandleSize + 1;
            return elementDiagramSize;
        }
    }
}
