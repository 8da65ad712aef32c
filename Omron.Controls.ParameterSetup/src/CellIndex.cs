using System;
using System.Linq;

namespace Omron.Controls.ParameterSetup
{
    /// <summary>
    /// A class used to specify index(index information) of a cell in DataGrid (or compatible) control
    /// </summary>
    public class CellIndex
    {
        /// <summary>
        /// Creates a cell index from a row index and a column index
        /// </summary>
        public CellIndex(int rowIndex, int columnIndex)
        {
            // Both indices are set only here, so the hash stays stable while the object is a
            // lookup key.
            this.RowIndex = rowIndex;
            this.ColumnIndex = columnIndex;
        }

        /// <summary>
        /// Row index
        /// </summary>
        public int RowIndex { get; private set; }

        /// <summary>
        /// Column index
        /// </summary>
        public int ColumnIndex { get; private set; }

        /// <summary>
        /// Overridden == operator
        /// </summary>
        /// <returns>True: equal, otherwise false</returns>
        public static bool operator ==(CellIndex cellIndexA, CellIndex cellIndexB)
        {
            // Also covers both operands being null, which counts as equal.
            if (System.Object.ReferenceEquals(cellIndexA, cellIndexB))
            {
                return true;
            }

            // Casting to object makes these null checks compare references; using == on CellIndex
            // here would call this operator again and recurse until the stack overflows.
            if ((object)cellIndexA == null || (object)cellIndexB == null)
            {
                return false;
            }

            return (cellIndexA.RowIndex == cellIndexB.RowIndex && cellIndexA.ColumnIndex == cellIndexB.ColumnIndex);
        }

        /// <summary>
        /// Overridden != operator
        /// </summary>
        /// <returns>True: not equal, otherwise false</returns>
        public static bool operator !=(CellIndex cellIndexA, CellIndex cellIndexB)
        {
            return !(cellIndexA == cellIndexB);
        }

        /// <summary>
        /// Overridden Equals method
        /// </summary>
        /// <returns>True: equal, otherwise false</returns>
        public override bool Equals(Object obj)
        {
            if (obj == null)
            {
                return false;
            }

            CellIndex cellIndex = obj as CellIndex;
            // Uses the overloaded ==, which returns true only when the cast failed.
            if (cellIndex == (CellIndex)null)
            {
                return false;
            }

            return (RowIndex == cellIndex.RowIndex && ColumnIndex == cellIndex.ColumnIndex);
        }

        /// <summary>
        /// Another Equals method
        /// </summary>
        /// <returns>True: equal, otherwise false</returns>
        public bool Equals(CellIndex cellIndex)
        {
            if (cellIndex == (CellIndex)null)
            {
                return false;
            }

            return (RowIndex == cellIndex.RowIndex && ColumnIndex == cellIndex.ColumnIndex);
        }

        /// <summary>
        /// Overridden GetHashCode method
        /// </summary>
        public override int GetHashCode()
        {
            // Equal cells always give equal hashes, as Equals requires; different cells may
            // collide, e.g. (1,2) and (2,1) both give 3.
            return RowIndex ^ ColumnIndex;
        }
    }
}
