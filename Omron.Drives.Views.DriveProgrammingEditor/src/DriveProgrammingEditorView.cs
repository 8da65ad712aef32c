/*
 * Hosts the drive programming module editor, a WPF control inside an ElementHost, in a Windows
 * Forms view and passes the host application's commands, settings, device and parameter events to
 * it. The host calls Initialize first, which stores the context and gives the device, logger and
 * function manager to the editor. Open then loads the program and hooks the function manager's
 * events, and Close saves the editor data and unhooks them. Menu actions reach OnActionPerformed
 * and are dispatched by id. Toolbar enabling, help and property-change notices go back out through
 * the context's action manager, ShowHelp and the PropertyChanged event.
 */
using Omron.Common.CXDrive.Resources;
using Omron.Common.DataModel;
using Omron.Controls.DriveProgrammingEditor;
using Omron.Controls.Flowchart;
using Omron.Drives.Dialogs;
using Omron.Drives.FunctionBlocks;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using collab = System.Collections.Generic;

namespace Omron.Drives.Views.DriveProgrammingEditor
{
    public class DriveProgrammingEditorView : UserControl, IView, INotifyPropertyChanged, IParameterMonitorListener, IActionListener, IBlockListener, IDeviceListener, ISettingsChangedListener, IViewSerializable
    {
        /// <summary>
        /// Help topic for the view's own F1 requests and the "Help" action; dialogs raised by the
        /// editor supply their own code through OnHelpButtonPressed instead.
        /// </summary>
        private const int HelpId = 535; // HELPINFO: DriveProgrammingEditor View

        private IContext context;
        private bool online;
        private int languageId;
        /// <summary>
        /// Starts at -1 so the first OnSettingsChanged call always differs from the value read (0
        /// when absent) and pushes it to the editor.
        /// </summary>
        private int compilationUnitFilter = -1;

        private IContainer components;
        private ElementHost ModuleEditorElementHost;
        private DriveProgrammingModuleEditor moduleEditor;

        public DriveProgrammingEditorView()
        {
            InitializeComponent();
            HelpRequested += ProgramEditor_HelpRequested;
           
            // Subscribe to the OnHelpButton pressed event, so that Program Comparison dialog and other controls can show the specific help topic on selecting
            // help in their help menu.
            moduleEditor.HelpButtonPressed += OnHelpButtonPressed;
            Load += new EventHandler(this.DriveProgrammingEditorViewLoad);
        }

        /// <summary>
        /// Reads the editor's current selection; OnFlowchartEditorBlockSelectionChanged raises
        /// PropertyChanged with this name so observers re-read it.
        /// </summary>
        public ICollection<ICAAtomicBlock> SelectedBlocks
        {
            get
            {
                return moduleEditor.SelectedBlocks;
            }
        }

        public FlowchartDirection DiagramFlow
        {
            get
            {
                return moduleEditor.DiagramFlow;
            }
        }

        /// <summary>
        /// The setter keeps the cached id and the editor's LanguageId in step; Open re-reads the
        /// value from the context properties each time.
        /// </summary>
        [Browsable(false)]
        public int Language
        {
            get
            {
                return languageId;
            }
            set
            {
                this.languageId = value;
                moduleEditor.LanguageId = value;
            }
        }

        #region IView Members        
        public event PropertyChangedEventHandler PropertyChanged;
        public string Id
        {
            get { return "Omron.Drives.Views.DriveProgrammingEditor"; }
        }

        public string Caption
        {
            get { return StringResources.ViewsDriveProgrammingEditor_ProgramEditor; }
        }

        /// <summary>
        /// Initializes the specified context.
        /// </summary>
        /// <param name="context">The context.</param>
        public void Initialize(IContext context)
        {
            this.context = context;
            this.online = context.Device.IsOnline;
            // Properties["Language"] must hold a boxed int, or the unboxing throws.
            this.languageId = (int)context.Properties["Language"];
            moduleEditor.ComponentName = StringResources.ViewsDriveProgrammingEditor_ProgramEditor;
            moduleEditor.Context = context;
            moduleEditor.Device = context.Device;
            // The context logger must implement ICACompilationLogger, otherwise this cast throws
            // InvalidCastException.
            moduleEditor.Logger = (ICACompilationLogger)this.context.Logger;
            moduleEditor.FunctionManager = context.Device.FunctionManager;
            moduleEditor.IsOnline = this.online;
        }
        
        /// <summary>
        /// Notifies the view that it can feed with data
        /// </summary>
        public void Open()
        {
            // Reading the language again here picks up any change made between Initialize and
            // Open.
            Language = (int)context.Properties["Language"];
            // The program is loaded before the function manager's events are hooked, the toolbar
            // actions are enabled and the workspace is refreshed.
            InitializeModuleEditor();
            moduleEditor.FunctionManager.DriveProgramSerializing += moduleEditor.OnDriveProgramSerializing;
            moduleEditor.FunctionManager.BytecodeUploaded += moduleEditor.OnBytecodeUploaded;
            UpdateToolbarActions(true);
            moduleEditor.RefreshWorkspace();        
        }

        /// <summary>
        /// Notifies the view that it will be closed. If there are unsaved changes, false is returned to
        /// cancel the close procedure.
        /// </summary>
        /// <returns>true if it can be closed.</returns>
        public bool Close()
        {
            UpdateToolbarActions(false);
            // Editor state is written to EditorSerializedData before anything is unhooked, so the
            // next Open takes the LoadProgramData branch in InitializeModuleEditor.
            SaveViewData();

            // context.Device.FunctionManager is the object given to moduleEditor.FunctionManager
            // in Initialize, so this removes the handler added in Open.
            context.Device.FunctionManager.DriveProgramSerializing -= moduleEditor.OnDriveProgramSerializing;
            moduleEditor.FunctionManager.BytecodeUploaded -= moduleEditor.OnBytecodeUploaded;
            // Removes the subscription made in the constructor; Open does not add it again.
            moduleEditor.HelpButtonPressed -= OnHelpButtonPressed;
            moduleEditor.OnClose();

            // Always returns true, so this view never cancels a close.
            return true;
        }

        public void OnParameterMonitorChanged(ICollection<ICAParameter> pars)
        {
            // Trace gets the whole collection, not only the matching parameters, and is called at
            // most once per notification; with an empty collection or no FBMON parameter, nothing
            // is traced.
            foreach (ICAParameter par in pars)
            {
                if (par.Roles.Contains("FBMON"))
                {
                    moduleEditor.Trace(pars);
                    break;
                }
            }
        }

        private void DriveProgrammingEditorViewLoad(object sender, EventArgs e)
        {
           this.BringToFront();
        }

        #endregion

        #region IActionListener Members
        public void OnActionPerformed(IAction action)
        {
            // Ids not listed are ignored, including File.PrintSetup, which UpdateToolbarActions
            // still enables.
            switch (action.Id)
            {
                case "Program.Upload":
                    // Upload and download go through the device's function manager and report
                    // their own errors; compile, run and edit commands go straight to the editor.
                    UploadProgram();
                    break;
                case "Edit.Find":
                    OpenFindDialog();
                    break;
                case "Program.Download":
                    DownloadProgram();
                    break;
                case "Program.Compile":
                    moduleEditor.DoCompile();
                    break;
                case "Program.Start":
                    moduleEditor.Start();
                    break;
                case "Program.Stop":
                    moduleEditor.Stop();
                    break;
                case "Edit.Cut":
                    moduleEditor.Cut();
                    break;
                case "Edit.Copy":
                    moduleEditor.Copy();
                    break;
                case "Edit.Paste":
                    moduleEditor.Paste();
                    break;
                case "Edit.Delete":
                    moduleEditor.Delete();
                    break;
                case "Edit.SelectAll":
                    moduleEditor.SelectAll();
                    break;
                case "Edit.Undo":
                    moduleEditor.Undo();
                    break;
                case "File.Print":
                    moduleEditor.Print();
                    break;
                case "File.PrintPreview":
                    moduleEditor.PrintPreview();
                    break;
                case "Help":
                    Help(HelpId);
                    break;
            }
        }
        #endregion

        #region IBlockListener Members

        /// <summary>
        /// Updates after block events.
        /// </summary>
        /// <param name="blocks">The blocks.</param>
        public void OnBlockChanged(ICollection<ICABlock> blocks)
        {
            // Redraws first and then tells the editor the program changed; the blocks argument is
            // not used.
            moduleEditor.Refresh();
            moduleEditor.OnProgramChanged();
        }
        #endregion

        #region IDeviceListener Members

        /// <summary>
        /// Updates the view when online status changes.
        /// </summary>
        /// <param name="online">if set to <c>true</c> [online].</param>
        public void OnOnlineStatusChanged(bool online)
        {
            // Keeps the local flag and the editor in step, then enables the toolbar actions
            // whatever the new status.
            this.online = online;
            moduleEditor.IsOnline = online;
            UpdateToolbarActions(true);
        }

        /// <summary>
        /// Updates the view when device state changes.
        /// </summary>
        /// <param name="type">The type.</param>
        public void OnDeviceStateChanged(DeviceStateType type)
        {
        }
        #endregion

        #region ISettingsChangedListener Members

        /// <summary>
        /// Updates the view when settings change.
        /// </summary>
        /// <param name="props">The props.</param>
        public void OnSettingsChanged(IDictionary<string, object> props)
        {
            // Check for new settings
            int newValue;            

            // A missing or non-int entry gives 0; for example, a stored string "3" sets the filter
            // to 0.
            newValue = GetIntProperty(props, "Filter.DriveProgramming", 0);
            // The editor is only updated on a change: with the field at -1, a first value of 2 is
            // pushed and a second 2 is skipped.
            if (newValue != compilationUnitFilter)
            {
                compilationUnitFilter = newValue;
                moduleEditor.CompilationUnitFilter = newValue;
            }

            // Runs on every settings change, even when the filter did not change.
            RetrieveDriveProgrammingConfiguration(props);
        }               

        #endregion

        #region IViewSerializable Members
        public void SaveViewData()
        {
            // Overwrites any earlier stored data; InitializeModuleEditor reads this string back on
            // the next Open.
            moduleEditor.FunctionManager.EditorSerializedData = moduleEditor.SaveProgramData();
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Gets the int property.
        /// </summary>
        /// <param name="props">The props.</param>
        /// <param name="key">The key.</param>
        /// <param name="def">The def.</param>
        /// <returns></returns>
        private static int GetIntProperty(IDictionary<string, object> props, string key, int def)
        {
            int newValue = def;
            // Both checks are needed: the key may be absent, and a present value of another type,
            // or null, would fail the cast.
            if (props.ContainsKey(key) && props[key] is int)
            {
                newValue = (int)props[key];
            }

            return newValue;
        }

        /// <summary>
        /// Updates the toolbar controls.
        /// </summary>
        /// <param name="enabled">if set to <c>true</c> [enabled].</param>
        private void UpdateToolbarActions(bool enabled)
        {
            IActionManager am = context.ActionManager;

            // Each listed id must already exist in the action manager; Edit.Delete, the Program
            // actions and Help are not toggled here.
            am.Actions["Edit.Undo"].Enabled = enabled;
            am.Actions["Edit.Copy"].Enabled = enabled;
            am.Actions["Edit.Paste"].Enabled = enabled;
            am.Actions["Edit.SelectAll"].Enabled = enabled;
            am.Actions["Edit.Cut"].Enabled = enabled;
            am.Actions["File.Print"].Enabled = enabled;
            am.Actions["File.PrintPreview"].Enabled = enabled;
            am.Actions["File.PrintSetup"].Enabled = enabled;
            am.Actions["Edit.Find"].Enabled = enabled;
        }

        void OnHelpButtonPressed(DialogHelpEventArgs eventArgs)
        {
            Help(eventArgs.HelpCode);
        }

        void ProgramEditor_HelpRequested(object sender, HelpEventArgs helpEvent)
        {
            Help(HelpId);
            // Marking the event handled stops the request from being passed on to parent controls.
            helpEvent.Handled = true;
        }

        private void Help(int helpCode)
        {
            context.ShowHelp(helpCode);
        }

        private void InitializeModuleEditor()
        {
            // Three cases: with a document program but no saved editor data, the function manager
            // builds the module; with saved data, it is loaded and compiled; without a document
            // program, LoadProgramData gets null.
            if (moduleEditor.FunctionManager.HasDocumentProgram)
            {
                if (String.IsNullOrEmpty(moduleEditor.FunctionManager.EditorSerializedData))
                {
                    // First time drive programming is opened
                    moduleEditor.Module = moduleEditor.FunctionManager.Decompile();
                }
                else
                {
                    moduleEditor.LoadProgramData(moduleEditor.FunctionManager.EditorSerializedData);
                    // Only this path compiles at open; the other two leave compiling to the
                    // Program.Compile action.
                    moduleEditor.DoCompile();
                }
            }
            else
            {
                moduleEditor.LoadProgramData(null);
            }
        }

        private void UploadProgram()
        {
            try
            {
                context.Device.FunctionManager.Upload(null);
            }
            catch (DriveProgrammingException ex)
            {
                CXDriveMessageBoxDialog.Show(this, ex.Message, StringResources.ViewsDriveProgrammingEditor_ProgramUpload, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, 0);
                // The error is shown to the user and then rethrown, so the caller of
                // OnActionPerformed still sees the exception.
                throw;
            }
        }

        private void DownloadProgram()
        {
            try
            {
                context.Device.FunctionManager.Download(null);
            }
            catch (DriveProgrammingException ex)
            {
                CXDriveMessageBoxDialog.Show(this, ex.Message, StringResources.ViewsDriveProgrammingEditor_ProgramDownload, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, 0);
                // Same pattern as UploadProgram: show the message, then rethrow.
                throw;
            }
        }

        /// <summary>
        /// Subscribed in InitializeComponent and has an empty body, like the double-click handler
        /// below.
        /// </summary>
        private void OnFlowchartEditorBlockClicked(object sender, BlockMouseEventArgs e)
        {
            
        }

        private void OnFlowchartEditorBlockDoubleClicked(object sender, BlockMouseEventArgs e)
        {

        }

        private void OnFlowchartEditorBlockSelectionChanged(object sender, EventArgs e)
        {
            UpdateToolbarActions(true);
            // The name matches the SelectedBlocks property so listeners can read the new selection
            // from it.
            FirePropertyChanged("SelectedBlocks");
        }

        private void OnFlowchartEditorDiagramFlowChanged(object sender, EventArgs e)
        {
            UpdateToolbarActions(true);
            FirePropertyChanged("DiagramFlow");
        }

        private void FirePropertyChanged(string propName)
        {
            // Raising only when there is a subscriber; with none, the notification is dropped.
            if (PropertyChanged != null)
            {
                PropertyChangedEventArgs eventArgs = new PropertyChangedEventArgs(propName);
                PropertyChanged(this, eventArgs);
            }
        }

        /// <summary>
        /// Opens the find dialog.
        /// </summary>
        private void OpenFindDialog()
        {
            if (moduleEditor != null)
            {
                moduleEditor.FindDialog();
            }
        }
        #endregion

        protected override void WndProc(ref Message m)
        {
            // Only key-up messages are offered to the editor; its handled flag is ignored, and
            // every message still goes on to base.WndProc.
            if (m.Msg == 0x0101 && moduleEditor != null) // WM_KEYUP            
            {
                bool handled = false;
                // Check if we need to handle some short-cut.
                this.moduleEditor.WndProc(m.HWnd, m.Msg, m.LParam, m.WParam, ref handled);
            }

            base.WndProc(ref m);
        }

        private void RetrieveDriveProgrammingConfiguration(IDictionary<string, object> props)
        {
            collab.IDictionary<string, object> properties = props;

            // The lHint entry must exist and, when not null, hold a boxed int; any value other
            // than Lhint.Bytecode starts the editor's security check.
            if (properties["DriveProgramming.lHint"] != null)
            {
                int lHint = (int)properties["DriveProgramming.lHint"];
                
                // In case the date time of the upload bytecode is not same as the one we have in the drive in edge case.
                // In case we have non-null value for the lHint properity then proceed for CheckSecurityDriveProgramming.
                if (lHint != (int)Lhint.Bytecode)
                {
                    moduleEditor.CheckSecurityDriveProgramming();
                }
            }

            // Each of these four keys must be present with a bool value; unboxing null or another
            // type throws.
            moduleEditor.EnableAutoComplete = (bool)properties["DriveProgramming.EnableAutoComplete"];
            moduleEditor.EnableIndentation = (bool)properties["DriveProgramming.EnableIndentation"];
            moduleEditor.EnableProgramComparison = (bool)properties["DriveProgramming.EnableProgramComparison"];
            moduleEditor.EnableTracing = (bool)properties["DriveProgramming.EnableTracing"];
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; ModuleEditorElementHost is in Controls
            // and is handled by base.Dispose.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Editor events are wired before layout, and the editor becomes the ElementHost's child so
        /// the WPF control fills the whole view.
        /// </summary>
        private void InitializeComponent()
        {
            this.ModuleEditorElementHost = new ElementHost();
            this.moduleEditor = new DriveProgrammingModuleEditor();
            this.moduleEditor.BlockSelectionChanged += new EventHandler(this.OnFlowchartEditorBlockSelectionChanged);
            this.moduleEditor.BlockClicked += new EventHandler<BlockMouseEventArgs>(this.OnFlowchartEditorBlockClicked);
            this.moduleEditor.BlockDoubleClicked += new EventHandler<BlockMouseEventArgs>(this.OnFlowchartEditorBlockDoubleClicked);
            this.moduleEditor.DiagramFlowChanged += new EventHandler(this.OnFlowchartEditorDiagramFlowChanged);
            this.SuspendLayout();
            // 
            // ModuleEditorElementHost
            // 
            this.ModuleEditorElementHost.AutoSize = true;
            this.ModuleEditorElementHost.Dock = DockStyle.Fill;
            this.ModuleEditorElementHost.Location = new Point(0, 0);
            this.ModuleEditorElementHost.Name = "ModuleEditorElementHost";
            this.ModuleEditorElementHost.Size = new Size(406, 327);
            this.ModuleEditorElementHost.TabIndex = 1;
            this.ModuleEditorElementHost.Child = this.moduleEditor;
            // 
            // DriveProgrammingEditorView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.ModuleEditorElementHost);
            this.Margin = new Padding(2);
            this.Name = "TextEditorView";
            this.Size = new Size(406, 327);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
