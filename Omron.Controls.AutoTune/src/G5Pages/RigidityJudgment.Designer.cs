namespace Omron.Controls.AutoTune.G5Pages
{
    using System.ComponentModel;
    using DevExpress.XtraEditors;

    public partial class RigidityJudgment
    {
        private IContainer components;
        private SimpleButton btnFFT;
        private Controls.RigiditySetting rigidityControl;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private LabelControl lblExplain;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem lciLblExplain;
        private DevExpress.XtraLayout.LayoutControlItem lciBtnFft;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.LayoutControlItem lciRigidityControl;
        private System.Windows.Forms.LinkLabel lblSpeedGain2;
        private System.Windows.Forms.LinkLabel lblSpeedGain1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.LayoutControlGroup lcgSpeedLoop;
        private LabelControl lblRangeSpeedGain2;
        private LabelControl lblRangeSpeedGain1;
        private SpinEdit spinSpeedGain2;
        private SpinEdit spinSpeedGain1;
        private DevExpress.XtraLayout.LayoutControlItem lciSpineditPn101;
        private DevExpress.XtraLayout.LayoutControlItem lciSpinEditPn106;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
        private DevExpress.XtraEditors.PanelControl mainPanel;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        // Required method for Designer support - do not modify
        // the contents of this method with the code editor.
        private void InitializeComponent()
        {
            this.mainPanel = new DevExpress.XtraEditors.PanelControl();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.lblRangeSpeedGain2 = new DevExpress.XtraEditors.LabelControl();
            this.lblRangeSpeedGain1 = new DevExpress.XtraEditors.LabelControl();
            this.spinSpeedGain2 = new DevExpress.XtraEditors.SpinEdit();
            this.spinSpeedGain1 = new DevExpress.XtraEditors.SpinEdit();
            this.lblSpeedGain2 = new System.Windows.Forms.LinkLabel();
            this.lblSpeedGain1 = new System.Windows.Forms.LinkLabel();
            this.lblExplain = new DevExpress.XtraEditors.LabelControl();
            this.btnFFT = new DevExpress.XtraEditors.SimpleButton();
            this.rigidityControl = new Omron.Controls.AutoTune.Controls.RigiditySetting();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciLblExplain = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciBtnFft = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lciRigidityControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lcgSpeedLoop = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lciSpineditPn101 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciSpinEditPn106 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).BeginInit();
            this.mainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinSpeedGain2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinSpeedGain1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLblExplain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnFft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciRigidityControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgSpeedLoop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSpineditPn101)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSpinEditPn106)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            this.SuspendLayout();
            // 
            // TitlePanel
            // 
            this.TitlePanel.Size = new System.Drawing.Size(808, 20);
            // 
            // ContentPanel
            // 
            this.ContentPanel.Controls.Add(this.mainPanel);
            this.ContentPanel.Size = new System.Drawing.Size(808, 547);
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.layoutControl1);
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(2, 2);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(810, 484);
            this.mainPanel.TabIndex = 0;
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomizationMenu = false;
            this.layoutControl1.Controls.Add(this.lblRangeSpeedGain2);
            this.layoutControl1.Controls.Add(this.lblRangeSpeedGain1);
            this.layoutControl1.Controls.Add(this.spinSpeedGain2);
            this.layoutControl1.Controls.Add(this.spinSpeedGain1);
            this.layoutControl1.Controls.Add(this.lblSpeedGain2);
            this.layoutControl1.Controls.Add(this.lblSpeedGain1);
            this.layoutControl1.Controls.Add(this.lblExplain);
            this.layoutControl1.Controls.Add(this.btnFFT);
            this.layoutControl1.Controls.Add(this.rigidityControl);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(2, 2);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(806, 480);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // lblRangeSpeedGain2
            // 
            this.lblRangeSpeedGain2.Location = new System.Drawing.Point(394, 349);
            this.lblRangeSpeedGain2.Name = "lblRangeSpeedGain2";
            this.lblRangeSpeedGain2.Size = new System.Drawing.Size(86, 13);
            this.lblRangeSpeedGain2.StyleController = this.layoutControl1;
            this.lblRangeSpeedGain2.TabIndex = 17;
            this.lblRangeSpeedGain2.Text = "0.1 to3276.7 [Hz]";
            // 
            // lblRangeSpeedGain1
            // 
            this.lblRangeSpeedGain1.Location = new System.Drawing.Point(394, 319);
            this.lblRangeSpeedGain1.Name = "lblRangeSpeedGain1";
            this.lblRangeSpeedGain1.Size = new System.Drawing.Size(89, 13);
            this.lblRangeSpeedGain1.StyleController = this.layoutControl1;
            this.lblRangeSpeedGain1.TabIndex = 16;
            this.lblRangeSpeedGain1.Text = "0.1 to 3276.7 [Hz]";
            // 
            // spinSpeedGain2
            // 
            this.spinSpeedGain2.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinSpeedGain2.Location = new System.Drawing.Point(294, 349);
            this.spinSpeedGain2.Name = "spinSpeedGain2";
            this.spinSpeedGain2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinSpeedGain2.Properties.Mask.EditMask = "f1";
            this.spinSpeedGain2.Size = new System.Drawing.Size(96, 20);
            this.spinSpeedGain2.StyleController = this.layoutControl1;
            this.spinSpeedGain2.TabIndex = 15;
            this.spinSpeedGain2.ValueChanged += new System.EventHandler(this.SpinSpeedGain2_ValueChanged);
            // 
            // spinSpeedGain1
            // 
            this.spinSpeedGain1.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinSpeedGain1.Location = new System.Drawing.Point(294, 319);
            this.spinSpeedGain1.Name = "spinSpeedGain1";
            this.spinSpeedGain1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinSpeedGain1.Properties.Mask.EditMask = "f1";
            this.spinSpeedGain1.Size = new System.Drawing.Size(96, 20);
            this.spinSpeedGain1.StyleController = this.layoutControl1;
            this.spinSpeedGain1.TabIndex = 14;
            this.spinSpeedGain1.ValueChanged += new System.EventHandler(this.SpinSpeedGain1_ValueChanged);
            // 
            // lblSpeedGain2
            // 
            this.lblSpeedGain2.BackColor = System.Drawing.Color.Transparent;
            this.lblSpeedGain2.Location = new System.Drawing.Point(24, 349);
            this.lblSpeedGain2.Name = "lblSpeedGain2";
            this.lblSpeedGain2.Size = new System.Drawing.Size(266, 20);
            this.lblSpeedGain2.TabIndex = 13;
            this.lblSpeedGain2.TabStop = true;
            this.lblSpeedGain2.Text = "Pn106: Speed Loop Gain 2 ";
            this.lblSpeedGain2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LblSpeedGain2_LinkClicked);
            // 
            // lblSpeedGain1
            // 
            this.lblSpeedGain1.BackColor = System.Drawing.Color.Transparent;
            this.lblSpeedGain1.Location = new System.Drawing.Point(24, 319);
            this.lblSpeedGain1.Name = "lblSpeedGain1";
            this.lblSpeedGain1.Size = new System.Drawing.Size(266, 20);
            this.lblSpeedGain1.TabIndex = 12;
            this.lblSpeedGain1.TabStop = true;
            this.lblSpeedGain1.Text = "Pn101: Speed Loop Gain 1 ";
            this.lblSpeedGain1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LblSpeedGain1_LinkClicked);
            // 
            // lblExplain
            // 
            this.lblExplain.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblExplain.Location = new System.Drawing.Point(20, 12);
            this.lblExplain.Name = "lblExplain";
            this.lblExplain.Size = new System.Drawing.Size(626, 13);
            this.lblExplain.StyleController = this.layoutControl1;
            this.lblExplain.TabIndex = 4;
            this.lblExplain.Text = "labelControl1";
            // 
            // btnFFT
            // 
            this.btnFFT.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFFT.Location = new System.Drawing.Point(650, 12);
            this.btnFFT.Name = "btnFFT";
            this.btnFFT.Size = new System.Drawing.Size(144, 31);
            this.btnFFT.StyleController = this.layoutControl1;
            this.btnFFT.TabIndex = 9;
            this.btnFFT.Text = "FFT";
            this.btnFFT.Click += new System.EventHandler(this.BtnFft_Click);
            // 
            // rigidityControl
            // 
            this.rigidityControl.Location = new System.Drawing.Point(12, 57);
            this.rigidityControl.Name = "rigidityControl";
            this.rigidityControl.Size = new System.Drawing.Size(782, 246);
            this.rigidityControl.TabIndex = 11;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciLblExplain,
            this.lciBtnFft,
            this.emptySpaceItem2,
            this.lciRigidityControl,
            this.emptySpaceItem4,
            this.lcgSpeedLoop});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup1.Size = new System.Drawing.Size(806, 480);
            this.layoutControlGroup1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // lciLblExplain
            // 
            this.lciLblExplain.Control = this.lblExplain;
            this.lciLblExplain.CustomizationFormText = "layoutControlItem1";
            this.lciLblExplain.Location = new System.Drawing.Point(0, 0);
            this.lciLblExplain.Name = "lciLblExplain";
            this.lciLblExplain.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 2, 2, 15);
            this.lciLblExplain.Size = new System.Drawing.Size(638, 45);
            this.lciLblExplain.Text = "lciLblExplain";
            this.lciLblExplain.TextSize = new System.Drawing.Size(0, 0);
            this.lciLblExplain.TextToControlDistance = 0;
            this.lciLblExplain.TextVisible = false;
            // 
            // lciBtnFft
            // 
            this.lciBtnFft.Control = this.btnFFT;
            this.lciBtnFft.CustomizationFormText = "layoutControlItem2";
            this.lciBtnFft.Location = new System.Drawing.Point(638, 0);
            this.lciBtnFft.MaxSize = new System.Drawing.Size(150, 35);
            this.lciBtnFft.MinSize = new System.Drawing.Size(20, 35);
            this.lciBtnFft.Name = "lciBtnFft";
            this.lciBtnFft.Size = new System.Drawing.Size(148, 35);
            this.lciBtnFft.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciBtnFft.Text = "lciBtnFft";
            this.lciBtnFft.TextSize = new System.Drawing.Size(0, 0);
            this.lciBtnFft.TextToControlDistance = 0;
            this.lciBtnFft.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(638, 35);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(148, 10);
            this.emptySpaceItem2.Text = "emptySpaceItem2";
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lciRigidityControl
            // 
            this.lciRigidityControl.Control = this.rigidityControl;
            this.lciRigidityControl.CustomizationFormText = "layoutControlItem3";
            this.lciRigidityControl.Location = new System.Drawing.Point(0, 45);
            this.lciRigidityControl.MaxSize = new System.Drawing.Size(0, 250);
            this.lciRigidityControl.MinSize = new System.Drawing.Size(110, 230);
            this.lciRigidityControl.Name = "lciRigidityControl";
            this.lciRigidityControl.Size = new System.Drawing.Size(786, 250);
            this.lciRigidityControl.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciRigidityControl.Text = "lciRigidityControl";
            this.lciRigidityControl.TextSize = new System.Drawing.Size(0, 0);
            this.lciRigidityControl.TextToControlDistance = 0;
            this.lciRigidityControl.TextVisible = false;
            // 
            // emptySpaceItem4
            // 
            this.emptySpaceItem4.CustomizationFormText = "emptySpaceItem4";
            this.emptySpaceItem4.Location = new System.Drawing.Point(0, 379);
            this.emptySpaceItem4.MinSize = new System.Drawing.Size(10, 1);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new System.Drawing.Size(786, 81);
            this.emptySpaceItem4.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem4.Text = "emptySpaceItem4";
            this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lcgSpeedLoop
            // 
            this.lcgSpeedLoop.CustomizationFormText = "lcgSpeedLoop";
            this.lcgSpeedLoop.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem4,
            this.layoutControlItem6,
            this.emptySpaceItem3,
            this.lciSpineditPn101,
            this.lciSpinEditPn106,
            this.layoutControlItem5,
            this.layoutControlItem7});
            this.lcgSpeedLoop.Location = new System.Drawing.Point(0, 295);
            this.lcgSpeedLoop.Name = "lcgSpeedLoop";
            this.lcgSpeedLoop.OptionsItemText.TextToControlDistance = 5;
            this.lcgSpeedLoop.Size = new System.Drawing.Size(786, 84);
            this.lcgSpeedLoop.Text = "lcgSpeedLoop";
            this.lcgSpeedLoop.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.lblSpeedGain1;
            this.layoutControlItem4.CustomizationFormText = "layoutControlItem4";
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(270, 30);
            this.layoutControlItem4.Text = "layoutControlItem4";
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextToControlDistance = 0;
            this.layoutControlItem4.TextVisible = false;
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.lblSpeedGain2;
            this.layoutControlItem6.CustomizationFormText = "layoutControlItem6";
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 30);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(270, 30);
            this.layoutControlItem6.Text = "layoutControlItem6";
            this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem6.TextToControlDistance = 0;
            this.layoutControlItem6.TextVisible = false;
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
            this.emptySpaceItem3.Location = new System.Drawing.Point(463, 0);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(299, 60);
            this.emptySpaceItem3.Text = "emptySpaceItem3";
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lciSpineditPn101
            // 
            this.lciSpineditPn101.Control = this.spinSpeedGain1;
            this.lciSpineditPn101.CustomizationFormText = "lciSpinPn101";
            this.lciSpineditPn101.Location = new System.Drawing.Point(270, 0);
            this.lciSpineditPn101.MaxSize = new System.Drawing.Size(100, 30);
            this.lciSpineditPn101.MinSize = new System.Drawing.Size(50, 30);
            this.lciSpineditPn101.Name = "lciSpineditPn101";
            this.lciSpineditPn101.Size = new System.Drawing.Size(100, 30);
            this.lciSpineditPn101.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciSpineditPn101.Text = "lciSpinPn101";
            this.lciSpineditPn101.TextSize = new System.Drawing.Size(0, 0);
            this.lciSpineditPn101.TextToControlDistance = 0;
            this.lciSpineditPn101.TextVisible = false;
            // 
            // lciSpinEditPn106
            // 
            this.lciSpinEditPn106.Control = this.spinSpeedGain2;
            this.lciSpinEditPn106.CustomizationFormText = "lciPn106";
            this.lciSpinEditPn106.Location = new System.Drawing.Point(270, 30);
            this.lciSpinEditPn106.MaxSize = new System.Drawing.Size(100, 30);
            this.lciSpinEditPn106.MinSize = new System.Drawing.Size(50, 30);
            this.lciSpinEditPn106.Name = "lciSpinEditPn106";
            this.lciSpinEditPn106.Size = new System.Drawing.Size(100, 30);
            this.lciSpinEditPn106.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciSpinEditPn106.Text = "lciPn106";
            this.lciSpinEditPn106.TextSize = new System.Drawing.Size(0, 0);
            this.lciSpinEditPn106.TextToControlDistance = 0;
            this.lciSpinEditPn106.TextVisible = false;
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.lblRangeSpeedGain1;
            this.layoutControlItem5.CustomizationFormText = "layoutControlItem5";
            this.layoutControlItem5.Location = new System.Drawing.Point(370, 0);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(93, 30);
            this.layoutControlItem5.Text = "layoutControlItem5";
            this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextToControlDistance = 0;
            this.layoutControlItem5.TextVisible = false;
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.lblRangeSpeedGain2;
            this.layoutControlItem7.CustomizationFormText = "layoutControlItem7";
            this.layoutControlItem7.Location = new System.Drawing.Point(370, 30);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(93, 30);
            this.layoutControlItem7.Text = "layoutControlItem7";
            this.layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem7.TextToControlDistance = 0;
            this.layoutControlItem7.TextVisible = false;
            // 
            // RigidityJudgment
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "RigidityJudgment";
            this.Size = new System.Drawing.Size(814, 508);
            ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).EndInit();
            this.mainPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spinSpeedGain2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinSpeedGain1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLblExplain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnFft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciRigidityControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgSpeedLoop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSpineditPn101)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSpinEditPn106)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
