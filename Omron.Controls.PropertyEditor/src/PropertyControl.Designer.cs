namespace Omron.Controls
{
    partial class PropertyControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.SplitContainer m_splitContainer;
        private System.Windows.Forms.WebBrowser m_webBrowser;
        private DevExpress.XtraVerticalGrid.VGridControl m_vGridControl;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox m_repositoryItemComboBox;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit m_repositoryItemTextEdit;

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_splitContainer = new System.Windows.Forms.SplitContainer();
            this.m_vGridControl = new DevExpress.XtraVerticalGrid.VGridControl();
            this.m_repositoryItemComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.m_repositoryItemTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.m_webBrowser = new System.Windows.Forms.WebBrowser();
            this.m_splitContainer.Panel1.SuspendLayout();
            this.m_splitContainer.Panel2.SuspendLayout();
            this.m_splitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_vGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemTextEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // m_splitContainer
            // 
            this.m_splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_splitContainer.Location = new System.Drawing.Point(0, 0);
            this.m_splitContainer.Name = "m_splitContainer";
            this.m_splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.m_splitContainer.Panel1.Controls.Add(this.m_vGridControl);
            this.m_splitContainer.Panel2.Controls.Add(this.m_webBrowser);
            this.m_splitContainer.Size = new System.Drawing.Size(370, 434);
            this.m_splitContainer.SplitterDistance = 327;
            this.m_splitContainer.TabIndex = 0;
            // 
            // m_vGridControl
            // 
            this.m_vGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_vGridControl.Location = new System.Drawing.Point(0, 0);
            this.m_vGridControl.Name = "m_vGridControl";
            this.m_vGridControl.OptionsBehavior.ResizeHeaderPanel = false;
            this.m_vGridControl.OptionsBehavior.ResizeRowHeaders = false;
            this.m_vGridControl.OptionsBehavior.ResizeRowValues = false;
            this.m_vGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.m_repositoryItemComboBox,
            this.m_repositoryItemTextEdit});
            this.m_vGridControl.Size = new System.Drawing.Size(370, 327);
            this.m_vGridControl.TabIndex = 0;
            this.m_vGridControl.FocusedRowChanged += new DevExpress.XtraVerticalGrid.Events.FocusedRowChangedEventHandler(this.OnGridControlFocusedRowChanged);
            this.m_vGridControl.CustomRecordCellEdit += new DevExpress.XtraVerticalGrid.Events.GetCustomRowCellEditEventHandler(this.OnGridControlCustomRecordCellEdit);
            this.m_vGridControl.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.OnGridControlShowingEditor);
            this.m_vGridControl.ShownEditor += new System.EventHandler(this.OnGridControlShownEditor);
            this.m_vGridControl.CellValueChanged += new DevExpress.XtraVerticalGrid.Events.CellValueChangedEventHandler(this.OnGridControlCellValueChanged);
            this.m_vGridControl.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.OnGridControlValidatingEditor);
            // 
            // m_repositoryItemComboBox
            // 
            this.m_repositoryItemComboBox.AutoHeight = false;
            this.m_repositoryItemComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_repositoryItemComboBox.Items.AddRange(new object[] {
            "A",
            "B",
            "C",
            "D"});
            this.m_repositoryItemComboBox.Name = "m_repositoryItemComboBox";
            this.m_repositoryItemComboBox.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick;
            this.m_repositoryItemComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.m_repositoryItemComboBox.ValidateOnEnterKey = true;
            // 
            // m_repositoryItemTextEdit
            // 
            this.m_repositoryItemTextEdit.AutoHeight = false;
            this.m_repositoryItemTextEdit.Name = "m_repositoryItemTextEdit";
            this.m_repositoryItemTextEdit.ValidateOnEnterKey = true;
            // 
            // m_webBrowser
            // 
            this.m_webBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_webBrowser.IsWebBrowserContextMenuEnabled = false;
            this.m_webBrowser.Location = new System.Drawing.Point(0, 0);
            this.m_webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.m_webBrowser.Name = "m_webBrowser";
            this.m_webBrowser.Size = new System.Drawing.Size(370, 103);
            this.m_webBrowser.TabIndex = 0;
            // 
            // PropertyControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_splitContainer);
            this.Name = "PropertyControl";
            this.Size = new System.Drawing.Size(370, 434);
            this.m_splitContainer.Panel1.ResumeLayout(false);
            this.m_splitContainer.Panel2.ResumeLayout(false);
            this.m_splitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_vGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemTextEdit)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
