using System;
using System.Drawing;
using System.Xml.Serialization;

using Omron.Controls.DiagramEditor.Interfaces;
using Omron.Controls.DiagramEditor.InterfaceImplementations;

namespace Omron.Controls.Flowchart.Elements
{
    // This is similar to the arrow contacts as used in standard flowchart blocks, but used only for declarations.
    public class ArrowContact : DiagramContact
    {
        /// <summary>
        /// Width of the ArrowContact in pixels
        /// </summary>
        public const int ContactWidth = 8;

        /// <summary>
        /// Height of the ArrowContact in pixels
        /// </summary>
        public const int ContactHeight = 6;

        /// <summary>
        /// The owning arrow; when it is null, Draw falls back to a powder blue fill.
        /// </summary>
        private ArrowConnector parent;
        private ContactOrientation orientation;
        /// <summary>
        /// South is the default until it is changed or copied from another contact.
        /// </summary>
        private ContactLayoutHint layoutHint = ContactLayoutHint.South;

        private string label;

        private bool visible;

        /// <summary>
        /// Constructor
        /// </summary>
        public ArrowContact()
        {
            visible = true;
            // Arrow contacts are moving contacts by default; the clone constructor copies the type
            // from the source contact.
            this.ContactType = ContactType.MovingContact;
        }

        /// <summary>
        /// Constructor, cloning given ArrowContact
        /// </summary>
        public ArrowContact(ArrowContact other)
            : base(other)
        {
            // The parent is not copied, so a clone draws in the fallback colour until Parent is
            // set.
            this.orientation = other.orientation;
            this.layoutHint = other.layoutHint;
            this.label = other.label;
            this.visible = other.visible;
            this.ContactType = other.ContactType;
        }

        /// <summary>
        /// The type of the contact
        /// </summary>
        [XmlIgnore]
        public ContactType ContactType { get; private set; }

        /// <summary>
        /// The owning Arrow parent element
        /// </summary>
        [XmlIgnore]
        public ArrowConnector Parent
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
        /// The current orientation of the contact
        /// </summary>
        public ContactOrientation Orientation
        {
            get
            {
                return orientation;
            }

            set
            {
                // The size is changed only when the orientation actually changes, so setting the
                // same value keeps any custom size.
                if (orientation != value)
                {
                    this.orientation = value;

                    if (value == ContactOrientation.Horizontal)
                    {
                        this.Size = new Size(ArrowContact.ContactWidth, ArrowContact.ContactHeight);
                    }
                    else
                    {
                        // A vertical contact swaps the dimensions, giving 6 wide by 8 high.
                        this.Size = new Size(ArrowContact.ContactHeight, ArrowContact.ContactWidth);
                    }
                }
            }
        }

        /// <summary>
        /// Default layout hint is South
        /// </summary>
        public ContactLayoutHint LayoutHint
        {
            get
            {
                return this.layoutHint;
            }

            set
            {
                layoutHint = value;
            }
        }

        /// <summary>
        /// The label for the contact
        /// </summary>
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
        /// Gets/sets the visibility of the contact.
        /// </summary>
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

        /// <summary>
        /// Initialise the ArrowContact
        /// </summary>
        /// <param name="orientation">Orientation to base the contact on</param>
        /// <param name="parent">Owning parent control for this contact</param>
        public void Initialise(ContactOrientation orientation, ArrowConnector parent)
        {
            // Assigns the field directly, so the size is always set here even when the orientation
            // is unchanged.
            this.orientation = orientation;
            this.parent = parent;

            if (orientation == ContactOrientation.Horizontal)
            {
                this.Size = new Size(ArrowContact.ContactWidth, ArrowContact.ContactHeight);
            }
            else
            {
                this.Size = new Size(ArrowContact.ContactHeight, ArrowContact.ContactWidth);
            }
        }

        /// <summary>
        /// Clones the ArrowContact
        /// </summary>
        public override object Clone()
        {
            return new ArrowContact(this);
        }

        /// <summary>
        /// Flip the orientation of the contact
        /// </summary>
        public void FlipOrientation()
        {
            if (Orientation == ContactOrientation.Horizontal)
            {
                this.orientation = ContactOrientation.Vertical;
            }
            else
            {
                this.orientation = ContactOrientation.Horizontal;
            }

            // The field is assigned directly, bypassing the Orientation setter, so the size is
            // swapped only once here.
            this.Size = new Size(Size.Height, Size.Width);
        }

        #region Drawing

        /// <summary>
        /// Draws the contact
        /// </summary>
        public override void Draw(Graphics g)
        {
            if (Visible == true)
            {
                Rectangle rect = new Rectangle(this.Location, this.Size);

                Brush brush = null;

                if (parent != null)
                {
                    // The brush and pen are disposed by hand, so an exception thrown by
                    // FillRectangle would leak them.
                    brush = new SolidBrush(parent.ContactColor);
                }
                else
                {
                    brush = new SolidBrush(Color.PowderBlue);
                }

                g.FillRectangle(brush, rect);

                Pen pen = new Pen(Color.Black, 1.0f);
                g.DrawRectangle(pen, rect);
                pen.Dispose();
                brush.Dispose();
                pen = null;
                brush = null;
            }
        }

        #endregion
        #region IDiagramContact

        #region IContact Methods & Accessors

        /// <summary>
        /// Performs hit test at the given 'Point point'
        /// </summary>
        /// <param name="point">Point describing where hit test should be carried out</param>
        /// <returns>The connection point if hit, otherwise Point.Empty</returns>
        public override Point HitTest(Point point)
        {
            Rectangle hitRect = new Rectangle(Location, Size);

            // A point on the right or bottom edge is outside, because Rectangle.Contains excludes
            // those edges.
            if (hitRect.Contains(point) == true)
            {
                return GetConnectionPoint();
            }

            // A miss returns Point.Empty, which is also (0, 0), so a hit whose centre is the
            // origin looks the same as a miss.
            return Point.Empty;
        }

        /// <summary>
        /// Gets position offset of connection point
        /// </summary>
        /// <returns>The centre of the contact</returns>
        public override Point GetConnectionPoint()
        {
            Rectangle rect = new Rectangle(Location, Size);

            // Integer division rounds down: an 8 by 6 contact at (10, 20) connects at (14, 23).
            Point connectPoint = new Point(rect.X + rect.Width / 2, rect.Y + rect.Height / 2);

            return connectPoint;
        }
        #endregion

        /// <summary>
        /// Creates connections; arrow contacts make none
        /// </summary>
        /// <param name="to">IDiagramContact that needs to be connected to</param>
        /// <returns>Always null</returns>
        public override IDiagramConnector MakeConnection(IDiagramContact to)
        {
            // Arrow contacts take no part in connections, so callers must handle a null result.
            return null;
        }

        /// <summary>
        /// Destroy connection; arrow contacts hold none
        /// </summary>
        /// <param name="to">IDiagramContact that needs to be destroyed</param>
        public override void DestroyConnection(IDiagramContact to)
        {
        }

        #endregion
    }
}
