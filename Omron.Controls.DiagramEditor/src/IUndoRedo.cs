/*
 * Undo and redo contract, plus Flush and the CanUndo and CanRedo availability checks.
 */
namespace Omron.Controls.DiagramEditor
{
  public interface IUndoRedo
  {
    void Undo();

    void Redo();

    void Flush();

    bool CanUndo();

    bool CanRedo();
  }
}
