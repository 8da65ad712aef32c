/*
 * Choices for which program documents a print covers.
 */
namespace Omron.Controls.DriveProgrammingEditor
{
  public enum PrintDocumentScope
  {
    TaskAndSubroutine,
    Task,
    Program,
    Current
  }
}
