/*
 * Describes a navigation button by a page name and a dynamic flag, both fixed at construction
 * through private setters. NavButtonConverter makes it appear in a PropertyGrid as an expandable
 * object with an empty text summary. Because the properties cannot be set from outside, the
 * converter builds a new instance from the edited property values rather than changing the
 * existing one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections;
using System.Globalization;

namespace Omron.Controls.AutoTune.Controls
{
    [TypeConverter(typeof(NavButtonConverter))]
    public class NavButton
    {
        /// <summary>
        /// Leaves PageName null and Isdynamic false. The designer default of an empty name is not
        /// applied here.
        /// </summary>
        public NavButton()
        {
        }

        public NavButton(bool dynamic)
        {
            this.Isdynamic = dynamic;
        }

        public NavButton(string pageName)
        {
            this.PageName = pageName;
        }

        public NavButton(string pageName, bool isdynamic)
        {
            this.PageName = pageName;
            this.Isdynamic = isdynamic;
        }

        #region Properties
        [DefaultValue(false)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [NotifyParentProperty(true)]
        public bool Isdynamic
        {
            get;
            private set;
        }

        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public string PageName
        {
            get;
            private set;
        }
        #endregion
    }

    #region NavButtonConverter

    public class NavButtonConverter : ExpandableObjectConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value,
                                         Type destinationType)
        {
            // Returning an empty string leaves the collapsed property row without summary text.
            // Other target types fall back to the base converter.
            if (destinationType == typeof (string))
            {
                return string.Empty;
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }

        /// <summary>
        /// Expects the dictionary to hold both entries. PageName may be null, but Isdynamic must be
        /// a boxed bool, because the cast unboxes it directly.
        /// </summary>
        public override object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues)
        {
            return new NavButton((string) propertyValues["PageName"], (bool) propertyValues["Isdynamic"]);
        }

        public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
        {
            return true;
        }
    }

    #endregion
}
