/*
 * Wraps an existing property descriptor so that a property grid, or any other type-descriptor
 * consumer, sees the same property but with a read-only flag chosen by the caller. Every member
 * forwards to the wrapped descriptor except IsReadOnly, which returns the flag given at
 * construction.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;

namespace Omron.Controls.DiagramEditor
{
    /// <summary>
    /// Description of Property Descriptor for supporting readonly property.
    /// </summary>
    internal class ReadOnlyPropertyDescriptor : PropertyDescriptor
    {
        /// <summary>
        /// Reference to property descriptor.
        /// </summary>
        private PropertyDescriptor basePropertyDescriptor;

        /// <summary>
        /// Readonly flag.
        /// </summary>
        private bool readOnly;

        /// <summary>
        /// Initializes a new instance of the ReadOnlyPropertyDescriptor class.
        /// </summary>
        /// <param name="basePropertyDescriptor"></param>
        /// <param name="readOnly"></param>
        public ReadOnlyPropertyDescriptor(PropertyDescriptor basePropertyDescriptor, bool readOnly) : base(basePropertyDescriptor)
        {
            // The wrapped descriptor is kept because the base constructor copies only its name and
            // attributes, not its get and set behavior.
            this.basePropertyDescriptor = basePropertyDescriptor;
            this.readOnly = readOnly;
        }

        /// <summary>
        /// Gets whether the value can be reset.
        /// </summary>
        /// <param name="component"></param>
        /// <returns></returns>
        public override bool CanResetValue(object component)
        {
           // Reset, get, set and the serialization check all act on the component through the
           // wrapped descriptor, so values stay identical to those of the unwrapped property.
           return basePropertyDescriptor.CanResetValue(component);
        }

        public override System.Type ComponentType
        {
            get { return basePropertyDescriptor.ComponentType; }
        }

        public override object GetValue(object component)
        {
            return basePropertyDescriptor.GetValue(component);
        }

        //Description
        public override string Description
        {
            // The description, category and display name come from the wrapped descriptor, so a
            // grid labels and groups the property as before.
            get
            {
                return basePropertyDescriptor.Description;
            }
        }

        //Category
        public override string Category
        {
            get
            {
                return basePropertyDescriptor.Category;
            }
        }

        //DisplayName
        public override string DisplayName
        {
            get
            {
                return basePropertyDescriptor.DisplayName;
            }
        }

        public override bool IsReadOnly
        {
            // This is the only answer that changes. True blocks editing in a PropertyGrid, and
            // false makes the property editable even when the wrapped descriptor is read-only.
            get { return readOnly; }
        }

        public override System.Type PropertyType
        {
            get { return basePropertyDescriptor.PropertyType; }
        }

        public override void ResetValue(object component)
        {
            basePropertyDescriptor.ResetValue(component);
        }

        public override bool ShouldSerializeValue(object component)
        {
           return  basePropertyDescriptor.ShouldSerializeValue(component);
        }

        public override void SetValue(object component, object value)
        {
            // The read-only flag is not checked here; the value is passed straight to the wrapped
            // descriptor.
            basePropertyDescriptor.SetValue(component, value);
        }

    }
}
