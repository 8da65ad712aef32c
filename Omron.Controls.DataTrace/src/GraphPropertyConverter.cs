/*
 * Lets a property grid show a GraphProperty as an expandable set of sub-properties and rebuild it
 * when one of them is edited. Because GetCreateInstanceSupported returns true, CreateInstance
 * builds a new GraphProperty from the dictionary of current sub-property values.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections;
using System.Globalization;
using System.Windows.Forms;

namespace Omron.Controls.DataTrace
{
    public class GraphPropertyConverter : ExpandableObjectConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                // An empty string leaves the collapsed row blank instead of showing the value's
                // text.
                return string.Empty;
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues)
        {
            // Keys must match the sub-property names. A missing bool, Color, BorderStyle or
            // Padding entry is null and fails to unbox, while a missing Font yields null.
            return new GraphProperty
                (
                (bool)propertyValues["HorizontalGridLines"],
                (System.Drawing.Color)(propertyValues["HorizontalGridColor"]),
                (bool)(propertyValues["VerticalGridLines"]),
                (System.Drawing.Color)(propertyValues["VerticalGridColor"]),
                (System.Drawing.Color)(propertyValues["PlotAreaBackgroundColor"]),
                (System.Drawing.Color)(propertyValues["PlotAreaForegroundColor"]),
                (System.Drawing.Font)(propertyValues["Font"]),
                (BorderStyle)(propertyValues["BorderStyle"]),
                (Padding)(propertyValues["Padding"])
                );
        }

        public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
        {
            return true;
        }
    }
}
