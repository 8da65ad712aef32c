using System.Collections.Generic;

namespace Omron.Controls.DiagramEditor
{
    /// <summary>
    /// Collects item-level edits into transactions and keeps a linear history of them.
    /// currentTransactionIndex points at the last applied transaction, so the entries after it are
    /// the redo stack.
    /// </summary>
    public class UndoRedoManager : IUndoRedo
    {
        /// <summary>
        /// Implement UndoEventHandler to perform Undo operation.  
        /// </summary>
        /// <param name="transaction"></param>
        public delegate void PerformUndoDelegate(UndoRedoTransactionItem transaction);
        /// <summary>
        /// Implement RedoEventHandler to perform Redo operation.  
        /// </summary>
        /// <param name="transaction"></param>
        public delegate void PerformRedoDelegate(UndoRedoTransactionItem transaction);
        /// <summary>
        /// event to provide information regarding number of transaction present for "Undo" and "Redo".
        /// </summary>
        public delegate void TransactionDelegate();
        //Maintain a list of transactions
        private List<UndoRedoTransaction> transactions = new List<UndoRedoTransaction>();

        //Last performed transaction's index; -1 if no transactions have been performed.
        private int currentTransactionIndex = -1;

        //Current transaction if undo/redo transactions are being generated in pieces.
        private UndoRedoTransaction currentTransaction;
       
        //Disable transactions when undo/redo is being performed
        private bool allowTransactionAddition = true;
 
        //saveIndex tells us the last transaction index at which the file was saved. 
        //Typically this is -1 (when the application is opened and new file is created).
        private int saveIndex = -1;
 
        //Nested transactions maintained by a counter
        private int nestedTransactions;
 
        //Disable UndoRedoItem addition to transaction during certain situations like
        //deleting. 
        private bool suspendAdditionUndoRedoItems;

        /// <summary>
        /// Gets whether the contents have been modified since the last time
        /// a save was done (SaveIndex).
        /// Set the SaveIndex to the current index in the transaction list when
        /// contents are changed.
        /// </summary>
        public bool Modified
        {
            // The contents count as unmodified only when the history position equals the index
            // recorded at the last save.
            get { return (saveIndex != currentTransactionIndex); }
            // The value assigned is ignored. Any assignment marks the current position as saved.
            set { saveIndex = currentTransactionIndex; }
        } 
        /// <summary>
        /// Call this when start of undo song and dance is encountered
        /// </summary>
        public void StartUndoRedoTransaction()
        {
            // While an undo or redo is being replayed, start and end calls are ignored so that
            // replayed edits do not record new transactions.
            if (allowTransactionAddition)
            {
                //we do not want nestedtransactions to create new transaction
                if (currentTransaction == null)
                {
                    currentTransaction = new UndoRedoTransaction();
                }
                else
                {
                    // A nested start only increases the depth. Its items go into the outer
                    // transaction.
                    nestedTransactions++;
                }
            }
        }

        /// <summary>
        /// Call this when transaction is complete
        /// </summary>
        public void EndUndoRedoTransaction()
        {
            if (allowTransactionAddition)
            {
                //we do not want nestedtransactions to create new transaction
                if (nestedTransactions == 0)
                {
                    // An outermost transaction with no items is dropped, and the history and redo
                    // entries stay as they are. If there was no matching start, currentTransaction
                    // is null and this line throws.
                    if (currentTransaction.items.Count > 0)
                    {
                        // Committing a new transaction throws away every redo entry after the
                        // current position.
                        while (transactions.Count > currentTransactionIndex + 1)
                        {
                            transactions.RemoveAt(transactions.Count - 1);
                        }
                        // If the saved position was among the discarded redo entries, no position
                        // in the history can match the saved state any more.
                        if (saveIndex > currentTransactionIndex)
                        {
                            saveIndex = -1;
                        }
                        transactions.Add(currentTransaction);
                        currentTransactionIndex++;
                        OnTransactionEventChanged();
                    }
                    currentTransaction = null;
                    nestedTransactions = 0;
                }
                else
                {
                    nestedTransactions--;
                }
            }
        }

        /// <summary>
        /// Used to add undo and redo transaction items.
        /// </summary>
        /// <param name="undoRedoTransaction">An instance of UndoRedoTransactionItem type 
        /// that holds undo and redo data.
        /// </param>
        public void Add(UndoRedoTransactionItem undoRedoTransaction)
        {
            // Items are recorded only inside an open transaction. Outside one they are dropped
            // without notice.
            if (allowTransactionAddition && currentTransaction != null && !suspendAdditionUndoRedoItems)
            {
                currentTransaction.items.Add(undoRedoTransaction);
            }
        }

        /// <summary>
        /// Can be used to suspend undo/redo item addition to transaction.
        /// </summary>
        internal void SuspendAdditionUndoRedoItems()
        {
            suspendAdditionUndoRedoItems = true;
        }

        /// <summary>
        /// Can be used to resume undo/redo item addition to transaction.
        /// </summary>
        internal void ResumeAdditionUndoRedoItems()
        {
            suspendAdditionUndoRedoItems = false;
        }

        /// <summary>
        /// Can be used to fetch the list of transactions.
        /// </summary>
        internal List<UndoRedoTransaction> Transactions
        {
            get
            {
                return transactions;
            }
        }

        /// <summary>
        /// Add this method to 'undo' menu option's click event.
        /// </summary>
        public void Undo()
        {
            if (CanUndo())
            {
                //Don't add another transaction when undoing other transactions
                allowTransactionAddition = false;
                if (UndoEvent != null)
                {
                    UndoRedoTransaction cTransaction = transactions[currentTransactionIndex];
                    // Items are undone in reverse order so that later edits are reverted before
                    // the earlier ones they depend on.
                    for (int i = cTransaction.items.Count - 1; i >= 0; i--)
                    {
                        UndoEvent(cTransaction.items[i]);
                    }
                }
                // The position moves back even when there is no UndoEvent handler, so the history
                // can advance without the diagram changing.
                currentTransactionIndex--;
                allowTransactionAddition = true;
                OnTransactionEventChanged();
            }
        }

        /// <summary>
        /// Add this method to 'redo' menu option's click event.
        /// </summary>
        public void Redo()
        {
            if (CanRedo())
            {
                //Don't add another transaction when redoing other transactions
                allowTransactionAddition = false;
                currentTransactionIndex++;

                if (RedoEvent != null)
                {
                    UndoRedoTransaction currentTransaction = transactions[currentTransactionIndex];
                    // Redo replays items in their original order.
                    foreach (UndoRedoTransactionItem item in currentTransaction.items)
                    {
                        RedoEvent(item);
                    }
                }
                allowTransactionAddition = true;
                OnTransactionEventChanged();
            }
        }

        /// <summary>
        /// Add this method to 'undo' menu option's popup event.
        /// </summary>
        public bool CanUndo()
        {
            return currentTransactionIndex >= 0;
        }

        /// <summary>
        /// Add this method to 'redo' menu option's popup event.
        /// </summary>
        public bool CanRedo()
        {
            return currentTransactionIndex + 1 < transactions.Count;
        }

        /// <summary>
        /// Flush all the transaction data from the transactions list.
        /// </summary>
        public void Flush()
        {
            // Flush does not reset saveIndex, so Modified reflects any index saved before the
            // flush.
            transactions.Clear();
            currentTransactionIndex = -1;
        }

        public event PerformUndoDelegate UndoEvent;
        /// <summary>
        /// RedoEvent uses the undo delegate type, which has the same signature as
        /// PerformRedoDelegate.
        /// </summary>
        public event PerformUndoDelegate RedoEvent;
        public event TransactionDelegate TransactionEvent;

        private void OnTransactionEventChanged()
        {
            if (TransactionEvent != null)
            {
                TransactionEvent();
            }
        }
    }
}
