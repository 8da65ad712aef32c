/*
 * Loads a module into editor tabs, rebuilds a module from those tabs, and compiles it, while
 * pushing display settings such as culture, block numbers, detail level and flow direction into
 * every open flowchart tab. DoCompile queues Compile on the dispatcher. Compile calls Parse, which
 * first resets state through InitializeParser and preprocesses aliases. Parse then parses and
 * compiles each tab in order, carrying the next free block number from one tab to the next, and
 * ends with cross verifications. If Parse reports no errors, the function manager compiles the
 * rebuilt module, and the outcome, with a size percentage on success, goes to the Logger. The
 * shared state is realTabPages, which holds every editor tab, including those the unit filter
 * hides; Editors, the Module getter and Parse all read from it.
 */
namespace Omron.Controls.DriveProgrammingEditor
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Threading;

    using Omron.Drives.FunctionBlocks;
    using Omron.Drives.FunctionBlocks.TextEditor;
    using Omron.Common.CXDrive.Resources;
    using Omron.Common.DataModel;
    using Omron.Drives.Dialogs;
    using Omron.Drives.FunctionBlocks.Flowcharts;
    using Omron.Controls.Flowchart;

    public partial class DriveProgrammingModuleEditor
    {
        #region Properties

        /// <summary>
        /// Gets or sets which units should be displayed
        /// </summary>
        public int CompilationUnitFilter
        {
            get
            {
                return compilationUnitFilter;
            }

            set
            {
                // Only a real change runs the tab pass, so setting the same filter again leaves
                // tab visibility and the current selection untouched.
                if (compilationUnitFilter != value)
                {
                    compilationUnitFilter = value;

                    // Select a tab (taking into account the filter)
                    TabItem tabSelected = null;

                    // realTabPages keeps every editor tab, including ones removed from
                    // MainDocumentPane by an earlier filter, which is how hidden tabs can be shown
                    // again here.
                    foreach (TabItem tab in realTabPages)
                    {
                        IDriveProgrammingEditor editor = (IDriveProgrammingEditor)tab;

                        // The tab whose own unit matches the filter becomes the selection target.
                        // With -1 no unit normally matches, so the fallback below picks the first
                        // visible tab.
                        if (editor.ProgramUnit.UnitNumber == value)
                        {
                            tabSelected = tab;
                        }

                        // Show the tab for all units (-1), for that program unit or for its children
                        if (value == -1 || editor.ProgramUnit.UnitNumber == value || editor.ProgramUnit.ParentUnitNumber == value)
                        {
                            // The containment checks stop ShowTab and HideTab from running on tabs
                            // already in the wanted state. For example, with filter 2 the tab for
                            // unit 2 and any unit whose parent is 2 stay or become visible, while
                            // a tab for unit 3 is hidden.
                            if (!this.MainDocumentPane.Items.Contains(tab))
                            {
                                this.ShowTab(tab);
                            }
                        }
                        else
                        {
                            if (this.MainDocumentPane.Items.Contains(tab))
                            {
                                this.HideTab(tab);
                            }
                        }
                    }

                    // If the filtered unit has no tab of its own, but its children do, the first
                    // visible tab is selected instead.
                    if (tabSelected == null && this.MainDocumentPane.Items.Count > 0)
                    {
                        tabSelected = (TabItem)MainDocumentPane.Items[0];
                    }

                    // This is null when the filter leaves no visible tab, which clears the
                    // selection.
                    this.MainDocumentPane.SelectedItem = tabSelected;
                    if (this.FindReplaceDialog != null)
                    {
                        // The find/replace dialog is handed the pane again so that its search
                        // covers only the tabs now visible.
                        this.FindReplaceDialog.TabControls = this.MainDocumentPane;
                    }
                }
            }
        }

        /// <summary>
        /// Gets the selected block numbers from the current editor 
        /// </summary>
        public ICollection<ICAAtomicBlock> SelectedBlocks
        {
            get
            {
                var editor = CurrentEditor;
                // Only flowchart tabs carry a block selection. A text tab, or no current editor,
                // yields a new empty list, so callers never receive null, and changes to that
                // empty list reach nothing.
                if (editor != null)
                {
                    if (editor.Type == DriveProgrammingEditorType.FlowchartEditor)
                    {
                        return ((FlowchartDocument)editor).FlowchartEditor.SelectedBlocks;
                    }
                    else
                    {
                        return new List<ICAAtomicBlock>();
                    }
                }
                else
                {
                    return new List<ICAAtomicBlock>();
                }
            }
        }

        /// <summary>
        /// Gets or sets the language of the control. Cultures are also loaded when the
        /// language is changed
        /// </summary>
        public int LanguageId
        {
            get
            {
                return language;
            }

            set
            {
                // Values 0 to 7 map to a culture below. Any other value is stored, but Culture
                // keeps its previous setting.
                if (language != value)
                {
                    language = value;
                    switch (language)
                    {
                        case 0:
                            Culture = new System.Globalization.CultureInfo("en-US");
                            break;
                        case 1:
                            Culture = new System.Globalization.CultureInfo("fr-FR");
                            break;
                        case 2:
                            Culture = new System.Globalization.CultureInfo("es-ES");
                            break;
                        case 3:
                            // CreateSpecificCulture turns the neutral "de" into a specific German
                            // culture, whereas the other cases name a specific culture directly.
                            Culture = System.Globalization.CultureInfo.CreateSpecificCulture("de");
                            break;
                        case 4:
                            Culture = new System.Globalization.CultureInfo("it-IT");
                            break;
                        case 5:
                            Culture = new System.Globalization.CultureInfo("ja-JP");
                            break;
                        case 6:
                            Culture = new System.Globalization.CultureInfo("ru-RU");
                            break;
                        case 7:
                            Culture = new System.Globalization.CultureInfo("tr-TR");
                            break;
                    }
                }

                // Translate runs on every assignment, even when the id is unchanged or has no
                // mapped culture.
                this.Translate();
            }
        }

        /// <summary>
        /// Gets or sets the flowchart parser to use
        /// </summary>
        public ICAFlowchartParser Parser
        {
            get
            {
                return parser;
            }

            set
            {
                parser = value;
                // The compile button follows whether a parser is present, and DoCompile returns
                // early while that button is disabled, so no compilation can start without a
                // parser.
                this.compileButton.IsEnabled = this.parser != null;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether allow editing Subroutines
        /// </summary>
        public bool AllowSubroutines
        {
            get
            {
                return allowSubroutines;
            }

            set
            {
                allowSubroutines = value;
                // Tab buttons are re-evaluated at once, so the new subroutine permission shows
                // without waiting for another event.
                EnableTabButtons();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether using fixed numbering for blocks
        /// </summary>
        public bool AllowFixedBlockNumbers
        {
            get
            {
                return allowFixedBlockNumbers;
            }

            set
            {
                allowFixedBlockNumbers = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether opening alphanumeric editors is enabled.
        /// </summary>
        public bool IsTextEditorSupported
        {
            get
            {
                return textEditorSupported;
            }

            set
            {
                textEditorSupported = value;
            }
        }

        /// <summary>
        /// Gets or sets the culture to use
        /// </summary>
        public System.Globalization.CultureInfo Culture
        {
            get
            {
                return this.culture;
            }

            set
            {
                this.culture = value;
                // The culture reaches each flowchart tab through its DiagramEditorControl,
                // including tabs hidden by the filter. Text tabs are skipped here.
                foreach (IDriveProgrammingEditor e in this.Editors)
                {
                    if (e.Type == DriveProgrammingEditorType.FlowchartEditor)
                    {
                        FlowchartDocument editor = (FlowchartDocument)e;
                        ((Omron.Controls.DiagramEditor.DiagramEditorControl)editor.FlowchartEditor).Culture = value;
                    }
                }

                // The shared StringResources culture is changed as well, so resource strings read
                // afterwards, such as tooltips and compile messages, follow the new culture.
                StringResources.Culture = value;
            }
        }

        /// <summary>
        /// Gets or sets the selected block number
        /// </summary>
        public int SelectedBlockNumber
        {
            get
            {
                return this.selectedBlockNumber;
            }

            set
            {
                this.selectedBlockNumber = value;

                // There is no change check, so every assignment pushes the number again to all
                // flowchart tabs, hidden ones included. Text tabs keep no block number here.
                foreach (IDriveProgrammingEditor e in this.Editors)
                {
                    if (e.Type == DriveProgrammingEditorType.FlowchartEditor)
                    {
                        FlowchartDocument editor = (FlowchartDocument)e;
                        editor.FlowchartEditor.SelectedBlockNumber = this.selectedBlockNumber;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the start block number
        /// </summary>
        public int StartBlockNumber
        {
            get
            {
                return startBlockNumber;
            }

            set
            {
                startBlockNumber = value;

                // As with SelectedBlockNumber, every flowchart tab gets the value on each set,
                // with no comparison against the old one.
                foreach (IDriveProgrammingEditor e in this.Editors)
                {
                    if (e.Type == DriveProgrammingEditorType.FlowchartEditor)
                    {
                        FlowchartDocument editor = (FlowchartDocument)e;
                        editor.FlowchartEditor.StartBlockNumber = value;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the minimal block number to use
        /// </summary>
        public int MinBlockNumber
        {
            get
            {
                return minBlockNumber;
            }

            set
            {
                minBlockNumber = value;
            }
        }

        /// <summary>
        /// Gets or sets the maximal block number to use
        /// </summary>
        public int MaxBlockNumber
        {
            get
            {
                return maxBlockNumber;
            }

            set
            {
                maxBlockNumber = value;
            }
        }

        /// <summary>
        /// Gets or sets the detail level to use when showing block names
        /// </summary>
        public FlowchartDetail DetailLevel
        {
            get
            {
                return detailLevel;
            }

            set
            {
                // Flowchart tabs are updated only when the level actually changes.
                if (detailLevel != value)
                {
                    detailLevel = value;

                    foreach (IDriveProgrammingEditor e in Editors)
                    {
                        if (e.Type == DriveProgrammingEditorType.FlowchartEditor)
                        {
                            FlowchartDocument editor = (FlowchartDocument)e;
                            editor.FlowchartEditor.DetailLevel = value;
                        }
                    }
                }

                // The four menu checks are refreshed on every set, so exactly one matching item is
                // checked even when the value did not change.
                this.showTextOnlyMenuItem.IsChecked = detailLevel == FlowchartDetail.TextOnly;
                this.showIconOnlyMenuItem.IsChecked = detailLevel == FlowchartDetail.IconOnly;
                this.showIconAndTextMenuItem.IsChecked = detailLevel == FlowchartDetail.IconAndText;
                this.showNameIconAndArgumentsMenuItem.IsChecked = detailLevel == FlowchartDetail.All;
            }
        }

        /// <summary>
        /// Gets or sets the diagram editor flow
        /// </summary>
        public FlowchartDirection DiagramFlow
        {
            get
            {
                return diagramFlow;
            }

            set
            {
                if (this.diagramFlow != value)
                {
                    this.diagramFlow = value;
                    foreach (IDriveProgrammingEditor e in this.Editors)
                    {
                        if (e.Type == DriveProgrammingEditorType.FlowchartEditor)
                        {
                            FlowchartDocument editor = (FlowchartDocument)e;
                            editor.FlowchartEditor.DiagramFlow = value;
                        }
                    }

                    // The event fires only on a real change and only after every flowchart tab has
                    // the new direction.
                    if (this.DiagramFlowChanged != null)
                    {
                        this.DiagramFlowChanged(this, new EventArgs());
                    }
                }

                // Orientation menu checks are refreshed on every set. Any direction other than
                // these two leaves both unchecked.
                this.horizontalOrientation.IsChecked = this.diagramFlow == FlowchartDirection.LeftToRight;
                this.verticalOrientation.IsChecked = this.diagramFlow == FlowchartDirection.TopToBottom;
            }
        }

        /// <summary>
        /// Gets or sets the ICACompilationLogger
        /// </summary>
        public ICACompilationLogger Logger
        {
            get
            {
                return logger;
            }

            set
            {
                if (logger != value)
                {
                    logger = value;
                    // A handler is attached to each newly assigned non-null logger, so selecting a
                    // result in that log reaches
                    // DriveProgrammingModuleEditorCompilationResultSelectedChanged.
                    if (logger != null)
                    {
                        logger.CompilationResultSelectedChanged += new EventHandler<CompilationResultSelectedEventArgs>(this.DriveProgrammingModuleEditorCompilationResultSelectedChanged);
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the FunctionManager
        /// </summary>
        public ICAFunctionManager FunctionManager
        {
            get
            {
                return functionManager;
            }

            set
            {
                if (functionManager != value)
                {
                    functionManager = value;
                    if (functionManager != null)
                    {
                        // Assigning through the Parser property, rather than the field, also
                        // updates the compile button's enabled state before SetDefaultProperties
                        // runs.
                        this.Parser = functionManager.FlowchartParser;
                        SetDefaultProperties();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the ICADevice
        /// </summary>
        public ICADevice Device { get; set; }

        /// <summary>
        /// Gets the CompilationManager owned by the FunctionManager
        /// </summary>
        public ICACompilationManager CompilerManager
        {
            get
            {
                // There is no null check here, so FunctionManager must be set before this is read.
                // Parse, InitializeParser and PreprocessorAlias all read it.
                return functionManager.CompilationManager;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether is there an open connection to the Drive
        /// </summary>
        public bool IsOnline
        {
            get
            {
                return online;
            }

            set
            {
                if (value != this.online)
                {
                    this.online = value;

                    // Going online enables the online buttons. Going offline forces Running to
                    // false, and setting the same value twice does nothing.
                    if (value)
                    {
                        this.EnableOnlineButtons();
                    }
                    else
                    {
                        this.Running = false;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the program to edit. This invokes an initialization of the
        /// control and is useful to change the program shown without having to dispose and allocate
        /// the editor.
        /// </summary>
        public ICAModule Module
        {
            get
            {
                // A new Module is built on every read from the tabs in realTabPages order, hidden
                // tabs included. Parse and Compile read this property several times, and each read
                // reflects the tabs at that moment.
                Module module = new Module();

                foreach (IDriveProgrammingEditor e in this.Editors)
                {
                    module.Units.Add(e.ProgramUnit);
                }

                module.DriveProgramAccessEnabled = this.DriveProgrammingIsEnabled;
                module.DriveProgramAccessCode = this.DriveProgrammingAccessCode;

                // This reads functionManager directly, so the getter needs a FunctionManager to be
                // set.
                module.ProgramNumber = functionManager.ProgramNumber;

                return module;
            }

            set
            {
                // The loadingModule flag stays true for the whole load and is cleared at the end.
                this.loadingModule = true;

                // Reset filter
                this.compilationUnitFilter = -1;

                if (value == null)
                {
                    // Module set to null, reinitialise the editor
                    this.InitialiseEditors(true);
                }
                else
                {
                    // The choice comes from the function manager's support flag, not from this
                    // control's IsTextEditorSupported property. It decides how every unit in the
                    // module is opened.
                    DriveProgrammingEditorType defaultEditorType = functionManager.IsTextEditorSupported ? DriveProgrammingEditorType.TextEditor : DriveProgrammingEditorType.FlowchartEditor;

                    // The argument is true when the module has no units, which matches the
                    // null-module case above.
                    this.InitialiseEditors(value.Units.Count == 0);

                    // Reset all counters
                    if (functionManager.CompilationManager != null)
                    {
                        // Compiler counters are reset before any new tab is opened, so state from
                        // the previous module does not carry into the new tabs.
                        functionManager.CompilationManager.Reset();
                    }

                    // Now add all editors from the module
                    for (int count = 0; count < value.Units.Count; count++)
                    {
                        // Units that are not ICAProgramUnit are skipped and get no tab.
                        ICAProgramUnit unit = value.Units.ElementAt(count) as ICAProgramUnit;

                        if (unit != null)
                        {
                            switch (defaultEditorType)
                            {
                                case DriveProgrammingEditorType.FlowchartEditor:
                                    this.OpenNewFlowchart(unit);
                                    break;
                                case DriveProgrammingEditorType.TextEditor:
                                    TextCompilationUnit textUnit = unit as TextCompilationUnit;
                                    if (textUnit == null)
                                    {
                                        textUnit = (TextCompilationUnit)functionManager.CompilationManager.Decompile(unit, value);
                                    }

                                    this.OpenNewTextEditor(textUnit);
                                    break;
                            }
                        }
                    }

                    // Call elements are reset only after every tab exists, so calls between units
                    // can find their targets.
                    this.ResetCallElements();

                    // The first tab is selected. Together with the filter reset above, this means
                    // every tab of the new module is listed.
                    if (this.MainDocumentPane.Items.Count > 0)
                    {
                        this.MainDocumentPane.SelectedItem = this.MainDocumentPane.Items[0];
                    }

                    // Drive programming
                    this.DriveProgrammingIsEnabled = value.DriveProgramAccessEnabled;
                    // Drive programming settings and the program number are copied from the module
                    // only after the tabs are built.
                    this.DriveProgrammingAccessCode = value.DriveProgramAccessCode;
                    this.ProgramNumber = value.ProgramNumber;
                }

                this.loadingModule = false;
            }
        }

        /// <summary>
        /// Gets the count of task tabs (does not count subroutines)
        /// </summary>
        public int TaskCount
        {
            get
            {
                int count = 0;
                // Hidden tabs count too, because Editors reads every tab in realTabPages, not only
                // the visible ones.
                foreach (IDriveProgrammingEditor e in Editors)
                {
                    if (!e.ProgramUnit.IsSubroutine)
                    {
                        count++;
                    }
                }

                return count;
            }
        }

        /// <summary>
        /// Gets or sets the maximum number of task allowed
        /// </summary>
        public int MaxTasks
        {
            get
            {
                return maxTasks;
            }

            set
            {
                // Zero or negative values are rejected before any tab is touched.
                if (value <= 0)
                {
                    throw new ArgumentException("MaxTasks must be greater than zero");
                }

                // The deletingAllTabs flag is raised while the trimming below runs and lowered
                // once maxTasks holds the new value.
                this.deletingAllTabs = true;

                // Deleting excess tasks beyond the new number
                int currentTasks = this.TaskCount;
                int tabs = this.realTabPages.Count;
                // Tabs are removed from the end of realTabPages, and only task tabs lower the
                // count. For example, tabs T1, T2, T3, S1 with a value of 2 delete S1 and then T3,
                // so subroutines after the last extra task go too.
                while (currentTasks > value)
                {
                    IDriveProgrammingEditor lastEditor = (IDriveProgrammingEditor)this.realTabPages[tabs - 1];

                    if (!lastEditor.ProgramUnit.IsSubroutine)
                    {
                        currentTasks--;
                    }

                    this.DeleteTab(this.realTabPages[tabs - 1]);
                    tabs--;
                }

                this.maxTasks = value;
                this.deletingAllTabs = false;

                // New-task menu items are enabled only while the task count is below the limit,
                // and the text variant also needs text editor support.
                this.MenuItemNewTextEditorTask.IsEnabled = (this.textEditorSupported && currentTasks < this.maxTasks);
                this.MenuItemNewFlowchartTask.IsEnabled = currentTasks < this.maxTasks;
            }
        }

        /// <summary>
        /// Gets or sets current editor
        /// </summary>
        public IDriveProgrammingEditor CurrentEditor
        {
            get
            {
                return this.currentEditor;
            }

            set
            {
                this.currentEditor = value;
                // The rename tooltip names a subroutine or a task to match the new editor. A null
                // value is not accepted, because ProgramUnit is read at once.
                if (currentEditor.ProgramUnit.IsSubroutine)
                {
                    this.renameButton.ToolTip = StringResources.DriveProgrammingEditor_RenameCurrentSubroutine;
                }
                else
                {
                    this.renameButton.ToolTip = StringResources.DriveProgrammingEditor_RenameCurrentTask;
                }

                // Conversion buttons are re-evaluated for the newly current editor.
                this.EnableConversionButtons();

                // Flowchart tabs show both flowchart toolbars and hide the text toolbar; text tabs
                // show the reverse.
                if (this.currentEditor.Type == DriveProgrammingEditorType.FlowchartEditor)
                {
                    this.FlowchartVisualizationToolbar.Visibility = Visibility.Visible;
                    this.FlowchartEditionToolbar.Visibility = Visibility.Visible;
                    this.TextEditorToolbar.Visibility = Visibility.Collapsed;
                }
                else
                {
                    this.FlowchartVisualizationToolbar.Visibility = Visibility.Collapsed;
                    this.FlowchartEditionToolbar.Visibility = Visibility.Collapsed;
                    this.TextEditorToolbar.Visibility = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Gets a list of all the editors active
        /// </summary>
        public IEnumerable<IDriveProgrammingEditor> Editors
        {
            get
            {
                // This returns a new list each time. Callers such as ConvertAllToText can
                // therefore replace or delete tabs while iterating it without disturbing the loop.
                List<IDriveProgrammingEditor> result = new List<IDriveProgrammingEditor>(this.realTabPages.Count);
                foreach (TabItem tab in this.realTabPages)
                {
                    result.Add((IDriveProgrammingEditor)tab);
                }

                return result;
            }
        }

        #endregion

        /// <summary>
        /// Raise PropertyChanged event.
        /// </summary>
        /// <param name="property">Property modified</param>
        private void OnNotifyPropertyChanged(string property)
        {
            // Nothing is raised while n is null. Otherwise the property name is wrapped in
            // PropertyChangedEventArgs with this control as the sender.
            if (n != null)
            {
                n(this, new PropertyChangedEventArgs(property));
            }
        }

        /// <summary>
        /// Starts the compilation asynchronously.
        /// </summary>
        public void DoCompile()
        {
            // The compile button is disabled whenever no parser is set, so this also covers the
            // missing-parser case.
            if (!this.compileButton.IsEnabled)
            {
                return;
            }

            // A request made while a compilation is running is dropped instead of queued.
            if (this.compiling)
            {
                return;
            }

            // Compilation runs later on the UI thread at Normal priority. The caller returns at
            // once, and the result is known only through the Logger.
            this.Dispatcher.BeginInvoke(
                new Action(
                    () =>
                    {
                        try
                        {
                            // The flag is checked again inside the callback, because it can change
                            // between queueing and running.
                            if (!this.compiling)
                            {
                                lock (syncRoot)
                                {
                                    // syncRoot guards each write of the flag, both here and in the
                                    // finally block.
                                    this.compiling = true;
                                }

                                this.Compile();
                            }
                        }
                        catch (GenericTextCompilerDriveProgrammingException ex)
                        {
                            // A text compiler failure becomes an Error result at the reported line
                            // and character range of its unit, so it appears in the log like any
                            // other compile error instead of in a dialog.
                            TextCompilationResult result = new TextCompilationResult(
                                SeverityType.Error,
                                ex.Line,
                                ex.StartIndex,
                                ex.StopIndex,
                                ex.Message,
                                string.Empty,
                                ex.UnitNumber);

                            compilationResult.Add(result);
                            LogCompilationResult(result);
                        }
                        catch (DriveProgrammingException ex)
                        {
                            // Other drive programming failures, such as an empty subroutine found
                            // by Parse, are shown to the user in a message box and also logged.
                            CXDriveMessageBoxDialog.Show(
                                new WinFormWpfInteropWindow(this),
                                ex.Message,
                                StringResources.DriveProgrammingEditor_CompileText,
                                System.Windows.Forms.MessageBoxButtons.OK,
                                System.Windows.Forms.MessageBoxIcon.Hand,
                                System.Windows.Forms.MessageBoxDefaultButton.Button1,
                                default(System.Windows.Forms.MessageBoxOptions));
                            LogException(ex);
                        }
                        catch (Exception ex)
                        {
                            this.LogException(ex);
                        }
                        finally
                        {
                            // Compile sets the wait cursor, and an exception can skip its own
                            // reset, so the cursor is cleared again here before the flag is
                            // released.
                            System.Windows.Input.Mouse.OverrideCursor = null;
                            lock (syncRoot)
                            {
                                this.compiling = false;
                            }
                        }
                    }),
                DispatcherPriority.Normal);
        }

        /// <summary>
        /// Preprocesses the aliases of the current module.
        /// </summary>
        public void ParseAlias()
        {
            // Without a parser this does nothing.
            if (parser != null)
            {
                InitializeParser();
                // Parser and compiler state are reset first, so alias preprocessing starts clean.
                // The results of PreProcess are discarded here.
                this.CompilerManager.PreProcess(Module);
            }
        }

        /// <summary>
        /// Total parse of the programming, can be called more than once to update the ICAModule
        /// </summary>
        /// <returns> The results of the parse and compilation</returns>
        private ICollection<ICACompilationResult> Parse()
        {
            List<ICACompilationResult> allErrors = new List<ICACompilationResult>();
            // nextNumber carries the next free block number across tabs, so block numbers stay
            // distinct over the whole module.
            int nextNumber = 0;

            if (parser != null)
            {
                InitializeParser();

                // Alias errors end the parse early, and their results are returned without any tab
                // being parsed.
                if (!this.PreprocessorAlias(allErrors))
                {
                    return allErrors;
                }

                // emptyBlock becomes true once any tab is empty and stays true for every later
                // tab.
                bool emptyBlock = false;
                ICollection<ICACompilationResult> compileErrors = null;

                foreach (IDriveProgrammingEditor e in realTabPages)
                {
                    switch (e.Type)
                    {
                        case DriveProgrammingEditorType.FlowchartEditor:
                            {
                                FlowchartEditor diagramEditor = ((FlowchartDocument)e).FlowchartEditor;
                                ICAProgramUnit programUnit = ((FlowchartDocument)e).ProgramUnit;

                                if (diagramEditor != null)
                                {
                                    // An empty flowchart subroutine stops the whole parse with an
                                    // exception instead of a result entry. DoCompile reports it in
                                    // a message box, and CanConvert treats it as not compiled.
                                    if (diagramEditor.IsEmpty && diagramEditor.IsSubroutine)
                                    {
                                        throw new DriveProgrammingException(
                                            string.Format(
                                                StringResources.DriveProgrammingEditor_EmptySubroutineError,
                                                string.Empty));
                                    }
                                    else
                                    {
                                        // Once an earlier tab was empty, each later flowchart tab
                                        // is told it must be empty too.
                                        diagramEditor.MustBeEmpty = emptyBlock;

                                        // Call to the base parser (Flowchart library)
                                        ((BaseParser)parser).NextFreeBlockNumber = nextNumber;
                                        // The parser starts at the current free number and the
                                        // updated number is read back. For example, if the first
                                        // tab leaves it at 5, the compiler starts this unit at 5,
                                        // and its out value is passed on to the next tab.
                                        ICollection<ICACompilationResult> errors = diagramEditor.Parse(parser, programUnit.UnitNumber);
                                        nextNumber = ((BaseParser)parser).NextFreeBlockNumber;

                                        // Call to the compiler manager
                                        if (this.CompilerManager != null)
                                        {
                                            // The compiler manager's results are added before the
                                            // flowchart parser's own results for the same tab.
                                            compileErrors = this.CompilerManager.Compile(programUnit, Module, nextNumber, out nextNumber);
                                            allErrors.AddRange(compileErrors);
                                        }

                                        allErrors.AddRange(errors);
                                        // Only an empty flowchart tab sets the flag; a non-empty
                                        // one never clears it.
                                        emptyBlock = emptyBlock || diagramEditor.IsEmpty;
                                    }
                                }
                            }

                            break;
                        case DriveProgrammingEditorType.TextEditor:
                            // Empty Text Subroutines are not allowed, it's not possible to call them
                            if (((TextEditorDocument)e).TextEditor.Text.Length == 0 && ((TextEditorDocument)e).ProgramUnit.IsSubroutine)
                            {
                                // An empty text subroutine stops the parse the same way as an
                                // empty flowchart subroutine.
                                throw new DriveProgrammingException(
                                    string.Format(
                                        StringResources.DriveProgrammingEditor_EmptySubroutineError,
                                        string.Empty));
                            }

                            // Call to the compiler
                            ICATextCompilationUnit textUnit = (ICATextCompilationUnit)((TextEditorDocument)e).ProgramUnit;

                            // The EzSQ manager is given the tab header, which it can use to refer
                            // to this tab in its results.
                            if (CompilerManager is EzSQCompilerManager)
                            {
                                ((EzSQCompilerManager)CompilerManager).TabName = ((TextEditorDocument)e).Header.ToString();
                            }

                            // Text tabs are compiled straight through the compiler manager, with
                            // no flowchart parser step, and carry nextNumber on in the same way.
                            compileErrors = this.CompilerManager.Compile(textUnit, Module, nextNumber, out nextNumber);
                            allErrors.AddRange(compileErrors);
                            // An empty code text also sets the flag, so a later flowchart tab must
                            // be empty.
                            emptyBlock = emptyBlock || textUnit.Code.Length == 0;
                            break;
                    }
                }

                // At this point if there are no errors produced by the compilation, we'll check
                // @ALIAS has not been used
                if (allErrors.Count == 0)
                {
                    // Unused-alias notices are added only when no result at all, including
                    // warnings, came from the tabs.
                    var useAliasCompiler = this.CompilerManager as EzSQCompilerManager;
                    if (useAliasCompiler != null && useAliasCompiler.AliasNotUsed.Count > 0)
                    {
                        // Notification
                        allErrors.AddRange(useAliasCompiler.AliasNotUsed);
                    }
                }

                // Any Error severity ends the parse here, so cross verifications run only on a
                // module with no errors.
                foreach (ICACompilationResult eachResult in allErrors)
                {
                    if (eachResult.Severity == SeverityType.Error)
                    {
                        return allErrors;
                    }
                }

                // Cross verifications receive a freshly built Module and the GetFirstElement
                // callback, and their results are added last.
                ICollection<ICACompilationResult> crossedVerificationsErrors = parser.CrossedVerifications(Module, this.GetFirstElement);

                allErrors.AddRange(crossedVerificationsErrors);
            }

            return allErrors;
        }

        /// <summary>
        /// Parser Alias in management programs
        /// </summary>
        /// <param name="allErrors">All the errors in the compilation</param>
        /// <returns>Shows if there are errors</returns>
        private bool PreprocessorAlias(List<ICACompilationResult> allErrors)
        {
            // Call parser Alias in the language management program
            if (this.CompilerManager != null)
            {
                // This is the only step that runs before tabs are parsed, and it sees the module
                // as rebuilt from the current tabs.
                var aliasResult = this.CompilerManager.PreProcess(Module);

                if (aliasResult.Count > 0)
                {
                    // Only an Error severity counts. Warnings and information are collected but
                    // let the parse continue.
                    bool errorsInAlias = false;
                    // All errors that can be caused by the parser alias
                    foreach (var alias in aliasResult)
                    {
                        if (alias.Severity == SeverityType.Error)
                        {
                            errorsInAlias = true;
                            break;
                        }
                    }

                    // Results already in the list are not added again, so the list has no
                    // duplicates.
                    foreach (var alias in aliasResult)
                    {
                        if (!allErrors.Contains(alias))
                        {
                            allErrors.Add(alias);
                        }
                    }

                    // The results stay in allErrors even when false is returned, so the caller
                    // still reports them.
                    if (errorsInAlias)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Performs library parser initialization
        /// </summary>
        private void InitializeParser()
        {
            // The parser is reset on every parse, so no block numbers or state carry over from a
            // previous run.
            this.parser.Reset();

            foreach (IDriveProgrammingEditor editor in realTabPages)
            {
                // Blocks of text units are cleared so that compiling the text can rebuild them.
                // Flowchart units keep their blocks, because those come from the diagram.
                if (editor.ProgramUnit.Blocks != null && editor.ProgramUnit.Blocks.Count > 0 && editor.Type == DriveProgrammingEditorType.TextEditor)
                {
                    editor.ProgramUnit.Blocks.Clear();
                }
            }

            if (CompilerManager != null)
            {
                // The compiler manager is reset as well, so earlier aliases and counters do not
                // affect this run.
                this.CompilerManager.Reset();
            }

            if (compilationResult != null)
            {
                // Results kept from the previous run, including those added by DoCompile on a text
                // compiler failure, are dropped.
                compilationResult.Clear();
            }
        }

        /// <summary>
        /// Performs total compilation of alphanumeric text and flowchart editors.
        /// </summary>
        /// <returns> true if compilation succeeds and false if there are any errors</returns>
        private bool Compile()
        {
            // The wait cursor is cleared at the end of this method on a normal return. On an
            // exception, the caller clears it.
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;

            // Clear Compiler logger
            this.ClearCompilationResults();

            bool parseError = false;
            bool compileError = false;

            #region Text and Flowchart compiling

            // Parse of both text and flowchart languages
            CompileResults = this.Parse();

            // The log is shown before results are written, so the user sees them appear.
            this.ShowCompilationResultsLog();

            foreach (ICACompilationResult compileResult in CompileResults)
            {
                LogCompilationResult(compileResult);
                if (compileResult.Severity == SeverityType.Error)
                {
                    parseError = true;
                }
            }

            #endregion

            #region Compiler

            // The function manager compiles only after a parse with no errors; warnings alone do
            // not stop it.
            if (!parseError && functionManager != null)
            {
                ICAModule module = this.Module;

                if (this.FunctionManager.CompilationManager != null)
                {
                    // The access code held by the compilation manager is copied into the module
                    // and into the control before the final compile.
                    module.DriveProgramAccessCode = this.FunctionManager.CompilationManager.DriveProgrammingAccessCode;
                    this.DriveProgrammingAccessCode = module.DriveProgramAccessCode;
                }

                // The module was rebuilt from the current tabs, so this final compile covers every
                // tab, including those hidden by the filter.
                ICollection<ICACompilationResult> allResults = functionManager.Compile(module);

                foreach (ICACompilationResult compileResult in allResults)
                {
                    LogCompilationResult(compileResult);
                    if (compileResult.Severity == SeverityType.Error)
                    {
                        compileError = true;
                    }
                }
            }

            #endregion

            // Only a current text tab gets its error margin refreshed. Other text tabs are left as
            // they are.
            if (CurrentEditor.Type == DriveProgrammingEditorType.TextEditor)
            {
                // Show errors in the margin
                ((TextEditorDocument)CurrentEditor).RefreshErrorLineLayer();
            }

            {
                bool error = parseError || compileError;
                // On success the size message is appended, so that BytecodeSizeMessage reads the
                // code just produced.
                string logMessage = error ? StringResources.DriveProgrammingEditor_CompilationCompletedKO : StringResources.DriveProgrammingEditor_CompilationCompletedOK;

                if (!error)
                {
                    logMessage += " ";
                    logMessage += this.BytecodeSizeMessage();
                }

                // Like LogCompilationResult, this line is skipped when no Logger is set.
                if (Logger != null)
                {
                    Logger.LogInfo(this.ComponentName, logMessage);
                }

                System.Windows.Input.Mouse.OverrideCursor = null;

                // True only when neither the parse nor the final compile reported an Error
                // severity. Warnings do not change this.
                return !parseError && !compileError;
            }
        }

        /// <summary>
        /// Returns a message with size information based on the bytecode length and the maximum allowed.
        /// Not linked to downloading errors.
        /// </summary>
        /// <returns> Message indicating the size of the program</returns>
        private string BytecodeSizeMessage()
        {
            // First, we cut the trailing zeros since the device doesn't use those
            int allocatedSize = functionManager.Code.Length;
            // The maximum is held as a double, so the percentage below is computed in floating
            // point.
            double allocatedAvailable = functionManager.MaximumBytecodeLength;
            int sentSize = functionManager.Code.Length;

            // When AccessCode is sent, device constant codes are also sent as part of the bytecode.
            // We subtract presence code from the other values.
            if (functionManager.CompilationManager != null)
            {
                int allocatedTrailingZeros = 0;
                // Zero bytes are counted from the end, stopping at the first non-zero byte or just
                // before index 0.
                for (int i = allocatedSize - 1; i > 0; i--)
                {
                    if (functionManager.Code[i] != 0)
                    {
                        break;
                    }

                    allocatedTrailingZeros++;
                }

                int presenceCodeSize = 254;

                // For example, with a code length of 1000, 46 trailing zeros and a maximum of
                // 2254, the sent size is 1000 - (254 + 46) = 700 and the available space is 2000,
                // giving 35%.
                sentSize = functionManager.Code.Length - (presenceCodeSize + allocatedTrailingZeros);
                allocatedAvailable -= presenceCodeSize;
            }

            // Without a compilation manager, the full code length is divided by the full maximum.
            // Because the division is in double, a zero maximum gives Infinity or NaN instead of
            // an exception.
            double value = ((double)sentSize) / allocatedAvailable * 100;
            double dVal = Math.Round(value, 2);

            return string.Format(System.Globalization.CultureInfo.CurrentUICulture, StringResources.DriveProgrammingEditor_ProgramSize, sentSize, dVal);
        }

        /// <summary>
        /// Compute message showing the number of blocks in each task or subroutine
        /// Not linked to downloading errors.
        /// </summary>
        /// <param name="numberOfblocks">Number of blocks to show in the message.</param>
        /// <returns> Message indicating the size of the task or subroutine</returns>
        private string BlockNumberSizeMessage(int numberOfblocks)
        {
            // The percentage is not rounded; for example, 25 blocks out of 200 gives 12.5. A zero
            // MaximumBlocks gives Infinity or NaN rather than throwing.
            double value = ((double)numberOfblocks / (double)functionManager.MaximumBlocks) * 100;
            return string.Format(System.Globalization.CultureInfo.CurrentUICulture, StringResources.DriveProgrammingEditor_ProgramSize, numberOfblocks, value);
        }

        /// <summary>
        /// Converts all tabs from flowchart into alpha numeric
        /// </summary>
        private void ConvertAllToText()
        {
            // Editors is a snapshot list, so each tab can be replaced while this loop continues.
            // Text tabs are left as they are.
            foreach (IDriveProgrammingEditor e in Editors)
            {
                if (e.Type == DriveProgrammingEditorType.FlowchartEditor)
                {
                    this.ConvertEditorToText((FlowchartDocument)e);
                }
            }
        }

        /// <summary>
        /// Converts a flowchart editor into a text editor
        /// </summary>
        /// <param name="editor">Flowchart editor to convert</param>
        private void ConvertEditorToText(FlowchartDocument editor)
        {
            TextCompilationUnit textUnit = (TextCompilationUnit)functionManager.CompilationManager.Decompile(editor.ProgramUnit, Module);

            // Mark the editor with the new tab
            this.ReplaceTab(editor, this.CreateTextTab(textUnit));
        }

        /// <summary>
        /// Converts all tabs from alpha numeric into flowchart
        /// </summary>
        private void ConvertAllToFlowchart()
        {
            // The loop runs over a snapshot of the tabs, so replacing one does not affect the
            // iteration.
            foreach (IDriveProgrammingEditor e in Editors)
            {
                if (e.Type == DriveProgrammingEditorType.TextEditor)
                {
                    this.ConvertEditorToFlowchart((TextEditorDocument)e);
                }
            }
        }

        /// <summary>
        /// Converts a text editor into a flowchart editor
        /// </summary>
        /// <param name="editor">Text Editor to convert</param>
        private void ConvertEditorToFlowchart(TextEditorDocument editor)
        {
            this.ReplaceTab(editor, this.CreateFlowchartTab(editor.ProgramUnit));

            // Call elements are reset after every single conversion, so the new flowchart sees the
            // current targets.
            this.ResetCallElements();
        }

        /// <summary>
        /// Checks if this module can be converted to Flowchart, compiling if needed
        /// </summary>
        /// <returns> true if can convert, false otherwise</returns>
        private bool CanConvert()
        {
            // A module that is already compiled converts without compiling again.
            bool result = functionManager.IsCompiled;

            if (!result)
            {
                try
                {
                    // Any exception from compiling counts as not compiled and clears the cursor.
                    // Only the general case also logs the exception.
                    result = this.Compile();
                }
                catch (DriveProgrammingException)
                {
                    result = false;
                    System.Windows.Input.Mouse.OverrideCursor = null;
                }
                catch (Exception ex)
                {
                    result = false;
                    System.Windows.Input.Mouse.OverrideCursor = null;
                    this.LogException(ex);
                }

                if (!result)
                {
                    // The message appears whenever compilation fails or throws, and false is
                    // returned.
                    CXDriveMessageBoxDialog.Show(
                        new WinFormWpfInteropWindow(this),
                        StringResources.DriveProgrammingEditor_NotCompiledConversionError,
                        StringResources.DriveProgrammingEditor_ConversionText,
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Asterisk,
                        System.Windows.Forms.MessageBoxDefaultButton.Button1,
                        default(System.Windows.Forms.MessageBoxOptions));
                }
            }

            return result;
        }

        /// <summary>
        /// Clears the log of compilation results
        /// </summary>
        public void ClearLog()
        {
            // Without a logger, this does nothing.
            if (logger != null)
            {
                logger.ClearCompilationResults();
            }
        }

        /// <summary>
        /// Logs a compilation result to the logger if any is set
        /// </summary>
        /// <param name="result">Compilation result to log</param>
        private void LogCompilationResult(ICACompilationResult result)
        {
            if (Logger != null)
            {
                // Original format is forced only for this one call, and the caller's setting is
                // restored afterwards.
                bool originalFormat = Logger.UseOriginalFormat;

                Logger.UseOriginalFormat = true;
                Logger.LogCompilationResult(result);
                Logger.UseOriginalFormat = originalFormat;
            }
            else
            {
                // Without a Logger, nothing is output for any severity.
                switch (result.Severity)
                {
                    case SeverityType.Information:
                        break;
                    case SeverityType.Warning:
                        break;
                }
            }
        }

        /// <summary>
        /// Logs the information of the module
        /// </summary>
        private void LogModule()
        {
            if (Logger != null)
            {
                // Units that are not program units are skipped. The Module getter builds a new
                // module from the tabs for this loop.
                foreach (ICACompilationUnit compilationUnit in Module.Units)
                {
                    ICAProgramUnit programUnit = compilationUnit as ICAProgramUnit;
                    if (programUnit != null)
                    {
                        this.LogProgramUnit(programUnit);
                    }
                }
            }
        }

        /// <summary>
        /// Logs the information of the programming unit
        /// </summary>
        /// <param name="programUnit">Programming unit to log.</param>
        private void LogProgramUnit(ICAProgramUnit programUnit)
        {
            // There is no null check on Logger here, so callers must ensure it is set, as
            // LogModule does.
            bool originalFormat = Logger.UseOriginalFormat;

            Logger.UseOriginalFormat = true;
            Logger.LogInfo("Program", "Program Unit:\t" + programUnit.Name + "\tProgram number:\t" + programUnit.UnitNumber);
            Logger.UseOriginalFormat = originalFormat;

            List<ICABlock> blocks = programUnit.Blocks as List<ICABlock>;
            // The unit's own block list is sorted in place by block number, so it keeps that order
            // after logging. Each block is treated as ICAAtomicBlock for the comparison.
            blocks.Sort((ICABlock x, ICABlock y) => (x as ICAAtomicBlock).BlockNumber.CompareTo((y as ICAAtomicBlock).BlockNumber));

            foreach (ICABlock block in blocks)
            {
                this.LogBlock(block);
            }
        }
    }
}
