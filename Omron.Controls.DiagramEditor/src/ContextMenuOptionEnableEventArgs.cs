using System;
using System.Windows.Forms;

namespace Omron.Controls.DiagramEditor
{
    /// <summary>
    /// Event arguments for letting an app decide whether a context menu option is enabled
    /// </summary>
    public class ContextMenuOptionEnableEventArgs : EventArgs
    {
        private ToolStripMenuItem option;
        private bool enabled;

        /// <summary>
        /// Creates the event arguments for a menu item
        /// </summary>
        /// <params>ToolStripMenuItem option</params>
        /// 
        public ContextMenuOptionEnableEventArgs(ToolStripMenuItem option)
        {
            // Enabled starts from the item's current state, so a handler that does nothing leaves
            // the item as it was.
            this.option = option;
            this.enabled = option.Enabled;
        }

        /// <summary>
        /// Get the menu item the event is about
        /// </summary>
        /// <returns>ToolStripMenuItem: the menu item</returns>
        /// 
        public ToolStripMenuItem Option
        {
            get
            {
                return option;
            }
        }

        /// <summary>
        /// Get/set Menu item enabled state
        /// </summary>
        /// <returns> bool Enabled</returns>
        /// 
        public bool Enabled
        {
            get
            {
                return enabled;
            }
            set
            {
                // Only the event argument is changed here; whoever raised the event must copy this
                // value back to the menu item.
                enabled = value;
            }
        }
    }
}
