using Omron.Common.Resources;
using DevExpress.XtraEditors.Controls;

namespace Omron.Controls.PE4NET
{
    /// <summary>
    /// DXLanguageLocalizer
    /// </summary>
    public class LanguageLocalizer : Localizer
    {
        #region CONSTRUCTOR
        /// <summary>
        /// DXLanguageLocalizer construct.
        /// </summary>
        public LanguageLocalizer()
        {

        }
        #endregion CONSTRUCTOR

        /// <summary>
        /// Gets the the name of the localized language.
        /// </summary>
        public override string Language
        {
            // The reported language follows the culture set on the shared resource class rather
            // than the thread culture.
            get
            {
                return Resources.Culture.EnglishName;
            }
        }

        /// <summary>
        /// Gets the strings for the specified <see cref="DevExpress.XtraEditors.Controls.StringId"/> value.
        /// </summary>
        /// <param name="id"><see cref="DevExpress.XtraEditors.Controls.StringId"/> value specifying which string to return.</param>
        /// <returns>String values for the specified <see cref="DevExpress.XtraEditors.Controls.StringId"/> value.</returns>
        public override string GetLocalizedString(StringId id)
        {
            // The base string is the fallback, so ids not listed below keep their default
            // DevExpress caption.
            string msg = base.GetLocalizedString(id);

            // Only the text-editor Copy, Paste, Cut, Delete, Select All and Undo captions are
            // replaced with the editor's own resources.
            switch (id)
            {
                case StringId.TextEditMenuCopy:
                    msg = Resources.Controls_PE4Net_PopupMenuItemCopy;
                    break;
                case StringId.TextEditMenuPaste:
                    msg = Resources.Controls_PE4Net_PopupMenuItemPaste;
                    break;
                case StringId.TextEditMenuCut:
                    msg = Resources.Controls_PE4Net_PopupMenuItemCut;
                    break;
                case StringId.TextEditMenuDelete:
                    msg = Resources.Controls_PE4Net_PopupMenuItemDelete;
                    break;
                case StringId.TextEditMenuSelectAll:
                    msg = Resources.Controls_PE4Net_PopupMenuItemSelectAll;
                    break;
                case StringId.TextEditMenuUndo:
                    msg = Resources.Controls_PE4Net_PopupMenuItemUndo;
                    break;
            }
            return msg;
        }
    }
}
