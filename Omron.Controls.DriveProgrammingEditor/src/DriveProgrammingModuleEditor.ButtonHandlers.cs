/*
 * Connects the drive programming editor control to its host and to its own toolbars. It saves and
 * loads the editor state through the function manager, and asks for document, device or
 * access-code passwords before loading, uploading or downloading. It re-raises block, selection
 * and logging events from the flowchart and text editors as this control's own events, and routes
 * toolbar clicks to conversion, compile, transfer and zoom actions. LoadProgramData sets the
 * loadingXml flag for the duration of a load, and CheckAccessCode reads that flag so it does not
 * prompt mid-load. Each password prompt uses the same pattern: a ProgramPasswordDialog gets a
 * password manager, and an Abort or Cancel result stops the operation.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Omron.Common.CXDrive.Resources;
using Omron.Common.DataModel;
using Omron.Controls.Flowchart;
using Omron.Controls.Flowchart.Elements;
using Omron.Controls.TextEditor;
using Omron.Drives.Dialogs;
using Omron.Drives.FunctionBlocks;

namespace Omron.Controls.DriveProgrammingEditor
{
    /// <summary>
    /// Implementation of the Drive Programming Editor.
    /// </summary>
    public partial class DriveProgrammingModuleEditor : UserControl, IDisposable, INotifyPropertyChanged
    {
        #region Public events
        /// <summary>
        /// Occurs when the user clicks on one of the blocks in the diagram.
        /// </summary>
        public event EventHandler<BlockMouseEventArgs> BlockClicked;

        /// <summary>
        /// Occurs when the user double-clicks on one of the blocks in the diagram.
        /// </summary>
        public event EventHandler<BlockMouseEventArgs> BlockDoubleClicked;

        /// <summary>
        /// Occurs when a block is selected or deselected in the diagram.
        /// </summary>
        public event EventHandler BlockSelectionChanged;
        
        /// <summary>
        /// Occurs when diagram is accepted.
        /// </summary>
        public event EventHandler DiagramFlowChanged;

        /// <summary>
        /// Occurs when the help button of a password dialog is pressed.
        /// </summary>
        public event ProgramPasswordDialog.HelpEventHandler HelpButtonPressed;
        #endregion

        #region Serialization methods

        /// <summary>
        /// Serializes or deserializes the drive program editor state.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Arguments for the event.</param>
        /// <exception cref="IOException"/>
        /// <exception cref="DirectoryNotFoundException"/>
        /// <exception cref="FileNotFoundException"/>
        /// <exception cref="IsolatedStorageException"/>
        /// <exception cref="PathTooLongException"/>
        /// <exception cref="SecurityException"/>
        /// <exception cref="UnauthorizedAccessException"/>
        public void OnDriveProgramSerializing(object sender, DriveProgramSerializingEventArgs e)
        {
            // The host raises one event for both directions, and Operation decides whether the
            // editor state is written into e.EditorSerializedData or read from it.
            if (e.Operation == DriveProgramSerializeOperation.Serialize)
            {
                //
                // Serialization
                //
                if (FunctionManager.CompilationManager != null)
                {
                    // Module goes through the compilation manager's PreProcess before saving. When
                    // there is no compilation manager this step is skipped and the save still
                    // happens.
                    FunctionManager.CompilationManager.PreProcess(Module);
                }

                String dataToSerialize = SaveProgramData();

                // The serialized text goes back to the host through the event arguments, not
                // through a return value.
                e.EditorSerializedData = dataToSerialize;
            }
            else
            {
                //
                // Deserialization
                //
                if ((e.Origin != DriveProgramSerializeOrigin.Cancel) && 
                    FunctionManager.PasswordManager.HasPasswordInDocument && 
                    (!FunctionManager.PasswordManager.Verified))
                {
                    //
                    // Request password
                    //
                    ProgramPasswordDialog dialog = new ProgramPasswordDialog();
                    // The prompt appears only when the load does not come from a cancel, the
                    // document carries a password and the password manager has not verified it
                    // yet. A manager that is already verified loads straight through with no
                    // dialog.
                    dialog.Operation = ProgramPasswordDialogOperation.ConfirmPasswordInDocument;
                    dialog.SetPasswordManager(FunctionManager.PasswordManager);
                    // Help from this dialog goes to the host through the public HelpButtonPressed
                    // event. The other password prompts in this file call ShowHelp directly
                    // through DialogsHelpButtonClick.
                    dialog.HelpButtonPressed += OnHelpButtonPressed;
                    // Only an Abort result counts as a failed password. Any other dialog result
                    // falls through and the data is loaded.
                    if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.Abort)
                    {
                        //
                        // Password failed
                        //
                        Logger.LogWarning("Program", StringResources.DriveProgrammingEditor_ProgramPasswordProtectedWarning);
                        // After a failed password, a reset origin restores the previous program
                        // and any other origin clears it. Either way e.Cancelled tells the host
                        // that nothing was loaded, and LoadProgramData is never called.
                        if (e.Origin == DriveProgramSerializeOrigin.Reset)
                        {
                            FunctionManager.RestorePreviousProgram();
                        }
                        else
                        {
                            FunctionManager.ClearProgram();
                        }
                        e.Cancelled = true;
                        return;
                    }
                }

                // Reached when no password was needed or the dialog returned something other than
                // Abort.
                LoadProgramData(e.EditorSerializedData);
                // Invalidates the document pane so it is redrawn after the load.
                MainDocumentPane.InvalidateVisual();                
            }
        }

        /// <summary>
        /// Serializes the drive program.
        /// </summary>
        /// <returns>Serialized drive program.</returns>
        /// <exception cref="IOException"/>
        /// <exception cref="DirectoryNotFoundException"/>
        /// <exception cref="FileNotFoundException"/>
        /// <exception cref="IsolatedStorageException"/>
        /// <exception cref="PathTooLongException"/>
        /// <exception cref="SecurityException"/>
        /// <exception cref="UnauthorizedAccessException"/>
        public String SaveProgramData()
        {
            // Thin public wrapper around Serialize, also used by OnDriveProgramSerializing when
            // saving.
            return Serialize();
        } 
        #endregion

        /// <summary>
        /// Opens a find/replace dialog in either Find or Find and Replace mode.
        /// </summary>
        /// <param name="selectedText">The text selected in the editor, to initialise the search.</param>
        /// <param name="replaceWindow">True, to open Find and Replace mode.</param>
        public void OpenFindDialog(String selectedText, Boolean replaceWindow)
        {
            // Only one find/replace dialog exists at a time. While it is open, later calls do
            // nothing, so their selected text and replace flag are ignored.
            if (FindReplaceDialog == null)
            {
                // The dialog is bound to the current editor tab and the document pane, and it
                // takes the read-only state at creation. TabPanelSelectionChanged later retargets
                // its Editor when the user switches tabs.
                FindReplaceDialog = new FindAndReplaceDialog(selectedText, (TabItem)CurrentEditor, MainDocumentPane, replaceWindow, ReadOnly);
                UIHelper.SetWindowOwner(this, FindReplaceDialog);
                // When the dialog closes, this handler detaches the scope handler, returns focus
                // to the document pane if it still exists, and sets the field to null so the next
                // OpenFindDialog call builds a fresh dialog.
                FindReplaceDialog.Closed += delegate(object eventSender, EventArgs eventArgs)
                {
                    FindReplaceDialog.SearchScopeChanged -= new EventHandler<SearchScopeEventArgs>(this.FindReplaceDialogSearchScopeChanged);

                    if (MainDocumentPane != null)
                    {
                        MainDocumentPane.Focus();
                    }

                    FindReplaceDialog = null;
                };
                // The scope handler is attached after the Closed handler and detached inside it,
                // so it lives exactly as long as the dialog.
                FindReplaceDialog.SearchScopeChanged += new EventHandler<SearchScopeEventArgs>(FindReplaceDialogSearchScopeChanged);
                // Show, not ShowDialog, keeps the dialog modeless, so the editor stays usable
                // while a search is open.
                FindReplaceDialog.Show();
            }
        }

        #region Load methods
        /// <summary>
        /// Loads drive program data from persistence into the editor
        /// </summary>
        /// <param name="xml">Data load from persistence or Null if new.</param>
        public void LoadProgramData(String xml)
        {
            // The renamed-tabs flag is reset at the start of every load.
            renamedTabs = false;

            loadingXml = true;

            if (String.IsNullOrEmpty(xml))
            {
                if (FunctionManager.IsCompiled)
                {
                    Module = FunctionManager.Decompile();
                }
            }
            else
            {
                Deserialize(xml);
                FunctionManager.ClearBytecode();
            }            

            loadingXml = false;

            // update access code for compilation
            if (functionManager.CompilationManager != null)
            {
                // The access code is read from the compilation manager after PreProcess has seen
                // the new Module. With no compilation manager it becomes an empty string.
                FunctionManager.CompilationManager.PreProcess(Module);
                DriveProgrammingAccessCode = FunctionManager.CompilationManager.DriveProgrammingAccessCode;
            }
            else
            {
                DriveProgrammingAccessCode = String.Empty;
            }

            // When realTabPages is empty, auto-complete is switched on, default properties are set
            // and editors are created. Otherwise the existing tabs are kept and only the contacts
            // display is refreshed.
            if (realTabPages.Count == 0)
            {                
                EnableAutoComplete = true;
                SetDefaultProperties();                                                
                InitialiseEditors(true);
            }
            else
            {
                UpdateShowContacts();
            }
        }

        /// <summary>
        /// Enables or disables the editor tool bars and document pane depending on the visibility,
        /// and shows or hides the program tabs accordingly.
        /// </summary>
        /// <param name="visibility">Visible to enable the editor; any other value disables it.</param>
        private void VisibilityEditor(Visibility visibility)
        {
            // Only Visibility.Visible enables the editor; Hidden and Collapsed both disable it.
            Boolean enable = false;

            if (visibility == Visibility.Visible)
            {
                enable = true;
            }
            
            if (enable)
            {
                MainDocumentPane.IsEnabled = true;
                DocumentsToolbar.IsEnabled = true;
                CommonEditionToolbar.IsEnabled = true;
                FlowchartEditionToolbar.IsEnabled = true;
                FlowchartVisualizationToolbar.IsEnabled = true;
                TextEditorToolbar.IsEnabled = true;
                ConversionsToolbar.IsEnabled = true;
                pwdButton.IsEnabled = true;
                programNumberButton.IsEnabled = true;
                // Tabs in realTabPages that were taken out of the pane are shown again. Tabs
                // already in the pane are skipped so none is added twice.
                foreach (TabItem tabItem in realTabPages)
                {
                    if (!MainDocumentPane.Items.Contains(tabItem))
                    {
                        ShowTab(tabItem);
                    }
                }
            } 
            else
            {
                // Disabling turns off the same pane, toolbars and buttons, and takes every real
                // tab out of the pane, so no program content stays visible.
                MainDocumentPane.IsEnabled = false;
                DocumentsToolbar.IsEnabled = false;
                CommonEditionToolbar.IsEnabled = false;
                FlowchartEditionToolbar.IsEnabled = false;
                FlowchartVisualizationToolbar.IsEnabled = false;
                TextEditorToolbar.IsEnabled = false;
                ConversionsToolbar.IsEnabled = false;
                pwdButton.IsEnabled = false;
                programNumberButton.IsEnabled = false;                
                foreach (TabItem tabItem in realTabPages)
                {
                    if (MainDocumentPane.Items.Contains(tabItem))
                    {
                        HideTab(tabItem);
                    }
                }                
            }

            // After enabling, the first tab in the pane is selected if the pane holds any items;
            // an empty pane is left with no selection.
            if (enable)
            {
                if (MainDocumentPane.Items.Count > 0)
                {
                    MainDocumentPane.SelectedItem = MainDocumentPane.Items[0];
                }              
            }
        }
        #endregion

        #region Transfer methods
        /// <summary>
        /// Updates the drive program data with a new Module received from the bytecode.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Arguments for the event.</param>
        public void OnBytecodeUploaded(object sender, BytecodeUploadedEventArgs e)
        {
            // Same document-password check as in deserialization, but with no origin test. Help
            // requests here go straight to ShowHelp.
            if (FunctionManager.PasswordManager.HasPasswordInDocument &&
                (!FunctionManager.PasswordManager.Verified))
            {
                //
                // Request password
                //
                ProgramPasswordDialog dialog = new ProgramPasswordDialog();                    
                dialog.SetPasswordManager(FunctionManager.PasswordManager);
                dialog.HelpButtonPressed += DialogsHelpButtonClick;
                // On Abort the program is cleared and the method returns before e.Module is
                // assigned, so the uploaded module is discarded.
                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.Abort)
                {
                    //
                    // Password failed
                    //
                    Logger.LogWarning(ComponentName, StringResources.DriveProgrammingEditor_ProgramPasswordProtectedWarning);
                
                    this.functionManager.ClearProgram();                    
                    return;
                }
            }

            // Replaces the editor's module with the one carried by the upload event.
            Module = e.Module;

            // Unlike LoadProgramData, this path also calls CheckSecurityDriveProgramming after
            // refreshing the access code. It leaves the access code unchanged when there is no
            // compilation manager.
            if (FunctionManager.CompilationManager != null)
            {
                FunctionManager.CompilationManager.PreProcess(Module);
                DriveProgrammingAccessCode = FunctionManager.CompilationManager.DriveProgrammingAccessCode;
                CheckSecurityDriveProgramming();
            }
        }
        #endregion

        #region Companion events methods

        /// <summary>
        /// Asks for the drive's access code before letting the user work in the editor, and does
        /// nothing at all while a module or XML data is loading.
        /// </summary>
        private void CheckAccessCode(String accessCode, Boolean enabled)
        {
            if (loadingModule || loadingXml)
            {
                return;
            }

            // The prompt appears only when an access code exists and drive programming is not
            // enabled. An empty code, or an already enabled state, just refreshes the workspace
            // once.
            if (!String.IsNullOrEmpty(accessCode) && (!enabled))
            {
                RefreshWorkspace();

                // The dialog gets its own AccessCodePasswordManager loaded with the device's
                // access code, instead of the program password manager.
                AccessCodePasswordManager accessCodeManager = new AccessCodePasswordManager();

                accessCodeManager.SetDevicePassword(accessCode);

                ProgramPasswordDialog dialog = new ProgramPasswordDialog();
                dialog.Operation = ProgramPasswordDialogOperation.ConfirmAccessCode;
                dialog.SetPasswordManager(accessCodeManager);
                dialog.HelpButtonPressed += DialogsHelpButtonClick;
                // Abort hides and disables the editor and sets DriveProgrammingIsEnabled to false.
                // Any other result sets it to true and shows the editor again, restoring the real
                // tabs.
                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.Abort)
                {
                        //
                        // Password failed
                        //
                        Logger.LogWarning(ComponentName, StringResources.DriveProgrammingEditor_ProgramAccessCodeProtectedWarning);
                        VisibilityEditor(Visibility.Hidden);
                        DriveProgrammingIsEnabled = false;
                }
                else
                {
                    DriveProgrammingIsEnabled = true;
                    VisibilityEditor(Visibility.Visible);
                }
            }
            // Runs on every call that is not skipped, so a call that prompted refreshes the
            // workspace twice: once before the dialog and once after.
            RefreshWorkspace();
        }
        #endregion
        #region Editor (Flowchart, TextEditor) events conveyors

        /// <summary>
        /// Every diagram edit first updates which of undo and redo are available, then raises the
        /// program-changed notification.
        /// </summary>
        private void EditorDiagramChanged(object sender)
        {            
            EnableUndoRedoButtons();
            OnProgramChanged();
        }

        /// <summary>
        /// Re-raises the editor's block click with this control as sender. Exceptions from
        /// subscribers are logged instead of reaching the editor.
        /// </summary>
        private void EditorBlockClicked(object sender, BlockMouseEventArgs e)
        {
            try
            {
                if (BlockClicked != null)
                {
                    BlockClicked(this, e);
                }
            }
            catch (Exception exception)
            {
                LogException(exception);
            }
        }

        /// <summary>
        /// Same relay as the single click, for double-clicks.
        /// </summary>
        private void EditorBlockDoubleClicked(object sender, BlockMouseEventArgs e)
        {
            try
            {
                if (BlockDoubleClicked != null)
                {
                    BlockDoubleClicked(this, e);
                }
            }
            catch (Exception exception)
            {
                LogException(exception);
            }
        }

        /// <summary>
        /// Same relay for selection changes. TabPanelSelectionChanged raises this event too when
        /// the tab changes.
        /// </summary>
        private void EditorBlockSelectionChanged(object sender, EventArgs e)
        {
            try
            {
                if (BlockSelectionChanged != null)
                {
                    BlockSelectionChanged(this, e);
                }
            }
            catch (Exception exception)
            {
                LogException(exception);
            }
        }

        /// <summary>
        /// Turns a jump destination number into its display name by scanning the function name
        /// table of the sender's flowchart. The first option whose Value matches sets e.Name, and
        /// with no match e.Name keeps its value.
        /// </summary>
        private void EditorDestinationChanged(object sender, DestinationChangedEventArgs e)
        {
            try
            {
                // If the sender is not a FlowchartEditor, source is null and the exception from
                // the next line is caught and logged below.
                FlowchartEditor source = sender as FlowchartEditor;
                ReadOnlyCollection<ICAOption> nameTable = GetFunctionNameTable(source.Flowchart);
                foreach (ICAOption option in nameTable)
                {
                    // For example, with options (1, "Main") and (3, "Sub3") and destination 3,
                    // e.Name becomes "Sub3" and the loop stops.
                    if (option.Value == e.Destination)
                    {
                        e.Name = option.Caption;
                        break;
                    }
                }
            }
            catch (Exception exception)
            {
                LogException(exception);
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Exceptions are handled by method Manage (LogException method).")]
        private void EditorDisplaySubroutineRequest(object sender, DisplaySubroutineEventArgs e)
        {
            // Finds the editor whose unit number equals the requested subroutine, shows its tab if
            // it is hidden, and selects it. An unknown number does nothing.
            foreach (IDriveProgrammingEditor item in Editors)
            {
                if (item.ProgramUnit.UnitNumber == e.SubroutineNumber)
                {
                    if (!MainDocumentPane.Items.Contains(item))
                    {
                        ShowTab((TabItem)item);
                    }

                    MainDocumentPane.SelectedItem = item;

                    break;
                }
            }
        }

        private void EditorSelectSubroutineRequest(object sender, SelectSubroutineEventArgs e)
        {
            // Lets the user pick a call target. e.Cancel records whether the dialog was cancelled;
            // otherwise the chosen number and name are written back into the event.
            SelectSubroutineForm form = new SelectSubroutineForm(textEditorSupported);
            // Options come from the current task's function name table, and the number and name
            // already in the event preselect an entry.
            form.Options = GetFunctionNameTable(GetCurrentTask());
            form.SelectedOption = new SubroutineOption(e.SubroutineNumber, e.SubroutineName);

            e.Cancel = (form.ShowDialog(new WinFormWpfInteropWindow(this)) == System.Windows.Forms.DialogResult.Cancel);

            if (!e.Cancel)
            {
                ICAOption option = form.SelectedOption;
                // A Value of -1 marks the option that asks for a new subroutine. It is cast to
                // NewSubroutineOption so its Type can choose a flowchart or a text subroutine.
                if (option.Value == -1)
                {
                    IDriveProgrammingEditor newEditor = null;
                    NewSubroutineOption newSubroutineOption = option as NewSubroutineOption;
                    switch (newSubroutineOption.Type)
                    {
                        case DriveProgrammingEditorType.FlowchartEditor:
                            NewSubroutineFlowchart();
                            break;

                        case DriveProgrammingEditorType.TextEditor:
                            NewSubroutineTextEditor();
                            break;
                    }

                    // The number and name of the new subroutine are read from CurrentEditor after
                    // the creation call and returned as the call target.
                    newEditor = CurrentEditor;
                    e.SubroutineNumber = newEditor.ProgramUnit.UnitNumber;
                    e.SubroutineName = newEditor.ProgramUnit.Name;
                }
                else
                {
                    // An existing subroutine is returned as its option value and caption.
                    e.SubroutineNumber = option.Value;
                    e.SubroutineName = option.Caption;
                }
            }
        }

        private void EditorVerifyCallDestinationRequest(object sender, VerifyCallDestinationEventArgs e)
        {
            foreach (IDriveProgrammingEditor item in Editors)
            {
                // A destination is valid only if a subroutine with that unit number exists and its
                // parent unit number equals the given task. For example, unit 5 with parent 2 is
                // valid for task 2 and invalid for task 4. A matching unit that is not a
                // subroutine is skipped and the search goes on.
                if (item.ProgramUnit.UnitNumber == e.SubroutineUnitNumber && item.ProgramUnit.IsSubroutine)
                {
                    // Check if the call destination belongs to a subroutine under the task.
                    // Since the DM does not provide a method to get the task unit number of a subroutine, we have to check
                    //  by comparing its parent unit number with the given task unit number.
                    // Unfortunately, this is the only way, because if we call the method UnitNumbersToQualifier, we pass
                    //  to it an object module, thus getting always the unit number of the last task found in the object module,
                    //  ignoring the given task unit number.
                    e.IsValid = item.ProgramUnit.ParentUnitNumber == e.TaskUnitNumber;
                    return;
                }
            }

            // No matching subroutine was found, so the destination is invalid.
            e.IsValid = false;
        }

        #region Logging

        /// <summary>
        /// Forwards editor log messages to Logger at info level under this component's name; with
        /// no logger the message is dropped.
        /// </summary>
        private void EditorLogging(object sender, LogEventArgs e)
        {
            try
            {
                if (Logger != null)
                {
                    Logger.LogInfo(ComponentName, e.Message);
                }
            }
            catch (Exception exception)
            {
                LogException(exception);
            }
        } 
        #endregion
   
    

        #region Document Pane

        private void TabPanelSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Reacts only to selection changes raised by the tab control itself while a tab is
            // selected. SelectionChanged is a routed event, so changes from selectors inside a tab
            // bubble up here with a different OriginalSource.
            if ((e.OriginalSource != sender) || !(((TabControl) sender).SelectedItem is TabItem))
            {
                return;
            }

            // The first added item is the newly selected tab, and it is cast to
            // IDriveProgrammingEditor.
            CurrentEditor = (IDriveProgrammingEditor) e.AddedItems[0];

            // Tab, conversion and undo/redo buttons depend on the active editor, so all three are
            // recomputed for the new tab.
            EnableTabButtons();
            EnableConversionButtons();
            EnableUndoRedoButtons();

            // Text tabs refresh their colorizers and error line layer each time they become
            // active.
            if (CurrentEditor.Type == DriveProgrammingEditorType.TextEditor)
            {
                ((TextEditorDocument) CurrentEditor).RefreshColorizers();
                ((TextEditorDocument) CurrentEditor).RefreshErrorLineLayer();
            }

            // Force focus for main pane. This is important for allowing the usage of the editor
            // shortcuts after updating the current editor.
            Keyboard.Focus(MainDocumentPane);
            MainDocumentPane.Focus();

            // An open find/replace dialog is retargeted to the new tab, so searches follow the
            // visible editor.
            if (FindReplaceDialog != null)
            {
                FindReplaceDialog.Editor = (TabItem)CurrentEditor;
            }

            // Listeners of BlockSelectionChanged are notified on every tab switch, with empty
            // arguments.
            if (BlockSelectionChanged != null)
            {
                BlockSelectionChanged(this, EventArgs.Empty);
            }
        }
        #endregion

        #endregion

        #region Internal events methods
        /// <summary>
        /// Passes the password dialog's help request on to the host unchanged; without a subscriber
        /// nothing happens.
        /// </summary>
        private void OnHelpButtonPressed(DialogHelpEventArgs eventArgs)
        {
            if (HelpButtonPressed != null)
            {
                HelpButtonPressed(eventArgs);
            }
        }

        /// <summary>
        /// Shows help for the dialog's help code from within this control, without going through
        /// the host.
        /// </summary>
        private void DialogsHelpButtonClick(DialogHelpEventArgs e)
        {
            ShowHelp(e.HelpCode);
        }
        #endregion

       

        #region Graphical interface events methods

        #region Document Pane button events

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Exceptions are handled by method Manage (LogException method).")]
        [SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly", Justification = "The classes implementing this interface are fully tested.")]
        private void NewTaskTextClick(object sender, RoutedEventArgs e)
        {
            // The document pane buttons in this region delegate directly to the task, subroutine,
            // rename and numbering methods of this class.
            CreateTextTask();
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Exceptions are handled by method Manage (LogException method).")]
        [SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly", Justification = "The classes implementing this interface are fully tested.")]
        private void NewTaskFlowchartClick(object sender, RoutedEventArgs e)
        {
            CreateFlowchartTask();
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Exceptions are handled by method Manage (LogException method).")]
        [SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly", Justification = "The classes implementing this interface are fully tested.")]
        private void NewSubroutineTextClick(object sender, RoutedEventArgs e)
        {
            NewSubroutineTextEditor();
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Exceptions are handled by method Manage (LogException method).")]
        [SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly", Justification = "The classes implementing this interface are fully tested.")]
        private void NewSubroutineFlowchartClick(object sender, RoutedEventArgs e)
        {
            NewSubroutineFlowchart();
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Unexpected exception is handled using the DM logger.")]
        [SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly", Justification = "The classes implementing this interface are fully tested.")]
        private void RenameButtonClick(object sender, RoutedEventArgs e)
        {
            RenameTab();
        }
  
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Exceptions are handled by method Manage (LogException method).")]
        [SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly", Justification = "The classes implementing this interface are fully tested.")]
        private void ProgramNumberButtonClick(object sender, RoutedEventArgs e)
        {
            ChangeProgramNumber();
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Exceptions are handled by method Manage (LogException method).")]
        private void DeleteCurrentTabButtonClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // A SelectedIndex of -1 means no tab is selected, so there is nothing to delete.
                if (MainDocumentPane.SelectedIndex == -1)
                {
                    return;
                }

                // CanDeleteTab decides whether the selected tab may go. Errors from the deletion
                // are logged, not thrown.
                if (CanDeleteTab())
                {
                    DeleteTab((TabItem)MainDocumentPane.Items[MainDocumentPane.SelectedIndex]);
                }
            }
            catch (Exception exception)
            {
                LogException(exception);
            }
        }
        #endregion

        #region Conversions button events

        [SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly", Justification = "Exceptions are handled by method Manage (LogException method).")]
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Exceptions are handled by method Manage (LogException method).")]
        private void TransformTextToFlowchartButtonClick(object sender, RoutedEventArgs e)
        {
            // The active tab is already a flowchart, so there is nothing to convert.
            if (currentEditor.Type == DriveProgrammingEditorType.FlowchartEditor)
            {
                return;
            }

            // CanConvert is checked before the confirmation, so the user is asked only when a
            // conversion can actually happen.
            if (!CanConvert())
            {
                return;
            }

            // Ask the user if she's sure about performing a conversion.
            System.Windows.Forms.DialogResult response = CXDriveMessageBoxDialog.Show(
                    new WinFormWpfInteropWindow(this),
                    StringResources.DriveProgrammingEditor_TextConversionWarning,
                    StringResources.DriveProgrammingEditor_ConversionText,
                    System.Windows.Forms.MessageBoxButtons.YesNo,
                    System.Windows.Forms.MessageBoxIcon.Question,
                    System.Windows.Forms.MessageBoxDefaultButton.Button2,
                    (System.Windows.Forms.MessageBoxOptions)0);

            // Only No cancels. Button2 makes No the default, so pressing Enter declines the
            // conversion.
            switch (response)
            {
                case System.Windows.Forms.DialogResult.No:
                    return;
            }

            // The current editor is a text tab here, because flowchart tabs returned earlier.
            ConvertEditorToFlowchart((TextEditorDocument)currentEditor);
        }

        [SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly", Justification = "Exceptions are handled by method Manage (LogException method).")]
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Exceptions are handled by method Manage (LogException method).")]
        private void TransformAllToFlowchartButtonClick(object sender, RoutedEventArgs e)
        {
            // Every tab is converted, so there is no check on the active editor's type; the same
            // CanConvert gate and confirmation apply.
            if (!CanConvert())
            {
                return;
            }

            // Ask the user if she's sure about performing a conversion.
            System.Windows.Forms.DialogResult response = CXDriveMessageBoxDialog.Show(
                    new WinFormWpfInteropWindow(this),
                    StringResources.DriveProgrammingEditor_TextConversionWarning,
                    StringResources.DriveProgrammingEditor_ConversionText,
                    System.Windows.Forms.MessageBoxButtons.YesNo,
                    System.Windows.Forms.MessageBoxIcon.Question,
                    System.Windows.Forms.MessageBoxDefaultButton.Button2,
                    (System.Windows.Forms.MessageBoxOptions)0);

            switch (response)
            {
                case System.Windows.Forms.DialogResult.No:
                    return;
            }

            ConvertAllToFlowchart();
        }

        [SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly", Justification = "Exceptions are handled by method Manage (LogException method).")]
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Exceptions are handled by method Manage (LogException method).")]
        private void TransformFlowchartToTextButtonClick(object sender, RoutedEventArgs e)
        {
            // The active tab is already text, so there is nothing to convert.
            if (currentEditor.Type == DriveProgrammingEditorType.TextEditor)
            {
                return;
            }

            if (!CanConvert())
            {
                return;
            }

            // Ask the user if she's sure about performing a conversion.
            System.Windows.Forms.DialogResult response = CXDriveMessageBoxDialog.Show(
                    new WinFormWpfInteropWindow(this),
                    StringResources.DriveProgrammingEditor_FlowchartConversionWarning,
                    StringResources.DriveProgrammingEditor_ConversionText,
                    System.Windows.Forms.MessageBoxButtons.YesNo,
                    System.Windows.Forms.MessageBoxIcon.Question,
                    System.Windows.Forms.MessageBoxDefaultButton.Button2,
                    (System.Windows.Forms.MessageBoxOptions)0);

            // Uses the flowchart conversion warning. Only No cancels, and No is the default
            // button.
            switch (response)
            {
                case System.Windows.Forms.DialogResult.No:
                    return;
            }

            // The current editor is a flowchart tab here, because text tabs returned earlier.
            ConvertEditorToText((FlowchartDocument)currentEditor);
        }

        [SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly", Justification = "Exceptions are handled by method Manage (LogException method).")]
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Exceptions are handled by method Manage (LogException method).")]
        private void TransformAllToTextButtonClick(object sender, RoutedEventArgs e)
        {
            // Converts every tab to text after the same CanConvert gate and confirmation.
            if (!CanConvert())
            {
                return;
            }

            // Ask the user if she's sure about performing a conversion.
            System.Windows.Forms.DialogResult response = CXDriveMessageBoxDialog.Show(
                    new WinFormWpfInteropWindow(this),
                    StringResources.DriveProgrammingEditor_FlowchartConversionWarning,
                    StringResources.DriveProgrammingEditor_ConversionText,
                    System.Windows.Forms.MessageBoxButtons.YesNo,
                    System.Windows.Forms.MessageBoxIcon.Question,
                    System.Windows.Forms.MessageBoxDefaultButton.Button2,
                    (System.Windows.Forms.MessageBoxOptions)0);

            switch (response)
            {
                case System.Windows.Forms.DialogResult.No:
                    return;
            }

            ConvertAllToText();
        }
        #endregion

        #region Editor toolbar button events

        #region Common edition toolbar button events
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Exceptions are handled by method Manage (LogException method).")]
        [SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly", Justification = "The classes implementing this interface are fully tested.")]
        private void UndoButtonClick(object sender, RoutedEventArgs e)
        {
            // Undo and redo go through ExecuteCommand as standard designer commands on the current
            // editor.
            ExecuteCommand(StandardCommands.Undo);
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Exceptions are handled by method Manage (LogException method).")]
        [SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly", Justification = "The classes implementing this interface are fully tested.")]
        private void RedoButtonClick(object sender, RoutedEventArgs e)
        {
            ExecuteCommand(StandardCommands.Redo);
        }
        #endregion

        #region Flowchart visualization toolbar button events
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Exceptions are handled by method Manage (LogException method).")]
        [SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly", Justification = "Exceptions are handled by method Manage (LogException method).")]
        private void UploadButtonClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // Without a function manager the upload does nothing.
                if (functionManager != null)
                {
                    // Ask the user if she's sure about performing a upload.
                    System.Windows.Forms.DialogResult response = CXDriveMessageBoxDialog.Show(
                            new WinFormWpfInteropWindow(this),
                            StringResources.DriveProgrammingEditor_UploadConfirm,
                            StringResources.DriveProgrammingEditor_UploadText,
                            System.Windows.Forms.MessageBoxButtons.OKCancel,
                            System.Windows.Forms.MessageBoxIcon.Question,
                            System.Windows.Forms.MessageBoxDefaultButton.Button2,
                            (System.Windows.Forms.MessageBoxOptions)0);

                    // OK continues and Cancel, the default button, ends the upload.
                    switch (response)
                    {
                        case System.Windows.Forms.DialogResult.Cancel:
                            return;
                    }

                    // A null password is passed to Upload when no device password check is needed.
                    string passwordString = null;
                    // The user is asked for a password only when the device has one and transfer
                    // is not already allowed.
                    if ((!functionManager.PasswordManager.TransferAllowed) && 
                        functionManager.PasswordManager.HasPasswordInDevice)
                    {
                        ProgramPasswordDialog dialog = new ProgramPasswordDialog();
                        dialog.Operation = ProgramPasswordDialogOperation.ConfirmPasswordInDocument;
                        // The dialog works on a DeviceProgramPasswordManager wrapping the program
                        // password manager, and the typed password is read back from that wrapper.
                        ICAProgramPasswordManager passwordManager = new DeviceProgramPasswordManager(this.functionManager.PasswordManager);
                        dialog.SetPasswordManager(passwordManager);
                        dialog.HelpButtonPressed += DialogsHelpButtonClick;
                        // Here only Cancel stops the transfer, while the document prompts above
                        // treat Abort as failure.
                        if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
                        {
                            return;
                        }

                        passwordString = passwordManager.PasswordAsString;
                    }

                    functionManager.Upload(passwordString);                    
                }
            }
            catch (DriveProgrammingException exception)
            {
                // Show an error if something goes wrong.
                CXDriveMessageBoxDialog.Show(
                    new WinFormWpfInteropWindow(this),
                    exception.Message,
                    StringResources.DriveProgrammingEditor_UploadText,
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Hand,
                    System.Windows.Forms.MessageBoxDefaultButton.Button1,
                    (System.Windows.Forms.MessageBoxOptions)0);
                // A DriveProgrammingException's message is shown to the user and also logged. Any
                // other exception is only logged.
                LogException(exception);
            }
            catch (Exception exception)
            {                
                LogException(exception);
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Exceptions are handled by method Manage (LogException method).")]
        [SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly", Justification = "Exceptions are handled by method Manage (LogException method).")]
        private void DownloadButtonClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // Compile runs before the function-manager check, so the program is compiled even
                // when no transfer can follow. A false result ends the click here.
                bool isFunctionManagerNotNull = (functionManager != null);
                bool isCompiled = Compile();

                if (isCompiled)
                {
                    if (isFunctionManagerNotNull)
                    {
                        // Check if the program is running.
                        bool isProgramRunning = functionManager.IsProgramRunning;
                        // A running program blocks the download and shows a warning.
                        if (isProgramRunning)
                        {
                            // Tell the user that the program cannot be downloaded while it is running.
                            CXDriveMessageBoxDialog.Show(
                                new WinFormWpfInteropWindow(this),
                                StringResources.DriveProgrammingEditor_DownloadProgramRunning,
                                StringResources.DriveProgrammingEditor_DownloadText,
                                System.Windows.Forms.MessageBoxButtons.OK,
                                System.Windows.Forms.MessageBoxIcon.Exclamation,
                                System.Windows.Forms.MessageBoxDefaultButton.Button1,
                                (System.Windows.Forms.MessageBoxOptions)0);

                            return;
                        }

                        // The stored program password is tried first.
                        String passwordString = FunctionManager.PasswordManager.PasswordAsString;

                        bool transferAllowed = FunctionManager.PasswordManager.TransferAllowed;
                        bool deviceHasPassword = FunctionManager.PasswordManager.HasPasswordInDevice;

                        if (!transferAllowed && deviceHasPassword)
                        {                                                       
                            // When the device has a password and transfer is not allowed, the
                            // stored password is used to clear the device password. The user is
                            // prompted only if that fails, and the typed password then replaces
                            // the stored one for the download.
                            bool passwordReset = FunctionManager.PasswordManager.ClearDevicePassword(passwordString);
                            if (!passwordReset)
                            {
                                ProgramPasswordDialog dialog = new ProgramPasswordDialog();
                                dialog.Operation = ProgramPasswordDialogOperation.ConfirmPasswordInDevice;
                                ICAProgramPasswordManager passwordManager = new DeviceProgramPasswordManager(this.functionManager.PasswordManager);
                                dialog.SetPasswordManager(passwordManager);
                                dialog.HelpButtonPressed += DialogsHelpButtonClick;
                                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
                                {
                                    return;
                                }

                                passwordString = passwordManager.PasswordAsString;                                
                            }
                        }

                        // Conversion buttons are re-evaluated after a successful download.
                        functionManager.Download(passwordString);
                        EnableConversionButtons();
                    }                    
                }
            }
            catch (DriveProgrammingException exception)
            {
                // A compile that throws leaves its wait cursor set.
                Mouse.OverrideCursor = null;
                // Show an error if something goes wrong.
                CXDriveMessageBoxDialog.Show(
                    new WinFormWpfInteropWindow(this),
                    exception.Message,
                    StringResources.DriveProgrammingEditor_DownloadText,
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Hand,
                    System.Windows.Forms.MessageBoxDefaultButton.Button1,
                    (System.Windows.Forms.MessageBoxOptions)0);
                LogException(exception);
            }
            catch (Exception exception)
            {
                // Same cursor reset as for drive errors, but the exception is only logged, with no
                // message box.
                Mouse.OverrideCursor = null;
                LogException(exception);
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Exceptions are handled by method Manage (LogException method).")]
        [SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly", Justification = "Exceptions are handled by method Manage (LogException method).")]
        private void StartButtonClick(object sender, RoutedEventArgs e)
        {
            Start();
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Exceptions are handled by method Manage (LogException method).")]
        [SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly", Justification = "Exceptions are handled by method Manage (LogException method).")]
        private void StopButtonClick(object sender, RoutedEventArgs e)
        {
            Stop();
        }
        #endregion

        #region Text editor toolbar button events
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Exceptions are handled by method Manage (LogException method).")]
        [SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly", Justification = "The classes implementing this interface are fully tested.")]
        private void CompileButtonClick(object sender, RoutedEventArgs e)
        {
            DoCompile();
        }
        #endregion

        #region Flowchart edition toolbar button events
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Exceptions are handled by method Manage (LogException method).")]
        [SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly", Justification = "The classes implementing this interface are fully tested.")]
        private void ZoomInButtonClick(object sender, RoutedEventArgs e)
        {
            // Zoom applies only to flowchart tabs; on a text tab the click is ignored.
            if (CurrentEditor.Type == DriveProgrammingEditorType.TextEditor)
            {
                return;
            }

            // Zoom runs through the same ExecuteCommand path as undo and redo, using the diagram
            // editor's ZoomIn command.
            ExecuteCommand(Omron.Controls.DiagramEditor.DiagramCommands.ZoomIn);
        }
        #endregion

        #endregion

        #endregion
    }
}
