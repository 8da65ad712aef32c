namespace Omron.Controls.Toolbox
{
    using System.Collections.Generic;
    using System.Drawing;

    /// <summary>
    /// A titled group of items in a <see cref="ToolBox"/>. Only the selected tab shows its items.
    /// </summary>
    public class ToolBoxTab
    {
        private readonly List<ToolBoxItem> items = new List<ToolBoxItem>();
        private ViewMode view;

        /// <summary>
        /// Initializes a new instance of the <see cref="ToolBoxTab"/> class.
        /// </summary>
        public ToolBoxTab(string caption)
        {
            Caption = caption;
        }

        /// <summary>Gets or sets the title of the tab.</summary>
        public string Caption { get; set; }

        /// <summary>Gets or sets how the items of this tab are shown.</summary>
        public ViewMode View
        {
            get
            {
                return view;
            }

            set
            {
                view = value;
                Changed();
            }
        }

        /// <summary>Gets the number of items.</summary>
        public int ItemCount
        {
            get { return items.Count; }
        }

        /// <summary>Gets the item at the given index, or null when there is none.</summary>
        public ToolBoxItem this[int index]
        {
            get { return index >= 0 && index < items.Count ? items[index] : null; }
        }

        /// <summary>Gets the toolbox holding the tab.</summary>
        public ToolBox Owner { get; internal set; }

        /// <summary>
        /// Adds an item at the end of the tab.
        /// </summary>
        /// <returns>The index of the item.</returns>
        public int AddItem(ToolBoxItem item)
        {
            item.Tab = this;
            items.Add(item);
            Changed();
            return items.Count - 1;
        }

        /// <summary>
        /// Gives the index of the item, or -1.
        /// </summary>
        public int IndexOf(ToolBoxItem item)
        {
            return items.IndexOf(item);
        }

        /// <summary>
        /// Exchanges the places of two items of the tab.
        /// </summary>
        public void SwapItems(int first, int second)
        {
            ToolBoxItem item = items[first];
            items[first] = items[second];
            items[second] = item;
            Changed();
        }

        /// <summary>Where the header was last laid out, in unscrolled control coordinates.</summary>
        internal Rectangle HeaderBounds { get; set; }

        private void Changed()
        {
            if (Owner != null)
            {
                Owner.RefreshTabs();
            }
        }
    }
}
