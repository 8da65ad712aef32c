using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Omron.Common.CXDrive.Resources;
using Omron.Common.DataModel;
using Omron.Controls.DiagramEditor;
using Omron.Controls.Flowchart;
using Omron.Controls.TextEditor;
using Omron.Drives.Dialogs;
using Omron.Drives.FunctionBlocks;
using Omron.Drives.FunctionBlocks.TextEditor;

namespace Omron.Controls.DriveProgrammingEditor
{

    public partial class DriveProgrammingModuleEditor : UserControl, IDisposable, INotifyPropertyChanged
    {
        /// <summary>Maximum tasks that is supported in this editor</summary>
        private int maxTasks = 1;

        /// <summary>Compilation filter</summary>
        private int compilationUnitFilter = -1;

        /// <summary>Selected block number</summary>
        private int selectedBlockNumber = -1;

        /// <summary>Default direction is vertical</summary>
        private FlowchartDirection diagramFlow = FlowchartDirection.TopToBottom;

        /// <summary>Start block number</summary>
        private int startBlockNumber = -1;

        /// <summary>List of task pages on the tab control</summary>
        private List<TabItem> realTabPages = new List<TabItem>();

        private void ZoomOutButtonClick(object sender, RoutedEventArgs e)
        {
            // Diagram commands are skipped for text editors; CurrentEditor must not be null here.
            if (this.CurrentEditor.Type == DriveProgrammingEditorType.TextEditor)
            {
                return;
            }

            this.ExecuteCommand(DiagramCommands.ZoomOut);
        }

        private void ZoomResetButtonClick(object sender, RoutedEventArgs e)
        {
            if (this.CurrentEditor.Type == DriveProgrammingEditorType.TextEditor)
            {
                return;
            }

            this.ExecuteCommand(DiagramCommands.ZoomReset);
        }

        private void SelectModeButtonClick(object sender, RoutedEventArgs e)
        {
            if (this.CurrentEditor.Type == DriveProgrammingEditorType.TextEditor)
            {
                return;
            }

            this.ExecuteCommand(DiagramCommands.SelectMode);
        }

        private void PanModeButtonClick(object sender, RoutedEventArgs e)
        {
            if (this.CurrentEditor.Type == DriveProgrammingEditorType.TextEditor)
            {
                return;
            }

            this.ExecuteCommand(DiagramCommands.PanMode);
        }

        /// <summary> Password menu item click. </summary>
        /// <param name="sender"> Source of the event. </param>
        /// <param name="e">      Event information. </param>
        private void PwdButtonClick(object sender, RoutedEventArgs e)
        {
            SetProgramPasswordForm setProgramPasswordForm = new SetProgramPasswordForm();
            setProgramPasswordForm.SetPasswordManager(this.functionManager.PasswordManager);
            setProgramPasswordForm.HelpButtonPressed += this.HelpButtonPressed;
            // Wrapping this control as the owner makes the Windows Forms dialog modal to the
            // editor.
            setProgramPasswordForm.ShowDialog(new WinFormWpfInteropWindow(this));
        }

        /// <summary>
        /// Handles click event for help button.
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">The event arguments</param>
        private void HelpButtonClick(object sender, RoutedEventArgs e)
        {
            this.ShowHelp(535);
        }

        /// <summary> Enables the buttons. </summary>
        private void EnableButtons()
        {
            this.EnableTabButtons();
            this.EnableConversionButtons();
            this.EnableUndoRedoButtons();
            this.EnableOnlineButtons();
            // Read-only mode disables every editing and layout button; the online buttons above
            // ignore it.
            bool flag = !readOnly;
            alignLeftButton.IsEnabled = flag;
            alignMidXButton.IsEnabled = flag;
            alignRightButton.IsEnabled = flag;
            alignTopButton.IsEnabled = flag;
            alignMidYButton.IsEnabled = flag;
            alignBottomButton.IsEnabled = flag;
            orientationDropDownButton.IsEnabled = flag;
            autoArrangeButton.IsEnabled = flag;
            tgBtnShowGrid.IsEnabled = flag;
            tgBtnShowContacts.IsEnabled = flag;
            showDropDownButton.IsEnabled = flag;
            this.copyButton.IsEnabled = flag;
            this.cutButton.IsEnabled = flag;
            this.pasteButton.IsEnabled = flag;
            // Password editing also needs the password manager's permission, and the program
            // number button needs the function manager's permission.
            this.pwdButton.IsEnabled = flag && FunctionManager.PasswordManager.Allowed;
            this.programNumberButton.IsEnabled = flag && this.functionManager.ProgramNumberAllowed;

            this.replaceButton.IsEnabled = flag;
            this.incrementIndentationButton.IsEnabled = flag;
            this.decrementIndentationButton.IsEnabled = flag;
            this.autoformatButton.IsEnabled = flag;
            this.commentSelectiontButton.IsEnabled = flag;
            this.uncommentSelectiontButton.IsEnabled = flag;

        }

        private void EnableOnlineButtons()
        {
            // Compiling works offline but is blocked while the program runs.
            this.compileButton.IsEnabled = !running;
            this.startButton.IsEnabled = online && !running;
            this.stopButton.IsEnabled = online;
            this.uploadButton.IsEnabled = online && !running;
            this.downloadButton.IsEnabled = online && !running;
        }

        /// <summary> Enables the tab buttons. </summary>
        private void EnableTabButtons()
        {
            int numTasks = this.TaskCount;
            // The new-tab button only depends on MaxTasks being above one. The menu items below
            // also compare the current task count against maxTasks.
            this.newTabButton.IsEnabled = !this.readOnly && this.MaxTasks > 1;
            this.MenuItemNewTextEditorTask.IsEnabled = !this.readOnly && (this.textEditorSupported) && numTasks < this.maxTasks;
            this.MenuItemNewFlowchartTask.IsEnabled = !this.readOnly && numTasks < this.maxTasks;
            // Subroutines have no count limit; text subroutines only need text editing support.
            this.MenuItemNewTextEditorSubroutine.IsEnabled = !this.readOnly && this.textEditorSupported;
            this.MenuItemNewFlowchartSubroutine.IsEnabled = !this.readOnly;
            this.renameButton.IsEnabled = !this.readOnly;
            this.deleteTabButton.IsEnabled = this.CanDeleteTab();
        }


        private void EnableConversionButtons()
        {
            bool flag = !this.readOnly && this.textEditorSupported;
            IDriveProgrammingEditor currentEditor = this.CurrentEditor;
            // Converting one editor depends on the current editor's type. Converting all only
            // needs any open editor of the source type.
            this.transformTextToFlowchartButton.IsEnabled = currentEditor != null && flag && this.currentEditor.Type == DriveProgrammingEditorType.TextEditor;
            this.transformAllToFlowchartButton.IsEnabled = flag && this.HasEditorOfType(DriveProgrammingEditorType.TextEditor);
            this.transformFlowchartToTextButton.IsEnabled = currentEditor != null && flag && this.currentEditor.Type == DriveProgrammingEditorType.FlowchartEditor;
            this.transformAllToTextButton.IsEnabled = flag && this.HasEditorOfType(DriveProgrammingEditorType.FlowchartEditor);

        }


        /// <summary> Enable undo-redo buttons. </summary>
        private void EnableUndoRedoButtons()
        {
            IDriveProgrammingEditor editor = this.CurrentEditor;
            // ExecuteCommand with CanUndo/CanRedo is used as a query; its bool result drives the
            // button state.
            this.undoButton.IsEnabled = editor != null && !readOnly && editor.ExecuteCommand(DiagramCommands.CanUndo);
            this.redoButton.IsEnabled = editor != null && !readOnly && editor.ExecuteCommand(DiagramCommands.CanRedo);
        }

        /// <summary> Query if this object has editor. </summary>
        /// <param name="type"> The type. </param>
        /// <returns>Has editor of type.</returns>
        private bool HasEditorOfType(DriveProgrammingEditorType type)
        {
            // Only editors open in the document pane are checked; every pane item is cast to
            // IDriveProgrammingEditor.
            foreach (IDriveProgrammingEditor item in this.MainDocumentPane.Items)
            {
                if (item.Type == type)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary> Query if this object can delete tab. </summary>
        /// <returns>True if it succeeds, false if it fails.</returns>
        private bool CanDeleteTab()
        {
            // A task can be deleted only while more than one task exists, so the last task always
            // stays. Subroutines can always be deleted unless read-only.
            return !this.readOnly && this.CurrentEditor != null && (this.CurrentEditor.ProgramUnit.IsSubroutine || this.TaskCount > 1);
        }

        /// <summary> Event queue for all listeners interested in MenuItemClick events. </summary>
        /// <param name="sender"> The sender. </param>
        /// <param name="e">      Event information to send to registered event handlers. </param>
        private void ShowIconAndTextMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                this.DetailLevel = FlowchartDetail.IconAndText;
            }
            catch (Exception ex)
            {
                this.LogException(ex);
            }
        }

        /// <summary> Align left button click. </summary>
        /// <param name="sender"> Source of the event. </param>
        /// <param name="e">      Event information. </param>
        private void AlignLeftButtonClick(object sender, RoutedEventArgs e)
        {
            if (this.CurrentEditor.Type == DriveProgrammingEditorType.TextEditor)
            {
                return;
            }

            this.ExecuteCommand(StandardCommands.AlignLeft);
        }

        /// <summary> Align middle x button click. </summary>
        /// <param name="sender"> Source of the event. </param>
        /// <param name="e">      Event information. </param>
        private void AlignMidXButtonClick(object sender, RoutedEventArgs e)
        {
            if (this.CurrentEditor.Type == DriveProgrammingEditorType.TextEditor)
            {
                return;
            }

            this.ExecuteCommand(StandardCommands.AlignHorizontalCenters);
        }

        /// <summary> Align right button click. </summary>
        /// <param name="sender"> Source of the event. </param>
        /// <param name="e">      Event information. </param>
        private void AlignRightButtonClick(object sender, RoutedEventArgs e)
        {
            if (this.CurrentEditor.Type == DriveProgrammingEditorType.TextEditor)
            {
                return;
            }

            this.ExecuteCommand(StandardCommands.AlignRight);
        }

        /// <summary> Align top button click. </summary>
        /// <param name="sender"> Source of the event. </param>
        /// <param name="e">      Event information. </param>
        private void AlignTopButtonClick(object sender, RoutedEventArgs e)
        {
            if (this.CurrentEditor.Type == DriveProgrammingEditorType.TextEditor)
            {
                return;
            }

            this.ExecuteCommand(StandardCommands.AlignTop);
        }

        /// <summary> Align middle y button click. </summary>
        /// <param name="sender"> Source of the event. </param>
        /// <param name="e">      Event information. </param>
        private void AlignMidYButtonClick(object sender, RoutedEventArgs e)
        {
            if (this.CurrentEditor.Type == DriveProgrammingEditorType.TextEditor)
            {
                return;
            }

            this.ExecuteCommand(StandardCommands.AlignVerticalCenters);
        }

        /// <summary> Align bottom button click. </summary>
        /// <param name="sender"> Source of the event. </param>
        /// <param name="e">      Event information. </param>
        private void AlignBottomButtonClick(object sender, RoutedEventArgs e)
        {
            if (this.CurrentEditor.Type == DriveProgrammingEditorType.TextEditor)
            {
                return;
            }

            this.ExecuteCommand(StandardCommands.AlignBottom);
        }

        /// <summary> Auto arrange button click. </summary>
        /// <param name="sender"> Source of the event. </param>
        /// <param name="e">      Event information. </param>
        private void AutoArrangeButtonClick(object sender, RoutedEventArgs e)
        {
            if (this.CurrentEditor.Type == DriveProgrammingEditorType.TextEditor)
            {
                return;
            }

            this.ExecuteCommand(DiagramCommands.AutoArrange);
        }

        /// <summary> Vertical orientation menu item click. </summary>
        /// <param name="sender"> Source of the event. </param>
        /// <param name="e">      Event information. </param>
        private void VerticalOrientationMenuItemClick(object sender, RoutedEventArgs e)
        {
            this.DiagramFlow = FlowchartDirection.TopToBottom;
        }

        /// <summary> Horizontal orientation menu item click. </summary>
        /// <param name="sender"> Source of the event. </param>
        /// <param name="e">      Event information. </param>
        private void HorizontalOrientationMenuItemClick(object sender, RoutedEventArgs e)
        {
            this.DiagramFlow = FlowchartDirection.LeftToRight;
        }

        /// <summary> Show contacts button click. </summary>
        /// <param name="sender"> Source of the event. </param>
        /// <param name="e">      Event information. </param>
        private void ShowContactsButtonClick(object sender, RoutedEventArgs e)
        {
            this.ShowContacts = !ShowContacts;
        }

        /// <summary> Show grid button click. </summary>
        /// <param name="sender"> Source of the event. </param>
        /// <param name="e">      Event information. </param>
        private void ShowGridButtonClick(object sender, RoutedEventArgs e)
        {
            this.ShowGrid = !ShowGrid;
        }

        /// <summary> Show icon only menu item click. </summary>
        /// <param name="sender"> Source of the event. </param>
        /// <param name="e">      Event information. </param>
        private void ShowIconOnlyMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                this.DetailLevel = FlowchartDetail.IconOnly;
            }
            catch (Exception ex)
            {
                this.LogException(ex);
            }
        }

        /// <summary> Show name icon and arguments menu item click. </summary>
        /// <param name="sender"> Source of the event. </param>
        /// <param name="e">      Event information. </param>
        private void ShowNameIconAndArgumentsMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                this.DetailLevel = FlowchartDetail.All;
            }
            catch (Exception ex)
            {
                this.LogException(ex);
            }
        }

        /// <summary> Show text only menu item click. </summary>
        /// <param name="sender"> Source of the event. </param>
        /// <param name="e">      Event information. </param>
        private void ShowTextOnlyMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                this.DetailLevel = FlowchartDetail.TextOnly;
            }
            catch (Exception ex)
            {
                this.LogException(ex);
            }
        }

        /// <summary> Drive programming module editor compilation result selected changed. </summary>
        /// <param name="sender"> Source of the event. </param>
        /// <param name="e">      Compilation result selected event information. </param>
        private void DriveProgrammingModuleEditorCompilationResultSelectedChanged(object sender, CompilationResultSelectedEventArgs e)
        {
            if (this.compilationResult == null)
            {
                return;
            }

            // A row index of -1 means no row is selected.
            if (e.RowIndex == -1)
            {
                return;
            }

            // This bound means the loop below always reaches the requested row, so compileResult
            // is not null after it.
            if (e.RowIndex >= this.compilationResult.Count)
            {
                return;
            }

            int rowCount = 0;
            ICACompilationResult compileResult = null;

            // The row is located by walking the results in order, counting positions.
            foreach (ICACompilationResult compRes in this.compilationResult)
            {
                if (rowCount == e.RowIndex)
                {
                    compileResult = compRes;
                    break;
                }

                rowCount++;
            }

            foreach (IDriveProgrammingEditor t in this.MainDocumentPane.Items)
            {
                // Only the first editor whose unit number matches is shown; the search stops at
                // the break below.
                if (t.ProgramUnit.UnitNumber == compileResult.UnitNumber)
                {
                    this.MainDocumentPane.SelectedItem = t;

                    if (compileResult is TextCompilationResult &&
                        ((IDriveProgrammingEditor)this.MainDocumentPane.SelectedItem).Type == DriveProgrammingEditorType.TextEditor)
                    {
                        TextEditorDocument editor = (TextEditorDocument)this.MainDocumentPane.SelectedItem;

                        if (compileResult is TextCompilationResult)
                        {
                            TextCompilationResult textCompileResult = (TextCompilationResult)compileResult;
                            // A line of 0 or less carries no text position, so the editor is shown
                            // without moving the caret.
                            if (textCompileResult.Line > 0)
                            {
                                try
                                {
                                    editor.TextEditor.ScrollToLine(textCompileResult.Line);
                                    // The caret goes to the first character of the error line,
                                    // taken from the document's 1-based line numbering.
                                    editor.TextEditor.CaretOffset = editor.TextEditor.Document.GetLineByNumber(textCompileResult.Line).Offset;
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }

                        editor.TextEditor.Focus();
                        DependencyObject scope = FocusManager.GetFocusScope(editor.TextEditor); // dependency object to get scope
                        // If Focus() left no logical focus in the scope, the editor is set as the
                        // focused element so keyboard input reaches it.
                        if (FocusManager.GetFocusedElement(scope) == null)
                        {
                            FocusManager.SetFocusedElement(scope, editor.TextEditor);
                        }
                    }
                    break;
                }
            }
        }

        /// <summary> Find replace dialog search scope changed. </summary>
        /// <param name="sender"> Source of the event. </param>
        /// <param name="e">      Event information. </param>
        private void FindReplaceDialogSearchScopeChanged(object sender, SearchScopeEventArgs e)
        {
            SearchScope newScope = e.NewSearchScope;

            if (newScope != SearchScope.AllTabs)
            {
                return;
            }

            // A filter of -1 removes the unit filter whenever the search scope switches to all
            // tasks; other scopes leave the filter unchanged.
            this.CompilationUnitFilter = -1;
        }

        private void DriveProgrammingModuleEditorKeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.F5)
            {
                // Shift+F5 (either Shift key) stops and plain F5 starts; Start and Stop check
                // their own button states.
                if (Keyboard.IsKeyDown(Key.RightShift) || Keyboard.IsKeyDown(Key.LeftShift))
                {
                    this.Stop();
                    return;
                }

                this.Start();
            }
        }

        /// <summary> Window procedure. </summary>
        /// <param name="hwnd">       The window. </param>
        /// <param name="msg">        The message. </param>
        /// <param name="paramFirst"> The parameter first. </param>
        /// <param name="paramTwo">   The parameter two. </param>
        /// <param name="handled">    [in,out] if non-null, the handled. </param>
        /// <returns>A System.IntPtr.</returns>
        public IntPtr WndProc(IntPtr hwnd, int msg, IntPtr paramFirst, IntPtr paramTwo, ref bool handled)
        {
            // Only key-up of F6 is acted on here. The method always returns zero and never sets
            // handled, so the message still reaches other handlers.
            if (msg == WMKEYUP)
            {
                // The last key released is kept in keyUp.
                this.keyUp = System.Windows.Input.KeyInterop.KeyFromVirtualKey(paramFirst.ToInt32());

                if (this.keyUp == System.Windows.Input.Key.F6)
                {
                    this.DoCompile();
                }
            }

            return new IntPtr(0);
        }

        /// <summary> Font selector selection changed. </summary>
        /// <param name="sender"> Source of the event. </param>
        /// <param name="e">      Event information. </param>
        private void FontSelectorSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            foreach (IDriveProgrammingEditor editor in this.Editors)
            {
                TextEditorDocument textEditorDocument = editor as TextEditorDocument;
                // Only text editors take the font, and nothing changes when the first added item
                // is null.
                if (textEditorDocument != null && !((e.AddedItems[0] == null)))
                {
                    textEditorDocument.TextEditor.FontFamily = new System.Windows.Media.FontFamily(e.AddedItems[0].ToString());
                }
            }
        }

        /// <summary> Constructor. </summary>
        public DriveProgrammingModuleEditor()
        {
            this.InitializeComponent();
            // KeyUp is attached here, so F5 and Shift+F5 work wherever the control receives key
            // events.
            this.KeyUp += new System.Windows.Input.KeyEventHandler(this.DriveProgrammingModuleEditorKeyUp);
        }

        /// <summary> Refresh this object. </summary>
        public void Refresh()
        {
            // Any editor that is not a flowchart is treated as a TextEditorDocument.
            if (this.CurrentEditor.Type == DriveProgrammingEditorType.FlowchartEditor)
            {
                ((FlowchartDocument)this.CurrentEditor).FlowchartEditor.Refresh();
            }
            else
            {
                ((TextEditorDocument)this.CurrentEditor).RefreshErrorLineLayer();
            }
        }

        /// <summary> Executes the program command operation. </summary>
        public void OnProgramChanged()
        {
            // Changes raised while a module or XML is loading are ignored, so loading does not
            // discard compiled bytecode.
            if (this.loadingModule || this.loadingXml)
            {
                return;
            }

            if (this.functionManager != null)
            {
                // Any edit invalidates the compiled bytecode, so the program must be compiled
                // again.
                this.functionManager.ClearBytecode();
            }

            this.EnableUndoRedoButtons();
        }

        /// <summary> Executes the close task operation. </summary>
        /// <returns>true if it succeeds, otherwise false</returns>
        public virtual bool OnClose()
        {
            this.UnselectAll();
            // The access-enabled flag is turned off on close only when an access code exists;
            // RefreshWorkspace then writes it to the module.
            if (!string.IsNullOrEmpty(this.DriveProgrammingAccessCode))
            {
                this.DriveProgrammingIsEnabled = false;
            }

            this.RefreshWorkspace();
            return true;
        }

        /// <summary> Trace. </summary>
        /// <param name="pars"> The pars. </param>
        public void Trace(ICollection<ICAParameter> pars)
        {
            try
            {
                if (this.Running && this.FunctionManager != null)
                {
                    // Text editors are cleared before the new trace is applied, so stale markers
                    // from units no longer reported do not stay shown.
                    foreach (IDriveProgrammingEditor editor in Editors)
                    {
                        if (editor.Type == DriveProgrammingEditorType.TextEditor)
                            editor.UpdateTraceInfo(null);
                    }

                    // Trace is only queried while running with a function manager. Any failure is
                    // logged rather than thrown to the caller.
                    ICollection<ICAProgramTraceInfo> traceInfos = this.FunctionManager.Trace(pars);

                    foreach (ICAProgramTraceInfo info in traceInfos)
                    {
                        // Inactive tasks are skipped, so their editors keep whatever was set
                        // above.
                        if (info.Status != TasksStatusInfo.Inactive)
                        {
                            // info.Task is compared against a running count of non-subroutine
                            // editors in Editors order; subroutines do not advance the count.
                            int rowNum = 0;
                            foreach (IDriveProgrammingEditor editor in Editors)
                            {
                                if (!editor.ProgramUnit.IsSubroutine)
                                {
                                    if (rowNum == info.Task)
                                    {
                                        break;
                                    }
                                    rowNum++;
                                }
                                if (rowNum == info.Task)
                                {
                                    editor.UpdateTraceInfo(info);
                                }
                            }
                        }

                    }
                }

            }
            catch (Exception e)
            {
                this.LogException(e);
            }
        }

        /// <summary> Gets the function name table. </summary>
        /// <param name="task"> The task. </param>
        /// <returns>   The function name table. </returns>
        public ReadOnlyCollection<ICAOption> GetFunctionNameTable(ICAProgramUnit task)
        {
            // A subroutine uses its parent's number, so siblings are listed. For example,
            // subroutine 7 under task 2 lists every unit whose parent is 2, including itself.
            int unitNumber = task.IsSubroutine ? task.ParentUnitNumber : task.UnitNumber;

            List<ICAOption> list = new List<ICAOption>();

            foreach (IDriveProgrammingEditor item in Editors)
            {
                // Tasks themselves are included only if their ParentUnitNumber equals unitNumber.
                if (item.ProgramUnit.ParentUnitNumber == unitNumber)
                {
                    list.Add(new SubroutineOption(item.ProgramUnit.UnitNumber, item.ProgramUnit.Name));
                }
            }

            return new ReadOnlyCollection<ICAOption>(list);
        }

        /// <summary> Prints this object. </summary>
        public void Print()
        {
            this.ExecuteCommand(DiagramCommands.Print);
        }

        /// <summary> Print preview. </summary>
        public void PrintPreview()
        {
            this.ExecuteCommand(DiagramCommands.PrintPreview);
        }

        /// <summary> Find dialog. </summary>
        public void FindDialog()
        {
            // Find is only offered for text editors; flowcharts do nothing here.
            if (this.CurrentEditor.Type == DriveProgrammingEditorType.TextEditor)
            {
                ((TextEditorDocument)this.CurrentEditor).OnFindInText();
            }
        }

        /// <summary> Cut this object. </summary>
        public void Cut()
        {
            this.ExecuteCommand(StandardCommands.Cut);
        }

        /// <summary> Copies this object. </summary>
        public void Copy()
        {
            this.ExecuteCommand(StandardCommands.Copy);
        }

        /// <summary> Pastes this object. </summary>
        public void Paste()
        {
            this.ExecuteCommand(StandardCommands.Paste);
        }

        /// <summary> Deletes this object. </summary>
        public void Delete()
        {
            this.ExecuteCommand(StandardCommands.Delete);
        }

        /// <summary> Select all. </summary>
        public void SelectAll()
        {
            this.ExecuteCommand(StandardCommands.SelectAll);
        }

        /// <summary> Unselect all. </summary>
        public void UnselectAll()
        {
            this.ExecuteCommand(DiagramCommands.UnselectAll);
        }

        /// <summary> Undoes this object. </summary>
        public void Undo()
        {
            this.ExecuteCommand(StandardCommands.Undo);
        }

        /// <summary> Redoes this object. </summary>
        public void Redo()
        {
            this.ExecuteCommand(StandardCommands.Redo);
        }

        /// <summary> Zoom in. </summary>
        public void ZoomIn()
        {
            // Zoom applies only to flowchart editors.
            if (this.CurrentEditor.Type != DriveProgrammingEditorType.FlowchartEditor)
            {
                return;
            }

            this.ExecuteCommand(DiagramCommands.ZoomIn);
        }

        /// <summary> Zoom out. </summary>
        public void ZoomOut()
        {
            if (this.CurrentEditor.Type != DriveProgrammingEditorType.FlowchartEditor)
            {
                return;
            }

            this.ExecuteCommand(DiagramCommands.ZoomOut);
        }

        /// <summary>Enable with selected text</summary>
        /// <param name="selectedText">If selected text</param>
        public void EnableWithSelection(bool selectedText)
        {
            this.incrementIndentationButton.IsEnabled = selectedText;
            this.decrementIndentationButton.IsEnabled = selectedText;
            this.commentSelectiontButton.IsEnabled = selectedText;
            this.uncommentSelectiontButton.IsEnabled = selectedText;
            this.cutButton.IsEnabled = selectedText;
            this.copyButton.IsEnabled = selectedText;
        }


        /// <summary>Start the program engine</summary>
        public void Start()
        {
            try
            {
                // The button state is the gate, so the F5 shortcut follows the same rule as the
                // button: online and not already running.
                if (!this.startButton.IsEnabled
                    || this.functionManager == null)
                {
                    return;
                }
                if (!functionManager.HasDriveProgram)
                {
                    // Starting requires a program already on the drive; without one the user is
                    // told and nothing else runs.
                    CXDriveMessageBoxDialog.Show(
                   new WinFormWpfInteropWindow(this),
                   StringResources.DriveProgrammingEditor_StartProgramNotDownloadedError,
                   StringResources.DriveProgrammingEditor_StartText,
                   System.Windows.Forms.MessageBoxButtons.OK,
                   System.Windows.Forms.MessageBoxIcon.Exclamation,
                   System.Windows.Forms.MessageBoxDefaultButton.Button1,
                   0);
                    return;
                }

                string password = null;
                bool transferAllowed = functionManager.PasswordManager.TransferAllowed;
                bool hasPasswordInDevice = functionManager.PasswordManager.HasPasswordInDevice;
                // The device password is only cleared when transfer is not allowed and the device
                // holds a password. Otherwise password stays null and Compare gets null.
                if (!transferAllowed && hasPasswordInDevice)
                {
                    password = functionManager.PasswordManager.PasswordAsString;
                    // The stored password is tried first; the dialog appears only if the device
                    // rejects it.
                    bool cleared = functionManager.PasswordManager.ClearDevicePassword(password);
                    if (!cleared)
                    {
                        ProgramPasswordDialog dialog = new ProgramPasswordDialog();
                        dialog.Operation = ProgramPasswordDialogOperation.ClearDevice;
                        // The dialog works on a wrapper around the manager, and the password the
                        // user typed is read back from that wrapper afterwards.
                        ICAProgramPasswordManager passwordManager = new DeviceProgramPasswordManager(functionManager.PasswordManager);
                        dialog.SetPasswordManager(passwordManager);
                        dialog.HelpButtonPressed += this.DialogsHelpButtonClick;
                        if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
                        {
                            // Cancelling the password dialog cancels the whole start.
                            return;
                        }
                        password = passwordManager.PasswordAsString;
                    }
                }

                if (this.EnableProgramComparison)
                {
                    ProgramsComparisonResult comparisonResult = functionManager.Compare(password);
                    // Equal data and program starts at once, a program mismatch blocks the start,
                    // and a data-only mismatch asks the user. Any other result falls through and
                    // starts.
                    switch (comparisonResult)
                    {
                        case ProgramsComparisonResult.EqualDataAndProgram:
                            break;

                        case ProgramsComparisonResult.DiffersInProgram:
                            CXDriveMessageBoxDialog.Show(
                           new WinFormWpfInteropWindow(this),
                           StringResources.DriveProgrammingEditor_StartProgramDiffers,
                           StringResources.DriveProgrammingEditor_StartText,
                           System.Windows.Forms.MessageBoxButtons.OK,
                           System.Windows.Forms.MessageBoxIcon.Exclamation,
                           System.Windows.Forms.MessageBoxDefaultButton.Button1,
                           0);
                            return;

                        case ProgramsComparisonResult.DiffersInData:
                            System.Windows.Forms.DialogResult result = CXDriveMessageBoxDialog.Show(
                            new WinFormWpfInteropWindow(this),
                            StringResources.DriveProgrammingEditor_StartProgramDataDiffers,
                            StringResources.DriveProgrammingEditor_StartText,
                            System.Windows.Forms.MessageBoxButtons.YesNo,
                            System.Windows.Forms.MessageBoxIcon.Exclamation,
                            System.Windows.Forms.MessageBoxDefaultButton.Button1,
                            0);
                            if (result == System.Windows.Forms.DialogResult.No)
                            {
                                return;
                            }
                            break;
                    }
                }
                // Trace is started before execution, and Stop undoes them in reverse order.
                this.functionManager.StartTrace();
                this.functionManager.StartExecution();
                // Running is set only after both calls return. An exception is only logged, so
                // Running keeps its old value.
                this.Running = true;
            }
            catch (Exception e)
            {
                this.LogException(e);
            }
        }


        /// <summary>Stop the program engine</summary>
        public void Stop()
        {
            try
            {
                // Stop is enabled whenever the drive is online, so this gate does not require
                // Running to be true.
                if (!this.stopButton.IsEnabled
                    || this.functionManager == null)
                {
                    return;
                }

                FunctionManager.StopExecution();
                FunctionManager.StopTrace();
                this.Running = false;

                // Trace markers are cleared in every editor, not just text editors, once execution
                // stops.
                foreach (IDriveProgrammingEditor editor in Editors)
                {
                    editor.UpdateTraceInfo(null);
                }
            }
            catch (Exception e)
            {
                this.LogException(e);
            }
        }

        /// <summary>Refresh Workspace</summary>
        public void RefreshWorkspace()
        {
            ICAModule module = this.Module;
            // Editor state is copied into the module before the workspace is repainted from it.
            module.DriveProgramAccessCode = this.DriveProgrammingAccessCode;
            module.DriveProgramAccessEnabled = this.DriveProgrammingIsEnabled;
            module.ProgramNumber = this.FunctionManager.ProgramNumber;
            this.functionManager.RepaintWorkspace(module);
        }

        /// <summary>Determines if selected text contains a subroutine as one of the selected words</summary>
        /// <param name="selectedText">The selected text</param>
        /// <returns>Is the subroutine name</returns>
        public bool IsSubroutine(string selectedText)
        {
            // Splitting is on single spaces only, and names match without regard to case. Any word
            // that names a subroutine of any task returns true.
            foreach (string wordName in selectedText.Split(' '))
            {
                foreach (IDriveProgrammingEditor program in Editors)
                {
                    if (program.ProgramUnit.IsSubroutine && program.ProgramUnit.Name.Equals(wordName, StringComparison.OrdinalIgnoreCase))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>Executes the move to subroutine</summary>
        /// <param name="subroutineName">Name of the subroutine to move</param>
        /// <param name="taskNumber">Task number containing subroutine</param>
        /// <returns>Successful result</returns>
        public bool MoveToSubroutine(string subroutineName, int taskNumber)
        {
            // Check loaded documents/editors
            foreach (IDriveProgrammingEditor program in MainDocumentPane.Items)
            {
                if (program.ProgramUnit.IsSubroutine && program.ProgramUnit.ParentUnitNumber == taskNumber
                    && program.ProgramUnit.Name.Equals(subroutineName, StringComparison.OrdinalIgnoreCase))
                {
                    MainDocumentPane.SelectedItem = program;
                    // Text editors put the caret at the start; flowcharts are only selected.
                    if (program.Type == DriveProgrammingEditorType.TextEditor)
                    {
                        ((TextEditorDocument)MainDocumentPane.SelectedItem).SetCaretToStartPosition();
                    }
                    return true;
                }
            }

            foreach (IDriveProgrammingEditor program in Editors)
            {
                if (program.ProgramUnit.IsSubroutine && program.ProgramUnit.ParentUnitNumber == taskNumber
                    && program.ProgramUnit.Name.Equals(subroutineName))
                {
                    // An editor found only in Editors is added to the pane before it is selected.
                    MainDocumentPane.Items.Add(program);
                    MainDocumentPane.SelectedItem = program;
                    if (program.Type == DriveProgrammingEditorType.TextEditor)
                    {
                        ((TextEditorDocument)MainDocumentPane.SelectedItem).SetCaretToStartPosition();
                    }
                    return true;
                }
            }
            return false;
        }
    }
}
