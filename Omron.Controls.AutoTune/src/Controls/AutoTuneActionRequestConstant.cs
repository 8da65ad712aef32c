/*
 * Holds the string identifiers for auto-tune action requests: closing the component, help and
 * option requests, edit and print commands, launching monitoring or a test run, and parameter
 * download, upload, export, reset and EEPROM write. Because they are const, their values are
 * copied into each assembly that uses them at compile time, so changing one requires rebuilding
 * those callers.
 */
namespace Omron.Controls.AutoTune.Controls
{
    public static class AutoTuneActionRequestConstant
    {
        public const string CloseComponentRequest = "CloseComponent";

        public const string DataTraceShowHelpRequest = "DataTrace.ShowHelp";

        public const string FFTShowHelpRequest = "FFT.ShowHelp";

        public const string DataTraceShowMonitoringOptionsRequest = "DataTrace.ShowMonitoringOptions";

        public const string EditCopyAction = "Edit.Copy";

        public const string EditPasteAction = "Edit.Paste";

        public const string EditUndoAction = "Edit.Undo";

        public const string FilePrintAction = "File.Print";

        public const string FilePrintPreviewAction = "File.PrintPreview";

        public const string FilePrintSetupAction = "File.PrintSetup";

        public const string HelpAction = "Help";

        /// <summary>
        /// The constant name and its string value differ; only the value is visible at runtime.
        /// </summary>
        public const string LaunchRealTimeMonitor = "Function.Monitoring";

        public const string LaunchTestRun = "Launch.JogConfiguration";

        public const string ParameterDownloadAction = "Parameter.Download";

        public const string ParameterExportAction = "Parameter.Export";

        public const string ParameterResetAction = "Parameter.Reset";

        public const string ParameterUploadAction = "Parameter.Upload";

        public const string ShowHelpRequest = "ShowHelp";

        public const string ShowOptionsRequest = "ShowOptions";

        public const string UpdateParentOptions = "Update.Options";

        public const string WriteToEepromRequest = "WriteEEprom";
    }
}
