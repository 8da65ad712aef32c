/*
 * A WPF tab that hosts a Windows Forms flowchart editor for one drive program unit and forwards
 * the editing interface's calls (commands, subroutine renames, block renumbering, trace data) to
 * it. The function manager supplies block descriptors, block-number limits and the grammar's
 * reserved words, so it must be assigned before InitializeFlowchart or ProgramUnit is used.
 * Reserved words reach the editor through AssignReservedWords, which runs from whichever of
 * FlowchartEditor or FunctionManager is set second. Setting ProgramUnit reapplies the editor
 * settings, loads the unit for the connected device's series and keeps the flowchart the editor
 * ends up holding.
 */
namespace Omron.Controls.DriveProgrammingEditor
{
  using Omron.Common.CXDrive.Resources;
  using Omron.Common.DataModel;
  using Omron.Controls.DiagramEditor;
  using Omron.Controls.Flowchart;
  using Omron.Drives.Dialogs;
  using Omron.Drives.FunctionBlocks;
  using System;
  using System.Collections.Generic;
  using System.Drawing;
  using System.Globalization;
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Forms.Integration;
  using System.Windows.Input;
  using Keys = System.Windows.Forms.Keys;
  using KeyEventArgs = System.Windows.Forms.KeyEventArgs;

  public sealed partial class FlowchartDocument : TabItem, IDriveProgrammingEditor, IDisposable
  {
    #region [ Member Variables ]

    /// <summary>
    /// Null until ProgramUnit is set; after that it holds the editor's Flowchart rather than the
    /// value passed in, and AssignReservedWords skips the name check while it is null.
    /// </summary>
    private ICAProgramUnit programUnit;
    /// <summary>
    /// UpdateTraceInfo reads the tracing switch from it, so it must be set before trace data
    /// arrives; AssignReservedWords skips the cross-program name check when it is null.
    /// </summary>
    private DriveProgrammingModuleEditor parent;
    private FlowchartEditor flowchartEditor;
    /// <summary>
    /// Source of supported block descriptors, block-number limits and the compilation manager's
    /// reserved words; InitializeFlowchart, InitialiseEditor and ProgramUnit all dereference it.
    /// </summary>
    private ICAFunctionManager functionManager;

    #endregion [ Member Variables ]

    public FlowchartDocument()
      : base()
    {
      InitializeComponent();
    }

    #region [ Properties ]

    public FlowchartEditor FlowchartEditor
    {
      get { return this.flowchartEditor; }
      set
      {
        if (this.flowchartEditor != value)
        {
          // Detaches the handler from the editor being replaced so it no longer raises key events
          // into this document.
          if (this.flowchartEditor != null)
          {
            this.flowchartEditor.KeyUp -= this.flowchartEditorKeyUp;
          }

          this.flowchartEditor = value;

          // Add to this control...
          this.flowchartEditor.Dock = System.Windows.Forms.DockStyle.Fill;
          this.flowchartEditor.AutoSize = true;

          this.flowchartEditor.KeyUp += this.flowchartEditorKeyUp;
          // Placing the editor in the host makes it visible in the tab, and Dock Fill above sizes
          // it to the host.
          this.FlowchartHost.Child = this.flowchartEditor;

          if (this.functionManager != null)
          {
            // Only not null when it's called after the first time (as it must rely on function manager being set)...
            this.AssignReservedWords();
          }
        }
      }
    }

    public DriveProgrammingModuleEditor ModuleEditor
    {
      get { return this.parent; }
      set { this.parent = value; }
    }

    #region IDriveProgrammingEditor Members

    public ICAProgramUnit ProgramUnit
    {
      get { return this.flowchartEditor.Flowchart; }
      set
      {
        if (this.programUnit != value)
        {
          // Settings are reapplied before loading, so the flow direction becomes TopToBottom even
          // if InitializeFlowchart chose LeftToRight.
          this.InitialiseEditor(this.flowchartEditor);
          // The unit is loaded for the series of the device firmware's model family, so the
          // function manager's Device, Connection and Firmware must all be reachable.
          this.flowchartEditor.Initialize(value, this.functionManager.Device.Connection.Firmware.Model.Family.Series);
          this.flowchartEditor.Title = value.Name;
          // Because the editor's Flowchart is stored instead of value, the next comparison is made
          // against what the editor holds; the getter also reads from the editor.
          this.programUnit = this.flowchartEditor.Flowchart;
        }
      }
    }

    public DriveProgrammingEditorType Type
    {
      get { return DriveProgrammingEditorType.FlowchartEditor; }
    }

    public ICAFunctionManager FunctionManager
    {
      get
      {
        return this.functionManager;
      }
      set
      {
        if (this.functionManager != value)
        {
          this.functionManager = value;
          if (this.flowchartEditor != null)
          {
            // This can be called after the window has already had its properties set (when set by the programming editor)...
            this.AssignReservedWords();
          }
        }
      }
    }

    #endregion IDriveProgrammingEditor Members

    public ICADevice Device { get; set; }

    /// <summary>
    /// Receives messages from block renumbering and from the deserialization-error checks.
    /// </summary>
    public ICALogger Logger { get; set; }

    public bool IsChanged { get; set; }

    #endregion [ Properties ]

    #region [ Public Methods ]

    /// <summary>
    /// Reads and writes go straight to the editor, so an editor must already be assigned.
    /// </summary>
    public bool ReadOnly
    {
      get
      {
        return this.flowchartEditor.ReadOnly;
      }
      set
      {
        this.flowchartEditor.ReadOnly = value;
      }
    }

    /// <summary>
    /// Builds a fresh editor with default diagram settings and hosts it; the field is assigned
    /// directly, not through the FlowchartEditor property, so no KeyUp handler is attached to this
    /// editor.
    /// </summary>
    public void InitializeFlowchart()
    {
      DiagramEditorProperties diagramEditorProperties1 = new Omron.Controls.DiagramEditor.DiagramEditorProperties();
      DiagramSettings diagramSettings1 = new Omron.Controls.DiagramEditor.DiagramSettings();
      this.flowchartEditor = new Omron.Controls.Flowchart.FlowchartEditor();
      // 
      // flowchartEditor
      // 
      this.flowchartEditor.AllowDrop = true;
      this.flowchartEditor.AllowFixedBlockNumbers = this.functionManager.AllowFixedBlockNumbers;
      // The highest block number is one less than the block count, e.g. MaximumBlocks 100 gives a
      // MaxBlockNumber of 99.
      this.flowchartEditor.MaxBlockNumber = this.functionManager.MaximumBlocks - 1;
      this.flowchartEditor.Culture = null;
      this.flowchartEditor.DetailLevel = Omron.Controls.Flowchart.FlowchartDetail.IconAndText;
      this.flowchartEditor.DiagramFlow = Omron.Controls.Flowchart.FlowchartDirection.LeftToRight;
      this.flowchartEditor.Dock = System.Windows.Forms.DockStyle.Fill;
      this.flowchartEditor.DrawContacts = true;
      this.flowchartEditor.AutoSize = true;
      this.flowchartEditor.IsSubroutine = false;
      this.flowchartEditor.LoadingFlowchart = false;
      this.flowchartEditor.Location = new System.Drawing.Point(0, 0);
      this.flowchartEditor.Modified = false;
      this.flowchartEditor.MustBeEmpty = false;
      this.flowchartEditor.Name = "flowchartEditor";
      diagramEditorProperties1.ParentControl = this.flowchartEditor;
      diagramEditorProperties1.XmlBackColor = "NamedColor:Window";
      diagramEditorProperties1.XmlBackgroundImage = null;
      this.flowchartEditor.Properties = diagramEditorProperties1;
      this.flowchartEditor.PropertyGrid = null;
      this.flowchartEditor.ReadOnly = false;
      this.flowchartEditor.SelectedBlockNumber = -1;
      diagramSettings1.BackColor = System.Drawing.SystemColors.Window;
      diagramSettings1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
      diagramSettings1.GridSize = new System.Drawing.Size(20, 20);
      diagramSettings1.ShowGrid = false;
      diagramSettings1.SnapToGrid = false;
      diagramSettings1.Spacing = 5;
      this.flowchartEditor.Settings = diagramSettings1;
      this.flowchartEditor.StartBlockNumber = -1;
      this.flowchartEditor.TabIndex = 0;
      this.flowchartEditor.Title = "Drive Program";

      // With programUnit still null at this point, only the word list is assigned and the name
      // check is skipped.
      this.AssignReservedWords();

      this.FlowchartHost.Child = this.flowchartEditor;
    }

    public void Dispose()
    {
      if (this.flowchartEditor != null)
      {
        this.flowchartEditor.Dispose();
      }
    }

    #endregion [ Public Methods ]

    public override void OnApplyTemplate()
    {
      base.OnApplyTemplate();
    }

    /// <summary>
    /// Initialise the diagram component
    /// </summary>
    /// <param name="editor"></param>
    public void InitialiseEditor(FlowchartEditor editor)
    {
      // Set the editor properties
      editor.Culture = CultureInfo.CurrentCulture;
      editor.Properties.ShowGrid = false;
      editor.DetailLevel = FlowchartDetail.IconAndText;
      editor.DiagramFlow = FlowchartDirection.TopToBottom;
      editor.SelectedBlockNumber = -1;
      editor.StartBlockNumber = -1;

      // Get supported function block descriptor from device plug-in assembly
      editor.AddBlockDescriptorRange(this.functionManager.SupportedFunctions);
      editor.DrawContacts = true;
      editor.AllowFixedBlockNumbers = this.functionManager.AllowFixedBlockNumbers;
      editor.MaxBlockNumber = this.functionManager.MaximumBlocks - 1;
    }

    /// <summary>
    /// Applies the settings to the editor assigned through the FlowchartEditor property.
    /// </summary>
    public void InitialiseEditor()
    {
      this.InitialiseEditor(this.FlowchartEditor);
    }

    public bool ExecuteCommand(System.ComponentModel.Design.CommandID command)
    {
      return this.flowchartEditor.ExecuteCmd(command);
    }

    public void UpdateSubroutineName(int unitNumber, string previousName, string name)
    {
      this.FlowchartEditor.UpdateSubroutineName(unitNumber, name);
    }

    public void UpdateBlockUnitNumbers(List<CompilationUnitChecker> mappedUnitNumbers)
    {
      this.flowchartEditor.UpdateBlockUnitNumbers(mappedUnitNumbers, this.Logger);
    }

    public bool UpdateTraceInfo(ICAProgramTraceInfo info)
    {
      bool changesMade = false;
      // Both early exits report no changes; the module editor must be set for this check to run.
      if (!this.ModuleEditor.EnableTracing)
      {
        return changesMade;
      }

      if (info == null)
      {
        return changesMade;
      }

      // The result reports whether the editor changed anything for this trace data.
      changesMade = this.flowchartEditor.UpdateTraceInfo(info);
      return changesMade;
    }

    private void CommandBinding_CanExecute(object sender, CanExecuteRoutedEventArgs e)
    {
      // Every command routed to this handler is reported as executable.
      e.CanExecute = true;
    }

    private void AssignReservedWords()
    {
      // Without a compilation manager or its word list, the editor's words are cleared and the
      // name checks below are skipped.
      if (this.functionManager.CompilationManager != null && this.functionManager.CompilationManager.ReservedWords != null)
      {
        this.flowchartEditor.GrammarReservedWords = this.functionManager.CompilationManager.ReservedWords;
      }
      else
      {
        this.flowchartEditor.GrammarReservedWords = null;
        return;
      }

      // In a new drive program, this may have been set before the flowchart document was added to the editor - it's still valid to
      // do the reserved word check when the editor is added so the text may be assigned before the flowchart is created...
      if (this.programUnit == null)
      {
        return;
      }

      // The module editor is asked to check names only on a match, but FindDeserializationErrors
      // runs on every pass, once per reserved word, matched or not.
      foreach (ReservedWord unitNameReservedWord in this.flowchartEditor.GrammarReservedWords)
      {
        // The comparison ignores case under the invariant culture, so a unit named loop matches a
        // token LOOP.
        if (this.programUnit.Name.Equals(unitNameReservedWord.Token, StringComparison.InvariantCultureIgnoreCase)
          && this.ModuleEditor != null)
        {
          // Another reserved word may be registered, preventing the name being allowed, so ask the module editor to check all programs...
          this.ModuleEditor.CheckProgramUnitName(this);
        }

        // Any match is likely to make one subroutine invalid so all need to be validated (to ensure fix propagates)...
        this.flowchartEditor.FindDeserializationErrors(this.Logger);
      }
    }

    /// <summary>
    /// Reports false while no editor is assigned and true otherwise.
    /// </summary>
    internal bool Invariant()
    {
      if (this.FlowchartEditor == null)
      {
        return false;
      }

      return true;
    }

    private void flowchartEditorKeyUp(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.F5 && e.Modifiers != Keys.LControlKey)
      {
      }
    }
  }
}
