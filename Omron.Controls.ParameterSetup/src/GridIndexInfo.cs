/*
 * Records which whole rows, whole columns and single cells of a grid have been marked, and answers
 * whether a given row and column position falls under any of them. Each add method ignores a value
 * already present, and the read-only properties expose views of the internal lists. ContainsIndex
 * checks whole rows first, then whole columns, then single cells.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Omron.Controls.ParameterSetup
{
    /// <summary>
    /// Grid index infomation
    /// </summary>
    public class GridIndexInfo
    {
        /// <summary>
        /// Kept free of duplicates by the add methods; insertion order is preserved.
        /// </summary>
        private List<int> rowIndexes = new List<int>();
        private List<int> columnIndexes = new List<int>();
        private List<CellIndex> cellIndexes = new List<CellIndex>();

        /// <summary>
        /// Row indexes
        /// </summary>
        public ReadOnlyCollection<int> RowIndexes
        {
            get
            {
                return this.rowIndexes.AsReadOnly();
            }
        }
        /// <summary>
        /// Column indexes
        /// </summary>
        public ReadOnlyCollection<int> ColumnIndexes
        {
            get
            {
                return this.columnIndexes.AsReadOnly();
            }
        }
        /// <summary>
        /// Cell indexes
        /// </summary>
        public ReadOnlyCollection<CellIndex> CellIndexes
        {
            get
            {
                return this.cellIndexes.AsReadOnly();
            }
        }

        /// <summary>
        /// Add row index
        /// </summary>
        public void AddRowIndex(int rowIndex)
        {
            if (!this.rowIndexes.Contains(rowIndex))
            {
                this.rowIndexes.Add(rowIndex);
            }
        }

        /// <summary>
        /// Add column index
        /// </summary>
        public void AddColumnIndex(int columnIndex)
        {
            if (!this.columnIndexes.Contains(columnIndex))
            {
                this.columnIndexes.Add(columnIndex);
            }
        }

        /// <summary>
        /// Add cell index
        /// </summary>
        public void AddCellIndex(CellIndex cellIndex)
        {
            // Duplicate detection here relies on CellIndex's own equality, not on a comparison of
            // its row and column values.
            if (!this.cellIndexes.Contains(cellIndex))
            {
                this.cellIndexes.Add(cellIndex);
            }
        }

        /// <summary>
        /// Whether index is contained
        /// </summary>
        public bool ContainsIndex(int rowIndex, int columnIndex)
        {
            bool contains = false;
            // A match on the whole row short-circuits the column and cell checks.
            contains = rowIndexes.Contains(rowIndex);

            if (!contains)
            {
                contains = columnIndexes.Contains(columnIndex);
                if (!contains)
                {
                    // Cells are matched by their RowIndex and ColumnIndex values. Example: after
                    // AddRowIndex(3) and AddCellIndex for row 1, column 2, ContainsIndex(3, 7) and
                    // ContainsIndex(1, 2) are true, while ContainsIndex(1, 3) is false unless
                    // column 3 was added.
                    contains = cellIndexes.Count(p => (p.RowIndex == rowIndex && p.ColumnIndex == columnIndex)) > 0;
                }
            }

            return contains;
        }
    }
}
