/*
 * Event data that pairs a popup menu entry with the array of selected parameters it applies to.
 * Both come from the constructor and are exposed only through getters.
 */
using System;
using Omron.Common.DataModel;

namespace Omron.Controls.PE4NET
{
    public class PopupMenuItemEventArgs : EventArgs
    {
        private PE4NET.IPEPopupMenuItem popupMenu;
        private ICAParameter[] parameters;

        public PopupMenuItemEventArgs(PE4NET.IPEPopupMenuItem item, ICAParameter[] parameter)
        {
            popupMenu = item;
            parameters = parameter;
        }

        public ICAParameter[] SelectedParameter
        {
            get { return parameters; }
        }

        public PE4NET.IPEPopupMenuItem PopupMenuItem
        {
            get { return popupMenu; }
        }
    }
}
