/*
 * Holds the display settings of one grid column: its name, caption, position, visibility and
 * width. Each is a plain field behind a get/set property with no checks, so any value, including a
 * negative width or a null name, is stored as given. A new instance starts hidden, at index 0 and
 * width 0, with an empty caption; only the name comes from the constructor.
 */
using System;
using System.Windows.Forms;
using Omron.Common.DataModel;
using Omron.Common.Resources;

namespace Omron.Controls.AutoTune.Controls
{
    public class ColumnInfo
    {
        private int colWidth = 0;
        private string colName = string.Empty;
        private string columnCaption = string.Empty;
        private int indexOrder = 0;
        private bool visible = false;

        public ColumnInfo(string name)
        {
            colName = name;
        }

        #region Properties

        public string ColumnCaption
        {
            get
            {
                return columnCaption;
            }

            set
            {
                columnCaption = value;
            }
        }

        public int IndexOrder
        {
            get
            {
                return indexOrder;
            }

            set
            {
                indexOrder = value;
            }
        }

        public string Name
        {
            get
            {
                return colName;
            }

            set
            {
                colName = value;
            }
        }

        public bool Visible
        {
            get
            {
                return visible;
            }

            set
            {
                visible = value;
            }
        }

        public int Width
        {
            get
            {
                return colWidth;
            }

            set
            {
                colWidth = value;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Builds a multi-line dump that starts with CR/LF and ends each of the name, index,
        /// visibility and width lines with CR/LF; the caption is not included. Example: name
        /// "Unit", index 2, visible, width 80 gives "\r\nName: Unit\r\nIndex Order: 2\r\nVisible:
        /// True\r\nWidth: 80\r\n".
        /// </summary>
        public override string ToString()
        {
            string returnValue = string.Empty;
            returnValue += "\r\n";
            returnValue += "Name: " + this.colName + "\r\n";
            returnValue += "Index Order: " + this.indexOrder + "\r\n";
            returnValue += "Visible: " + this.visible + "\r\n";
            returnValue += "Width: " + this.colWidth + "\r\n";
            return returnValue;
        }
        #endregion
    }
}
