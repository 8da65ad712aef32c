namespace Omron.Drives.Views
{
	/// <summary>
	/// Settings constants used for ISettingsSerializer(s).
	/// </summary>
	public class SettingsConstants
	{
		/// <summary>
		/// Category filter.
		/// </summary>
		public const string FilterCategorySetting = "Filter.Category";

		/// <summary>
		/// Status filter.
		/// </summary>
		public const string FilterStatusSetting = "Filter.Status";

		/// <summary>
		/// Drive programming filter.
		/// </summary>
		public const string FilterDriveProgrammingSetting = "Filter.DriveProgramming";

		/// <summary>
		/// Manuals installed.
		/// </summary>
		public const string ManualsInstalledSetting = "ManualsInstalled";

		/// <summary>
		/// Show Reserved.
		/// </summary>
		public const string ShowReservedSetting = "ShowReserved";

		/// <summary>
		/// Show Hidden.
		/// </summary>
		public const string ShowHiddenSetting = "ShowHidden";

		/// <summary>
		/// Drive name.
		/// </summary>
		public const string DriveNameSetting = "Drive.Name";

		/// <summary>
		/// Drive comment.
		/// </summary>
		public const string DriveCommentSetting = "Drive.Comment";

		/// <summary>
		/// Zone.
		/// </summary>
		public const string ZoneSetting = "Zone";

		/// <summary>
		/// Language.
		/// </summary>
		public const string LanguageSetting = "Language";

		/// <summary>
		/// Allow out of range.
		/// </summary>
		public const string AllowOutOfRangeSetting = "AllowOutOfRange";

		/// <summary>
		/// CxGrapher Back color.
		/// </summary>
		public const string OptMonitorBackColor = "OptMonitorBackColor";

		/// <summary>
		/// CxGrapher Foreground color.
		/// </summary>
		public const string OptMonitorForegroundColor = "OptMonitorForegroundColor";

		/// <summary>
		/// CxGrapher X axis color.
		/// </summary>
		public const string OptMonitorXAxisColor = "OptMonitorXAxisColor";

		/// <summary>
		/// CxGrapher Y axis color.
		/// </summary>
		public const string OptMonitorYAxisColor = "OptMonitorYAxisColor";

		/// <summary>
		/// CxGrapher X axis number display parameter.
		/// </summary>
		public const string OptMonitorXAxisLines = "OptMonitorXAxisLines"; 

		/// <summary>
		/// CxGrapher Y axis number display parameter.
		/// </summary>
		public const string OptMonitorYAxisLines = "OptMonitorYAxisLines";

        /// <summary>
        /// Motor Name.
        /// </summary>
        public const string MotorNameSetting = "OptMotorName";

        /// <summary>
        /// Device Name.
        /// </summary>
        public const string DeviceNameSetting = "OptDeviceName";

        /// <summary>
        /// Application path.
        /// </summary>
        public const string ApplicationSetting = "Application";

        /// <summary>
        /// Printer's paper kind.
        /// </summary>
        public const string PrinterPaperKind = "PrintPaperKind";

        /// <summary>
        /// Printer name.
        /// </summary>
        public const string PrinterName = "PrinterName";
	}

    /// <summary>
    /// Definations for menu item to execute.
    /// </summary>
	public class ActionConstants
	{
		/// <summary>
		/// Reset Action
		/// </summary>
		public const string ParameterResetAction = "Parameter.Reset";

		/// <summary>
		/// Reset All Action
		/// </summary>
		public const string ParameterResetAllAction = "Parameter.ResetAll";

		/// <summary>
		/// Upload Action
		/// </summary>
		public const string ParameterUploadAction = "Parameter.Upload";

		/// <summary>
		/// Download Action
		/// </summary>
		public const string ParameterDownloadAction = "Parameter.Download";
		
		/// <summary>
		/// Open Graph/Scope Action
		/// </summary>
		public const string ParameterOpenGraphAction = "Parameter.OpenGraph";
		
		
		/// <summary>
		/// Parameter Export
		/// </summary>
		public const string ParameterExportAction = "Parameter.Export";
		
		/// <summary>
		/// Parameter Compare Action
		/// </summary>
		public const string ParameterCompareAction = "Parameter.Compare";

		/// <summary>
		///  Print Action
		/// </summary>
		public const string FilePrintAction = "File.Print";

		/// <summary>
		/// Print Setup Action
		/// </summary>
		public const string FilePrintSetupAction = "File.PrintSetup";

	    /// <summary>
	    /// Print Preview Action
	    /// </summary>
	    public const string FilePrintPreviewAction = "File.PrintPreview";

	    /// <summary>
		/// Select All Action
		/// </summary>
		public const string EditSelectAllAction = "Edit.SelectAll";

		/// <summary>
		/// Find Action
		/// </summary>
		public const string EditFindAction = "Edit.Find";

		/// <summary>
		/// Undo Action
		/// </summary>
		public const string EditUndoAction = "Edit.Undo";

		/// <summary>
		/// Copy Action
		/// </summary>
		public const string EditCopyAction = "Edit.Copy";

		/// <summary>
		/// Paste Action
		/// </summary>
		public const string EditPasteAction = "Edit.Paste";
		
		/// <summary>
		/// Cut Action
		/// </summary>
		public const string EditCutAction = "Edit.Cut";

		/// <summary>
		/// Delete Action
		/// </summary>
		public const string EditDeleteAction = "Edit.Delete";

        /// <summary>
        /// Program Upload
        /// </summary>
        public const string ProgramUploadAction = "Program.Upload";

        /// <summary>
        /// Program Download
        /// </summary>
        public const string ProgramDownloadAction = "Program.Download";

        /// <summary>
        /// Program Compile
        /// </summary>
        public const string ProgramCompileAction = "Program.Compile";

        /// <summary>
        /// Program Start
        /// </summary>
        public const string ProgramStartAction = "Program.Start";

        /// <summary>
        /// Program Stop
        /// </summary>
        public const string ProgramStopAction = "Program.Stop";

		///<summary>
		/// Help Action
		/// </summary>
		public const string HelpAction = "Help";

		/// <summary>
		/// Select next pane.
		/// </summary>
		public const string PaneSelectNextAction = "Pane.Next";

		/// <summary>
		/// Select previous pane.
		/// </summary>
		public const string PaneSelectPreviousAction = "Pane.Previous";

		/// <summary>
		/// Select parent pane.
		/// </summary>
		public const string PaneSelectParentAction = "Pane.Parent";

		/// <summary>
		/// View function block toolbox action.
		/// </summary>
		public const string ViewFunctionBlockToolboxAction = "View.FunctionBlockToolbox";

		/// <summary>
		/// View selected function block properties action.
		/// </summary>
		public const string ViewFunctionBlockPropertiesAction = "View.FunctionBlockProperties";

		/// <summary>
		/// View selected function block parameter detail action.
		/// </summary>
		public const string ViewFunctionBlockParametersAction = "View.FunctionBlockParameters";

        /// <summary>
        /// Open options dialog
        /// </summary>
	    public const string ShowOptionsDialogAction = "Options.Show";

        /// <summary>
        /// Function -> Data Trace
        /// </summary>
	    public const string FunctionDataTrace = "Function.DataTrace";

        /// <summary>
        /// Function Fast Fourier Transfermation
        /// </summary>
        public const string FunctionFFT = "Function.FFT";

        /// <summary>
        /// Function -> Monitoring
        /// </summary>
        public const string FunctionMonitoring = "Function.Monitoring";

        /// <summary>
        /// Function -> Test Run
        /// </summary>
        public const string FunctionTestRun = "Function.TestRun";

        /// <summary>
        /// Update CxDriveOptions
        /// </summary>
        public const string UpdateCxDriveOptions = "Update.CxDriveOptions";

        /// <summary>
        /// function auto tune close
        /// </summary>
        public const string CloseAutoTuneFunction = "CloseFunction.AutoTune";

        /// <summary>
        /// function motor setup close
        /// </summary>
        public const string CloseMotorSetupFunction = "CloseFunction.MotorSetup";

        /// <summary>
        /// function parameter setup close
        /// </summary>
        public const string CloseParameterSetupFunction = "CloseFunction.ParameterSetup";

        /// <summary>
        /// Motor setup cancel function
        /// </summary>
        public const string CancelMotorSetupFunction = "CancelFunction.MotorSetup";

    }
}
