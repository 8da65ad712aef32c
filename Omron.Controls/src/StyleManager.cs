namespace Omron.Controls
{
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using Omron.Common.DataModel;

    /// <summary>
    /// <para>Title : Omron.Controls.StyleManager</para>
    /// <para>Description : Holds the look of the host application and gives it to the controls:
    /// the background colour of each style is set on a Windows Forms control and its children.</para>
    /// </summary>
    public static class StyleManager
    {
        /// <summary>The looks the host applications ask for.</summary>
        public enum StyleType
        {
            DEFAULT,
            Classic,
            Modern,
            NEW,
            Omron,
            OmronBlue2,
            Blue,
            Green,
            PE4Process
        }

        /// <summary>The style last set by SetApplicationStyle.</summary>
        private static StyleType applicationStyle = StyleType.DEFAULT;

        /// <summary>Gets the style last set by SetApplicationStyle.</summary>
        public static StyleType ApplicationStyle
        {
            get { return applicationStyle; }
        }

        /// <summary>
        /// Sets the style of the application and applies it to <paramref name="target"/> when that is a
        /// Windows Forms control (other targets only record the style).
        /// </summary>
        public static void SetApplicationStyle(StyleType style, object target)
        {
            applicationStyle = style;
            Control control = target as Control;
            if (control != null)
            {
                UpdateStyle(control);
            }
        }

        /// <summary>Applies the application style to the control and its children.</summary>
        public static void UpdateStyle(Control control)
        {
            if (control == null)
            {
                return;
            }

            Color backColor = GetBackColor(applicationStyle);
            // Setting the same colour again raises no BackColorChanged, so a control that calls this
            // from its own BackColorChanged handler comes to rest.
            if (control.BackColor != backColor && !(control is TextBoxBase) && !(control is ListControl))
            {
                control.BackColor = backColor;
            }

            foreach (Control child in control.Controls)
            {
                UpdateStyle(child);
            }
        }

        /// <summary>
        /// Reads an ApplicationType from a host's properties, or <paramref name="defaultValue"/> when the key is
        /// missing or holds another type.
        /// </summary>
        public static ApplicationType GetApplicationTypeProperty(IDictionary<string, object> properties, string key, ApplicationType defaultValue)
        {
            object value;
            if (properties != null && properties.TryGetValue(key, out value) && value is ApplicationType)
            {
                return (ApplicationType)value;
            }

            return defaultValue;
        }

        /// <summary>The background colour of a style.</summary>
        private static Color GetBackColor(StyleType style)
        {
            switch (style)
            {
                case StyleType.Omron:
                case StyleType.OmronBlue2:
                case StyleType.Blue:
                    return Color.FromArgb(226, 234, 246);
                case StyleType.Green:
                    return Color.FromArgb(232, 242, 230);
                case StyleType.Modern:
                case StyleType.NEW:
                    return Color.White;
                default:
                    return SystemColors.Control;
            }
        }
    }
}
