/*
 * Builds and draws an orthogonal arrow between two flowchart contacts: a short cap segment leaving
 * the start contact, a middle segment, and a cap segment entering the end contact, with a filled
 * arrowhead at the end. CalculateOrRedrawRoute is the hub that Region, Size, Location,
 * InvalidationRect, Draw, DrawSelection and Reposition all call. It either shifts the stored
 * points by how far the element moved, replays points restored by undo/redo, recomputes a default
 * route from contact orientations, symbol sizes and flow direction, or keeps a user-dragged middle
 * segment and slides its ends. The seven route points, dragOrientation and defaultRoute are shared
 * state and round-trip as an XML fragment through ConnectorManipulationInfo. Drag shifts the
 * middle segment sideways through one ArrowContact placed at its midpoint, after which
 * defaultRoute stays false until DiagramFlow changes, CalculateDefaultRoute runs or restored XML
 * sets it back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Omron.Controls.DiagramEditor;
using Omron.Controls.DiagramEditor.Interfaces;
using Omron.Controls.DiagramEditor.InterfaceImplementations;

namespace Omron.Controls.Flowchart.Elements
{
	/// <summary>A connector drawn as an arrow between two flowchart contacts.</summary>
	public class ArrowConnector : DiagramConnector, IManipulableConnector
	{
		/// <summary>
		/// Element names are shared by the hand-built fragment in ConnectorManipulationInfo and by
		/// the XmlElement attributes on the Xml* properties, so renaming one changes both the
		/// written and the parsed format.
		/// </summary>
		private const string ConnectorManipulationInfoXmlTag = "ConnectorManipulationInfo";
		private const string ContactColorXmlTag = "ContactColor";
		private const string StartPointXmlTag = "StartPoint";
		private const string StartCapPointXmlTag = "StartCapPoint";
		private const string MiddleLineFromPointXmlTag = "MiddleLineFromPoint";
		private const string MiddlePointXmlTag = "MiddlePoint";
		private const string MiddleLineToPointXmlTag = "MiddleLineToPoint";
		private const string EndCapPointXmlTag = "EndCapPoint";
		private const string EndPointXmlTag = "EndPoint";
		private const string DragOrientationXmlTag = "DragOrientation";
		private const string DefaultRouteXmlTag = "DefaultRoute";
		/// <summary>
		/// Composite format templates where {0} is the tag name and {1} the value string.
		/// </summary>
		private const string XmlStartElementTemplate = "<{0}>";
		private const string XmlFullElementTemplate = "<{0}>{1}</{0}>";
		private const string XmlEndElementTemplate = "</{0}>";
		/// <summary>
		/// Arrowhead geometry: the base sits 10 pixels behind the tip and reaches 5 pixels to
		/// either side of the axis, so it is 10 pixels wide.
		/// </summary>
		private const int ArrowLength = 10;
		private const int ArrowBreadth = 5;
		/// <summary>
		/// Length of the straight stubs leaving the start contact and entering the end contact; the
		/// routing methods also use it as a small-distance threshold.
		/// </summary>
		private const int CapLength = 14;
		/// <summary>
		/// Added to half a symbol size so that detour lines keep clear of the symbol outline.
		/// </summary>
		private const int Margin = 10;
		/// <summary>
		/// These two values form the fallback symbol size (width 60, height 100) that
		/// CalculateRoute uses when a contact has no parent symbol.
		/// </summary>
		private const int MinLeftToRightCurveBackSpacing = 60;
		private const int MinTopToBottomCurveBackSpacing = 100;
		private const double CurveBackFactor = 0.05;

		/// <summary>
		/// Transparent pen used only with GraphicsPath.Widen; its width of 6 turns the one-pixel
		/// route into a band about 3 pixels to each side for hit testing and bounds.
		/// </summary>
		private static Pen contactWidePen = new Pen(Color.Transparent, 6);
		private FlowchartDirection diagramFlow = FlowchartDirection.TopToBottom;
		/// <summary>
		/// Bounds of the route at the last Draw; InvalidateOldPosition repaints this area before
		/// the route changes, so the old line is erased.
		/// </summary>
		private RectangleF lastDrawRect;
		/// <summary>
		/// Measured in Draw; set to empty when the from contact is not a FlowchartContact, in which
		/// case Region, Size and InvalidationRect leave the label out.
		/// </summary>
		private SizeF labelSize;
		private PointF labelPosition;
		private bool showLabel;
		private bool dashed;
		private bool drawContacts = true;
		private Color contactColor = Color.PowderBlue;

		/// <summary>
		/// Route points in path order: start, startCap, middleLineFrom, middleLineTo, endCap, end.
		/// startPoint and endPoint remember the contact positions the route was last computed for,
		/// which CalculateOrRedrawRoute compares with FromPoint and ToPoint to detect moves.
		/// </summary>
		private Point startPoint = Point.Empty;
		private Point startCapPoint;
		private Point endCapPoint;
		private Point endPoint = Point.Empty;
		private Point middleLineFromPoint;
		private Point middleLineToPoint;
		private Point middlePoint;
		/// <summary>
		/// True while the route is computed automatically; Drag clears it so later recalculations
		/// keep the user's middle segment.
		/// </summary>
		private bool defaultRoute = true;
		/// <summary>
		/// Orientation of the middle segment as set by CalculateMiddlePoint: Vertical when both
		/// ends share an X, otherwise Horizontal. Drag moves the segment across this direction.
		/// </summary>
		private ContactOrientation dragOrientation;
		private DiagramContact dragContact;
		private RectangleConnectionHandle dragContactHandle;
		/// <summary>
		/// When set, CalculateOrRedrawRoute translates the whole route rigidly instead of
		/// re-routing it.
		/// </summary>
		private bool fullMoving;
		/// <summary>
		/// Raised when contacts change or move and cleared only by CalculateRoute; a default route
		/// is rebuilt only while it is set.
		/// </summary>
		private bool mustRecalculateRoute = true;
		/// <summary>
		/// One-shot flag raised by the ConnectorManipulationInfo setter so the next
		/// CalculateOrRedrawRoute draws the restored points without adjusting them.
		/// </summary>
		private bool undoRedo;
		private bool readOnly;

		/// <summary>Initializes a new instance of the <see cref="ArrowConnector" /> class.</summary>
		public ArrowConnector()
		{
		}

		/// <summary>Initializes a new instance of the <see cref="ArrowConnector" /> class.</summary>
		/// <param name="that">An instance to copy.</param>
		public ArrowConnector(ArrowConnector that)
			: base(that)
		{
			// Copies settings and route points. The drag contact and its handle are not copied;
			// the copy starts with dragContact null, so RepositionContacts creates fresh ones
			// through InitializeContacts on first use.
			this.diagramFlow = that.diagramFlow;
			this.showLabel = that.showLabel;
			this.dashed = that.dashed;
			this.contactColor = that.contactColor;
			this.startPoint = that.startPoint;
			this.startCapPoint = that.startCapPoint;
			this.endCapPoint = that.endCapPoint;
			this.endPoint = that.endPoint;
			this.middleLineFromPoint = that.middleLineFromPoint;
			this.middleLineToPoint = that.middleLineToPoint;
			this.middlePoint = that.middlePoint;
			this.defaultRoute = that.defaultRoute;
			this.dragOrientation = that.dragOrientation;
			this.mustRecalculateRoute = that.mustRecalculateRoute;
		}

		/// <summary>Gets the region.</summary>
		public override Region Region
		{
			get
			{
				// CalculateOrRedrawRoute can update and store route points, so reading this
				// property may change route state as a side effect.
				using (GraphicsPath path = this.CalculateOrRedrawRoute())
				{
					// Widening makes the hit region the 6-pixel band rather than the thin line, so
					// clicks near the arrow still hit it.
					path.Widen(contactWidePen);
					Region result = new Region(path);

					if (this.labelSize != Size.Empty && this.showLabel)
					{
						RectangleF labelRectangle = new RectangleF(
							this.labelPosition,
							this.labelSize);
						result.Union(labelRectangle);
					}

					return result;
				}
			}
		}

		/// <summary>Gets or sets the size.</summary>
		public override Size Size
		{
			get
			{
				using (GraphicsPath path = this.CalculateOrRedrawRoute())
				{
					// Bounds come from a widened clone of the path, then grow to include the label
					// when it has been measured and is shown; ToSize truncates fractions.
					RectangleF result = CalculateBounds(path);

					if (this.labelSize != Size.Empty && this.showLabel)
					{
						RectangleF labelRectangle = new RectangleF(
							this.labelPosition,
							this.labelSize);
						result = RectangleF.Union(result, labelRectangle);
					}

					return result.Size.ToSize();
				}
			}

			// The setter ignores its value; size is always derived from the route.
			set
			{
			}
		}

		/// <summary>Gets or sets the location.</summary>
		public override Point Location
		{
			get
			{
				using (GraphicsPath path = this.CalculateOrRedrawRoute())
				{
					PointF result = CalculateBounds(path).Location;
					// The casts truncate toward zero, so a bound at (12.7, 30.2) gives (12, 30).
					return new Point((int)result.X, (int)result.Y);
				}
			}

			set
			{
			}
		}

		/// <summary>Gets or sets FromContact.</summary>
		public override DiagramContact FromContact
		{
			get { return base.FromContact; }
			// Changing either end forces the route to be recomputed on its next read.
			set { base.FromContact = value; this.mustRecalculateRoute = true; }
		}

		/// <summary>Gets or sets ToContact.</summary>
		public override DiagramContact ToContact
		{
			get { return base.ToContact; }
			set { base.ToContact = value; this.mustRecalculateRoute = true; }
		}

		/// <summary>Gets DraggingContact.</summary>
		[XmlIgnore]
		public DiagramContact DraggingContact
		{
			get { return this.dragContact; }
		}

		/// <summary>Gets or sets a value indicating whether the Dashed  flag is set.</summary>
		public bool DashedLine
		{
			get { return this.dashed; }
			set { this.dashed = value; }
		}

		/// <summary>Gets or sets a value indicating whether Full Moving .</summary>
		public override bool FullMoving
		{
			get
			{
				return this.fullMoving;
			}

			set
			{
				this.fullMoving = value;
			}
		}

		/// <summary>Gets or sets a value indicating whether Show Label.</summary>
		public bool ShowLabel
		{
			get { return this.showLabel; }

			set
			{
				if (this.showLabel != value)
				{
					// Invalidating both before and after the change repaints the area with and
					// without the label, because InvalidationRect includes the label only while
					// showLabel is true.
					this.Invalidate();
					this.showLabel = value;
					this.Invalidate();
				}
			}
		}

		/// <summary>Gets or sets the DiagramFlow.</summary>
		[Browsable(false)]
		public FlowchartDirection DiagramFlow
		{
			get
			{
				return this.diagramFlow;
			}

			set
			{
				if (this.diagramFlow != value)
				{
					// A new flow direction discards any user-shaped route and rebuilds the default
					// one.
					this.diagramFlow = value;
					this.defaultRoute = true;
					this.mustRecalculateRoute = true;
					this.InvalidateOldPosition();
					this.Invalidate();
				}
			}
		}

		/// <summary>Gets a value indicating whether are contacts visible.</summary>
		[Browsable(false)]
		public override bool AreContactsVisible
		{
			get
			{
				// Read-only hides the drag contact whatever DrawContacts says.
				return this.drawContacts && !this.readOnly;
			}
		}

		/// <summary>Gets or sets a value indicating whether should draw contacts.</summary>
		public bool DrawContacts
		{
			get
			{
				return this.drawContacts;
			}

			set
			{
				if (this.drawContacts != value)
				{
					this.drawContacts = value;
					// Pushes the combined visibility to each ArrowContact; contacts of other types
					// are left alone.
					foreach (DiagramContact con in this.Contacts)
					{
						ArrowContact c = con as ArrowContact;
						if (c != null)
						{
							c.Visible = this.AreContactsVisible;
						}
					}

					this.Invalidate();
				}
			}
		}

		/// <summary>Gets or sets a value indicating whether this element is read only.</summary>
		public bool ReadOnly
		{
			get
			{
				return this.readOnly;
			}

			set
			{
				if (this.readOnly != value)
				{
					this.readOnly = value;
					foreach (DiagramContact con in this.Contacts)
					{
						ArrowContact c = con as ArrowContact;
						if (c != null)
						{
							c.Visible = this.AreContactsVisible;
						}
					}

					this.Invalidate();
				}
			}
		}

		/// <summary>Gets or sets the color of the Contact.</summary>
		[XmlIgnore]
		public Color ContactColor
		{
			get
			{
				return this.contactColor;
			}

			set
			{
				if (this.contactColor != value)
				{
					this.contactColor = value;
					this.Invalidate();
				}
			}
		}

		/// <summary>Gets or sets the ConnectorManipulationInfo.</summary>
		[XmlIgnore]
		public object ConnectorManipulationInfo
		{
			get
			{
				// Produces one root element with ten child elements holding the colour, seven
				// route points, drag orientation and default-route flag, formatted with the
				// invariant culture. Reposition compares this string before and after a move, and
				// the setter restores the values for undo/redo.
				IFormatProvider provider = CultureInfo.InvariantCulture;
				StringBuilder builder = new StringBuilder();
				builder.AppendFormat(provider, XmlStartElementTemplate, ConnectorManipulationInfoXmlTag);
				builder.AppendFormat(provider, XmlFullElementTemplate, ContactColorXmlTag, XmlContactColor);
				builder.AppendFormat(provider, XmlFullElementTemplate, StartPointXmlTag, this.XmlStartPoint);
				builder.AppendFormat(provider, XmlFullElementTemplate, StartCapPointXmlTag, this.XmlStartCapPoint);
				builder.AppendFormat(provider, XmlFullElementTemplate, MiddleLineFromPointXmlTag, this.XmlMiddleLineFromPoint);
				builder.AppendFormat(provider, XmlFullElementTemplate, MiddlePointXmlTag, this.XmlMiddlePoint);
				builder.AppendFormat(provider, XmlFullElementTemplate, MiddleLineToPointXmlTag, this.XmlMiddleLineToPoint);
				builder.AppendFormat(provider, XmlFullElementTemplate, EndCapPointXmlTag, this.XmlEndCapPoint);
				builder.AppendFormat(provider, XmlFullElementTemplate, EndPointXmlTag, this.XmlEndPoint);
				builder.AppendFormat(provider, XmlFullElementTemplate, DragOrientationXmlTag, this.XmlDragOrientation);
				builder.AppendFormat(provider, XmlFullElementTemplate, DefaultRouteXmlTag, this.XmlDefaultRoute);
				builder.AppendFormat(provider, XmlEndElementTemplate, ConnectorManipulationInfoXmlTag);
				return builder.ToString();
			}

			set
			{
				// Makes the next CalculateOrRedrawRoute use the restored points as they are
				// instead of re-routing.
				this.undoRedo = true;

				// The value is parsed as an element fragment; a null value throws because ToString
				// is called on it.
				XmlTextReader reader = new XmlTextReader(
					value.ToString(), XmlNodeType.Element, null);
				while (reader.Read())
				{
					switch (reader.NodeType)
					{
						case XmlNodeType.Element:
							// ReadString consumes the element text, and continue goes straight to
							// the next Read; the root element and any unknown names fall through
							// to break, which leaves only the switch, so reading still goes on.
							switch (reader.Name)
							{
								case ContactColorXmlTag:
									this.XmlContactColor = reader.ReadString();
									continue;
								case StartPointXmlTag:
									this.XmlStartPoint = reader.ReadString();
									continue;
								case StartCapPointXmlTag:
									this.XmlStartCapPoint = reader.ReadString();
									continue;
								case MiddleLineFromPointXmlTag:
									this.XmlMiddleLineFromPoint = reader.ReadString();
									continue;
								case MiddlePointXmlTag:
									this.XmlMiddlePoint = reader.ReadString();
									continue;
								case MiddleLineToPointXmlTag:
									this.XmlMiddleLineToPoint = reader.ReadString();
									continue;
								case EndCapPointXmlTag:
									this.XmlEndCapPoint = reader.ReadString();
									continue;
								case EndPointXmlTag:
									this.XmlEndPoint = reader.ReadString();
									continue;
								case DragOrientationXmlTag:
									this.XmlDragOrientation = reader.ReadString();
									continue;
								case DefaultRouteXmlTag:
									this.XmlDefaultRoute = reader.ReadString();
									continue;
							}

							break;
					}
				}
			}
		}
		
		/// <summary>Gets or sets the Xml contact color.</summary>		
		[Browsable(false)]
		[XmlElement(ContactColorXmlTag)]
		public string XmlContactColor
		{
			get
			{
				return DiagramElement.GetXmlSerializeString(this.ContactColor);
			}

			set
			{
				// Goes through ContactColor, so a changed colour also invalidates the element.
				this.ContactColor = DiagramElement.XmlDeserializeColor(value);
			}
		}

		/// <summary>Gets or sets the Xml Start Point.</summary>
		[XmlElement(StartPointXmlTag)]
		[Browsable(false)]
		public string XmlStartPoint
		{
			get
			{
				return DiagramElement.GetXmlSerializeString(this.startPoint);
			}

			set
			{
				// The text must be in a form the Point TypeConverter accepts with the invariant
				// culture.
				this.startPoint = XmlDeserializePoint(value);
			}
		}

		/// <summary>Gets or sets the Xml start cap point.</summary>
		[XmlElement(StartCapPointXmlTag)]
		[Browsable(false)]
		public string XmlStartCapPoint
		{
			get
			{
				return DiagramElement.GetXmlSerializeString(this.startCapPoint);
			}

			set
			{
				this.startCapPoint = XmlDeserializePoint(value);
			}
		}

		/// <summary>Gets or sets the Xml Middle Line From Point.</summary>
		[XmlElement(MiddleLineFromPointXmlTag)]
		[Browsable(false)]
		public string XmlMiddleLineFromPoint
		{
			get
			{
				return DiagramElement.GetXmlSerializeString(this.middleLineFromPoint);
			}

			set
			{
				this.middleLineFromPoint = XmlDeserializePoint(value);
			}
		}

		/// <summary>Gets or sets the Xml Middle Point.</summary>
		[XmlElement(MiddlePointXmlTag)]
		[Browsable(false)]
		public string XmlMiddlePoint
		{
			get
			{
				return DiagramElement.GetXmlSerializeString(this.middlePoint);
			}

			set
			{
				this.middlePoint = XmlDeserializePoint(value);
			}
		}

		/// <summary>Gets or sets the Xml Middle line to point.</summary>
		[XmlElement(MiddleLineToPointXmlTag)]
		[Browsable(false)]
		public string XmlMiddleLineToPoint
		{
			get
			{
				return DiagramElement.GetXmlSerializeString(this.middleLineToPoint);
			}

			set
			{
				// This setter also repositions the drag contact. In the fragment MiddlePoint comes
				// before this tag but DragOrientation after it, so the contact gets the earlier
				// orientation here and is corrected when the undoRedo path calls
				// RepositionContacts again.
				this.middleLineToPoint = XmlDeserializePoint(value);
				this.RepositionContacts();
			}
		}

		/// <summary>Gets or sets the Xml end cap point.</summary>
		[XmlElement(EndCapPointXmlTag)]
		[Browsable(false)]
		public string XmlEndCapPoint
		{
			get
			{
				return DiagramElement.GetXmlSerializeString(this.endCapPoint);
			}

			set
			{
				this.endCapPoint = XmlDeserializePoint(value);
			}
		}

		/// <summary>Gets or sets the Xml end point.</summary>
		[XmlElement(EndPointXmlTag)]
		[Browsable(false)]
		public string XmlEndPoint
		{
			get
			{
				return DiagramElement.GetXmlSerializeString(this.endPoint);
			}

			set
			{
				this.endPoint = XmlDeserializePoint(value);
			}
		}

		/// <summary>Gets or sets the Xml drag orientation.</summary>
		[XmlElement(DragOrientationXmlTag)]
		[Browsable(false)]
		public string XmlDragOrientation
		{
			get
			{
				return DiagramElement.GetXmlSerializeString(this.dragOrientation);
			}

			set
			{
				this.dragOrientation = XmlDeserializeOrientation(value);
			}
		}

		/// <summary>Gets or sets the Xml default route.</summary>
		[XmlElement(DefaultRouteXmlTag)]
		[Browsable(false)]
		public string XmlDefaultRoute
		{
			get
			{
				return DiagramElement.GetXmlSerializeString(this.defaultRoute);
			}

			set
			{
				this.defaultRoute = XmlDeserializeBoolean(value);
			}
		}


		/// <summary>Gets the Invalidation Rectangle.</summary>
		protected override Rectangle InvalidationRect
		{
			get
			{
				using (GraphicsPath path = this.CalculateOrRedrawRoute())
				{
					// The widened band is used so the whole visible hit area, not just the thin
					// line, is repainted.
					try
					{
						path.Widen(contactWidePen);
					}
					catch (OutOfMemoryException)
					{
						// Some graphics card implemtations of Widen method may throw out of memory exeption
						// cached under strange circumtances; just ignore it
						// (usually it means that one or two pixels won't be refreshed/deleted)
					}

					RectangleF rect = path.GetBounds();

					if (this.labelSize != Size.Empty && this.showLabel)
					{
						RectangleF labelRectangle = new RectangleF(
							this.labelPosition,
							this.labelSize);
						rect = RectangleF.Union(rect, labelRectangle);
					}

					// Grows the rectangle by one pixel on each side before rounding, so a
					// 10.4-pixel-wide bound becomes 12.4 and then 12.
					rect.Inflate(1, 1);
					return Rectangle.Round(rect);
				}
			}
		}

		/// <summary>
		/// Causes the arrow to recalculate its appearance.
		/// </summary>
		public void CalculateDefaultRoute()
		{
			// Same reset as a DiagramFlow change: the old area is invalidated from lastDrawRect
			// before the default route is rebuilt.
			this.defaultRoute = true;
			this.mustRecalculateRoute = true;
			this.InvalidateOldPosition();
			this.Invalidate();
		}

		/// <summary>Draws the element.</summary>
		/// <param name="g">The graphics device.</param>
		public override void Draw(Graphics g)
		{
			// Contacts are empty until InitializeContacts has run through Initialise or
			// RepositionContacts; until then nothing is drawn.
			if ((this.Contacts == null) || (this.Contacts.Count == 0))
			{
				return;
			}

			FlowchartContact contactIn = this.FromContact as FlowchartContact;
			Font font = this.Font;
			string label;
			if (contactIn != null)
			{
				label = contactIn.Label;
				// A font larger than 20 points is replaced with a 6.75-point font of the same
				// family, the same limit Invariant checks.
				if (font.Size > 20)
				{
					float newSize = 6.75F;
					Font newFont = new Font(this.Font.FontFamily, newSize);
					font.Dispose();
					font = null;
					this.Font = newFont;
					font = newFont;
				}

				// The label size is measured only here, so Region, Size and InvalidationRect
				// include the label only after at least one draw.
				this.labelSize = g.MeasureString(label, font);
			}
			else
			{
				label = string.Empty;
				this.labelSize = Size.Empty;
			}

			using (GraphicsPath path = this.CalculateOrRedrawRoute())
			{
				// Recorded on each draw so InvalidateOldPosition can erase this area later.
				this.lastDrawRect = CalculateBounds(path);
				Pen pen = new Pen(this.ForeColor, 1);
				pen.DashStyle = this.dashed ? DashStyle.Dash : DashStyle.Solid;
				g.DrawPath(pen, path);
				this.DrawArrow(g);

				pen.Dispose();
				pen = null;

				// The drag contact is drawn only when the middle segment has length;
				// HitTestManipulationConnectionHandles uses the same test.
				if (!this.middleLineFromPoint.Equals(this.middleLineToPoint))
				{
					this.Contacts.ForEach(
						delegate(DiagramContact con)
						{
							con.Draw(g);
						});
				}

				if (!string.IsNullOrEmpty(label) && this.showLabel)
				{
					Brush brush = new SolidBrush(this.ForeColor);
					// Drawn at labelPosition, which RepositionLabel derives from the start cap
					// point.
					g.DrawString(
						label,
						font,
						brush,
						this.labelPosition);

					brush.Dispose();
					brush = null;
				}
			}

			font.Dispose();
			font = null;
		}

		/// <summary>Draws the selection.</summary>
		/// <param name="g">The graphics device.</param>
		/// <param name="args">The draw arguements.</param>
		public override void DrawSelection(Graphics g, DrawArgs args)
		{
			if (args.SelectionState == DrawArgs.SelState.NotSelected)
			{
				return;
			}

			base.DrawSelection(g, args);

			using (GraphicsPath path = this.CalculateOrRedrawRoute())
			{
				// Drawing the widened path with a dotted pen outlines the 6-pixel band, giving two
				// dotted lines about 3 pixels either side of the route.
				path.Widen(contactWidePen);
				Color selectionColor = this.ForeColor;
				Pen pen = new Pen(selectionColor, 1);
				pen.DashStyle = DashStyle.Dot;
				g.DrawPath(pen, path);

				pen.Dispose();
				pen = null;
			}
		}

		/// <summary>Clones this object.</summary>
		/// <returns>The cloned object.</returns>
		public override object Clone()
		{
			return new ArrowConnector(this);
		}

		/// <summary>Repositions the element.</summary>
		public override void Reposition()
		{
			if ((this.Contacts == null) || (this.Contacts.Count == 0))
			{
				return;
			}

			// Snapshot of the route before recalculation, kept for the change notification below.
			object oldManipulationInfo = this.ConnectorManipulationInfo;

			this.InvalidateOldPosition();
			using (GraphicsPath graphicsPath = this.CalculateOrRedrawRoute())
			{
				Rectangle rect = Rectangle.Round(graphicsPath.GetBounds());
				this.Location = new Point(rect.X, rect.Y);
				this.Size = new Size(rect.Width, rect.Height);
			}

			this.Invalidate();

			// A change is reported only for a rigid move of a user-shaped route, carrying old and
			// new XML so undo can restore either through the ConnectorManipulationInfo setter.
			if (this.fullMoving && !this.defaultRoute)
			{
				object newManipulationInfo = this.ConnectorManipulationInfo;
				if (newManipulationInfo.ToString() != oldManipulationInfo.ToString())
				{
					this.OnPropertyChanged(ConnectorManipulationInfoXmlTag, oldManipulationInfo, newManipulationInfo);
				}
			}
		}

		/// <summary>Initialises this object from the specified contacts.</summary>
		/// <param name="from">Origin contact.</param>
		/// <param name="to">Destination contact.</param>
		public void Initialise(
			DiagramContact from, DiagramContact to)
		{
			// Contacts are created first so the RepositionContacts call reached from Reposition
			// finds a drag contact; setting both ends marks the route for recalculation.
			this.InitializeContacts();
			this.FromContact = from;
			this.ToContact = to;
			this.Reposition();

			FlowchartContact contactIn = this.FromContact as FlowchartContact;
			// The from contact is dereferenced as a FlowchartContact here; arrows leaving a
			// contact that is not a continuing output are coloured SlateBlue.
			if (!contactIn.IsContinuingOutput)
			{
				this.ForeColor = Color.SlateBlue;
			}
		}

		/// <summary>Sets the full display.</summary>
		public override void SetFullDisplay()
		{
			this.ShowLabel = true;
		}

		/// <summary>Repositions the contacts.</summary>
		public override void RepositionContacts()
		{
			// Creates the drag contact and handle on first use, for example after cloning.
			if (this.dragContact == null)
			{
				this.InitializeContacts();
			}

			(this.dragContact as ArrowContact).Orientation = this.dragOrientation;
			// Centres the drag contact on middlePoint and places the 8 by 8 handle around it:
			// middlePoint (100, 50) puts the handle at (96, 46), covering up to (104, 54).
			this.dragContact.Location = new Point(
				this.middlePoint.X - this.dragContact.Size.Width / 2,
				this.middlePoint.Y - this.dragContact.Size.Height / 2);
			this.dragContactHandle.Location = new Point(this.middlePoint.X - 4, this.middlePoint.Y - 4);
		}

		/// <summary>Repositions the Label.</summary>
		public void RepositionLabel()
		{
			// The label offset depends on the from contact's orientation, falling back to the one
			// implied by the flow direction when that contact is not a FlowchartContact.
			ContactOrientation portType = this.diagramFlow == FlowchartDirection.TopToBottom 
				? ContactOrientation.Vertical 
				: ContactOrientation.Horizontal;
			ContactOrientation contactOrientation = portType;
			FlowchartContact contactIn = this.FromContact as FlowchartContact;
			if (contactIn != null)
			{
				contactOrientation = contactIn.Orientation;
			}

			// Horizontal contacts put the label 10 right of and 5 above the start cap; vertical
			// contacts put it 5 left of and 10 below.
			int fdeltaX = (contactOrientation == ContactOrientation.Horizontal) 
				? 10 
				: -5;
			int fdeltaY = (contactOrientation == ContactOrientation.Horizontal) 
				? -5 
				: 10;					
			this.labelPosition = new PointF(
				this.startCapPoint.X + fdeltaX,
				this.startCapPoint.Y + fdeltaY);
		}

		/// <summary>Hits test manipulation connection handles.</summary>
		/// <param name="mouseClick">The click point.</param>
		/// <returns>The hit connection handle, or null if there is no such connection handle.</returns>
		public IConnectionHandle HitTestManipulationConnectionHandles(Point mouseClick)
		{
			// The handle is offered only when the middle segment has length and the element is not
			// read-only.
			if (!this.middleLineFromPoint.Equals(this.middleLineToPoint)
				&& !this.readOnly
				&& this.dragContactHandle.Contains(mouseClick))
			{
				return this.dragContactHandle;
			}

			return null;
		}

		/// <summary>Drags the element.</summary>
		/// <param name="mouseClick">The click point.</param>
		public void Drag(Point mouseClick)
		{
			// Only the mouse offset across the middle segment is used. For a horizontal segment at
			// y = 50 and a click at y = 70, delta is 20 and both ends of the segment move down 20
			// pixels.
			int delta = 0;
			ContactOrientation orient = ContactOrientation.Horizontal;

			if (this.dragOrientation == ContactOrientation.Horizontal)
			{
				delta = mouseClick.Y - this.middlePoint.Y;
				orient = ContactOrientation.Vertical;
			}
			else
			{
				delta = mouseClick.X - this.middlePoint.X;
				orient = ContactOrientation.Horizontal;
			}

			this.InvalidateOldPosition();

			// Marking the route as user-defined makes later contact moves slide this segment
			// instead of rebuilding it. The cap points stay fixed, and the path's joining lines
			// stretch to meet the moved segment.
			this.defaultRoute = false;
			MovePoint(orient, ref this.middleLineFromPoint, delta);
			MovePoint(orient, ref this.middleLineToPoint, delta);
			this.CalculateMiddlePoint();
			this.RepositionContacts();
			this.RepositionLabel();
			this.Invalidate();
		}

		/// <summary>Gets the invariant.</summary>
		/// <returns>True if valid, false if not.</returns>
		public override bool Invariant()
		{
			// Besides the base checks, a font over 20 points makes the element invalid, matching
			// the limit Draw enforces.
			bool result = base.Invariant();

			if (!result)
			{
				return false;
			}

			using (Font font = this.Font)
			{
				if ((null != font) && (font.Size > 20))
				{					
					return false;
				}
				else
				{
					return true;
				}
			}
		}

		// Private method/s
		/// <summary>Xml deserialize point.</summary>
		/// <param name="xml">XML string.</param>
		/// <returns>The deserialized point.</returns>
		private static Point XmlDeserializePoint(string xml)
		{
			Point point = Point.Empty;
			TypeConverter converter = TypeDescriptor.GetConverter(point);

			// Converts with the invariant culture so stored points read back the same under any UI
			// culture.
			point = (Point)converter.ConvertFromInvariantString(xml);

			return point;
		}

		private static ContactOrientation XmlDeserializeOrientation(string xml)
		{
			ContactOrientation orientation = ContactOrientation.Horizontal;
			TypeConverter converter = TypeDescriptor.GetConverter(orientation);

			orientation = (ContactOrientation)converter.ConvertFromInvariantString(xml);

			return orientation;
		}

		private static bool XmlDeserializeBoolean(string xml)
		{
			bool result = true;
			TypeConverter converter = TypeDescriptor.GetConverter(result);

			// BooleanConverter accepts "True" or "False" in any letter case.
			result = (bool)converter.ConvertFrom(xml);

			return result;
		}

		private static string XmlReadElement(XmlTextReader reader)
		{
			reader.MoveToContent();
			reader.ReadInnerXml();
			string result = reader.ReadElementContentAsString();
			reader.MoveToElement();

			return result;
		}

		private static RectangleF CalculateBounds(GraphicsPath path)
		{
			// Widens a clone so the caller's path keeps its original outline.
			using (GraphicsPath clone = path.Clone() as GraphicsPath)
			{
				clone.Widen(contactWidePen);
				return clone.GetBounds();
			}
		}

		private static void MovePoint(
			ContactOrientation orientation,
			ref Point point,
			int delta)
		{
			// Horizontal shifts X, any other orientation shifts Y.
			if (orientation == ContactOrientation.Horizontal)
			{
				point.X += delta;
			}
			else
			{
				point.Y += delta;
			}
		}

		private void InvalidateOldPosition()
		{
			// The last drawn bounds are truncated to integers and grown by the grab handle size
			// plus 4 on every side, so selection handles drawn around the old route are erased
			// too.
			Rectangle lastDrawRectangle = new Rectangle(
				(int)this.lastDrawRect.X,
				(int)this.lastDrawRect.Y,
				(int)this.lastDrawRect.Width,
				(int)this.lastDrawRect.Height);
			lastDrawRectangle.Inflate(
				HandleMngt.grabHandleSize + 4,
				HandleMngt.grabHandleSize + 4);
			this.Invalidate(lastDrawRectangle);
		}

		private void InitializeContacts()
		{
			// Clears every contact, so the drag contact becomes the connector's only contact.
			this.Contacts.Clear();
			ArrowContact contact = new ArrowContact();
			contact.Initialise(this.dragOrientation, this);
			this.dragContact = contact;
			this.Contacts.Add(contact);
			this.dragContactHandle = new RectangleConnectionHandle();
			this.dragContactHandle.Size = new Size(8, 8);
		}

		private void DrawArrow(Graphics g)
		{
			Point[] arrowPoints = new Point[3];
			// The tip sits at ToPoint, and its direction follows the flow, not the end contact.
			// Top-to-bottom with the tip at (100, 200) gives base corners (95, 190) and (105,
			// 190), pointing down; otherwise the base is 10 pixels to the left and the arrow
			// points right.
			Point endPoint = this.ToPoint;

			// How are we running?
			if (this.diagramFlow == FlowchartDirection.TopToBottom)
			{
				// Top to bottom - arrow heading into the symbol					
				arrowPoints[0] = new Point(endPoint.X - ArrowBreadth, endPoint.Y - ArrowLength);
				arrowPoints[1] = new Point(endPoint.X + ArrowBreadth, endPoint.Y - ArrowLength);
			}
			else
			{			
				arrowPoints[0] = new Point(
					endPoint.X - ArrowLength, 
					endPoint.Y - ArrowBreadth);
				arrowPoints[1] = new Point(
					endPoint.X - ArrowLength, 
					endPoint.Y + ArrowBreadth);
			}

			arrowPoints[2] = new Point(endPoint.X, endPoint.Y);

			Brush brush = new SolidBrush(this.ForeColor);
			g.FillPolygon(brush, arrowPoints);
			brush.Dispose();
			brush = null;
		}

		private GraphicsPath CalculateOrRedrawRoute()
		{
			// Shifts all seven points by the start contact's displacement. With FromPoint (120,
			// 80) and startPoint (100, 80), every point moves 20 pixels right, including endPoint,
			// which is not compared with ToPoint on this path.
			if (this.fullMoving)
			{
				// When the Element is moved, its location changes to the new position, 
				// without calling this method.
				// When this method is invoked, it contains the location of the element, 
				// and the "old" location in startPoint 
				int deltaX = this.FromPoint.X - this.startPoint.X;
				int deltaY = this.FromPoint.Y - this.startPoint.Y;
				this.startPoint.Offset(deltaX, deltaY);
				this.startCapPoint.Offset(deltaX, deltaY);
				this.middleLineFromPoint.Offset(deltaX, deltaY);
				this.middlePoint.Offset(deltaX, deltaY);
				this.middleLineToPoint.Offset(deltaX, deltaY);
				this.endCapPoint.Offset(deltaX, deltaY);
				this.endPoint.Offset(deltaX, deltaY);
				this.RepositionContacts();
				this.RepositionLabel();
				return this.DrawRoute();
			}

			// Restored points are drawn as they are, without checking for contact movement; the
			// flag is cleared so this happens only once.
			if (this.undoRedo)
			{
				this.undoRedo = false;
				this.RepositionContacts();
				this.RepositionLabel();
				return this.DrawRoute();
			}

			bool keepUsingUserRoute = false;
			bool startConnectorMovingRoute = false;
			bool endConnectorMovingRoute = false;
			int startDelta = 0;
			int endDelta = 0;
			// One of the contacts has moved since the route was last computed. For a user route,
			// measure how far each one moved along the drag axis before the stored positions are
			// overwritten.
			if (this.FromPoint != this.startPoint || this.ToPoint != this.endPoint)
			{
				this.mustRecalculateRoute = true;
				if (!this.defaultRoute)
				{
					this.GetInformationForRouteRecalculation(
						ref keepUsingUserRoute,
						ref startConnectorMovingRoute,
						ref endConnectorMovingRoute,
						ref startDelta,
						ref endDelta);
				}

				// Offsetting Point.Empty by FromPoint simply copies it into startPoint.
				this.startPoint = Point.Empty;
				this.startPoint.Offset(this.FromPoint);
				this.endPoint = Point.Empty;
				this.endPoint.Offset(this.ToPoint);
			}

			// A default route is rebuilt completely; a default route whose flag is already clear
			// is just redrawn from the stored points.
			if (this.defaultRoute && this.mustRecalculateRoute)
			{
				return this.CalculateRoute();
			}

			// The caps are recomputed from the new contact positions, and each end of the middle
			// segment slides by its contact's movement along the drag axis. Movement across that
			// axis only stretches the connecting lines. When neither contact moved along the axis,
			// the stored cap and middle points are reused unchanged.
			if (keepUsingUserRoute)
			{
				this.CalculateCapPoints(
					ref this.startPoint, 
					(this.FromContact as FlowchartContact).Orientation, 
					ref this.endPoint, 
					(this.ToContact as FlowchartContact).Orientation);
				if (startConnectorMovingRoute)
				{
					MovePoint(this.dragOrientation, ref this.middleLineFromPoint, startDelta);
				}

				if (endConnectorMovingRoute)
				{
					MovePoint(this.dragOrientation, ref this.middleLineToPoint, endDelta);
				}

				this.CalculateMiddlePoint();
				this.RepositionContacts();
				this.RepositionLabel();
			}
			return this.DrawRoute();
		}

		private void GetInformationForRouteRecalculation(
			ref bool sameDirection,
			ref bool startConnectorMoved,
			ref bool endConnectorMoved,
			ref int startDelta,
			ref int endDelta)
		{
			// All three flags are raised together. With a horizontal middle segment, a from
			// contact moving from x = 100 to 115 gives startDelta 15, while vertical moves are
			// ignored.
			if (this.dragOrientation == ContactOrientation.Horizontal)
			{
				// Horizontal moving
				if (this.startPoint.X != this.FromPoint.X)
				{
					startDelta = this.FromPoint.X - this.startPoint.X;
					startConnectorMoved = true;
					sameDirection = true;
				}

				if (this.endPoint.X != this.ToPoint.X)
				{
					endDelta = this.ToPoint.X - this.endPoint.X;
					endConnectorMoved = true;
					sameDirection = true;
				}
			}
			else
			{
				// Vertical moving
				if (this.startPoint.Y != this.FromPoint.Y)
				{
					startDelta = this.FromPoint.Y - this.startPoint.Y;
					startConnectorMoved = true;
					sameDirection = true;
				}

				if (this.endPoint.Y != this.ToPoint.Y)
				{
					endDelta = this.ToPoint.Y - this.endPoint.Y;
					endConnectorMoved = true;
					sameDirection = true;
				}
			}
		}

		private GraphicsPath DrawRoute()
		{
			// The three lines fall into one open figure, so GraphicsPath joins each line to the
			// end of the previous one, producing the polyline start, startCap, middleFrom,
			// middleTo, endCap, end.
			GraphicsPath result = new GraphicsPath();
			result.AddLine(this.startPoint, this.startCapPoint);
			result.AddLine(this.middleLineFromPoint, this.middleLineToPoint);
			result.AddLine(this.endCapPoint, this.endPoint);
			return result;
		}

		private GraphicsPath CalculateRoute()
		{
			this.mustRecalculateRoute = false;

			// Contact orientation defaults to the flow direction's, and symbol sizes default to 60
			// by 100; real values come from FlowchartContacts and their parent symbols when
			// present.
			ContactOrientation portType = this.diagramFlow == FlowchartDirection.TopToBottom 
				? ContactOrientation.Vertical 
				: ContactOrientation.Horizontal;
			ContactOrientation startOrientation = portType;
			ContactOrientation endOrientation = portType;

			// Default size for Connectors Drawn before Symbol is added to Flowchart
			// Also used if Symbol is special type 
			Size startSymbolSize = new Size(MinLeftToRightCurveBackSpacing, MinTopToBottomCurveBackSpacing);
			Size endSymbolSize = new Size(startSymbolSize.Width, startSymbolSize.Height);
			bool startIsBranch = false;

			FlowchartContact contactIn = this.FromContact as FlowchartContact;
			if (contactIn != null)
			{
				startOrientation = contactIn.Orientation;
				if (contactIn.Parent != null)
				{
					startSymbolSize = contactIn.Parent.Size;
					// The route starts on a branch when the from contact is its parent symbol's
					// BranchContact, which selects the branch routing variant below.
					startIsBranch = contactIn.Parent.BranchContact == contactIn;
				}
			}

			FlowchartContact contactOut = this.ToContact as FlowchartContact;
			if (contactOut != null)
			{
				endOrientation = contactOut.Orientation;
				if (contactOut.Parent != null)
				{
					endSymbolSize = contactOut.Parent.Size;
				}
			}

			return this.CalculateRouteFromTo(
				this.startPoint,
				startOrientation,
				startSymbolSize,
				startIsBranch,
				this.endPoint,
				endOrientation,
				endSymbolSize);
		}

		private GraphicsPath CalculateRouteFromTo(
			Point start,
			ContactOrientation startOrientation,
			Size startSize,
			bool startIsBranch,
			Point end,
			ContactOrientation endOrientation,
			Size endSize)
		{
			GraphicsPath path = new GraphicsPath();

			// If either end is Point.Empty, meaning (0, 0), an empty path is returned and no route
			// points change.
			if (start != Point.Empty && end != Point.Empty)
			{
				// The middle line must always end with an horizontal or vertical stretch
				this.CalculateCapPoints(ref start, startOrientation, ref end, endOrientation);
				path.AddLine(start, this.startCapPoint);

				// Middle line
				// Flow and Orientation Decided by Left / Right / Up / Down Connections
				if (this.DiagramFlow == FlowchartDirection.TopToBottom)
				{
					if (startIsBranch)
					{
						this.AddConnectingLinesTopToBottomBranch(path, startSize, endSize);
					}
					else
					{
						this.AddConnectingLinesTopToBottomContinuous(path, startSize, endSize);
					}
				}
				else
				{
					if (startIsBranch)
					{
						this.AddConnectingLinesLeftToRightBranch(path, startSize, endSize);
					}
					else
					{
						this.AddConnectingLinesLeftToRightContinuous(path, startSize, endSize);
					}
				}

				path.AddLine(this.endCapPoint, end);

				// The contact and label are moved to follow the newly computed middle point and
				// start cap.
				this.RepositionContacts();
				this.RepositionLabel();
			}

			return path;
		}

		private void CalculateCapPoints(
			ref Point start, 
			ContactOrientation startOrientation, 
			ref Point end, 
			ContactOrientation endOrientation)
		{			
			// Starting cap point 
			if (startOrientation == ContactOrientation.Horizontal)
			{
				this.startCapPoint = new Point(start.X, start.Y + CapLength);
			}
			else
			{				
				this.startCapPoint = new Point(start.X + CapLength, start.Y);
			}
			
			// Ending cap point
			if (endOrientation == ContactOrientation.Horizontal)
			{
				this.endCapPoint = new Point(end.X, end.Y - CapLength);
			}
			else
			{
				this.endCapPoint = new Point(end.X - CapLength, end.Y);
			}			
		}

		private void AddMiddleLine(GraphicsPath path)
		{
			// Updates middlePoint and dragOrientation first; a zero-length middle segment adds no
			// line.
			this.CalculateMiddlePoint();

			if (!this.middleLineFromPoint.Equals(this.middleLineToPoint))
			{
				path.AddLine(
					this.middleLineFromPoint, 
					this.middleLineToPoint);
			}
		}

		private void CalculateMiddlePoint()
		{
			if (this.middleLineFromPoint.Equals(this.middleLineToPoint))
			{
				this.middlePoint = new Point(
					this.middleLineFromPoint.X,
					this.middleLineFromPoint.Y);
			}
			else
			{
				this.middlePoint = new Point(
					(this.middleLineFromPoint.X + this.middleLineToPoint.X) / 2,
					(this.middleLineFromPoint.Y + this.middleLineToPoint.Y) / 2);

				// Integer division truncates, so ends at X 10 and 15 give a middle X of 12. A
				// zero-length segment keeps the previous dragOrientation.
				this.dragOrientation = this.middleLineFromPoint.X == this.middleLineToPoint.X 
					? ContactOrientation.Vertical 
					: ContactOrientation.Horizontal;
			}
		}

		private void AddConnectingLinesTopToBottomContinuous(
			GraphicsPath path, 
			Size startSize, 
			Size endSize)
		{
			int deltaX = Math.Abs(this.startCapPoint.X - this.endCapPoint.X);
			int deltaY = Math.Abs(this.startCapPoint.Y - this.endCapPoint.Y);
			// Half the wider symbol width plus Margin; widths of 60 and 80 give 50.
			int halfVerticalSpacing = Math.Max(startSize.Width, endSize.Width) / 2 + Margin;

			// Simple case; default orientation; nice spacing
			if (this.startCapPoint.Y < this.endCapPoint.Y)
			{
				// End below start: a horizontal middle segment halfway between the cap heights,
				// the same whichever side the end is on. Caps at (100, 64) and (200, 186) give
				// deltaY 122 and a segment at y = 125.
				if (this.startCapPoint.X < this.endCapPoint.X)
				{
					int verticalCenterSpacing = this.startCapPoint.Y + deltaY / 2;
					this.middleLineFromPoint = new Point(this.startCapPoint.X, verticalCenterSpacing);
					this.middleLineToPoint = new Point(this.endCapPoint.X, verticalCenterSpacing);
				}
				else if (this.startCapPoint.X == this.endCapPoint.X)
				{
					this.middleLineFromPoint = this.startCapPoint;
					this.middleLineToPoint = this.endCapPoint;
				}
				else
				{
					int verticalCenterSpacing = this.startCapPoint.Y + deltaY / 2;
					this.middleLineFromPoint = new Point(this.startCapPoint.X, verticalCenterSpacing);
					this.middleLineToPoint = new Point(this.endCapPoint.X, verticalCenterSpacing);
				}
			}
			else if (this.startCapPoint.Y > this.endCapPoint.Y)
			{
				// Wrong direction - going back; route the line around the symbols
				int doubleMargin = 2 * halfVerticalSpacing;
				
				if (this.startCapPoint.X < this.endCapPoint.X - doubleMargin)
				{
					int deltaArrowX = this.startCapPoint.X + deltaX / 2;
					this.middleLineFromPoint = new Point(deltaArrowX, this.startCapPoint.Y);
					this.middleLineToPoint = new Point(deltaArrowX, this.endCapPoint.Y);
				}
				else if (this.startCapPoint.X > this.endCapPoint.X + doubleMargin)
				{
					int deltaArrowX = this.startCapPoint.X - deltaX / 2;
					this.middleLineFromPoint = new Point(deltaArrowX, this.startCapPoint.Y);
					this.middleLineToPoint = new Point(deltaArrowX, this.endCapPoint.Y);
				}
				else if ((Math.Abs(this.startCapPoint.X - this.endCapPoint.X) > halfVerticalSpacing 
					&& this.startCapPoint.Y - this.endCapPoint.Y < CapLength + endSize.Height)
					|| this.startCapPoint.Y - this.endCapPoint.Y < CapLength)
				{
					int halfDeltaX = deltaX / 2;
					int deltaArrowX = this.startCapPoint.X + 
						((this.startCapPoint.X > this.endCapPoint.X) 
							? -halfDeltaX 
							: halfDeltaX);

					this.middleLineFromPoint = new Point(deltaArrowX, this.startCapPoint.Y);
					this.middleLineToPoint = new Point(deltaArrowX, this.endCapPoint.Y);					
				}
				else
				{					
					// Caps at X 100 and 150 with spacing 50 and a 200-pixel climb route the
					// vertical segment at x = 150 + 50 = 200.
					int deltaArrowX = 
						Math.Max(this.startCapPoint.X, this.endCapPoint.X) + 
							halfVerticalSpacing;
					this.middleLineFromPoint = new Point(deltaArrowX, this.startCapPoint.Y);
					this.middleLineToPoint = new Point(deltaArrowX, this.endCapPoint.Y);
				}
			}
			else
			{
				// Otherwise, straight connections are very simple
				this.middleLineFromPoint = this.startCapPoint;
				this.middleLineToPoint = this.endCapPoint;
			}

			this.AddMiddleLine(path);
		}

		private void AddConnectingLinesTopToBottomBranch(
			GraphicsPath path,
			Size startSize,
			Size endSize)
		{
			int deltaX = Math.Abs(this.startCapPoint.X - this.endCapPoint.X);
			int deltaY = Math.Abs(this.startCapPoint.Y - this.endCapPoint.Y);
			// The vertical band is half the start symbol's height: ends more than that below go to
			// the Left helper, more than that above to the Right helper, and otherwise they are
			// treated as roughly level.
			int halfWidthSpacing = (Math.Max(startSize.Width, endSize.Width) / 2) + Margin;
			int halfHeightSpacing = startSize.Height / 2;
			
			if (this.startCapPoint.Y < this.endCapPoint.Y - halfHeightSpacing)
			{
				this.AddConnectingLinesTopToBottomBranchLeft(deltaX, deltaY);
			}
			else if (this.startCapPoint.Y > this.endCapPoint.Y + halfHeightSpacing)
			{
				this.AddConnectingLinesTopToBottomBranchRight(deltaX, deltaY, halfWidthSpacing);
			}
			else
			{
				// Roughly level with the end to the left: within 14 pixels, a horizontal run at
				// the end's height; otherwise a horizontal run above the start symbol at half its
				// height plus Margin.
				if (this.startCapPoint.X > this.endCapPoint.X)
				{
					if (this.startCapPoint.X - this.endCapPoint.X < CapLength)
					{
						this.middleLineFromPoint = new Point(this.startCapPoint.X, this.endCapPoint.Y);
						this.middleLineToPoint = this.endCapPoint;
					}
					else
					{
						int deltaArrowY = this.startCapPoint.Y - halfHeightSpacing - Margin;
						this.middleLineFromPoint = new Point(this.startCapPoint.X, deltaArrowY);
						this.middleLineToPoint = new Point(this.endCapPoint.X, deltaArrowY);
					}
				}
				else if (this.startCapPoint.Y > this.endCapPoint.Y)
				{
					// Start slightly lower and not to the right: a vertical segment halfway
					// between the cap columns.
					int deltaArrowX = this.startCapPoint.X + deltaX / 2;
					this.middleLineFromPoint = new Point(deltaArrowX, this.startCapPoint.Y);
					this.middleLineToPoint = new Point(deltaArrowX, this.endCapPoint.Y);
				}
				else
				{
					// Otherwise a vertical segment in the end cap's column from the start's height
					// down to the end cap.
					this.middleLineFromPoint = new Point(this.endCapPoint.X, this.startCapPoint.Y);
					this.middleLineToPoint = this.endCapPoint;
				}
			}

			this.AddMiddleLine(path);
		}

		private void AddConnectingLinesTopToBottomBranchRight(
			int innerWidth,
			int innerHeight,
			int deltaX)
		{
			// Here deltaX is the width spacing passed by the caller, and innerWidth and
			// innerHeight are the absolute cap offsets.
			int doubleMargin = 2 * deltaX;
			if (this.startCapPoint.X < this.endCapPoint.X - doubleMargin)
			{
				// End far to the right: a vertical segment offset from the start by half of the
				// horizontal gap plus CapLength; a gap of 186 gives (186 + 14) / 2 = 100.
				int arrowX = (innerWidth + CapLength) / 2;
				int arrowDeltaX = this.startCapPoint.X + arrowX;

				this.middleLineFromPoint = new Point(arrowDeltaX, this.startCapPoint.Y);
				this.middleLineToPoint = new Point(arrowDeltaX, this.endCapPoint.Y);
			}
			else if (this.startCapPoint.X > this.endCapPoint.X + doubleMargin)
			{
				// End far to the left: an L-shape whose longer offset decides the leg: wider than
				// tall puts a horizontal run at the end's height, otherwise a vertical run in the
				// start column.
				if (innerWidth > innerHeight)
				{
					this.middleLineFromPoint = new Point(this.startCapPoint.X, this.endCapPoint.Y);
					this.middleLineToPoint = this.endCapPoint;
				}
				else
				{
					this.middleLineFromPoint = this.startCapPoint;
					this.middleLineToPoint = new Point(this.startCapPoint.X, this.endCapPoint.Y);
				}
			}
			else
			{
				// Otherwise a vertical segment one spacing to the right of the start cap.
				int deltaArrowX = this.startCapPoint.X + deltaX;
				this.middleLineFromPoint = new Point(deltaArrowX, this.startCapPoint.Y);
				this.middleLineToPoint = new Point(deltaArrowX, this.endCapPoint.Y);
			}
		}

		private void AddConnectingLinesTopToBottomBranchLeft(
			int innerWidth,
			int innerHeight)
		{
			// End well below: wider than tall keeps a horizontal run at the start's height;
			// otherwise a vertical run in the end column. Equal columns join directly.
			if (this.startCapPoint.X < this.endCapPoint.X)
			{
				if (innerWidth > innerHeight)
				{
					this.middleLineFromPoint = this.startCapPoint;
					this.middleLineToPoint = new Point(this.endCapPoint.X, this.startCapPoint.Y);
				}
				else
				{
					this.middleLineFromPoint = new Point(this.endCapPoint.X, this.startCapPoint.Y);
					this.middleLineToPoint = this.endCapPoint;
				}
			}
			else if (this.startCapPoint.X == this.endCapPoint.X)
			{
				this.middleLineFromPoint = this.startCapPoint;
				this.middleLineToPoint = this.endCapPoint;
			}
			else
			{
				// End well below and to the left: wider than tall gives a horizontal run at the
				// end's height, otherwise a vertical run in the start column.
				if (innerWidth > innerHeight)
				{
					this.middleLineFromPoint = new Point(
						this.startCapPoint.X,
						this.endCapPoint.Y);
					this.middleLineToPoint = this.endCapPoint;
				}
				else
				{
					this.middleLineFromPoint = this.startCapPoint;
					this.middleLineToPoint = new Point(
						this.startCapPoint.X,
						this.endCapPoint.Y);
				}
			}
		}

		private void AddConnectingLinesLeftToRightContinuous(
			GraphicsPath path, 
			Size startSize, 
			Size endSize)
		{
			int deltaX = Math.Abs(this.startCapPoint.X - this.endCapPoint.X);
			int deltaY = Math.Abs(this.startCapPoint.Y - this.endCapPoint.Y);
			// Half the taller symbol height plus 10, the same amount as Margin.
			int halfHorizontalSpacing = 
				Math.Max(startSize.Height, endSize.Height) / 2 + 10;

			// Simple case; default orientation; nice spacing
			if (this.startCapPoint.X < this.endCapPoint.X)
			{				
				// End to the right: a vertical segment halfway between the cap columns, joining
				// directly when the heights match.
				if (this.startCapPoint.Y < this.endCapPoint.Y)
				{
					int verticalCenterSpacing = this.startCapPoint.X + deltaX / 2;
					this.middleLineFromPoint = new Point(verticalCenterSpacing, this.startCapPoint.Y);
					this.middleLineToPoint = new Point(verticalCenterSpacing, this.endCapPoint.Y);
				}
				else if (this.startCapPoint.Y > this.endCapPoint.Y)
				{
					int verticalCenterSpacing = this.startCapPoint.X + deltaX / 2;
					this.middleLineFromPoint = new Point(verticalCenterSpacing, this.startCapPoint.Y);
					this.middleLineToPoint = new Point(verticalCenterSpacing, this.endCapPoint.Y);
				}
				else
				{
					this.middleLineFromPoint = this.startCapPoint;
					this.middleLineToPoint = this.endCapPoint;
				}
			}
			else if (this.startCapPoint.X > this.endCapPoint.X)
			{
				// Wrong direction - going back; route the line around the symbols
				if (this.startCapPoint.Y < this.endCapPoint.Y - halfHorizontalSpacing)
				{
					int deltaArrowY = this.endCapPoint.Y - deltaY / 2;
					this.middleLineFromPoint = new Point(this.startCapPoint.X, deltaArrowY);
					this.middleLineToPoint = new Point(this.endCapPoint.X, deltaArrowY);
				}
				else if (this.startCapPoint.Y > this.endCapPoint.Y + halfHorizontalSpacing)
				{
					int deltaArrowY = this.startCapPoint.Y - deltaY / 2;
					this.middleLineFromPoint = new Point(this.startCapPoint.X, deltaArrowY);
					this.middleLineToPoint = new Point(this.endCapPoint.X, deltaArrowY);
				}
				else if (this.startCapPoint.X - this.endCapPoint.X < CapLength)
				{
					int deltaArrowY = deltaY / 2;
					deltaArrowY = this.startCapPoint.Y + 
						((this.startCapPoint.Y > this.endCapPoint.Y) 
							? -deltaArrowY 
							: deltaArrowY);

					this.middleLineFromPoint = new Point(this.startCapPoint.X, deltaArrowY);
					this.middleLineToPoint = new Point(this.endCapPoint.X, deltaArrowY);
				}
				else
				{
					// Otherwise the line loops below the start symbol at one spacing below the
					// start cap.
					int deltaArrowY = this.startCapPoint.Y + halfHorizontalSpacing;
					this.middleLineFromPoint = new Point(this.startCapPoint.X, deltaArrowY);
					this.middleLineToPoint = new Point(this.endCapPoint.X, deltaArrowY);
				}
			}
			else
			{
				this.middleLineFromPoint = this.startCapPoint;
				this.middleLineToPoint = this.endCapPoint;
			}

			this.AddMiddleLine(path);
		}

		private void AddConnectingLinesLeftToRightBranch(
			GraphicsPath path, 
			Size startSize, 
			Size endSize)
		{
			int deltaX = Math.Abs(this.startCapPoint.X - this.endCapPoint.X);
			int deltaY = Math.Abs(this.startCapPoint.Y - this.endCapPoint.Y);
			int halfHorizontalSpacing = 
				Math.Max(startSize.Height, endSize.Height) / 2 + Margin;
			int halfVerticalSpacing = 
				Math.Max(startSize.Width, endSize.Width) / 2 + Margin;

			// Horizontal counterpart of the top-to-bottom branch: ends more than half the wider
			// symbol width plus Margin to the right go to the Up helper, to the left to the Down
			// helper, and the rest are treated as roughly aligned.
			if (this.startCapPoint.X < this.endCapPoint.X - halfVerticalSpacing)
			{
				this.AddConnectingLinesLeftToRightBranchUp(deltaX, deltaY);
			}
			else if (this.startCapPoint.X > this.endCapPoint.X + halfVerticalSpacing)
			{
				this.AddConnectingLinesLeftToRightBranchDown(deltaX, deltaY, halfHorizontalSpacing);
			}
			else if (this.startCapPoint.Y > this.endCapPoint.Y)
			{
				// Start lower than end: a vertical segment halfway across when the end is over 14
				// pixels to the right, otherwise one spacing left of the start cap.
				int deltaArrowX = 
					this.startCapPoint.X + 
						(this.startCapPoint.X < this.endCapPoint.X - CapLength 
							? deltaX / 2 
							: -halfVerticalSpacing);
				this.middleLineFromPoint = new Point(deltaArrowX, this.startCapPoint.Y);
				this.middleLineToPoint = new Point(deltaArrowX, this.endCapPoint.Y);
			}
			else
			{
				if (this.startCapPoint.X == this.endCapPoint.X)
				{
					this.middleLineFromPoint = this.startCapPoint;
					this.middleLineToPoint = this.endCapPoint;
				}
				else
				{
					if (this.startCapPoint.X < this.endCapPoint.X)
					{
						this.middleLineFromPoint = new Point(this.startCapPoint.X, this.endCapPoint.Y);
						this.middleLineToPoint = this.endCapPoint;
					}
					else
					{
						// Start to the right of a lower end: a horizontal run one height spacing
						// below the lower of the two caps.
						int deltaArrowY = 
							Math.Max(this.startCapPoint.Y, this.endCapPoint.Y) + 
								halfHorizontalSpacing;
						this.middleLineFromPoint = new Point(this.startCapPoint.X, deltaArrowY);
						this.middleLineToPoint = new Point(this.endCapPoint.X, deltaArrowY);
					}
				}
			}

			this.AddMiddleLine(path);
		}

		private void AddConnectingLinesLeftToRightBranchUp(
			int innerWidth,
			int innerHeight)
		{
			// Start above end: wider than tall gives a vertical run in the start column, otherwise
			// a horizontal run at the end's height. Equal heights join directly.
			if (this.startCapPoint.Y < this.endCapPoint.Y)
			{
				if (innerWidth > innerHeight)
				{
					this.middleLineFromPoint = this.startCapPoint;
					this.middleLineToPoint = new Point(this.startCapPoint.X, this.endCapPoint.Y);
				}
				else
				{
					this.middleLineFromPoint = new Point(this.startCapPoint.X, this.endCapPoint.Y);
					this.middleLineToPoint = this.endCapPoint;
				}
			}
			else if (this.startCapPoint.Y == this.endCapPoint.Y)
			{
				this.middleLineFromPoint = this.startCapPoint;
				this.middleLineToPoint = this.endCapPoint;
			}
			else
			{
				// Start below end: a vertical segment offset right by half the horizontal gap plus
				// CapLength.
				int arrowX = (innerWidth + CapLength) / 2;
				int deltaArrowX = this.startCapPoint.X + arrowX;
				this.middleLineFromPoint = new Point(deltaArrowX, this.startCapPoint.Y);
				this.middleLineToPoint = new Point(deltaArrowX, this.endCapPoint.Y);
			}
		}

		private void AddConnectingLinesLeftToRightBranchDown(
			int innerWidth, 
			int innerHeight,
			int deltaY)
		{
			// Here deltaY is the height spacing passed by the caller; doubleMargin sets how far
			// apart vertically the ends must be for the plain cases.
			int doubleMargin = 2 * deltaY;

			if (this.startCapPoint.Y < this.endCapPoint.Y - doubleMargin)
			{
				// End far below: a horizontal segment halfway between the cap heights.
				int deltaArrowY = this.endCapPoint.Y - innerHeight / 2;
				this.middleLineFromPoint = new Point(this.startCapPoint.X, deltaArrowY);
				this.middleLineToPoint = new Point(this.endCapPoint.X, deltaArrowY);
			}
			else if (this.startCapPoint.Y > this.endCapPoint.Y + doubleMargin)
			{
				// End far above: an L-shape, with a horizontal run at the start's height when
				// wider than tall, otherwise a vertical run in the end column.
				if (innerWidth > innerHeight)
				{
					this.middleLineFromPoint = this.startCapPoint;
					this.middleLineToPoint = new Point(this.endCapPoint.X, this.startCapPoint.Y);
				}
				else
				{
					this.middleLineFromPoint = new Point(this.endCapPoint.X, this.startCapPoint.Y);
					this.middleLineToPoint = this.endCapPoint;
				}
			}
			else
			{
				// Near the same height: if the start is more than one spacing right of the end,
				// the line runs below the lower cap by that spacing; otherwise a horizontal run at
				// the start's height reaches the end column.
				if (this.startCapPoint.X - this.endCapPoint.X > deltaY)
				{
					int deltaArrowY = 
						Math.Max(this.startCapPoint.Y, this.endCapPoint.Y) + 
							deltaY;
					this.middleLineFromPoint = new Point(this.startCapPoint.X, deltaArrowY);
					this.middleLineToPoint = new Point(this.endCapPoint.X, deltaArrowY);
				}
				else
				{
					this.middleLineFromPoint = this.startCapPoint;
					this.middleLineToPoint = new Point(this.endCapPoint.X, this.startCapPoint.Y);
				}
			}
		}
	}
}
