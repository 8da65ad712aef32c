namespace Omron.Controls.DiagramEditor
{
	#region Using Directives

	using System;
	using System.Drawing;
	using System.Xml;
	using System.IO;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Xml.Serialization;

	using Omron.Controls.DiagramEditor.Interfaces;	
	using Omron.Controls.DiagramEditor.Actions;
	using Omron.Controls.DiagramEditor.KeyboardHandlers;


	#endregion
	/// <summary>
	/// Simple storage class for the global diagram properties
	/// </summary>
	public sealed class DiagramEditorProperties : ICustomTypeDescriptor
	{
		bool showGrid, snapToGrid;


		private Color color = SystemColors.Window;
		private System.Drawing.Size gridSize = new System.Drawing.Size(20, 20);
		private Bitmap backgroundImage;
		private System.Drawing.Size layoutSize = new System.Drawing.Size(1500, 1500);
		private ImageLayoutFormat		backgroundImageLayout = ImageLayoutFormat.Center;

		enum ColorFormat
		{
			NamedColor,
			ARGBColor
		}

		public enum ImageLayoutFormat
		{
			None,
			Tile,
			Center
		}

		private DiagramEditorControl parent;

		public DiagramEditorProperties()
		{}

		~DiagramEditorProperties()
		{
			if(backgroundImage != null)
			{
				backgroundImage.Dispose();
				backgroundImage = null;
			}
		}

		/// <summary>
		/// Writes "NamedColor:Name" for named colours and "ARGBColor:A:R:G:B" otherwise;
		/// XmlDeserializeColor reads back exactly these two shapes.
		/// </summary>
		private static string XmlSerializeColor(Color color)
		{
			if(color.IsNamedColor)
			{
				return string.Format("{0}:{1}",
					ColorFormat.NamedColor, 
					color.Name);
			}
			else
			{
				return string.Format("{0}:{1}:{2}:{3}:{4}",
					ColorFormat.ARGBColor,
					color.A,
					color.R,
					color.G,
					color.B);
			}
		}

		/// <summary>
		/// Throws if the prefix is not a ColorFormat name or an ARGB part is missing or outside
		/// 0..255; an unknown colour name comes back from Color.FromName with zero alpha rather
		/// than throwing.
		/// </summary>
		private static Color XmlDeserializeColor(string color)
		{
			string[] entities = color.Split(':');
			
			byte a, r, g, b;
			// The prefix is parsed ignoring case, so "argbcolor:255:0:0:0" is accepted.
			ColorFormat colorFormat = (ColorFormat)Enum.Parse(typeof(ColorFormat), entities[0], true);

			switch(colorFormat)
			{
				case ColorFormat.NamedColor:
					return Color.FromName(entities[1]);
				case ColorFormat.ARGBColor:
					a = byte.Parse(entities[1]);
					r = byte.Parse(entities[2]);
					g = byte.Parse(entities[3]);
					b = byte.Parse(entities[4]);

					return Color.FromArgb(a, r, g, b);
				default:
					return Color.Empty;
			}
		}

		/// <summary>
		/// Handlers receive the old and new values before the field changes, so reading the
		/// property inside a handler still gives the old value.
		/// </summary>
		void OnPropertyChanged(string propertyName, object oldValue, object newValue)
		{
			if(ElementChangedEvent != null)
				ElementChangedEvent(this,
					new DiagramElementChangedEventArgs(propertyName, oldValue, newValue));
		}

		/// <summary>
		/// The Backcolor for the diagram
		/// </summary>
		[XmlIgnore]
		[Category("Appearance")]
		[DefaultValue(typeof(Color), "Window")]
		[Description("The background color of the component.")]
		public Color BackColor
		{
			get { return color; }
			set
			{
				// Setting an equal value raises no event.
				if(color != value)
				{
					OnPropertyChanged("BackColor", color, value);
					color = value;
				}
			}
		}	

		/// <summary>
		/// Hidden from the grid; this string form is what XmlSerializer writes, because BackColor
		/// itself is marked XmlIgnore.
		/// </summary>
		[Browsable(false)]
		[XmlElement("DiagramBackColor")]
		public string XmlBackColor
		{
			get{return XmlSerializeColor(BackColor);}
			set{BackColor = XmlDeserializeColor(value);}
		}

		/// <summary>
		/// Determines whether an alignment grid is displayed
		/// </summary>
		[Category("Grid")]
		[DefaultValue(false)]
		[Description("Determines whether an alignment grid is displayed.")]
		public bool ShowGrid
		{
			get{return showGrid;}
			set
			{
				if(showGrid != value)
				{
					OnPropertyChanged("ShowGrid", showGrid, value);
					showGrid = value;
				}
			}
		}

		/// <summary>
		/// Determines whether elements are positioned and resized to grid points
		/// </summary>
		[Category("Grid")]
		[DefaultValue(false)]
		[Description("Determines whether elements are positioned and resized to grid points.")]
		public bool SnapToGrid
		{
			get{return snapToGrid;}
			set
			{
				if(snapToGrid != value)
				{
					OnPropertyChanged("SnapToGrid", snapToGrid, value);
					snapToGrid = value;
				}
			}
		}

		/// <summary>
		/// Grid size used for alignment
		/// </summary>
		[Category("Grid")]
		[DefaultValue(typeof(Size), "20, 20")]
		[Description("The height and width of each cell in the Grid")]
		public System.Drawing.Size  GridSize
		{
			get {return gridSize;}
			set
			{
				// A size with zero or negative width or height is ignored without error, and no
				// event is raised.
				if(gridSize != value)
					if (value.Height > 0 && value.Width > 0)
                    {
						OnPropertyChanged("GridSize", gridSize, value);
						gridSize = value;
					}
			}
		}

		/// <summary>
		/// The background image used for the control.
		/// </summary>
		[Category("Appearance")]
		[DefaultValue(null)]
		[Description("The background image used for the control.")]
		[XmlIgnore]
		public System.Drawing.Bitmap BackgroundImage
		{
			get{return backgroundImage;}
			set
			{
				// Compared by reference, so assigning another Bitmap with the same pixels still
				// replaces and disposes the current one.
				if((object)backgroundImage != (object)value)
				{
					// The old bitmap is disposed and nulled before the event, so handlers always
					// see null as the old value.
					if(backgroundImage != null)
					{
						backgroundImage.Dispose();
						backgroundImage = null;
					}
					OnPropertyChanged("BackgroundImage", backgroundImage, value);
					backgroundImage = value;
				}
			}
		}

		[Browsable(false)]
		[XmlElement("BackgroundImage")]
		public byte[] XmlBackgroundImage
		{
			// Encodes the bitmap through its TypeConverter into a byte array; null when there is
			// no image.
			get
			{
				if(backgroundImage != null)
				{
					TypeConverter c = TypeDescriptor.GetConverter(backgroundImage.GetType());
					return (byte[])c.ConvertTo(backgroundImage, typeof(byte[]));
				}

				return null;
			}
			// Assigns the field directly, so loading from XML raises no change event and does not
			// dispose any bitmap already held.
			set
			{
				if(value != null)
				{
					MemoryStream memStream = new MemoryStream(value);
					// Bitmap needs its source stream kept open for its lifetime, so the stream is
					// left to the bitmap rather than disposed here.
					backgroundImage = new Bitmap(memStream);
				}
				else
				{
					backgroundImage = null;
				}
			}
		}

		/// <summary>
		/// The background image layout used for the control.
		/// </summary>
		[Category("Appearance")]
		[DefaultValue(ImageLayoutFormat.Center)]
		[Description("The background image layout used for the control.")]
		public ImageLayoutFormat BackgroundImageLayout
		{
			get {return backgroundImageLayout;}
			set
			{
				if(backgroundImageLayout != value)
				{
					OnPropertyChanged("BackgroundImageLayout", backgroundImageLayout, value);
					backgroundImageLayout = value;
				}
			}
		}

		/// <summary>
		/// Determines the size of the semantic graph
		/// </summary>
		[Category("Layout")]
		[DefaultValue(typeof(System.Drawing.Size), "1500, 1500")]
		[Description("Size of the document")]
		public System.Drawing.Size  Size
		{
			get {return layoutSize;}
			set
			{
				// Zero or negative sizes are ignored, as for GridSize.
				if(layoutSize != value)
					if (value.Height > 0 && value.Width > 0)
                    {
						// The event reports "LayoutSize", not the property name "Size".
						OnPropertyChanged("LayoutSize", layoutSize, value);
						layoutSize = value;
					}
			}
		}

		[Browsable(false)]
		[XmlIgnore]
		public DiagramEditorControl ParentControl
		{
			get {return parent;}
			set {parent = value;}
		}

		public event DiagramElementChangedEventHandler ElementChangedEvent;
		/// <summary>
		/// Wraps every property in a ReadOnlyPropertyDescriptor, using the parent control's
		/// ReadOnly flag, or false when there is no parent, so a property grid can show the
		/// settings read-only.
		/// </summary>
		private PropertyDescriptorCollection GetFilteredProperties(Attribute[] attributes)
		{
			PropertyDescriptorCollection propsUnfiltered = TypeDescriptor.GetProperties(this, attributes, true);
			PropertyDescriptorCollection propsFilt = new PropertyDescriptorCollection(new PropertyDescriptor[]{});
			
			bool readOnly = false;
			if(parent != null)
				readOnly = parent.ReadOnly;

			foreach(PropertyDescriptor descriptor in propsUnfiltered)
			{
				propsFilt.Add(new ReadOnlyPropertyDescriptor(descriptor, readOnly));
			}

			return propsFilt;
		}

		#region Implementation of ICustomTypeDescriptor
		/// <summary>
		/// Returns the converter for the type of object managed by the current ICustomTypeDescriptor object.
		/// </summary>
		/// <returns>A TypeConverter that is the converter for the object that is managed by the current ICustomTypeDescriptor.</returns>
		public TypeConverter GetConverter()
		{
			return TypeDescriptor.GetConverter(this, true);
		}

		/// <summary>
		/// Returns a collection of custom attributes for the specified array of attributes using.
		/// </summary>
		/// <param name="attributes">An array of type Attribute that you can use as a filter.</param>
		/// <returns>An EventDescriptorCollection that represents the event descriptions for this object.</returns>
		public EventDescriptorCollection GetEvents(Attribute[] attributes)
		{
			return TypeDescriptor.GetEvents(this, attributes, true);
		}
		/// <summary>
		/// The parameterless ICustomTypeDescriptor members are implemented explicitly; the public
		/// overloads take an attribute filter.
		/// </summary>
		EventDescriptorCollection ICustomTypeDescriptor.GetEvents()
		{
			return TypeDescriptor.GetEvents(this, true);
		}

		/// <summary>
		/// Returns the name of the class for the object that is managed by the current ICustomTypeDescriptor instance.
		/// </summary>
		/// <returns>A String with the class name of the object that is managed by the ICustomTypeDescriptor.</returns>
		public String GetComponentName()
		{
			return TypeDescriptor.GetComponentName(this, true);
		}

		/// <summary>
		/// Returns an object that represents the property owner of the specified property and visibility attributes
		/// </summary>
		/// <param name="pd">The PropertyDescriptor for which to retrieve the owner object.</param>
		/// <returns>An Object that represents the owner of the specified property.</returns>
		public object GetPropertyOwner(PropertyDescriptor pd)
		{
			// Every property belongs to this object, whichever descriptor is asked about.
			return this;
		}

		/// <summary>
		/// Returns a collection of custom attributes for the object that is managed by the current ICustomTypeDescriptor object.
		/// </summary>
		/// <returns>An AttributeCollection that is the collection of attributes for the object that is managed by the current ICustomTypeDescriptor.</returns>
		public AttributeCollection GetAttributes()
		{
			return TypeDescriptor.GetAttributes(this, true);
		}

		/// <summary>
		/// Returns a collection of custom property objects for the specified array of attributes using.
		/// </summary>
		/// <param name="attributes">An array of type Attribute that you can use as a filter.</param>
		/// <returns>A PropertyDescriptorCollection that represents the properties for this object.</returns>
		public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
		{
			return GetFilteredProperties(attributes);
		}
		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties()
		{
			// An empty filter array returns all properties, still wrapped by
			// GetFilteredProperties.
			return GetFilteredProperties(new Attribute[]{});
		}

		/// <summary>
		/// Returns an object that represents the editor for the object that is managed by the current ICustomTypeDescriptor and of the specified edit type.
		/// </summary>
		/// <param name="editorBaseType">The base type of the editor to return.</param>
		/// <returns>An Object of the specified type that is the editor for the object that is managed by the ICustomTypeDescriptor.</returns>
		public object GetEditor(Type editorBaseType)
		{
			return TypeDescriptor.GetEditor(this, editorBaseType, true);
		}

		/// <summary>
		/// Returns the default property of the object that is managed by the current ICustomTypeDescriptor.
		/// </summary>
		/// <returns>A PropertyDescriptor that represents the default property of the object that is managed by the ICustomTypeDescriptor; otherwise, a null reference (Nothing in Visual Basic) if the default property could not be determined.</returns>
		public PropertyDescriptor GetDefaultProperty()
		{
			return TypeDescriptor.GetDefaultProperty(this, true);
		}

		/// <summary>
		/// Returns the default event of the object that is managed by the current ICustomTypeDescriptor.
		/// </summary>
		/// <returns>An EventDescriptor that represents the default event of the object that is managed by the ICustomTypeDescriptor; otherwise, a null reference (Nothing in Visual Basic) if the default event could not be determined.</returns>
		public EventDescriptor GetDefaultEvent()
		{
			return TypeDescriptor.GetDefaultEvent(this, true);
		}

		/// <summary>
		/// Returns the class name of the object that is managed by the current ICustomTypeDescriptor instance.
		/// </summary>
		/// <returns>A String with the name of the type of the object that is managed by the ICustomTypeDescriptor, or a null reference (Nothing in Visual Basic) if the type name could not be determined.</returns>
		public string GetClassName()
		{
			return TypeDescriptor.GetClassName(this, true);
		}
		#endregion
	}
}
