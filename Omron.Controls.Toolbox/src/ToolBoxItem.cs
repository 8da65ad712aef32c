namespace Omron.Controls.Toolbox
{
    using System.Drawing;

    /// <summary>
    /// An entry of a <see cref="ToolBoxTab"/>: a caption, icons from the toolbox image lists and
    /// the object handed to a drop target when the item is dragged.
    /// </summary>
    public class ToolBoxItem
    {
        private bool selected;

        /// <summary>
        /// Initializes a new instance of the <see cref="ToolBoxItem"/> class.
        /// </summary>
        /// <param name="caption">The text shown for the item.</param>
        /// <param name="smallImageIndex">Index in the toolbox small image list, or -1.</param>
        /// <param name="allowDrag">Whether the item can be dragged out of the toolbox.</param>
        public ToolBoxItem(string caption, int smallImageIndex, bool allowDrag)
        {
            Caption = caption;
            SmallImageIndex = smallImageIndex;
            LargeImageIndex = -1;
            AllowDrag = allowDrag;
        }

        /// <summary>Gets or sets the text shown for the item.</summary>
        public string Caption { get; set; }

        /// <summary>Gets or sets the index in the toolbox small image list, or -1.</summary>
        public int SmallImageIndex { get; set; }

        /// <summary>Gets or sets the index in the toolbox large image list, or -1.</summary>
        public int LargeImageIndex { get; set; }

        /// <summary>Gets or sets whether the item can be dragged out of the toolbox.</summary>
        public bool AllowDrag { get; set; }

        /// <summary>Gets or sets the object put into the drag data when the item is dragged.</summary>
        public object Object { get; set; }

        /// <summary>Gets or sets the tooltip text; the caption is shown when it is empty.</summary>
        public string ToolTip { get; set; }

        /// <summary>Gets or sets whether the item is drawn as the selected one.</summary>
        public virtual bool Selected
        {
            get { return selected; }
            set { selected = value; }
        }

        /// <summary>Gets the tab holding the item.</summary>
        public ToolBoxTab Tab { get; internal set; }

        /// <summary>Where the item was last laid out, in unscrolled control coordinates.</summary>
        internal Rectangle Bounds { get; set; }
    }
}
