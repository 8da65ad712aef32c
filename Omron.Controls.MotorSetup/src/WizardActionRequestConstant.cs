namespace Omron.Controls.MotorSetup
{
    /// <summary>
    /// Defines a class to support identification of the event parameters to support component
    /// WizardActionRequest being raised.
    /// </summary>
    public static class WizardActionRequestConstant
    {
        /// <summary>
        /// The close component request.
        /// </summary>
        public const string CloseComponentRequest = "CloseComponent";

        /// <summary>
        /// The write to eeprom request.
        /// </summary>
        public const string WriteToEepromRequest = "WriteEEprom";

        /// <summary>
        /// The update parent options.
        /// </summary>
        public const string UpdateParentOptions = "Update.Options";

        /// <summary>
        /// Show help request.
        /// </summary>
        public const string ShowHelpRequest = "ShowHelp";

        /// <summary>
        /// Show options request.
        /// </summary>
        public const string ShowOptionsRequest = "ShowOptions";

        /// <summary>
        /// Constant to represent copy action.
        /// </summary>
        public const string EditCopyAction = "Edit.Copy";

        /// <summary>
        /// Constant to represent paste action.
        /// </summary>
        public const string EditPasteAction = "Edit.Paste";

        /// <summary>
        /// Constant to represent undo action.
        /// </summary>
        public const string EditUndoAction = "Edit.Undo";

        /// <summary>
        /// Constant to represent Parameter Upload action.
        /// </summary>
        public const string ParameterUploadAction = "Parameter.Upload";

        /// <summary>
        /// Constant to represent Parameter Download action.
        /// </summary>
        public const string ParameterDownloadAction = "Parameter.Download";

        /// <summary>
        /// Constant to represent Parameter Reset action.
        /// </summary>
        public const string ParameterResetAction = "Parameter.Reset";

        /// <summary>
        /// Constant to represent Parameter Export action.
        /// </summary>
        public const string ParameterExportAction = "Parameter.Export";

        /// <summary>
        /// Constant to represent Help action.
        /// </summary>
        public const string HelpAction = "Help";

        /// <summary>
        /// Constant to represent print action.
        /// </summary>
        public const string FilePrintAction = "File.Print";

        /// <summary>
        /// Constant to represent print preview action.
        /// </summary>
        public const string FilePrintPreviewAction = "File.PrintPreview";

        /// <summary>
        /// Constant to represent print setup action.
        /// </summary>
        public const string FilePrintSetupAction = "File.PrintSetup";
    }
}
