using Omron.Controls.PE4NET;
namespace Omron.Controls.AutoTune.G5Pages
{
    partial class FinishSimple
    {
        /// <summary> 
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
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
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            PELogger pELogger1 = new PELogger();
            DefaultProgressMonitor defaultProgressMonitor2 = new DefaultProgressMonitor();
            this.lblAdvancedTune = new DevExpress.XtraEditors.LabelControl();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.btnFineTune = new DevExpress.XtraEditors.SimpleButton();
            this.lblSaveEeprom = new DevExpress.XtraEditors.LabelControl();
            this.btnSaveToEEPROM = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciLblSaveEeprom = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciLblFineTune = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.gridParams = new PEControl();
            this.lblFinishExplain = new DevExpress.XtraEditors.LabelControl();
            this.groupParameters = new DevExpress.XtraEditors.GroupControl();
            ((System.ComponentModel.ISupportInitialize)(this.ContentPanel)).BeginInit();
            this.ContentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLblSaveEeprom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLblFineTune)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupParameters)).BeginInit();
            this.groupParameters.SuspendLayout();
            this.SuspendLayout();
            // 
            // ContentPanel
            // 
            this.ContentPanel.Controls.Add(this.layoutControl1);
            this.ContentPanel.Controls.Add(this.groupParameters);
            this.ContentPanel.Controls.Add(this.lblFinishExplain);
            this.ContentPanel.Size = new System.Drawing.Size(501, 461);
            // 
            // lblAdvancedTune
            // 
            this.lblAdvancedTune.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAdvancedTune.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblAdvancedTune.Location = new System.Drawing.Point(250, 30);
            this.lblAdvancedTune.Name = "lblAdvancedTune";
            this.lblAdvancedTune.Size = new System.Drawing.Size(235, 26);
            this.lblAdvancedTune.StyleController = this.layoutControl1;
            this.lblAdvancedTune.TabIndex = 14;
            this.lblAdvancedTune.Text = "Have you obtained satisfactory results? If you have not, you can fine tune the re" +
                "sults.";
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.btnFineTune);
            this.layoutControl1.Controls.Add(this.lblAdvancedTune);
            this.layoutControl1.Controls.Add(this.lblSaveEeprom);
            this.layoutControl1.Controls.Add(this.btnSaveToEEPROM);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.layoutControl1.Location = new System.Drawing.Point(2, 320);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(497, 139);
            this.layoutControl1.TabIndex = 19;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // btnFineTune
            // 
            this.btnFineTune.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnFineTune.Location = new System.Drawing.Point(250, 91);
            this.btnFineTune.MaximumSize = new System.Drawing.Size(150, 30);
            this.btnFineTune.Name = "btnFineTune";
            this.btnFineTune.Size = new System.Drawing.Size(150, 30);
            this.btnFineTune.StyleController = this.layoutControl1;
            this.btnFineTune.TabIndex = 20;
            this.btnFineTune.Click += new System.EventHandler(this.BtnFineTune_Click);
            // 
            // lblSaveEeprom
            // 
            this.lblSaveEeprom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSaveEeprom.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblSaveEeprom.Location = new System.Drawing.Point(12, 30);
            this.lblSaveEeprom.Name = "lblSaveEeprom";
            this.lblSaveEeprom.Size = new System.Drawing.Size(234, 52);
            this.lblSaveEeprom.StyleController = this.layoutControl1;
            this.lblSaveEeprom.TabIndex = 4;
            this.lblSaveEeprom.Text = "Once you have completed all the tuning process if you agree with the current res" +
                "ults you need to save those results to EEPROM to make settings effective.";
            // 
            // btnSaveToEEPROM
            // 
            this.btnSaveToEEPROM.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSaveToEEPROM.Location = new System.Drawing.Point(12, 91);
            this.btnSaveToEEPROM.MaximumSize = new System.Drawing.Size(150, 30);
            this.btnSaveToEEPROM.Name = "btnSaveToEEPROM";
            this.btnSaveToEEPROM.Size = new System.Drawing.Size(150, 30);
            this.btnSaveToEEPROM.StyleController = this.layoutControl1;
            this.btnSaveToEEPROM.TabIndex = 2;
            this.btnSaveToEEPROM.Click += new System.EventHandler(this.BtnSaveToEEPROM_Click);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem2,
            this.lciLblSaveEeprom,
            this.lciLblFineTune,
            this.layoutControlItem4,
            this.emptySpaceItem1,
            this.emptySpaceItem2});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup1.Size = new System.Drawing.Size(497, 139);
            this.layoutControlGroup1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.btnSaveToEEPROM;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 79);
            this.layoutControlItem2.MaxSize = new System.Drawing.Size(0, 40);
            this.layoutControlItem2.MinSize = new System.Drawing.Size(30, 40);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(238, 40);
            this.layoutControlItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem2.Text = "layoutControlItem2";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            // 
            // lciLblSaveEeprom
            // 
            this.lciLblSaveEeprom.Control = this.lblSaveEeprom;
            this.lciLblSaveEeprom.CustomizationFormText = "lciLblSaveEeprom";
            this.lciLblSaveEeprom.Location = new System.Drawing.Point(0, 0);
            this.lciLblSaveEeprom.Name = "lciLblSaveEeprom";
            this.lciLblSaveEeprom.Size = new System.Drawing.Size(238, 74);
            this.lciLblSaveEeprom.Text = "lciLblSaveEeprom";
            this.lciLblSaveEeprom.TextLocation = DevExpress.Utils.Locations.Top;
            this.lciLblSaveEeprom.TextSize = new System.Drawing.Size(82, 13);
            this.lciLblSaveEeprom.TextToControlDistance = 5;
            // 
            // lciLblFineTune
            // 
            this.lciLblFineTune.Control = this.lblAdvancedTune;
            this.lciLblFineTune.CustomizationFormText = "lciLblFineTune";
            this.lciLblFineTune.Location = new System.Drawing.Point(238, 0);
            this.lciLblFineTune.Name = "lciLblFineTune";
            this.lciLblFineTune.Size = new System.Drawing.Size(239, 48);
            this.lciLblFineTune.Text = "lciLblFineTune";
            this.lciLblFineTune.TextLocation = DevExpress.Utils.Locations.Top;
            this.lciLblFineTune.TextSize = new System.Drawing.Size(82, 13);
            this.lciLblFineTune.TextToControlDistance = 5;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.btnFineTune;
            this.layoutControlItem4.CustomizationFormText = "layoutControlItem4";
            this.layoutControlItem4.Location = new System.Drawing.Point(238, 79);
            this.layoutControlItem4.MaxSize = new System.Drawing.Size(0, 40);
            this.layoutControlItem4.MinSize = new System.Drawing.Size(30, 40);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(239, 40);
            this.layoutControlItem4.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem4.Text = "layoutControlItem4";
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextToControlDistance = 0;
            this.layoutControlItem4.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(238, 48);
            this.emptySpaceItem1.MinSize = new System.Drawing.Size(1, 1);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.emptySpaceItem1.Size = new System.Drawing.Size(239, 31);
            this.emptySpaceItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 74);
            this.emptySpaceItem2.MinSize = new System.Drawing.Size(1, 1);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.emptySpaceItem2.Size = new System.Drawing.Size(238, 5);
            this.emptySpaceItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem2.Text = "emptySpaceItem2";
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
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
            this.gridParams.ProgressMonitor = defaultProgressMonitor2;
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
            this.gridParams.ShowHiddenParameters = false;
            this.gridParams.ShowRestartPowerColumn = false;
            this.gridParams.ShowStatusColumn = true;
            this.gridParams.ShowUnitColumn = true;
            this.gridParams.Size = new System.Drawing.Size(490, 244);
            this.gridParams.SplitterFixed = false;
            this.gridParams.SplitterPosition = 0;
            this.gridParams.StatusColumnWidth = 44;
            this.gridParams.TabIndex = 13;
            this.gridParams.UndoSupport = true;
            this.gridParams.UnitColumnWidth = 75;
            this.gridParams.UseCategories = true;
            this.gridParams.UserConstantBackgroundColor = System.Drawing.Color.LightCyan;
            this.gridParams.UseSubCategories = false;
            this.gridParams.VerticalScrollbarAlwaysVisible = false;
            // 
            // lblFinishExplain
            // 
            this.lblFinishExplain.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblFinishExplain.Location = new System.Drawing.Point(3, 5);
            this.lblFinishExplain.Name = "lblFinishExplain";
            this.lblFinishExplain.Size = new System.Drawing.Size(600, 33);
            this.lblFinishExplain.TabIndex = 15;
            this.lblFinishExplain.Text = "labelControl1\r\nl2";
            // 
            // groupParameters
            // 
            this.groupParameters.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupParameters.Controls.Add(this.gridParams);
            this.groupParameters.Location = new System.Drawing.Point(3, 44);
            this.groupParameters.Name = "groupParameters";
            this.groupParameters.Size = new System.Drawing.Size(494, 268);
            this.groupParameters.TabIndex = 16;
            this.groupParameters.Text = "groupControl1";
            // 
            // FinishSimple
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "FinishSimple";
            this.Size = new System.Drawing.Size(501, 481);
            ((System.ComponentModel.ISupportInitialize)(this.ContentPanel)).EndInit();
            this.ContentPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLblSaveEeprom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLblFineTune)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupParameters)).EndInit();
            this.groupParameters.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl lblSaveEeprom;
        private DevExpress.XtraEditors.SimpleButton btnSaveToEEPROM;
        private PEControl gridParams;
        private DevExpress.XtraEditors.LabelControl lblAdvancedTune;
        private DevExpress.XtraEditors.LabelControl lblFinishExplain;
        private DevExpress.XtraEditors.GroupControl groupParameters;
        private DevExpress.XtraEditors.SimpleButton btnFineTune;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem lciLblSaveEeprom;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem lciLblFineTune;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
    }
}
