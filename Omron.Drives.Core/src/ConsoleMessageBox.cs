/*
 * Shows a message by printing "title: text" as one console line; buttons and icon are ignored, no
 * answer is read, and None is returned.
 */
using Omron.Common.DataModel;

namespace Omron.Drives.Core
{
    public class ConsoleMessageBox :ICAMessageBox
    {
        public CADialogResult Show(string title, string text, CAMessageBoxButtons buttons, CAMessageBoxIcon icon)
        {
            System.Console.WriteLine("{0}: {1}",title,text); 
            return CADialogResult.None;
        }
        public CADialogResult Show(string title, string text, CAMessageBoxButtons buttons, CAMessageBoxIcon icon, CADialogResult? defaultResult)
        {
           // The default result is dropped, so callers get None here as well.
           return Show(title, text, buttons, icon);
        }
    }
}
