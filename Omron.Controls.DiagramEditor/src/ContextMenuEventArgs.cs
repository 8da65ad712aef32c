/*
 * Two event-argument types describe a context-menu item. One pairs the item with a text that
 * handlers may replace, and the other only reports which item was picked. Neither class changes
 * the menu item itself.
 */
namespace Omron.Controls.DiagramEditor
{
    #region Namespace(s) to include

    using System;
    using System.Windows.Forms;

    #endregion

    public class ContextMenuOptionTranslateEventArgs : EventArgs
    {
        #region Constructor(s)

        public ContextMenuOptionTranslateEventArgs(ToolStripMenuItem option)
        {
            this.option = option;
            // The text is copied once here, so a null option throws at this line, and later
            // changes to the item's Text are not seen through the Text property.
            this.text   = option.Text;
        }

        #endregion

        #region Properties

        public ToolStripMenuItem Option
        {
            get
            {
                return this.option;
            }
        }

        public string Text
        {
            get
            {
                return this.text;
            }
            // Assigning here changes only this copy; the menu item's own Text stays as it was.
            set
            {
                this.text = value;
            }
        }

        #endregion

        #region Data member(s)

        private ToolStripMenuItem option;
        private string text;

        #endregion
    }

    public class ContextMenuOptionSelectedEventArgs : EventArgs
    {
        #region Constructor(s)

        public ContextMenuOptionSelectedEventArgs(ToolStripMenuItem option)
        {
            selectedOption = option;
        }

        #endregion

        #region Property(ies)

        public ToolStripMenuItem Option
        {
            get
            {
                return selectedOption;
            }
        }

        #endregion

        #region Data member(s)

        private ToolStripMenuItem selectedOption;

        #endregion
    }
}
