/*
 * Manages the tabs of the drive programming editor. Each tab is a text or flowchart editor for one
 * program unit: either a task, or a subroutine tied to its task through ParentUnitNumber. New
 * units get a unit number and a unique name, and AddTab places subroutine tabs after their
 * parent's group while tasks go at the end. Renames and name checks relabel the affected headers,
 * since a subroutine header combines the parent task name with its own name, and they notify
 * sibling and parent editors through UpdateSubroutineInEditors. Deletion takes a task's
 * subroutines with it, asks for confirmation unless deletingAllTabs is set, and keeps
 * realTabPages, MainDocumentPane and the compilation unit filter in step.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Xsl;
using System.Xml.Serialization;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Windows.Media.Animation;
using Omron.Common.CXDrive.Resources;
using Omron.Controls.Flowchart;
using Omron.Controls.Flowchart.Elements;
using Omron.Controls.TextEditor;
using Omron.Drives.Dialogs;
using Omron.Drives.FunctionBlocks;
using Omron.Drives.FunctionBlocks.TextEditor;
using Omron.Drives.Views;
using Omron.Common.DataModel;
using Omron.Controls.TextEditor.SnippetsFolding;
using Omron.Controls.DiagramEditor;

using SplitButtonBlock = Wpf.SplitButtonControl.Block;
using SplitButtonMenuItem = Wpf.SplitButtonControl.SplitButtonMenuItem;
using SplitButtonMenuItemBlock = Wpf.SplitButtonControl.SplitButtonMenuItemBlock;

namespace Omron.Controls.DriveProgrammingEditor
{
    /// <summary>
    /// Interaction logic for Editor.xaml
    /// </summary>
    public partial class DriveProgrammingModuleEditor : UserControl, IDisposable, INotifyPropertyChanged
    {
        #region Public Functions
        /// <summary>
        /// Translate the UI.
        /// </summary>
        public void Translate()
        {
            // Drive programming editor.
            newTabButton.Content = StringResources.DriveProgrammingEditor_NewTabText;
            // Every caption comes from StringResources, so calling this again after the resource
            // culture changes relabels the toolbar, menus and tooltips in place.
            newTabButton.ToolTip = StringResources.DriveProgrammingEditor_NewTabText;
            MenuItemNewTextEditorTask.Header = StringResources.DriveProgrammingEditor_NewTaskText;
            MenuItemNewFlowchartTask.Header = StringResources.DriveProgrammingEditor_NewTaskFlowchart;
            MenuItemNewTextEditorSubroutine.Header = StringResources.DriveProgrammingEditor_NewSubroutineText;
            MenuItemNewFlowchartSubroutine.Header = StringResources.DriveProgrammingEditor_NewSubroutineFlowchart;
            renameButton.ToolTip = StringResources.DriveProgrammingEditor_RenameCurrentTask;
            deleteTabButton.ToolTip = StringResources.DriveProgrammingEditor_DeleteCurrentTask;
            transformTextToFlowchartButton.ToolTip = StringResources.DriveProgrammingEditor_ConvertTextToFlowchart;
            transformAllToFlowchartButton.ToolTip = StringResources.DriveProgrammingEditor_ConvertAllToFlowchart;
            transformFlowchartToTextButton.ToolTip = StringResources.DriveProgrammingEditor_ConvertFlowchartToText;
            transformAllToTextButton.ToolTip = StringResources.DriveProgrammingEditor_ConvertAllToText;
            undoButton.ToolTip = StringResources.DriveProgrammingEditor_UndoText;
            redoButton.ToolTip = StringResources.DriveProgrammingEditor_RedoText;
            cutButton.ToolTip = StringResources.DriveProgrammingEditor_CutText;
            copyButton.ToolTip = StringResources.DriveProgrammingEditor_CopyText;
            pasteButton.ToolTip = StringResources.DriveProgrammingEditor_PasteText;
            findButton.ToolTip = StringResources.DriveProgrammingEditor_FindText;
            replaceButton.ToolTip = StringResources.DriveProgrammingEditor_ReplaceText;
            incrementIndentationButton.ToolTip = StringResources.DriveProgrammingEditor_IndentIncrementText;
            decrementIndentationButton.ToolTip = StringResources.DriveProgrammingEditor_IndentDecrementText;
            autoformatButton.ToolTip = StringResources.DriveProgrammingEditor_IndentAutoText;
            commentSelectiontButton.ToolTip = StringResources.DriveProgrammingEditor_CommentText;
            uncommentSelectiontButton.ToolTip = StringResources.DriveProgrammingEditor_UnCommentText;
            uploadButton.ToolTip = StringResources.DriveProgrammingEditor_UploadText;
            downloadButton.ToolTip = StringResources.DriveProgrammingEditor_DownloadText;
            compileButton.ToolTip = StringResources.DriveProgrammingEditor_CompileText;
            startButton.ToolTip = StringResources.DriveProgrammingEditor_StartText;
            stopButton.ToolTip = StringResources.DriveProgrammingEditor_StopText;
            zoomInButton.ToolTip = StringResources.DriveProgrammingEditor_ZoomInText;
            zoomOutButton.ToolTip = StringResources.DriveProgrammingEditor_ZoomOutText;
            zoomResetButton.ToolTip = StringResources.DriveProgrammingEditor_ZoomResetText;
            selectModeButton.ToolTip = StringResources.DriveProgrammingEditor_SelectMode;
            panModeButton.ToolTip = StringResources.DriveProgrammingEditor_PanMode;
            alignLeftButton.ToolTip = StringResources.DriveProgrammingEditor_AlignLeftText;
            alignMidXButton.ToolTip = StringResources.DriveProgrammingEditor_AlignMidXText;
            alignRightButton.ToolTip = StringResources.DriveProgrammingEditor_AlignRightText;
            alignTopButton.ToolTip = StringResources.DriveProgrammingEditor_AlignTopText;
            alignMidYButton.ToolTip = StringResources.DriveProgrammingEditor_AlignMidYText;
            alignBottomButton.ToolTip = StringResources.DriveProgrammingEditor_AlignBottomText;
            orientationDropDownButton.Content = StringResources.DriveProgrammingEditor_OrientationText;
            orientationDropDownButton.ToolTip = StringResources.DriveProgrammingEditor_OrientationTooltip;
            horizontalOrientation.Header = StringResources.DriveProgrammingEditor_HorizontalOrientationText;
            verticalOrientation.Header = StringResources.DriveProgrammingEditor_VerticalOrientationText;
            autoArrangeButton.ToolTip = StringResources.DriveProgrammingEditor_ArrangeText;
            tgBtnShowContacts.ToolTip = StringResources.DriveProgrammingEditor_ShowContactsText;
            tgBtnShowGrid.ToolTip = StringResources.DriveProgrammingEditor_ShowGrid;
            showDropDownButton.Content = StringResources.DriveProgrammingEditor_Show;
            showDropDownButton.ToolTip = StringResources.DriveProgrammingEditor_ShowTooltip;
            showTextOnlyMenuItem.Header = StringResources.DriveProgrammingEditor_TextOnly;
            showIconOnlyMenuItem.Header = StringResources.DriveProgrammingEditor_IconOnly;
            showIconAndTextMenuItem.Header = StringResources.DriveProgrammingEditor_IconAndText;
            showNameIconAndArgumentsMenuItem.Header = StringResources.DriveProgrammingEditor_NameIconAndArguments;
            pwdButton.ToolTip = StringResources.DriveProgrammingEditor_LockTooltip;
            helpButton.ToolTip = StringResources.DriveProgrammingEditor_HelpTooltip;
            programNumberButton.ToolTip = StringResources.DriveProgrammingEditor_ProgramNumbertip;
        }

        /// <summary>
        /// Display help.
        /// </summary>
        public void DisplayHelp()
        {
            // The argument picks the help topic for this editor; ShowHelp is given no other
            // context.
            ShowHelp(535);
        }
        #endregion

        #region IDisposable Members
        public void Dispose()
        {
            // Standard dispose pattern: the shared Dispose(bool) overload does the release with
            // the managed flag set.
            Dispose(true);
            // Suppressing finalization keeps the release work from running a second time from a
            // finalizer.
            GC.SuppressFinalize(this);
        }
        #endregion

        #region Private Functions
        /// <summary>
        /// Checks if the name of the program unit (task or sub-routine) is valid and updates it if not.
        /// </summary>
        /// <param name="editor">The editor which contains the program unit.</param>
        internal void CheckProgramUnitName(IDriveProgrammingEditor editor)
        {
            // The old name is kept apart from checkName so that RenameProgramUnit can later be
            // given both the previous and the corrected name.
            string oldProgramUnitName = editor.ProgramUnit.Name;
            string programUnitName = editor.ProgramUnit.Name;
            string checkName = programUnitName;

            // A valid name starts with a letter or underscore and continues with letters, digits,
            // underscores, parentheses or hyphens. Only names that fail this test are repaired, so
            // a name such as "a-b" passes unchanged.
            if (!System.Text.RegularExpressions.Regex.IsMatch(checkName, "^[_a-zA-Z][_a-zA-Z0-9()\\-]*$"))
            {
                // An empty name becomes "_" before the first character is read, so the digit test
                // below always has a character to look at.
                if (checkName.Length == 0)
                {
                    checkName = "_";
                }

                // Example: "2a+b" becomes "_2a+b" here, then "_2aplusb" after the symbol
                // replacements, and the final regex leaves it as it is.
                if (char.IsDigit(checkName.ToCharArray(0, 1)[0]))
                {
                    checkName = "_" + checkName;
                }

                // Replacements for plus and minus symbols.
                checkName = checkName.Replace("+", "plus");
                // This replacement runs only for names that already failed the pattern, because a
                // hyphen on its own is allowed by the test above.
                checkName = checkName.Replace("-", "minus");

                // Replace all the unvalid characters with "_" (allowed are Characters, underscore, numbers and parentheses).
                checkName = System.Text.RegularExpressions.Regex.Replace(checkName, "[^_a-zA-Z0-9()\\-]", "_");
            }

            // The reserved word check runs for every name, valid or repaired. The comparison
            // ignores case, so "If" also matches a reserved token such as "IF".
            if (functionManager.CompilationManager != null && functionManager.CompilationManager.ReservedWords != null)
            {
                foreach (ReservedWord reservedWord in functionManager.CompilationManager.ReservedWords)
                {
                    if (checkName.Equals(reservedWord.Token, StringComparison.InvariantCultureIgnoreCase))
                    {
                        // An underscore is added for each match and the loop keeps going. If the
                        // extended name equals a later reserved token, it gets another underscore.
                        checkName += "_";
                    }
                }
            }

            // Nothing below runs when the name is already acceptable. A corrected name sets
            // renamedTabs, adds a warning to a flowchart, relabels the tab and renames the unit.
            if (editor.ProgramUnit.Name != checkName)
            {
                this.renamedTabs = true;
                // A subroutine's header is built from the current task's name, so the clash check
                // compares full headers and not bare unit names.
                string newTabName = editor.ProgramUnit.IsSubroutine ? GetSubroutineTabName(GetCurrentTask().Name, checkName) : checkName;

                // Each clash adds one more underscore, so "Task01" next to an existing "Task01_"
                // tab ends up as "Task01__".
                while (TabExist(newTabName))
                {
                    checkName += "_";
                    newTabName = editor.ProgramUnit.IsSubroutine ? GetSubroutineTabName(GetCurrentTask().Name, checkName) : checkName;
                }

                switch (editor.Type)
                {
                    case DriveProgrammingEditorType.FlowchartEditor:
                        // A flowchart shows the forced rename as a warning on its first element. A
                        // text editor gets no marker.
                        FlowchartDocument flowchartDocumment = (FlowchartDocument)editor;
                        FlowchartElement flowchartElement = (FlowchartElement)flowchartDocumment.FlowchartEditor.GetFirstElement();
                        if (flowchartElement != null)
                        {
                            // The message is built from the unit's name before the change and the
                            // corrected name, because ProgramUnit.Name is not assigned until
                            // later.
                            flowchartElement.ErrorMessage = string.Format(Culture, StringResources.DriveProgrammingEditor_ElementInvalidNameWarning, editor.ProgramUnit.Name, checkName);
                            flowchartElement.WarningLevel = SeverityType.Warning;

                            if (Logger != null)
                            {
                                // A block number of -1 is logged as an empty value, so the text
                                // reads "Block  (name)" without a number.
                                int? control = flowchartElement.Block.BlockNumber;
                                string text = string.Format(CultureInfo.InvariantCulture, "Block {0} ({1})", control == -1 ? null : control, flowchartElement.Block.Name);
                                Logger.LogWarning(text, flowchartElement.ErrorMessage);
                            }
                        }
                        break;
                    case DriveProgrammingEditorType.TextEditor:
                        break;
                }

                if (editor.ProgramUnit.IsSubroutine)
                {
                    // For the header, the parent is looked up by ParentUnitNumber rather than
                    // taken from the current editor. That parent's editor must be open, or
                    // GetProgramUnit throws.
                    ICAProgramUnit parentTask = GetProgramUnit(editor.ProgramUnit.ParentUnitNumber);
                    string parentTaskName = parentTask.Name;
                    SetTabName((TabItem)editor, GetSubroutineTabName(parentTaskName, checkName));
                }
                else
                {
                    SetTabName((TabItem)editor, checkName);
                }

                // The unit is renamed before RenameProgramUnit. Editors that read the unit's name
                // during the update already see the new value, while the old name still arrives as
                // a parameter.
                editor.ProgramUnit.Name = checkName;

                RenameProgramUnit(editor, oldProgramUnitName, checkName);

                if (editor.Type == DriveProgrammingEditorType.FlowchartEditor)
                {
                    ((FlowchartDocument)editor).FlowchartEditor.Title = checkName;
                }
            }
        }

        /// <summary>
        /// Renames a program unit.
        /// </summary>
        /// <param name="renamedEditor">The editor to rename.</param>
        /// <param name="previousName">Previous name of the program unit.</param>
        /// <param name="newName">New name of the program unit.</param>
        internal void RenameProgramUnit(IDriveProgrammingEditor renamedEditor, string previousName, string newName)
        {
            // A null name on either side means there is nothing to propagate. DeleteTab relies on
            // this when it passes nulls to UpdateSubroutineInEditors, not to this method.
            if (previousName == null || newName == null)
            {
                return;
            }

            // The comparison is ordinal and case-sensitive, so a change of case alone still counts
            // as a rename.
            if (previousName.Equals(newName))
            {
                return;
            }

            if (renamedEditor.ProgramUnit.IsSubroutine)
            {
                // A renamed subroutine must be updated in the code of its parent task and its
                // sibling subroutines, which may call it by name.
                UpdateSubroutineInEditors(renamedEditor, previousName, newName);
            }
            else
            {
                // A renamed task only changes tab headers. Each of its subroutine tabs is
                // relabelled with the new task name in front of the unchanged subroutine name.
                foreach (TabItem editorItem in realTabPages)
                {
                    ICAProgramUnit programUnit = ((IDriveProgrammingEditor)editorItem).ProgramUnit;
                    if (programUnit.IsSubroutine && programUnit.ParentUnitNumber == renamedEditor.ProgramUnit.UnitNumber)
                    {
                        SetTabName(editorItem, GetSubroutineTabName(newName, programUnit.Name));
                    }
                }
            }

            // The editor's own header is rebuilt the same way AddTab builds it: parent task name
            // plus subroutine name for subroutines, or the bare name for tasks.
            string tabName = renamedEditor.ProgramUnit.IsSubroutine ? GetSubroutineTabName(GetProgramUnit(renamedEditor.ProgramUnit.ParentUnitNumber).Name, newName) : newName;

            SetTabName((TabItem)renamedEditor, tabName);

            // Refreshed last so that the workspace sees the final headers and names.
            RefreshWorkspace();
        }

        /// <summary>
        /// Updates the sub-routine of all text editors and flowchart editors.
        /// Changes/Renames the subroutine.
        /// </summary>
        /// <param name="renamedEditor">Editor of the subroutine.</param>
        /// <param name="previousName">Previous name of the subroutine.</param>
        /// <param name="newName">New name of the subroutine.</param>
        private void UpdateSubroutineInEditors(IDriveProgrammingEditor renamedEditor, string previousName, string newName)
        {
            // The renamed editor itself matches subroutineInThisTask, since it shares its own
            // parent, so it receives the update as well.
            foreach (IDriveProgrammingEditor editor in Editors)
            {
                bool subroutineInThisTask = editor.ProgramUnit.IsSubroutine && editor.ProgramUnit.ParentUnitNumber == renamedEditor.ProgramUnit.ParentUnitNumber;
                // A task editor qualifies only when its unit number equals the subroutine's parent
                // number. Other tasks are never touched.
                bool parentTaskForThisSubroutine = !editor.ProgramUnit.IsSubroutine && (editor.ProgramUnit.UnitNumber == renamedEditor.ProgramUnit.ParentUnitNumber);

                if (parentTaskForThisSubroutine || subroutineInThisTask)
                {
                    // The subroutine is identified by its unit number together with the old name.
                    // DeleteTab passes null for both names when the subroutine is removed.
                    editor.UpdateSubroutineName(renamedEditor.ProgramUnit.UnitNumber, previousName, newName);
                }
            }
        }

        /// <summary>
        /// Creates a new task in the preferred editor.
        /// </summary>
        private void NewTask()
        {
            // The text editor is preferred whenever it is supported. Otherwise a new task always
            // opens as a flowchart.
            if (IsTextEditorSupported)
            {
                CreateTextTask();
            }
            else
            {
                CreateFlowchartTask();
            }
        }

        /// <summary>
        /// Creates a new text task.
        /// </summary>
        private void CreateTextTask()
        {
            // Checks the field rather than the IsTextEditorSupported property that NewTask uses.
            // When it is false, no task is created and nothing reports it.
            if (textEditorSupported)
            {
                string keyword = string.Empty;
                // The first reserved word of the constructor type supplies the snippet keyword. If
                // there is none, the keyword stays empty and the new task starts with no code.
                IEnumerable<ReservedWord> reservedWords = FunctionManager.CompilationManager.ReservedWords.Where(r => r.ReservedType == ReservedWordType.TypeMcLanguageConstructor);
                if (reservedWords.Count() != 0)
                {
                    keyword = reservedWords.First().Token;
                }

                TextCompilationUnit newTextCompilationUnit = new TextCompilationUnit();
                newTextCompilationUnit.IsSubroutine = false;

                // The unit gets its parent number (0 for tasks) and a fresh unit number before the
                // editor opens, so AddTab can place and name it.
                CalculateNewRoutineNumber(newTextCompilationUnit);

                OpenNewTextEditor(newTextCompilationUnit);

                // The cast expects CurrentEditor to be the text editor just opened for this unit.
                TextEditorDocument textEditor = (TextEditorDocument)CurrentEditor;
                if (keyword.Length != 0)
                {
                    // Snippets come from a manager built for the current Device, so the inserted
                    // template is the one that device uses for this keyword.
                    ISnippetManager manager = SnippetManagerFactory.Create(Device);
                    ICSharpCode.AvalonEdit.Snippets.Snippet snippet = manager.GetSnippetByKeyword(keyword);
                    snippet.Insert(textEditor.TextEditor.TextArea);
                }
                // The compilation unit's code is copied from the editor after the snippet is
                // inserted, so the unit starts with the template text and not an empty string.
                newTextCompilationUnit.Code = textEditor.TextEditor.Text;
            }
        }
        

        /// <summary>
        /// Links the editor back to this module editor and returns the editor object itself as the
        /// tab, since both document types are TabItems. Flowcharts pick up the current grid,
        /// contacts, detail level and flow settings and get their event handlers. Any other type
        /// returns null.
        /// </summary>
        private TabItem CreateTab(IDriveProgrammingEditor editor)
        {
            editor.ModuleEditor = this;
            TabItem newTab = null;

            switch (editor.Type)
            {
                case DriveProgrammingEditorType.TextEditor:
                    newTab = (TextEditorDocument)editor;
                    break;
                case DriveProgrammingEditorType.FlowchartEditor:
                    FlowchartEditor flowchartEditor = ((FlowchartDocument)editor).FlowchartEditor;
                    flowchartEditor.Properties.ShowGrid = ShowGrid;
                    flowchartEditor.DrawContacts = ShowContacts;
                    flowchartEditor.DetailLevel = detailLevel;
                    flowchartEditor.DiagramFlow = diagramFlow;
                    AssignFlowchartEditorEvents(flowchartEditor);
                    newTab = (FlowchartDocument)editor;
                    break;
            }

            return newTab;
        }

        /// <summary>
        /// Adds a new tab item to the editor collection. Tab item can be text or flowchart editor.
        /// </summary>
        /// <param name="newTab">Tab item to append to the collection.</param>
        private void AddTab(TabItem newTab)
        {
            // -1 means "append at the end". It is used whenever no better position is found.
            int insertPoint = -1;

            var editor = newTab as IDriveProgrammingEditor;

            // A tab that is not a drive programming editor is ignored: it is neither added nor
            // shown.
            if (editor != null)
            {
                if (string.IsNullOrEmpty(editor.ProgramUnit.Name))
                {
                    // Unnamed units get the next free TaskNN or SubroutineNN name. A flowchart's
                    // title is set to match, so the diagram header and the tab agree.
                    editor.ProgramUnit.Name = GetUniqueProgramUnitName(editor.ProgramUnit.IsSubroutine);
                    if (editor.Type == DriveProgrammingEditorType.FlowchartEditor)
                    {
                        ((FlowchartDocument)editor).FlowchartEditor.Title = editor.ProgramUnit.Name;
                    }
                }

                if (editor.ProgramUnit.IsSubroutine)
                {
                    // A new subroutine is assumed to belong to the current task, matching
                    // CalculateNewRoutineNumber, which set its ParentUnitNumber from the same
                    // call.
                    ICAProgramUnit parentTask = GetCurrentTask();
                    string parentTaskName = parentTask.Name;
                    // Example: with editors [T1, S1a, T2], a new subroutine of T1 gets index 2, so
                    // it lands between S1a and T2.
                    insertPoint = GetNextSubroutineTabInsertPoint(editor.ProgramUnit);

                    SetTabName(newTab, GetSubroutineTabName(parentTaskName, editor.ProgramUnit.Name));
                }
                else
                {
                    // This always returns -1, so new tasks are appended after every existing tab.
                    insertPoint = GetNextTaskTabInsertPoint(editor.ProgramUnit);

                    SetTabName(newTab, editor.ProgramUnit.Name);
                }

                // Add the new tab.
                if (insertPoint != -1)
                {
                    // An insert point past the end is treated as an append, so Insert is never
                    // called with an out-of-range index.
                    if (insertPoint >= realTabPages.Count)
                    {
                        realTabPages.Add(newTab);
                    }
                    else
                    {
                        realTabPages.Insert(insertPoint, newTab);
                    }
                }
                else
                {
                    realTabPages.Add(newTab);
                }

                // The tab is shown in the pane before it becomes the current editor and the
                // selected item, because selecting an item requires it to be in the pane.
                ShowTab(newTab);

                // CurrentEditor is set before the buttons are re-enabled, since those updates
                // depend on which editor is current.
                CurrentEditor = (IDriveProgrammingEditor)newTab;
                // Select the new tab. Set this after adding the tab.
                MainDocumentPane.SelectedItem = newTab;

                EnableTabButtons();
                EnableConversionButtons();
                // Tab, conversion and undo/redo buttons are updated here because the new editor
                // may differ in type and history from the one before.
                EnableUndoRedoButtons();

                RefreshWorkspace();
            }
        }

        /// <summary>
        /// Swaps one editor tab for another in the same place, for example after converting between
        /// text and flowchart. The new tab inherits the old header, its index in realTabPages, its
        /// index in MainDocumentPane if shown there, and its selection.
        /// </summary>
        private void ReplaceTab(TabItem oldTab, TabItem newTab)
        {
            var editor = (IDriveProgrammingEditor)newTab;
            var removedEditor = (IDriveProgrammingEditor)oldTab;

            // Nothing happens unless the old tab is registered and the new one is not yet
            // registered. This also stops a tab from being replaced by itself.
            if (removedEditor == null || !realTabPages.Contains(oldTab))
            {
                return;
            }

            if (editor == null || realTabPages.Contains(newTab))
            {
                return;
            }

            // The new tab takes over the old header unchanged, so a subroutine keeps its "parent +
            // name" label.
            SetTabName(newTab, oldTab.Header.ToString());

            // Replace the tab with the new one.
            int insertPoint = realTabPages.IndexOf(oldTab);
            // The old tab is removed first, so the saved index now points at the slot it left. If
            // that slot was the last one, the new tab is appended instead.
            realTabPages.Remove(oldTab);

            if (insertPoint >= realTabPages.Count)
            {
                realTabPages.Add(newTab);
            }
            else
            {
                realTabPages.Insert(insertPoint, newTab);
            }

            // realTabPages holds every editor, but the pane holds only the tabs that are shown.
            // The pane is therefore changed only when the old tab was visible there.
            if (MainDocumentPane.Items.Contains(oldTab))
            {
                insertPoint = MainDocumentPane.Items.IndexOf(oldTab);
                // Selection is read before the removal, because removing the selected item changes
                // SelectedIndex.
                bool selected = MainDocumentPane.SelectedIndex == insertPoint;

                MainDocumentPane.Items.Remove(oldTab);
                if (insertPoint >= MainDocumentPane.Items.Count)
                {
                    MainDocumentPane.Items.Add(newTab);
                }
                else
                {
                    MainDocumentPane.Items.Insert(insertPoint, newTab);
                }

                if (selected)
                {
                    // The new tab is selected only if the old one was, so replacing a hidden or
                    // unselected tab does not move the user's focus.
                    MainDocumentPane.SelectedIndex = insertPoint;
                }
            }

            EnableTabButtons();
            EnableConversionButtons();
            EnableUndoRedoButtons();

            // The same button and workspace refresh as AddTab, because the new editor may be of a
            // different type.
            RefreshWorkspace();
        }

        /// <summary>
        /// Finds the proper index for inserting the sub-routine tab. 
        /// It will be located after all the programs from the parent are done and before the next task.
        /// The order for sub-routines of each program will be based on the unit number.If there are no sub-routines for the parent, 
        /// the order will be the same as associated with the parent unit number of the routine.
        /// </summary>
        /// <param name="subroutine">Program unit for the sub-routine.</param>
        /// <returns>The index where the tab is to be inserted. -1 will be returned if subroutine is a main, not a sub-routine.</returns>
        private int GetNextSubroutineTabInsertPoint(ICAProgramUnit subroutine)
        {
            // Tasks are rejected here so that callers can use -1 as "append".
            if (!subroutine.IsSubroutine)
            {
                return -1;
            }

            int index = 0;
            bool startSearch = false;
            // The returned index counts positions in Editors and is used by AddTab as an index
            // into realTabPages.
            foreach (IDriveProgrammingEditor editor in Editors)
            {
                // Searching starts at the parent task's editor and skips that editor itself, since
                // it shares the parent's unit number.
                if (editor.ProgramUnit.UnitNumber == subroutine.ParentUnitNumber)
                {
                    startSearch = true;
                }

                // The first task after the parent ends the parent's group of subroutines, so the
                // new subroutine goes just before it.
                if (startSearch && !editor.ProgramUnit.IsSubroutine && editor.ProgramUnit.UnitNumber != subroutine.ParentUnitNumber)
                {
                    return index;
                }

                index++;
            }

            // Reached when no task follows the parent (or the parent is not open). AddTab then
            // appends the subroutine at the end.
            return -1;
        }

        /// <summary>
        /// Finds the proper insert point for the next task.
        /// If there is not any suitable place for the task, it will be located at the end.
        /// </summary>
        /// <param name="task">Program unit for the task.</param>
        /// <returns>The index where the tab is to be inserted. -1 will be returned if parameter is a sub-routine, not a task.</returns>
        private int GetNextTaskTabInsertPoint(ICAProgramUnit task)
        {
            // Both branches return -1, so AddTab appends every task after all existing tabs.
            if (task.IsSubroutine)
            {
                return -1;
            }

            return -1;
        }

        /// <summary>
        /// Deletes all the tab items.
        /// </summary>
        private void ClearTabs()
        {
            while (realTabPages.Count > 0)
            {
                // Setting the flag before each DeleteTab suppresses the confirmation dialogs.
                // Without it, a cancelled dialog would leave realTabPages[0] in place, and the
                // loop would never end.
                deletingAllTabs = true;

                if (((IDriveProgrammingEditor)realTabPages[0]).Type == DriveProgrammingEditorType.FlowchartEditor)
                {
                    // Flowchart handlers are detached before removal. DeleteTab detaches them
                    // again for the same editor.
                    DeassigFlowchartEditorEvents(((FlowchartDocument)realTabPages[0]).FlowchartEditor);
                }

                DeleteTab(realTabPages[0]);
                deletingAllTabs = false;
            }

            // Resets the compilation unit filter to -1 once no tabs remain, so it no longer refers
            // to a unit that is gone.
            this.compilationUnitFilter = -1;
        }

        /// <summary>
        /// Removes one editor tab, unless the user cancels the confirmation. A task takes its
        /// subroutines with it. If the compilation unit filter pointed at the deleted unit, the
        /// filter falls back to the parent task for a subroutine, or to -1 for a task.
        /// </summary>
        private void DeleteTab(TabItem tabToDelete)
        {
            if (realTabPages.Contains(tabToDelete))
            {
                IDriveProgrammingEditor editor = (IDriveProgrammingEditor)tabToDelete;

                bool removeCUFilter = false;
                int newUnitnumber = -1;

                if (editor != null)
                {
                    // Confirmation is skipped during bulk deletion, including a task's subroutines
                    // removed through DeleteAssignedSubroutines. A cancel leaves everything
                    // unchanged.
                    if (!deletingAllTabs && !DeleteTabConfirm(editor))
                    {
                        return;
                    }

                    if (editor.ProgramUnit.IsSubroutine)
                    {
                        // Null names tell the parent and sibling editors that this subroutine no
                        // longer exists.
                        UpdateSubroutineInEditors(editor, null, null);

                        if (this.compilationUnitFilter == editor.ProgramUnit.UnitNumber)
                        {
                            removeCUFilter = true;
                            newUnitnumber = editor.ProgramUnit.ParentUnitNumber;
                        }
                    }
                    else
                    {
                        // A task's subroutines are deleted before the task itself, while its unit
                        // number can still be matched against their ParentUnitNumber.
                        DeleteAssignedSubroutines(editor);

                        if (this.compilationUnitFilter == editor.ProgramUnit.UnitNumber)
                        {
                            removeCUFilter = true;
                            newUnitnumber = -1;
                        }
                    }

                    if (editor.Type == DriveProgrammingEditorType.FlowchartEditor)
                    {
                        DeassigFlowchartEditorEvents(((FlowchartDocument)editor).FlowchartEditor);
                    }

                    // Raised before the tab leaves the lists. Listeners therefore hear of the
                    // change while the tab is still registered.
                    OnProgramChanged();
                }

                realTabPages.Remove(tabToDelete);
                if (MainDocumentPane.Items.Contains(tabToDelete))
                {
                    MainDocumentPane.Items.Remove(tabToDelete);
                }

                // The filter is changed only after the tab is gone, so the repaint for the parent
                // unit (or -1) does not include the deleted unit.
                if (removeCUFilter)
                {
                    CompilationUnitFilter = newUnitnumber;
                    this.FunctionManager.RepaintWorkspace(newUnitnumber);
                }

                EnableTabButtons();
                RefreshWorkspace();
            }
        }

        /// <summary>
        /// Deletes all editors of a parent task.
        /// </summary>
        /// <param name="taskEditor">Task editor of the subroutine editors.</param>
        private void DeleteAssignedSubroutines(IDriveProgrammingEditor taskEditor)
        {
            // The previous flag is restored afterwards rather than cleared, so a ClearTabs in
            // progress keeps its suppression after the subroutines are gone.
            var previousDeletingAllTabs = deletingAllTabs;
            deletingAllTabs = true;

            foreach (IDriveProgrammingEditor editor in Editors)
            {
                if (editor.ProgramUnit.IsSubroutine && editor.ProgramUnit.ParentUnitNumber == taskEditor.ProgramUnit.UnitNumber)
                {
                    DeleteTab((TabItem)editor);
                }
            }

            deletingAllTabs = previousDeletingAllTabs;
        }

        /// <summary>
        /// Asks at most once. A task that has subroutines gets the task warning, and if the user
        /// accepts, isCancel skips the second prompt. Otherwise a text editor with any text, or a
        /// flowchart with any block, gets the general warning. Empty units are deleted without
        /// asking. Both dialogs default to the second button, and Cancel returns false.
        /// </summary>
        private bool DeleteTabConfirm(IDriveProgrammingEditor editor)
        {
            bool isCancel = false;

            if (!editor.ProgramUnit.IsSubroutine && CountSubroutines(editor.ProgramUnit.UnitNumber) > 0)
            {
                System.Windows.Forms.DialogResult result = CXDriveMessageBoxDialog.Show(new WinFormWpfInteropWindow(this), StringResources.DriveProgrammingEditor_DeleteTaskConfirm, StringResources.DriveProgrammingEditor_DeleteCurrentTab, System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2, 0);
                if (result == System.Windows.Forms.DialogResult.Cancel)
                {
                    return false;
                }
                isCancel = true;
            }

            if (!isCancel && (editor.Type == DriveProgrammingEditorType.TextEditor ? ((TextEditorDocument)editor).TextEditor.Text.Length != 0 : editor.ProgramUnit.Blocks.Count != 0))
            {
                System.Windows.Forms.DialogResult result = CXDriveMessageBoxDialog.Show(new WinFormWpfInteropWindow(this), StringResources.DriveProgrammingEditor_DeleteTabConfirm, StringResources.DriveProgrammingEditor_DeleteCurrentTab, System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2, 0);
                if (result == System.Windows.Forms.DialogResult.Cancel)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Returns the task that owns the current editor: the editor's own unit for a task, or its
        /// parent for a subroutine. A current editor must exist.
        /// </summary>
        private ICAProgramUnit GetCurrentTask()
        {
            ICAProgramUnit newUnit = null;

            if (CurrentEditor.ProgramUnit.IsSubroutine)
            {
                newUnit = GetProgramUnit(currentEditor.ProgramUnit.ParentUnitNumber);
            }
            else
            {
                newUnit = CurrentEditor.ProgramUnit;
            }

            return newUnit;
        }

        private ICAProgramUnit GetProgramUnit(int unitNumber)
        {
            // The unit number must belong to an open editor. Otherwise FirstOrDefault yields null,
            // and reading ProgramUnit from it throws.
            return Editors.FirstOrDefault(editor => editor.ProgramUnit.UnitNumber == unitNumber).ProgramUnit;
        }

        /// <summary>
        /// Tasks always get parent number 0. A subroutine is attached to the current task. Both
        /// kinds take their unit number from FunctionManager, not from the tab order.
        /// </summary>
        private void CalculateNewRoutineNumber(ICAProgramUnit programUnit)
        {
            if (programUnit.IsSubroutine)
            {
                programUnit.ParentUnitNumber = GetCurrentTask().UnitNumber;
                programUnit.UnitNumber = FunctionManager.GenerateUnitNumber();
            }
            else
            {
                // A parent number of 0 is what task units carry, as opposed to a subroutine's
                // parent task number.
                programUnit.ParentUnitNumber = 0;
                programUnit.UnitNumber = FunctionManager.GenerateUnitNumber();
            }
        }

        /// <summary>
        /// Gets a not used name for the new routine.
        /// </summary>
        /// <param name="subroutine">Indicates if the new program unit is a subroutine.</param>
        /// <returns>The name of the new unit.</returns>
        private string GetUniqueProgramUnitName(bool subroutine)
        {
            bool found = false;
            string foundString = null;
            string taskTabName = null;
            ICAProgramUnit parentTask = null;

            // The culture is switched to invariant and then back to Culture around a literal
            // format string, so unitBaseName itself does not depend on it.
            StringResources.Culture = CultureInfo.InvariantCulture;
            string unitBaseName = subroutine ? "Subroutine{0:00}" : "Task{0:00}";
            StringResources.Culture = Culture;
            int i = 1;

            if (subroutine)
            {
                parentTask = GetCurrentTask();
                // Numbering starts one past the current count: a task with two subroutines first
                // tries "Subroutine03".
                i = CountSubroutines(parentTask.UnitNumber);
            }
            else
            {
                i = TaskCount;
            }

            // The "00" format gives two digits, so 3 becomes "Task03", while 100 or more prints
            // all its digits.
            i++;
            while (!found)
            {
                foundString = string.Format(culture, unitBaseName, i);

                if (subroutine)
                {
                    // For subroutines, uniqueness is tested on the full header under the parent
                    // task, so the same subroutine name can appear under different tasks.
                    taskTabName = GetSubroutineTabName(parentTask.Name, foundString);
                }
                else
                {
                    taskTabName = foundString;
                }

                // Each taken name moves on to the next number. Example: with tasks Task01 and
                // Task03 open, the count is 2, "Task03" is taken, and "Task04" is returned.
                found = !TabExist(taskTabName);
                i++;
            }

            return foundString;
        }

        /// <summary>
        /// Counts the existing sub-routines for a task.
        /// </summary>
        /// <param name="taskNumber">Number of the parent task.</param>
        /// <returns>Number of sub-routines for the given task.</returns>
        private int CountSubroutines(int taskNumber)
        {
            // The count is taken over open editors only, from each unit's ParentUnitNumber. It
            // feeds both name numbering and the delete confirmation.
            int count = 0;
            foreach (IDriveProgrammingEditor editor in Editors)
            {
                if (editor.ProgramUnit.IsSubroutine && editor.ProgramUnit.ParentUnitNumber == taskNumber)
                {
                    count++;
                }
            }

            return count;
        }
        #endregion
    }
}
