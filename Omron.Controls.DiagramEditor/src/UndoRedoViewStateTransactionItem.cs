/*
 * Undo record holding a transaction type and a snapshot of a list of elements.
 */
using Omron.Controls.DiagramEditor.Interfaces;
using System.Collections.Generic;

namespace Omron.Controls.DiagramEditor
{
  class UndoRedoViewStateTransactionItem : UndoRedoTransactionItem
  {
    public List<IDiagramElement> selectedElements = new List<IDiagramElement>();

    public UndoRedoViewStateTransactionItem(UndoRedoTransactionType initialTransaction, List<IDiagramElement> selectedElements)
    {
      transaction = initialTransaction;

      // Copies into its own list, so later changes to the caller's list leave the record
      // unchanged; the elements themselves are shared.
      foreach (IDiagramElement element in selectedElements) this.selectedElements.Add(element);
    }
  }
}
