using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml.Serialization;
using Omron.Controls.DiagramEditor.InterfaceImplementations;
using Omron.Controls.DiagramEditor.Interfaces;
namespace Omron.Controls.Flowchart.Elements
{
    /// <summary>
    /// Represents a flowchart input or output contact.
    /// </summary>
    public class FlowchartContact : DiagramContact
    {
        #region Constants

        public const int ContactWidth = 8;
        public const int ContactHeight = 6;

        #endregion

        #region Fields

        private bool continuingOutput;
        private FlowchartElement parent;
        private FunctionIOType inputOutputType = FunctionIOType.Output;
        private ContactOrientation orientation;
        private ContactLayoutHint layoutHint = ContactLayoutHint.South;

        /// <summary>
        /// Optional custom label.
        /// </summary>
        private string label;

        /// <summary>
        /// Flag to indicate whether the contact will be drawn
        /// or not.
        /// </summary>
        private bool visible;

        #endregion

        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="FlowchartContact"/> class.
        /// </summary>
        public FlowchartContact()
        {
            this.visible = true;
            ContactType = ContactType.NormalContact;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FlowchartContact"/> class.
        /// </summary>
        /// <param name="other">Copy source.</param>
        public FlowchartContact(FlowchartContact other)
            : base(other)
        {
            this.inputOutputType = other.inputOutputType;
            this.orientation = other.orientation;
            this.layoutHint = other.layoutHint;
            this.continuingOutput = other.continuingOutput;
            this.label = other.label;
            this.visible = other.visible;
            this.ContactType = other.ContactType;
        }

        #endregion

        #region Public interface

        /// <summary>
        /// Gets the contact type.
        /// </summary>
        [XmlIgnore]
        public ContactType ContactType { get; set; }

        /// <summary>
        /// Gets the parent element.
        /// </summary>
        /// <value>The parent.</value>
        [XmlIgnore]
        public FlowchartElement Parent
        {
            get
            {
                return this.parent;
            }

            set
            {
                this.parent = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is continuing output.
        /// </summary>
        public bool IsContinuingOutput
        {
            get
            {
                return this.continuingOutput;
            }

            set
            {
                this.continuingOutput = value;
            }
        }

        /// <summary>
        /// Gets the input output type.
        /// </summary>
        /// <value>The input output type.</value>
        public FunctionIOType IO
        {
            get
            {
                return this.inputOutputType;
            }

            set
            {
                this.inputOutputType = value;
            }
        }

        /// <summary>
        /// Gets or sets the orientation.
        /// </summary>
        /// <value>The orientation.</value>
        public ContactOrientation Orientation
        {
            get
            {
                return this.orientation;
            }

            set
            {
                if (this.orientation != value)
                {
                    this.orientation = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the layout hint.
        /// </summary>
        /// <value>The layout hint.</value>
        public ContactLayoutHint LayoutHint
        {
            get
            {
                return this.layoutHint;
            }

            set
            {
                this.layoutHint = value;
            }
        }

        /// <summary>
        /// Gets or sets an optional label.
        /// </summary>
        /// <value>The label.</value>
        public string Label
        {
            get
            {
                return this.label;
            }

            set
            {
                this.label = value;
            }
        }

        /// <summary>
        /// Gets or sets a flag to indicate whether the
        /// contact is drawn or not.
        /// </summary>
        /// <value>The visible flag.</value>
        public bool Visible
        {
            get
            {
                return this.visible;
            }

            set
            {
                this.visible = value;
            }
        }

        [XmlIgnore]
        public ICollection<FlowchartElement> ConnectedElements
        {
            get
            {
                var items = new List<FlowchartElement>();
                foreach (IDiagramConnector connector in Connectors)
                {
                    var arrow = connector as ArrowConnector;
                    if (arrow != null)
                    {
                        FlowchartContact endContact;
                        if (this.inputOutputType == FunctionIOType.Input)
                        {
                            endContact = arrow.FromContact as FlowchartContact;
                        }
                        else
                        {
                            endContact = arrow.ToContact as FlowchartContact;
                        }

                        if (endContact != null && endContact.Parent != null)
                        {
                            items.Add(endContact.Parent);
                        }
                    }
                }

                return items;
            }
        }

        /// <summary>
        /// Initialises the specified input output type.
        /// </summary>
        /// <param name="inputOutputType">
        /// Type of the input output.
        /// </param>
        /// <param name="orientation">
        /// The orientation.
        /// </param>
        /// <param name="parent">
        /// THe parent element.
        /// </param>
        public void Initialise(FunctionIOType inputOutputType, ContactOrientation orientation, FlowchartElement parent)
        {
            this.inputOutputType = inputOutputType;
            this.orientation = orientation;
            this.parent = parent;

            if (orientation == ContactOrientation.Horizontal)
            {
                Size = new Size(ContactWidth, ContactHeight);
            }
            else
            {
                Size = new Size(ContactHeight, ContactWidth);
            }
        }

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns>Clone copy.</returns>
        public override object Clone()
        {
            return new FlowchartContact(this);
        }

        /// <summary>
        /// Flips the orientation.
        /// </summary>
        public void FlipOrientation()
        {
            if (this.Orientation == ContactOrientation.Horizontal)
            {
                this.Orientation = ContactOrientation.Vertical;
            }
            else
            {
                this.Orientation = ContactOrientation.Horizontal;
            }

            this.Size = new Size(this.Size.Height, this.Size.Width);
        }

        /// <summary>
        /// Draws the specified graphics canvas.
        /// </summary>
        /// <param name="g">
        /// The graphics canvas.
        /// </param>
        public override void Draw(Graphics g)
        {
            if (!this.visible)
            {
                return;
            }

            var dims = new Rectangle(Location, Size);
            Color backgroundColour;

            if (this.inputOutputType == FunctionIOType.Input)
            {
                if (this.Parent != null)
                {
                    backgroundColour = this.parent.InputContactColour;
                }
                else
                {
                    backgroundColour = Color.PaleGreen;
                }
            }
            else
            {
                if (this.Parent != null)
                {
                    backgroundColour = this.parent.OutputContactColour;
                }
                else
                {
                    backgroundColour = Color.MistyRose;
                }
            }

            Brush brush = new SolidBrush(backgroundColour);
            g.FillRectangle(brush, dims);
            var pen = new Pen(Color.Black, 1.0f);
            g.DrawRectangle(pen, dims);
            pen.Dispose();
            brush.Dispose();
            pen = null;
            brush = null;
        }

        /// <summary>
        /// hit test the contact.
        /// </summary>
        /// <param name="point">
        /// The point.
        /// </param>
        /// <returns>
        /// Hit point.
        /// </returns>
        public override Point HitTest(Point point)
        {
            var rect = new Rectangle(Location, Size);

            if (rect.Contains(point))
            {
                return GetConnectionPoint();
            }

            return Point.Empty;
        }

        /// <summary>
        /// Gets the connection point.
        /// </summary>
        /// <returns>
        /// Connection post.
        /// </returns>
        public override Point GetConnectionPoint()
        {
            var rect = new Rectangle(Location, Size);
            var connectionPoint = new Point();

            if (this.orientation == ContactOrientation.Vertical)
            {
                if (this.inputOutputType == FunctionIOType.Input)
                {
                    connectionPoint = new Point(rect.X + rect.Width - 1, rect.Y + rect.Height / 2);
                }
                else
                {
                    connectionPoint = new Point(rect.X, rect.Y + rect.Height / 2);
                }
            }
            else
            {
                if (this.inputOutputType == FunctionIOType.Input)
                {
                    connectionPoint = new Point(rect.X + rect.Width / 2, rect.Y + rect.Height - 1);
                }
                else
                {
                    connectionPoint = new Point(rect.X + rect.Width / 2, rect.Y);
                }
            }

            return connectionPoint;
        }

        /// <summary>
        /// Makes the connection with another contact.
        /// </summary>
        /// <param name="to">contact to connect to.</param>
        /// <returns>New connector instance.</returns>
        public override IDiagramConnector MakeConnection(IDiagramContact to)
        {
            FlowchartContact contact = to as FlowchartContact;

            if (contact == null)
            {
                return null;
            }

            if (this.IO == contact.IO)
            {
                // input to input connection or output to output connection
                // is not permitted.
                return null;
            }

            if (Connectors.Count > 0)
            {
                // Contact has 1 existing connection.
                return null;
            }

            var arrow = new ArrowConnector();
            arrow.Initialise(this, contact);
            if (this.parent != null)
            {
                using (Font font = this.parent.Font)
                {
                    arrow.Font = font;
                    arrow.DiagramFlow = this.parent.DiagramFlow;
                }

                if (this.parent.IsTermination)
                {
                    this.parent.IsTermination = false;
                }

                if (this.IsContinuingOutput)
                {
                    contact.Parent.FixedBlockNumber = -1;
                    contact.Parent.IsStartElement = false;
                }
            }

            Connectors.Add(arrow);
            to.Connectors.Add(arrow);
            OnConnected(arrow);

            return arrow;
        }

        /// <summary>
        /// Destroys the connection to another contact.
        /// </summary>
        /// <param name="to">contact to connect to.</param>
        public override void DestroyConnection(IDiagramContact to)
        {
            var from = this;
            var toContact = to as FlowchartContact;
            IDiagramConnector connection = null;

            foreach (IDiagramConnector connector in Connectors)
            {
                if (connector.FromContact == from && connector.ToContact == toContact)
                {
                    connection = connector;
                    break;
                }
            }

            if (connection != null)
            {
                Connectors.Remove(connection);
                to.Connectors.Remove(connection);
            }

            if (this.parent != null)
            {
                if (!this.parent.IsTermination)
                {
                    this.parent.IsTermination = true;
                }
            }
        }

        #endregion

    }
}
