namespace Omron.Controls.DampingControl {
    partial class Damping {
        
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private Omron.Common.DataModel.ICAAutoTuneManager tuneManager;
                
        private Omron.Common.DataModel.ICAParameter controlModeParameter;
        private Omron.Common.DataModel.ICAParameter tunePn213Param;
        private Omron.Common.DataModel.ICAParameter tunePn214Param;
        private Omron.Common.DataModel.ICAParameter tunePn216Param;
        private Omron.Common.DataModel.ICAParameter tunePn218Param;
        private Omron.Common.DataModel.ICAParameter tunePn220Param;
        #region Private Constants
        private const int DetectedFrequencyHighSize = 16;
        private const string FormatOneDecimal = "{0:0.0}";
        private const string NoValue = "---";
        private const string IndexPn001 = "Pn001";
        private const string TunePn213MonitorRole = "AUTOTUNESTATUS29";
        private const string TunePn214MonitorRole = "AUTOTUNESTATUS30";
        private const string TunePn216MonitorRole = "AUTOTUNESTATUS31";
        private const string TunePn218MonitorRole = "AUTOTUNESTATUS32";
        private const string TunePn220MonitorRole = "AUTOTUNESTATUS33";

        private const string TuneVibrationFreqRole = "AUTOTUNESTATUS21";
        #endregion



        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		#region Component Designer generated code
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.mainLayout = new DevExpress.XtraLayout.LayoutControl();
			this.labelHelpDetectedFreq = new DevExpress.XtraEditors.LabelControl();
			this.labelControlDampingEnabled = new DevExpress.XtraEditors.LabelControl();
			this.simpleButtonClearFreq4 = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButtonClearFreq3 = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButtonClearFreq2 = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButtonClearFreq1 = new DevExpress.XtraEditors.SimpleButton();
			this.jogMotionProfile1 = new Omron.Controls.Jog.JogMotionProfile();
			this.simpleButtonSetFreq4 = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButtonSetFreq3 = new DevExpress.XtraEditors.SimpleButton();
			this.labelControlUnitsFreq4 = new DevExpress.XtraEditors.LabelControl();
			this.labelControlUnitsFreq3 = new DevExpress.XtraEditors.LabelControl();
			this.labelControlUnitsFreq2 = new DevExpress.XtraEditors.LabelControl();
			this.labelControlUnitsFreq1 = new DevExpress.XtraEditors.LabelControl();
			this.simpleButtonSetFreq2 = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButtonSetFreq1 = new DevExpress.XtraEditors.SimpleButton();
			this.textEditFreq4 = new DevExpress.XtraEditors.TextEdit();
			this.textEditFreq3 = new DevExpress.XtraEditors.TextEdit();
			this.textEditFreq2 = new DevExpress.XtraEditors.TextEdit();
			this.textEditFreq1 = new DevExpress.XtraEditors.TextEdit();
			this.linkLabelFreq4 = new System.Windows.Forms.LinkLabel();
			this.linkLabelFreq3 = new System.Windows.Forms.LinkLabel();
			this.linkLabelFreq2 = new System.Windows.Forms.LinkLabel();
			this.linkLabelFreq1 = new System.Windows.Forms.LinkLabel();
			this.labelControlFreqMonValue = new DevExpress.XtraEditors.LabelControl();
			this.comboBoxFilterSelection = new DevExpress.XtraEditors.ComboBoxEdit();
			this.linkLabelFilterSelec = new System.Windows.Forms.LinkLabel();
			this.comboBoxEditModeSelection = new DevExpress.XtraEditors.ComboBoxEdit();
			this.linkLabelPn001 = new System.Windows.Forms.LinkLabel();
			this.labelControlDetectedFreqText = new DevExpress.XtraEditors.LabelControl();
			this.layouControlGroupMain = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlGroupMode = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem28 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlGroupMotion = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.layoutControlGroupSetting = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem27 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem23 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem19 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem15 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem26 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem22 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem18 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem14 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem25 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem21 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem17 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem24 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem20 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem16 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem29 = new DevExpress.XtraLayout.LayoutControlItem();
			this.defaultApplicationStyle = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
			this.labelControlPn001Explanation = new DevExpress.XtraEditors.LabelControl();
			this.blinkTimer = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mainLayout)).BeginInit();
			this.mainLayout.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.textEditFreq4.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditFreq3.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditFreq2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditFreq1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxFilterSelection.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEditModeSelection.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layouControlGroupMain)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMode)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem28)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMotion)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupSetting)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem27)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem23)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem26)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem25)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem21)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem24)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem29)).BeginInit();
			this.SuspendLayout();
			// 
			// panelControl1
			// 
			this.panelControl1.Controls.Add(this.mainLayout);
			this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelControl1.Location = new System.Drawing.Point(0, 0);
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Size = new System.Drawing.Size(661, 660);
			this.panelControl1.TabIndex = 0;
			// 
			// mainLayout
			// 
			this.mainLayout.AllowCustomizationMenu = false;
			this.mainLayout.Controls.Add(this.labelHelpDetectedFreq);
			this.mainLayout.Controls.Add(this.labelControlDampingEnabled);
			this.mainLayout.Controls.Add(this.simpleButtonClearFreq4);
			this.mainLayout.Controls.Add(this.simpleButtonClearFreq3);
			this.mainLayout.Controls.Add(this.simpleButtonClearFreq2);
			this.mainLayout.Controls.Add(this.simpleButtonClearFreq1);
			this.mainLayout.Controls.Add(this.jogMotionProfile1);
			this.mainLayout.Controls.Add(this.simpleButtonSetFreq4);
			this.mainLayout.Controls.Add(this.simpleButtonSetFreq3);
			this.mainLayout.Controls.Add(this.labelControlUnitsFreq4);
			this.mainLayout.Controls.Add(this.labelControlUnitsFreq3);
			this.mainLayout.Controls.Add(this.labelControlUnitsFreq2);
			this.mainLayout.Controls.Add(this.labelControlUnitsFreq1);
			this.mainLayout.Controls.Add(this.simpleButtonSetFreq2);
			this.mainLayout.Controls.Add(this.simpleButtonSetFreq1);
			this.mainLayout.Controls.Add(this.textEditFreq4);
			this.mainLayout.Controls.Add(this.textEditFreq3);
			this.mainLayout.Controls.Add(this.textEditFreq2);
			this.mainLayout.Controls.Add(this.textEditFreq1);
			this.mainLayout.Controls.Add(this.linkLabelFreq4);
			this.mainLayout.Controls.Add(this.linkLabelFreq3);
			this.mainLayout.Controls.Add(this.linkLabelFreq2);
			this.mainLayout.Controls.Add(this.linkLabelFreq1);
			this.mainLayout.Controls.Add(this.labelControlFreqMonValue);
			this.mainLayout.Controls.Add(this.comboBoxFilterSelection);
			this.mainLayout.Controls.Add(this.linkLabelFilterSelec);
			this.mainLayout.Controls.Add(this.comboBoxEditModeSelection);
			this.mainLayout.Controls.Add(this.linkLabelPn001);
			this.mainLayout.Controls.Add(this.labelControlDetectedFreqText);
			this.mainLayout.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mainLayout.Location = new System.Drawing.Point(2, 2);
			this.mainLayout.Name = "mainLayout";
			this.mainLayout.Root = this.layouControlGroupMain;
			this.mainLayout.Size = new System.Drawing.Size(657, 655);
			this.mainLayout.TabIndex = 0;
			this.mainLayout.Text = "layoutControl1";
			// 
			// labelHelpDetectedFreq
			// 
			this.labelHelpDetectedFreq.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelHelpDetectedFreq.Location = new System.Drawing.Point(9, 434);
			this.labelHelpDetectedFreq.Name = "labelHelpDetectedFreq";
			this.labelHelpDetectedFreq.Size = new System.Drawing.Size(639, 13);
			this.labelHelpDetectedFreq.StyleController = this.mainLayout;
			this.labelHelpDetectedFreq.TabIndex = 34;
			this.labelHelpDetectedFreq.Text = "labelControl1";
			// 
			// labelControlDampingEnabled
			// 
			this.labelControlDampingEnabled.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelControlDampingEnabled.Appearance.Options.UseFont = true;
			this.labelControlDampingEnabled.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelControlDampingEnabled.Location = new System.Drawing.Point(9, 56);
			this.labelControlDampingEnabled.Name = "labelControlDampingEnabled";
			this.labelControlDampingEnabled.Size = new System.Drawing.Size(639, 13);
			this.labelControlDampingEnabled.StyleController = this.mainLayout;
			this.labelControlDampingEnabled.TabIndex = 33;
			this.labelControlDampingEnabled.Text = "labelControl1";
			// 
			// simpleButtonClearFreq4
			// 
			this.simpleButtonClearFreq4.Location = new System.Drawing.Point(571, 534);
			this.simpleButtonClearFreq4.Name = "simpleButtonClearFreq4";
			this.simpleButtonClearFreq4.Size = new System.Drawing.Size(73, 22);
			this.simpleButtonClearFreq4.StyleController = this.mainLayout;
			this.simpleButtonClearFreq4.TabIndex = 31;
			this.simpleButtonClearFreq4.Text = "Clear";
			this.simpleButtonClearFreq4.Click += new System.EventHandler(this.SimpleButtonClearFrequency_Click);
			// 
			// simpleButtonClearFreq3
			// 
			this.simpleButtonClearFreq3.Location = new System.Drawing.Point(571, 508);
			this.simpleButtonClearFreq3.Name = "simpleButtonClearFreq3";
			this.simpleButtonClearFreq3.Size = new System.Drawing.Size(73, 22);
			this.simpleButtonClearFreq3.StyleController = this.mainLayout;
			this.simpleButtonClearFreq3.TabIndex = 30;
			this.simpleButtonClearFreq3.Text = "Clear";
			this.simpleButtonClearFreq3.Click += new System.EventHandler(this.SimpleButtonClearFrequency_Click);
			// 
			// simpleButtonClearFreq2
			// 
			this.simpleButtonClearFreq2.Location = new System.Drawing.Point(571, 482);
			this.simpleButtonClearFreq2.Name = "simpleButtonClearFreq2";
			this.simpleButtonClearFreq2.Size = new System.Drawing.Size(73, 22);
			this.simpleButtonClearFreq2.StyleController = this.mainLayout;
			this.simpleButtonClearFreq2.TabIndex = 29;
			this.simpleButtonClearFreq2.Text = "Clear";
			this.simpleButtonClearFreq2.Click += new System.EventHandler(this.SimpleButtonClearFrequency_Click);
			// 
			// simpleButtonClearFreq1
			// 
			this.simpleButtonClearFreq1.Location = new System.Drawing.Point(571, 458);
			this.simpleButtonClearFreq1.MinimumSize = new System.Drawing.Size(60, 0);
			this.simpleButtonClearFreq1.Name = "simpleButtonClearFreq1";
			this.simpleButtonClearFreq1.Size = new System.Drawing.Size(73, 20);
			this.simpleButtonClearFreq1.StyleController = this.mainLayout;
			this.simpleButtonClearFreq1.TabIndex = 28;
			this.simpleButtonClearFreq1.Text = "Clear";
			this.simpleButtonClearFreq1.Click += new System.EventHandler(this.SimpleButtonClearFrequency_Click);
			// 
			// jogMotionProfile1
			// 
			this.jogMotionProfile1.AutoScroll = true;
			this.jogMotionProfile1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.jogMotionProfile1.IsExternalMotionControl = false;
			this.jogMotionProfile1.JogButtonsVisible = true;
			this.jogMotionProfile1.JogConfigurationVisible = true;
			this.jogMotionProfile1.Location = new System.Drawing.Point(5, 100);
			this.jogMotionProfile1.MaximumSize = new System.Drawing.Size(0, 250);
			this.jogMotionProfile1.MinimumSize = new System.Drawing.Size(0, 205);
			this.jogMotionProfile1.Name = "jogMotionProfile1";
			this.jogMotionProfile1.ParentApplication = Omron.Common.DataModel.ApplicationType.ControllerCT;
			this.jogMotionProfile1.Size = new System.Drawing.Size(750, 250);
			this.jogMotionProfile1.TabIndex = 32;
			// 
			// simpleButtonSetFreq4
			// 
			this.simpleButtonSetFreq4.Location = new System.Drawing.Point(501, 534);
			this.simpleButtonSetFreq4.Name = "simpleButtonSetFreq4";
			this.simpleButtonSetFreq4.Size = new System.Drawing.Size(60, 22);
			this.simpleButtonSetFreq4.StyleController = this.mainLayout;
			this.simpleButtonSetFreq4.TabIndex = 27;
			this.simpleButtonSetFreq4.Text = "Set";
			this.simpleButtonSetFreq4.Click += new System.EventHandler(this.SimpleButtonSetFrequency_Click);
			// 
			// simpleButtonSetFreq3
			// 
			this.simpleButtonSetFreq3.Location = new System.Drawing.Point(501, 508);
			this.simpleButtonSetFreq3.Name = "simpleButtonSetFreq3";
			this.simpleButtonSetFreq3.Size = new System.Drawing.Size(60, 22);
			this.simpleButtonSetFreq3.StyleController = this.mainLayout;
			this.simpleButtonSetFreq3.TabIndex = 26;
			this.simpleButtonSetFreq3.Text = "Set";
			this.simpleButtonSetFreq3.Click += new System.EventHandler(this.SimpleButtonSetFrequency_Click);
			// 
			// labelControlUnitsFreq4
			// 
			this.labelControlUnitsFreq4.Location = new System.Drawing.Point(466, 534);
			this.labelControlUnitsFreq4.Name = "labelControlUnitsFreq4";
			this.labelControlUnitsFreq4.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
			this.labelControlUnitsFreq4.Size = new System.Drawing.Size(12, 18);
			this.labelControlUnitsFreq4.StyleController = this.mainLayout;
			this.labelControlUnitsFreq4.TabIndex = 23;
			this.labelControlUnitsFreq4.Text = "Hz";
			// 
			// labelControlUnitsFreq3
			// 
			this.labelControlUnitsFreq3.Location = new System.Drawing.Point(466, 508);
			this.labelControlUnitsFreq3.Name = "labelControlUnitsFreq3";
			this.labelControlUnitsFreq3.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
			this.labelControlUnitsFreq3.Size = new System.Drawing.Size(12, 18);
			this.labelControlUnitsFreq3.StyleController = this.mainLayout;
			this.labelControlUnitsFreq3.TabIndex = 22;
			this.labelControlUnitsFreq3.Text = "Hz";
			// 
			// labelControlUnitsFreq2
			// 
			this.labelControlUnitsFreq2.Location = new System.Drawing.Point(466, 482);
			this.labelControlUnitsFreq2.Name = "labelControlUnitsFreq2";
			this.labelControlUnitsFreq2.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
			this.labelControlUnitsFreq2.Size = new System.Drawing.Size(12, 18);
			this.labelControlUnitsFreq2.StyleController = this.mainLayout;
			this.labelControlUnitsFreq2.TabIndex = 21;
			this.labelControlUnitsFreq2.Text = "Hz";
			// 
			// labelControlUnitsFreq1
			// 
			this.labelControlUnitsFreq1.Location = new System.Drawing.Point(466, 458);
			this.labelControlUnitsFreq1.MinimumSize = new System.Drawing.Size(20, 0);
			this.labelControlUnitsFreq1.Name = "labelControlUnitsFreq1";
			this.labelControlUnitsFreq1.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
			this.labelControlUnitsFreq1.Size = new System.Drawing.Size(20, 20);
			this.labelControlUnitsFreq1.StyleController = this.mainLayout;
			this.labelControlUnitsFreq1.TabIndex = 20;
			this.labelControlUnitsFreq1.Text = "Hz";
			// 
			// simpleButtonSetFreq2
			// 
			this.simpleButtonSetFreq2.Location = new System.Drawing.Point(501, 482);
			this.simpleButtonSetFreq2.Name = "simpleButtonSetFreq2";
			this.simpleButtonSetFreq2.Size = new System.Drawing.Size(60, 22);
			this.simpleButtonSetFreq2.StyleController = this.mainLayout;
			this.simpleButtonSetFreq2.TabIndex = 25;
			this.simpleButtonSetFreq2.Text = "Set";
			this.simpleButtonSetFreq2.Click += new System.EventHandler(this.SimpleButtonSetFrequency_Click);
			// 
			// simpleButtonSetFreq1
			// 
			this.simpleButtonSetFreq1.Location = new System.Drawing.Point(501, 458);
			this.simpleButtonSetFreq1.MinimumSize = new System.Drawing.Size(50, 0);
			this.simpleButtonSetFreq1.Name = "simpleButtonSetFreq1";
			this.simpleButtonSetFreq1.Size = new System.Drawing.Size(60, 20);
			this.simpleButtonSetFreq1.StyleController = this.mainLayout;
			this.simpleButtonSetFreq1.TabIndex = 24;
			this.simpleButtonSetFreq1.Text = "Set";
			this.simpleButtonSetFreq1.Click += new System.EventHandler(this.SimpleButtonSetFrequency_Click);
			// 
			// textEditFreq4
			// 
			this.textEditFreq4.Location = new System.Drawing.Point(324, 534);
			this.textEditFreq4.Name = "textEditFreq4";
			this.textEditFreq4.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.textEditFreq4.Properties.AppearanceReadOnly.Options.UseBackColor = true;
			this.textEditFreq4.Properties.ReadOnly = true;
			this.textEditFreq4.Size = new System.Drawing.Size(127, 20);
			this.textEditFreq4.StyleController = this.mainLayout;
			this.textEditFreq4.TabIndex = 19;
			// 
			// textEditFreq3
			// 
			this.textEditFreq3.Location = new System.Drawing.Point(324, 508);
			this.textEditFreq3.Name = "textEditFreq3";
			this.textEditFreq3.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.textEditFreq3.Properties.AppearanceReadOnly.Options.UseBackColor = true;
			this.textEditFreq3.Properties.ReadOnly = true;
			this.textEditFreq3.Size = new System.Drawing.Size(127, 20);
			this.textEditFreq3.StyleController = this.mainLayout;
			this.textEditFreq3.TabIndex = 18;
			// 
			// textEditFreq2
			// 
			this.textEditFreq2.Location = new System.Drawing.Point(324, 482);
			this.textEditFreq2.Name = "textEditFreq2";
			this.textEditFreq2.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.textEditFreq2.Properties.AppearanceReadOnly.Options.UseBackColor = true;
			this.textEditFreq2.Properties.ReadOnly = true;
			this.textEditFreq2.Size = new System.Drawing.Size(127, 20);
			this.textEditFreq2.StyleController = this.mainLayout;
			this.textEditFreq2.TabIndex = 17;
			// 
			// textEditFreq1
			// 
			this.textEditFreq1.Location = new System.Drawing.Point(324, 458);
			this.textEditFreq1.MaximumSize = new System.Drawing.Size(0, 20);
			this.textEditFreq1.MinimumSize = new System.Drawing.Size(50, 0);
			this.textEditFreq1.Name = "textEditFreq1";
			this.textEditFreq1.Properties.AllowFocused = false;
			this.textEditFreq1.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.textEditFreq1.Properties.AppearanceReadOnly.Options.UseBackColor = true;
			this.textEditFreq1.Properties.ReadOnly = true;
			this.textEditFreq1.Size = new System.Drawing.Size(127, 20);
			this.textEditFreq1.StyleController = this.mainLayout;
			this.textEditFreq1.TabIndex = 16;
			// 
			// linkLabelFreq4
			// 
			this.linkLabelFreq4.BackColor = System.Drawing.Color.Transparent;
			this.linkLabelFreq4.Location = new System.Drawing.Point(13, 534);
			this.linkLabelFreq4.Name = "linkLabelFreq4";
			this.linkLabelFreq4.Size = new System.Drawing.Size(301, 20);
			this.linkLabelFreq4.TabIndex = 15;
			this.linkLabelFreq4.TabStop = true;
			this.linkLabelFreq4.Text = "Pn220 Damping Frequency 4";
			this.linkLabelFreq4.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabelShowParameterInfo_LinkClicked);
			// 
			// linkLabelFreq3
			// 
			this.linkLabelFreq3.BackColor = System.Drawing.Color.Transparent;
			this.linkLabelFreq3.Location = new System.Drawing.Point(13, 508);
			this.linkLabelFreq3.Name = "linkLabelFreq3";
			this.linkLabelFreq3.Size = new System.Drawing.Size(301, 20);
			this.linkLabelFreq3.TabIndex = 14;
			this.linkLabelFreq3.TabStop = true;
			this.linkLabelFreq3.Text = "Pn218 Damping Frequency 3";
			this.linkLabelFreq3.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabelShowParameterInfo_LinkClicked);
			// 
			// linkLabelFreq2
			// 
			this.linkLabelFreq2.BackColor = System.Drawing.Color.Transparent;
			this.linkLabelFreq2.Location = new System.Drawing.Point(13, 482);
			this.linkLabelFreq2.Name = "linkLabelFreq2";
			this.linkLabelFreq2.Size = new System.Drawing.Size(301, 20);
			this.linkLabelFreq2.TabIndex = 13;
			this.linkLabelFreq2.TabStop = true;
			this.linkLabelFreq2.Text = "Pn216 Damping Frequency 2";
			this.linkLabelFreq2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabelShowParameterInfo_LinkClicked);
			// 
			// linkLabelFreq1
			// 
			this.linkLabelFreq1.BackColor = System.Drawing.Color.Transparent;
			this.linkLabelFreq1.Location = new System.Drawing.Point(13, 458);
			this.linkLabelFreq1.MaximumSize = new System.Drawing.Size(0, 20);
			this.linkLabelFreq1.MinimumSize = new System.Drawing.Size(200, 0);
			this.linkLabelFreq1.Name = "linkLabelFreq1";
			this.linkLabelFreq1.Size = new System.Drawing.Size(301, 20);
			this.linkLabelFreq1.TabIndex = 12;
			this.linkLabelFreq1.TabStop = true;
			this.linkLabelFreq1.Text = "Pn214 Damping Frequency 1";
			this.linkLabelFreq1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabelShowParameterInfo_LinkClicked);
			// 
			// labelControlFreqMonValue
			// 
			this.labelControlFreqMonValue.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelControlFreqMonValue.Appearance.Options.UseFont = true;
			this.labelControlFreqMonValue.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelControlFreqMonValue.Location = new System.Drawing.Point(322, 411);
			this.labelControlFreqMonValue.Name = "labelControlFreqMonValue";
			this.labelControlFreqMonValue.Size = new System.Drawing.Size(326, 13);
			this.labelControlFreqMonValue.StyleController = this.mainLayout;
			this.labelControlFreqMonValue.TabIndex = 11;
			this.labelControlFreqMonValue.Text = "Hz";
			// 
			// comboBoxFilterSelection
			// 
			this.comboBoxFilterSelection.Location = new System.Drawing.Point(322, 381);
			this.comboBoxFilterSelection.Name = "comboBoxFilterSelection";
			this.comboBoxFilterSelection.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.comboBoxFilterSelection.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.comboBoxFilterSelection.Size = new System.Drawing.Size(326, 20);
			this.comboBoxFilterSelection.StyleController = this.mainLayout;
			this.comboBoxFilterSelection.TabIndex = 9;
			this.comboBoxFilterSelection.EditValueChanged += new System.EventHandler(this.ComboBoxFilterSelection_EditValueChanged);
			this.comboBoxFilterSelection.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(this.ComboBoxFilterSelection_Closed);
			this.comboBoxFilterSelection.SelectedIndexChanged += new System.EventHandler(this.ComboBoxFilterSelection_SelectedIndexChanged);
			this.comboBoxFilterSelection.Click += new System.EventHandler(this.ComboBoxFilterSelection_Click);
			// 
			// linkLabelFilterSelec
			// 
			this.linkLabelFilterSelec.BackColor = System.Drawing.Color.Transparent;
			this.linkLabelFilterSelec.Location = new System.Drawing.Point(9, 381);
			this.linkLabelFilterSelec.Name = "linkLabelFilterSelec";
			this.linkLabelFilterSelec.Size = new System.Drawing.Size(303, 20);
			this.linkLabelFilterSelec.TabIndex = 7;
			this.linkLabelFilterSelec.TabStop = true;
			this.linkLabelFilterSelec.Text = "Pn213 Damping Filter Selection";
			this.linkLabelFilterSelec.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabelShowParameterInfo_LinkClicked);
			// 
			// comboBoxEditModeSelection
			// 
			this.comboBoxEditModeSelection.Location = new System.Drawing.Point(322, 26);
			this.comboBoxEditModeSelection.Name = "comboBoxEditModeSelection";
			this.comboBoxEditModeSelection.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.comboBoxEditModeSelection.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.comboBoxEditModeSelection.Size = new System.Drawing.Size(326, 20);
			this.comboBoxEditModeSelection.StyleController = this.mainLayout;
			this.comboBoxEditModeSelection.TabIndex = 5;
			this.comboBoxEditModeSelection.SelectedIndexChanged += new System.EventHandler(this.ComboBoxEditModeSelection_SelectedIndexChanged);
			// 
			// linkLabelPn001
			// 
			this.linkLabelPn001.BackColor = System.Drawing.Color.Transparent;
			this.linkLabelPn001.Location = new System.Drawing.Point(9, 26);
			this.linkLabelPn001.Name = "linkLabelPn001";
			this.linkLabelPn001.Size = new System.Drawing.Size(303, 20);
			this.linkLabelPn001.TabIndex = 4;
			this.linkLabelPn001.TabStop = true;
			this.linkLabelPn001.Text = "Pn001 Control Mode Selection";
			this.linkLabelPn001.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabelShowParameterInfo_LinkClicked);
			// 
			// labelControlDetectedFreqText
			// 
			this.labelControlDetectedFreqText.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelControlDetectedFreqText.Appearance.Options.UseFont = true;
			this.labelControlDetectedFreqText.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelControlDetectedFreqText.Location = new System.Drawing.Point(9, 411);
			this.labelControlDetectedFreqText.Name = "labelControlDetectedFreqText";
			this.labelControlDetectedFreqText.Size = new System.Drawing.Size(303, 13);
			this.labelControlDetectedFreqText.StyleController = this.mainLayout;
			this.labelControlDetectedFreqText.TabIndex = 10;
			this.labelControlDetectedFreqText.Text = "Detected damping frequency";
			// 
			// layouControlGroupMain
			// 
			this.layouControlGroupMain.CustomizationFormText = "layouControlGroupMain";
			this.layouControlGroupMain.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.layouControlGroupMain.GroupBordersVisible = false;
			this.layouControlGroupMain.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroupMode,
            this.layoutControlGroupMotion,
            this.emptySpaceItem1,
            this.layoutControlGroupSetting});
			this.layouControlGroupMain.Location = new System.Drawing.Point(0, 0);
			this.layouControlGroupMain.Name = "layouControlGroupMain";
			this.layouControlGroupMain.OptionsItemText.TextToControlDistance = 5;
			this.layouControlGroupMain.Size = new System.Drawing.Size(657, 655);
			this.layouControlGroupMain.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.layouControlGroupMain.Text = "layouControlGroupMain";
			this.layouControlGroupMain.TextVisible = false;
			// 
			// layoutControlGroupMode
			// 
			this.layoutControlGroupMode.CustomizationFormText = "Damping Control Mode";
			this.layoutControlGroupMode.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.layoutControlItem28});
			this.layoutControlGroupMode.Location = new System.Drawing.Point(0, 0);
			this.layoutControlGroupMode.Name = "layoutControlGroupMode";
			this.layoutControlGroupMode.OptionsItemText.TextToControlDistance = 5;
			this.layoutControlGroupMode.Size = new System.Drawing.Size(657, 78);
			this.layoutControlGroupMode.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 2, 1, 1);
			this.layoutControlGroupMode.Text = "Damping Control Mode";
			// 
			// layoutControlItem1
			// 
			this.layoutControlItem1.Control = this.linkLabelPn001;
			this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
			this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem1.Name = "layoutControlItem1";
			this.layoutControlItem1.Size = new System.Drawing.Size(313, 30);
			this.layoutControlItem1.Text = "layoutControlItem1";
			this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem1.TextToControlDistance = 0;
			this.layoutControlItem1.TextVisible = false;
			// 
			// layoutControlItem2
			// 
			this.layoutControlItem2.Control = this.comboBoxEditModeSelection;
			this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
			this.layoutControlItem2.Location = new System.Drawing.Point(313, 0);
			this.layoutControlItem2.Name = "layoutControlItem2";
			this.layoutControlItem2.Size = new System.Drawing.Size(336, 30);
			this.layoutControlItem2.Text = "layoutControlItem2";
			this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem2.TextToControlDistance = 0;
			this.layoutControlItem2.TextVisible = false;
			// 
			// layoutControlItem28
			// 
			this.layoutControlItem28.Control = this.labelControlDampingEnabled;
			this.layoutControlItem28.CustomizationFormText = "layoutControlItem28";
			this.layoutControlItem28.Location = new System.Drawing.Point(0, 30);
			this.layoutControlItem28.Name = "layoutControlItem28";
			this.layoutControlItem28.Size = new System.Drawing.Size(649, 23);
			this.layoutControlItem28.Text = "layoutControlItem28";
			this.layoutControlItem28.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem28.TextToControlDistance = 0;
			this.layoutControlItem28.TextVisible = false;
			// 
			// layoutControlGroupMotion
			// 
			this.layoutControlGroupMotion.CustomizationFormText = "Motion Profile Generator";
			this.layoutControlGroupMotion.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem3});
			this.layoutControlGroupMotion.Location = new System.Drawing.Point(0, 78);
			this.layoutControlGroupMotion.Name = "layoutControlGroupMotion";
			this.layoutControlGroupMotion.OptionsItemText.TextToControlDistance = 5;
			this.layoutControlGroupMotion.Size = new System.Drawing.Size(657, 277);
			this.layoutControlGroupMotion.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 2, 1, 1);
			this.layoutControlGroupMotion.Text = "Motion Profile Generator";
			// 
			// layoutControlItem3
			// 
			this.layoutControlItem3.Control = this.jogMotionProfile1;
			this.layoutControlItem3.CustomizationFormText = "layoutControlItem3";
			this.layoutControlItem3.FillControlToClientArea = false;
			this.layoutControlItem3.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem3.Name = "layoutControlItem3";
			this.layoutControlItem3.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
			this.layoutControlItem3.Size = new System.Drawing.Size(649, 252);
			this.layoutControlItem3.Text = "layoutControlItem3";
			this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem3.TextToControlDistance = 0;
			this.layoutControlItem3.TextVisible = false;
			// 
			// emptySpaceItem1
			// 
			this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
			this.emptySpaceItem1.Location = new System.Drawing.Point(0, 567);
			this.emptySpaceItem1.MinSize = new System.Drawing.Size(110, 1);
			this.emptySpaceItem1.Name = "emptySpaceItem1";
			this.emptySpaceItem1.Size = new System.Drawing.Size(657, 88);
			this.emptySpaceItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.emptySpaceItem1.Text = "emptySpaceItem1";
			this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
			// 
			// layoutControlGroupSetting
			// 
			this.layoutControlGroupSetting.CustomizationFormText = "Damping Control Setting";
			this.layoutControlGroupSetting.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem4,
            this.layoutControlItem6,
            this.layoutControlGroup3,
            this.layoutControlItem7,
            this.layoutControlItem5,
            this.layoutControlItem29});
			this.layoutControlGroupSetting.Location = new System.Drawing.Point(0, 355);
			this.layoutControlGroupSetting.Name = "layoutControlGroupSetting";
			this.layoutControlGroupSetting.OptionsItemText.TextToControlDistance = 5;
			this.layoutControlGroupSetting.Size = new System.Drawing.Size(657, 212);
			this.layoutControlGroupSetting.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 2, 1, 1);
			this.layoutControlGroupSetting.Text = "Damping Control Setting";
			// 
			// layoutControlItem4
			// 
			this.layoutControlItem4.Control = this.linkLabelFilterSelec;
			this.layoutControlItem4.CustomizationFormText = "layoutControlItem4";
			this.layoutControlItem4.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem4.Name = "layoutControlItem4";
			this.layoutControlItem4.Size = new System.Drawing.Size(313, 30);
			this.layoutControlItem4.Text = "layoutControlItem4";
			this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem4.TextToControlDistance = 0;
			this.layoutControlItem4.TextVisible = false;
			// 
			// layoutControlItem6
			// 
			this.layoutControlItem6.Control = this.comboBoxFilterSelection;
			this.layoutControlItem6.CustomizationFormText = "layoutControlItem6";
			this.layoutControlItem6.Location = new System.Drawing.Point(313, 0);
			this.layoutControlItem6.Name = "layoutControlItem6";
			this.layoutControlItem6.Size = new System.Drawing.Size(336, 30);
			this.layoutControlItem6.Text = "layoutControlItem6";
			this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem6.TextToControlDistance = 0;
			this.layoutControlItem6.TextVisible = false;
			// 
			// layoutControlGroup3
			// 
			this.layoutControlGroup3.CustomizationFormText = "layoutControlGroup3";
			this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem27,
            this.layoutControlItem23,
            this.layoutControlItem19,
            this.layoutControlItem15,
            this.layoutControlItem11,
            this.layoutControlItem26,
            this.layoutControlItem22,
            this.layoutControlItem18,
            this.layoutControlItem14,
            this.layoutControlItem10,
            this.layoutControlItem25,
            this.layoutControlItem21,
            this.layoutControlItem17,
            this.layoutControlItem13,
            this.layoutControlItem9,
            this.layoutControlItem24,
            this.layoutControlItem20,
            this.layoutControlItem16,
            this.layoutControlItem12,
            this.layoutControlItem8});
			this.layoutControlGroup3.Location = new System.Drawing.Point(0, 76);
			this.layoutControlGroup3.Name = "layoutControlGroup3";
			this.layoutControlGroup3.OptionsItemText.TextToControlDistance = 5;
			this.layoutControlGroup3.Size = new System.Drawing.Size(649, 111);
			this.layoutControlGroup3.Text = "layoutControlGroup3";
			this.layoutControlGroup3.TextVisible = false;
			// 
			// layoutControlItem27
			// 
			this.layoutControlItem27.Control = this.simpleButtonClearFreq4;
			this.layoutControlItem27.CustomizationFormText = "layoutControlItem27";
			this.layoutControlItem27.Location = new System.Drawing.Point(558, 76);
			this.layoutControlItem27.Name = "layoutControlItem27";
			this.layoutControlItem27.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 2, 2);
			this.layoutControlItem27.Size = new System.Drawing.Size(83, 26);
			this.layoutControlItem27.Text = "layoutControlItem27";
			this.layoutControlItem27.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem27.TextToControlDistance = 0;
			this.layoutControlItem27.TextVisible = false;
			// 
			// layoutControlItem23
			// 
			this.layoutControlItem23.Control = this.simpleButtonSetFreq4;
			this.layoutControlItem23.CustomizationFormText = "layoutControlItem23";
			this.layoutControlItem23.Location = new System.Drawing.Point(488, 76);
			this.layoutControlItem23.Name = "layoutControlItem23";
			this.layoutControlItem23.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 2, 2);
			this.layoutControlItem23.Size = new System.Drawing.Size(70, 26);
			this.layoutControlItem23.Text = "layoutControlItem23";
			this.layoutControlItem23.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem23.TextToControlDistance = 0;
			this.layoutControlItem23.TextVisible = false;
			// 
			// layoutControlItem19
			// 
			this.layoutControlItem19.Control = this.labelControlUnitsFreq4;
			this.layoutControlItem19.CustomizationFormText = "layoutControlItem19";
			this.layoutControlItem19.Location = new System.Drawing.Point(448, 76);
			this.layoutControlItem19.Name = "layoutControlItem19";
			this.layoutControlItem19.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 2, 2);
			this.layoutControlItem19.Size = new System.Drawing.Size(40, 26);
			this.layoutControlItem19.Text = "layoutControlItem19";
			this.layoutControlItem19.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem19.TextToControlDistance = 0;
			this.layoutControlItem19.TextVisible = false;
			// 
			// layoutControlItem15
			// 
			this.layoutControlItem15.Control = this.textEditFreq4;
			this.layoutControlItem15.CustomizationFormText = "layoutControlItem15";
			this.layoutControlItem15.Location = new System.Drawing.Point(311, 76);
			this.layoutControlItem15.Name = "layoutControlItem15";
			this.layoutControlItem15.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 2, 2);
			this.layoutControlItem15.Size = new System.Drawing.Size(137, 26);
			this.layoutControlItem15.Text = "layoutControlItem15";
			this.layoutControlItem15.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem15.TextToControlDistance = 0;
			this.layoutControlItem15.TextVisible = false;
			// 
			// layoutControlItem11
			// 
			this.layoutControlItem11.Control = this.linkLabelFreq4;
			this.layoutControlItem11.CustomizationFormText = "layoutControlItem11";
			this.layoutControlItem11.Location = new System.Drawing.Point(0, 76);
			this.layoutControlItem11.Name = "layoutControlItem11";
			this.layoutControlItem11.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 2, 2);
			this.layoutControlItem11.Size = new System.Drawing.Size(311, 26);
			this.layoutControlItem11.Text = "layoutControlItem11";
			this.layoutControlItem11.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem11.TextToControlDistance = 0;
			this.layoutControlItem11.TextVisible = false;
			// 
			// layoutControlItem26
			// 
			this.layoutControlItem26.Control = this.simpleButtonClearFreq3;
			this.layoutControlItem26.CustomizationFormText = "layoutControlItem26";
			this.layoutControlItem26.Location = new System.Drawing.Point(558, 50);
			this.layoutControlItem26.Name = "layoutControlItem26";
			this.layoutControlItem26.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 2, 2);
			this.layoutControlItem26.Size = new System.Drawing.Size(83, 26);
			this.layoutControlItem26.Text = "layoutControlItem26";
			this.layoutControlItem26.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem26.TextToControlDistance = 0;
			this.layoutControlItem26.TextVisible = false;
			// 
			// layoutControlItem22
			// 
			this.layoutControlItem22.Control = this.simpleButtonSetFreq3;
			this.layoutControlItem22.CustomizationFormText = "layoutControlItem22";
			this.layoutControlItem22.Location = new System.Drawing.Point(488, 50);
			this.layoutControlItem22.Name = "layoutControlItem22";
			this.layoutControlItem22.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 2, 2);
			this.layoutControlItem22.Size = new System.Drawing.Size(70, 26);
			this.layoutControlItem22.Text = "layoutControlItem22";
			this.layoutControlItem22.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem22.TextToControlDistance = 0;
			this.layoutControlItem22.TextVisible = false;
			// 
			// layoutControlItem18
			// 
			this.layoutControlItem18.Control = this.labelControlUnitsFreq3;
			this.layoutControlItem18.CustomizationFormText = "layoutControlItem18";
			this.layoutControlItem18.Location = new System.Drawing.Point(448, 50);
			this.layoutControlItem18.Name = "layoutControlItem18";
			this.layoutControlItem18.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 2, 2);
			this.layoutControlItem18.Size = new System.Drawing.Size(40, 26);
			this.layoutControlItem18.Text = "layoutControlItem18";
			this.layoutControlItem18.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem18.TextToControlDistance = 0;
			this.layoutControlItem18.TextVisible = false;
			// 
			// layoutControlItem14
			// 
			this.layoutControlItem14.Control = this.textEditFreq3;
			this.layoutControlItem14.CustomizationFormText = "layoutControlItem14";
			this.layoutControlItem14.Location = new System.Drawing.Point(311, 50);
			this.layoutControlItem14.Name = "layoutControlItem14";
			this.layoutControlItem14.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 2, 2);
			this.layoutControlItem14.Size = new System.Drawing.Size(137, 26);
			this.layoutControlItem14.Text = "layoutControlItem14";
			this.layoutControlItem14.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem14.TextToControlDistance = 0;
			this.layoutControlItem14.TextVisible = false;
			// 
			// layoutControlItem10
			// 
			this.layoutControlItem10.Control = this.linkLabelFreq3;
			this.layoutControlItem10.CustomizationFormText = "layoutControlItem10";
			this.layoutControlItem10.Location = new System.Drawing.Point(0, 50);
			this.layoutControlItem10.Name = "layoutControlItem10";
			this.layoutControlItem10.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 2, 2);
			this.layoutControlItem10.Size = new System.Drawing.Size(311, 26);
			this.layoutControlItem10.Text = "layoutControlItem10";
			this.layoutControlItem10.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem10.TextToControlDistance = 0;
			this.layoutControlItem10.TextVisible = false;
			// 
			// layoutControlItem25
			// 
			this.layoutControlItem25.Control = this.simpleButtonClearFreq2;
			this.layoutControlItem25.CustomizationFormText = "layoutControlItem25";
			this.layoutControlItem25.Location = new System.Drawing.Point(558, 24);
			this.layoutControlItem25.Name = "layoutControlItem25";
			this.layoutControlItem25.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 2, 2);
			this.layoutControlItem25.Size = new System.Drawing.Size(83, 26);
			this.layoutControlItem25.Text = "layoutControlItem25";
			this.layoutControlItem25.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem25.TextToControlDistance = 0;
			this.layoutControlItem25.TextVisible = false;
			// 
			// layoutControlItem21
			// 
			this.layoutControlItem21.Control = this.simpleButtonSetFreq2;
			this.layoutControlItem21.CustomizationFormText = "layoutControlItem21";
			this.layoutControlItem21.Location = new System.Drawing.Point(488, 24);
			this.layoutControlItem21.Name = "layoutControlItem21";
			this.layoutControlItem21.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 2, 2);
			this.layoutControlItem21.Size = new System.Drawing.Size(70, 26);
			this.layoutControlItem21.Text = "layoutControlItem21";
			this.layoutControlItem21.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem21.TextToControlDistance = 0;
			this.layoutControlItem21.TextVisible = false;
			// 
			// layoutControlItem17
			// 
			this.layoutControlItem17.Control = this.labelControlUnitsFreq2;
			this.layoutControlItem17.CustomizationFormText = "layoutControlItem17";
			this.layoutControlItem17.Location = new System.Drawing.Point(448, 24);
			this.layoutControlItem17.Name = "layoutControlItem17";
			this.layoutControlItem17.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 2, 2);
			this.layoutControlItem17.Size = new System.Drawing.Size(40, 26);
			this.layoutControlItem17.Text = "layoutControlItem17";
			this.layoutControlItem17.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem17.TextToControlDistance = 0;
			this.layoutControlItem17.TextVisible = false;
			// 
			// layoutControlItem13
			// 
			this.layoutControlItem13.Control = this.textEditFreq2;
			this.layoutControlItem13.CustomizationFormText = "layoutControlItem13";
			this.layoutControlItem13.Location = new System.Drawing.Point(311, 24);
			this.layoutControlItem13.Name = "layoutControlItem13";
			this.layoutControlItem13.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 2, 2);
			this.layoutControlItem13.Size = new System.Drawing.Size(137, 26);
			this.layoutControlItem13.Text = "layoutControlItem13";
			this.layoutControlItem13.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem13.TextToControlDistance = 0;
			this.layoutControlItem13.TextVisible = false;
			// 
			// layoutControlItem9
			// 
			this.layoutControlItem9.Control = this.linkLabelFreq2;
			this.layoutControlItem9.CustomizationFormText = "layoutControlItem9";
			this.layoutControlItem9.Location = new System.Drawing.Point(0, 24);
			this.layoutControlItem9.Name = "layoutControlItem9";
			this.layoutControlItem9.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 2, 2);
			this.layoutControlItem9.Size = new System.Drawing.Size(311, 26);
			this.layoutControlItem9.Text = "layoutControlItem9";
			this.layoutControlItem9.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem9.TextToControlDistance = 0;
			this.layoutControlItem9.TextVisible = false;
			// 
			// layoutControlItem24
			// 
			this.layoutControlItem24.Control = this.simpleButtonClearFreq1;
			this.layoutControlItem24.CustomizationFormText = "layoutControlItem24";
			this.layoutControlItem24.Location = new System.Drawing.Point(558, 0);
			this.layoutControlItem24.Name = "layoutControlItem24";
			this.layoutControlItem24.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 2, 2);
			this.layoutControlItem24.Size = new System.Drawing.Size(83, 24);
			this.layoutControlItem24.Text = "layoutControlItem24";
			this.layoutControlItem24.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem24.TextToControlDistance = 0;
			this.layoutControlItem24.TextVisible = false;
			// 
			// layoutControlItem20
			// 
			this.layoutControlItem20.Control = this.simpleButtonSetFreq1;
			this.layoutControlItem20.CustomizationFormText = "layoutControlItem20";
			this.layoutControlItem20.Location = new System.Drawing.Point(488, 0);
			this.layoutControlItem20.Name = "layoutControlItem20";
			this.layoutControlItem20.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 2, 2);
			this.layoutControlItem20.Size = new System.Drawing.Size(70, 24);
			this.layoutControlItem20.Text = "layoutControlItem20";
			this.layoutControlItem20.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem20.TextToControlDistance = 0;
			this.layoutControlItem20.TextVisible = false;
			// 
			// layoutControlItem16
			// 
			this.layoutControlItem16.Control = this.labelControlUnitsFreq1;
			this.layoutControlItem16.CustomizationFormText = "layoutControlItem16";
			this.layoutControlItem16.Location = new System.Drawing.Point(448, 0);
			this.layoutControlItem16.Name = "layoutControlItem16";
			this.layoutControlItem16.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 2, 2);
			this.layoutControlItem16.Size = new System.Drawing.Size(40, 24);
			this.layoutControlItem16.Text = "layoutControlItem16";
			this.layoutControlItem16.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem16.TextToControlDistance = 0;
			this.layoutControlItem16.TextVisible = false;
			// 
			// layoutControlItem12
			// 
			this.layoutControlItem12.Control = this.textEditFreq1;
			this.layoutControlItem12.CustomizationFormText = "layoutControlItem12";
			this.layoutControlItem12.Location = new System.Drawing.Point(311, 0);
			this.layoutControlItem12.Name = "layoutControlItem12";
			this.layoutControlItem12.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 2, 2);
			this.layoutControlItem12.Size = new System.Drawing.Size(137, 24);
			this.layoutControlItem12.Text = "layoutControlItem12";
			this.layoutControlItem12.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem12.TextToControlDistance = 0;
			this.layoutControlItem12.TextVisible = false;
			// 
			// layoutControlItem8
			// 
			this.layoutControlItem8.Control = this.linkLabelFreq1;
			this.layoutControlItem8.CustomizationFormText = "layoutControlItem8";
			this.layoutControlItem8.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem8.Name = "layoutControlItem8";
			this.layoutControlItem8.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 2, 2);
			this.layoutControlItem8.Size = new System.Drawing.Size(311, 24);
			this.layoutControlItem8.Text = "layoutControlItem8";
			this.layoutControlItem8.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem8.TextToControlDistance = 0;
			this.layoutControlItem8.TextVisible = false;
			// 
			// layoutControlItem7
			// 
			this.layoutControlItem7.Control = this.labelControlFreqMonValue;
			this.layoutControlItem7.CustomizationFormText = "layoutControlItem7";
			this.layoutControlItem7.Location = new System.Drawing.Point(313, 30);
			this.layoutControlItem7.Name = "layoutControlItem7";
			this.layoutControlItem7.Size = new System.Drawing.Size(336, 23);
			this.layoutControlItem7.Text = "layoutControlItem7";
			this.layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem7.TextToControlDistance = 0;
			this.layoutControlItem7.TextVisible = false;
			// 
			// layoutControlItem5
			// 
			this.layoutControlItem5.Control = this.labelControlDetectedFreqText;
			this.layoutControlItem5.CustomizationFormText = "layoutControlItem5";
			this.layoutControlItem5.Location = new System.Drawing.Point(0, 30);
			this.layoutControlItem5.Name = "layoutControlItem5";
			this.layoutControlItem5.Size = new System.Drawing.Size(313, 23);
			this.layoutControlItem5.Text = "layoutControlItem5";
			this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem5.TextToControlDistance = 0;
			this.layoutControlItem5.TextVisible = false;
			// 
			// layoutControlItem29
			// 
			this.layoutControlItem29.Control = this.labelHelpDetectedFreq;
			this.layoutControlItem29.CustomizationFormText = "layoutControlItem29";
			this.layoutControlItem29.Location = new System.Drawing.Point(0, 53);
			this.layoutControlItem29.Name = "layoutControlItem29";
			this.layoutControlItem29.Size = new System.Drawing.Size(649, 23);
			this.layoutControlItem29.Text = "layoutControlItem29";
			this.layoutControlItem29.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem29.TextToControlDistance = 0;
			this.layoutControlItem29.TextVisible = false;
			// 
			// defaultApplicationStyle
			// 
			this.defaultApplicationStyle.LookAndFeel.UseWindowsXPTheme = true;
			// 
			// labelControlPn001Explanation
			// 
			this.labelControlPn001Explanation.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelControlPn001Explanation.Appearance.Options.UseFont = true;
			this.labelControlPn001Explanation.Location = new System.Drawing.Point(11, 59);
			this.labelControlPn001Explanation.Name = "labelControlPn001Explanation";
			this.labelControlPn001Explanation.Size = new System.Drawing.Size(64, 13);
			this.labelControlPn001Explanation.StyleController = this.mainLayout;
			this.labelControlPn001Explanation.TabIndex = 33;
			this.labelControlPn001Explanation.Text = "labelControl1";
			// 
			// blinkTimer
			// 
			this.blinkTimer.Interval = 1000;
			this.blinkTimer.Tick += new System.EventHandler(this.BlinkTimer_Tick);
			// 
			// Damping
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.Controls.Add(this.panelControl1);
			this.Name = "Damping";
			this.Size = new System.Drawing.Size(661, 660);
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.mainLayout)).EndInit();
			this.mainLayout.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.textEditFreq4.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditFreq3.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditFreq2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditFreq1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxFilterSelection.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEditModeSelection.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layouControlGroupMain)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMode)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem28)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMotion)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupSetting)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem27)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem23)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem26)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem25)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem21)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem24)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem29)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

        private System.Windows.Forms.Timer blinkTimer;
        private DevExpress.XtraEditors.LabelControl labelHelpDetectedFreq;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem29;
    }
}
