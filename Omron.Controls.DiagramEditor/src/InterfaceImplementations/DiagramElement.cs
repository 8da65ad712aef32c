using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using Omron.Controls.DiagramEditor.Interfaces;


namespace Omron.Controls.DiagramEditor.InterfaceImplementations
{
    /// <summary>
    /// This is the base class for all diagram elements. It implements ICustomTypeDescriptor,
    /// so properties marked as Browsable(true) will be visible in the DiagramEditorControl.
    /// </summary>
    [Serializable]
    public abstract class DiagramElement : ICustomTypeDescriptor, IDiagramElement, ICloneable, IDynamicPropertyOwner
    {
        /// <summary>
        /// Seeded from the clock, so IDs from separate runs are unlikely to clash with IDs loaded
        /// from saved diagrams. Within one run they increase by one per element.
        /// </summary>
        public static long IDs = DateTime.Now.Ticks;

        /// <summary>
        /// The read and the increment are separate steps and not atomic, so creating elements from
        /// several threads at once can hand out the same ID.
        /// </summary>
        public static long GetID()
        {
            long d = IDs;
            IDs++;

            return d;
        }

        public DiagramElement()
        {
            this.ID = GetID();
            this.Tag = ID;
            this.InitialiseDynamicProperties();
        }

        /// <summary>
        /// Copy constructor used by Clone. It copies appearance and state but gets a new ID, and
        /// sets Tag to that ID, which overrides the Tag copied above. Event handlers and the parent
        /// control are not copied.
        /// </summary>
        public DiagramElement(DiagramElement that)
        {
            // The fields are set directly so the copy raises no change or repaint events before it
            // is attached.
            this.location = that.Location;
            this.size = that.Size;
            // Caption and the following properties go through their setters. Nothing is subscribed
            // yet, so the setters' notices reach no one.
            this.Caption = that.Caption;
            this.Tag = that.Tag;
            this.BackColor = that.BackColor;
            this.ForeColor = that.ForeColor;
            this.Font = that.Font;
            this.Locked = that.Locked;
            this.Pinned = that.Pinned;
            this.resizeable = that.resizeable;
            this.pinnable = that.pinnable;
            this.lockable = that.lockable;
            this.relocatable = that.relocatable;
            this.SuspendLayout = that.SuspendLayout;
            this.ID = DiagramElement.GetID();
            this.Tag = ID;
            // Contacts are cloned, so the copy never shares contact objects with the source.
            foreach (DiagramContact contact in that.Contacts)
            {
                this.Contacts.Add((DiagramContact)contact.Clone());
            }
            // Dynamic properties are not copied; the clone starts with an empty list.
            this.InitialiseDynamicProperties();
        }

        #region ICloneable Members

        public virtual object Clone()
        {
            Type t = GetType();
            // Clone relies on each derived type declaring a constructor that takes its own type.
            // Without one, Clone returns null instead of throwing.
            ConstructorInfo c = t.GetConstructor(new Type[] { t });
            if (c != null)
            {
                return c.Invoke(new object[] { this });
            }

            return null;
        }

        #endregion

        #region IDynamicPropertyOwner Members

        /// <summary>
        /// This event is called when a dynamic property, belonging to this object, gets its value.
        /// Inside the event handler you would use a switch statement to find the specific dynamic
        /// property inside the e.Property.Name and assign the value of that property to its e.Value
        /// object.
        /// </summary>
        public event PropertySpecificationEventHandler GetPropertyValue;

        /// <summary>
        /// This event is called when a dynamic property, belonging to this object, needs to assign a
        /// value to a static property. Inside the event handler you would use a switch to find
        /// which property is being assigned and assign the value to one or more static properties
        /// </summary>
        public event PropertySpecificationEventHandler SetPropertyValue;

        /// <summary>
        /// This method is called when the GetPropertyValue event has been raised. Use this to
        /// handle the event in a derivative of this object.
        /// </summary>
        /// <param name="e"></param>
        public virtual void OnGetPropertyValue(PropertySpecificationEventArgs e)
        {
            if (this.GetPropertyValue != null)
            {
                this.GetPropertyValue(this, e);
            }
        }

        /// <summary>
        /// This method is called when the SetPropertyValue event has been raised. Use this to
        /// handle the event in a derivative of this object.
        /// </summary>
        /// <param name="e"></param>
        public virtual void OnSetPropertyValue(PropertySpecificationEventArgs e)
        {
            if (this.SetPropertyValue != null)
            {
                this.SetPropertyValue(this, e);
            }
        }
        #endregion

        /// <summary>
        /// The parent control the element resides on. This is usually set by the main DiagramEditorControl.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public virtual Control ParentControl
        {
            set { this.parentControl = value; }
            get { return this.parentControl; }
        }

        #region IDiagramElement Members

        protected bool resizeable = true;

        protected bool pinnable = true;

        protected bool lockable = true;

        protected bool relocatable = true;

        protected bool locked;

        protected bool pinned;

        public event DiagramElementInvalidateEventHandler ElementInvalidateEvent;

        public event DiagramElementChangedEventHandler ElementChangedEvent;

        protected HandleMngt handles = new HandleMngt();

        /// <summary>
        /// A non editable text object that is associated with the deriving object.
        /// </summary>
        protected string caption = string.Empty;

        protected Point location = new Point(20, 20);

        private Size size = new Size(20, 20);

        private List<DiagramContact> contacts = new List<DiagramContact>();

        [NonSerialized]
        private Control parentControl = null;

        private object tag = null;

        private long id;

        protected Color backColor = SystemColors.Control;

        protected Color foreColor = SystemColors.WindowText;

        protected string xmlTextFont = string.Empty;

        [Browsable(false)]
        public virtual object Tag
        {
            set { this.tag = value; }
            get { return this.tag; }
        }

        [Browsable(false)]
        public virtual Object Properties
        {
            get { return this; }
        }

        /// <summary>
        /// A name that can be assigned to the element. Can be used to identify the element
        /// </summary>
        [Category("Appearance")]
        [Description("The text associated with the element.")]
        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Locked]
        [XmlAttribute("Caption")]
        public virtual string Caption
        {
            set
            {
                if (this.caption != value)
                {
                    // The first invalidate repaints the old area and the second the new one, so
                    // nothing stale is left when the shape's bounds change.
                    Invalidate();
                    OnPropertyChanged("Caption", this.caption, value);
                    this.caption = value;
                    Invalidate();
                }
            }
            get { return this.caption; }
        }

        /// <summary>
        /// The upper left corner of the element relative to the upper left corner of the diagram.
        /// </summary>
        [Category("Layout")]
        [Description("The coordinates of the upper-left corner of the element relative to the upper-left corner of the diagram.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [NotifyParentProperty(true)]
        [Locked]
        [Pinned]
        public virtual Point Location
        {
            set
            {
                if (location != value)
                {
                    // With SuspendLayout set, the value changes and contacts follow, but no
                    // repaint or change notice is raised. The caller must redraw afterwards.
                    if (SuspendLayout)
                    {
                        location = value;
                        // Contacts are repositioned before the change notice, so handlers see the
                        // contacts already at the new place.
                        RepositionContacts();
                    }
                    else
                    {
                        Invalidate();
                        Point oldValue = location;
                        location = value;
                        RepositionContacts();
                        OnPropertyChanged("Location", oldValue, value);
                        Invalidate();
                    }
                }
            }
            get { return this.location; }
        }

        /// <summary>
        /// The size of the element in pixels
        /// </summary>
        [Category("Layout")]
        [Description("The size of the element in pixels")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [NotifyParentProperty(true)]
        [Locked]
        [Pinned]
        public virtual Size Size
        {
            set
            {
                if (size != value)
                {
                    if (SuspendLayout)
                    {
                        size = value;
                        RepositionContacts();
                    }
                    else
                    {
                        Invalidate();
                        Size oldValue = size;
                        size = value;
                        RepositionContacts();
                        OnPropertyChanged("Size", oldValue, value);
                        Invalidate();
                    }
                }
            }
            get { return size; }
        }

        [Browsable(false)]
        public virtual bool Resizeable
        {
            get { return this.resizeable; }
        }

        [Browsable(false)]
        public virtual bool Pinnable
        {
            get { return this.pinnable; }
        }

        [Browsable(false)]
        public virtual bool Lockable
        {
            get { return this.lockable; }
        }

        [Browsable(false)]
        public virtual bool Relocatable
        {
            get { return this.relocatable; }
        }

        [Browsable(false)]
        public virtual Region Region
        {
            get
            {
                // Builds a new Region on each get. The caller owns it and must dispose it, as
                // ContainsPoint and IntersectsWith do with using.
                return new Region(new Rectangle(Location, Size));
            }
        }

        [XmlAttribute("ID")]
        [Browsable(false)]
        public virtual long ID
        {
            set { this.id = value; }
            get { return this.id; }
        }

        [Browsable(false)]
        public virtual bool SuspendLayout { get; set; }

        [Browsable(false)]
        public virtual bool AreContactsVisible
        {
            get { return true; }
        }

        [Browsable(false)]
        public List<DiagramContact> Contacts
        {
            get { return this.contacts; }
        }

        public virtual void RepositionContacts()
        {
        }

        public virtual void Initialise()
        {
        }

        public virtual void Draw(Graphics g)
        {
            DrawContacts(g);
        }

        public virtual void DrawSelection(Graphics g, DrawArgs a)
        {
            if (a.SelectionState == DrawArgs.SelState.None)
            {
                return;
            }

            Rectangle r = new Rectangle(Location, Size);

            // A primary selection on a non-resizeable element gets the primary border. A
            // resizeable primary element, or any secondary selection, gets the plain border. The
            // && binds tighter than ||.
            if ((a.SelectionState == DrawArgs.SelState.Primary) && !resizeable)
            {
                handles.DrawPrimaryBorder(g, r);
            }
            else if ((a.SelectionState == DrawArgs.SelState.Primary)
                && resizeable || a.SelectionState == DrawArgs.SelState.Selected)
            {
                handles.DrawBorder(g, r);
            }

            // Handles are drawn for every selected state, and HandleMngt is told whether this
            // element is the primary one.
            handles.DrawHandles(g, (a.SelectionState == DrawArgs.SelState.Primary), this);
        }

        public virtual void Invalidate()
        {
            Invalidate(InvalidationRect);

            // Connectors attached to this element's contacts are repainted too, since their ends
            // move with the element.
            foreach (IDiagramContact contact in contacts)
            {
                foreach (IDiagramConnector connector in contact.Connectors)
                {
                    connector.Invalidate();
                }
            }
        }

        /// <summary>
        /// This is the main method for invalidating a piece of screen for repainting. It propagates
        /// the proper events to the top-most (diagram) layer so that the real writing to the widget
        /// surface can take place (which refreshes the display).
        /// </summary>
        /// <param name="rect"></param>
        public virtual void Invalidate(Rectangle rect)
        {
            if (ElementInvalidateEvent != null)
            {
                ElementInvalidateEvent(this, new InvalidateDiagramElementEventArgs(rect));
            }
        }

        /// <summary>
        /// Called whenever a change in a property's value occurs. This propagates the event upward
        /// to the top-most layer (the diagram) to inform it of a change, which triggers the 
        /// repainting mechanism.
        /// </summary>
        /// <param name="propertyName"></param>
        /// <param name="oldValue"></param>
        /// <param name="newValue"></param>
        public virtual void OnPropertyChanged(string propertyName, object oldValue, object newValue)
        {
            if (ElementChangedEvent != null)
            {
                ElementChangedEvent(this, new DiagramElementChangedEventArgs(propertyName, oldValue, newValue));
            }
        }

        public virtual void SetFullDisplay()
        {
            // override this if you need to perform a display operation when picking
            // a symbol up in the tool box
        }
        #endregion
        
        protected virtual Rectangle InvalidationRect
        {
            get
            {
                Rectangle r = new Rectangle(Location, Size);
                // The area is widened by the grab-handle size plus 4 pixels on each side, so
                // selection handles drawn outside the bounds are also repainted.
                r.Inflate(HandleMngt.grabHandleSize + 4, HandleMngt.grabHandleSize + 4);
                return r;
            }
        }

        /// <summary>
        /// returns true if any part of this shape is at the given point.
        /// </summary>
        /// <param name="pt"></param>
        /// <returns></returns>
        public virtual bool ContainsPoint(Point pt)
        {
            using (Region r = Region)
            {
                if (r.IsVisible(pt))
                    return true;

                // Handles lie partly outside the region, so a point on a handle still counts as a
                // hit.
                if (HitTestHandles(pt) != GrabHandle.None)
                    return true;
            }
            return false;
        }

        public GrabHandle HitTestHandles(Point pt)
        {
            return handles.HitTestHandles(pt);
        }

        public bool CanResize()
        {
            // Resizing needs the element to be resizeable and neither pinned nor locked.
            return resizeable && !pinned && !locked;
        }

        /// <summary>
        /// Subtracts pt, so pt is an offset to move by, not a new location. No repaint or change
        /// notice is raised here.
        /// </summary>
        public virtual void Reposition(Point pt)
        {
            location = new Point(location.X - pt.X, location.Y - pt.Y);
        }

        public virtual void Resize(Point pt, Size size)
		{
            if (SuspendLayout)
            {
                this.location = pt;
                this.size = size;
                RepositionContacts();
            }
            else
            {
                // The notices carry the old values, so an undo can restore them.
                Invalidate();
                // Size is reported before Location.
                OnPropertyChanged("Size", this.size, size);
                OnPropertyChanged("Location", this.location, pt);
                this.location = pt;
                this.size = size;
                RepositionContacts();
                Invalidate();
            }
		}

        public virtual bool IntersectsWith(Rectangle rect)
		{
            using (Region r = Region)
            {
                return r.IsVisible(rect);
            }
		}

        /// <summary>
        /// Gets the filtered properties
        /// </summary>
        /// <param name="attributes"></param>
        /// <returns></returns>
        protected PropertyDescriptorCollection GetFilteredProperties(Attribute[] attributes)
        {
            // Builds the property-grid list: the type's own properties, each dropped when a filter
            // attribute rejects it, then wrapped read-only when the parent editor is read-only,
            // followed by the dynamic properties.
            PropertyDescriptorCollection src
                = TypeDescriptor.GetProperties(this, attributes, true);
            PropertyDescriptorCollection newProps =
                new PropertyDescriptorCollection(new PropertyDescriptor[] { });

            foreach (PropertyDescriptor pd in src)
            {
                bool include = true;

                bool isFiltered = false;
                foreach (Attribute attrib in pd.Attributes)
                {
                    if ((attrib as DynamicPropertyFilterAttribute) != null)
                    {
                        isFiltered = true;
                        DynamicPropertyFilterAttribute filter
                            = attrib as DynamicPropertyFilterAttribute;
                        // The filter names another property whose current value, as text, must
                        // appear in ShowOn. If that property is not in src, pe is null and this
                        // throws.
                        PropertyDescriptor pe = src[filter.PropertyName];
                        String displayName = pe.GetValue(this).ToString();

                        // ShowOn is searched with IndexOf, so the property is shown whenever the
                        // current value's text is found in ShowOn.
                        int lastIndex = filter.ShowOn.IndexOf(displayName);
                        if (lastIndex <= -1)
                        {
                            include = false;
                        }
                    }
                    else if (attrib is LockedAttribute)
                    {
                        isFiltered = true;
                        // Properties marked Locked are hidden while the element's Locked property
                        // is anything but false. Locked itself carries no Locked attribute, so it
                        // stays visible and can be cleared again.
                        PropertyDescriptor pe = src["Locked"];
                        string displayName = pe.GetValue(this).ToString();
                        // The comparison is against bool.ToString(), which yields "False" for
                        // false.
                        if (displayName != "False")
                        {
                            include = false;
                        }
                    }
                    else if (attrib is PinnedAttribute)
                    {
                        isFiltered = true;
                        // Properties marked Pinned are hidden while Pinned is true, so Location
                        // and Size vanish from the grid when the element is pinned.
                        PropertyDescriptor pe = src["Pinned"];
                        string displayName = pe.GetValue(this).ToString();
                        if (displayName != "False")
                        {
                            include = false;
                        }
                    }
                }

                // if the property wasn't filtered, or it was filtered and survived
                // the filter (include == true) then add it to the list
                if ((isFiltered == false || include == true))
                {
                    bool readOnly = false;

                    // The read-only state is read from the editor each time the grid asks, so
                    // toggling the editor's ReadOnly takes effect on the next property refresh.
                    DiagramEditorControl control
                        = ParentControl as DiagramEditorControl;
                    if (control != null)
                    {
                        readOnly = control.ReadOnly;
                    }

                    newProps.Add(new ReadOnlyPropertyDescriptor(pd, readOnly));
                }
            }

            // Dynamic properties are appended after filtering, so Locked, Pinned and
            // DynamicPropertyFilter attributes on them are not applied here.
            AddDynamicProperties(newProps);

            return newProps;
        }

        /// <summary>
        /// Returns a type converter for this instance of a component.
        /// </summary>
        /// <returns></returns>
        public TypeConverter GetConverter()
        {
            return TypeDescriptor.GetConverter(this, true);
        }

        /// <summary>
        /// Returns the events for this instance of a component.
        /// </summary>
        /// <param name="attributes"></param>
        /// <returns></returns>
        public EventDescriptorCollection GetEvents(Attribute[] attributes)
        {
            return TypeDescriptor.GetEvents(this, attributes, true);
        }

        /// <summary>
        /// Returns the events for this instance of a component.
        /// </summary>
        EventDescriptorCollection ICustomTypeDescriptor.GetEvents()
        {
            return TypeDescriptor.GetEvents(this, true);
        }

        /// <summary>
        /// Gets the name of the component instance.
        /// </summary>
        /// <returns></returns>
        public String GetComponentName()
        {
            return TypeDescriptor.GetComponentName(this, true);
        }

        /// <summary>
        /// Returns an object that represents the owner of the specified property.
        /// </summary>
        /// <param name="pd"></param>
        public Object GetPropertyOwner(PropertyDescriptor pd)
        {
            return this;
        }

        /// <summary>
        /// Returns a collection of custom attributes for this instance of a component.
        /// </summary>
        public AttributeCollection GetAttributes()
        {
            return TypeDescriptor.GetAttributes(this, true);
        }

        /// <summary>
        /// Returns a collection of property descriptors for the object represented by this instance.
        /// </summary>
        /// <param name="attributes"></param>
        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            return GetFilteredProperties(attributes);
        }

        /// <summary>
        /// Returns a collection of property descriptors for the object represented by this instance.
        /// </summary>
        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties()
        {
            return GetFilteredProperties(new Attribute[] { });
        }

        /// <summary>
        /// Returns an editor of the specified type for this instance of a component.
        /// </summary>
        /// <param name="editorBaseType"></param>
        public Object GetEditor(Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(this, editorBaseType, true);
        }

        /// <summary>
        /// Returns the default property for this instance of a component.
        /// </summary>
        public PropertyDescriptor GetDefaultProperty()
        {
            return TypeDescriptor.GetDefaultProperty(this, true);
        }

        /// <summary>
        /// Returns the default event for this instance of a component.
        /// </summary>
        public EventDescriptor GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(this, true);
        }

        /// <summary>
        /// Returns the class name of this instance of a component.
        /// </summary>
        public String GetClassName()
        {
            return TypeDescriptor.GetClassName(this, true);
        }

        #region Properties

        /// <summary>
        /// The color used to fill in the backcoground of the element.
        /// </summary>
        [Category("Appearance")]
        [Description("The background color of the element.")]
        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Locked]
        [XmlIgnore]
        public virtual Color BackColor
        {
            set
            {
                if (backColor != value)
                {
                    OnPropertyChanged("BackColor", this.backColor, value);
                    this.backColor = value;
                    Invalidate();
                }
            }
            get { return this.backColor; }
        }

        /// <summary>
        /// Flag determines whether the element is editable.
        /// </summary>
        [Category("Design")]
        [Description("The Locked property determines whether the element can be modified")]
        [DefaultValue(false)]
        [NotifyParentProperty(true)]
        [Browsable(true)]
        [RefreshProperties(RefreshProperties.All)]
        public virtual bool Locked
        {
            set
            {
                if (locked != value)
                {
                    OnPropertyChanged("Locked", this.locked, value);
                    this.locked = value;
                    Invalidate();
                }
            }
            get { return locked; }
        }

        /// <summary>
        /// Flag determines whether element can be resized
        /// </summary>
        [Category("Design")]
        [Description("The Pinned property determines whether the element can be resized or moved")]
        [DefaultValue(false)]
        [Locked]
        [NotifyParentProperty(true)]
        [Browsable(true)]
        [RefreshProperties(RefreshProperties.All)]
        public virtual bool Pinned
        {
            set
            {
                if (pinned != value)
                {
                    OnPropertyChanged("Pinned", this.pinned, value);
                    this.pinned = value;
                    Invalidate();
                }
            }
            get { return pinned; }
        }

        [Browsable(false)]
        [XmlElement("BackColor")]
        public string XmlBackColor
        {
            // The XML string forms let XmlSerializer store Color, which it cannot write itself.
            // BackColor carries XmlIgnore, so it is saved only through this property.
            set { BackColor = XmlDeserializeColor(value); }
            get { return GetXmlSerializeString(BackColor); }
        }

        /// <summary>
        /// The color used to draw the element, also often used to draw the element's text.
        /// </summary>
        [Category("Appearance")]
        [Description("The foreground color of this element, which is used to display text.")]
        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Locked]
        [XmlIgnore]
        public virtual Color ForeColor
        {
            set
            {
                if (foreColor != value)
                {
                    OnPropertyChanged("ForeColor", this.foreColor, value);
                    this.foreColor = value;
                    Invalidate();
                }
            }
            get { return this.foreColor; }
        }

        [Browsable(false)]
        [XmlElement("ForeColor")]
        public string XmlForeColor
        {
            set { ForeColor = XmlDeserializeColor(value); }
            get { return GetXmlSerializeString(ForeColor); }
        }

        /// <summary>
        /// The font used when drawing the caption text.
        /// </summary>
        [Category("Appearance")]
        [Description("The font for this element, which is used to display text.")]
        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Locked]
        [XmlIgnore]
        public virtual Font Font
        {
            set
            {
                // Font is held only as its invariant string. Each get builds a new Font, so this
                // comparison is by Font equality against a fresh object, and callers own and
                // should dispose what the getter returns.
                if (XmlDeserializeFont(this.xmlTextFont) != value)
                {
                    OnPropertyChanged("Font", XmlDeserializeFont(this.xmlTextFont), value);
                    // Storing the string, not the Font, keeps XmlTextFont and Font in step for XML
                    // serialization.
                    this.xmlTextFont = GetXmlSerializeString(value);
                    Invalidate();
                }
            }

            get { return XmlDeserializeFont(this.xmlTextFont); }
        }

        [Category("Appearance")]
        [Description("The font for this element, which is used to display text.")]
        [Browsable(false)]
        [XmlElement("Font")]
        public virtual string XmlTextFont
        {
            set
            {
                this.xmlTextFont = value;
                // Assigning this raises no change notice, unlike the Font setter, so loading from
                // XML does not mark the diagram changed.
                Invalidate();
            }

            get { return this.xmlTextFont; }
        }

        /// <summary>
        /// Collection to hold the dynamic properties
        /// </summary>
        List<PropertySpecification> dynamicProperties;
        protected List<PropertySpecification> DynamicProperties
        {
            get { return dynamicProperties; }
        }

        #endregion

        #region Helper Methods

        public virtual bool Invariant()
        {
            // Font returns a fresh object, so disposing it here does not affect the element.
            using (Font f = Font)
            {
                // The check repeats the 20-point limit. XmlDeserializeFont already clamps larger
                // sizes to 8, so this test only sees clamped values.
                if ((f != null) && f.Size > 20)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Use this to convert a string into a .NET color object. This expects
        /// the color to be in the form XXXXXXXX where each of the four XX 'pairs'
        /// represents a byte in hexidecimal: for example FF0000FF is Red.
        /// </summary>
        /// <returns></returns>
        static protected Color XmlDeserializeColor(string color)
        {
            Color c = Color.Red;
            TypeConverter converter = TypeDescriptor.GetConverter(c);
            // The TypeConverter for Color decides the accepted text forms, read invariantly as
            // GetXmlSerializeString writes them. A string it cannot parse throws here, which
            // surfaces in the XmlBackColor and XmlForeColor setters during deserialization.
            c = (Color)converter.ConvertFromInvariantString(color);
            return c;
        }

        static protected Font XmlDeserializeFont(string stringFont)
        {
            TypeConverter converter = TypeDescriptor.GetConverter(typeof(Font));
            Font f = (Font)converter.ConvertFromInvariantString(stringFont);

            // check font size and dispose of it if too big
            if ((f != null) && (f.Size > 20))
            {
                float size = 8f;
                Font newFont = new Font(f.FontFamily, size);
                f.Dispose();
                f = null;
                f = newFont;
            }

            return f;
        }

        static protected string GetXmlSerializeString(Object serializeObject)
        {
            // Returns an empty string when the value is null or its converter cannot produce a
            // string, rather than throwing.
            string serializedObject = string.Empty;
            try
            {
                TypeConverter converter = TypeDescriptor.GetConverter(serializeObject);
                serializedObject = converter.ConvertToInvariantString(serializeObject);
            }
            catch (ArgumentNullException)
            {
            }
            catch (NotSupportedException)
            {
            }
            return serializedObject;
        }
        
        private void DrawContacts(Graphics g)
        {
            if (!AreContactsVisible)
            {
                return;
            }

            foreach (IDiagramContact contact in Contacts)
            {
                contact.Draw(g);
            }
        }

        public virtual Point HitTestContacts(Point pt, bool input)
        {
            return new Point();
        }

        public virtual IDiagramContact GetContact(Point pt, bool input)
        {
            return null;
        }

        #endregion

        #region Dynamic Properties

        private void InitialiseDynamicProperties()
        {
            this.dynamicProperties = new List<PropertySpecification>();
        }

        /// <summary>
        /// Adds each dynamic property to the final list that gets shown in the property grid.
        /// </summary>
        /// <param name="finalProps"></param>
        private void AddDynamicProperties(PropertyDescriptorCollection finalProps)
        {
            // Category, Description, Editor and TypeConverter attributes are added only when set.
            // Extra attributes from the specification follow them, so a duplicate attribute type
            // may appear twice.
            foreach (PropertySpecification p in dynamicProperties)
            {
                List<Attribute> attribs = new List<Attribute>();
                if (p.Category != null)
                {
                    attribs.Add(new CategoryAttribute(p.Category));
                }
                if (p.Description != null)
                {
                    attribs.Add(new DescriptionAttribute(p.Description));
                }
                if (p.EditorTypeName != null)
                {
                    attribs.Add(new EditorAttribute(p.EditorTypeName, typeof(System.Drawing.Design.UITypeEditor)));
                }
                if (p.ConverterTypeName != null)
                {
                    attribs.Add(new TypeConverterAttribute(p.ConverterTypeName));
                }
                if (p.Attributes != null)
                {
                    attribs.AddRange(p.Attributes);
                }

                Attribute[] attributes = attribs.ToArray();
                PropertySpecificationDescriptor propDesc
                    = new PropertySpecificationDescriptor(p, this, p.Name, attributes);
                finalProps.Add(propDesc);
            }
        }

        #endregion
    }
}
