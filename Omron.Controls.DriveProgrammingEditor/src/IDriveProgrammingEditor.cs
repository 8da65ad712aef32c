namespace Omron.Controls.DriveProgrammingEditor
{
  using System.ComponentModel.Design;
  using Omron.Common.DataModel;
  using Omron.Drives.FunctionBlocks;

  /// <summary>
  /// Common contract for a drive program editor tab, letting the module editor handle flowchart and
  /// text documents alike.
  /// </summary>
  public interface IDriveProgrammingEditor
  {
    /// <summary>
    /// Sets the program to be edited in the editor.
    /// </summary>
    ICAProgramUnit ProgramUnit { get; set; }

    DriveProgrammingModuleEditor ModuleEditor { get; set; }

    /// <summary>
    /// Controls whether or not the program can be edited.
    /// </summary>
    bool ReadOnly { get; set; }

    /// <summary>
    /// Returns the type of document.
    /// </summary>
    DriveProgrammingEditorType Type { get; }

    bool ExecuteCommand(CommandID command);

    /// <summary>
    /// Implementations may ignore previousName; the flowchart document renames by unit number
    /// alone.
    /// </summary>
    void UpdateSubroutineName(int unitNumber, string previousName, string name);
    /// <summary>
    /// Returns whether the trace data changed what the editor shows.
    /// </summary>
    bool UpdateTraceInfo(ICAProgramTraceInfo info);
  }
}
