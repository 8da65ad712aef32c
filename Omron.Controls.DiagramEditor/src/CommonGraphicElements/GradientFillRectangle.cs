/*
 * GradientFillRectangle fills Location and Size with a linear gradient from StartColor to EndColor
 * along GradientDirection. Each Color property is kept out of XML by XmlIgnore and saved through a
 * string twin that converts with the DiagramElement helpers. Every setter reports the old and new
 * value through OnPropertyChanged before storing. It calls Invalidate before and after the change.
 * The inherited BackColor, Caption, ForeColor and Font are redeclared with new so they are hidden
 * from both the property grid and the XML serializer.
 */
namespace Omron.Controls.DiagramEditor.CommonGraphicElements
{
	#region Using Directives
	using System;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Xml.Serialization;
	using System.ComponentModel;
	using Omron.Controls.DiagramEditor.InterfaceImplementations;
	#endregion
	/// <summary>
	/// A rectangle filled with a linear colour gradient.
	/// </summary>
	[Serializable]
	public class GradientFillRectangle : DiagramElement
	{
		Color startColor = SystemColors.GradientActiveCaption, endColor = SystemColors.ActiveCaption;
		LinearGradientMode linearGradientMode = LinearGradientMode.ForwardDiagonal;

		public GradientFillRectangle()
		{
			base.BackColor = Color.FromArgb(255, 255, 204);
		}

		/// <summary>
		/// Base(that) copies the shared element state, and then the values are copied through the
		/// setters. Each one therefore raises OnPropertyChanged and Invalidate on the new object
		/// during construction.
		/// </summary>
		public GradientFillRectangle(GradientFillRectangle that) : base(that)
		{
			this.StartColor = that.StartColor;
			this.EndColor = that.EndColor;
			this.GradientDirection = that.GradientDirection;
		}

		public override void Draw(Graphics g)
		{
			Rectangle drawingArea = new Rectangle(Location, Size);
			// LinearGradientBrush throws ArgumentException for a rectangle of zero width or
			// height, so an empty Size fails here.
			LinearGradientBrush brush = new LinearGradientBrush(drawingArea,
				StartColor,
				EndColor,
				this.linearGradientMode);

			GraphicsPath path = new GraphicsPath();
			path.AddRectangle(drawingArea);

			g.FillPath(brush, path);

			// Both GDI+ objects hold unmanaged handles, so they are released after each paint.
			path.Dispose();
			brush.Dispose();
			path = null;
			brush = null;
		}

		[XmlIgnore]
		[Category("Appearance")]
		[Description("The start color for the gradient.")]
		public Color StartColor
		{
			get { return startColor; }
			set
			{
				// The notification is sent while the field still holds the old value. Invalidate
				// is called around the assignment so both the old and new appearance get
				// repainted.
				OnPropertyChanged("StartColor", this.startColor, value);
				Invalidate();
				startColor = value;
				Invalidate();
			}
		}

		[XmlElement("StartColor")]
		[Browsable(false)]
		public string XmlStartColor
		{
			get { return DiagramElement.GetXmlSerializeString(StartColor); }
			// Deserializing goes through the StartColor setter, so loading from XML also raises
			// change notification and invalidation.
			set { StartColor = XmlDeserializeColor(value); }
		}

		[XmlIgnore]
		[Category("Appearance")]
		[Description("The end color for the gradient.")]
		public Color EndColor
		{
			get { return endColor; }
			set
			{
				OnPropertyChanged("EndColor", this.endColor, value);
				Invalidate();
				endColor = value;
				Invalidate();
			}
		}

		[XmlElement("EndColor")]
		[Browsable(false)]
		public string XmlEndColor
		{
			get { return DiagramElement.GetXmlSerializeString(EndColor); }
			set { EndColor = XmlDeserializeColor(value); }
		}

		[XmlIgnore]
		[Browsable(false)]
		public new Color BackColor
		{
			get { return base.BackColor; }
			set { base.BackColor = value; }
		}

		[XmlIgnore]
		[Browsable(false)]
		public new string Caption
		{
			get { return base.Caption; }
			set { base.Caption = value; }
		}

		[XmlIgnore]
		[Browsable(false)]
		public new Color ForeColor
		{
			get { return base.ForeColor; }
			set { base.ForeColor = value; }
		}

		[Browsable(false)]
		[XmlIgnore]
		public new Font Font
		{
			get { return base.Font; }
			set { base.Font = value; }
		}

		/// <summary>
		/// Unlike the colours, this enum has no XmlIgnore, so XmlSerializer writes it directly by
		/// its member name.
		/// </summary>
		[Category("Appearance")]
		[Description("The direction for the gradient.")]
		public LinearGradientMode GradientDirection
		{
			get { return linearGradientMode; }
			set
			{
				OnPropertyChanged("GradientDirection", this.linearGradientMode, value);
				Invalidate();
				linearGradientMode = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Cloning goes through the copy constructor, so the clone fires the same setter
		/// notifications described there.
		/// </summary>
		public override object Clone()
		{
			return new GradientFillRectangle(this);
		}
	}
}
