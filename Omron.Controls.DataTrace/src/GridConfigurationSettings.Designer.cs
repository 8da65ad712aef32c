namespace Omron.Controls.DataTrace
{
    /// <summary>
    /// Designer part of the configuration settings Tab.
    /// </summary>
    public partial class GridConfigurationSettings
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Grid holding the parameters.
        /// </summary>
        private System.Windows.Forms.DataGridView gridView;

        /// <summary>
        /// Column with the parameter description.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn columnDescription;

        /// <summary>
        /// Column with the parameter value.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn columnValue;

        /// <summary>
        /// Column with the parameter range.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn columnRange;

        /// <summary>
        /// Column with the parameter units.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn columnUnits;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle columnHeaderStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle defaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle rowHeaderStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.gridView = new System.Windows.Forms.DataGridView();
            this.columnDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnRange = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnUnits = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)this.gridView).BeginInit();
            this.SuspendLayout();

            // gridView
            this.gridView.AllowUserToAddRows = false;
            this.gridView.AllowUserToDeleteRows = false;
            this.gridView.AllowUserToResizeRows = false;
            this.gridView.BackgroundColor = System.Drawing.SystemColors.ControlDark;
            columnHeaderStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            columnHeaderStyle.BackColor = System.Drawing.SystemColors.Control;
            columnHeaderStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            columnHeaderStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            columnHeaderStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            columnHeaderStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            columnHeaderStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridView.ColumnHeadersDefaultCellStyle = columnHeaderStyle;
            this.gridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.columnDescription, this.columnValue, this.columnRange, this.columnUnits });
            defaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = System.Drawing.SystemColors.Window;
            defaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            defaultCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            defaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            defaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            defaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridView.DefaultCellStyle = defaultCellStyle;
            this.gridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.gridView.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.gridView.Location = new System.Drawing.Point(0, 0);
            this.gridView.MultiSelect = false;
            this.gridView.Name = "gridView";
            rowHeaderStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            rowHeaderStyle.BackColor = System.Drawing.SystemColors.Control;
            rowHeaderStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            rowHeaderStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            rowHeaderStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            rowHeaderStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            rowHeaderStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridView.RowHeadersDefaultCellStyle = rowHeaderStyle;
            this.gridView.RowHeadersVisible = false;
            this.gridView.RowHeadersWidth = 20;
            this.gridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.gridView.ShowCellToolTips = false;
            this.gridView.Size = new System.Drawing.Size(374, 184);
            this.gridView.TabIndex = 2;
            this.gridView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnCellValueChanged);
            this.gridView.EnabledChanged += new System.EventHandler(this.OnGridEnabledChanged);
            this.gridView.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.OnRowsAdded);
            this.gridView.CurrentCellDirtyStateChanged += new System.EventHandler(this.OnCurrentCellDirtyStateChanged);
            this.gridView.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.OnGridDataError);

            // columnDescription
            this.columnDescription.HeaderText = string.Empty;
            this.columnDescription.Name = "columnDescription";
            this.columnDescription.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.columnDescription.Width = 250;

            // columnValue
            this.columnValue.HeaderText = string.Empty;
            this.columnValue.Name = "columnValue";
            this.columnValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.columnValue.Width = 200;

            // columnRange
            this.columnRange.HeaderText = string.Empty;
            this.columnRange.Name = "columnRange";
            this.columnRange.ReadOnly = true;
            this.columnRange.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;

            // columnUnits
            this.columnUnits.HeaderText = string.Empty;
            this.columnUnits.Name = "columnUnits";
            this.columnUnits.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.columnUnits.Width = 200;

            // GridConfigurationSettings
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridView);
            this.Name = "GridConfigurationSettings";
            this.Size = new System.Drawing.Size(374, 184);
            ((System.ComponentModel.ISupportInitialize)this.gridView).EndInit();
            this.ResumeLayout(false);
        }
    }
}
