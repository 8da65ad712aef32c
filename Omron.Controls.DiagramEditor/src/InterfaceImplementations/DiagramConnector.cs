/*
 * Models a connector element that links two DiagramContact objects and keeps two square selection
 * handles over the contacts' connection points. Setting Size or Location re-syncs the handles from
 * the contacts, and DrawSelection draws them. HitTestConnectionHandles finds which handle a point
 * falls in, and HitTestContacts passes hit tests on to one contact. ResizeToHandles goes the other
 * way, deriving the connector's bounds from where the handles sit.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using Omron.Controls.DiagramEditor.Interfaces;

namespace Omron.Controls.DiagramEditor.InterfaceImplementations
{
    /// <summary>
    /// Summary description for Connector.
    /// </summary>
    [Serializable]
    public class DiagramConnector : DiagramElement, IDiagramConnector
    {
        /// <summary>
        /// Handles are handleSize-by-handleSize squares centred on a point by subtracting
        /// handleSize / 2 (4) from each coordinate.
        /// </summary>
        protected internal const int handleSize = 8;
        /// <summary>
        /// Holds the connector's startpoint
        /// </summary>
        private DiagramContact fromContact ;
        /// <summary>
        /// Holds the connector's endpoint
        /// </summary>
        private DiagramContact toContact;        

        /// <summary>
        /// Index 0 follows FromPoint and index 1 follows ToPoint; RepositionConnectionHandles and
        /// ResizeToHandles index both directly, so the list must hold exactly two handles before
        /// either runs.
        /// </summary>
        private List<RectangleConnectionHandle> connectionHandles = new List<RectangleConnectionHandle>();

        public DiagramConnector()
        {
            //Initialize the connection handles
            this.connectionHandles.Add(new RectangleConnectionHandle());
            this.connectionHandles.Add(new RectangleConnectionHandle());

            // Contacts are still null here, so FromPoint and ToPoint are Point.Empty and the
            // handles are left unchanged.
            this.RepositionConnectionHandles();

            // Turns off pinning, locking and relocating for connectors through the base element's
            // flags.
            this.pinnable = false;
            this.lockable = false;
            this.relocatable = false;
        }

        /// <summary>
        /// The copy takes the same contact references, so both connectors point at the same contact
        /// objects. Its fresh handles are not repositioned until Size or Location is set.
        /// </summary>
        public DiagramConnector(DiagramConnector that) : base((DiagramElement) that)
        {
            this.toContact = that.toContact;
            this.fromContact = that.fromContact;
            this.FullMoving = that.FullMoving;

            //Initialize the connection handles
            this.connectionHandles.Add(new RectangleConnectionHandle());
            this.connectionHandles.Add(new RectangleConnectionHandle());
        }

        public virtual void Reposition()
        {
        }

        #region IDiagramElement Members

        [System.ComponentModel.Browsable(false)]
        public override Size Size
        {
            get { return base.Size; }
            set
            {
                // The new value plays no part in handle placement; setting Size or Location only
                // triggers a re-sync of the handles from the current contacts.
                base.Size = value;
                this.RepositionConnectionHandles();
            }
        }

        [System.ComponentModel.Browsable(false)]
        public override Point Location
        {
            get { return base.Location; }
            set
            {
                base.Location = value;
                this.RepositionConnectionHandles();
            }
        }

        [System.ComponentModel.Browsable(false)]
        public override bool Locked
        {
            get { return base.Locked; }
            set { base.Locked = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public override bool Pinned
        {
            get { return base.Pinned; }
            set { base.Pinned = value; }
        }

        #endregion

        #region IDiagramConnector Members

        [System.ComponentModel.Browsable(false)]
        public virtual DiagramContact FromContact
        {
            get { return fromContact; }
            set { fromContact = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public virtual DiagramContact ToContact
        {
            get { return toContact; }
            set { toContact = value; }
        }


        public virtual bool FullMoving { get; set; }

        #endregion

        #region ICloneable Members

        public override object Clone()
        {
            return new DiagramConnector(this);
        }
        #endregion

        #region protected override IConnectionHandle HitTestHandles(Point mouseClick)
        public IConnectionHandle HitTestConnectionHandles(Point mouseClick)
        {
            // Handles are checked in list order, so the from-handle wins where the two overlap;
            // null means neither contains the point.
            foreach (RectangleConnectionHandle aRect in connectionHandles)
            {
                if (aRect.Contains(mouseClick))
                {
                    return (aRect);
                }
            }
            return (null);
        }

        /// <summary>
        ///   When implemented in a derived class, determins if there was a hit on the Connector's End Points.
        /// </summary>
        /// <remarks>
        ///    Normally this enables the way to provide a handle for the end-user to "drag" around the element on the Canvas.        
        /// </remarks>
        /// <param name="pt">A point.</param>
        /// <returns>
        ///    A <see cref="T:System.Drawing.Point"></see>.
        /// </returns>

        public override Point HitTestContacts(Point pt, bool input)
        {
            // True tests the to-contact and false tests the from-contact, returning whatever that
            // contact's HitTest returns.
            if (input == true)
            {
                return toContact.HitTest(pt);
            }
            else
            {
                return fromContact.HitTest(pt);
            }

        }

        #endregion
        #region protected override void OnDrawSelection(DiagramElementDrawEventArgs e)
        /// <summary>
        ///   Draws the selection as the connection handles.
        /// </summary>
        public override void DrawSelection(Graphics g, DrawArgs a)
        {
            this.DrawConnectionHandles(g);
        }
        #endregion

        #region SelectionHandles

        /// <summary>
        /// Draws the connection handles
        /// </summary>

        private void DrawConnectionHandles(Graphics g)
        {
            foreach (RectangleConnectionHandle aRect in connectionHandles)
            {
                aRect.Draw(g);
            }
        }

        /// <summary>
        /// Positions handles at starting and ending points
        /// </summary>
        private void RepositionConnectionHandles()
        {
            Point fromPoint = this.FromPoint;
            Point toPoint = this.ToPoint;

            // Both points must differ from Point.Empty (0,0), so a missing contact, or a
            // connection point exactly at the origin, leaves the handles where they were. Example:
            // from (100,50) puts handle 0 at (96,46), sized 8x8.
            if (fromPoint != Point.Empty && toPoint != Point.Empty)
            {
                // Create each of the current dimensions of the Connector
                connectionHandles[0].Location = new Point(fromPoint.X - handleSize / 2, fromPoint.Y - handleSize / 2);
                connectionHandles[1].Location = new Point(toPoint.X - handleSize / 2, toPoint.Y - handleSize / 2);

                // Set the size of the rectangle.
                connectionHandles[0].Size = new Size(handleSize, handleSize);
                connectionHandles[1].Size = new Size(handleSize, handleSize);
            }
        }

        protected Point FromPoint
        {
            get
            {
                if (this.FromContact != null) return this.FromContact.GetConnectionPoint();
                return Point.Empty;
            }
        }

        protected Point ToPoint
        {
            get
            {
                if (this.ToContact != null) return this.ToContact.GetConnectionPoint();
                return Point.Empty;
            }
        }

        public void ResizeToHandles()
        {

            // Invalidating before and after the change repaints both the old and the new area.
            // Example: handles at (96,46) and (196,146) give location (96,46) and size 100x100.
            // Location is written through the field, which skips the Location setter's handle
            // re-sync; the Size setter still runs it.
            this.Invalidate();
            //Adjust location
            location = new Point(Math.Min(connectionHandles[0].Location.X, connectionHandles[1].Location.X), Math.Min(connectionHandles[0].Location.Y, connectionHandles[1].Location.Y));
            //Adjust Size
            this.Size = new Size(Math.Abs(connectionHandles[1].Location.X - connectionHandles[0].Location.X), Math.Abs(connectionHandles[1].Location.Y - connectionHandles[0].Location.Y));
            this.Invalidate();

        }
        #endregion
    }

}
