namespace Omron.Drives.Views.ParameterEditor
{
    partial class ParameterEditorView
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
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Omron.Controls.PE4NET.PELogger peLogger1 = new Omron.Controls.PE4NET.PELogger();
            Omron.Controls.PE4NET.DefaultProgressMonitor defaultProgressMonitor1 = new Omron.Controls.PE4NET.DefaultProgressMonitor();
            this.m_peControl = new Omron.Controls.PE4NET.PEControl();
            this.m_exportFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.m_toolBar = new System.Windows.Forms.ToolStrip();
            this.m_resetButton = new System.Windows.Forms.ToolStripButton();
            this.m_resetAllButton = new System.Windows.Forms.ToolStripButton();
            this.m_compareParams = new System.Windows.Forms.ToolStripButton();
            this.m_downloadAllButton = new System.Windows.Forms.ToolStripButton();
            this.m_uploadAllButton = new System.Windows.Forms.ToolStripButton();
            this.m_compareParams = new System.Windows.Forms.ToolStripButton();
            this.m_downloadButton = new System.Windows.Forms.ToolStripButton();
            this.m_uploadButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.m_printSetupButton = new System.Windows.Forms.ToolStripButton();
            this.m_printPreviewButton = new System.Windows.Forms.ToolStripButton();
            this.m_printButton = new System.Windows.Forms.ToolStripButton();
            this.m_exportButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.m_exportParameterButton = new System.Windows.Forms.ToolStripButton();
            this.m_importParameterButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.m_optionsButton = new System.Windows.Forms.ToolStripButton();
            this.m_toolStripContainer = new System.Windows.Forms.ToolStripContainer();
            this.m_statusBar = new System.Windows.Forms.StatusStrip();
            this.m_statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.m_statusProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.m_statusCancelButton = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.m_toolBar.SuspendLayout();
            this.m_toolStripContainer.BottomToolStripPanel.SuspendLayout();
            this.m_toolStripContainer.ContentPanel.SuspendLayout();
            this.m_toolStripContainer.TopToolStripPanel.SuspendLayout();
            this.m_toolStripContainer.SuspendLayout();
            this.m_statusBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_peControl
            // 
            this.m_peControl.AddressColumnWidth = 93;
            this.m_peControl.AllowColumnMove = false;
            this.m_peControl.AllowOutOfRange = false;
            this.m_peControl.AutoShiftRow = true;
            this.m_peControl.ColumnsAutoWidth = false;
            this.m_peControl.CurrentValueColumnWidth = 128;
            this.m_peControl.DefaultValueColumnWidth = 133;
            this.m_peControl.DescriptionColumnWidth = 200;
            this.m_peControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_peControl.DriveValueColumnWidth = 132;
            this.m_peControl.ExpandAllCategories = false;
            this.m_peControl.IndexColumnWidth = 55;
            this.m_peControl.Location = new System.Drawing.Point(0, 0);
            peLogger1.UseOriginalFormat = false;
            this.m_peControl.Logger = ((Omron.Common.DataModel.ICALogger)(peLogger1));
            this.m_peControl.MoreInfoColumnWidth = 20;
            this.m_peControl.Name = "m_peControl";
            this.m_peControl.Online = false;
            this.m_peControl.PaperKind = global::System.Drawing.Printing.PaperKind.Letter;
            this.m_peControl.ParameterHelpVisible = true;
            this.m_peControl.PrintingDescription = "Description: none";
            this.m_peControl.PrintingHeader = "Drive";
            this.m_peControl.PrintLanscape = false;
            this.m_peControl.ProgressMonitor = ((Omron.Common.DataModel.ICAProgressMonitor)(defaultProgressMonitor1));
            this.m_peControl.RangeColumnWidth = 74;
            this.m_peControl.ReadOnlyBackgroundColor = System.Drawing.Color.LightGray;
            this.m_peControl.ShowAddressColumn = true;
            this.m_peControl.ShowCurrentValueColumn = true;
            this.m_peControl.ShowDefaultValueColumn = true;
            this.m_peControl.ShowDescriptionColumn = true;
            this.m_peControl.ShowDriveValueColumn = true;
            this.m_peControl.ShowFilterToolBar = true;
            this.m_peControl.ShowHiddenParameters = false;
            this.m_peControl.ShowIndexColumn = true;
            this.m_peControl.ShowMoreInfoColumn = true;
            this.m_peControl.ShowODColumn = false;
            this.m_peControl.ShowRangeColumn = true;
            this.m_peControl.ShowReservedParameters = false;
            this.m_peControl.ShowHiddenParameters = false;
            this.m_peControl.ShowRestartPowerColumn = true;
            this.m_peControl.ShowStatusColumn = true;
            this.m_peControl.ShowUnitColumn = true;
            this.m_peControl.Size = new System.Drawing.Size(400, 251);
            this.m_peControl.SplitterFixed = false;
            this.m_peControl.SplitterPosition = 100;
            this.m_peControl.StatusColumnWidth = 22;
            this.m_peControl.TabIndex = 0;
            this.m_peControl.UndoSupport = true;
            this.m_peControl.UnitColumnWidth = 75;
            this.m_peControl.UseCategories = false;
            this.m_peControl.UserConstantBackgroundColor = System.Drawing.Color.LightCyan;
            this.m_peControl.UseSubCategories = false;            
            this.m_peControl.VerticalScrollbarAlwaysVisible = false;
            this.m_peControl.PopupMenuShowing += new System.EventHandler<Omron.Controls.PE4NET.PopupMenuShowingEventArgs>(this.OnParameterEditorPopupMenuShowing);
            this.m_peControl.PopupMenuItemClicked += new System.EventHandler<Omron.Controls.PE4NET.PopupMenuItemEventArgs>(this.OnParameterEditorPopupMenuItemClicked);
            this.m_peControl.ParameterEditing += new System.EventHandler<Omron.Controls.PE4NET.ParameterSelectedEventArgs>(this.OnParameterEditorParameterEditing);
            this.m_peControl.ParameterSelected += new System.EventHandler<Omron.Controls.PE4NET.ParameterSelectedEventArgs>(this.OnParameterEditorParameterSelected);
            this.m_peControl.ParameterChanged += new System.EventHandler<Omron.Controls.PE4NET.ParameterChangedEventArgs>(this.OnParameterEditorParameterChanged);
            this.m_peControl.MoreInfoClicked += new System.EventHandler<Omron.Controls.PE4NET.MoreInfoEventArgs>(this.OnParameterEditorMoreInfoClicked);
            // 
            // m_exportFileDialog
            // 
            this.m_exportFileDialog.Filter = "Excel 2003 files|*.xlsx|PDF files|*.pdf|HTML files|*.html";
            // 
            // m_toolBar
            // 
            this.m_toolBar.Dock = System.Windows.Forms.DockStyle.None;
            this.m_toolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_resetButton,
            this.m_resetAllButton,
            this.m_downloadAllButton,
            this.m_uploadAllButton,
            this.m_downloadButton,
            this.m_uploadButton,
            this.toolStripSeparator1,
            this.m_compareParams,
            this.toolStripSeparator4,
            this.m_printSetupButton,
            this.m_printPreviewButton,
            this.m_printButton,
            this.m_exportButton,
            this.toolStripSeparator2,
            this.m_exportParameterButton,
            this.m_importParameterButton,
            this.toolStripSeparator3,
            this.m_optionsButton});
            this.m_toolBar.Location = new System.Drawing.Point(3, 0);
            this.m_toolBar.Name = "m_toolBar";
            this.m_toolBar.Size = new System.Drawing.Size(389, 25);
            this.m_toolBar.TabIndex = 1;
            this.m_toolBar.Text = "Toolbar";
            this.m_toolBar.Visible = false;
            // 
            // m_resetButton
            // 
            this.m_resetButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_resetButton.Image = global::Omron.Common.Resources.ImageResources.ResetParameter_Image_23;
            this.m_resetButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_resetButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_resetButton.Name = "m_resetButton";
            this.m_resetButton.Size = new System.Drawing.Size(23, 22);
            this.m_resetButton.Text = global::Omron.Common.Resources.Resources.ParameterEditorView_ParameterReset_Text;
            this.m_resetButton.Click += new System.EventHandler(this.OnResetButtonClick);
            // 
            // m_resetAllButton
            // 
            this.m_resetAllButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_resetAllButton.Image = global::Omron.Common.Resources.ImageResources.ResetAllParameter_Image_23;
            this.m_resetAllButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_resetAllButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_resetAllButton.Name = "m_resetAllButton";
            this.m_resetAllButton.Size = new System.Drawing.Size(23, 22);
            this.m_resetAllButton.Text = global::Omron.Common.Resources.Resources.ParameterEditorView_ParameterResetAll_Text;
            this.m_resetAllButton.Click += new System.EventHandler(this.OnResetAllButtonClick);
            // 
            // m_downloadAllButton
            // 
            this.m_downloadAllButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_downloadAllButton.Enabled = false;
            this.m_downloadAllButton.Image = global::Omron.Common.Resources.ImageResources.DownloadAllParameter_Image_23;
            this.m_downloadAllButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_downloadAllButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_downloadAllButton.Name = "m_downloadAllButton";
            this.m_downloadAllButton.Size = new System.Drawing.Size(23, 22);
            this.m_downloadAllButton.Text = global::Omron.Common.Resources.Resources.ParameterEditorView_ParameterDownloadAllAction_Text;
            this.m_downloadAllButton.Click += new System.EventHandler(this.OnDownloadAllButtonClick);
            // 
            // m_uploadAllButton
            // 
            this.m_uploadAllButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_uploadAllButton.Enabled = false;
            this.m_uploadAllButton.Image = global::Omron.Common.Resources.ImageResources.UploadAllParameter_Image_23;
            this.m_uploadAllButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_uploadAllButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_uploadAllButton.Name = "m_uploadAllButton";
            this.m_uploadAllButton.Size = new System.Drawing.Size(23, 22);
            this.m_uploadAllButton.Text = global::Omron.Common.Resources.Resources.ParameterEditorView_ParameterUploadAllAction_Text;
            this.m_uploadAllButton.Click += new System.EventHandler(this.OnUploadAllClick);
            // 
            // m_compareParams
            // 
            this.m_compareParams.CheckOnClick = true;
            this.m_compareParams.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_compareParams.Enabled = false;            
            this.m_compareParams.Image = global::Omron.Common.Resources.ImageResources.CompareIcon;
            this.m_compareParams.ImageTransparentColor = System.Drawing.Color.White;
            this.m_compareParams.Name = "m_compareParams";
            this.m_compareParams.Size = new System.Drawing.Size(23, 22);
            this.m_compareParams.Text = global::Omron.Common.Resources.Resources.ParameterEditorView_Compare;
            this.m_compareParams.Click += new System.EventHandler(this.OnCompareButtonClick);            
            // 
            // m_downloadButton
            // 
            this.m_downloadButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_downloadButton.Enabled = false;
            this.m_downloadButton.Image = global::Omron.Common.Resources.ImageResources.DownloadParameter_Image_23;
            this.m_downloadButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_downloadButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_downloadButton.Name = "m_downloadButton";
            this.m_downloadButton.Size = new System.Drawing.Size(23, 22);
            this.m_downloadButton.Text = global::Omron.Common.Resources.Resources.ParameterEditorView_ParameterDownloadAction_Text;
            this.m_downloadButton.Click += new System.EventHandler(this.OnDownloadButtonClick);
            // 
            // m_uploadButton
            // 
            this.m_uploadButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_uploadButton.Enabled = false;
            this.m_uploadButton.Image = global::Omron.Common.Resources.ImageResources.UploadParameter_Image_23;
            this.m_uploadButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_uploadButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_uploadButton.Name = "m_uploadButton";
            this.m_uploadButton.Size = new System.Drawing.Size(23, 22);
            this.m_uploadButton.Text = global::Omron.Common.Resources.Resources.ParameterEditorView_ParameterUploadAction_Text;
            this.m_uploadButton.Click += new System.EventHandler(this.OnUploadButtonClick);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // m_printSetupButton
            // 
            this.m_printSetupButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_printSetupButton.Image = global::Omron.Common.Resources.ImageResources.PrintSetup_Image;
            this.m_printSetupButton.ImageTransparentColor = System.Drawing.Color.White;
            this.m_printSetupButton.Name = "m_printSetupButton";
            this.m_printSetupButton.Size = new System.Drawing.Size(23, 22);
            this.m_printSetupButton.Text = global::Omron.Common.Resources.Resources.ParameterEditorView_PrintSetup_Text;
            this.m_printSetupButton.Click += new System.EventHandler(this.OnPrintSetupButtonClick);
            // 
            // m_printPreviewButton
            // 
            this.m_printPreviewButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_printPreviewButton.Image = global::Omron.Common.Resources.ImageResources.PrintPreview_Image;
            this.m_printPreviewButton.ImageTransparentColor = System.Drawing.Color.White;
            this.m_printPreviewButton.Name = "m_printPreviewButton";
            this.m_printPreviewButton.Size = new System.Drawing.Size(23, 22);
            this.m_printPreviewButton.Text = global::Omron.Common.Resources.Resources.ParameterEditorView_PrintPreview_Text;
            this.m_printPreviewButton.Click += new System.EventHandler(this.OnPrintPreviewButtonClick);
            // 
            // m_printButton
            // 
            this.m_printButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_printButton.Image = global::Omron.Common.Resources.ImageResources.Print_Image_23;
            this.m_printButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_printButton.ImageTransparentColor = System.Drawing.Color.Yellow;
            this.m_printButton.Name = "m_printButton";
            this.m_printButton.Size = new System.Drawing.Size(23, 22);
            this.m_printButton.Text = global::Omron.Common.Resources.Resources.ParameterEditorView_Print_Text;
            this.m_printButton.Click += new System.EventHandler(this.OnPrintButtonClick);
            // 
            // m_exportButton
            // 
            this.m_exportButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_exportButton.Image = global::Omron.Common.Resources.ImageResources.Export_Image;
            this.m_exportButton.ImageTransparentColor = System.Drawing.Color.White;
            this.m_exportButton.Name = "m_exportButton";
            this.m_exportButton.Size = new System.Drawing.Size(23, 22);
            this.m_exportButton.Text = global::Omron.Common.Resources.Resources.ParameterEditorView_ParameterExportAction_Text;
            this.m_exportButton.Click += new System.EventHandler(this.OnExportButtonClick);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // m_exportParameterButton
            // 
            this.m_exportParameterButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_exportParameterButton.Image = global::Omron.Common.Resources.ImageResources.ExportParameters_Image_23;
            this.m_exportParameterButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_exportParameterButton.ImageTransparentColor = System.Drawing.Color.Yellow;
            this.m_exportParameterButton.Name = "m_exportParameterButton";
            this.m_exportParameterButton.Size = new System.Drawing.Size(23, 22);
            this.m_exportParameterButton.Text = "&Export Parameters...";
            this.m_exportParameterButton.Click += new System.EventHandler(this.OnExportParametersButtonClick);
            // 
            // m_importParameterButton
            // 
            this.m_importParameterButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_importParameterButton.Image = global::Omron.Common.Resources.ImageResources.ImportParameters_Image_23;
            this.m_importParameterButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_importParameterButton.ImageTransparentColor = System.Drawing.Color.Yellow;
            this.m_importParameterButton.Name = "m_importParameterButton";
            this.m_importParameterButton.Size = new System.Drawing.Size(23, 22);
            this.m_importParameterButton.Text = "&Import Parameters...";
            this.m_importParameterButton.Click += new System.EventHandler(this.OnImportParametersButtonClick);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // m_optionsButton
            // 
            this.m_optionsButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_optionsButton.Image = global::Omron.Common.Resources.ImageResources.btnOptions;
            this.m_optionsButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_optionsButton.Name = "m_optionsButton";
            this.m_optionsButton.Size = new System.Drawing.Size(23, 22);
            this.m_optionsButton.Text = "&Options...";
            this.m_optionsButton.Click += new System.EventHandler(this.OnOptionsButtonClick);
            // 
            // m_toolStripContainer
            // 
            // 
            // m_toolStripContainer.BottomToolStripPanel
            // 
            this.m_toolStripContainer.BottomToolStripPanel.Controls.Add(this.m_statusBar);
            // 
            // m_toolStripContainer.ContentPanel
            // 
            this.m_toolStripContainer.ContentPanel.Controls.Add(this.m_peControl);
            this.m_toolStripContainer.ContentPanel.Size = new System.Drawing.Size(400, 251);
            this.m_toolStripContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_toolStripContainer.Location = new System.Drawing.Point(0, 0);
            this.m_toolStripContainer.Name = "m_toolStripContainer";
            this.m_toolStripContainer.Size = new System.Drawing.Size(400, 300);
            this.m_toolStripContainer.TabIndex = 2;
            this.m_toolStripContainer.Text = "m_toolStripContainer";
            // 
            // m_toolStripContainer.TopToolStripPanel
            // 
            this.m_toolStripContainer.TopToolStripPanel.Controls.Add(this.m_toolBar);
            this.m_toolStripContainer.TopToolStripPanelVisible = false;
            // 
            // m_statusBar
            // 
            this.m_statusBar.Dock = System.Windows.Forms.DockStyle.None;
            this.m_statusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_statusLabel,
            this.m_statusProgressBar,
            this.m_statusCancelButton});
            this.m_statusBar.Location = new System.Drawing.Point(0, 0);
            this.m_statusBar.Name = "m_statusBar";
            this.m_statusBar.Size = new System.Drawing.Size(400, 24);
            this.m_statusBar.TabIndex = 3;
            this.m_statusBar.Text = "statusStrip1";
            // 
            // m_statusLabel
            // 
            this.m_statusLabel.Name = "m_statusLabel";
            this.m_statusLabel.Size = new System.Drawing.Size(186, 19);
            this.m_statusLabel.Spring = true;
            this.m_statusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_statusProgressBar
            // 
            this.m_statusProgressBar.AutoSize = false;
            this.m_statusProgressBar.Name = "m_statusProgressBar";
            this.m_statusProgressBar.Size = new System.Drawing.Size(150, 18);
            // 
            // m_statusCancelButton
            // 
            this.m_statusCancelButton.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top)
                        | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right)
                        | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.m_statusCancelButton.Name = "m_statusCancelButton";
            this.m_statusCancelButton.Size = new System.Drawing.Size(47, 19);
            this.m_statusCancelButton.Text = "Cancel";
            this.m_statusCancelButton.Click += new System.EventHandler(this.OnStatusCancelButtonClick);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // ParameterEditorView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.m_toolStripContainer);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ParameterEditorView";
            this.Size = new System.Drawing.Size(400, 300);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.OnParameterEditorViewHelpRequested);
            this.m_toolBar.ResumeLayout(false);
            this.m_toolBar.PerformLayout();
            this.m_toolStripContainer.BottomToolStripPanel.ResumeLayout(false);
            this.m_toolStripContainer.BottomToolStripPanel.PerformLayout();
            this.m_toolStripContainer.ContentPanel.ResumeLayout(false);
            this.m_toolStripContainer.TopToolStripPanel.ResumeLayout(false);
            this.m_toolStripContainer.TopToolStripPanel.PerformLayout();
            this.m_toolStripContainer.ResumeLayout(false);
            this.m_toolStripContainer.PerformLayout();
            this.m_statusBar.ResumeLayout(false);
            this.m_statusBar.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// ParameterEditor Control
        /// </summary>
        protected internal Omron.Controls.PE4NET.PEControl m_peControl;
        private System.Windows.Forms.SaveFileDialog m_exportFileDialog;
        /// <summary>
        /// Parameter editor toolbar.
        /// </summary>
        protected internal System.Windows.Forms.ToolStrip m_toolBar;
        private System.Windows.Forms.ToolStripButton m_uploadButton;
        private System.Windows.Forms.ToolStripButton m_downloadButton;
        private System.Windows.Forms.ToolStripButton m_uploadAllButton;
        private System.Windows.Forms.ToolStripButton m_downloadAllButton;
        private System.Windows.Forms.ToolStripButton m_resetButton;
        private System.Windows.Forms.ToolStripButton m_resetAllButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton m_printSetupButton;
        private System.Windows.Forms.ToolStripButton m_printPreviewButton;
        private System.Windows.Forms.ToolStripButton m_printButton;
        private System.Windows.Forms.ToolStripButton m_exportButton;
        /// <summary>
        /// Parameter editor status bar.
        /// </summary>
        protected internal System.Windows.Forms.StatusStrip m_statusBar;
        /// <summary>
        /// Parameter editor status message.
        /// </summary>
        protected internal System.Windows.Forms.ToolStripStatusLabel m_statusLabel;
        /// <summary>
        /// Parameter editor progress.
        /// </summary>
        protected internal System.Windows.Forms.ToolStripProgressBar m_statusProgressBar;
        /// <summary>
        /// Parameter editor container.
        /// </summary>
        protected internal System.Windows.Forms.ToolStripContainer m_toolStripContainer;
        /// <summary>
        /// Parameter editor cancel button.
        /// </summary>
        protected internal System.Windows.Forms.ToolStripStatusLabel m_statusCancelButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton m_exportParameterButton;
        private System.Windows.Forms.ToolStripButton m_importParameterButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton m_optionsButton;
        private System.Windows.Forms.ToolStripButton m_compareParams;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
    }
}
