/*
 * Holds the string identifiers for the action requests a wizard raises to its container.
 * BaseWizard wraps CloseComponentRequest in BaseWizardActionRequestEventArgs and raises
 * ActionRequested with it when closing. The receiver compares the Action text against these
 * values, so each value must stay distinct.
 */
namespace Omron.Controls.BaseWizard
{
    /// <summary>
    /// Contains values of constants that help in identifying specific Action Requests.
    /// </summary>
    public static class BaseWizardActionRequestConstant
    {
        /// <summary>
        /// CallCloseComponent sends this once OnClose returns true. That happens after Cancel is
        /// confirmed, or when the wizard is finished on its last page.
        /// </summary>
        public const string CloseComponentRequest = "CloseComponent";
        public const string WriteToEepromRequest = "WriteEEprom";
        public const string ShowHelpRequest = "ShowHelp";
        public const string ShowOptionsRequest = "ShowOptions";
        public const string UpdateParentOptions = "Update.Options";
        public const string ParameterExportAction = "Parameter.Export";
        public const string ParameterResetAction = "Parameter.Reset";
        public const string ParameterUploadAction = "Parameter.Upload";
        public const string ParameterDownloadAction = "Parameter.Download";
        public const string FilePrintAction = "File.Print";
        public const string FilePrintSetupAction = "File.PrintSetup";
        public const string FilePrintPreviewAction = "File.PrintPreview";
        public const string EditCopyAction = "Edit.Copy";
        public const string EditPasteAction = "Edit.Paste";
        public const string EditUndoAction = "Edit.Undo";
        public const string HelpAction = "Help";
    }
}
