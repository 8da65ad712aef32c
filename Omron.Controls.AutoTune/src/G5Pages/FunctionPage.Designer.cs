namespace Omron.Controls.AutoTune.G5Pages
{
    partial class FunctionPage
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
            Omron.Controls.PE4NET.PELogger pELogger1 = new Omron.Controls.PE4NET.PELogger();
            Omron.Controls.PE4NET.DefaultProgressMonitor defaultProgressMonitor1 = new Omron.Controls.PE4NET.DefaultProgressMonitor();
            this.parameterGroup = new DevExpress.XtraEditors.GroupControl();
            this.gridParams = new PE4NET.PEControl();
            this.buttonGroup = new DevExpress.XtraEditors.GroupControl();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.btnLaunch1 = new DevExpress.XtraEditors.SimpleButton();
            this.lblHelpText = new DevExpress.XtraEditors.LabelControl();
            this.btnLaunch4 = new DevExpress.XtraEditors.SimpleButton();
            this.btnLaunch2 = new DevExpress.XtraEditors.SimpleButton();
            this.btnLaunch3 = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciBtnLaunch1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciBtnLaunch2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciBtnLaunch3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciBtnLaunch4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.ContentPanel)).BeginInit();
            this.ContentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.parameterGroup)).BeginInit();
            this.parameterGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonGroup)).BeginInit();
            this.buttonGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnLaunch1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnLaunch2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnLaunch3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnLaunch4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            this.SuspendLayout();
            // 
            // ContentPanel
            // 
            this.ContentPanel.Controls.Add(this.parameterGroup);
            this.ContentPanel.Controls.Add(this.buttonGroup);
            this.ContentPanel.Size = new System.Drawing.Size(492, 394);
            // 
            // parameterGroup
            // 
            this.parameterGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.parameterGroup.Controls.Add(this.gridParams);
            this.parameterGroup.Location = new System.Drawing.Point(4, 4);
            this.parameterGroup.Name = "parameterGroup";
            this.parameterGroup.Size = new System.Drawing.Size(481, 296);
            this.parameterGroup.TabIndex = 0;
            // 
            // gridParams
            // 
            this.gridParams.AddressColumnWidth = 93;
            this.gridParams.AllowColumnMove = false;
            this.gridParams.AllowOutOfRange = false;
            this.gridParams.AutoShiftRow = false;
            this.gridParams.ColumnsAutoWidth = false;
            this.gridParams.CurrentValueColumnWidth = 128;
            this.gridParams.DefaultValueColumnWidth = 133;
            this.gridParams.DescriptionColumnWidth = 200;
            this.gridParams.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridParams.DriveValueColumnWidth = 132;
            this.gridParams.ExpandAllCategories = false;
            this.gridParams.IndexColumnWidth = 55;
            this.gridParams.Location = new System.Drawing.Point(2, 22);
            pELogger1.UseOriginalFormat = false;
            this.gridParams.Logger = pELogger1;
            this.gridParams.MoreInfoColumnWidth = 20;
            this.gridParams.Name = "gridParams";
            this.gridParams.Online = false;
            this.gridParams.PaperKind = System.Drawing.Printing.PaperKind.A4;
            this.gridParams.ParameterHelpVisible = true;
            this.gridParams.PrintingDescription = "Description: none";
            this.gridParams.PrintingHeader = "Drive";
            this.gridParams.PrintLanscape = false;
            this.gridParams.ProgressMonitor = defaultProgressMonitor1;
            this.gridParams.RangeColumnWidth = 74;
            this.gridParams.ReadOnlyBackgroundColor = System.Drawing.Color.LightGray;
            this.gridParams.ShowAddressColumn = true;
            this.gridParams.ShowCurrentValueColumn = true;
            this.gridParams.ShowDefaultValueColumn = true;
            this.gridParams.ShowDescriptionColumn = true;
            this.gridParams.ShowDriveValueColumn = true;
            this.gridParams.ShowFilterToolBar = false;
            this.gridParams.ShowIndexColumn = true;
            this.gridParams.ShowMoreInfoColumn = true;
            this.gridParams.ShowODColumn = false;
            this.gridParams.ShowRangeColumn = true;
            this.gridParams.ShowReservedParameters = false;
            this.gridParams.ShowRestartPowerColumn = false;
            this.gridParams.ShowStatusColumn = true;
            this.gridParams.ShowUnitColumn = true;
            this.gridParams.ShowHiddenParameters = false;
            this.gridParams.Size = new System.Drawing.Size(477, 272);
            this.gridParams.SplitterFixed = false;
            this.gridParams.SplitterPosition = 150;
            this.gridParams.StatusColumnWidth = 44;
            this.gridParams.TabIndex = 12;
            this.gridParams.UnitColumnWidth = 75;
            this.gridParams.UndoSupport = true;
            this.gridParams.UseCategories = true;
            this.gridParams.UserConstantBackgroundColor = System.Drawing.Color.LightCyan;
            this.gridParams.UseSubCategories = false;
            this.gridParams.VerticalScrollbarAlwaysVisible = false;
            // 
            // buttonGroup
            // 
            this.buttonGroup.Controls.Add(this.layoutControl1);
            this.buttonGroup.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonGroup.Location = new System.Drawing.Point(2, 300);
            this.buttonGroup.Name = "buttonGroup";
            this.buttonGroup.Size = new System.Drawing.Size(488, 92);
            this.buttonGroup.TabIndex = 0;
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomizationMenu = false;
            this.layoutControl1.Controls.Add(this.btnLaunch1);
            this.layoutControl1.Controls.Add(this.lblHelpText);
            this.layoutControl1.Controls.Add(this.btnLaunch4);
            this.layoutControl1.Controls.Add(this.btnLaunch2);
            this.layoutControl1.Controls.Add(this.btnLaunch3);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(2, 22);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(484, 68);
            this.layoutControl1.TabIndex = 5;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // btnLaunch1
            // 
            this.btnLaunch1.Appearance.Options.UseTextOptions = true;
            this.btnLaunch1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnLaunch1.Location = new System.Drawing.Point(2, 46);
            this.btnLaunch1.Name = "btnLaunch1";
            this.btnLaunch1.Size = new System.Drawing.Size(119, 20);
            this.btnLaunch1.StyleController = this.layoutControl1;
            this.btnLaunch1.TabIndex = 0;
            this.btnLaunch1.Click += new System.EventHandler(this.BtnLaunch1_Click);
            // 
            // lblHelpText
            // 
            this.lblHelpText.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblHelpText.Location = new System.Drawing.Point(2, 2);
            this.lblHelpText.Name = "lblHelpText";
            this.lblHelpText.Size = new System.Drawing.Size(480, 40);
            this.lblHelpText.StyleController = this.layoutControl1;
            this.lblHelpText.TabIndex = 0;
            this.lblHelpText.Text = "HELP TEXT";
            // 
            // btnLaunch4
            // 
            this.btnLaunch4.Appearance.Options.UseTextOptions = true;
            this.btnLaunch4.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnLaunch4.Location = new System.Drawing.Point(362, 46);
            this.btnLaunch4.Name = "btnLaunch4";
            this.btnLaunch4.Size = new System.Drawing.Size(120, 20);
            this.btnLaunch4.StyleController = this.layoutControl1;
            this.btnLaunch4.TabIndex = 3;
            this.btnLaunch4.Click += new System.EventHandler(this.BtnLaunch4_Click);
            // 
            // btnLaunch2
            // 
            this.btnLaunch2.Appearance.Options.UseTextOptions = true;
            this.btnLaunch2.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnLaunch2.Location = new System.Drawing.Point(125, 46);
            this.btnLaunch2.Name = "btnLaunch2";
            this.btnLaunch2.Size = new System.Drawing.Size(116, 20);
            this.btnLaunch2.StyleController = this.layoutControl1;
            this.btnLaunch2.TabIndex = 1;
            this.btnLaunch2.Click += new System.EventHandler(this.BtnLaunch2_Click);
            // 
            // btnLaunch3
            // 
            this.btnLaunch3.Appearance.Options.UseTextOptions = true;
            this.btnLaunch3.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnLaunch3.Location = new System.Drawing.Point(245, 46);
            this.btnLaunch3.Name = "btnLaunch3";
            this.btnLaunch3.Size = new System.Drawing.Size(113, 20);
            this.btnLaunch3.StyleController = this.layoutControl1;
            this.btnLaunch3.TabIndex = 2;
            this.btnLaunch3.Click += new System.EventHandler(this.BtnLaunch3_Click);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciBtnLaunch1,
            this.lciBtnLaunch2,
            this.lciBtnLaunch3,
            this.lciBtnLaunch4,
            this.layoutControlItem5});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.OptionsItemText.TextToControlDistance = 0;
            this.layoutControlGroup1.Size = new System.Drawing.Size(484, 68);
            this.layoutControlGroup1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // lciBtnLaunch1
            // 
            this.lciBtnLaunch1.Control = this.btnLaunch1;
            this.lciBtnLaunch1.CustomizationFormText = "layoutControlItem1";
            this.lciBtnLaunch1.Location = new System.Drawing.Point(0, 44);
            this.lciBtnLaunch1.Name = "lciBtnLaunch1";
            this.lciBtnLaunch1.Size = new System.Drawing.Size(123, 24);
            this.lciBtnLaunch1.Text = "lciBtnLaunch1";
            this.lciBtnLaunch1.TextSize = new System.Drawing.Size(0, 0);
            this.lciBtnLaunch1.TextToControlDistance = 0;
            this.lciBtnLaunch1.TextVisible = false;
            // 
            // lciBtnLaunch2
            // 
            this.lciBtnLaunch2.Control = this.btnLaunch2;
            this.lciBtnLaunch2.CustomizationFormText = "layoutControlItem2";
            this.lciBtnLaunch2.Location = new System.Drawing.Point(123, 44);
            this.lciBtnLaunch2.Name = "lciBtnLaunch2";
            this.lciBtnLaunch2.Size = new System.Drawing.Size(120, 24);
            this.lciBtnLaunch2.Text = "lciBtnLaunch2";
            this.lciBtnLaunch2.TextSize = new System.Drawing.Size(0, 0);
            this.lciBtnLaunch2.TextToControlDistance = 0;
            this.lciBtnLaunch2.TextVisible = false;
            // 
            // lciBtnLaunch3
            // 
            this.lciBtnLaunch3.Control = this.btnLaunch3;
            this.lciBtnLaunch3.CustomizationFormText = "layoutControlItem3";
            this.lciBtnLaunch3.Location = new System.Drawing.Point(243, 44);
            this.lciBtnLaunch3.Name = "lciBtnLaunch3";
            this.lciBtnLaunch3.Size = new System.Drawing.Size(117, 24);
            this.lciBtnLaunch3.Text = "lciBtnLaunch3";
            this.lciBtnLaunch3.TextSize = new System.Drawing.Size(0, 0);
            this.lciBtnLaunch3.TextToControlDistance = 0;
            this.lciBtnLaunch3.TextVisible = false;
            // 
            // lciBtnLaunch4
            // 
            this.lciBtnLaunch4.Control = this.btnLaunch4;
            this.lciBtnLaunch4.CustomizationFormText = "layoutControlItem4";
            this.lciBtnLaunch4.Location = new System.Drawing.Point(360, 44);
            this.lciBtnLaunch4.Name = "lciBtnLaunch4";
            this.lciBtnLaunch4.Size = new System.Drawing.Size(124, 24);
            this.lciBtnLaunch4.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciBtnLaunch4.Text = "lciBtnLaunch4";
            this.lciBtnLaunch4.TextSize = new System.Drawing.Size(0, 0);
            this.lciBtnLaunch4.TextToControlDistance = 0;
            this.lciBtnLaunch4.TextVisible = false;
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.lblHelpText;
            this.layoutControlItem5.CustomizationFormText = "layoutControlItem5";
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem5.MaxSize = new System.Drawing.Size(0, 50);
            this.layoutControlItem5.MinSize = new System.Drawing.Size(20, 25);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(484, 44);
            this.layoutControlItem5.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.SupportHorzAlignment;
            this.layoutControlItem5.Text = "layoutControlItem5";
            this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextToControlDistance = 0;
            this.layoutControlItem5.TextVisible = false;
            // 
            // FunctionPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "FunctionPage";
            this.Size = new System.Drawing.Size(492, 414);
            ((System.ComponentModel.ISupportInitialize)(this.ContentPanel)).EndInit();
            this.ContentPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.parameterGroup)).EndInit();
            this.parameterGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.buttonGroup)).EndInit();
            this.buttonGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnLaunch1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnLaunch2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnLaunch3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnLaunch4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.GroupControl buttonGroup;
        private DevExpress.XtraEditors.GroupControl parameterGroup;
        private DevExpress.XtraEditors.LabelControl lblHelpText;
        private PE4NET.PEControl gridParams;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraEditors.SimpleButton btnLaunch1;
        private DevExpress.XtraEditors.SimpleButton btnLaunch4;
        private DevExpress.XtraEditors.SimpleButton btnLaunch2;
        private DevExpress.XtraEditors.SimpleButton btnLaunch3;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem lciBtnLaunch1;
        private DevExpress.XtraLayout.LayoutControlItem lciBtnLaunch2;
        private DevExpress.XtraLayout.LayoutControlItem lciBtnLaunch3;
        private DevExpress.XtraLayout.LayoutControlItem lciBtnLaunch4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
    }
}
