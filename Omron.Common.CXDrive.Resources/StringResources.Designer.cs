//------------------------------------------------------------------------------
// Strongly typed access to StringResources.resx, written in the form of the Visual Studio
// generated resource classes: one property per key that the program reads.
//------------------------------------------------------------------------------

namespace Omron.Common.CXDrive.Resources
{
#region Using Directives

	using System.Globalization;
	using System.Resources;

#endregion Using Directives

	/// <summary>
	/// The strings of the drive programming, wizard and editor parts.
	/// </summary>
	public class StringResources
	{
		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;

		internal StringResources()
		{
		}

		/// <summary>
		/// Gets the cached ResourceManager instance used by this class.
		/// </summary>
		public static ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
				{
					resourceMan = new ResourceManager("Omron.Common.CXDrive.Resources.StringResources", typeof(StringResources).Assembly);
				}
				return resourceMan;
			}
		}

		/// <summary>
		/// Gets or sets the culture used for all lookups through this class.
		/// </summary>
		public static CultureInfo Culture
		{
			get { return resourceCulture; }
			set { resourceCulture = value; }
		}

		/// <summary>
		/// Looks up a localized string similar to Back button.
		/// </summary>
		public static string BaseWizard_Text_BackButtonContent
		{
			get { return ResourceManager.GetString("BaseWizard_Text_BackButtonContent", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Cancel button.
		/// </summary>
		public static string BaseWizard_Text_CancelButtonContent
		{
			get { return ResourceManager.GetString("BaseWizard_Text_CancelButtonContent", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Confirmation.
		/// </summary>
		public static string BaseWizard_Text_Confirmation
		{
			get { return ResourceManager.GetString("BaseWizard_Text_Confirmation", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Confirm cancel.
		/// </summary>
		public static string BaseWizard_Text_ConfirmCancel
		{
			get { return ResourceManager.GetString("BaseWizard_Text_ConfirmCancel", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Finish button.
		/// </summary>
		public static string BaseWizard_Text_FinishButtonContent
		{
			get { return ResourceManager.GetString("BaseWizard_Text_FinishButtonContent", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Next button.
		/// </summary>
		public static string BaseWizard_Text_NextButtonContent
		{
			get { return ResourceManager.GetString("BaseWizard_Text_NextButtonContent", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Copy progress
		/// </summary>
		public static string CopySets_GroupBox_Status
		{
			get { return ResourceManager.GetString("CopySets_GroupBox_Status", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Copy
		/// </summary>
		public static string CopySets_Label_Copy
		{
			get { return ResourceManager.GetString("CopySets_Label_Copy", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Cancel
		/// </summary>
		public static string CopySets_strCancel
		{
			get { return ResourceManager.GetString("CopySets_strCancel", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Copy
		/// </summary>
		public static string CopySets_strCopy
		{
			get { return ResourceManager.GetString("CopySets_strCopy", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Operation canceled
		/// </summary>
		public static string CopySets_strOperationCanceled
		{
			get { return ResourceManager.GetString("CopySets_strOperationCanceled", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Operation completed
		/// </summary>
		public static string CopySets_strOperationCompleted
		{
			get { return ResourceManager.GetString("CopySets_strOperationCompleted", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Operation failed
		/// </summary>
		public static string CopySets_strOperationFailed
		{
			get { return ResourceManager.GetString("CopySets_strOperationFailed", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Operation finish
		/// </summary>
		public static string CopySets_strOperationFinish
		{
			get { return ResourceManager.GetString("CopySets_strOperationFinish", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Copy Sets
		/// </summary>
		public static string CopySets_strTitle
		{
			get { return ResourceManager.GetString("CopySets_strTitle", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Label "{0}" was not found.
		/// </summary>
		public static string DriveProgrammingEditor_AlertLabelNoFound
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_AlertLabelNoFound", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Subroutine "{0}" was not found.
		/// </summary>
		public static string DriveProgrammingEditor_AlertSubroutineNotFound
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_AlertSubroutineNotFound", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Align bottom
		/// </summary>
		public static string DriveProgrammingEditor_AlignBottomText
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_AlignBottomText", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Align left
		/// </summary>
		public static string DriveProgrammingEditor_AlignLeftText
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_AlignLeftText", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Align mid x
		/// </summary>
		public static string DriveProgrammingEditor_AlignMidXText
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_AlignMidXText", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Align mid y
		/// </summary>
		public static string DriveProgrammingEditor_AlignMidYText
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_AlignMidYText", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Align right
		/// </summary>
		public static string DriveProgrammingEditor_AlignRightText
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_AlignRightText", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Align top
		/// </summary>
		public static string DriveProgrammingEditor_AlignTopText
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_AlignTopText", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Arrange
		/// </summary>
		public static string DriveProgrammingEditor_ArrangeText
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_ArrangeText", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Bad program layout warning.
		/// </summary>
		public static string DriveProgrammingEditor_BadProgramLayoutWarning
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_BadProgramLayoutWarning", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Comment
		/// </summary>
		public static string DriveProgrammingEditor_CommentText
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_CommentText", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Compilation completed with errors.
		/// </summary>
		public static string DriveProgrammingEditor_CompilationCompletedKO
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_CompilationCompletedKO", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Compilation completed successfully.
		/// </summary>
		public static string DriveProgrammingEditor_CompilationCompletedOK
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_CompilationCompletedOK", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Compile
		/// </summary>
		public static string DriveProgrammingEditor_CompileText
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_CompileText", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Conversion
		/// </summary>
		public static string DriveProgrammingEditor_ConversionText
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_ConversionText", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Convert all to flowchart
		/// </summary>
		public static string DriveProgrammingEditor_ConvertAllToFlowchart
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_ConvertAllToFlowchart", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Convert all to
		/// </summary>
		public static string DriveProgrammingEditor_ConvertAllToText
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_ConvertAllToText", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Convert flowchart to
		/// </summary>
		public static string DriveProgrammingEditor_ConvertFlowchartToText
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_ConvertFlowchartToText", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Convert text to flowchart
		/// </summary>
		public static string DriveProgrammingEditor_ConvertTextToFlowchart
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_ConvertTextToFlowchart", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Copy
		/// </summary>
		public static string DriveProgrammingEditor_CopyText
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_CopyText", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Copy
		/// </summary>
		public static string DriveProgrammingEditor_CopyTextTooltip
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_CopyTextTooltip", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Cut
		/// </summary>
		public static string DriveProgrammingEditor_CutText
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_CutText", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Cut
		/// </summary>
		public static string DriveProgrammingEditor_CutTextTooltip
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_CutTextTooltip", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Delete current subroutine
		/// </summary>
		public static string DriveProgrammingEditor_DeleteCurrentSubroutine
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_DeleteCurrentSubroutine", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Delete current tab
		/// </summary>
		public static string DriveProgrammingEditor_DeleteCurrentTab
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_DeleteCurrentTab", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Delete current task
		/// </summary>
		public static string DriveProgrammingEditor_DeleteCurrentTask
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_DeleteCurrentTask", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Delete tab confirm.
		/// </summary>
		public static string DriveProgrammingEditor_DeleteTabConfirm
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_DeleteTabConfirm", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Delete task confirm.
		/// </summary>
		public static string DriveProgrammingEditor_DeleteTaskConfirm
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_DeleteTaskConfirm", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Download program running
		/// </summary>
		public static string DriveProgrammingEditor_DownloadProgramRunning
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_DownloadProgramRunning", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Download
		/// </summary>
		public static string DriveProgrammingEditor_DownloadText
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_DownloadText", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Duplicate name
		/// </summary>
		public static string DriveProgrammingEditor_DuplicateName
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_DuplicateName", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to In {0}, the name "{1}" is not valid.
		/// </summary>
		public static string DriveProgrammingEditor_ElementInvalidNameWarning
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_ElementInvalidNameWarning", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Empty name error.
		/// </summary>
		public static string DriveProgrammingEditor_EmptyNameError
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_EmptyNameError", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to The subroutine {0} is empty.
		/// </summary>
		public static string DriveProgrammingEditor_EmptySubroutineError
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_EmptySubroutineError", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Error loading the language {0}.
		/// </summary>
		public static string DriveProgrammingEditor_ErrorLoadingLanguage
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_ErrorLoadingLanguage", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Error title.
		/// </summary>
		public static string DriveProgrammingEditor_ErrorTitle
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_ErrorTitle", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Find
		/// </summary>
		public static string DriveProgrammingEditor_FindText
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_FindText", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Find
		/// </summary>
		public static string DriveProgrammingEditor_FindTextTooltip
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_FindTextTooltip", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Flowchart conversion warning.
		/// </summary>
		public static string DriveProgrammingEditor_FlowchartConversionWarning
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_FlowchartConversionWarning", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Goto
		/// </summary>
		public static string DriveProgrammingEditor_GotoText
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_GotoText", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Goto
		/// </summary>
		public static string DriveProgrammingEditor_GotoTextTooltip
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_GotoTextTooltip", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Help.
		/// </summary>
		public static string DriveProgrammingEditor_Help
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_Help", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Help.
		/// </summary>
		public static string DriveProgrammingEditor_HelpTextTooltip
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_HelpTextTooltip", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Help.
		/// </summary>
		public static string DriveProgrammingEditor_HelpTooltip
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_HelpTooltip", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Horizontal orientation
		/// </summary>
		public static string DriveProgrammingEditor_HorizontalOrientationText
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_HorizontalOrientationText", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Icon and
		/// </summary>
		public static string DriveProgrammingEditor_IconAndText
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_IconAndText", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Icon only
		/// </summary>
		public static string DriveProgrammingEditor_IconOnly
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_IconOnly", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Indent auto
		/// </summary>
		public static string DriveProgrammingEditor_IndentAutoText
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_IndentAutoText", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Indent decrement
		/// </summary>
		public static string DriveProgrammingEditor_IndentDecrementText
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_IndentDecrementText", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Indent increment
		/// </summary>
		public static string DriveProgrammingEditor_IndentIncrementText
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_IndentIncrementText", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Invalid elements error.
		/// </summary>
		public static string DriveProgrammingEditor_InvalidElementsError
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_InvalidElementsError", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Label
		/// </summary>
		public static string DriveProgrammingEditor_LabelText
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_LabelText", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Label
		/// </summary>
		public static string DriveProgrammingEditor_LabelTextTooltip
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_LabelTextTooltip", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Lock
		/// </summary>
		public static string DriveProgrammingEditor_LockTooltip
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_LockTooltip", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Name icon and arguments
		/// </summary>
		public static string DriveProgrammingEditor_NameIconAndArguments
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_NameIconAndArguments", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to New subroutine flowchart
		/// </summary>
		public static string DriveProgrammingEditor_NewSubroutineFlowchart
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_NewSubroutineFlowchart", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to New subroutine
		/// </summary>
		public static string DriveProgrammingEditor_NewSubroutineText
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_NewSubroutineText", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to New tab
		/// </summary>
		public static string DriveProgrammingEditor_NewTabText
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_NewTabText", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to New task flowchart
		/// </summary>
		public static string DriveProgrammingEditor_NewTaskFlowchart
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_NewTaskFlowchart", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to New task
		/// </summary>
		public static string DriveProgrammingEditor_NewTaskText
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_NewTaskText", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Not compiled conversion error.
		/// </summary>
		public static string DriveProgrammingEditor_NotCompiledConversionError
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_NotCompiledConversionError", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Orientation
		/// </summary>
		public static string DriveProgrammingEditor_OrientationText
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_OrientationText", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Orientation
		/// </summary>
		public static string DriveProgrammingEditor_OrientationTooltip
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_OrientationTooltip", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Pan mode
		/// </summary>
		public static string DriveProgrammingEditor_PanMode
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_PanMode", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Paste
		/// </summary>
		public static string DriveProgrammingEditor_PasteText
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_PasteText", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Paste
		/// </summary>
		public static string DriveProgrammingEditor_PasteTextTooltip
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_PasteTextTooltip", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Print all only
		/// </summary>
		public static string DriveProgrammingEditor_PrintAllOnlyText
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_PrintAllOnlyText", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Page {0}
		/// </summary>
		public static string DriveProgrammingEditor_PrintFooter
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_PrintFooter", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Program access code protected warning.
		/// </summary>
		public static string DriveProgrammingEditor_ProgramAccessCodeProtectedWarning
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_ProgramAccessCodeProtectedWarning", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Program numbertip
		/// </summary>
		public static string DriveProgrammingEditor_ProgramNumbertip
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_ProgramNumbertip", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Program password protected warning.
		/// </summary>
		public static string DriveProgrammingEditor_ProgramPasswordProtectedWarning
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_ProgramPasswordProtectedWarning", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Program size: {0} of {1}
		/// </summary>
		public static string DriveProgrammingEditor_ProgramSize
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_ProgramSize", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Redo
		/// </summary>
		public static string DriveProgrammingEditor_RedoText
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_RedoText", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Redo
		/// </summary>
		public static string DriveProgrammingEditor_RedoTextTooltip
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_RedoTextTooltip", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Rename current subroutine
		/// </summary>
		public static string DriveProgrammingEditor_RenameCurrentSubroutine
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_RenameCurrentSubroutine", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Rename current task
		/// </summary>
		public static string DriveProgrammingEditor_RenameCurrentTask
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_RenameCurrentTask", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Replace
		/// </summary>
		public static string DriveProgrammingEditor_ReplaceText
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_ReplaceText", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Replace
		/// </summary>
		public static string DriveProgrammingEditor_ReplaceTextTooltip
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_ReplaceTextTooltip", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Select mode
		/// </summary>
		public static string DriveProgrammingEditor_SelectMode
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_SelectMode", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Show
		/// </summary>
		public static string DriveProgrammingEditor_Show
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_Show", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Show contacts
		/// </summary>
		public static string DriveProgrammingEditor_ShowContactsText
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_ShowContactsText", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Show grid
		/// </summary>
		public static string DriveProgrammingEditor_ShowGrid
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_ShowGrid", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Show
		/// </summary>
		public static string DriveProgrammingEditor_ShowTooltip
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_ShowTooltip", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Start program data differs
		/// </summary>
		public static string DriveProgrammingEditor_StartProgramDataDiffers
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_StartProgramDataDiffers", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Start program differs
		/// </summary>
		public static string DriveProgrammingEditor_StartProgramDiffers
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_StartProgramDiffers", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Start program not downloaded error.
		/// </summary>
		public static string DriveProgrammingEditor_StartProgramNotDownloadedError
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_StartProgramNotDownloadedError", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Start
		/// </summary>
		public static string DriveProgrammingEditor_StartText
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_StartText", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Stop
		/// </summary>
		public static string DriveProgrammingEditor_StopText
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_StopText", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to {0} - {1}
		/// </summary>
		public static string DriveProgrammingEditor_SubroutineFullNameMask
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_SubroutineFullNameMask", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Tab reserved chars error.
		/// </summary>
		public static string DriveProgrammingEditor_TabReservedCharsError
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_TabReservedCharsError", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Tab reserved word error.
		/// </summary>
		public static string DriveProgrammingEditor_TabReservedWordError
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_TabReservedWordError", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Text conversion warning.
		/// </summary>
		public static string DriveProgrammingEditor_TextConversionWarning
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_TextConversionWarning", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Text only
		/// </summary>
		public static string DriveProgrammingEditor_TextOnly
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_TextOnly", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Tooltip tab list
		/// </summary>
		public static string DriveProgrammingEditor_TooltipTabList
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_TooltipTabList", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to {0}, block {1}: {2}
		/// </summary>
		public static string DriveProgrammingEditor_TripText
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_TripText", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Un comment
		/// </summary>
		public static string DriveProgrammingEditor_UnCommentText
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_UnCommentText", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Undo
		/// </summary>
		public static string DriveProgrammingEditor_UndoText
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_UndoText", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Undo
		/// </summary>
		public static string DriveProgrammingEditor_UndoTextTooltip
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_UndoTextTooltip", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Upload confirm.
		/// </summary>
		public static string DriveProgrammingEditor_UploadConfirm
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_UploadConfirm", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Upload
		/// </summary>
		public static string DriveProgrammingEditor_UploadText
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_UploadText", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Vertical orientation
		/// </summary>
		public static string DriveProgrammingEditor_VerticalOrientationText
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_VerticalOrientationText", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Warning output window.
		/// </summary>
		public static string DriveProgrammingEditor_WarningOutputWindow
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_WarningOutputWindow", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Warning reserved word prompt.
		/// </summary>
		public static string DriveProgrammingEditor_WarningReservedWordPrompt
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_WarningReservedWordPrompt", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to The program file has no {0} information.
		/// </summary>
		public static string DriveProgrammingEditor_XMLFile_MissingInfo
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_XMLFile_MissingInfo", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to The program file has an invalid value for {0}: {1}.
		/// </summary>
		public static string DriveProgrammingEditor_XMLFile_XMLInvalidOption
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_XMLFile_XMLInvalidOption", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Zoom in
		/// </summary>
		public static string DriveProgrammingEditor_ZoomInText
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_ZoomInText", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Zoom out
		/// </summary>
		public static string DriveProgrammingEditor_ZoomOutText
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_ZoomOutText", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Zoom reset
		/// </summary>
		public static string DriveProgrammingEditor_ZoomResetText
		{
			get { return ResourceManager.GetString("DriveProgrammingEditor_ZoomResetText", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Auto arrange no beginning
		/// </summary>
		public static string FlowChartEditor_AutoArrangeNoBeginning
		{
			get { return ResourceManager.GetString("FlowChartEditor_AutoArrangeNoBeginning", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Bad program layout warning.
		/// </summary>
		public static string FlowChartEditor_BadProgramLayoutWarning
		{
			get { return ResourceManager.GetString("FlowChartEditor_BadProgramLayoutWarning", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Block parameters
		/// </summary>
		public static string FlowChartEditor_BlockParameters
		{
			get { return ResourceManager.GetString("FlowChartEditor_BlockParameters", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to ...
		/// </summary>
		public static string FlowChartEditor_DotDotDot
		{
			get { return ResourceManager.GetString("FlowChartEditor_DotDotDot", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Duplicate name
		/// </summary>
		public static string FlowChartEditor_DuplicateName
		{
			get { return ResourceManager.GetString("FlowChartEditor_DuplicateName", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to The label "{0}" cannot be renamed to "{1}".
		/// </summary>
		public static string FlowChartEditor_ElementInvalidNameWarning
		{
			get { return ResourceManager.GetString("FlowChartEditor_ElementInvalidNameWarning", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Empty name error.
		/// </summary>
		public static string FlowChartEditor_EmptyNameError
		{
			get { return ResourceManager.GetString("FlowChartEditor_EmptyNameError", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Enter an integer value
		/// </summary>
		public static string FlowChartEditor_EnterAnIntegerValue
		{
			get { return ResourceManager.GetString("FlowChartEditor_EnterAnIntegerValue", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Enter a value between {0} and {1}.
		/// </summary>
		public static string FlowChartEditor_EnterAValueBetween
		{
			get { return ResourceManager.GetString("FlowChartEditor_EnterAValueBetween", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Error text alias.
		/// </summary>
		public static string FlowChartEditor_ErrorTextAlias
		{
			get { return ResourceManager.GetString("FlowChartEditor_ErrorTextAlias", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Error title.
		/// </summary>
		public static string FlowChartEditor_ErrorTitle
		{
			get { return ResourceManager.GetString("FlowChartEditor_ErrorTitle", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to False
		/// </summary>
		public static string FlowChartEditor_False
		{
			get { return ResourceManager.GetString("FlowChartEditor_False", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Go to {0}
		/// </summary>
		public static string FlowChartEditor_Goto
		{
			get { return ResourceManager.GetString("FlowChartEditor_Goto", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to {0} group
		/// </summary>
		public static string FlowChartEditor_GroupItemCaption
		{
			get { return ResourceManager.GetString("FlowChartEditor_GroupItemCaption", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Group of {0} blocks
		/// </summary>
		public static string FlowChartEditor_GroupItemTooltip
		{
			get { return ResourceManager.GetString("FlowChartEditor_GroupItemTooltip", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Invalid option
		/// </summary>
		public static string FlowChartEditor_InvalidOption
		{
			get { return ResourceManager.GetString("FlowChartEditor_InvalidOption", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Label deprecated warning.
		/// </summary>
		public static string FlowChartEditor_LabelDeprecatedWarning
		{
			get { return ResourceManager.GetString("FlowChartEditor_LabelDeprecatedWarning", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Large icons
		/// </summary>
		public static string FlowChartEditor_LargeIcons
		{
			get { return ResourceManager.GetString("FlowChartEditor_LargeIcons", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to List
		/// </summary>
		public static string FlowChartEditor_List
		{
			get { return ResourceManager.GetString("FlowChartEditor_List", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to New subroutine
		/// </summary>
		public static string FlowChartEditor_NewSubroutine
		{
			get { return ResourceManager.GetString("FlowChartEditor_NewSubroutine", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to No beginning
		/// </summary>
		public static string FlowChartEditor_NoBeginning
		{
			get { return ResourceManager.GetString("FlowChartEditor_NoBeginning", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to No label
		/// </summary>
		public static string FlowChartEditor_NoLabelText
		{
			get { return ResourceManager.GetString("FlowChartEditor_NoLabelText", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Properties
		/// </summary>
		public static string FlowChartEditor_Properties
		{
			get { return ResourceManager.GetString("FlowChartEditor_Properties", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Set fixed block number
		/// </summary>
		public static string FlowChartEditor_SetFixedBlockNumber
		{
			get { return ResourceManager.GetString("FlowChartEditor_SetFixedBlockNumber", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Set label
		/// </summary>
		public static string FlowChartEditor_SetLabelText
		{
			get { return ResourceManager.GetString("FlowChartEditor_SetLabelText", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Set subroutine
		/// </summary>
		public static string FlowChartEditor_SetSubroutineText
		{
			get { return ResourceManager.GetString("FlowChartEditor_SetSubroutineText", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Small icons
		/// </summary>
		public static string FlowChartEditor_SmallIcons
		{
			get { return ResourceManager.GetString("FlowChartEditor_SmallIcons", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Tab reserved chars error.
		/// </summary>
		public static string FlowChartEditor_TabReservedCharsError
		{
			get { return ResourceManager.GetString("FlowChartEditor_TabReservedCharsError", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Tab reserved word error.
		/// </summary>
		public static string FlowChartEditor_TabReservedWordError
		{
			get { return ResourceManager.GetString("FlowChartEditor_TabReservedWordError", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Tool box
		/// </summary>
		public static string FlowChartEditor_ToolBox
		{
			get { return ResourceManager.GetString("FlowChartEditor_ToolBox", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to {0}, block {1}: {2}
		/// </summary>
		public static string FlowChartEditor_TripText
		{
			get { return ResourceManager.GetString("FlowChartEditor_TripText", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to True
		/// </summary>
		public static string FlowChartEditor_True
		{
			get { return ResourceManager.GetString("FlowChartEditor_True", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to The value of {0} is out of range: {1}.
		/// </summary>
		public static string FlowChartEditor_ValueOutOfRangeError
		{
			get { return ResourceManager.GetString("FlowChartEditor_ValueOutOfRangeError", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to The argument {0} of {1} cannot be zero.
		/// </summary>
		public static string FunctionBlocks_ArgumentCannotBeZeroError
		{
			get { return ResourceManager.GetString("FunctionBlocks_ArgumentCannotBeZeroError", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Bad beginning
		/// </summary>
		public static string FunctionBlocks_BadBeginning
		{
			get { return ResourceManager.GetString("FunctionBlocks_BadBeginning", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Branch equal to continue
		/// </summary>
		public static string FunctionBlocks_BranchEqualToContinue
		{
			get { return ResourceManager.GetString("FunctionBlocks_BranchEqualToContinue", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Call destination missing
		/// </summary>
		public static string FunctionBlocks_CallDestinationMissing
		{
			get { return ResourceManager.GetString("FunctionBlocks_CallDestinationMissing", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Case must have block
		/// </summary>
		public static string FunctionBlocks_CaseMustHaveBlock
		{
			get { return ResourceManager.GetString("FunctionBlocks_CaseMustHaveBlock", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Control flow error.
		/// </summary>
		public static string FunctionBlocks_ControlFlowError
		{
			get { return ResourceManager.GetString("FunctionBlocks_ControlFlowError", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Else missing
		/// </summary>
		public static string FunctionBlocks_ElseMissing
		{
			get { return ResourceManager.GetString("FunctionBlocks_ElseMissing", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Else must have block
		/// </summary>
		public static string FunctionBlocks_ElseMustHaveBlock
		{
			get { return ResourceManager.GetString("FunctionBlocks_ElseMustHaveBlock", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to End ifs error.
		/// </summary>
		public static string FunctionBlocks_EndIfsError
		{
			get { return ResourceManager.GetString("FunctionBlocks_EndIfsError", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to End ifs missing
		/// </summary>
		public static string FunctionBlocks_EndIfsMissing
		{
			get { return ResourceManager.GetString("FunctionBlocks_EndIfsMissing", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to End sub missing
		/// </summary>
		public static string FunctionBlocks_EndSubMissing
		{
			get { return ResourceManager.GetString("FunctionBlocks_EndSubMissing", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Entry missing
		/// </summary>
		public static string FunctionBlocks_EntryMissing
		{
			get { return ResourceManager.GetString("FunctionBlocks_EntryMissing", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Exit missing
		/// </summary>
		public static string FunctionBlocks_ExitMissing
		{
			get { return ResourceManager.GetString("FunctionBlocks_ExitMissing", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Ez SQ code generator compiling error.
		/// </summary>
		public static string FunctionBlocks_EzSQCodeGeneratorCompilingError
		{
			get { return ResourceManager.GetString("FunctionBlocks_EzSQCodeGeneratorCompilingError", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Invalid case destination for {0} in {1}, line {2}, column {3}.
		/// </summary>
		public static string FunctionBlocks_EzSQCodeGeneratorInvalidCaseOffsetDestination
		{
			get { return ResourceManager.GetString("FunctionBlocks_EzSQCodeGeneratorInvalidCaseOffsetDestination", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Invalid case destination for {0}.
		/// </summary>
		public static string FunctionBlocks_EzSQCodeGeneratorInvalidCaseOffsetDestinationFlowchart
		{
			get { return ResourceManager.GetString("FunctionBlocks_EzSQCodeGeneratorInvalidCaseOffsetDestinationFlowchart", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Block {0} ({1}): a jump can only go to a higher indentation level.
		/// </summary>
		public static string FunctionBlocks_EzSQCodeGeneratorInvalidGotoDestinationError
		{
			get { return ResourceManager.GetString("FunctionBlocks_EzSQCodeGeneratorInvalidGotoDestinationError", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to The maximum nest level ({0}) was reached.
		/// </summary>
		public static string FunctionBlocks_EzSQCodeGeneratorMaxNestLevelReached
		{
			get { return ResourceManager.GetString("FunctionBlocks_EzSQCodeGeneratorMaxNestLevelReached", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to The program is too complex: {0}
		/// </summary>
		public static string FunctionBlocks_EzSQCodeGeneratorTooComplexProgram
		{
			get { return ResourceManager.GetString("FunctionBlocks_EzSQCodeGeneratorTooComplexProgram", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to The program is too large: {0} bytes of {1}.
		/// </summary>
		public static string FunctionBlocks_EzSQCodeGeneratorTooLargeProgram
		{
			get { return ResourceManager.GetString("FunctionBlocks_EzSQCodeGeneratorTooLargeProgram", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Ez SQ code parser empty program error.
		/// </summary>
		public static string FunctionBlocks_EzSQCodeParserEmptyProgramError
		{
			get { return ResourceManager.GetString("FunctionBlocks_EzSQCodeParserEmptyProgramError", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Ez SQ code parser invalid program error.
		/// </summary>
		public static string FunctionBlocks_EzSQCodeParserInvalidProgramError
		{
			get { return ResourceManager.GetString("FunctionBlocks_EzSQCodeParserInvalidProgramError", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Empty Program
		/// </summary>
		public static string FunctionBlocks_EzSQEmptyProgram
		{
			get { return ResourceManager.GetString("FunctionBlocks_EzSQEmptyProgram", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to EMPTY PROGRAM
		/// </summary>
		public static string FunctionBlocks_EzSQEmptyProgramNewFormat
		{
			get { return ResourceManager.GetString("FunctionBlocks_EzSQEmptyProgramNewFormat", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to The maximum nest level ({0}) was reached.
		/// </summary>
		public static string FunctionBlocks_EzSQMaxNestLevelReached
		{
			get { return ResourceManager.GetString("FunctionBlocks_EzSQMaxNestLevelReached", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Ez SQ parser eep wrt error.
		/// </summary>
		public static string FunctionBlocks_EzSQParserEepWrtError
		{
			get { return ResourceManager.GetString("FunctionBlocks_EzSQParserEepWrtError", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Ez SQ parser loop error.
		/// </summary>
		public static string FunctionBlocks_EzSQParserLoopError
		{
			get { return ResourceManager.GetString("FunctionBlocks_EzSQParserLoopError", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Ifs join error.
		/// </summary>
		public static string FunctionBlocks_IfsJoinError
		{
			get { return ResourceManager.GetString("FunctionBlocks_IfsJoinError", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Ifs must have block
		/// </summary>
		public static string FunctionBlocks_IfsMustHaveBlock
		{
			get { return ResourceManager.GetString("FunctionBlocks_IfsMustHaveBlock", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Inputs and outputs missing
		/// </summary>
		public static string FunctionBlocks_InputsAndOutputsMissing
		{
			get { return ResourceManager.GetString("FunctionBlocks_InputsAndOutputsMissing", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Inputs missing
		/// </summary>
		public static string FunctionBlocks_InputsMissing
		{
			get { return ResourceManager.GetString("FunctionBlocks_InputsMissing", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Internal block error.
		/// </summary>
		public static string FunctionBlocks_InternalBlockError
		{
			get { return ResourceManager.GetString("FunctionBlocks_InternalBlockError", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to The element {0} is not valid.
		/// </summary>
		public static string FunctionBlocks_InvalidElementError
		{
			get { return ResourceManager.GetString("FunctionBlocks_InvalidElementError", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Invalid jump error.
		/// </summary>
		public static string FunctionBlocks_InvalidJumpError
		{
			get { return ResourceManager.GetString("FunctionBlocks_InvalidJumpError", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Jump to label
		/// </summary>
		public static string FunctionBlocks_JumpToLabel
		{
			get { return ResourceManager.GetString("FunctionBlocks_JumpToLabel", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Label deprecated warning.
		/// </summary>
		public static string FunctionBlocks_LabelDeprecatedWarning
		{
			get { return ResourceManager.GetString("FunctionBlocks_LabelDeprecatedWarning", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Next error.
		/// </summary>
		public static string FunctionBlocks_NextError
		{
			get { return ResourceManager.GetString("FunctionBlocks_NextError", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Next missing
		/// </summary>
		public static string FunctionBlocks_NextMissing
		{
			get { return ResourceManager.GetString("FunctionBlocks_NextMissing", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to No beginning
		/// </summary>
		public static string FunctionBlocks_NoBeginning
		{
			get { return ResourceManager.GetString("FunctionBlocks_NoBeginning", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to No beginning no jump
		/// </summary>
		public static string FunctionBlocks_NoBeginningNoJump
		{
			get { return ResourceManager.GetString("FunctionBlocks_NoBeginningNoJump", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Not connected no jump
		/// </summary>
		public static string FunctionBlocks_NotConnectedNoJump
		{
			get { return ResourceManager.GetString("FunctionBlocks_NotConnectedNoJump", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Open structure
		/// </summary>
		public static string FunctionBlocks_OpenStructure
		{
			get { return ResourceManager.GetString("FunctionBlocks_OpenStructure", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Outputs missing
		/// </summary>
		public static string FunctionBlocks_OutputsMissing
		{
			get { return ResourceManager.GetString("FunctionBlocks_OutputsMissing", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Parser not empty task error.
		/// </summary>
		public static string FunctionBlocks_ParserNotEmptyTaskError
		{
			get { return ResourceManager.GetString("FunctionBlocks_ParserNotEmptyTaskError", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Password error restoring password.
		/// </summary>
		public static string FunctionBlocks_PasswordErrorRestoringPassword
		{
			get { return ResourceManager.GetString("FunctionBlocks_PasswordErrorRestoringPassword", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Password error setting password.
		/// </summary>
		public static string FunctionBlocks_PasswordErrorSettingPassword
		{
			get { return ResourceManager.GetString("FunctionBlocks_PasswordErrorSettingPassword", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Password transfer not allowed
		/// </summary>
		public static string FunctionBlocks_PasswordTransferNotAllowed
		{
			get { return ResourceManager.GetString("FunctionBlocks_PasswordTransferNotAllowed", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to The subroutine {0} calls itself.
		/// </summary>
		public static string FunctionBlocks_RecursiveCallWarning
		{
			get { return ResourceManager.GetString("FunctionBlocks_RecursiveCallWarning", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Selected block number not available
		/// </summary>
		public static string FunctionBlocks_SelectedBlockNumberNotAvailable
		{
			get { return ResourceManager.GetString("FunctionBlocks_SelectedBlockNumberNotAvailable", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Select must have block
		/// </summary>
		public static string FunctionBlocks_SelectMustHaveBlock
		{
			get { return ResourceManager.GetString("FunctionBlocks_SelectMustHaveBlock", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Sub missing
		/// </summary>
		public static string FunctionBlocks_SubMissing
		{
			get { return ResourceManager.GetString("FunctionBlocks_SubMissing", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to The subroutine {0} is never called.
		/// </summary>
		public static string FunctionBlocks_SubroutineNotCalledWarning
		{
			get { return ResourceManager.GetString("FunctionBlocks_SubroutineNotCalledWarning", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to The access code {0} is set twice in {1}, line {2}, column {3}.
		/// </summary>
		public static string FunctionBlocks_TextCompilerAccessCodeTwice
		{
			get { return ResourceManager.GetString("FunctionBlocks_TextCompilerAccessCodeTwice", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to The alias {0} ({1}) in {2}, line {3}, column {4} must be defined before the e...
		/// </summary>
		public static string FunctionBlocks_TextCompilerAliasE01
		{
			get { return ResourceManager.GetString("FunctionBlocks_TextCompilerAliasE01", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to The alias {0} ({1}) in {2}, line {3}, column {4} is a reserved word.
		/// </summary>
		public static string FunctionBlocks_TextCompilerAliasE02
		{
			get { return ResourceManager.GetString("FunctionBlocks_TextCompilerAliasE02", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to The alias target {1} of {0} in {2}, line {3}, column {4} is a reserved word.
		/// </summary>
		public static string FunctionBlocks_TextCompilerAliasE02B
		{
			get { return ResourceManager.GetString("FunctionBlocks_TextCompilerAliasE02B", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to The alias {0} ({1}) in {2}, line {3}, column {4} is not valid.
		/// </summary>
		public static string FunctionBlocks_TextCompilerAliasE03
		{
			get { return ResourceManager.GetString("FunctionBlocks_TextCompilerAliasE03", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to The alias target {1} of {0} in {2}, line {3}, column {4} cannot be an alias.
		/// </summary>
		public static string FunctionBlocks_TextCompilerAliasE05
		{
			get { return ResourceManager.GetString("FunctionBlocks_TextCompilerAliasE05", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to The alias {0} in {2}, line {3}, column {4} is already defined for another tar...
		/// </summary>
		public static string FunctionBlocks_TextCompilerAliasE07
		{
			get { return ResourceManager.GetString("FunctionBlocks_TextCompilerAliasE07", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to The alias {0} ({1}) in {2}, line {3}, column {4} is already defined in anothe...
		/// </summary>
		public static string FunctionBlocks_TextCompilerAliasE08
		{
			get { return ResourceManager.GetString("FunctionBlocks_TextCompilerAliasE08", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Unknown preprocessor directive {0} in {1}, line {2}, column {3}.
		/// </summary>
		public static string FunctionBlocks_TextCompilerAliasE10
		{
			get { return ResourceManager.GetString("FunctionBlocks_TextCompilerAliasE10", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to The alias {0} ({1}) cannot be defined in the subroutine {2}, line {3}, column...
		/// </summary>
		public static string FunctionBlocks_TextCompilerAliasE11
		{
			get { return ResourceManager.GetString("FunctionBlocks_TextCompilerAliasE11", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Invalid alias line.
		/// </summary>
		public static string FunctionBlocks_TextCompilerAliasE12
		{
			get { return ResourceManager.GetString("FunctionBlocks_TextCompilerAliasE12", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to The alias {0} ({1}) in {2}, line {3}, column {4} is never used.
		/// </summary>
		public static string FunctionBlocks_TextCompilerAliasW01
		{
			get { return ResourceManager.GetString("FunctionBlocks_TextCompilerAliasW01", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to The alias {0} ({1}) in {2}, line {3}, column {4} is defined twice.
		/// </summary>
		public static string FunctionBlocks_TextCompilerAliasW02
		{
			get { return ResourceManager.GetString("FunctionBlocks_TextCompilerAliasW02", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to The name {0} in {1}, line {2}, column {3} is not valid.
		/// </summary>
		public static string FunctionBlocks_TextCompilerElementInvalidNameWarning
		{
			get { return ResourceManager.GetString("FunctionBlocks_TextCompilerElementInvalidNameWarning", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to The called subroutine {0} was not found.
		/// </summary>
		public static string FunctionBlocks_TextCompilerErrorCallNotFound
		{
			get { return ResourceManager.GetString("FunctionBlocks_TextCompilerErrorCallNotFound", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Unknown command {0} in {1}, line {2}, column {3}.
		/// </summary>
		public static string FunctionBlocks_TextCompilerErrorCommandNotFound
		{
			get { return ResourceManager.GetString("FunctionBlocks_TextCompilerErrorCommandNotFound", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Syntax error at {0} in {1}, line {2}, column {3}.
		/// </summary>
		public static string FunctionBlocks_TextCompilerErrorGeneric
		{
			get { return ResourceManager.GetString("FunctionBlocks_TextCompilerErrorGeneric", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Only a task may hold {0} ({1}, line {2}, column {3}).
		/// </summary>
		public static string FunctionBlocks_TextCompilerErrorOnlyTask
		{
			get { return ResourceManager.GetString("FunctionBlocks_TextCompilerErrorOnlyTask", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Text compiler for statement no stept number correct
		/// </summary>
		public static string FunctionBlocks_TextCompilerForStatementNoSteptNumberCorrect
		{
			get { return ResourceManager.GetString("FunctionBlocks_TextCompilerForStatementNoSteptNumberCorrect", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Text compiler for statement not stop number found
		/// </summary>
		public static string FunctionBlocks_TextCompilerForStatementNotStopNumberFound
		{
			get { return ResourceManager.GetString("FunctionBlocks_TextCompilerForStatementNotStopNumberFound", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to The parameter {0} in {1}, line {2}, column {3} was not found.
		/// </summary>
		public static string FunctionBlocks_TextCompilerParamNotFound
		{
			get { return ResourceManager.GetString("FunctionBlocks_TextCompilerParamNotFound", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Asian characters are not allowed in {0}, line {1}, column {2}.
		/// </summary>
		public static string FunctionBlocks_TextCompilerPreprocessorAsiaticCharacters
		{
			get { return ResourceManager.GetString("FunctionBlocks_TextCompilerPreprocessorAsiaticCharacters", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to The password {0} in {1}, line {2}, column {3} is too long.
		/// </summary>
		public static string FunctionBlocks_TextCompilerPreprocessorPasswordLength
		{
			get { return ResourceManager.GetString("FunctionBlocks_TextCompilerPreprocessorPasswordLength", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Invalid parameter in the {0} statement.
		/// </summary>
		public static string FunctionBlocks_TextCompilerStatementParamError
		{
			get { return ResourceManager.GetString("FunctionBlocks_TextCompilerStatementParamError", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Unconnected error.
		/// </summary>
		public static string FunctionBlocks_UnconnectedError
		{
			get { return ResourceManager.GetString("FunctionBlocks_UnconnectedError", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Until error.
		/// </summary>
		public static string FunctionBlocks_UntilError
		{
			get { return ResourceManager.GetString("FunctionBlocks_UntilError", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Until missing
		/// </summary>
		public static string FunctionBlocks_UntilMissing
		{
			get { return ResourceManager.GetString("FunctionBlocks_UntilMissing", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Wend error.
		/// </summary>
		public static string FunctionBlocks_WendError
		{
			get { return ResourceManager.GetString("FunctionBlocks_WendError", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Wend missing
		/// </summary>
		public static string FunctionBlocks_WendMissing
		{
			get { return ResourceManager.GetString("FunctionBlocks_WendMissing", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to XML file empty file
		/// </summary>
		public static string FunctionBlocks_XMLFileEmptyFile
		{
			get { return ResourceManager.GetString("FunctionBlocks_XMLFileEmptyFile", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to XML file invalid code checksum.
		/// </summary>
		public static string FunctionBlocks_XMLFileInvalidCodeChecksum
		{
			get { return ResourceManager.GetString("FunctionBlocks_XMLFileInvalidCodeChecksum", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to XML file invalid ID
		/// </summary>
		public static string FunctionBlocks_XMLFileInvalidID
		{
			get { return ResourceManager.GetString("FunctionBlocks_XMLFileInvalidID", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to XML file invalid model
		/// </summary>
		public static string FunctionBlocks_XMLFileInvalidModel
		{
			get { return ResourceManager.GetString("FunctionBlocks_XMLFileInvalidModel", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to The program file holds an invalid parameter: {0}.
		/// </summary>
		public static string FunctionBlocks_XMLFileInvalidParameter
		{
			get { return ResourceManager.GetString("FunctionBlocks_XMLFileInvalidParameter", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to XML file invalid version
		/// </summary>
		public static string FunctionBlocks_XMLFileInvalidVersion
		{
			get { return ResourceManager.GetString("FunctionBlocks_XMLFileInvalidVersion", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to The program file has no {0} information.
		/// </summary>
		public static string FunctionBlocks_XMLFileMissingInfo
		{
			get { return ResourceManager.GetString("FunctionBlocks_XMLFileMissingInfo", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to XML file XML format error.
		/// </summary>
		public static string FunctionBlocks_XMLFileXMLFormatError
		{
			get { return ResourceManager.GetString("FunctionBlocks_XMLFileXMLFormatError", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to The program file has an invalid value for {0}: {1}.
		/// </summary>
		public static string FunctionBlocks_XMLFileXMLInvalidOption
		{
			get { return ResourceManager.GetString("FunctionBlocks_XMLFileXMLInvalidOption", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Component column
		/// </summary>
		public static string Logger_ComponentColumn
		{
			get { return ResourceManager.GetString("Logger_ComponentColumn", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Date column
		/// </summary>
		public static string Logger_DateColumn
		{
			get { return ResourceManager.GetString("Logger_DateColumn", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Description column.
		/// </summary>
		public static string Logger_DescriptionColumn
		{
			get { return ResourceManager.GetString("Logger_DescriptionColumn", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Error.
		/// </summary>
		public static string Logger_Error
		{
			get { return ResourceManager.GetString("Logger_Error", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Errors.
		/// </summary>
		public static string Logger_Errors
		{
			get { return ResourceManager.GetString("Logger_Errors", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Info.
		/// </summary>
		public static string Logger_Info
		{
			get { return ResourceManager.GetString("Logger_Info", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Infos.
		/// </summary>
		public static string Logger_Infos
		{
			get { return ResourceManager.GetString("Logger_Infos", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Warning.
		/// </summary>
		public static string Logger_Warning
		{
			get { return ResourceManager.GetString("Logger_Warning", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Warnings.
		/// </summary>
		public static string Logger_Warnings
		{
			get { return ResourceManager.GetString("Logger_Warnings", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Error list tab.
		/// </summary>
		public static string OutputWindow_ErrorListTab
		{
			get { return ResourceManager.GetString("OutputWindow_ErrorListTab", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Output tab
		/// </summary>
		public static string OutputWindow_OutputTab
		{
			get { return ResourceManager.GetString("OutputWindow_OutputTab", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Absolute encoder operation switch parameter absolute
		/// </summary>
		public static string ParameterSetup_Text_AbsoluteEncoderOperationSwitchParameter_Absolute
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_AbsoluteEncoderOperationSwitchParameter_Absolute", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Absolute encoder operation switch parameter absolute ignore over flow
		/// </summary>
		public static string ParameterSetup_Text_AbsoluteEncoderOperationSwitchParameter_AbsoluteIgnoreOverFlow
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_AbsoluteEncoderOperationSwitchParameter_AbsoluteIgnoreOverFlow", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Absolute encoder operation switch parameter incremental
		/// </summary>
		public static string ParameterSetup_Text_AbsoluteEncoderOperationSwitchParameter_Incremental
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_AbsoluteEncoderOperationSwitchParameter_Incremental", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Basic absolute encoder operation parameter Pn015
		/// </summary>
		public static string ParameterSetup_Text_BasicAbsoluteEncoderOperationParameter_Pn015
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_BasicAbsoluteEncoderOperationParameter_Pn015", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Basic control mode parameter Pn001
		/// </summary>
		public static string ParameterSetup_Text_BasicControlModeParameter_Pn001
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_BasicControlModeParameter_Pn001", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to DriveProgrammingFullyClosed
		/// </summary>
		public static string ParameterSetup_Text_ControlModeParameter_DriveProgrammingFullyClosed
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_ControlModeParameter_DriveProgrammingFullyClosed", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to DriveProgrammingSemiClosed
		/// </summary>
		public static string ParameterSetup_Text_ControlModeParameter_DriveProgrammingSemiClosed
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_ControlModeParameter_DriveProgrammingSemiClosed", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Force
		/// </summary>
		public static string ParameterSetup_Text_ControlModeParameter_Force
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_ControlModeParameter_Force", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to FullyClosed
		/// </summary>
		public static string ParameterSetup_Text_ControlModeParameter_FullyClosed
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_ControlModeParameter_FullyClosed", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Position
		/// </summary>
		public static string ParameterSetup_Text_ControlModeParameter_Position
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_ControlModeParameter_Position", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Position / Force
		/// </summary>
		public static string ParameterSetup_Text_ControlModeParameter_Position_Force
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_ControlModeParameter_Position_Force", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Position / Speed
		/// </summary>
		public static string ParameterSetup_Text_ControlModeParameter_Position_Speed
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_ControlModeParameter_Position_Speed", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Position / Torque
		/// </summary>
		public static string ParameterSetup_Text_ControlModeParameter_Position_Torque
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_ControlModeParameter_Position_Torque", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to PositionControl
		/// </summary>
		public static string ParameterSetup_Text_ControlModeParameter_PositionControl
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_ControlModeParameter_PositionControl", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Speed
		/// </summary>
		public static string ParameterSetup_Text_ControlModeParameter_Speed
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_ControlModeParameter_Speed", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Speed / Force
		/// </summary>
		public static string ParameterSetup_Text_ControlModeParameter_Speed_Force
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_ControlModeParameter_Speed_Force", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Speed / Torque
		/// </summary>
		public static string ParameterSetup_Text_ControlModeParameter_Speed_Torque
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_ControlModeParameter_Speed_Torque", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to SpeedControl
		/// </summary>
		public static string ParameterSetup_Text_ControlModeParameter_SpeedControl
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_ControlModeParameter_SpeedControl", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Torque
		/// </summary>
		public static string ParameterSetup_Text_ControlModeParameter_Torque
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_ControlModeParameter_Torque", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Information autodownload is activated
		/// </summary>
		public static string ParameterSetup_Text_Information_AutodownloadIsActivated
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_Information_AutodownloadIsActivated", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Information control mode KT TVSEL
		/// </summary>
		public static string ParameterSetup_Text_Information_ControlMode_KT_TVSEL
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_Information_ControlMode_KT_TVSEL", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Information Pn001 set to default because was invalid
		/// </summary>
		public static string ParameterSetup_Text_Information_Pn001SetToDefaultBecauseWasInvalid
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_Information_Pn001SetToDefaultBecauseWasInvalid", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Pn628 is set to {0} by the control mode.
		/// </summary>
		public static string ParameterSetup_Text_Information_Pn628FixedByControlMode
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_Information_Pn628FixedByControlMode", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Input signal function DFSEL 1
		/// </summary>
		public static string ParameterSetup_Text_InputSignalFunction_DFSEL1
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_InputSignalFunction_DFSEL1", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Input signal function DFSEL 2
		/// </summary>
		public static string ParameterSetup_Text_InputSignalFunction_DFSEL2
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_InputSignalFunction_DFSEL2", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Input signal function DIV 1
		/// </summary>
		public static string ParameterSetup_Text_InputSignalFunction_DIV1
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_InputSignalFunction_DIV1", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Input signal function DIV 2
		/// </summary>
		public static string ParameterSetup_Text_InputSignalFunction_DIV2
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_InputSignalFunction_DIV2", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Input signal function ECRST
		/// </summary>
		public static string ParameterSetup_Text_InputSignalFunction_ECRST
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_InputSignalFunction_ECRST", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Input signal function ESTOP
		/// </summary>
		public static string ParameterSetup_Text_InputSignalFunction_ESTOP
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_InputSignalFunction_ESTOP", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Input signal function FLSEL
		/// </summary>
		public static string ParameterSetup_Text_InputSignalFunction_FLSEL
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_InputSignalFunction_FLSEL", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Input signal function FSIGN
		/// </summary>
		public static string ParameterSetup_Text_InputSignalFunction_FSIGN
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_InputSignalFunction_FSIGN", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Input signal function GSEL
		/// </summary>
		public static string ParameterSetup_Text_InputSignalFunction_GSEL
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_InputSignalFunction_GSEL", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Input signal function IPG
		/// </summary>
		public static string ParameterSetup_Text_InputSignalFunction_IPG
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_InputSignalFunction_IPG", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Input signal function JSEL
		/// </summary>
		public static string ParameterSetup_Text_InputSignalFunction_JSEL
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_InputSignalFunction_JSEL", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Input signal function MSEL
		/// </summary>
		public static string ParameterSetup_Text_InputSignalFunction_MSEL
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_InputSignalFunction_MSEL", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Input signal function NOT
		/// </summary>
		public static string ParameterSetup_Text_InputSignalFunction_NOT
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_InputSignalFunction_NOT", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Input signal function POT
		/// </summary>
		public static string ParameterSetup_Text_InputSignalFunction_POT
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_InputSignalFunction_POT", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Input signal function RESET
		/// </summary>
		public static string ParameterSetup_Text_InputSignalFunction_RESET
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_InputSignalFunction_RESET", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Input signal function RUN
		/// </summary>
		public static string ParameterSetup_Text_InputSignalFunction_RUN
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_InputSignalFunction_RUN", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Input signal function TLSEL
		/// </summary>
		public static string ParameterSetup_Text_InputSignalFunction_TLSEL
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_InputSignalFunction_TLSEL", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Input signal function TSIGN
		/// </summary>
		public static string ParameterSetup_Text_InputSignalFunction_TSIGN
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_InputSignalFunction_TSIGN", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Input signal function TVSEL
		/// </summary>
		public static string ParameterSetup_Text_InputSignalFunction_TVSEL
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_InputSignalFunction_TVSEL", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Input signal function VSEL 1
		/// </summary>
		public static string ParameterSetup_Text_InputSignalFunction_VSEL1
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_InputSignalFunction_VSEL1", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Input signal function VSEL 2
		/// </summary>
		public static string ParameterSetup_Text_InputSignalFunction_VSEL2
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_InputSignalFunction_VSEL2", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Input signal function VSEL 3
		/// </summary>
		public static string ParameterSetup_Text_InputSignalFunction_VSEL3
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_InputSignalFunction_VSEL3", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Input signal function VSIGN
		/// </summary>
		public static string ParameterSetup_Text_InputSignalFunction_VSIGN
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_InputSignalFunction_VSIGN", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Input signal function VZERO
		/// </summary>
		public static string ParameterSetup_Text_InputSignalFunction_VZERO
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_InputSignalFunction_VZERO", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Input signal parameter Pn400 409
		/// </summary>
		public static string ParameterSetup_Text_InputSignalParameter_Pn400_409
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_InputSignalParameter_Pn400_409", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Movement direction setting description.
		/// </summary>
		public static string ParameterSetup_Text_MovementDirectionSettingDescription
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_MovementDirectionSettingDescription", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Output signal function ALMATB
		/// </summary>
		public static string ParameterSetup_Text_OutputSignalFunction_ALMATB
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_OutputSignalFunction_ALMATB", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Output signal function BKIR
		/// </summary>
		public static string ParameterSetup_Text_OutputSignalFunction_BKIR
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_OutputSignalFunction_BKIR", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Output signal function CSCMP
		/// </summary>
		public static string ParameterSetup_Text_OutputSignalFunction_CSCMP
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_OutputSignalFunction_CSCMP", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Output signal function FLC
		/// </summary>
		public static string ParameterSetup_Text_OutputSignalFunction_FLC
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_OutputSignalFunction_FLC", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Output signal function INP 1
		/// </summary>
		public static string ParameterSetup_Text_OutputSignalFunction_INP1
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_OutputSignalFunction_INP1", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Output signal function INP 2
		/// </summary>
		public static string ParameterSetup_Text_OutputSignalFunction_INP2
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_OutputSignalFunction_INP2", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Output signal function PCMD
		/// </summary>
		public static string ParameterSetup_Text_OutputSignalFunction_PCMD
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_OutputSignalFunction_PCMD", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Output signal function READY
		/// </summary>
		public static string ParameterSetup_Text_OutputSignalFunction_READY
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_OutputSignalFunction_READY", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Output signal function TGON
		/// </summary>
		public static string ParameterSetup_Text_OutputSignalFunction_TGON
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_OutputSignalFunction_TGON", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Output signal function TLC
		/// </summary>
		public static string ParameterSetup_Text_OutputSignalFunction_TLC
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_OutputSignalFunction_TLC", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Output signal function VCMD
		/// </summary>
		public static string ParameterSetup_Text_OutputSignalFunction_VCMD
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_OutputSignalFunction_VCMD", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Output signal function VCMP
		/// </summary>
		public static string ParameterSetup_Text_OutputSignalFunction_VCMP
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_OutputSignalFunction_VCMP", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Output signal function VLIMT
		/// </summary>
		public static string ParameterSetup_Text_OutputSignalFunction_VLIMT
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_OutputSignalFunction_VLIMT", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Output signal function WARN 1
		/// </summary>
		public static string ParameterSetup_Text_OutputSignalFunction_WARN1
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_OutputSignalFunction_WARN1", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Output signal function WARN 2
		/// </summary>
		public static string ParameterSetup_Text_OutputSignalFunction_WARN2
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_OutputSignalFunction_WARN2", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Output signal function ZSP
		/// </summary>
		public static string ParameterSetup_Text_OutputSignalFunction_ZSP
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_OutputSignalFunction_ZSP", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Output signal parameter Pn410 413
		/// </summary>
		public static string ParameterSetup_Text_OutputSignalParameter_Pn410_413
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_OutputSignalParameter_Pn410_413", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Output signal parameter Pn410 415
		/// </summary>
		public static string ParameterSetup_Text_OutputSignalParameter_Pn410_415
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_OutputSignalParameter_Pn410_415", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Rotation direction parameter CCW
		/// </summary>
		public static string ParameterSetup_Text_RotationDirectionParameter_CCW
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_RotationDirectionParameter_CCW", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Rotation direction parameter CW
		/// </summary>
		public static string ParameterSetup_Text_RotationDirectionParameter_CW
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_RotationDirectionParameter_CW", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Rotation direction parameter linear 0
		/// </summary>
		public static string ParameterSetup_Text_RotationDirectionParameter_Linear0
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_RotationDirectionParameter_Linear0", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Rotation direction parameter linear 1
		/// </summary>
		public static string ParameterSetup_Text_RotationDirectionParameter_Linear1
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_RotationDirectionParameter_Linear1", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Rotation jog description rotation
		/// </summary>
		public static string ParameterSetup_Text_RotationJogDescription_Rotation
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_RotationJogDescription_Rotation", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Rotation page title rotation
		/// </summary>
		public static string ParameterSetup_Text_RotationPageTitle_Rotation
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_RotationPageTitle_Rotation", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Rotation rotation description rotation
		/// </summary>
		public static string ParameterSetup_Text_RotationRotationDescription_Rotation
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_RotationRotationDescription_Rotation", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Rotation rotation parameter Pn000
		/// </summary>
		public static string ParameterSetup_Text_RotationRotationParameter_Pn000
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_RotationRotationParameter_Pn000", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Rotation rotation title movement
		/// </summary>
		public static string ParameterSetup_Text_RotationRotationTitle_Movement
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_RotationRotationTitle_Movement", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Rotation rotation title rotation
		/// </summary>
		public static string ParameterSetup_Text_RotationRotationTitle_Rotation
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_RotationRotationTitle_Rotation", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Signal function disabled
		/// </summary>
		public static string ParameterSetup_Text_SignalFunction_Disabled
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_SignalFunction_Disabled", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Signal setting position tab header position
		/// </summary>
		public static string ParameterSetup_Text_SignalSettingPositionTabHeader_Position
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_SignalSettingPositionTabHeader_Position", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Signal setting position tab header position fully closed
		/// </summary>
		public static string ParameterSetup_Text_SignalSettingPositionTabHeader_PositionFullyClosed
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_SignalSettingPositionTabHeader_PositionFullyClosed", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Signal setting speed tab header force
		/// </summary>
		public static string ParameterSetup_Text_SignalSettingSpeedTabHeader_Force
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_SignalSettingSpeedTabHeader_Force", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Signal setting speed tab header speed
		/// </summary>
		public static string ParameterSetup_Text_SignalSettingSpeedTabHeader_Speed
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_SignalSettingSpeedTabHeader_Speed", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Signal setting torque tab header torque
		/// </summary>
		public static string ParameterSetup_Text_SignalSettingTorqueTabHeader_Torque
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_SignalSettingTorqueTabHeader_Torque", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Wizard confirmation dialog title.
		/// </summary>
		public static string ParameterSetup_Text_Wizard_ConfirmationDialogTitle
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_Wizard_ConfirmationDialogTitle", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Wizard download confirmation message.
		/// </summary>
		public static string ParameterSetup_Text_Wizard_DownloadConfirmationMessage
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_Wizard_DownloadConfirmationMessage", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Wizard online notification
		/// </summary>
		public static string ParameterSetup_Text_Wizard_OnlineNotification
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_Wizard_OnlineNotification", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Wizard upload confirmation message.
		/// </summary>
		public static string ParameterSetup_Text_Wizard_UploadConfirmationMessage
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_Wizard_UploadConfirmationMessage", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Wizard page group parameter setup
		/// </summary>
		public static string ParameterSetup_Text_WizardPageGroup_ParameterSetup
		{
			get { return ResourceManager.GetString("ParameterSetup_Text_WizardPageGroup_ParameterSetup", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to The value must be between {0} and {1} {2}.
		/// </summary>
		public static string PropertyEditor_RangeError
		{
			get { return ResourceManager.GetString("PropertyEditor_RangeError", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Code completion new subroutine
		/// </summary>
		public static string TextEditor_CodeCompletionNewSubroutine
		{
			get { return ResourceManager.GetString("TextEditor_CodeCompletionNewSubroutine", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Code completion new subroutine flowchart
		/// </summary>
		public static string TextEditor_CodeCompletionNewSubroutineFlowchart
		{
			get { return ResourceManager.GetString("TextEditor_CodeCompletionNewSubroutineFlowchart", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Code completion subroutine
		/// </summary>
		public static string TextEditor_CodeCompletionSubroutine
		{
			get { return ResourceManager.GetString("TextEditor_CodeCompletionSubroutine", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Document all
		/// </summary>
		public static string TextEditor_DocumentAll
		{
			get { return ResourceManager.GetString("TextEditor_DocumentAll", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Document current
		/// </summary>
		public static string TextEditor_DocumentCurrent
		{
			get { return ResourceManager.GetString("TextEditor_DocumentCurrent", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Document filter tab
		/// </summary>
		public static string TextEditor_DocumentFilterTab
		{
			get { return ResourceManager.GetString("TextEditor_DocumentFilterTab", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to "{0}" was replaced {1} times.
		/// </summary>
		public static string TextEditor_FindDialogCounterFindDataToReplace
		{
			get { return ResourceManager.GetString("TextEditor_FindDialogCounterFindDataToReplace", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Go to {0}
		/// </summary>
		public static string TextEditor_Goto
		{
			get { return ResourceManager.GetString("TextEditor_Goto", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to "{0}" was not found.
		/// </summary>
		public static string TextEditor_NotFoundText
		{
			get { return ResourceManager.GetString("TextEditor_NotFoundText", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Subroutine new flowchart help.
		/// </summary>
		public static string TextEditor_SubroutineNewFlowchartHelp
		{
			get { return ResourceManager.GetString("TextEditor_SubroutineNewFlowchartHelp", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Subroutine new text editor help.
		/// </summary>
		public static string TextEditor_SubroutineNewTextEditorHelp
		{
			get { return ResourceManager.GetString("TextEditor_SubroutineNewTextEditorHelp", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Subroutine {0}
		/// </summary>
		public static string TextEditor_SubroutineTextEditorTooltip
		{
			get { return ResourceManager.GetString("TextEditor_SubroutineTextEditorTooltip", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Caption
		/// </summary>
		public static string ViewsCopySets_Caption
		{
			get { return ResourceManager.GetString("ViewsCopySets_Caption", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Program download
		/// </summary>
		public static string ViewsDriveProgrammingEditor_ProgramDownload
		{
			get { return ResourceManager.GetString("ViewsDriveProgrammingEditor_ProgramDownload", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Program editor
		/// </summary>
		public static string ViewsDriveProgrammingEditor_ProgramEditor
		{
			get { return ResourceManager.GetString("ViewsDriveProgrammingEditor_ProgramEditor", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Program upload
		/// </summary>
		public static string ViewsDriveProgrammingEditor_ProgramUpload
		{
			get { return ResourceManager.GetString("ViewsDriveProgrammingEditor_ProgramUpload", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Parameter setup
		/// </summary>
		public static string ViewsParameterSetup_ParameterSetup
		{
			get { return ResourceManager.GetString("ViewsParameterSetup_ParameterSetup", resourceCulture); }
		}
	}
}
