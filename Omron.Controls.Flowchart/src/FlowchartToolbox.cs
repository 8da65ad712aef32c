/*
 * Fills a tabbed toolbox with flowchart elements built from block descriptors, one tab per
 * descriptor category. Each descriptor can yield a group item and a plain element item; deprecated
 * elements are left out. Icons are decoded from descriptor bytes into shared large and small image
 * lists, and items refer to them by index, so Clear disposes the images and empties the lists
 * along with the tabs. A context menu switches between large-icon, small-icon and list views, and
 * DiagramFlow pushes the flow direction into every element or group already held in the toolbox.
 */
using Omron.Controls.DiagramEditor.Interfaces;
using Omron.Controls.Flowchart.Elements;
using Omron.Controls.Toolbox;
using Omron.Common.CXDrive.Resources;
using Omron.Common.DataModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Omron.Controls.Flowchart
{
    /// <summary>
    /// Defines a toolbox for a FlowchartEditorControl.
    /// </summary>
    public partial class FlowchartToolbox : ToolBox
    {
        /// <summary>
        /// Pixel sizes of the small and large image lists created in the constructor.
        /// </summary>
        public const int SmallSize = 24;
        public const int BigSize = 32;

        private FlowchartDirection diagramFlow = FlowchartDirection.TopToBottom;

        /// <summary>
        /// ctor
        /// </summary>
        public FlowchartToolbox()
        {
            // Must run first: Translate and the ContextMenuStrip assignment use the menu items it
            // creates.
            this.InitializeComponent();

            this.View = ViewMode.LargeIcons;
            this.Translate();
            this.ContextMenuStrip = this.contextMenuToolbox;
            this.BackColor = Color.White;
            this.ItemNormalColor = Color.White;

            // White is treated as transparent so icon backgrounds blend with the white toolbox.
            ImageList largeImageList = new ImageList();
            largeImageList.TransparentColor = Color.White;
            largeImageList.ImageSize = new Size(BigSize, BigSize);
            this.LargeImageList = largeImageList;

            ImageList smallImageList = new ImageList();
            smallImageList.TransparentColor = Color.White;
            smallImageList.ImageSize = new Size(SmallSize, SmallSize);
            this.SmallImageList = smallImageList;
        }

        /// <summary>
        /// Gets/Sets the <see cref="FlowchartDirection"/> of the ToolBox.
        /// </summary>
        /// <remarks>This control is directional, meaning that the orientation of its elements
        /// (horizontal/vertical) can be specified.</remarks>
        public FlowchartDirection DiagramFlow
        {
            get
            {
                return this.diagramFlow;
            }

            set
            {
                // Setting the same direction does nothing; a change is copied to every item whose
                // object is a FlowchartElement or FlowchartGroup, and other objects are skipped.
                if (this.diagramFlow != value) {
                    this.diagramFlow = value;

                    // Update elements existing in the toolbox.
                    for (int i = 0; i < this.TabCount; ++i) {
                        ToolBoxTab tab = this[i];
                        if (tab != null) {
                            for (int j = 0; j < tab.ItemCount; ++j) {
                                ToolBoxItem item = tab[j];

                                FlowchartElement element = item.Object as FlowchartElement;
                                FlowchartGroup group = item.Object as FlowchartGroup;

                                if (element != null) {
                                    element.DiagramFlow = value;
                                }

                                if (group != null) {
                                    group.DiagramFlow = value;
                                }
                            }
                        }
                    }
                }
            }
        }

        public void Clear()
        {
            // Tabs go first so no item is left pointing at an image index that is about to
            // disappear.
            this.DeleteAllTabs();

            if (this.LargeImageList != null)
            {
                // Each image is disposed before the list is emptied; the lists themselves are
                // kept, so new items can be added and their indices restart at 0.
                for (int i = 0; i < this.LargeImageList.Images.Count; i++)
                {
                    this.LargeImageList.Images[i].Dispose();
                }

                this.LargeImageList.Images.Clear();
            }

            if (this.SmallImageList != null)
            {
                for (int i = 0; i < this.SmallImageList.Images.Count; i++)
                {
                    this.SmallImageList.Images[i].Dispose();
                }

                this.SmallImageList.Images.Clear();
            }
        }

        /// <summary>
        /// Adds the toolbox items for the specified block descriptors.
        /// </summary>
        /// <param name="descriptors">The block descriptors to add.</param>
        public void LoadBlocks(ICollection<ICABlockDescriptor> descriptors)
        {
            // Every descriptor is registered in the factory before the second loop creates any
            // composite element.
            FlowchartElementFactory factory = new FlowchartElementFactory();
            foreach (var descriptor in descriptors) {
                factory.Descriptors.Add(descriptor);
            }

            // A descriptor can give a group item, a plain item, both or neither; when both exist
            // the group is added first.
            foreach (var descriptor in descriptors) {
                var group = factory.CreateCompositeElement(descriptor);
                if (group != null) {
                    this.AddItem(group, descriptor, true);
                }

                var element = FlowchartElementFactory.CreateFlowchartElement(descriptor);
                if (element != null) {
                    this.AddItem(element, descriptor, false);
                }
            }
        }

        public void AddItem(IDiagramElement element, ICABlockDescriptor descriptor, bool group)
        {
            if (element == null) {
                return;
            }

            // Do not add deprecated elements.
            if (element is FlowchartElement && IsElementDeprecated((FlowchartElement)element)) {
                return;
            }

            Bitmap smallIcon = null;
            Bitmap largeIcon = null;

            if (descriptor.LargeIcon != null) {
                largeIcon = BitmapFromBytes(descriptor.LargeIcon);
                // The same decoded icon is used for a group item, with the group overlay painted
                // over its top-left corner.
                if (group) {
                    MergeGroupIcon(largeIcon, ImageResources.LargeGroupIcon);
                }
            }

            if (descriptor.SmallIcon != null) {
                smallIcon = BitmapFromBytes(descriptor.SmallIcon);
                if (group) {
                    MergeGroupIcon(smallIcon, ImageResources.SmallGroupIcon);
                }
            }

            // Group items get formatted caption and tooltip texts built from the element caption;
            // plain items use the caption and the descriptor's short description, and both go into
            // the tab named by the category.
            if (group) {
                this.AddItem(element, smallIcon, largeIcon, descriptor.Category, string.Format(StringResources.FlowChartEditor_GroupItemCaption, element.Caption), string.Format(StringResources.FlowChartEditor_GroupItemTooltip, element.Caption));
            }
            else {
                this.AddItem(element, smallIcon, largeIcon, descriptor.Category, element.Caption, descriptor.ShortDescription);
            }
        }

        /// <summary>
        /// Adds an item to the specified tool box tab.
        /// </summary>
        /// <param name="element">The element to add.</param>
        /// <param name="tabName">The name of the tab to add the element to.</param>
        public void AddItem(IDiagramElement element, Image smallIcon, Image largeIcon, string tabName, string name, string tooltip)
        {
            if (element == null) {
                return;
            }

            // Find the correct tab to add this element to
            ToolBoxTab tab = base.GetTab(tabName);
            // A missing tab is created on demand and takes the toolbox's current view.
            if (tab == null) {

                // Add a new tab
                int tabIndex = base.AddTab(tabName);
                tab = this[tabIndex];
                tab.View = this.View;
            }

            // -1 marks a missing image for the item.
            int largeImageIndex = -1;
            int smallImageIndex = -1;

            if (largeIcon != null) {
                largeImageIndex = AddLargeImage(largeIcon);
            }

            if (smallIcon != null) {
                smallImageIndex = AddSmallImage(smallIcon);
            }
            else if (largeImageIndex >= 0) {
                Image image = this.LargeImageList.Images[largeImageIndex];
                Image thumb = image.GetThumbnailImage(16, 16, ThumbnailCallBack, IntPtr.Zero);
                smallImageIndex = AddSmallImage(thumb);
            }

            // The item can be dragged but never keeps a selected state.
            ToolBoxItem item = new UnselectableItem(name, smallImageIndex, true);
            item.LargeImageIndex = largeImageIndex;
            item.Object = element;
            item.ToolTip = tooltip;
            tab.AddItem(item);

            // Refresh the view, this should appear
            this.Refresh();
        }

        /// <summary>
        /// Delegate called when the .Net runtime needs to create a thumbnail image
        /// </summary>
        /// <returns>true if it is cancelled, otherwise false</returns>
        public bool ThumbnailCallBack()
        {
            // GetThumbnailImage requires an abort callback; returning false means thumbnail
            // creation is never aborted.
            return false;
        }


        /// <summary>
        /// Replaces the designer's fixed menu texts with localized ones.
        /// </summary>
        public void Translate()
        {
            this.toolStripMenuLargeIcons.Text = StringResources.FlowChartEditor_LargeIcons;
            this.toolStripMenuSmallIcons.Text = StringResources.FlowChartEditor_SmallIcons;
            this.toolStripMenuList.Text = StringResources.FlowChartEditor_List;
        }

        private static Bitmap BitmapFromBytes(System.Collections.ObjectModel.ReadOnlyCollection<byte> iconByteCollection)
        {
            // Workaround because ReadOnlyCollection<byte> could not be cast to an IEnumerable.
            byte[] bytes = new byte[iconByteCollection.Count];
            iconByteCollection.CopyTo(bytes, 0);

            Bitmap icon = null;
            using (MemoryStream stream = new MemoryStream(bytes))
            {
                icon = (Bitmap)Image.FromStream(stream);
                icon.MakeTransparent(Color.White);
                stream.Close();
            }

            return icon;
        }

        private static void MergeGroupIcon(Bitmap elementIcon, Bitmap groupIcon)
        {
            // The shared group overlay resource is made transparent on white before drawing, so
            // only its shape covers the element icon.
            groupIcon.MakeTransparent(Color.White);
            using (Graphics g = Graphics.FromImage(elementIcon))
            {
                // Drawn at (0,0) directly into elementIcon, which is changed in place.
                g.DrawImage(groupIcon, new Point());
            }
        }

        private static bool IsElementDeprecated(FlowchartElement element)
        {
            return element.Block.Descriptor.Type == BlockType.Deprecated;
        }

        /// <summary>
        /// Returns the new image's index in the large list, or -1 when there is no image or the
        /// list is null.
        /// </summary>
        private int AddLargeImage(Image image)
        {
            ImageList imageList = this.LargeImageList;
            if ((image != null) && (imageList != null))
            {
                imageList.Images.Add(image);
                return (imageList.Images.Count - 1);
            }
            return -1;
        }

        /// <summary>
        /// Same as AddLargeImage, for the small image list.
        /// </summary>
        private int AddSmallImage(Image image)
        {
            ImageList imageList = this.SmallImageList;
            if ((image != null) && (imageList != null))
            {
                imageList.Images.Add(image);
                return (imageList.Images.Count - 1);
            }
            return -1;
        }

        private void ToolStripMenuLargeIcons_Click(object sender, EventArgs e)
        {
            // CheckOnClick checks the clicked item; the other two are cleared here so the menu
            // matches the chosen view.
            this.toolStripMenuList.Checked = false;
            this.toolStripMenuSmallIcons.Checked = false;

            this.View = ViewMode.LargeIcons;
        }

        private void ToolStripMenuSmallIcons_Click(object sender, EventArgs e)
        {
            this.toolStripMenuLargeIcons.Checked = false;
            this.toolStripMenuList.Checked = false;

            this.View = ViewMode.SmallIcons;
        }

        private void ToolStripMenuList_Click(object sender, EventArgs e)
        {
            this.toolStripMenuLargeIcons.Checked = false;
            this.toolStripMenuSmallIcons.Checked = false;

            this.View = ViewMode.List;
        }

        private class UnselectableItem : ToolBoxItem
        {
            public UnselectableItem(string caption, int smallImageIndex, bool allowDrag)
                : base(caption, smallImageIndex, allowDrag)
            { }

            /// <summary>
            /// Only the setter is overridden, and it ignores the value, so the toolbox can never
            /// mark these items as selected.
            /// </summary>
            public override bool Selected
            {
                set
                { } // no op
            }

        }
    }
}
