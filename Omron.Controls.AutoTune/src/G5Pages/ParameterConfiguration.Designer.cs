#pragma warning disable 1591
namespace Omron.Controls.AutoTune.G5Pages
{
    partial class ParameterConfiguration
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.lblMessage = new DevExpress.XtraEditors.LabelControl();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.lcRigiditySetting = new DevExpress.XtraLayout.LayoutControl();
            this.lblInitialRigidity = new DevExpress.XtraEditors.LabelControl();
            this.rigidityMeter = new Omron.Controls.AutoTune.Controls.BarChart();
            this.lblLowRigidity = new DevExpress.XtraEditors.HyperLinkEdit();
            this.lblHighRigidity = new DevExpress.XtraEditors.HyperLinkEdit();
            this.lblRigidityTitle = new DevExpress.XtraEditors.LabelControl();
            this.lblEnableFilter = new System.Windows.Forms.LinkLabel();
            this.checkEnableFilter = new DevExpress.XtraEditors.CheckEdit();
            this.stiffnessSpin = new DevExpress.XtraEditors.SpinEdit();
            this.lblPn003Name = new System.Windows.Forms.LinkLabel();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciLblRigidityTitle = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciRigidityMeter = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciLblHighRigidity = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciLblLowRigidity = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciPn003Name = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lciStiffnessSpin = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciLblMessage = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciLCRigiditySetting = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.TitlePanel)).BeginInit();
            this.TitlePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ContentPanel)).BeginInit();
            this.ContentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lcRigiditySetting)).BeginInit();
            this.lcRigiditySetting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEnableFilter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stiffnessSpin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLblRigidityTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciRigidityMeter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLblHighRigidity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLblLowRigidity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciPn003Name)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciStiffnessSpin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLblMessage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLCRigiditySetting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            this.SuspendLayout();
            // 
            // TitlePanel
            // 
            this.TitlePanel.Size = new System.Drawing.Size(575, 20);
            // 
            // ContentPanel
            // 
            this.ContentPanel.Controls.Add(this.layoutControl1);
            this.ContentPanel.Size = new System.Drawing.Size(575, 321);
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblMessage.Location = new System.Drawing.Point(5, 5);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Padding = new System.Windows.Forms.Padding(10, 2, 2, 15);
            this.lblMessage.Size = new System.Drawing.Size(557, 30);
            this.lblMessage.StyleController = this.layoutControl1;
            this.lblMessage.TabIndex = 13;
            this.lblMessage.Text = "labelControl1";
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomizationMenu = false;
            this.layoutControl1.Controls.Add(this.lblMessage);
            this.layoutControl1.Controls.Add(this.lcRigiditySetting);
            this.layoutControl1.Controls.Add(this.checkEnableFilter);
            this.layoutControl1.Controls.Add(this.lblEnableFilter);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(4, 4);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup2;
            this.layoutControl1.Size = new System.Drawing.Size(567, 313);
            this.layoutControl1.TabIndex = 15;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // lcRigiditySetting
            // 
            this.lcRigiditySetting.AllowCustomizationMenu = false;
            this.lcRigiditySetting.Controls.Add(this.lblInitialRigidity);
            this.lcRigiditySetting.Controls.Add(this.rigidityMeter);
            this.lcRigiditySetting.Controls.Add(this.lblLowRigidity);
            this.lcRigiditySetting.Controls.Add(this.lblHighRigidity);
            this.lcRigiditySetting.Controls.Add(this.lblRigidityTitle);
            this.lcRigiditySetting.Controls.Add(this.stiffnessSpin);
            this.lcRigiditySetting.Controls.Add(this.lblPn003Name);
            this.lcRigiditySetting.Location = new System.Drawing.Point(5, 45);
            this.lcRigiditySetting.MaximumSize = new System.Drawing.Size(0, 200);
            this.lcRigiditySetting.MinimumSize = new System.Drawing.Size(0, 200);
            this.lcRigiditySetting.Name = "lcRigiditySetting";
            this.lcRigiditySetting.Root = this.layoutControlGroup1;
            this.lcRigiditySetting.Size = new System.Drawing.Size(557, 200);
            this.lcRigiditySetting.TabIndex = 14;
            this.lcRigiditySetting.Text = "layoutControl1";
            // 
            // rigidityMeter
            // 
            this.rigidityMeter.Anchor = System.Windows.Forms.AnchorStyles.Top
                | System.Windows.Forms.AnchorStyles.Left
                | System.Windows.Forms.AnchorStyles.Right;
            this.rigidityMeter.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.rigidityMeter.CurrentValue = 0;
            this.rigidityMeter.Location = new System.Drawing.Point(9, 32);
            this.rigidityMeter.Name = "rigidityMeter";
            this.rigidityMeter.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.rigidityMeter.Size = new System.Drawing.Size(207, 129);
            this.rigidityMeter.TabIndex = 8;
            // 
            // lblLowRigidity
            // 
            this.lblLowRigidity.Location = new System.Drawing.Point(9, 171);
            this.lblLowRigidity.Name = "lblLowRigidity";
            this.lblLowRigidity.Size = new System.Drawing.Size(96, 20);
            this.lblLowRigidity.TabIndex = 16;
            this.lblLowRigidity.TabStop = true;
            this.lblLowRigidity.Text = "low rigidity";
            this.lblLowRigidity.AutoSizeInLayoutControl = true;
            this.lblLowRigidity.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblLowRigidity.BackColor = System.Drawing.Color.Transparent;
            this.lblLowRigidity.ForeColor = System.Drawing.Color.Blue;
            this.lblLowRigidity.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.LblLowRigidity_LinkClicked);
            // 
            // lblHighRigidity
            // 
            this.lblHighRigidity.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lblHighRigidity.Location = new System.Drawing.Point(115, 171);
            this.lblHighRigidity.Name = "lblHighRigidity";
            this.lblHighRigidity.Size = new System.Drawing.Size(101, 20);
            this.lblHighRigidity.TabIndex = 17;
            this.lblHighRigidity.TabStop = true;
            this.lblHighRigidity.Text = "high rigidity";
            this.lblHighRigidity.AutoSizeInLayoutControl = true;
            this.lblHighRigidity.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblHighRigidity.BackColor = System.Drawing.Color.Transparent;
            this.lblHighRigidity.ForeColor = System.Drawing.Color.Blue;
            this.lblHighRigidity.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.LblHighRigidity_LinkClicked);
            // 
            // lblRigidityTitle
            // 
            this.lblRigidityTitle.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblRigidityTitle.Location = new System.Drawing.Point(9, 9);
            this.lblRigidityTitle.Name = "lblRigidityTitle";
            this.lblRigidityTitle.Size = new System.Drawing.Size(539, 13);
            this.lblRigidityTitle.StyleController = this.lcRigiditySetting;
            this.lblRigidityTitle.TabIndex = 17;
            this.lblRigidityTitle.Text = "Rigidity Setting";
            // 
            // lblEnableFilter
            // 
            this.lblEnableFilter.Location = new System.Drawing.Point(36, 255);
            this.lblEnableFilter.Name = "lblEnableFilter";
            this.lblEnableFilter.Size = new System.Drawing.Size(526, 20);
            this.lblEnableFilter.TabIndex = 26;
            this.lblEnableFilter.TabStop = true;
            this.lblEnableFilter.Text = "linkLabel1";
            this.lblEnableFilter.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LblEnableFilter_LinkClicked);
            // 
            // checkEnableFilter
            // 
            this.checkEnableFilter.Anchor = System.Windows.Forms.AnchorStyles.Top
                | System.Windows.Forms.AnchorStyles.Left
                | System.Windows.Forms.AnchorStyles.Right;
            this.checkEnableFilter.AutoSizeInLayoutControl = true;
            this.checkEnableFilter.Location = new System.Drawing.Point(5, 255);
            this.checkEnableFilter.Name = "checkEnableFilter";
            this.checkEnableFilter.Properties.Caption = "";
            this.checkEnableFilter.Size = new System.Drawing.Size(21, 18);
            this.checkEnableFilter.StyleController = this.layoutControl1;
            this.checkEnableFilter.TabIndex = 22;
            this.checkEnableFilter.CheckedChanged += new System.EventHandler(this.CheckEnableFilter_CheckedChanged);
            // 
            // stiffnessSpin
            // 
            this.stiffnessSpin.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.stiffnessSpin.Location = new System.Drawing.Point(423, 32);
            this.stiffnessSpin.Name = "stiffnessSpin";
            this.stiffnessSpin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.stiffnessSpin.Properties.Mask.EditMask = "f0";
            this.stiffnessSpin.Size = new System.Drawing.Size(125, 20);
            this.stiffnessSpin.StyleController = this.lcRigiditySetting;
            this.stiffnessSpin.TabIndex = 13;
            this.stiffnessSpin.ValueChanged += new System.EventHandler(this.StiffnessSpin_ValueChanged);
            // 
            // lblPn003Name
            // 
            this.lblPn003Name.Location = new System.Drawing.Point(226, 32);
            this.lblPn003Name.Name = "lblPn003Name";
            this.lblPn003Name.Size = new System.Drawing.Size(187, 30);
            this.lblPn003Name.TabIndex = 20;
            this.lblPn003Name.TabStop = true;
            this.lblPn003Name.Text = "Rigidity Setting (Start value)\r\n5ppp";
            this.lblPn003Name.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LblPn003Name_LinkClicked);
            this.lblPn003Name.BackColor = System.Drawing.Color.Transparent;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciLblRigidityTitle,
            this.lciRigidityMeter,
            this.lciLblHighRigidity,
            this.lciLblLowRigidity,
            this.lciPn003Name,
            this.emptySpaceItem2,
            this.lciStiffnessSpin,
            this.layoutControlItem3});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup1.Size = new System.Drawing.Size(557, 200);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // lciLblRigidityTitle
            // 
            this.lciLblRigidityTitle.Control = this.lblRigidityTitle;
            this.lciLblRigidityTitle.CustomizationFormText = "layoutControlItem8";
            this.lciLblRigidityTitle.Location = new System.Drawing.Point(0, 0);
            this.lciLblRigidityTitle.Name = "lciLblRigidityTitle";
            this.lciLblRigidityTitle.Size = new System.Drawing.Size(549, 23);
            this.lciLblRigidityTitle.Text = "lciLblRigidityTitle";
            this.lciLblRigidityTitle.TextSize = new System.Drawing.Size(0, 0);
            this.lciLblRigidityTitle.TextToControlDistance = 0;
            this.lciLblRigidityTitle.TextVisible = false;
            // 
            // lciRigidityMeter
            // 
            this.lciRigidityMeter.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lciRigidityMeter.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lciRigidityMeter.Control = this.rigidityMeter;
            this.lciRigidityMeter.CustomizationFormText = "layoutControlItem2";
            this.lciRigidityMeter.Location = new System.Drawing.Point(0, 23);
            this.lciRigidityMeter.MaxSize = new System.Drawing.Size(300, 0);
            this.lciRigidityMeter.MinSize = new System.Drawing.Size(100, 50);
            this.lciRigidityMeter.Name = "lciRigidityMeter";
            this.lciRigidityMeter.Size = new System.Drawing.Size(217, 139);
            this.lciRigidityMeter.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciRigidityMeter.Text = "lciRigidityMeter";
            this.lciRigidityMeter.TextLocation = DevExpress.Utils.Locations.Top;
            this.lciRigidityMeter.TextSize = new System.Drawing.Size(0, 0);
            this.lciRigidityMeter.TextToControlDistance = 0;
            this.lciRigidityMeter.TextVisible = false;
            // 
            // lciLblHighRigidity
            // 
            this.lciLblHighRigidity.Control = this.lblHighRigidity;
            this.lciLblHighRigidity.CustomizationFormText = "layoutControlItem7";
            this.lciLblHighRigidity.Location = new System.Drawing.Point(106, 162);
            this.lciLblHighRigidity.Name = "lciLblHighRigidity";
            this.lciLblHighRigidity.Size = new System.Drawing.Size(111, 30);
            this.lciLblHighRigidity.Text = "lciLblHighRigidity";
            this.lciLblHighRigidity.TextSize = new System.Drawing.Size(0, 0);
            this.lciLblHighRigidity.TextToControlDistance = 0;
            this.lciLblHighRigidity.TextVisible = false;
            // 
            // lciLblLowRigidity
            // 
            this.lciLblLowRigidity.Control = this.lblLowRigidity;
            this.lciLblLowRigidity.CustomizationFormText = "layoutControlItem6";
            this.lciLblLowRigidity.Location = new System.Drawing.Point(0, 162);
            this.lciLblLowRigidity.Name = "lciLblLowRigidity";
            this.lciLblLowRigidity.Size = new System.Drawing.Size(106, 30);
            this.lciLblLowRigidity.Text = "lciLblLowRigidity";
            this.lciLblLowRigidity.TextSize = new System.Drawing.Size(0, 0);
            this.lciLblLowRigidity.TextToControlDistance = 0;
            this.lciLblLowRigidity.TextVisible = false;
            // 
            // lciPn003Name
            // 
            this.lciPn003Name.Control = this.lblPn003Name;
            this.lciPn003Name.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.lciPn003Name.CustomizationFormText = "layoutControlItem9";
            this.lciPn003Name.Location = new System.Drawing.Point(217, 23);
            this.lciPn003Name.MaxSize = new System.Drawing.Size(0, 50);
            this.lciPn003Name.MinSize = new System.Drawing.Size(15, 40);
            this.lciPn003Name.Name = "lciPn003Name";
            this.lciPn003Name.Size = new System.Drawing.Size(197, 40);
            this.lciPn003Name.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciPn003Name.Text = "lciPn003Name";
            this.lciPn003Name.TextSize = new System.Drawing.Size(0, 0);
            this.lciPn003Name.TextToControlDistance = 0;
            this.lciPn003Name.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(217, 86);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(332, 106);
            this.emptySpaceItem2.Text = "emptySpaceItem2";
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lciStiffnessSpin
            // 
            this.lciStiffnessSpin.Control = this.stiffnessSpin;
            this.lciStiffnessSpin.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.lciStiffnessSpin.CustomizationFormText = "layoutControlItem10";
            this.lciStiffnessSpin.Location = new System.Drawing.Point(414, 23);
            this.lciStiffnessSpin.Name = "lciStiffnessSpin";
            this.lciStiffnessSpin.Size = new System.Drawing.Size(135, 40);
            this.lciStiffnessSpin.Text = "lciStiffnessSpin";
            this.lciStiffnessSpin.TextSize = new System.Drawing.Size(0, 0);
            this.lciStiffnessSpin.TextToControlDistance = 0;
            this.lciStiffnessSpin.TextVisible = false;
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.CustomizationFormText = "layoutControlGroup2";
            this.layoutControlGroup2.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup2.GroupBordersVisible = false;
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciLblMessage,
            this.lciLCRigiditySetting,
            this.layoutControlItem1,
            this.emptySpaceItem3,
            this.layoutControlItem2});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup2.Size = new System.Drawing.Size(567, 313);
            this.layoutControlGroup2.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup2.Text = "layoutControlGroup2";
            this.layoutControlGroup2.TextVisible = false;
            // 
            // lciLblMessage
            // 
            this.lciLblMessage.Control = this.lblMessage;
            this.lciLblMessage.CustomizationFormText = "layoutControlItem1";
            this.lciLblMessage.Location = new System.Drawing.Point(0, 0);
            this.lciLblMessage.Name = "lciLblMessage";
            this.lciLblMessage.Size = new System.Drawing.Size(567, 40);
            this.lciLblMessage.Text = "lciLblMessage";
            this.lciLblMessage.TextSize = new System.Drawing.Size(0, 0);
            this.lciLblMessage.TextToControlDistance = 0;
            this.lciLblMessage.TextVisible = false;
            // 
            // lciLCRigiditySetting
            // 
            this.lciLCRigiditySetting.Control = this.lcRigiditySetting;
            this.lciLCRigiditySetting.CustomizationFormText = "layoutControlItem2";
            this.lciLCRigiditySetting.Location = new System.Drawing.Point(0, 40);
            this.lciLCRigiditySetting.Name = "lciLCRigiditySetting";
            this.lciLCRigiditySetting.Size = new System.Drawing.Size(567, 210);
            this.lciLCRigiditySetting.Text = "lciLCRigiditySetting";
            this.lciLCRigiditySetting.TextSize = new System.Drawing.Size(0, 0);
            this.lciLCRigiditySetting.TextToControlDistance = 0;
            this.lciLCRigiditySetting.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.checkEnableFilter;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 250);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(31, 30);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
            this.emptySpaceItem3.Location = new System.Drawing.Point(0, 280);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(567, 33);
            this.emptySpaceItem3.Text = "emptySpaceItem3";
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.lblEnableFilter;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(31, 250);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(536, 30);
            this.layoutControlItem2.Text = "layoutControlItem2";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            // 
            // lblInitialRigidity
            // 
            this.lblInitialRigidity.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblInitialRigidity.Location = new System.Drawing.Point(226, 72);
            this.lblInitialRigidity.Name = "lblInitialRigidity";
            this.lblInitialRigidity.Size = new System.Drawing.Size(322, 13);
            this.lblInitialRigidity.StyleController = this.lcRigiditySetting;
            this.lblInitialRigidity.TabIndex = 21;
            this.lblInitialRigidity.Text = "labelControl1";
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.lblInitialRigidity;
            this.layoutControlItem3.CustomizationFormText = "layoutControlItem3";
            this.layoutControlItem3.Location = new System.Drawing.Point(217, 63);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(332, 23);
            this.layoutControlItem3.Text = "layoutControlItem3";
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextToControlDistance = 0;
            this.layoutControlItem3.TextVisible = false;
            // 
            // ParameterConfiguration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ParameterConfiguration";
            this.Size = new System.Drawing.Size(575, 341);
            ((System.ComponentModel.ISupportInitialize)(this.TitlePanel)).EndInit();
            this.TitlePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ContentPanel)).EndInit();
            this.ContentPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lcRigiditySetting)).EndInit();
            this.lcRigiditySetting.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEnableFilter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stiffnessSpin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLblRigidityTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciRigidityMeter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLblHighRigidity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLblLowRigidity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciPn003Name)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciStiffnessSpin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLblMessage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLCRigiditySetting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.LabelControl lblMessage;
        private DevExpress.XtraLayout.LayoutControl lcRigiditySetting;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem lciLblRigidityTitle;
        private Controls.BarChart rigidityMeter;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.LayoutControlItem lciLblMessage;
        private DevExpress.XtraLayout.LayoutControlItem lciLCRigiditySetting;
        private DevExpress.XtraLayout.LayoutControlItem lciRigidityMeter;
        private DevExpress.XtraEditors.HyperLinkEdit lblLowRigidity;
        private DevExpress.XtraEditors.HyperLinkEdit lblHighRigidity;
        private DevExpress.XtraLayout.LayoutControlItem lciLblHighRigidity;
        private DevExpress.XtraLayout.LayoutControlItem lciLblLowRigidity;
        private DevExpress.XtraEditors.LabelControl lblRigidityTitle;
        private System.Windows.Forms.LinkLabel lblEnableFilter;
        private DevExpress.XtraEditors.CheckEdit checkEnableFilter;
        private DevExpress.XtraEditors.SpinEdit stiffnessSpin;
        private System.Windows.Forms.LinkLabel lblPn003Name;
        private DevExpress.XtraLayout.LayoutControlItem lciPn003Name;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.LayoutControlItem lciStiffnessSpin;
        private DevExpress.XtraEditors.LabelControl lblInitialRigidity;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
    }
}
#pragma warning restore
