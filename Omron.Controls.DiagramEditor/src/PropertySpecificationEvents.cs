using System;
using System.ComponentModel;

namespace Omron.Controls.DiagramEditor
{
    #region PropertySpecificationEventArgs
    /// <summary>
    /// Carries one property and its value between a descriptor and the owner that stores dynamic
    /// properties; the owner fills or reads Value during the get and set callbacks.
    /// </summary>
    public class PropertySpecificationEventArgs : EventArgs
    {
        private PropertySpecification property;
        private object val;

        public PropertySpecificationEventArgs(PropertySpecification property, object val)
        {
            this.property = property;
            this.val = val;
        }
        /// <summary>
        ///    Gets the property specification.
        /// </summary>
        /// <value>The property specification.</value>
        public PropertySpecification Property
        {
            get
            {
                return property;
            }
        }

        /// <summary>
        ///    Gets or sets the value of the specified property
        /// </summary>
        /// <value>Property value.</value>
        public object Value
        {
            get
            {
                return val;
            }
            set
            {
                // The setter is how the owner hands a value back from OnGetPropertyValue, so it
                // must stay writable.
                val = value;
            }
        }
    }
    #endregion 

    #region PropertySpecificationDescriptor
    /// <summary>
    /// Exposes one PropertySpecification to a property grid as if it were a real property; every
    /// read and write is routed to the owner, and the component argument is ignored.
    /// </summary>
    internal class PropertySpecificationDescriptor : PropertyDescriptor
    {
        private IDynamicPropertyOwner propertyOwner;
        private PropertySpecification item;

        public PropertySpecificationDescriptor(PropertySpecification item,
          IDynamicPropertyOwner owner,
          string name, Attribute[] attrs)
          : base(name, attrs)
        {
            this.propertyOwner = owner;
            this.item = item;
        }


        /// <summary>
        ///   When overridden in a derived class, gets the type of the component this property is bound to.
        /// </summary>
        /// <returns>
        ///    A <see cref="T:System.Type"></see> that represents the type of component this property is bound to. When the <see cref="M:System.ComponentModel.PropertyDescriptor.GetValue(System.Object)"></see> or <see cref="M:System.ComponentModel.PropertyDescriptor.SetValue(System.Object,System.Object)"></see> methods are invoked, the object specified might be an instance of this type.
        ///
        /// </returns>
        public override Type ComponentType
        {
            get
            {
                // The component type reported is the specification's own type, not the type of the
                // object being edited.
                return item.GetType();
            }
        }

        /// <summary>
        ///   When overridden in a derived class, gets a value indicating whether this property is read-only.
        /// </summary>
        /// <returns>true if the property is read-only; otherwise, false.</returns>
        public override bool IsReadOnly
        {
            get
            {
                // Read-only only when the attributes given to the constructor include
                // ReadOnlyAttribute.Yes.
                return this.Attributes.Matches(ReadOnlyAttribute.Yes);
            }
        }

        /// <summary>
        ///   When overridden in a derived class, gets the type of the property.
        /// </summary>
        /// <returns>
        ///    A <see cref="T:System.Type"></see> that represents the type of the property.
        /// </returns>
        public override Type PropertyType
        {
            get
            {
                // Type.GetType returns null when TypeName cannot be resolved, so TypeName should
                // be assembly-qualified unless the type is in mscorlib or the calling assembly.
                return Type.GetType(item.TypeName);
            }
        }

        /// <summary>
        ///   When overridden in a derived class, returns whether resetting an object changes its value.
        /// </summary>
        /// <param name="component">The component to test for reset capability.</param>
        /// <returns>
        ///    true if resetting the component changes its value; otherwise, false.
        /// </returns>
        public override bool CanResetValue(object component)
        {
            // With no default value there is nothing to reset to, so reset is offered only when a
            // default exists and differs from the current value.
            if (item.DefaultValue == null) return false;
            return !item.DefaultValue.Equals(this.GetValue(component));
        }
        /// <summary>
        ///   When overridden in a derived class, gets the current value of the property on a component.
        /// </summary>
        /// <param name="component">The component with the property for which to retrieve the value.</param>
        /// <returns>
        ///    The value of a property for a given component.
        /// </returns>
        public override object GetValue(object component)
        {
            // Value starts as null; if the owner does not set it, the property reads as null.
            PropertySpecificationEventArgs e = new PropertySpecificationEventArgs(item, null);
            this.propertyOwner.OnGetPropertyValue(e);
            return e.Value;
        }
        /// <summary>
        ///   When overridden in a derived class, resets the value for this property of the component to the default value.
        /// </summary>
        /// <param name="component">The component with the property value that is to be reset to the default value.</param>
        public override void ResetValue(object component)
        {
            // Resetting goes through SetValue, so the owner sees a reset as an ordinary set with
            // the default value.
            SetValue(component, item.DefaultValue);
        }
        /// <summary>
        ///   When overridden in a derived class, sets the value of the component to a different value.
        /// </summary>
        /// <param name="component">The component with the property value that is to be set.</param>
        /// <param name="value">The new value.</param>
        public override void SetValue(object component, object value)
        {
            PropertySpecificationEventArgs e = new PropertySpecificationEventArgs(item, value);
            this.propertyOwner.OnSetPropertyValue(e);
        }
        /// <summary>
        ///   When overridden in a derived class, indicates whether the value of this property needs to be persisted.
        /// </summary>
        /// <param name="component">The component with the property to be examined for persistence.</param>
        /// <returns>
        ///    true if the property should be persisted; otherwise, false.
        /// </returns>
        public override bool ShouldSerializeValue(object component)
        {
            object val = this.GetValue(component);
            // A null current value is never persisted; a non-null value is persisted when it
            // differs from the default, including when there is no default.
            if (val == null)
            {                
                return false;
            }
            else
            {                
                return !val.Equals(item.DefaultValue);
            }
        }
    }
    #endregion
}
