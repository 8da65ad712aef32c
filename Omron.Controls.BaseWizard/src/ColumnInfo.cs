namespace Omron.Controls.BaseWizard
{
    using System;

    /// <summary>
    /// Provides information about a specific datagrid column.
    /// </summary>
    public class ColumnInfo
    {
        #region Private Fields

        /// <summary>
        /// Width and index order start at zero until they are set.
        /// </summary>
        private int colWidth;

        private int indexOrder;

        // Unique Name used for a column to represent the property binding.
        private string colName = string.Empty;

        // User readable header information to be shown to the user.
        private string columnCaption = string.Empty;

        /// <summary>
        /// default to false
        /// </summary>
        private bool visible;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ColumnInfo"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        public ColumnInfo(string name)            
        {
            // The name may be null; nothing is checked.
            this.colName = name;
        }
        #endregion
        #region Public properties

        /// <summary>
        /// Gets or sets the caption.
        /// </summary>
        /// <value>The caption.</value>
        public string ColumnCaption
        {
            get { return this.columnCaption; }
            set { this.columnCaption = value; }
        }

        /// <summary>
        /// Gets or sets the index order.
        /// </summary>
        /// <value>The index order.</value>
        public int IndexOrder
        {
            get { return this.indexOrder; }
            set { this.indexOrder = value; }
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get { return this.colName; }
            set { this.colName = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="ColumnInfo"/> is visible.
        /// </summary>
        /// <value><c>true</c> if visible; otherwise, <c>false</c>.</value>
        public bool Visible
        {
            get { return this.visible; }
            set { this.visible = value; }
        }

        /// <summary>
        /// Gets or sets the width.
        /// </summary>
        /// <value>The width.</value>
        public int Width
        {
            get { return this.colWidth; }
            set { this.colWidth = value; }
        }
        #endregion
        #region Public methods

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            // Each line ends in CRLF and the text begins with a blank line; the caption is not
            // included.
            string outString = string.Empty;

            outString += "\r\n";
            outString += "Name: " + this.colName + "\r\n";
            outString += "Index Order: " + this.indexOrder + "\r\n";
            outString += "Visible: " + this.visible + "\r\n";
            outString += "Width: " + this.colWidth + "\r\n";

            return outString;
        }
        #endregion
    }
}
