using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;
using Omron.Controls.DiagramEditor.Interfaces;

namespace Omron.Controls.DiagramEditor.InterfaceImplementations
{
    /// <summary>
    /// A set of diagram elements that is moved, copied, saved and dropped as one element. The
    /// members keep their diagram coordinates; the group covers the rectangle around them.
    /// </summary>
    [Serializable]
    public class Group : DiagramElement
    {
        private List<DiagramElement> elements = new List<DiagramElement>();

        /// <summary>
        /// Constructs an empty group.
        /// </summary>
        public Group()
        {
            this.resizeable = false;
        }

        /// <summary>
        /// Constructs a group of the given elements.
        /// </summary>
        /// <param name="elements">The members, connectors included.</param>
        public Group(IEnumerable<IDiagramElement> elements)
            : this()
        {
            foreach (IDiagramElement element in elements)
            {
                DiagramElement member = element as DiagramElement;
                if (member != null)
                {
                    this.elements.Add(member);
                }
            }
            FitToElements();
        }

        /// <summary>
        /// Copy constructor: the members are copied, with the connections between them.
        /// </summary>
        /// <param name="that">The group to copy.</param>
        public Group(Group that)
            : base(that)
        {
            this.resizeable = false;
            foreach (IDiagramElement element in ElementListHelperFunctions.CopyElements(new List<IDiagramElement>(that.Elements)))
            {
                this.elements.Add((DiagramElement)element);
            }
        }

        /// <summary>
        /// Gets the members of the group.
        /// </summary>
        [Browsable(false)]
        [XmlArray("Elements")]
        public List<DiagramElement> Elements
        {
            get { return elements; }
        }

        /// <summary>
        /// Gets or sets the location; the members move with the group.
        /// </summary>
        public override Point Location
        {
            get { return base.Location; }
            set
            {
                Point oldValue = base.Location;
                base.Location = value;
                if (oldValue != value)
                {
                    foreach (DiagramElement element in elements)
                    {
                        if (!(element is IDiagramConnector))
                        {
                            element.Location = new Point(element.Location.X + value.X - oldValue.X, element.Location.Y + value.Y - oldValue.Y);
                        }
                    }
                    foreach (DiagramElement element in elements)
                    {
                        IDiagramConnector connector = element as IDiagramConnector;
                        if (connector != null)
                        {
                            connector.Reposition();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draws the members and a dotted frame around them.
        /// </summary>
        /// <param name="g">The graphics to draw on.</param>
        public override void Draw(Graphics g)
        {
            foreach (DiagramElement element in elements)
            {
                element.Draw(g);
            }
            using (Pen pen = new Pen(ForeColor))
            {
                pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                g.DrawRectangle(pen, new Rectangle(Location, Size));
            }
        }

        /// <summary>
        /// Sets the group's rectangle around its members without moving them.
        /// </summary>
        public void FitToElements()
        {
            if (elements.Count == 0)
            {
                return;
            }
            Rectangle bounds = Rectangle.Empty;
            foreach (DiagramElement element in elements)
            {
                Rectangle r = new Rectangle(element.Location, element.Size);
                bounds = bounds.IsEmpty ? r : Rectangle.Union(bounds, r);
            }
            this.location = bounds.Location;
            base.Size = bounds.Size;
        }

        /// <summary>
        /// Copies the group.
        /// </summary>
        /// <returns>The copy.</returns>
        public override object Clone()
        {
            return new Group(this);
        }
    }
}
