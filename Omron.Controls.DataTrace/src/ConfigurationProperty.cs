/*
 * Holds one group of display settings for a ConfigurationDisplay: column moving and auto width,
 * colors for normal and read-only cells, font, border, padding, right-to-left layout and the
 * shortcut key for showing read-only cursors. The values are plain auto-properties and can be set
 * through the constructor or one by one. They reach a display only when
 * ApplySettingsToConfigurationDisplay copies them over, so a value changed afterwards has no
 * effect until that method is called again.
 */
namespace Omron.Controls.DataTrace
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The designer and property grid use ConfigurationPropertyConverter whenever they convert this
    /// type.
    /// </summary>
    [TypeConverter(typeof(ConfigurationPropertyConverter))]
    public class ConfigurationProperty
    {
        #region Constructor

        /// <summary>
        /// Every property is set here. The parameter order differs from the order the properties
        /// are declared in: `style` sets BorderStyle and `left` sets RightToLeft.
        /// </summary>
        public ConfigurationProperty(
            bool allowColumnMove,
            bool columnAutoWidth,
            Color foreColor,
            Color readOnlyBackgroundColor,
            Color readOnlyForegroundColor,
            Font font,
            BorderStyle style,
            Padding padding,
            RightToLeft left,
            Keys showReadOnlyCursorsShortcutKey
            )
        {
            AllowColumnMove = allowColumnMove;
            ColumnAutoWidth = columnAutoWidth;
            ForeColor = foreColor;
            ReadOnlyBackgroundColor = readOnlyBackgroundColor;
            ReadOnlyForegroundColor = readOnlyForegroundColor;
            Font = font;
            BorderStyle = style;
            Padding = padding;
            RightToLeft = left;
            ShowReadOnlyCursorsShortcutKey = showReadOnlyCursorsShortcutKey;
        }
        #endregion Constructor

        #region Public Properties

        /// <summary>
        /// NotifyParentProperty(true), used on every property here, tells the designer to refresh
        /// the owning property when this sub-value is edited in a property grid.
        /// </summary>
        [NotifyParentProperty(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public bool AllowColumnMove
        {
            get;
            set;
        }

        [EditorBrowsable(EditorBrowsableState.Always)]
        [NotifyParentProperty(true)]
        public BorderStyle BorderStyle
        {
            get;
            set;
        }

        [NotifyParentProperty(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public bool ColumnAutoWidth
        {
            get;
            set;
        }

        [EditorBrowsable(EditorBrowsableState.Always)]
        [NotifyParentProperty(true)]
        public Font Font
        {
            get;
            set;
        }

        [NotifyParentProperty(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public Color ForeColor
        {
            get; 
            set;
        }

        [EditorBrowsable(EditorBrowsableState.Always)]
        [NotifyParentProperty(true)]
        public Padding Padding
        {
            get;
            set;
        }

        [NotifyParentProperty(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public Color ReadOnlyBackgroundColor
        {
            get;
            set;
        }

        [EditorBrowsable(EditorBrowsableState.Always)]
        [NotifyParentProperty(true)]
        public Color ReadOnlyForegroundColor
        {
            get;
            set;
        }

        [NotifyParentProperty(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public RightToLeft RightToLeft
        {
            get;
            set;
        }

        [EditorBrowsable(EditorBrowsableState.Always)]
        [NotifyParentProperty(true)]
        public Keys ShowReadOnlyCursorsShortcutKey
        {
            get;
            set;
        }
        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Copies all ten values onto the given display. Two target names differ: ColumnAutoWidth
        /// goes to ColumnsAutoWidth and ShowReadOnlyCursorsShortcutKey goes to
        /// ShowRoCursorsShortcutKey. A null configDisplay throws NullReferenceException at the
        /// first assignment, before any value is copied.
        /// </summary>
        public void ApplySettingsToConfigurationDisplay(ConfigurationDisplay configDisplay)
        {
            configDisplay.AllowColumnMove = AllowColumnMove;
            configDisplay.ColumnsAutoWidth = ColumnAutoWidth;
            configDisplay.ForeColor = ForeColor;
            configDisplay.ReadOnlyBackgroundColor = ReadOnlyBackgroundColor;
            configDisplay.ReadOnlyForegroundColor = ReadOnlyForegroundColor;
            configDisplay.Font = Font;
            configDisplay.BorderStyle = BorderStyle;
            configDisplay.Padding = Padding;
            configDisplay.RightToLeft = RightToLeft;
            configDisplay.ShowRoCursorsShortcutKey = ShowReadOnlyCursorsShortcutKey;
        }

        #endregion Public Methods
    }
}
