namespace Omron.Controls.AutoTune.G5Pages
{
    partial class Finish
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
            this.btnDisable = new DevExpress.XtraEditors.SimpleButton();
            this.lcMain = new DevExpress.XtraLayout.LayoutControl();
            this.lblHelpInertia = new System.Windows.Forms.LinkLabel();
            this.btnDisableInertiaUpdate = new DevExpress.XtraEditors.SimpleButton();
            this.lblDisableSafety = new DevExpress.XtraEditors.LabelControl();
            this.lblRestartTune = new DevExpress.XtraEditors.LabelControl();
            this.btnRestart = new DevExpress.XtraEditors.SimpleButton();
            this.lblDisableQ = new DevExpress.XtraEditors.LabelControl();
            this.lblFineTune = new DevExpress.XtraEditors.LabelControl();
            this.btnSaveToEEPROM = new DevExpress.XtraEditors.SimpleButton();
            this.btnFineTune = new DevExpress.XtraEditors.SimpleButton();
            this.lblSaveEepQ = new DevExpress.XtraEditors.LabelControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcgFineTune = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciBtnFineTune = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciLblFineTune = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lcgRestartTune = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciLblRestartTune = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciBtnRestart = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem5 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lcgFinish = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciLblSaveEepQ = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciBtnSaveEeprom = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciBtnInertiaUpdate = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.TitlePanel)).BeginInit();
            this.TitlePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ContentPanel)).BeginInit();
            this.ContentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lcMain)).BeginInit();
            this.lcMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgFineTune)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnFineTune)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLblFineTune)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgRestartTune)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLblRestartTune)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnRestart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgFinish)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLblSaveEepQ)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnSaveEeprom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnInertiaUpdate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            this.SuspendLayout();
            // 
            // TitlePanel
            // 
            this.TitlePanel.Size = new System.Drawing.Size(526, 20);
            // 
            // ContentPanel
            // 
            this.ContentPanel.Controls.Add(this.lcMain);
            this.ContentPanel.Size = new System.Drawing.Size(526, 480);
            // 
            // btnDisable
            // 
            this.btnDisable.Location = new System.Drawing.Point(8, 268);
            this.btnDisable.Name = "btnDisable";
            this.btnDisable.Size = new System.Drawing.Size(246, 26);
            this.btnDisable.StyleController = this.lcMain;
            this.btnDisable.TabIndex = 3;
            this.btnDisable.Click += new System.EventHandler(this.BtnDisable_Click);
            // 
            // lcMain
            // 
            this.lcMain.AllowCustomizationMenu = false;
            this.lcMain.Controls.Add(this.lblHelpInertia);
            this.lcMain.Controls.Add(this.btnDisableInertiaUpdate);
            this.lcMain.Controls.Add(this.lblDisableSafety);
            this.lcMain.Controls.Add(this.btnDisable);
            this.lcMain.Controls.Add(this.lblRestartTune);
            this.lcMain.Controls.Add(this.btnRestart);
            this.lcMain.Controls.Add(this.lblDisableQ);
            this.lcMain.Controls.Add(this.lblFineTune);
            this.lcMain.Controls.Add(this.btnSaveToEEPROM);
            this.lcMain.Controls.Add(this.btnFineTune);
            this.lcMain.Controls.Add(this.lblSaveEepQ);
            this.lcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lcMain.Location = new System.Drawing.Point(4, 4);
            this.lcMain.Name = "lcMain";
            this.lcMain.Root = this.layoutControlGroup1;
            this.lcMain.Size = new System.Drawing.Size(518, 472);
            this.lcMain.TabIndex = 4;
            this.lcMain.Text = "layoutControl1";
            // 
            // lblHelpInertia
            // 
            this.lblHelpInertia.AutoEllipsis = true;
            this.lblHelpInertia.Location = new System.Drawing.Point(261, 324);
            this.lblHelpInertia.Name = "lblHelpInertia";
            this.lblHelpInertia.Size = new System.Drawing.Size(246, 20);
            this.lblHelpInertia.TabIndex = 6;
            this.lblHelpInertia.TabStop = true;
            this.lblHelpInertia.Text = "linkLabel1";
            this.lblHelpInertia.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LblHelpInertia_LinkClicked);
            this.lblHelpInertia.BackColor = System.Drawing.Color.Transparent;
            // 
            // btnDisableInertiaUpdate
            // 
            this.btnDisableInertiaUpdate.Location = new System.Drawing.Point(8, 321);
            this.btnDisableInertiaUpdate.Name = "btnDisableInertiaUpdate";
            this.btnDisableInertiaUpdate.Size = new System.Drawing.Size(246, 26);
            this.btnDisableInertiaUpdate.StyleController = this.lcMain;
            this.btnDisableInertiaUpdate.TabIndex = 5;
            this.btnDisableInertiaUpdate.Text = "";
            this.btnDisableInertiaUpdate.Click += new System.EventHandler(this.BtnDisableInertiaUpdate_Click);
            // 
            // lblDisableSafety
            // 
            this.lblDisableSafety.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblDisableSafety.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.lblDisableSafety.Location = new System.Drawing.Point(11, 301);
            this.lblDisableSafety.Name = "lblDisableSafety";
            this.lblDisableSafety.Size = new System.Drawing.Size(496, 13);
            this.lblDisableSafety.StyleController = this.lcMain;
            this.lblDisableSafety.TabIndex = 4;
            this.lblDisableSafety.Text = "text";
            // 
            // lblRestartTune
            // 
            this.lblRestartTune.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRestartTune.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblRestartTune.Location = new System.Drawing.Point(11, 112);
            this.lblRestartTune.Name = "lblRestartTune";
            this.lblRestartTune.Size = new System.Drawing.Size(496, 13);
            this.lblRestartTune.StyleController = this.lcMain;
            this.lblRestartTune.TabIndex = 1;
            this.lblRestartTune.Text = "text";
            // 
            // btnRestart
            // 
            this.btnRestart.Location = new System.Drawing.Point(8, 132);
            this.btnRestart.Name = "btnRestart";
            this.btnRestart.Size = new System.Drawing.Size(246, 26);
            this.btnRestart.StyleController = this.lcMain;
            this.btnRestart.TabIndex = 0;
            this.btnRestart.Click += new System.EventHandler(this.BtnRestart_Click);
            // 
            // lblDisableQ
            // 
            this.lblDisableQ.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDisableQ.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblDisableQ.Location = new System.Drawing.Point(11, 248);
            this.lblDisableQ.Name = "lblDisableQ";
            this.lblDisableQ.Size = new System.Drawing.Size(496, 13);
            this.lblDisableQ.StyleController = this.lcMain;
            this.lblDisableQ.TabIndex = 2;
            this.lblDisableQ.Text = "text";
            // 
            // lblFineTune
            // 
            this.lblFineTune.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFineTune.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblFineTune.Location = new System.Drawing.Point(11, 29);
            this.lblFineTune.Name = "lblFineTune";
            this.lblFineTune.Size = new System.Drawing.Size(496, 13);
            this.lblFineTune.StyleController = this.lcMain;
            this.lblFineTune.TabIndex = 1;
            this.lblFineTune.Text = "text";
            // 
            // btnSaveToEEPROM
            // 
            this.btnSaveToEEPROM.Location = new System.Drawing.Point(8, 215);
            this.btnSaveToEEPROM.Name = "btnSaveToEEPROM";
            this.btnSaveToEEPROM.Size = new System.Drawing.Size(246, 26);
            this.btnSaveToEEPROM.StyleController = this.lcMain;
            this.btnSaveToEEPROM.TabIndex = 0;
            this.btnSaveToEEPROM.Click += new System.EventHandler(this.BtnSaveToEEPROM_Click);
            // 
            // btnFineTune
            // 
            this.btnFineTune.Location = new System.Drawing.Point(8, 49);
            this.btnFineTune.Name = "btnFineTune";
            this.btnFineTune.Size = new System.Drawing.Size(246, 26);
            this.btnFineTune.StyleController = this.lcMain;
            this.btnFineTune.TabIndex = 0;
            this.btnFineTune.Text = "Risultati della regolazione fine";
            this.btnFineTune.Click += new System.EventHandler(this.BtnFineTune_Click);
            // 
            // lblSaveEepQ
            // 
            this.lblSaveEepQ.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSaveEepQ.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblSaveEepQ.Location = new System.Drawing.Point(11, 195);
            this.lblSaveEepQ.Name = "lblSaveEepQ";
            this.lblSaveEepQ.Size = new System.Drawing.Size(496, 13);
            this.lblSaveEepQ.StyleController = this.lcMain;
            this.lblSaveEepQ.TabIndex = 1;
            this.lblSaveEepQ.Text = "text";
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcgFineTune,
            this.lcgRestartTune,
            this.emptySpaceItem5,
            this.lcgFinish});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup1.Size = new System.Drawing.Size(518, 472);
            this.layoutControlGroup1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // lcgFineTune
            // 
            this.lcgFineTune.CustomizationFormText = "lcgFineTune";
            this.lcgFineTune.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciBtnFineTune,
            this.lciLblFineTune,
            this.emptySpaceItem1});
            this.lcgFineTune.Location = new System.Drawing.Point(0, 0);
            this.lcgFineTune.Name = "lcgFineTune";
            this.lcgFineTune.OptionsItemText.TextToControlDistance = 5;
            this.lcgFineTune.Size = new System.Drawing.Size(518, 83);
            this.lcgFineTune.Text = "lcgFineTune";
            // 
            // lciBtnFineTune
            // 
            this.lciBtnFineTune.Control = this.btnFineTune;
            this.lciBtnFineTune.CustomizationFormText = "layoutControlItem2";
            this.lciBtnFineTune.Location = new System.Drawing.Point(0, 23);
            this.lciBtnFineTune.MaxSize = new System.Drawing.Size(250, 30);
            this.lciBtnFineTune.MinSize = new System.Drawing.Size(250, 30);
            this.lciBtnFineTune.Name = "lciBtnFineTune";
            this.lciBtnFineTune.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.lciBtnFineTune.Size = new System.Drawing.Size(250, 30);
            this.lciBtnFineTune.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciBtnFineTune.Text = "lciBtnFineTune";
            this.lciBtnFineTune.TextSize = new System.Drawing.Size(0, 0);
            this.lciBtnFineTune.TextToControlDistance = 0;
            this.lciBtnFineTune.TextVisible = false;
            // 
            // lciLblFineTune
            // 
            this.lciLblFineTune.Control = this.lblFineTune;
            this.lciLblFineTune.CustomizationFormText = "layoutControlItem1";
            this.lciLblFineTune.Location = new System.Drawing.Point(0, 0);
            this.lciLblFineTune.Name = "lciLblFineTune";
            this.lciLblFineTune.Size = new System.Drawing.Size(506, 23);
            this.lciLblFineTune.Text = "lciLblFineTune";
            this.lciLblFineTune.TextSize = new System.Drawing.Size(0, 0);
            this.lciLblFineTune.TextToControlDistance = 0;
            this.lciLblFineTune.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(250, 23);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(256, 30);
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lcgRestartTune
            // 
            this.lcgRestartTune.CustomizationFormText = "lcgRestartTune";
            this.lcgRestartTune.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciLblRestartTune,
            this.lciBtnRestart,
            this.emptySpaceItem2});
            this.lcgRestartTune.Location = new System.Drawing.Point(0, 83);
            this.lcgRestartTune.Name = "lcgRestartTune";
            this.lcgRestartTune.OptionsItemText.TextToControlDistance = 5;
            this.lcgRestartTune.Size = new System.Drawing.Size(518, 83);
            this.lcgRestartTune.Text = "lcgRestartTune";
            // 
            // lciLblRestartTune
            // 
            this.lciLblRestartTune.Control = this.lblRestartTune;
            this.lciLblRestartTune.CustomizationFormText = "layoutControlItem3";
            this.lciLblRestartTune.Location = new System.Drawing.Point(0, 0);
            this.lciLblRestartTune.Name = "lciLblRestartTune";
            this.lciLblRestartTune.Size = new System.Drawing.Size(506, 23);
            this.lciLblRestartTune.Text = "lciLblRestartTune";
            this.lciLblRestartTune.TextSize = new System.Drawing.Size(0, 0);
            this.lciLblRestartTune.TextToControlDistance = 0;
            this.lciLblRestartTune.TextVisible = false;
            // 
            // lciBtnRestart
            // 
            this.lciBtnRestart.Control = this.btnRestart;
            this.lciBtnRestart.CustomizationFormText = "layoutControlItem5";
            this.lciBtnRestart.Location = new System.Drawing.Point(0, 23);
            this.lciBtnRestart.MaxSize = new System.Drawing.Size(250, 30);
            this.lciBtnRestart.MinSize = new System.Drawing.Size(250, 30);
            this.lciBtnRestart.Name = "lciBtnRestart";
            this.lciBtnRestart.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.lciBtnRestart.Size = new System.Drawing.Size(250, 30);
            this.lciBtnRestart.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciBtnRestart.Text = "lciBtnRestart";
            this.lciBtnRestart.TextSize = new System.Drawing.Size(0, 0);
            this.lciBtnRestart.TextToControlDistance = 0;
            this.lciBtnRestart.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(250, 23);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(256, 30);
            this.emptySpaceItem2.Text = "emptySpaceItem2";
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem5
            // 
            this.emptySpaceItem5.CustomizationFormText = "emptySpaceItem5";
            this.emptySpaceItem5.Location = new System.Drawing.Point(0, 355);
            this.emptySpaceItem5.Name = "emptySpaceItem5";
            this.emptySpaceItem5.Size = new System.Drawing.Size(518, 117);
            this.emptySpaceItem5.Text = "emptySpaceItem5";
            this.emptySpaceItem5.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lcgFinish
            // 
            this.lcgFinish.CustomizationFormText = "lcgFinish";
            this.lcgFinish.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciLblSaveEepQ,
            this.lciBtnSaveEeprom,
            this.emptySpaceItem3,
            this.layoutControlItem7,
            this.layoutControlItem8,
            this.emptySpaceItem4,
            this.layoutControlItem1,
            this.lciBtnInertiaUpdate,
            this.layoutControlItem2});
            this.lcgFinish.Location = new System.Drawing.Point(0, 166);
            this.lcgFinish.Name = "lcgFinish";
            this.lcgFinish.OptionsItemText.TextToControlDistance = 5;
            this.lcgFinish.Size = new System.Drawing.Size(518, 189);
            this.lcgFinish.Text = "lcgFinish";
            // 
            // lciLblSaveEepQ
            // 
            this.lciLblSaveEepQ.Control = this.lblSaveEepQ;
            this.lciLblSaveEepQ.CustomizationFormText = "layoutControlItem4";
            this.lciLblSaveEepQ.Location = new System.Drawing.Point(0, 0);
            this.lciLblSaveEepQ.Name = "lciLblSaveEepQ";
            this.lciLblSaveEepQ.Size = new System.Drawing.Size(506, 23);
            this.lciLblSaveEepQ.Text = "lciLblSaveEepQ";
            this.lciLblSaveEepQ.TextSize = new System.Drawing.Size(0, 0);
            this.lciLblSaveEepQ.TextToControlDistance = 0;
            this.lciLblSaveEepQ.TextVisible = false;
            // 
            // lciBtnSaveEeprom
            // 
            this.lciBtnSaveEeprom.Control = this.btnSaveToEEPROM;
            this.lciBtnSaveEeprom.CustomizationFormText = "layoutControlItem6";
            this.lciBtnSaveEeprom.Location = new System.Drawing.Point(0, 23);
            this.lciBtnSaveEeprom.MaxSize = new System.Drawing.Size(250, 30);
            this.lciBtnSaveEeprom.MinSize = new System.Drawing.Size(250, 30);
            this.lciBtnSaveEeprom.Name = "lciBtnSaveEeprom";
            this.lciBtnSaveEeprom.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.lciBtnSaveEeprom.Size = new System.Drawing.Size(250, 30);
            this.lciBtnSaveEeprom.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciBtnSaveEeprom.Text = "lciBtnSaveEeprom";
            this.lciBtnSaveEeprom.TextSize = new System.Drawing.Size(0, 0);
            this.lciBtnSaveEeprom.TextToControlDistance = 0;
            this.lciBtnSaveEeprom.TextVisible = false;
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
            this.emptySpaceItem3.Location = new System.Drawing.Point(250, 23);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(256, 30);
            this.emptySpaceItem3.Text = "emptySpaceItem3";
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.lblDisableQ;
            this.layoutControlItem7.CustomizationFormText = "layoutControlItem7";
            this.layoutControlItem7.Location = new System.Drawing.Point(0, 53);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(506, 23);
            this.layoutControlItem7.Text = "layoutControlItem7";
            this.layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem7.TextToControlDistance = 0;
            this.layoutControlItem7.TextVisible = false;
            // 
            // layoutControlItem8
            // 
            this.layoutControlItem8.Control = this.btnDisable;
            this.layoutControlItem8.CustomizationFormText = "layoutControlItem8";
            this.layoutControlItem8.Location = new System.Drawing.Point(0, 76);
            this.layoutControlItem8.MaxSize = new System.Drawing.Size(250, 30);
            this.layoutControlItem8.MinSize = new System.Drawing.Size(250, 30);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.layoutControlItem8.Size = new System.Drawing.Size(250, 30);
            this.layoutControlItem8.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem8.Text = "layoutControlItem8";
            this.layoutControlItem8.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem8.TextToControlDistance = 0;
            this.layoutControlItem8.TextVisible = false;
            // 
            // emptySpaceItem4
            // 
            this.emptySpaceItem4.CustomizationFormText = "emptySpaceItem4";
            this.emptySpaceItem4.Location = new System.Drawing.Point(250, 76);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new System.Drawing.Size(256, 30);
            this.emptySpaceItem4.Text = "emptySpaceItem4";
            this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.lblDisableSafety;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 106);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(506, 23);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // lciBtnInertiaUpdate
            // 
            this.lciBtnInertiaUpdate.Control = this.btnDisableInertiaUpdate;
            this.lciBtnInertiaUpdate.CustomizationFormText = "lciBtnInertiaUpdate";
            this.lciBtnInertiaUpdate.Location = new System.Drawing.Point(0, 129);
            this.lciBtnInertiaUpdate.MaxSize = new System.Drawing.Size(250, 30);
            this.lciBtnInertiaUpdate.MinSize = new System.Drawing.Size(250, 30);
            this.lciBtnInertiaUpdate.Name = "lciBtnInertiaUpdate";
            this.lciBtnInertiaUpdate.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.lciBtnInertiaUpdate.Size = new System.Drawing.Size(250, 30);
            this.lciBtnInertiaUpdate.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciBtnInertiaUpdate.Text = "lciBtnInertiaUpdate";
            this.lciBtnInertiaUpdate.TextSize = new System.Drawing.Size(0, 0);
            this.lciBtnInertiaUpdate.TextToControlDistance = 0;
            this.lciBtnInertiaUpdate.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.lblHelpInertia;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(250, 129);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(256, 30);
            this.layoutControlItem2.Text = "layoutControlItem2";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            // 
            // Finish
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Name = "Finish";
            this.Size = new System.Drawing.Size(526, 500);
            ((System.ComponentModel.ISupportInitialize)(this.TitlePanel)).EndInit();
            this.TitlePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ContentPanel)).EndInit();
            this.ContentPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lcMain)).EndInit();
            this.lcMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgFineTune)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnFineTune)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLblFineTune)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgRestartTune)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLblRestartTune)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnRestart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgFinish)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLblSaveEepQ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnSaveEeprom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnInertiaUpdate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton btnSaveToEEPROM;
        private DevExpress.XtraEditors.LabelControl lblSaveEepQ;
        private DevExpress.XtraEditors.SimpleButton btnDisable;
        private DevExpress.XtraEditors.LabelControl lblDisableQ;
        private DevExpress.XtraEditors.LabelControl lblFineTune;
        private DevExpress.XtraEditors.SimpleButton btnFineTune;
        private DevExpress.XtraEditors.LabelControl lblRestartTune;
        private DevExpress.XtraEditors.SimpleButton btnRestart;
        private DevExpress.XtraLayout.LayoutControl lcMain;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlGroup lcgFineTune;
        private DevExpress.XtraLayout.LayoutControlItem lciBtnFineTune;
        private DevExpress.XtraLayout.LayoutControlItem lciLblFineTune;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.LayoutControlGroup lcgRestartTune;
        private DevExpress.XtraLayout.LayoutControlItem lciLblRestartTune;
        private DevExpress.XtraLayout.LayoutControlItem lciBtnRestart;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem5;
        private DevExpress.XtraLayout.LayoutControlGroup lcgFinish;
        private DevExpress.XtraLayout.LayoutControlItem lciLblSaveEepQ;
        private DevExpress.XtraLayout.LayoutControlItem lciBtnSaveEeprom;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraEditors.LabelControl lblDisableSafety;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraEditors.SimpleButton btnDisableInertiaUpdate;
        private DevExpress.XtraLayout.LayoutControlItem lciBtnInertiaUpdate;
        private System.Windows.Forms.LinkLabel lblHelpInertia;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
    }
}
