/*
 * Holds the editor control's settings, relays toolbar and menu commands to the current editor tab,
 * and keeps program unit numbers consistent across tabs. Setters such as ReadOnly, ShowContacts,
 * ShowGrid and EnableIndentation store a flag and then push it to the matching open editors in
 * Editors. Click handlers forward standard or diagram command IDs through ExecuteCommand to
 * CurrentEditor. CheckModuleUnitNumbers walks the editors in list order, gives new numbers to
 * units that are unassigned or duplicated, remaps parent numbers, and then lets flowchart
 * documents update their call blocks. Flowchart tabs are built by CreateFlowchartTab, which
 * subscribes to editor events that Dispose later removes through DeassigFlowchartEditorEvents.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using System.Xaml;
using Microsoft.Win32;
using Omron.Common.CXDrive.Resources;
using Omron.Common.DataModel;
using Omron.Controls.DiagramEditor;
using Omron.Controls.Flowchart;
using Omron.Controls.Flowchart.Elements;
using Omron.Controls.TextEditor;
using Omron.Drives.Dialogs;
using Omron.Drives.FunctionBlocks;
using Omron.Drives.Views;

namespace Omron.Controls.DriveProgrammingEditor
{
    public partial class DriveProgrammingModuleEditor : UserControl, IDisposable, INotifyPropertyChanged
    {
        #region Properties

        public int ProgramNumber { get; set; }

        //bz#2718 EnableAccessCodeProgram
        public string DriveProgrammingAccessCode
        {
            get
            {
                return driveprogrammingAccessCode;
            }
            set
            {
                driveprogrammingAccessCode = value;
            }
        }

        //bz#2718 EnableDataAccessMonitor
        public bool DriveProgrammingIsEnabled
        {
            get
            {
                return isEnabledDriveProgramming;
            }
            set
            {
                isEnabledDriveProgramming = value;
            }
        }

        public Omron.Controls.TextEditor.FindAndReplaceDialog FindReplaceDialog
        {
            get
            {
                return findReplaceDialog;
            }

            set
            {
                findReplaceDialog = value;
            }
        }

        /// <summary>
        /// Sends a command ID to the current editor tab and returns that editor's answer. It
        /// returns false when no tab is current, or when the editor throws; the exception goes to
        /// LogException instead of reaching the toolbar handlers.
        /// </summary>
        private bool ExecuteCommand(System.ComponentModel.Design.CommandID command)
        {
            try
            {
                // Reads CurrentEditor once, so the null check and the call use the same instance.
                IDriveProgrammingEditor editor = CurrentEditor;

                if (editor != null)
                {
                    return editor.ExecuteCommand(command);
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception e)
            {
                LogException(e);
                return false;
            }
        }

        /// <summary>
        /// Changes apply only when the value differs. Each text editor tab then gets the function
        /// manager as its indentation strategy when indentation is enabled, or null when it is
        /// disabled.
        /// </summary>
        public bool EnableIndentation
        {
            get
            {
                return enableIndentation;
            }

            set
            {
                if (enableIndentation != value)
                {
                    enableIndentation = value;
                    OnNotifyPropertyChanged("EnableIndentation");

                    foreach (IDriveProgrammingEditor editor in Editors)
                    {
                        if (editor.Type == DriveProgrammingEditorType.TextEditor)
                        {
                            // The 'as' cast means a tab that reports TextEditor but is not a
                            // TextEditorDocument is skipped rather than throwing.
                            var textEditor = editor as TextEditorDocument;

                            if (textEditor != null)
                            {
                                textEditor.SetIndentationStrategy(enableIndentation ? this.functionManager : null);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The change guard means assigning the current value again raises no PropertyChanged
        /// notification.
        /// </summary>
        public bool EnableAutoComplete
        {
            get
            {
                return enableAutoComplete;
            }

            set
            {
                if (enableAutoComplete != value)
                {
                    enableAutoComplete = value;
                    OnNotifyPropertyChanged("EnableAutoComplete");
                }
            }
        }

        /// <summary>
        /// The notification raised for this property uses the name "EnableComparationPrograms", so
        /// listeners must match that string instead of the property name.
        /// </summary>
        public bool EnableProgramComparison
        {
            get
            {
                return enableComparison;
            }

            set
            {
                if (enableComparison != value)
                {
                    enableComparison = value;
                    OnNotifyPropertyChanged("EnableComparationPrograms");
                }
            }
        }

        public bool EnableTracing
        {
            get
            {
                return enableTracing;
            }

            set
            {
                if (enableTracing != value)
                {
                    enableTracing = value;
                    OnNotifyPropertyChanged("EnableTracing");
                }
            }
        }

        public ICollection<ICACompilationResult> CompileResults
        {
            get
            {
                return compilationResult;
            }

            set
            {
                compilationResult = value;
            }
        }

        public IContext Context
        {
            get
            {
                return driveContext;
            }

            set
            {
                driveContext = value;
            }
        }

        /// <summary>
        /// The setter has no change guard. Every assignment updates the toggle button and sets
        /// DrawContacts on each flowchart tab, even when the value is the same as before.
        /// </summary>
        public bool ShowContacts
        {
            get
            {
                return showContacts;
            }

            set
            {
                showContacts = value;
                tgBtnShowContacts.IsChecked = value;

                foreach (IDriveProgrammingEditor editor in Editors)
                {
                    // The Type check comes before a hard cast, so a tab that reports
                    // FlowchartEditor must be a FlowchartDocument or the cast throws.
                    if (editor.Type == DriveProgrammingEditorType.FlowchartEditor)
                    {
                        ((FlowchartDocument)editor).FlowchartEditor.DrawContacts = value;
                    }
                }
            }
        }

        /// <summary>
        /// The stored flag and the toggle button take the value directly. Flowchart tabs instead
        /// receive the standard ShowGrid command, which carries no value, so the value itself is
        /// never passed to them.
        /// </summary>
        public bool ShowGrid
        {
            get
            {
                return showGrid;
            }

            set
            {
                showGrid = value;
                tgBtnShowGrid.IsChecked = value;

                foreach (IDriveProgrammingEditor editor in Editors)
                {
                    if (editor.Type == DriveProgrammingEditorType.FlowchartEditor)
                    {
                        editor.ExecuteCommand(System.ComponentModel.Design.StandardCommands.ShowGrid);
                    }
                }
            }
        }

        /// <summary>
        /// Setting Running also sets ReadOnly to the same value. Starting therefore makes every tab
        /// read-only, stopping makes them editable, and the buttons are refreshed through the
        /// ReadOnly setter.
        /// </summary>
        public bool Running
        {
            get
            {
                return running;
            }

            set
            {
                running = value;
                ReadOnly = value;
            }
        }

        /// <summary>
        /// Each editor tab gets the new flag first, and EnableButtons runs after it so the toolbar
        /// matches the new state.
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                return readOnly;
            }

            set
            {
                readOnly = value;

                foreach (IDriveProgrammingEditor editor in Editors)
                {
                    editor.ReadOnly = value;
                }

                EnableButtons();
            }
        }

        public string ComponentName { get; set; }

        #endregion Properties

        /// <summary>
        /// Assigns the opposite value and then the original one through the ShowContacts setter.
        /// The toggle button and each flowchart tab's DrawContacts receive both values in turn and
        /// end at the original one.
        /// </summary>
        private void UpdateShowContacts()
        {
            var oldValue = ShowContacts;

            ShowContacts = !oldValue;
            ShowContacts = oldValue;
        }

        /// <summary>
        /// The PropertyChanged handlers.
        /// </summary>
        private PropertyChangedEventHandler n;

        /// <summary>
        /// Handlers are combined into, and removed from, the delegate field n instead of a
        /// compiler-generated backing field.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                n += value;
            }

            remove
            {
                n -= value;
            }
        }

        /// <summary>
        /// Checks and repairs unit numbering across the given editors in list order. A subroutine
        /// can find its parent only if the parent's editor comes earlier in the list. Each editor
        /// adds a CompilationUnitChecker that holds its old and new numbers. The method returns
        /// false if any subroutine has no earlier parent or repeats an earlier unit and parent
        /// pair; processing still continues for the remaining editors.
        /// </summary>
        private bool CheckModuleUnitNumbers(List<IDriveProgrammingEditor> editors)
        {
            bool ok = true;
            bool unitNumbersChanged = false;
            // A list rather than a set. It is searched by old UnitNumber, and the same old number
            // can appear in more than one entry.
            List<CompilationUnitChecker> hash = new List<CompilationUnitChecker>();
            foreach (IDriveProgrammingEditor editor in editors)
            {
                // Computes all unit numbers and calls 
                switch (editor.Type)
                {
                    // Flowchart tabs read their numbers and the subroutine flag from the
                    // FlowchartEditor's Flowchart.
                    case DriveProgrammingEditorType.FlowchartEditor:
                        FlowchartEditor fe = (editor as FlowchartDocument).FlowchartEditor;
                        int unitNumber = fe.Flowchart.UnitNumber;
                        int parentUnitNumber = fe.Flowchart.ParentUnitNumber;
                        int newUnitNumber = 0, newParentUnitNumber = 0;
                        CompilationUnitChecker chk = new CompilationUnitChecker(unitNumber, parentUnitNumber);
                        // A subroutine starts from its current unit and parent numbers; the checks
                        // below can replace either one.
                        if (fe.IsSubroutine)
                        {
                            newUnitNumber = unitNumber;
                            newParentUnitNumber = parentUnitNumber;
                            // The parent is looked up among earlier checkers by old number. If
                            // none is found, the entry is flagged but kept. If one is found, Last
                            // takes the newest matching checker's new number: a parent moved from
                            // old 3 to new 7 gives this subroutine parent 7.
                            if (hash.Count(chk2 => chk2.UnitNumber == parentUnitNumber) == 0)
                            {
                                // The parent doas not exist
                                // The flowchart must be swaped with another one.
                                chk.ErrorDetectedNotSolved = true;
                                ok = false;
                            }
                            else
                            {
                                // Tests if the parent unit was replaced by another one
                                newParentUnitNumber = hash.Last(chk2 => chk2.UnitNumber == parentUnitNumber).NewUnitNumber;
                            }

                            // A unit number of 0 counts as unassigned, so the function manager
                            // generates a fresh one.
                            if (unitNumber == 0)
                            {
                                newUnitNumber = this.FunctionManager.GenerateUnitNumber();
                            }
                            else
                            {
                                // An old number already seen in an earlier checker is a duplicate,
                                // so this unit gets a generated number. For example, if two units
                                // both hold 4, the first keeps 4 and the second is renumbered.
                                if (hash.Exists(chk2 => chk2.UnitNumber == unitNumber))
                                {
                                    // Wrong unit number. The flowchart must be swaped.
                                    newUnitNumber = this.FunctionManager.GenerateUnitNumber();
                                    // An error is flagged only when the unit number and the parent
                                    // number both match an earlier entry. The same unit number
                                    // under a different parent is only renumbered.
                                    if (hash.Exists(chk2 => chk2.UnitNumber == unitNumber && chk2.ParentUnitNumber == parentUnitNumber))
                                    {
                                        // Two subroutine with the same name and the same parent
                                        chk.ErrorDetectedNotSolved = true;
                                        ok = false;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Tasks always end with parent 0. A task stored with unit 5 and parent
                            // 2 becomes unit 5 with parent 0, which counts as a change.
                            newUnitNumber = unitNumber;
                            newParentUnitNumber = 0;
                            if (unitNumber == 0)
                            {
                                newUnitNumber = this.FunctionManager.GenerateUnitNumber();
                            }
                            else
                            {
                                if (hash.Exists(chk2 => chk2.UnitNumber == unitNumber))
                                {
                                    // Wrong unit number. The flowchart must be swaped.
                                    newUnitNumber = this.FunctionManager.GenerateUnitNumber();
                                }
                            }
                        }
                        // The checker is added with its old numbers intact, so later subroutines
                        // can find it by their stored parent number. New numbers are written back
                        // only when the checker reports a change.
                        chk.SetNewUnitNumbers(newUnitNumber, newParentUnitNumber);
                        hash.Add(chk);
                        if (chk.HasChanged())
                        {
                            // Unit numbers must be changed consistently between all flowchart.
                            // Let's saved.
                            unitNumbersChanged = true;
                            fe.Flowchart.UnitNumber = newUnitNumber;
                            fe.Flowchart.ParentUnitNumber = newParentUnitNumber;
                        }
                        break;
                    // Text tabs follow the same rules as flowchart tabs, but read the numbers and
                    // the subroutine flag from ProgramUnit.
                    case DriveProgrammingEditorType.TextEditor:
                        TextEditorDocument tfe = editor as TextEditorDocument;
                        unitNumber = tfe.ProgramUnit.UnitNumber;
                        parentUnitNumber = tfe.ProgramUnit.ParentUnitNumber;
                        newUnitNumber = 0; newParentUnitNumber = 0;
                        chk = new CompilationUnitChecker(unitNumber, parentUnitNumber);
                        // Subroutine branch for text units: the parent lookup and duplicate checks
                        // match the flowchart case.
                        if (tfe.ProgramUnit.IsSubroutine)
                        {
                            newUnitNumber = unitNumber;
                            newParentUnitNumber = parentUnitNumber;
                            if (hash.Count(chk2 => chk2.UnitNumber == parentUnitNumber) == 0)
                            {
                                // The parent doas not exist
                                // The flowchart must be swaped with another one.
                                chk.ErrorDetectedNotSolved = true;
                                ok = false;
                            }
                            else
                            {
                                // Tests if the parent unit was replaced by another one
                                newParentUnitNumber = hash.Last(chk2 => chk2.UnitNumber == parentUnitNumber).NewUnitNumber;
                            }

                            if (unitNumber == 0)
                            {
                                newUnitNumber = this.FunctionManager.GenerateUnitNumber();
                            }
                            else
                            {
                                if (hash.Exists(chk2 => chk2.UnitNumber == unitNumber))
                                {
                                    // Wrong unit number. The flowchart must be swaped.
                                    newUnitNumber = this.FunctionManager.GenerateUnitNumber();
                                    if (hash.Exists(chk2 => chk2.UnitNumber == unitNumber && chk2.ParentUnitNumber == parentUnitNumber))
                                    {
                                        // Two subroutine with the same name and the same parent
                                        chk.ErrorDetectedNotSolved = true;
                                        ok = false;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Tasks in a text tab also end with parent 0 and get a generated
                            // number when theirs is 0 or duplicated.
                            newUnitNumber = unitNumber;
                            newParentUnitNumber = 0;
                            if (unitNumber == 0)
                            {
                                newUnitNumber = this.FunctionManager.GenerateUnitNumber();
                            }
                            else
                            {
                                if (hash.Exists(chk2 => chk2.UnitNumber == unitNumber))
                                {
                                    // Wrong unit number. The flowchart must be swaped.
                                    newUnitNumber = this.FunctionManager.GenerateUnitNumber();
                                }
                            }
                        }
                        // As in the flowchart case, the checker keeps the old numbers and the
                        // unit's numbers change only when HasChanged is true.
                        chk.SetNewUnitNumbers(newUnitNumber, newParentUnitNumber);
                        hash.Add(chk);
                        if (chk.HasChanged())
                        {
                            // Unit numbers must be changed consistently between all flowchart.
                            // Let's saved.
                            unitNumbersChanged = true;
                            tfe.ProgramUnit.UnitNumber = newUnitNumber;
                            tfe.ProgramUnit.ParentUnitNumber = newParentUnitNumber;
                        }
                        break;
                }
            }

            // Only after every editor has been processed do flowchart documents receive the full
            // checker list, so their call blocks can map old destinations to new ones. Text tabs
            // are not updated here.
            if (unitNumbersChanged)
            {
                // Unit numbers have changed. Therein flowcharts containing CALL commands, the destination
                // must be updated        
                foreach (IDriveProgrammingEditor editor in editors)
                {
                    if (editor.Type == DriveProgrammingEditorType.FlowchartEditor)
                    {
                        // bz#2844 #2844	The SFC language call a subroutine and when execute appear  a message of error and not deleted the subroutine in the program and the compiling is not succeed
                        (editor as FlowchartDocument).UpdateBlockUnitNumbers(hash);
                    }
                }
            }

            // One error is logged for the whole pass, however many units were flagged.
            if (!ok)
            {
                this.Logger.LogError("Program", StringResources.DriveProgrammingEditor_BadProgramLayoutWarning);
            }

            return ok;
        }

        /// <summary>
        /// Applies CheckProgramUnitName to each open editor, one at a time.
        /// </summary>
        private void CheckModuleUnitNames()
        {
            foreach (IDriveProgrammingEditor editor in Editors)
            {
                this.CheckProgramUnitName(editor);
            }
        }

        /// <summary>
        /// Returns false at the first broken rule. The rules are: a non-negative language;
        /// minBlockNumber at most maxBlockNumber; Running only while online; selected and start
        /// blocks valid or -1; unit numbers unique across tabs; each flowchart tab passing its own
        /// Invariant with its Flowchart unit number equal to its ProgramUnit's.
        /// </summary>
        private bool Invariant()
        {
            if (language < 0)
            {
                return false;
            }

            if (minBlockNumber > maxBlockNumber)
            {
                return false;
            }

            if (running && !online)
            {
                return false;
            }

            if (!IsValidBlockNumber(selectedBlockNumber))
            {
                return false;
            }

            if (!IsValidBlockNumber(startBlockNumber))
            {
                return false;
            }

            // Two tabs that both hold unit 3 make the method return false on the second one.
            HashSet<int> unitNumbers = new HashSet<int>();

            foreach (IDriveProgrammingEditor editor in Editors)
            {
                int unitNumber = editor.ProgramUnit.UnitNumber;

                if (unitNumbers.Contains(unitNumber))
                {
                    return false;
                }

                unitNumbers.Add(unitNumber);

                FlowchartDocument flowchartDocument = editor as FlowchartDocument;

                if (null != flowchartDocument)
                {
                    FlowchartEditor flowchartTab = flowchartDocument.FlowchartEditor;

                    if (!flowchartTab.Invariant())
                    {
                        return false;
                    }

                    // A flowchart tab with no Flowchart skips the unit number comparison but must
                    // still pass its own Invariant.
                    if (null != flowchartTab.Flowchart)
                    {
                        int actualUnitNumber = flowchartTab.Flowchart.UnitNumber;

                        if (actualUnitNumber != unitNumber)
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Block limits, the task count and feature flags come from FunctionManager, which must be
        /// set before this runs. MaximumBlocks of 100 gives valid block numbers 0 to 99.
        /// </summary>
        private void SetDefaultProperties()
        {
            // These go through the property setters, so the toggle buttons and any open flowchart
            // tabs are updated as well.
            this.ShowContacts = true;
            this.ShowGrid = false;
            detailLevel = FlowchartDetail.IconAndText;
            diagramFlow = FlowchartDirection.LeftToRight;

            minBlockNumber = 0;
            maxBlockNumber = this.FunctionManager.MaximumBlocks - 1;
            maxTasks = this.FunctionManager.MaximumTasks;
            allowSubroutines = this.FunctionManager.AreSubroutinesAllowed;
            allowFixedBlockNumbers = this.FunctionManager.AllowFixedBlockNumbers;

            textEditorSupported = this.FunctionManager.IsTextEditorSupported;
            // -1 means no block is selected or set as start; IsValidBlockNumber accepts this
            // value.
            selectedBlockNumber = -1;
            startBlockNumber = -1;

            // Runs last, so the buttons reflect the defaults that were just set.
            EnableButtons();
        }

        /// <summary>
        /// Nothing happens when HelpButtonPressed has no handler.
        /// </summary>
        private void ShowHelp(int code)
        {
            if (null != HelpButtonPressed)
            {
                HelpButtonPressed(new DialogHelpEventArgs { HelpCode = code });
            }
        }

        private void Initialise()
        {
        }

        /// <summary>
        /// Tabs are always cleared first. Only when a default task is requested is
        /// DriveProgrammingIsEnabled set to true, before NewTask adds the task.
        /// </summary>
        private void InitialiseEditors(bool createDefaultTask)
        {
            this.ClearTabs();

            if (createDefaultTask)
            {
                DriveProgrammingIsEnabled = true;
                this.NewTask();
            }
        }

        /// <summary>
        /// Builds a map from unit number to name for every subroutine, then passes each pair to
        /// every tab that is not a text editor through UpdateSubroutineName.
        /// </summary>
        private void ResetCallElements()
        {
            // bz#2844 #2844	The SFC language call a subroutine and when execute appear  a message of error and not deleted the subroutine in the program and the compiling is not succeed
            // bz#2867 #2867 Opening a previous version of the program with sfc and a subroutine, executing it, it moves between the subroutine and the main program.

            // Generate a hash table of current subroutines.
            // Hash key is the unit number.
            // Hash value is the subroutine name.
            Dictionary<int, string> names = new Dictionary<int, string>(this.realTabPages.Count);
            foreach (IDriveProgrammingEditor editor in Editors)
            {
                if (editor.ProgramUnit.IsSubroutine)
                {
                    // Dictionary.Add throws ArgumentException on a repeated key, so subroutine
                    // unit numbers must already be unique when this runs.
                    names.Add(editor.ProgramUnit.UnitNumber, editor.ProgramUnit.Name);
                }
            }
            // Call all editor with the subroutine names list
            // Editors must update any element he is using
            string name;
            foreach (IDriveProgrammingEditor editor in Editors)
            {
                // Text editor tabs are skipped and receive no subroutine names.
                if (editor.Type != DriveProgrammingEditorType.TextEditor)
                {
                    foreach (int unitNumber in names.Keys)
                    {
                        // The key comes from the dictionary's own Keys, so this lookup always
                        // finds a name.
                        names.TryGetValue(unitNumber, out name);
                        editor.UpdateSubroutineName(unitNumber, null, name);
                    }
                }
            }
        }

        #region Events

        /// <summary>
        /// Acts only when the current tab is a text editor; any other tab type ignores the click.
        /// </summary>
        private void FindDialogClick(object sender, RoutedEventArgs e)
        {
            if (this.CurrentEditor.Type == DriveProgrammingEditorType.TextEditor)
            {
                (this.CurrentEditor as TextEditorDocument).OnFindInText();
            }
        }

        private void ReplaceDialogClick(object sender, RoutedEventArgs e)
        {
            if (this.currentEditor.Type == DriveProgrammingEditorType.TextEditor)
            {
                (this.CurrentEditor as TextEditorDocument).OnReplaceText();
            }
        }

        /// <summary>
        /// This handler and the four after it do nothing for flowchart tabs. Any other tab type
        /// gets the matching diagram command through ExecuteCommand, and the result is discarded.
        /// </summary>
        private void IncrementIndentationClick(object sender, RoutedEventArgs e)
        {
            if (this.currentEditor.Type == DriveProgrammingEditorType.FlowchartEditor)
            {
                return;
            }

            this.ExecuteCommand(DiagramCommands.IncrementIndent);
        }

        private void AutoFormatIndentationClick(object sender, RoutedEventArgs e)
        {
            if (this.currentEditor.Type == DriveProgrammingEditorType.FlowchartEditor)
            {
                return;
            }

            this.ExecuteCommand(DiagramCommands.AutoIndentAll);
        }

        /// <summary>
        /// Comment and uncomment commands follow the same rule: flowchart tabs return early and
        /// other tabs receive the command.
        /// </summary>
        private void CommentSelectionClick(object sender, RoutedEventArgs e)
        {
            if (this.currentEditor.Type == DriveProgrammingEditorType.FlowchartEditor)
            {
                return;
            }

            this.ExecuteCommand(DiagramCommands.CommentSelection);
        }

        private void UnCommentSelectionClick(object sender, RoutedEventArgs e)
        {
            if (this.currentEditor.Type == DriveProgrammingEditorType.FlowchartEditor)
            {
                return;
            }

            this.ExecuteCommand(DiagramCommands.UnCommentSelection);
        }        

        private void DecrementIndentationClick(object sender, RoutedEventArgs e)
        {
            if (this.currentEditor.Type == DriveProgrammingEditorType.FlowchartEditor)
            {
                return;
            }

            this.ExecuteCommand(DiagramCommands.DecrementIndent);
        }

        /// <summary>
        /// Relies on the menu's item order: index 0 is rename and index 1 is delete. The wording of
        /// both items depends on whether the current unit is a subroutine.
        /// </summary>
        private void ContextMenuOpened(object sender, RoutedEventArgs e)
        {
            MenuItem item = (MenuItem)((ContextMenu)sender).Items[1];
            if (this.CurrentEditor.ProgramUnit.IsSubroutine)
            {
                item.Header = StringResources.DriveProgrammingEditor_DeleteCurrentSubroutine;
            }
            else
            {
                item.Header = StringResources.DriveProgrammingEditor_DeleteCurrentTask;
            }
            // Delete follows CanDeleteTab, while rename below is enabled whenever the editor is
            // not read-only.
            item.IsEnabled = this.CanDeleteTab();

            item = (MenuItem)((ContextMenu)sender).Items[0];
            if (this.currentEditor.ProgramUnit.IsSubroutine)
            {
                item.Header = StringResources.DriveProgrammingEditor_RenameCurrentSubroutine;
            }
            else
            {
                item.Header = StringResources.DriveProgrammingEditor_RenameCurrentTask;
            }
            item.IsEnabled = !this.readOnly;
        }

        /// <summary>
        /// Runs only once, because the disposed flag turns later calls into no-ops. The current
        /// flowchart editor, if a tab is current, has its handlers removed before it is disposed.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (null != this.MainDocumentPane)
                {
                    if (CurrentEditor != null && CurrentEditor.Type == DriveProgrammingEditorType.FlowchartEditor)
                    {
                        this.DeassigFlowchartEditorEvents(((FlowchartDocument)CurrentEditor).FlowchartEditor);

                        ((FlowchartDocument)CurrentEditor).FlowchartEditor.Dispose();
                    }

                    // The foreach casts every pane item to IDisposable, so each item in
                    // MainDocumentPane must implement it or the cast throws.
                    foreach (System.IDisposable page in this.MainDocumentPane.Items)
                    {
                        IDriveProgrammingEditor tab = page as IDriveProgrammingEditor;

                        if (tab != null)
                        {
                            // The tab's back-reference to this editor is cleared before the tab is
                            // disposed.
                            tab.ModuleEditor = null;
                        }

                        page.Dispose();
                    }
                }

                if (logger != null)
                {
                    // Removes the handler for selections in the compilation result list, so the
                    // logger no longer calls into this control.
                    logger.CompilationResultSelectedChanged -= new EventHandler<CompilationResultSelectedEventArgs>(this.DriveProgrammingModuleEditorCompilationResultSelectedChanged);
                }

                disposed = true;
            }
        }

        private void FontColorClick(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Cut, copy and paste forward standard command IDs to the current tab; the bool result is
        /// ignored.
        /// </summary>
        private void PasteButtonClick(object sender, RoutedEventArgs e)
        {
            this.ExecuteCommand(System.ComponentModel.Design.StandardCommands.Paste);
        }

        private void CutButtonClick(object sender, RoutedEventArgs e)
        {
            this.ExecuteCommand(System.ComponentModel.Design.StandardCommands.Cut);
        }

        private void CopyButtonClick(object sender, RoutedEventArgs e)
        {
            this.ExecuteCommand(System.ComponentModel.Design.StandardCommands.Copy);
        }

        private void Grid_ToolTipOpening(object sender, ToolTipEventArgs e)
        {
            // Sets the resource culture before reading the text, so the tooltip uses this
            // control's Culture.
            StringResources.Culture = this.Culture;

            ((Grid)sender).ToolTip = StringResources.DriveProgrammingEditor_TooltipTabList;
        }

        #endregion

        /// <summary>
        /// Creates a new flowchart subroutine.
        /// </summary>
        /// <returns>
        /// The key associated with the flowchart.
        /// </returns>
        public string NewSubroutineFlowchart()
        {
            // Add tab with flowchart editor to tabs collection
            Flowchart.Flowchart flowchart = new Flowchart.Flowchart();

            // The subroutine flag is set first because both the numbering call and the naming call
            // below depend on it.
            flowchart.IsSubroutine = true;

            this.CalculateNewRoutineNumber(flowchart);

            flowchart.Name = this.GetUniqueProgramUnitName(flowchart.IsSubroutine);

            this.OpenNewFlowchart(flowchart);

            // The generated name is returned as the key callers use to find the new document.
            return flowchart.Name; // Key to Retrieve Document
        }

        /// <summary>
        /// Returns the first element of the first tab whose unit number matches, or null if no tab
        /// matches. Any tab that is not a flowchart is cast to TextEditorDocument.
        /// </summary>
        public ICAFlowchartParseElement GetFirstElement(int unitNumber)
        {

            foreach (IDriveProgrammingEditor editor in Editors)
            {
                if (editor.ProgramUnit.UnitNumber == unitNumber)
                {
                    if (editor.Type == DriveProgrammingEditorType.FlowchartEditor)
                    {
                        return ((FlowchartDocument)editor).FlowchartEditor.GetFirstElement();
                    }
                    else
                    {
                        return ((TextEditorDocument)editor).GetFirstElement();
                    }
                }
            }

            return null;
        }

        private void OpenNewFlowchart(ICAProgramUnit unit)
        {
           
            // The unit is wrapped in a new flowchart tab, with its events attached, before it is
            // added to the tab set.
            this.AddTab(this.CreateFlowchartTab(unit));

        }

        /// <summary>
        /// Builds a task flowchart and gives it a unit number. Unlike NewSubroutineFlowchart, it
        /// sets no name and returns nothing.
        /// </summary>
        private void CreateFlowchartTask()
        {
            // Add tab with flowchart editor to tabs collection
            Omron.Controls.Flowchart.Flowchart flowchart = new Omron.Controls.Flowchart.Flowchart();

            flowchart.IsSubroutine = false;

            this.CalculateNewRoutineNumber(flowchart);

            this.OpenNewFlowchart(flowchart);
        }

        /// <summary>
        /// ModuleEditor and FunctionManager are set before InitializeFlowchart, and FlowchartEditor
        /// is used only after that call. The new tab copies this control's grid, detail level and
        /// direction settings and takes its title from unit.Name.
        /// </summary>
        private TabItem CreateFlowchartTab(ICAProgramUnit unit)
        {
            FlowchartDocument fd = new FlowchartDocument();

            fd.ModuleEditor = this;
            fd.FunctionManager = functionManager;
            fd.InitializeFlowchart();
            fd.ProgramUnit = unit;

            fd.FlowchartEditor.Properties.ShowGrid = ShowGrid;
            fd.FlowchartEditor.DetailLevel = this.detailLevel;
            fd.FlowchartEditor.DiagramFlow = this.diagramFlow;
            fd.FlowchartEditor.Title = unit.Name;

            this.AssignFlowchartEditorEvents(fd.FlowchartEditor);

            // The FlowchartDocument is returned as a TabItem, ready for AddTab.
            return fd;
        }

        /// <summary>
        /// Every subscription here has a matching removal in DeassigFlowchartEditorEvents. A
        /// handler added here must also be removed there, or the editor keeps calling into this
        /// control.
        /// </summary>
        private void AssignFlowchartEditorEvents(FlowchartEditor editor)
        {
            editor.BlockClicked += new EventHandler<Omron.Controls.Flowchart.BlockMouseEventArgs>(this.EditorBlockClicked);
            editor.BlockDoubleClicked += new EventHandler<Omron.Controls.Flowchart.BlockMouseEventArgs>(this.EditorBlockDoubleClicked);
            editor.BlockSelectionChanged += new EventHandler(this.EditorBlockSelectionChanged);
            editor.DisplaySubroutineRequest += new EventHandler<DisplaySubroutineEventArgs>(this.EditorDisplaySubroutineRequest);
            editor.SelectSubroutineRequest += new EventHandler<SelectSubroutineEventArgs>(this.EditorSelectSubroutineRequest);
            editor.VerifyCallDestinationRequest += new EventHandler<VerifyCallDestinationEventArgs>(this.EditorVerifyCallDestinationRequest);
            editor.DiagramChanged += new DiagramEditorControl.DiagramEventHandler(this.EditorDiagramChanged);
            editor.DestinationChanged += new EventHandler<DestinationChangedEventArgs>(this.EditorDestinationChanged);
            editor.Logging += new EventHandler<LogEventArgs>(EditorLogging);
    
        }

        /// <summary>
        /// Removing with a newly created delegate works because delegates with the same target and
        /// method compare equal.
        /// </summary>
        private void DeassigFlowchartEditorEvents(FlowchartEditor editor)
        {
            editor.BlockClicked -= new EventHandler<Omron.Controls.Flowchart.BlockMouseEventArgs>(this.EditorBlockClicked);
            editor.BlockDoubleClicked -= new EventHandler<Omron.Controls.Flowchart.BlockMouseEventArgs>(this.EditorBlockDoubleClicked);
            editor.BlockSelectionChanged -= new EventHandler(this.EditorBlockSelectionChanged);
            editor.DisplaySubroutineRequest -= new EventHandler<DisplaySubroutineEventArgs>(this.EditorDisplaySubroutineRequest);
            editor.SelectSubroutineRequest -= new EventHandler<SelectSubroutineEventArgs>(this.EditorSelectSubroutineRequest);
            editor.VerifyCallDestinationRequest -= new EventHandler<VerifyCallDestinationEventArgs>(this.EditorVerifyCallDestinationRequest);
            editor.DiagramChanged -= new DiagramEditorControl.DiagramEventHandler(this.EditorDiagramChanged);
            editor.DestinationChanged -= new EventHandler<DestinationChangedEventArgs>(this.EditorDestinationChanged);
            editor.Logging -= new EventHandler<LogEventArgs>(EditorLogging);
        }

        /// <summary>
        /// -1 means no block and is always valid; any other value must lie in the min to max range.
        /// With limits 0 and 99, the values 0, 99 and -1 pass, while 100 and -2 fail.
        /// </summary>
        private bool IsValidBlockNumber(int blockNumber)
        {
            return ((blockNumber == -1) || (((blockNumber >= minBlockNumber) && (blockNumber <= maxBlockNumber))));
        }
    }
}
