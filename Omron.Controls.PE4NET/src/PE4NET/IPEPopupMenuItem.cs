/*
 * A popup menu entry with a read-only identifier and settable caption, image, enabled and visible
 * state.
 */
using System;
using System.Drawing;
using DevExpress.Utils.Menu;

namespace Omron.Controls.PE4NET
{
    public interface IPEPopupMenuItem
    {
        string Id { get;}

        String Caption { get; set;}

        Image Image { get; set; }

        Boolean Enabled { get; set; }

        Boolean Visible { get; set; }
    }
}
