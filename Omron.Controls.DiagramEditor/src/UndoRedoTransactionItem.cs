/*
 * One undo/redo history record: the transaction type, the element affected, and public fields for
 * a property name with its old and new values, which callers set directly.
 */
using Omron.Controls.DiagramEditor.Interfaces;

namespace Omron.Controls.DiagramEditor
{
  public class UndoRedoTransactionItem
  {
    public UndoRedoTransactionType transaction;
    public IDiagramElement element;

    public object OldValue;
    public object NewValue;
    public string PropertyName;

    public UndoRedoTransactionItem()
    {
    }

    public UndoRedoTransactionItem(UndoRedoTransactionType initialTransaction, IDiagramElement initialElement)
    {
      transaction = initialTransaction;
      element = initialElement;
    }
  }
}
