/*
 * A subroutine choice numbered -1 whose label puts the text or flowchart caption in angle
 * brackets, keeping the editor type it creates.
 */
namespace Omron.Controls.DriveProgrammingEditor
{
  using Omron.Common.CXDrive.Resources;
  using Omron.Controls.Flowchart;
  using Omron.Drives.FunctionBlocks;

  public class NewSubroutineOption : SubroutineOption
  {
    public NewSubroutineOption(DriveProgrammingEditorType type)
      : base(-1, string.Format(StringResources.Culture, "<{0}>",
        type == DriveProgrammingEditorType.TextEditor ? StringResources.DriveProgrammingEditor_NewSubroutineText : StringResources.DriveProgrammingEditor_NewSubroutineFlowchart))
    {
      this.Type = type;
    }

    public DriveProgrammingEditorType Type { get; private set; }
  }
}
