using System;

namespace Omron.Controls.DiagramEditor
{
    /// <summary>
    /// Describes a property that an element adds at run time. DiagramElement turns each
    /// specification into a property descriptor, and its value is read and written through the
    /// owner's OnGetPropertyValue and OnSetPropertyValue.
    /// </summary>
    [Serializable]
    public class PropertySpecification
    {
        private string name;
        private string typeName;
        private string category;
        private string description;
        private object defaultValue;
        private string editorTypeName;
        private string converterTypeName;
        private Attribute[] attributes;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="name">The name of the property.</param>
        /// <param name="type">The type of the property.</param>
        public PropertySpecification(string name, Type type)
        {
            this.name = name;
            // Assembly qualified, so Type.GetType finds the type whatever assembly it is in.
            this.typeName = type.AssemblyQualifiedName;
        }

        /// <summary>
        /// Gets or sets the name of the property.
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Gets or sets the assembly qualified name of the property type.
        /// </summary>
        public string TypeName
        {
            get { return typeName; }
            set { typeName = value; }
        }

        /// <summary>
        /// Gets or sets the category the property is shown under; null for none.
        /// </summary>
        public string Category
        {
            get { return category; }
            set { category = value; }
        }

        /// <summary>
        /// Gets or sets the description of the property; null for none.
        /// </summary>
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        /// <summary>
        /// Gets or sets the default value of the property; null for none.
        /// </summary>
        public object DefaultValue
        {
            get { return defaultValue; }
            set { defaultValue = value; }
        }

        /// <summary>
        /// Gets or sets the type name of the UITypeEditor for the property; null for none.
        /// </summary>
        public string EditorTypeName
        {
            get { return editorTypeName; }
            set { editorTypeName = value; }
        }

        /// <summary>
        /// Gets or sets the type name of the TypeConverter for the property; null for none.
        /// </summary>
        public string ConverterTypeName
        {
            get { return converterTypeName; }
            set { converterTypeName = value; }
        }

        /// <summary>
        /// Gets or sets further attributes of the property; null for none.
        /// </summary>
        public Attribute[] Attributes
        {
            get { return attributes; }
            set { attributes = value; }
        }
    }
}
