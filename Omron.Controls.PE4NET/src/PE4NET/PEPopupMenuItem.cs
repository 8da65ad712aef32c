/*
 * Wraps a DevExpress DXMenuItem as a popup menu entry. Every property read and write goes straight
 * to the wrapped item, so a change here shows on the real menu item at once.
 */
using System.Drawing;
using DevExpress.Utils.Menu;

namespace Omron.Controls.PE4NET
{
    internal class PEPopupMenuItem : IPEPopupMenuItem
    {
        DXMenuItem menuItem;

        public PEPopupMenuItem(DXMenuItem item)
        {
            menuItem = item;
        }

        #region IPEPopupMenuItem Members

        public string Caption
        {
            get { return menuItem.Caption; }
            set { menuItem.Caption = value; }
        }

        public string Id
        {
            // The identifier is the text of the wrapped item's Tag, so the item must have a
            // non-null Tag before Id is read.
            get { return menuItem.Tag.ToString(); }
        }

        public Image Image
        {
            get { return menuItem.Image; }
            set { menuItem.Image = value; }
        }

        public bool Enabled
        {
            get { return menuItem.Enabled; }
            set { menuItem.Enabled = value; }
        }

        public bool Visible
        {
            get { return menuItem.Visible; }
            set { menuItem.Visible = value; }
        }

        #endregion
    }
}
