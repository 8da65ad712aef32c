/*
 * Holds UndoRedoTransactionItem entries together in one list.
 */
using System.Collections.Generic;

namespace Omron.Controls.DiagramEditor
{
    class UndoRedoTransaction
    {
        /// <summary>
        /// Starts empty; callers can change this public list directly.
        /// </summary>
        public List<UndoRedoTransactionItem> items = new List<UndoRedoTransactionItem>();
    }
}
