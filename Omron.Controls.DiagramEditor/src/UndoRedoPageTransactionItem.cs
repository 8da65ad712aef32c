/*
 * Undo record holding only its transaction type; its element stays null.
 */
using Omron.Controls.DiagramEditor.Interfaces;

namespace Omron.Controls.DiagramEditor
{
  class UndoRedoPageTransactionItem : UndoRedoTransactionItem
  {
    public UndoRedoPageTransactionItem(UndoRedoTransactionType initialTransaction)
    {
      transaction = initialTransaction;
    }
  }
}
