namespace Omron.Controls.Jog
{
    using DevExpress.XtraLayout;
    using System;
    

    partial class JogMotionProfile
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
            this.parentLayout = new DevExpress.XtraLayout.LayoutControl();
            this.TUNE01Val = new DevExpress.XtraEditors.ComboBoxEdit();
            this.linkLabelOperation = new DevExpress.XtraEditors.HyperLinkEdit();
            this.comboBoxOperation = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblApplicationMotion = new DevExpress.XtraEditors.LabelControl();
            this.lblExternalMotion = new DevExpress.XtraEditors.LabelControl();
            this.radioButtonExternalMotion = new UnfocussableRadioButton();
            this.radioButtonApplicationMotion = new UnfocussableRadioButton();
            this.linkLabelStepDistance = new DevExpress.XtraEditors.HyperLinkEdit();
            this.linkLabelJogSpeed = new DevExpress.XtraEditors.HyperLinkEdit();
            this.jogToolbar = new Omron.Controls.Jog.JogToolBar();
            this.lblAccDecUnits = new DevExpress.XtraEditors.LabelControl();
            this.spinEditAccDecTime = new DevExpress.XtraEditors.SpinEdit();
            this.linkLabelAccDecTime = new DevExpress.XtraEditors.HyperLinkEdit();
            this.lblSpeedUnits = new DevExpress.XtraEditors.LabelControl();
            this.lblStepUnits = new DevExpress.XtraEditors.LabelControl();
            this.spinEditJogSpeed = new DevExpress.XtraEditors.SpinEdit();
            this.spinEditStepDistance = new DevExpress.XtraEditors.SpinEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcgJogConfiguration = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciLblAccDecUnits = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciSpinEditAccDecTime = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciLinkLabelAccDecTime = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciLblSpeedUnits = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciSpinEditJogSpeed = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciLinkLabelJogSpeed = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciJogToolbar = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciLblStepUnits = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciSpinEditStepDistance = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciLinkLabelStepDistance = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lciComboBoxOperation = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciLinkLabelOperation = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lcMotionSelection = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciRadioExternalMotion = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciLblExternalMotion = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciLblApplicationMotion = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciRadioApplicationMotion = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciTune01Val = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem5 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.parentLayout)).BeginInit();
            this.parentLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TUNE01Val.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.linkLabelOperation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxOperation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.linkLabelStepDistance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.linkLabelJogSpeed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditAccDecTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.linkLabelAccDecTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditJogSpeed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditStepDistance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgJogConfiguration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLblAccDecUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSpinEditAccDecTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLinkLabelAccDecTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLblSpeedUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSpinEditJogSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLinkLabelJogSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciJogToolbar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLblStepUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSpinEditStepDistance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLinkLabelStepDistance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciComboBoxOperation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLinkLabelOperation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcMotionSelection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciRadioExternalMotion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLblExternalMotion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLblApplicationMotion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciRadioApplicationMotion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTune01Val)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
            this.SuspendLayout();
            // 
            // parentLayout
            // 
            this.parentLayout.AllowCustomizationMenu = false;
            this.parentLayout.AutoScroll = false;
            this.parentLayout.Controls.Add(this.TUNE01Val);
            this.parentLayout.Controls.Add(this.linkLabelOperation);
            this.parentLayout.Controls.Add(this.comboBoxOperation);
            this.parentLayout.Controls.Add(this.lblApplicationMotion);
            this.parentLayout.Controls.Add(this.lblExternalMotion);
            this.parentLayout.Controls.Add(this.radioButtonExternalMotion);
            this.parentLayout.Controls.Add(this.radioButtonApplicationMotion);
            this.parentLayout.Controls.Add(this.linkLabelStepDistance);
            this.parentLayout.Controls.Add(this.linkLabelJogSpeed);
            this.parentLayout.Controls.Add(this.jogToolbar);
            this.parentLayout.Controls.Add(this.lblAccDecUnits);
            this.parentLayout.Controls.Add(this.spinEditAccDecTime);
            this.parentLayout.Controls.Add(this.linkLabelAccDecTime);
            this.parentLayout.Controls.Add(this.lblSpeedUnits);
            this.parentLayout.Controls.Add(this.lblStepUnits);
            this.parentLayout.Controls.Add(this.spinEditJogSpeed);
            this.parentLayout.Controls.Add(this.spinEditStepDistance);
            this.parentLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.parentLayout.Location = new System.Drawing.Point(0, 0);
            this.parentLayout.MinimumSize = new System.Drawing.Size(0, 100);
            this.parentLayout.Name = "parentLayout";
            this.parentLayout.Root = this.layoutControlGroup1;
            this.parentLayout.Size = new System.Drawing.Size(681, 215);
            this.parentLayout.TabIndex = 0;
            this.parentLayout.Text = "layoutControl1";
            // 
            // TUNE01Val
            // 
            this.TUNE01Val.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TUNE01Val.Location = new System.Drawing.Point(473, 17);
            this.TUNE01Val.Name = "TUNE01Val";
            this.TUNE01Val.Properties.AutoComplete = false;
            this.TUNE01Val.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.TUNE01Val.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.TUNE01Val.Size = new System.Drawing.Size(158, 20);
            this.TUNE01Val.StyleController = this.parentLayout;
            this.TUNE01Val.TabIndex = 8;
            this.TUNE01Val.SelectedIndexChanged += new System.EventHandler(this.TUNE01Val_SelectedIndexChanged);
            // 
            // linkLabelOperation
            // 
            this.linkLabelOperation.EditValue = "Operation";
            this.linkLabelOperation.Location = new System.Drawing.Point(44, 104);
            this.linkLabelOperation.Name = "linkLabelOperation";
            this.linkLabelOperation.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.linkLabelOperation.Properties.Appearance.Options.UseBackColor = true;
            this.linkLabelOperation.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.linkLabelOperation.Size = new System.Drawing.Size(171, 18);
            this.linkLabelOperation.StyleController = this.parentLayout;
            this.linkLabelOperation.TabIndex = 22;
            this.linkLabelOperation.MouseClick += new System.Windows.Forms.MouseEventHandler(this.LinkLabelParameterInfo_MouseClick);
            // 
            // comboBoxOperation
            // 
            this.comboBoxOperation.Location = new System.Drawing.Point(219, 104);
            this.comboBoxOperation.Name = "comboBoxOperation";
            this.comboBoxOperation.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxOperation.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxOperation.Size = new System.Drawing.Size(109, 20);
            this.comboBoxOperation.StyleController = this.parentLayout;
            this.comboBoxOperation.TabIndex = 21;
            this.comboBoxOperation.SelectedIndexChanged += new System.EventHandler(this.comboBoxOperation_SelectedIndexChanged);
            // 
            // lblApplicationMotion
            // 
            this.lblApplicationMotion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblApplicationMotion.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblApplicationMotion.Location = new System.Drawing.Point(47, 52);
            this.lblApplicationMotion.Name = "lblApplicationMotion";
            this.lblApplicationMotion.Size = new System.Drawing.Size(617, 13);
            this.lblApplicationMotion.StyleController = this.parentLayout;
            this.lblApplicationMotion.TabIndex = 20;
            this.lblApplicationMotion.Text = "CX-Drive (and not the motion controller) will perform the motion profile";
            // 
            // lblExternalMotion
            // 
            this.lblExternalMotion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblExternalMotion.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblExternalMotion.Location = new System.Drawing.Point(47, 17);
            this.lblExternalMotion.Name = "lblExternalMotion";
            this.lblExternalMotion.Size = new System.Drawing.Size(422, 13);
            this.lblExternalMotion.StyleController = this.parentLayout;
            this.lblExternalMotion.TabIndex = 19;
            this.lblExternalMotion.Text = "The Motion Controller will perform the motion profile";
            // 
            // radioButtonExternalMotion
            // 
            this.radioButtonExternalMotion.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonExternalMotion.Location = new System.Drawing.Point(22, 16);
            this.radioButtonExternalMotion.Name = "radioButtonExternalMotion";
            this.radioButtonExternalMotion.Size = new System.Drawing.Size(20, 24);
            this.radioButtonExternalMotion.TabIndex = 5;
            this.radioButtonExternalMotion.TabStop = true;
            this.radioButtonExternalMotion.UseVisualStyleBackColor = false;
            this.radioButtonExternalMotion.CheckedChanged += new System.EventHandler(this.RadioButtonMotionController_CheckedChanged);
            // 
            // radioButtonApplicationMotion
            // 
            this.radioButtonApplicationMotion.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonApplicationMotion.Location = new System.Drawing.Point(22, 51);
            this.radioButtonApplicationMotion.Name = "radioButtonApplicationMotion";
            this.radioButtonApplicationMotion.Size = new System.Drawing.Size(20, 24);
            this.radioButtonApplicationMotion.TabIndex = 4;
            this.radioButtonApplicationMotion.TabStop = true;
            this.radioButtonApplicationMotion.UseVisualStyleBackColor = false;
            this.radioButtonApplicationMotion.CheckedChanged += new System.EventHandler(this.RadioButtonCXDriveControl_CheckedChanged);
            // 
            // linkLabelStepDistance
            // 
            this.linkLabelStepDistance.EditValue = "Step distance";
            this.linkLabelStepDistance.Location = new System.Drawing.Point(44, 126);
            this.linkLabelStepDistance.Name = "linkLabelStepDistance";
            this.linkLabelStepDistance.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.linkLabelStepDistance.Properties.Appearance.Options.UseBackColor = true;
            this.linkLabelStepDistance.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.linkLabelStepDistance.Size = new System.Drawing.Size(171, 18);
            this.linkLabelStepDistance.StyleController = this.parentLayout;
            this.linkLabelStepDistance.TabIndex = 6;
            this.linkLabelStepDistance.MouseClick += new System.Windows.Forms.MouseEventHandler(this.LinkLabelParameterInfo_MouseClick);
            // 
            // linkLabelJogSpeed
            // 
            this.linkLabelJogSpeed.EditValue = "Step Jog Speed";
            this.linkLabelJogSpeed.Location = new System.Drawing.Point(44, 152);
            this.linkLabelJogSpeed.Name = "linkLabelJogSpeed";
            this.linkLabelJogSpeed.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.linkLabelJogSpeed.Properties.Appearance.Options.UseBackColor = true;
            this.linkLabelJogSpeed.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.linkLabelJogSpeed.Size = new System.Drawing.Size(171, 18);
            this.linkLabelJogSpeed.StyleController = this.parentLayout;
            this.linkLabelJogSpeed.TabIndex = 7;
            this.linkLabelJogSpeed.MouseClick += new System.Windows.Forms.MouseEventHandler(this.LinkLabelParameterInfo_MouseClick);
            // 
            // jogToolbar
            // 
            this.jogToolbar.Language = 0;
            this.jogToolbar.Location = new System.Drawing.Point(496, 106);
            this.jogToolbar.MinimumSize = new System.Drawing.Size(0, 100);
            this.jogToolbar.Name = "jogToolbar";
            this.jogToolbar.SearchOriginVisible = false;
            this.jogToolbar.Size = new System.Drawing.Size(159, 130);
            this.jogToolbar.TabIndex = 15;
            // 
            // lblAccDecUnits
            // 
            this.lblAccDecUnits.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAccDecUnits.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblAccDecUnits.Location = new System.Drawing.Point(332, 176);
            this.lblAccDecUnits.Name = "lblAccDecUnits";
            this.lblAccDecUnits.Size = new System.Drawing.Size(158, 13);
            this.lblAccDecUnits.StyleController = this.parentLayout;
            this.lblAccDecUnits.TabIndex = 14;
            this.lblAccDecUnits.Text = "0 to 10000  [ms/(1000r/min)]";
            // 
            // spinEditAccDecTime
            // 
            this.spinEditAccDecTime.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEditAccDecTime.Location = new System.Drawing.Point(219, 176);
            this.spinEditAccDecTime.Name = "spinEditAccDecTime";
            this.spinEditAccDecTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEditAccDecTime.Properties.Mask.EditMask = "f0";
            this.spinEditAccDecTime.Size = new System.Drawing.Size(109, 20);
            this.spinEditAccDecTime.StyleController = this.parentLayout;
            this.spinEditAccDecTime.TabIndex = 18;
            this.spinEditAccDecTime.EditValueChanged += new System.EventHandler(this.SpinEditAccDecTime_EditValueChanged);
            // 
            // linkLabelAccDecTime
            // 
            this.linkLabelAccDecTime.EditValue = "Acceleration/Decceleration Time";
            this.linkLabelAccDecTime.Location = new System.Drawing.Point(44, 176);
            this.linkLabelAccDecTime.Name = "linkLabelAccDecTime";
            this.linkLabelAccDecTime.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.linkLabelAccDecTime.Properties.Appearance.Options.UseBackColor = true;
            this.linkLabelAccDecTime.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.linkLabelAccDecTime.Size = new System.Drawing.Size(171, 18);
            this.linkLabelAccDecTime.StyleController = this.parentLayout;
            this.linkLabelAccDecTime.TabIndex = 8;
            this.linkLabelAccDecTime.MouseClick += new System.Windows.Forms.MouseEventHandler(this.LinkLabelParameterInfo_MouseClick);
            // 
            // lblSpeedUnits
            // 
            this.lblSpeedUnits.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSpeedUnits.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblSpeedUnits.Location = new System.Drawing.Point(332, 152);
            this.lblSpeedUnits.Name = "lblSpeedUnits";
            this.lblSpeedUnits.Size = new System.Drawing.Size(158, 13);
            this.lblSpeedUnits.StyleController = this.parentLayout;
            this.lblSpeedUnits.TabIndex = 13;
            this.lblSpeedUnits.Text = "0 to 3000 [r/min]";
            // 
            // lblStepUnits
            // 
            this.lblStepUnits.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblStepUnits.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblStepUnits.Location = new System.Drawing.Point(332, 128);
            this.lblStepUnits.Name = "lblStepUnits";
            this.lblStepUnits.Size = new System.Drawing.Size(158, 13);
            this.lblStepUnits.StyleController = this.parentLayout;
            this.lblStepUnits.TabIndex = 10;
            this.lblStepUnits.Text = "0 to 107374182 [Pulse(s)]";
            // 
            // spinEditJogSpeed
            // 
            this.spinEditJogSpeed.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEditJogSpeed.Location = new System.Drawing.Point(219, 152);
            this.spinEditJogSpeed.Name = "spinEditJogSpeed";
            this.spinEditJogSpeed.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEditJogSpeed.Properties.Mask.EditMask = "f0";
            this.spinEditJogSpeed.Size = new System.Drawing.Size(109, 20);
            this.spinEditJogSpeed.StyleController = this.parentLayout;
            this.spinEditJogSpeed.TabIndex = 17;
            this.spinEditJogSpeed.EditValueChanged += new System.EventHandler(this.SpinEditJogSpeed_EditValueChanged);
            // 
            // spinEditStepDistance
            // 
            this.spinEditStepDistance.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEditStepDistance.Location = new System.Drawing.Point(219, 128);
            this.spinEditStepDistance.Name = "spinEditStepDistance";
            this.spinEditStepDistance.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEditStepDistance.Properties.Mask.EditMask = "f0";
            this.spinEditStepDistance.Size = new System.Drawing.Size(109, 20);
            this.spinEditStepDistance.StyleController = this.parentLayout;
            this.spinEditStepDistance.TabIndex = 16;
            this.spinEditStepDistance.EditValueChanged += new System.EventHandler(this.SpinEditStepDistance_EditValueChanged);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcgJogConfiguration,
            this.lcMotionSelection,
            this.emptySpaceItem4});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup1.Size = new System.Drawing.Size(681, 236);
            this.layoutControlGroup1.Text = "Root";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // lcgJogConfiguration
            // 
            this.lcgJogConfiguration.CustomizationFormText = "layoutControlGroup2";
            this.lcgJogConfiguration.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciLblAccDecUnits,
            this.lciSpinEditAccDecTime,
            this.lciLinkLabelAccDecTime,
            this.lciLblSpeedUnits,
            this.lciSpinEditJogSpeed,
            this.lciLinkLabelJogSpeed,
            this.lciJogToolbar,
            this.lciLblStepUnits,
            this.lciSpinEditStepDistance,
            this.lciLinkLabelStepDistance,
            this.emptySpaceItem1,
            this.emptySpaceItem2,
            this.lciComboBoxOperation,
            this.lciLinkLabelOperation,
            this.emptySpaceItem3});
            this.lcgJogConfiguration.Location = new System.Drawing.Point(0, 81);
            this.lcgJogConfiguration.Name = "lcgJogConfiguration";
            this.lcgJogConfiguration.OptionsItemText.TextToControlDistance = 5;
            this.lcgJogConfiguration.Size = new System.Drawing.Size(661, 135);
            this.lcgJogConfiguration.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 2, 1, 1);
            this.lcgJogConfiguration.Text = "lcgJogConfiguration";
            this.lcgJogConfiguration.TextVisible = false;
            // 
            // lciLblAccDecUnits
            // 
            this.lciLblAccDecUnits.Control = this.lblAccDecUnits;
            this.lciLblAccDecUnits.CustomizationFormText = "layoutControlItem11";
            this.lciLblAccDecUnits.Location = new System.Drawing.Point(308, 72);
            this.lciLblAccDecUnits.Name = "lciLblAccDecUnits";
            this.lciLblAccDecUnits.Size = new System.Drawing.Size(162, 36);
            this.lciLblAccDecUnits.Text = "lciLblAccDecUnits";
            this.lciLblAccDecUnits.TextSize = new System.Drawing.Size(0, 0);
            this.lciLblAccDecUnits.TextToControlDistance = 0;
            this.lciLblAccDecUnits.TextVisible = false;
            // 
            // lciSpinEditAccDecTime
            // 
            this.lciSpinEditAccDecTime.Control = this.spinEditAccDecTime;
            this.lciSpinEditAccDecTime.CustomizationFormText = "layoutControlItem9";
            this.lciSpinEditAccDecTime.Location = new System.Drawing.Point(195, 72);
            this.lciSpinEditAccDecTime.Name = "lciSpinEditAccDecTime";
            this.lciSpinEditAccDecTime.Size = new System.Drawing.Size(113, 36);
            this.lciSpinEditAccDecTime.Text = "lciSpinEditAccDecTime";
            this.lciSpinEditAccDecTime.TextSize = new System.Drawing.Size(0, 0);
            this.lciSpinEditAccDecTime.TextToControlDistance = 0;
            this.lciSpinEditAccDecTime.TextVisible = false;
            // 
            // lciLinkLabelAccDecTime
            // 
            this.lciLinkLabelAccDecTime.Control = this.linkLabelAccDecTime;
            this.lciLinkLabelAccDecTime.CustomizationFormText = "layoutControlItem5";
            this.lciLinkLabelAccDecTime.Location = new System.Drawing.Point(20, 72);
            this.lciLinkLabelAccDecTime.Name = "lciLinkLabelAccDecTime";
            this.lciLinkLabelAccDecTime.Size = new System.Drawing.Size(175, 36);
            this.lciLinkLabelAccDecTime.Text = "lciLinkLabelAccDecTime";
            this.lciLinkLabelAccDecTime.TextSize = new System.Drawing.Size(0, 0);
            this.lciLinkLabelAccDecTime.TextToControlDistance = 0;
            this.lciLinkLabelAccDecTime.TextVisible = false;
            // 
            // lciLblSpeedUnits
            // 
            this.lciLblSpeedUnits.Control = this.lblSpeedUnits;
            this.lciLblSpeedUnits.CustomizationFormText = "layoutControlItem10";
            this.lciLblSpeedUnits.Location = new System.Drawing.Point(308, 48);
            this.lciLblSpeedUnits.Name = "lciLblSpeedUnits";
            this.lciLblSpeedUnits.Size = new System.Drawing.Size(162, 24);
            this.lciLblSpeedUnits.Text = "lciLblSpeedUnits";
            this.lciLblSpeedUnits.TextSize = new System.Drawing.Size(0, 0);
            this.lciLblSpeedUnits.TextToControlDistance = 0;
            this.lciLblSpeedUnits.TextVisible = false;
            // 
            // lciSpinEditJogSpeed
            // 
            this.lciSpinEditJogSpeed.Control = this.spinEditJogSpeed;
            this.lciSpinEditJogSpeed.CustomizationFormText = "layoutControlItem7";
            this.lciSpinEditJogSpeed.Location = new System.Drawing.Point(195, 48);
            this.lciSpinEditJogSpeed.Name = "lciSpinEditJogSpeed";
            this.lciSpinEditJogSpeed.Size = new System.Drawing.Size(113, 24);
            this.lciSpinEditJogSpeed.Text = "lciSpinEditJogSpeed";
            this.lciSpinEditJogSpeed.TextSize = new System.Drawing.Size(0, 0);
            this.lciSpinEditJogSpeed.TextToControlDistance = 0;
            this.lciSpinEditJogSpeed.TextVisible = false;
            // 
            // lciLinkLabelJogSpeed
            // 
            this.lciLinkLabelJogSpeed.Control = this.linkLabelJogSpeed;
            this.lciLinkLabelJogSpeed.CustomizationFormText = "layoutControlItem4";
            this.lciLinkLabelJogSpeed.Location = new System.Drawing.Point(20, 48);
            this.lciLinkLabelJogSpeed.Name = "lciLinkLabelJogSpeed";
            this.lciLinkLabelJogSpeed.Size = new System.Drawing.Size(175, 24);
            this.lciLinkLabelJogSpeed.Text = "lciLinkLabelJogSpeed";
            this.lciLinkLabelJogSpeed.TextSize = new System.Drawing.Size(0, 0);
            this.lciLinkLabelJogSpeed.TextToControlDistance = 0;
            this.lciLinkLabelJogSpeed.TextVisible = false;
            // 
            // lciJogToolbar
            // 
            this.lciJogToolbar.Control = this.jogToolbar;
            this.lciJogToolbar.CustomizationFormText = "layoutControlItem12";
            this.lciJogToolbar.FillControlToClientArea = false;
            this.lciJogToolbar.Location = new System.Drawing.Point(470, 0);
            this.lciJogToolbar.Name = "lciJogToolbar";
            this.lciJogToolbar.Padding = new DevExpress.XtraLayout.Utils.Padding(4, 4, 4, 4);
            this.lciJogToolbar.Size = new System.Drawing.Size(167, 108);
            this.lciJogToolbar.Text = "lciJogToolbar";
            this.lciJogToolbar.TextSize = new System.Drawing.Size(0, 0);
            this.lciJogToolbar.TextToControlDistance = 0;
            this.lciJogToolbar.TextVisible = false;
            // 
            // lciLblStepUnits
            // 
            this.lciLblStepUnits.Control = this.lblStepUnits;
            this.lciLblStepUnits.CustomizationFormText = "layoutControlItem8";
            this.lciLblStepUnits.Location = new System.Drawing.Point(308, 24);
            this.lciLblStepUnits.Name = "lciLblStepUnits";
            this.lciLblStepUnits.Size = new System.Drawing.Size(162, 24);
            this.lciLblStepUnits.Text = "lciLblStepUnits";
            this.lciLblStepUnits.TextSize = new System.Drawing.Size(0, 0);
            this.lciLblStepUnits.TextToControlDistance = 0;
            this.lciLblStepUnits.TextVisible = false;
            // 
            // lciSpinEditStepDistance
            // 
            this.lciSpinEditStepDistance.Control = this.spinEditStepDistance;
            this.lciSpinEditStepDistance.CustomizationFormText = "layoutControlItem6";
            this.lciSpinEditStepDistance.Location = new System.Drawing.Point(195, 24);
            this.lciSpinEditStepDistance.Name = "lciSpinEditStepDistance";
            this.lciSpinEditStepDistance.Size = new System.Drawing.Size(113, 24);
            this.lciSpinEditStepDistance.Text = "lciSpinEditStepDistance";
            this.lciSpinEditStepDistance.TextSize = new System.Drawing.Size(0, 0);
            this.lciSpinEditStepDistance.TextToControlDistance = 0;
            this.lciSpinEditStepDistance.TextVisible = false;
            // 
            // lciLinkLabelStepDistance
            // 
            this.lciLinkLabelStepDistance.Control = this.linkLabelStepDistance;
            this.lciLinkLabelStepDistance.CustomizationFormText = "layoutControlItem3";
            this.lciLinkLabelStepDistance.Location = new System.Drawing.Point(20, 22);
            this.lciLinkLabelStepDistance.Name = "lciLinkLabelStepDistance";
            this.lciLinkLabelStepDistance.Size = new System.Drawing.Size(175, 26);
            this.lciLinkLabelStepDistance.Text = "lciLinkLabelStepDistance";
            this.lciLinkLabelStepDistance.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.lciLinkLabelStepDistance.TextSize = new System.Drawing.Size(0, 0);
            this.lciLinkLabelStepDistance.TextToControlDistance = 0;
            this.lciLinkLabelStepDistance.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 0);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(20, 108);
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 108);
            this.emptySpaceItem2.MinSize = new System.Drawing.Size(5, 5);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(637, 5);
            this.emptySpaceItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem2.Text = "emptySpaceItem2";
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            this.emptySpaceItem2.TrimClientAreaToControl = false;
            // 
            // lciComboBoxOperation
            // 
            this.lciComboBoxOperation.Control = this.comboBoxOperation;
            this.lciComboBoxOperation.CustomizationFormText = "layoutControlItem3";
            this.lciComboBoxOperation.Location = new System.Drawing.Point(195, 0);
            this.lciComboBoxOperation.Name = "lciComboBoxOperation";
            this.lciComboBoxOperation.Size = new System.Drawing.Size(113, 24);
            this.lciComboBoxOperation.Text = "lciComboBoxOperation";
            this.lciComboBoxOperation.TextSize = new System.Drawing.Size(0, 0);
            this.lciComboBoxOperation.TextToControlDistance = 0;
            this.lciComboBoxOperation.TextVisible = false;
            // 
            // lciLinkLabelOperation
            // 
            this.lciLinkLabelOperation.Control = this.linkLabelOperation;
            this.lciLinkLabelOperation.CustomizationFormText = "layoutControlItem4";
            this.lciLinkLabelOperation.Location = new System.Drawing.Point(20, 0);
            this.lciLinkLabelOperation.Name = "lciLinkLabelOperation";
            this.lciLinkLabelOperation.Size = new System.Drawing.Size(175, 22);
            this.lciLinkLabelOperation.Text = "lciLinkLabelOperation";
            this.lciLinkLabelOperation.TextSize = new System.Drawing.Size(0, 0);
            this.lciLinkLabelOperation.TextToControlDistance = 0;
            this.lciLinkLabelOperation.TextVisible = false;
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.AllowHotTrack = false;
            this.emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
            this.emptySpaceItem3.Location = new System.Drawing.Point(308, 0);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(162, 24);
            this.emptySpaceItem3.Text = "emptySpaceItem3";
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lcMotionSelection
            // 
            this.lcMotionSelection.CustomizationFormText = "layoutControlGroup2";
            this.lcMotionSelection.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciRadioExternalMotion,
            this.lciLblExternalMotion,
            this.lciLblApplicationMotion,
            this.lciRadioApplicationMotion,
            this.lciTune01Val,
            this.emptySpaceItem5});
            this.lcMotionSelection.Location = new System.Drawing.Point(0, 0);
            this.lcMotionSelection.Name = "lcMotionSelection";
            this.lcMotionSelection.OptionsItemText.TextToControlDistance = 5;
            this.lcMotionSelection.Padding = new DevExpress.XtraLayout.Utils.Padding(4, 4, 4, 4);
            this.lcMotionSelection.Size = new System.Drawing.Size(661, 80);
            this.lcMotionSelection.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lcMotionSelection.Text = "lcMotionSelection";
            this.lcMotionSelection.TextVisible = false;
            // 
            // lciRadioExternalMotion
            // 
            this.lciRadioExternalMotion.Control = this.radioButtonExternalMotion;
            this.lciRadioExternalMotion.CustomizationFormText = "layoutControlItem1";
            this.lciRadioExternalMotion.Location = new System.Drawing.Point(0, 0);
            this.lciRadioExternalMotion.MaxSize = new System.Drawing.Size(30, 50);
            this.lciRadioExternalMotion.MinSize = new System.Drawing.Size(30, 35);
            this.lciRadioExternalMotion.Name = "lciRadioExternalMotion";
            this.lciRadioExternalMotion.Padding = new DevExpress.XtraLayout.Utils.Padding(7, 3, 1, 10);
            this.lciRadioExternalMotion.Size = new System.Drawing.Size(30, 35);
            this.lciRadioExternalMotion.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciRadioExternalMotion.Text = "lciRadioExternalMotion";
            this.lciRadioExternalMotion.TextSize = new System.Drawing.Size(0, 0);
            this.lciRadioExternalMotion.TextToControlDistance = 0;
            this.lciRadioExternalMotion.TextVisible = false;
            // 
            // lciLblExternalMotion
            // 
            this.lciLblExternalMotion.Control = this.lblExternalMotion;
            this.lciLblExternalMotion.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.lciLblExternalMotion.CustomizationFormText = "layoutControlItem1";
            this.lciLblExternalMotion.Location = new System.Drawing.Point(30, 0);
            this.lciLblExternalMotion.Name = "lciLblExternalMotion";
            this.lciLblExternalMotion.Size = new System.Drawing.Size(426, 35);
            this.lciLblExternalMotion.Text = "lciLblExternalMotion";
            this.lciLblExternalMotion.TextSize = new System.Drawing.Size(0, 0);
            this.lciLblExternalMotion.TextToControlDistance = 0;
            this.lciLblExternalMotion.TextVisible = false;
            // 
            // lciLblApplicationMotion
            // 
            this.lciLblApplicationMotion.Control = this.lblApplicationMotion;
            this.lciLblApplicationMotion.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.lciLblApplicationMotion.CustomizationFormText = "layoutControlItem2";
            this.lciLblApplicationMotion.Location = new System.Drawing.Point(30, 35);
            this.lciLblApplicationMotion.Name = "lciLblApplicationMotion";
            this.lciLblApplicationMotion.Size = new System.Drawing.Size(621, 35);
            this.lciLblApplicationMotion.Text = "lciLblApplicationMotion";
            this.lciLblApplicationMotion.TextSize = new System.Drawing.Size(0, 0);
            this.lciLblApplicationMotion.TextToControlDistance = 0;
            this.lciLblApplicationMotion.TextVisible = false;
            // 
            // lciRadioApplicationMotion
            // 
            this.lciRadioApplicationMotion.Control = this.radioButtonApplicationMotion;
            this.lciRadioApplicationMotion.CustomizationFormText = "layoutControlItem2";
            this.lciRadioApplicationMotion.Location = new System.Drawing.Point(0, 35);
            this.lciRadioApplicationMotion.MaxSize = new System.Drawing.Size(30, 50);
            this.lciRadioApplicationMotion.MinSize = new System.Drawing.Size(30, 35);
            this.lciRadioApplicationMotion.Name = "lciRadioApplicationMotion";
            this.lciRadioApplicationMotion.Padding = new DevExpress.XtraLayout.Utils.Padding(7, 3, 1, 10);
            this.lciRadioApplicationMotion.Size = new System.Drawing.Size(30, 35);
            this.lciRadioApplicationMotion.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciRadioApplicationMotion.Text = "lciRadioApplicationMotion";
            this.lciRadioApplicationMotion.TextSize = new System.Drawing.Size(0, 0);
            this.lciRadioApplicationMotion.TextToControlDistance = 0;
            this.lciRadioApplicationMotion.TextVisible = false;
            // 
            // lciTune01Val
            // 
            this.lciTune01Val.Control = this.TUNE01Val;
            this.lciTune01Val.CustomizationFormText = "lciTune01Val";
            this.lciTune01Val.Location = new System.Drawing.Point(456, 0);
            this.lciTune01Val.Name = "lciTune01Val";
            this.lciTune01Val.Size = new System.Drawing.Size(162, 35);
            this.lciTune01Val.Text = "lciTune01Val";
            this.lciTune01Val.TextSize = new System.Drawing.Size(0, 0);
            this.lciTune01Val.TextToControlDistance = 0;
            this.lciTune01Val.TextVisible = false;
            // 
            // emptySpaceItem5
            // 
            this.emptySpaceItem5.AllowHotTrack = false;
            this.emptySpaceItem5.CustomizationFormText = "emptySpaceItem5";
            this.emptySpaceItem5.Location = new System.Drawing.Point(618, 0);
            this.emptySpaceItem5.Name = "emptySpaceItem5";
            this.emptySpaceItem5.Size = new System.Drawing.Size(33, 35);
            this.emptySpaceItem5.Text = "emptySpaceItem5";
            this.emptySpaceItem5.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem4
            // 
            this.emptySpaceItem4.AllowHotTrack = false;
            this.emptySpaceItem4.CustomizationFormText = "emptySpaceItem4";
            this.emptySpaceItem4.Location = new System.Drawing.Point(0, 80);
            this.emptySpaceItem4.MaxSize = new System.Drawing.Size(0, 1);
            this.emptySpaceItem4.MinSize = new System.Drawing.Size(1, 1);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new System.Drawing.Size(661, 1);
            this.emptySpaceItem4.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem4.Text = "emptySpaceItem4";
            this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // JogMotionProfile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.parentLayout);
            this.MinimumSize = new System.Drawing.Size(0, 215);
            this.Name = "JogMotionProfile";
            this.Size = new System.Drawing.Size(681, 215);
            ((System.ComponentModel.ISupportInitialize)(this.parentLayout)).EndInit();
            this.parentLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TUNE01Val.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.linkLabelOperation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxOperation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.linkLabelStepDistance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.linkLabelJogSpeed.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditAccDecTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.linkLabelAccDecTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditJogSpeed.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditStepDistance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgJogConfiguration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLblAccDecUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSpinEditAccDecTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLinkLabelAccDecTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLblSpeedUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSpinEditJogSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLinkLabelJogSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciJogToolbar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLblStepUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSpinEditStepDistance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLinkLabelStepDistance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciComboBoxOperation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLinkLabelOperation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcMotionSelection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciRadioExternalMotion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLblExternalMotion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLblApplicationMotion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciRadioApplicationMotion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTune01Val)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
