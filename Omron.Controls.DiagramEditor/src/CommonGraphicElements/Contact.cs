/*
 * Contact draws a connection port and says where connectors attach to it. Digital contacts draw as
 * a filled rectangle over Location and Size. Analogue contacts draw as an ellipse twice as wide,
 * moved left by contactWidth when the contact is an output. GetConnectionPoint picks the left or
 * right middle of the bounds from IO, and HitTest returns that point for clicks inside the bounds.
 * MakeConnection builds a connector only between contacts of the same ContactType.
 */
namespace Omron.Controls.DiagramEditor.CommonGraphicElements
{
	using System;
	using System.Drawing;
	using System.Xml.Serialization;
	using Omron.Controls.DiagramEditor.InterfaceImplementations;
	using Omron.Controls.DiagramEditor.Interfaces;
	
	/// <summary>
	/// Default implementation of the contact interface.
	/// </summary>
	[Serializable]
	public class Contact : DiagramContact
	{
		public enum ConnectionType
		{
			Input = 0,
			Output = 1
		}

		public enum ContactType
		{
			Digital = 0,
			Analogue = 1
		}

		public const int contactWidth = 5;
		public const int contactHeight = 10;

		ContactType contactType;
		ConnectionType ioType;

		Color backColour = Color.LightGray;
		Color foreColour = Color.Black;

		public Contact()
		{
		}
		#region Public methods
		public Contact(ContactType contactType, ConnectionType ioType)
		{
			this.contactType = contactType;
			this.ioType = ioType;
		}

		/// <summary>
		/// Base() runs here, not base(that), so the copy gets a fresh ID and the base default
		/// Location and Size. The connector objects are added by reference, so both contacts hold
		/// the same connectors.
		/// </summary>
		public Contact(Contact that)
		{
            foreach (ConnectorGraphicElement connector in that.Connectors)
            {
                this.Connectors.Add(connector);
            }
			this.ioType = that.ioType;
			this.contactType = that.contactType;
		}

		public override void Draw(Graphics g)
		{
			Rectangle drawingArea = new Rectangle(Location, Size);
			Brush b;
			Pen p;
			if((int)contactType == (int)ContactType.Digital)
			{
				b = new SolidBrush(backColour);
				g.FillRectangle(b, drawingArea);

				p = new Pen(foreColour, 1.0f);
				g.DrawRectangle(p, drawingArea);

				p.Dispose();
				b.Dispose();
				p = null;
				b = null;
			}
			else
			{
				// Example: a Size of 20x20 at (20,20) gives a 40x20 ellipse at (20,20); an output
				// moves it to (15,20).
				drawingArea.Width *= 2;

				if((int)ioType == (int)ConnectionType.Output)
					drawingArea.Offset(-Contact.contactWidth, 0);

				p = new Pen(foreColour, 1.0f);
				b = new SolidBrush(backColour);
				g.FillEllipse(b, drawingArea);
				g.DrawEllipse(p, drawingArea);		

				p.Dispose();
				b.Dispose();
				p = null;
				b = null;
			}
		}

		/// <summary>
		/// Outside the bounds this returns new Point(), which equals Point.Empty (0,0). A contact
		/// whose connection point is (0,0) therefore looks the same as a miss.
		/// </summary>
		public override Point HitTest(Point testPoint)
		{
			Rectangle _extent = new Rectangle(Location, Size);
			Point point = new Point();

			if(_extent.Contains(testPoint))
			{
				point = GetConnectionPoint();
			}

			return point;
		}

		public override Point GetConnectionPoint()
		{
			Rectangle _extent = new Rectangle(Location, Size);

			// The point uses the undoubled Size even for analogue contacts. Example: Location
			// (20,20) and Size 20x20 give (20,30) for an input and (40,30) for an output.
			if((int)ioType == (int)ConnectionType.Input)
				return new Point(_extent.X,  _extent.Y + (_extent.Height/2));
			else
				return new Point(_extent.X + _extent.Width,  _extent.Y + (_extent.Height/2));

		}

		public override IDiagramConnector MakeConnection(IDiagramContact to)
		{
			// The cast throws InvalidCastException when to is not a Contact. A null to passes the
			// cast, and then contact.Type throws NullReferenceException.
			Contact contact = (Contact)to;

			// Only ContactType is compared, so input-to-input or output-to-output pairs are
			// accepted. Mismatched types return null and build no connector.
			if(this.Type == contact.Type)
			{
                ConnectorGraphicElement connector = new ConnectorGraphicElement(this, contact);
				return connector;
			}

			return null;
		}

        public override object Clone()
        {
            return new Contact(this);   
        }
        #endregion
        #region Public properties
		public ContactType Type
		{
			get {return contactType;}
			set{contactType = value;}
		}

		public ConnectionType IO
		{
			get {return ioType;}
			set{ioType = value;}
		}
        #endregion
    }
}
