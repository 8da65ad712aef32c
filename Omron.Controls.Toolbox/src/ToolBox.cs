namespace Omron.Controls.Toolbox
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// A toolbox: tab headers stacked from the top, the selected tab showing its items below its
    /// header. Clicking a header selects that tab; dragging an item hands its
    /// <see cref="ToolBoxItem.Object"/> to the drop target. When the tabs do not fit, arrows at
    /// the right edge (and the mouse wheel) scroll them.
    /// </summary>
    public class ToolBox : Control
    {
        private const int ArrowSize = 16;

        private readonly List<ToolBoxTab> tabs = new List<ToolBoxTab>();
        private readonly ToolTip toolTip = new ToolTip();
        private readonly Timer scrollTimer = new Timer();
        private readonly Timer layoutTimer = new Timer();

        private ViewMode view = ViewMode.LargeIcons;
        private int selectedTabIndex;
        private int scrollOffset;
        private int contentHeight;
        private int scrollStep;

        private object hovered;
        private ToolBoxItem pressedItem;
        private Point pressedPoint;
        private string shownToolTip;

        /// <summary>
        /// Initializes a new instance of the <see cref="ToolBox"/> class.
        /// </summary>
        public ToolBox()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);

            ItemBackgroundColor = Color.Empty;
            ItemBorderColor = Color.Empty;
            ItemHoverColor = SystemColors.ControlLight;
            ItemHoverTextColor = SystemColors.ControlText;
            ItemNormalColor = SystemColors.Control;
            ItemNormalTextColor = SystemColors.ControlText;
            ItemSelectedColor = SystemColors.Highlight;
            ItemSelectedTextColor = SystemColors.HighlightText;
            TabHoverTextColor = SystemColors.HotTrack;
            TabNormalTextColor = SystemColors.ControlText;
            TabSelectedTextColor = SystemColors.ControlText;
            ItemHeight = 20;
            ItemSpacing = 2;
            TabHeight = 18;
            TabSpacing = 1;
            LargeItemSize = new Size(64, 64);
            SmallItemSize = new Size(32, 32);
            InitialScrollDelay = 500;
            ScrollDelay = 60;
            LayoutDelay = 10;

            scrollTimer.Tick += OnScrollTimerTick;
            layoutTimer.Tick += OnLayoutTimerTick;
        }

        #region Properties

        /// <summary>Gets or sets how items are shown; setting it changes every tab.</summary>
        public ViewMode View
        {
            get
            {
                return view;
            }

            set
            {
                view = value;
                foreach (ToolBoxTab tab in tabs)
                {
                    tab.View = value;
                }

                RefreshTabs();
            }
        }

        /// <summary>Gets or sets the images of the large icon view.</summary>
        public ImageList LargeImageList { get; set; }

        /// <summary>Gets or sets the images of the small icon and list views.</summary>
        public ImageList SmallImageList { get; set; }

        /// <summary>Gets the number of tabs.</summary>
        public int TabCount
        {
            get { return tabs.Count; }
        }

        /// <summary>Gets the tab at the given index, or null when there is none.</summary>
        public ToolBoxTab this[int index]
        {
            get { return index >= 0 && index < tabs.Count ? tabs[index] : null; }
        }

        /// <summary>
        /// Gets or sets the index of the open tab. A value past the last tab is kept and opens the
        /// last tab; it takes effect on the tab of that index once enough tabs exist.
        /// </summary>
        [DefaultValue(0)]
        public int SelectedTabIndex
        {
            get
            {
                return selectedTabIndex;
            }

            set
            {
                selectedTabIndex = value;
                RefreshTabs();
            }
        }

        /// <summary>Gets the open tab, or null when there are no tabs.</summary>
        public ToolBoxTab SelectedTab
        {
            get { return tabs.Count == 0 ? null : tabs[Math.Max(0, Math.Min(selectedTabIndex, tabs.Count - 1))]; }
        }

        public Color ItemBackgroundColor { get; set; }

        public Color ItemBorderColor { get; set; }

        public Color ItemHoverColor { get; set; }

        public Color ItemHoverTextColor { get; set; }

        public Color ItemNormalColor { get; set; }

        public Color ItemNormalTextColor { get; set; }

        public Color ItemSelectedColor { get; set; }

        public Color ItemSelectedTextColor { get; set; }

        public Color TabHoverTextColor { get; set; }

        public Color TabNormalTextColor { get; set; }

        public Color TabSelectedTextColor { get; set; }

        /// <summary>Gets or sets the row height of the list view.</summary>
        public int ItemHeight { get; set; }

        /// <summary>Gets or sets the gap between items.</summary>
        public int ItemSpacing { get; set; }

        /// <summary>Gets or sets the cell size of the large icon view.</summary>
        public Size LargeItemSize { get; set; }

        /// <summary>Gets or sets the cell size of the small icon view.</summary>
        public Size SmallItemSize { get; set; }

        /// <summary>Gets or sets the height of a tab header.</summary>
        public int TabHeight { get; set; }

        /// <summary>Gets or sets the gap between tabs.</summary>
        public int TabSpacing { get; set; }

        /// <summary>Gets or sets whether icon views put one item on each row.</summary>
        public bool ShowOnlyOneItemPerRow { get; set; }

        /// <summary>Gets or sets whether an item dropped onto another item of the same tab swaps places with it.</summary>
        public bool AllowSwappingByDragDrop { get; set; }

        /// <summary>Gets or sets the milliseconds a scroll arrow is held before it repeats.</summary>
        public int InitialScrollDelay { get; set; }

        /// <summary>Gets or sets the milliseconds between repeated scroll steps.</summary>
        public int ScrollDelay { get; set; }

        /// <summary>Gets or sets the milliseconds after a resize before the items are laid out again.</summary>
        public int LayoutDelay { get; set; }

        /// <summary>Gets or sets whether renaming an item selects its whole text (no renaming is offered by this control).</summary>
        public bool SelectAllTextWhileRenaming { get; set; }

        /// <summary>Gets or sets whether renaming uses the item colours (no renaming is offered by this control).</summary>
        public bool UseItemColorInRename { get; set; }

        #endregion

        #region Tabs

        /// <summary>
        /// Adds a tab with the given title at the end.
        /// </summary>
        /// <returns>The index of the new tab.</returns>
        public int AddTab(string caption)
        {
            ToolBoxTab tab = new ToolBoxTab(caption);
            tab.Owner = this;
            tabs.Add(tab);
            RefreshTabs();
            return tabs.Count - 1;
        }

        /// <summary>
        /// Finds a tab by its title.
        /// </summary>
        /// <returns>The first tab with that title, or null.</returns>
        public ToolBoxTab GetTab(string caption)
        {
            foreach (ToolBoxTab tab in tabs)
            {
                if (string.Equals(tab.Caption, caption, StringComparison.Ordinal))
                {
                    return tab;
                }
            }

            return null;
        }

        /// <summary>
        /// Removes every tab and its items.
        /// </summary>
        public void DeleteAllTabs()
        {
            foreach (ToolBoxTab tab in tabs)
            {
                tab.Owner = null;
            }

            tabs.Clear();
            hovered = null;
            pressedItem = null;
            scrollOffset = 0;
            RefreshTabs();
        }

        /// <summary>
        /// Lays the tabs and items out again and repaints.
        /// </summary>
        public void RefreshTabs()
        {
            LayoutTabs();
            Invalidate();
        }

        /// <summary>
        /// Finds the item at a point of the control.
        /// </summary>
        /// <returns>The item, or null.</returns>
        public ToolBoxItem GetItemAt(Point point)
        {
            return HitTest(point) as ToolBoxItem;
        }

        #endregion

        #region Layout and painting

        private void LayoutTabs()
        {
            int width = Math.Max(0, ClientSize.Width);
            int y = 0;
            ToolBoxTab open = SelectedTab;

            foreach (ToolBoxTab tab in tabs)
            {
                tab.HeaderBounds = new Rectangle(0, y, width, TabHeight);
                y += TabHeight + TabSpacing;

                if (tab != open)
                {
                    continue;
                }

                Size cell = CellSize(tab.View, width);
                int x = ItemSpacing;
                int rowTop = y + ItemSpacing;
                for (int i = 0; i < tab.ItemCount; i++)
                {
                    if (x > ItemSpacing && x + cell.Width > width)
                    {
                        x = ItemSpacing;
                        rowTop += cell.Height + ItemSpacing;
                    }

                    tab[i].Bounds = new Rectangle(x, rowTop, cell.Width, cell.Height);
                    x += cell.Width + ItemSpacing;
                }

                if (tab.ItemCount > 0)
                {
                    y = rowTop + cell.Height + ItemSpacing;
                }
            }

            contentHeight = y;
            scrollOffset = Math.Max(0, Math.Min(scrollOffset, contentHeight - ClientSize.Height));
        }

        private Size CellSize(ViewMode mode, int width)
        {
            int fullWidth = Math.Max(1, width - 2 * ItemSpacing - ArrowSize);
            switch (mode)
            {
                case ViewMode.LargeIcons:
                    return new Size(ShowOnlyOneItemPerRow ? fullWidth : LargeItemSize.Width, LargeItemSize.Height);
                case ViewMode.SmallIcons:
                    return new Size(ShowOnlyOneItemPerRow ? fullWidth : SmallItemSize.Width, SmallItemSize.Height);
                default:
                    return new Size(fullWidth, ItemHeight);
            }
        }

        private bool CanScrollUp
        {
            get { return scrollOffset > 0; }
        }

        private bool CanScrollDown
        {
            get { return scrollOffset + ClientSize.Height < contentHeight; }
        }

        private Rectangle UpArrowBounds
        {
            get { return new Rectangle(ClientSize.Width - ArrowSize, 0, ArrowSize, ArrowSize); }
        }

        private Rectangle DownArrowBounds
        {
            get { return new Rectangle(ClientSize.Width - ArrowSize, ClientSize.Height - ArrowSize, ArrowSize, ArrowSize); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            ToolBoxTab open = SelectedTab;

            foreach (ToolBoxTab tab in tabs)
            {
                Rectangle header = Scrolled(tab.HeaderBounds);
                ControlPaint.DrawButton(g, header, ButtonState.Normal);
                Color textColor = tab == open ? TabSelectedTextColor : (hovered == tab ? TabHoverTextColor : TabNormalTextColor);
                TextRenderer.DrawText(g, tab.Caption, Font, header, textColor, TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter | TextFormatFlags.EndEllipsis);

                if (tab == open)
                {
                    for (int i = 0; i < tab.ItemCount; i++)
                    {
                        DrawItem(g, tab[i], tab.View);
                    }
                }
            }

            if (CanScrollUp)
            {
                ControlPaint.DrawScrollButton(g, UpArrowBounds, ScrollButton.Up, ButtonState.Normal);
            }

            if (CanScrollDown)
            {
                ControlPaint.DrawScrollButton(g, DownArrowBounds, ScrollButton.Down, ButtonState.Normal);
            }
        }

        private void DrawItem(Graphics g, ToolBoxItem item, ViewMode mode)
        {
            Rectangle bounds = Scrolled(item.Bounds);
            Color back = item.Selected ? ItemSelectedColor : (hovered == item ? ItemHoverColor : (ItemBackgroundColor.IsEmpty ? ItemNormalColor : ItemBackgroundColor));
            Color text = item.Selected ? ItemSelectedTextColor : (hovered == item ? ItemHoverTextColor : ItemNormalTextColor);

            if (!back.IsEmpty)
            {
                using (SolidBrush brush = new SolidBrush(back))
                {
                    g.FillRectangle(brush, bounds);
                }
            }

            if (!ItemBorderColor.IsEmpty)
            {
                using (Pen pen = new Pen(ItemBorderColor))
                {
                    g.DrawRectangle(pen, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
                }
            }

            bool large = mode == ViewMode.LargeIcons;
            Image image = GetImage(large ? LargeImageList : SmallImageList, large ? item.LargeImageIndex : item.SmallImageIndex);
            Size imageSize = image == null ? Size.Empty : image.Size;

            if (mode == ViewMode.List)
            {
                int imageTop = bounds.Y + (bounds.Height - Math.Min(imageSize.Height, bounds.Height)) / 2;
                if (image != null)
                {
                    g.DrawImage(image, new Rectangle(bounds.X + 2, imageTop, Math.Min(imageSize.Width, bounds.Height), Math.Min(imageSize.Height, bounds.Height)));
                }

                Rectangle textBounds = new Rectangle(bounds.X + bounds.Height + 4, bounds.Y, Math.Max(0, bounds.Width - bounds.Height - 4), bounds.Height);
                TextRenderer.DrawText(g, item.Caption, Font, textBounds, text, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
            else
            {
                int textHeight = large ? Font.Height : 0;
                if (image != null)
                {
                    int w = Math.Min(imageSize.Width, bounds.Width);
                    int h = Math.Min(imageSize.Height, bounds.Height - textHeight);
                    g.DrawImage(image, new Rectangle(bounds.X + (bounds.Width - w) / 2, bounds.Y + (bounds.Height - textHeight - h) / 2, w, Math.Max(0, h)));
                }

                if (large)
                {
                    Rectangle textBounds = new Rectangle(bounds.X, bounds.Bottom - textHeight, bounds.Width, textHeight);
                    TextRenderer.DrawText(g, item.Caption, Font, textBounds, text, TextFormatFlags.HorizontalCenter | TextFormatFlags.EndEllipsis);
                }
            }
        }

        private static Image GetImage(ImageList list, int index)
        {
            return list != null && index >= 0 && index < list.Images.Count ? list.Images[index] : null;
        }

        private Rectangle Scrolled(Rectangle bounds)
        {
            bounds.Offset(0, -scrollOffset);
            return bounds;
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            layoutTimer.Stop();
            layoutTimer.Interval = Math.Max(1, LayoutDelay);
            layoutTimer.Start();
        }

        private void OnLayoutTimerTick(object sender, EventArgs e)
        {
            layoutTimer.Stop();
            RefreshTabs();
        }

        #endregion

        #region Mouse

        private object HitTest(Point point)
        {
            Point content = new Point(point.X, point.Y + scrollOffset);
            ToolBoxTab open = SelectedTab;
            foreach (ToolBoxTab tab in tabs)
            {
                if (tab.HeaderBounds.Contains(content))
                {
                    return tab;
                }

                if (tab == open)
                {
                    for (int i = 0; i < tab.ItemCount; i++)
                    {
                        if (tab[i].Bounds.Contains(content))
                        {
                            return tab[i];
                        }
                    }
                }
            }

            return null;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            if (CanScrollUp && UpArrowBounds.Contains(e.Location))
            {
                StartScrolling(-1);
                return;
            }

            if (CanScrollDown && DownArrowBounds.Contains(e.Location))
            {
                StartScrolling(1);
                return;
            }

            object hit = HitTest(e.Location);
            ToolBoxTab tab = hit as ToolBoxTab;
            if (tab != null)
            {
                SelectedTabIndex = tabs.IndexOf(tab);
                return;
            }

            pressedItem = hit as ToolBoxItem;
            pressedPoint = e.Location;
            if (pressedItem != null)
            {
                foreach (ToolBoxTab other in tabs)
                {
                    for (int i = 0; i < other.ItemCount; i++)
                    {
                        other[i].Selected = other[i] == pressedItem;
                    }
                }

                Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            scrollTimer.Stop();
            pressedItem = null;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            if (pressedItem != null && e.Button == MouseButtons.Left)
            {
                Size drag = SystemInformation.DragSize;
                Rectangle still = new Rectangle(pressedPoint.X - drag.Width / 2, pressedPoint.Y - drag.Height / 2, drag.Width, drag.Height);
                if (!still.Contains(e.Location))
                {
                    ToolBoxItem item = pressedItem;
                    pressedItem = null;
                    if (item.AllowDrag && item.Object != null)
                    {
                        DoDragDrop(CreateDragData(item), DragDropEffects.Copy | DragDropEffects.Move);
                    }
                }

                return;
            }

            object hit = HitTest(e.Location);
            if (hit != hovered)
            {
                hovered = hit;
                Invalidate();
                ToolBoxItem item = hit as ToolBoxItem;
                string tip = item == null ? null : (string.IsNullOrEmpty(item.ToolTip) ? item.Caption : item.ToolTip);
                if (tip != shownToolTip)
                {
                    shownToolTip = tip;
                    toolTip.SetToolTip(this, tip);
                }
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            hovered = null;
            scrollTimer.Stop();
            Invalidate();
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            ScrollBy(e.Delta > 0 ? -TabHeight : TabHeight);
        }

        /// <summary>
        /// The data handed to the drop target: the item's object under its type name, and the
        /// item itself for reordering within the toolbox.
        /// </summary>
        protected virtual DataObject CreateDragData(ToolBoxItem item)
        {
            DataObject data = new DataObject(item.Object);
            data.SetData(typeof(ToolBoxItem).FullName, item);
            return data;
        }

        protected override void OnDragOver(DragEventArgs drgevent)
        {
            base.OnDragOver(drgevent);
            drgevent.Effect = SwapTarget(drgevent) != null ? DragDropEffects.Move : DragDropEffects.None;
        }

        protected override void OnDragDrop(DragEventArgs drgevent)
        {
            base.OnDragDrop(drgevent);
            ToolBoxItem target = SwapTarget(drgevent);
            if (target != null)
            {
                ToolBoxItem dragged = (ToolBoxItem)drgevent.Data.GetData(typeof(ToolBoxItem).FullName);
                target.Tab.SwapItems(target.Tab.IndexOf(dragged), target.Tab.IndexOf(target));
            }
        }

        /// <summary>
        /// The item of the same tab under the drop point that a dragged item may swap with.
        /// </summary>
        private ToolBoxItem SwapTarget(DragEventArgs drgevent)
        {
            if (!AllowSwappingByDragDrop || drgevent.Data == null)
            {
                return null;
            }

            ToolBoxItem dragged = drgevent.Data.GetData(typeof(ToolBoxItem).FullName) as ToolBoxItem;
            ToolBoxItem target = GetItemAt(PointToClient(new Point(drgevent.X, drgevent.Y)));
            if (dragged == null || target == null || target == dragged || target.Tab != dragged.Tab)
            {
                return null;
            }

            return target;
        }

        private void StartScrolling(int direction)
        {
            scrollStep = direction * Math.Max(1, TabHeight);
            ScrollBy(scrollStep);
            scrollTimer.Interval = Math.Max(1, InitialScrollDelay);
            scrollTimer.Start();
        }

        private void OnScrollTimerTick(object sender, EventArgs e)
        {
            scrollTimer.Interval = Math.Max(1, ScrollDelay);
            ScrollBy(scrollStep);
        }

        private void ScrollBy(int delta)
        {
            int newOffset = Math.Max(0, Math.Min(scrollOffset + delta, contentHeight - ClientSize.Height));
            if (newOffset != scrollOffset)
            {
                scrollOffset = newOffset;
                Invalidate();
            }
            else
            {
                scrollTimer.Stop();
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                scrollTimer.Dispose();
                layoutTimer.Dispose();
                toolTip.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
