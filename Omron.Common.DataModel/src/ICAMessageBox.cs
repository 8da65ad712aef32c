/*
 * Shows a message box and returns the chosen result; the second overload also takes a default
 * result, which may be null.
 */
namespace Omron.Common.DataModel
{
    public interface ICAMessageBox
    {
        CADialogResult Show( string title, string text, CAMessageBoxButtons buttons, CAMessageBoxIcon icon );
        CADialogResult Show( string title, string text, CAMessageBoxButtons buttons, CAMessageBoxIcon icon, CADialogResult? defaultResult );
    }
}
