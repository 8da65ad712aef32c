namespace Omron.Controls.DiagramEditor.InterfaceImplementations
{
	using System;
	using System.Drawing;
	using System.Xml.Serialization;
	using Omron.Controls.DiagramEditor.Interfaces;
	using System.Collections.Generic;
	/// <summary>
	/// Default implementation of the IContact interface
	/// </summary>
	[Serializable]
	public class DiagramContact : IDiagramContact, ICloneable
	{
		protected Point location = new Point(20, 20);
		protected Size size = new Size(20, 20);

		private long id;

		List<IDiagramConnector> connectors = new List<IDiagramConnector>();


		public DiagramContact()
		{
			id = DiagramElement.GetID();
		}

		/// <summary>
		/// The copy gets its own new ID instead of the source's; connectors and handlers are not
		/// copied.
		/// </summary>
		public DiagramContact(DiagramContact that) : this()
		{
			this.id = DiagramElement.GetID();
			this.size = that.size;
			this.location = that.location;
		}

		[XmlIgnore]
		public List<IDiagramConnector> Connectors
		{
			get {return connectors;}
		}
		#region Implementation of IElement
		/// <summary>
		/// Gets and sets the identifier for the contact
		/// </summary>
		[XmlAttribute("ID")]
		public long ID
		{
			get{return id;}
			set{id = value;}
		}

		/// <summary>
		/// Gets and sets the location of the contact
		/// </summary>
		public virtual Point Location
		{
			get{return location;}
			set
			{
				if(location != value)
				{
					location = value;
				}
			}
		}

		/// <summary>
		/// Gets and sets the size of the contact
		/// </summary>
		public virtual Size Size
		{
			get{return size;}
			set
			{
				if(size != value)
				{
					size = value;
				}
			}
		}
		#endregion

		#region Implementation of IContact
		/// <summary>
		/// Raised when a connection is made to the contact
		/// </summary>
		public event EventHandler<ContactConnectedEventArgs> Connected;


		/// <summary>
		/// Draws the contact, Must be custom implemented
		/// </summary>
		/// <param name="g">The graphics context</param>
		public virtual void Draw(Graphics g)
		{
		}

		/// <summary>
		/// Used to determine if a point is contained within the area defined by the port
		/// </summary>
		/// <param name="point">The point to check</param>
		/// <returns>Point.Empty if not contained, the connection point if it is</returns>
		public virtual Point HitTest(Point point)
		{
			return Point.Empty;
		}

		/// <summary>
		/// Gets the connection point for the port
		/// </summary>
		/// <returns>Connection point</returns>
		public virtual Point GetConnectionPoint()
		{
			return Point.Empty;
		}

		/// <summary>
		/// Determines whether the port can connect to another port
		/// </summary>
		/// <param name="contact">Port to perform this check on</param>
		/// <returns>True if can connect</returns>
		public virtual bool CanConnect(IDiagramContact contact)
		{
			return true;
		}

		/// <summary>
		/// Creates a connection to another port
		/// </summary>
		/// <param name="to">Port to create a connection to</param>
		/// <returns>The constructed connector object</returns>
		public virtual IDiagramConnector MakeConnection(IDiagramContact to)
		{
			return null;
		}

		/// <summary>
		/// Destroys a connection to another port
		/// </summary>
		/// <param name="to">Port to destroy the connection to</param>
		public virtual void DestroyConnection(IDiagramContact to)
		{
		}
		#endregion

		#region ICloneable Members

		public virtual object Clone()
		{
			return new DiagramContact(this);
		}

		#endregion

		/// <summary>
		/// Raises Connected only when someone has subscribed.
		/// </summary>
		protected void OnConnected(IDiagramConnector connector)
		{
			if(Connected != null)
			{
				ContactConnectedEventArgs e = new ContactConnectedEventArgs(connector);
				Connected(this, e);
			}
		}
	}
}
