namespace Omron.Controls
{
    partial class ErrorListLogger
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ErrorListLogger));
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.errorToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.warningToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.infoToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.levelIDColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.levelColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.dateColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.componentColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.descriptionColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.causeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.errorToolStripButton,
            this.toolStripSeparator1,
            this.warningToolStripButton,
            this.toolStripSeparator2,
            this.infoToolStripButton});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "m_toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(619, 25);
            this.toolStrip.TabIndex = 0;
            this.toolStrip.Text = "toolStrip1";
            // 
            // errorToolStripButton
            // 
            this.errorToolStripButton.Checked = true;
            this.errorToolStripButton.CheckState = System.Windows.Forms.CheckState.Checked;
            this.errorToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("m_errorToolStripButton.Image")));
            this.errorToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.errorToolStripButton.Name = "m_errorToolStripButton";
            this.errorToolStripButton.Size = new System.Drawing.Size(74, 22);
            this.errorToolStripButton.Text = "0 Errors";
            this.errorToolStripButton.Click += new System.EventHandler(this.ErrorToolStripButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // warningToolStripButton
            // 
            this.warningToolStripButton.Checked = true;
            this.warningToolStripButton.CheckState = System.Windows.Forms.CheckState.Checked;
            this.warningToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("m_warningToolStripButton.Image")));
            this.warningToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.warningToolStripButton.Name = "m_warningToolStripButton";
            this.warningToolStripButton.Size = new System.Drawing.Size(93, 22);
            this.warningToolStripButton.Text = "0 Warnings";
            this.warningToolStripButton.Click += new System.EventHandler(this.WarningToolStripButton_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // infoToolStripButton
            // 
            this.infoToolStripButton.Checked = true;
            this.infoToolStripButton.CheckState = System.Windows.Forms.CheckState.Checked;
            this.infoToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("m_infoToolStripButton.Image")));
            this.infoToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.infoToolStripButton.Name = "m_infoToolStripButton";
            this.infoToolStripButton.Size = new System.Drawing.Size(95, 22);
            this.infoToolStripButton.Text = "0 Messages";
            this.infoToolStripButton.Click += new System.EventHandler(this.InfoToolStripButton_Click);
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AllowUserToResizeRows = false;
            this.dataGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.levelIDColumn,
            this.levelColumn,
            this.dateColumn,
            this.componentColumn,
            this.descriptionColumn,
            this.causeColumn});
            this.dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView.Location = new System.Drawing.Point(0, 25);
            this.dataGridView.MultiSelect = false;
            this.dataGridView.Name = "m_dataGridView";
            this.dataGridView.ReadOnly = true;
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView.Size = new System.Drawing.Size(619, 219);
            this.dataGridView.TabIndex = 1;
            this.dataGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView_CellContentClick);
            // 
            // levelIDColumn
            // 
            this.levelIDColumn.HeaderText = "LevelID";
            this.levelIDColumn.Name = "m_levelIDColumn";
            this.levelIDColumn.ReadOnly = true;
            this.levelIDColumn.Visible = false;
            // 
            // levelColumn
            // 
            this.levelColumn.HeaderText = "";
            this.levelColumn.Name = "m_levelColmun";
            this.levelColumn.ReadOnly = true;
            this.levelColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.levelColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.levelColumn.Width = 32;
            // 
            // dateColumn
            // 
            this.dateColumn.HeaderText = "Date";
            this.dateColumn.Name = "m_dateColumn";
            this.dateColumn.ReadOnly = true;
            this.dateColumn.Width = 120;
            // 
            // componentColumn
            // 
            this.componentColumn.HeaderText = "Component";
            this.componentColumn.Name = "m_componentColumn";
            this.componentColumn.ReadOnly = true;
            // 
            // descriptionColumn
            // 
            this.descriptionColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.descriptionColumn.HeaderText = "Description";
            this.descriptionColumn.Name = "m_descColumn";
            this.descriptionColumn.ReadOnly = true;
            // 
            // causeColumn
            // 
            this.causeColumn.HeaderText = "Cause";
            this.causeColumn.Name = "m_causeColumn";
            this.causeColumn.ReadOnly = true;
            this.causeColumn.Visible = false;
            // 
            // ErrorListLogger
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dataGridView);
            this.Controls.Add(this.toolStrip);
            this.Name = "ErrorListLogger";
            this.Size = new System.Drawing.Size(619, 244);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton errorToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton warningToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton infoToolStripButton;
        private System.Windows.Forms.DataGridView dataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn levelIDColumn;
        private System.Windows.Forms.DataGridViewImageColumn levelColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn dateColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn componentColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn descriptionColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn causeColumn;
    }
}
