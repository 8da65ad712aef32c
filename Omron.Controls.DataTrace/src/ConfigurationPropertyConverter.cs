/*
 * Lets a property grid show a ConfigurationProperty as an expandable group with no summary text.
 * When a sub-property is edited, it builds a new instance from all the edited values instead of
 * changing the old one.
 */
namespace Omron.Controls.DataTrace
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;

    /// <summary>
    /// Lets the designer show <see cref="ConfigurationProperty"/> as an expandable node and
    /// rebuild it from edited sub-property values.
    /// </summary>
    public class ConfigurationPropertyConverter : ExpandableObjectConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // The string form is empty, so the collapsed row shows no summary. Every other target
            // type goes to the base converter.
            if (destinationType == typeof(string))
            {
                return string.Empty;
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues)
        {
            // Each named entry must be present with the type it is cast to. A missing value-type
            // entry, such as a bool or Color, makes the unboxing cast throw.
            return new ConfigurationProperty(
                (bool)propertyValues["AllowColumnMove"],
                (bool)propertyValues["ColumnAutoWidth"],
                (Color)propertyValues["ForeColor"],
                (Color)propertyValues["ReadOnlyBackgroundColor"],
                (Color)propertyValues["ReadOnlyForegroundColor"],
                (Font)propertyValues["Font"],
                (BorderStyle)propertyValues["BorderStyle"],
                (Padding)propertyValues["Padding"],
                (RightToLeft)propertyValues["RightToLeft"],
                (Keys)propertyValues["ShowReadOnlyCursorsShortcutKey"]);
        }

        /// <summary>
        /// Returning true makes the property grid call CreateInstance after each sub-property edit.
        /// </summary>
        public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
        {
            return true;
        }
    }
}
