namespace Omron.Controls.Jog
{
    partial class JogConfiguration
    {
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.lcMain = new DevExpress.XtraLayout.LayoutControl();
            this.lblMaxPos = new DevExpress.XtraEditors.LabelControl();
            this.lblCurrentPos = new DevExpress.XtraEditors.LabelControl();
            this.lblMinPos = new DevExpress.XtraEditors.LabelControl();
            this.lblAccelRange = new DevExpress.XtraEditors.LabelControl();
            this.jogToolBarControl = new JogToolBar();
            this.lblRevUnits = new DevExpress.XtraEditors.LabelControl();
            this.spinAccelVal = new DevExpress.XtraEditors.SpinEdit();
            this.btnModeSearchOrigin = new UnfocussableRadioButton();
            this.lblAccelName = new DevExpress.XtraEditors.LabelControl();
            this.spinRev = new DevExpress.XtraEditors.SpinEdit();
            this.lblJogSpeedRange = new DevExpress.XtraEditors.LabelControl();
            this.spinJogSpeedVal = new DevExpress.XtraEditors.SpinEdit();
            this.trackBar = new NationalInstruments.UI.WindowsForms.Slide();
            this.lblJogSpeedName = new DevExpress.XtraEditors.LabelControl();
            this.btnModeLoop = new UnfocussableCheckBox();
            this.lblCurrentPosition = new DevExpress.XtraEditors.TextEdit();
            this.btnModeStep = new UnfocussableRadioButton();
            this.btnModeContinuous = new UnfocussableRadioButton();
            this.spinJogDistVal = new DevExpress.XtraEditors.SpinEdit();
            this.lblMaxPosition = new DevExpress.XtraEditors.TextEdit();
            this.lblJogDistRange = new DevExpress.XtraEditors.LabelControl();
            this.lblMinPosition = new DevExpress.XtraEditors.TextEdit();
            this.lblJogDistName = new DevExpress.XtraEditors.LabelControl();
            this.lcgMain = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciMinPosVal = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciMaxPosVal = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciCurrentPosVal = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciTrackBar = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciMinPos = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciCurrentPos = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciMaxPos = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciJogToolbar = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lcgJogMode = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciZPhase = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciBtnModeContinous = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcgConfiguration = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem14 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.lcMain)).BeginInit();
            this.lcMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinAccelVal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinRev.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinJogSpeedVal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCurrentPosition.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinJogDistVal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblMaxPosition.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblMinPosition.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciMinPosVal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciMaxPosVal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCurrentPosVal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciMinPos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCurrentPos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciMaxPos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciJogToolbar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgJogMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciZPhase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnModeContinous)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgConfiguration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            this.SuspendLayout();
            // 
            // lcMain
            // 
            this.lcMain.AllowCustomizationMenu = false;
            this.lcMain.Controls.Add(this.lblMaxPos);
            this.lcMain.Controls.Add(this.lblCurrentPos);
            this.lcMain.Controls.Add(this.lblMinPos);
            this.lcMain.Controls.Add(this.lblAccelRange);
            this.lcMain.Controls.Add(this.jogToolBarControl);
            this.lcMain.Controls.Add(this.lblRevUnits);
            this.lcMain.Controls.Add(this.spinAccelVal);
            this.lcMain.Controls.Add(this.btnModeSearchOrigin);
            this.lcMain.Controls.Add(this.lblAccelName);
            this.lcMain.Controls.Add(this.spinRev);
            this.lcMain.Controls.Add(this.lblJogSpeedRange);
            this.lcMain.Controls.Add(this.spinJogSpeedVal);
            this.lcMain.Controls.Add(this.trackBar);
            this.lcMain.Controls.Add(this.lblJogSpeedName);
            this.lcMain.Controls.Add(this.btnModeLoop);
            this.lcMain.Controls.Add(this.lblCurrentPosition);
            this.lcMain.Controls.Add(this.btnModeStep);
            this.lcMain.Controls.Add(this.btnModeContinuous);
            this.lcMain.Controls.Add(this.spinJogDistVal);
            this.lcMain.Controls.Add(this.lblMaxPosition);
            this.lcMain.Controls.Add(this.lblJogDistRange);
            this.lcMain.Controls.Add(this.lblMinPosition);
            this.lcMain.Controls.Add(this.lblJogDistName);
            this.lcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lcMain.Location = new System.Drawing.Point(0, 0);
            this.lcMain.Name = "lcMain";
            this.lcMain.Root = this.lcgMain;
            this.lcMain.Size = new System.Drawing.Size(323, 612);
            this.lcMain.TabIndex = 1;
            this.lcMain.Text = "layoutControl1";
            // 
            // lblMaxPos
            // 
            this.lblMaxPos.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblMaxPos.Location = new System.Drawing.Point(208, 374);
            this.lblMaxPos.Name = "lblMaxPos";
            this.lblMaxPos.Size = new System.Drawing.Size(112, 28);
            this.lblMaxPos.StyleController = this.lcMain;
            this.lblMaxPos.TabIndex = 7;
            this.lblMaxPos.Text = "Maximum Position";
            // 
            // lblCurrentPos
            // 
            this.lblCurrentPos.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblCurrentPos.Location = new System.Drawing.Point(98, 374);
            this.lblCurrentPos.Name = "lblCurrentPos";
            this.lblCurrentPos.Size = new System.Drawing.Size(108, 28);
            this.lblCurrentPos.StyleController = this.lcMain;
            this.lblCurrentPos.TabIndex = 6;
            this.lblCurrentPos.Text = "Current Position";
            // 
            // lblMinPos
            // 
            this.lblMinPos.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblMinPos.Location = new System.Drawing.Point(3, 374);
            this.lblMinPos.Name = "lblMinPos";
            this.lblMinPos.Size = new System.Drawing.Size(93, 28);
            this.lblMinPos.StyleController = this.lcMain;
            this.lblMinPos.TabIndex = 5;
            this.lblMinPos.Text = "Minimum Position";
            // 
            // lblAccelRange
            // 
            this.lblAccelRange.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAccelRange.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.lblAccelRange.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblAccelRange.Location = new System.Drawing.Point(111, 281);
            this.lblAccelRange.Name = "lblAccelRange";
            this.lblAccelRange.Size = new System.Drawing.Size(201, 13);
            this.lblAccelRange.StyleController = this.lcMain;
            this.lblAccelRange.TabIndex = 13;
            this.lblAccelRange.Text = "0 to 10000  [ms/(1000r/min)]";
            // 
            // jogToolBarControl
            // 
            this.jogToolBarControl.Language = 0;
            this.jogToolBarControl.Location = new System.Drawing.Point(2, 458);
            this.jogToolBarControl.MaximumSize = new System.Drawing.Size(0, 150);
            this.jogToolBarControl.MinimumSize = new System.Drawing.Size(0, 110);
            this.jogToolBarControl.Name = "jogToolBarControl";
            this.jogToolBarControl.SearchOriginVisible = true;
            this.jogToolBarControl.Size = new System.Drawing.Size(319, 150);
            this.jogToolBarControl.TabIndex = 8;
            // 
            // lblRevUnits
            // 
            this.lblRevUnits.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblRevUnits.Location = new System.Drawing.Point(111, 175);
            this.lblRevUnits.Name = "lblRevUnits";
            this.lblRevUnits.Size = new System.Drawing.Size(201, 13);
            this.lblRevUnits.StyleController = this.lcMain;
            this.lblRevUnits.TabIndex = 19;
            this.lblRevUnits.Text = "Motor Shaft Revolutions";
            // 
            // spinAccelVal
            // 
            this.spinAccelVal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.spinAccelVal.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinAccelVal.Location = new System.Drawing.Point(11, 281);
            this.spinAccelVal.MinimumSize = new System.Drawing.Size(80, 0);
            this.spinAccelVal.Name = "spinAccelVal";
            this.spinAccelVal.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinAccelVal.Properties.Mask.EditMask = "f0";
            this.spinAccelVal.Size = new System.Drawing.Size(90, 20);
            this.spinAccelVal.StyleController = this.lcMain;
            this.spinAccelVal.TabIndex = 16;
            this.spinAccelVal.EditValueChanged += new System.EventHandler(this.SpinAccelVal_EditValueChanged);
            // 
            // btnModeSearchOrigin
            // 
            this.btnModeSearchOrigin.BackColor = System.Drawing.Color.Transparent;
            this.btnModeSearchOrigin.Location = new System.Drawing.Point(11, 81);
            this.btnModeSearchOrigin.Name = "btnModeSearchOrigin";
            this.btnModeSearchOrigin.Size = new System.Drawing.Size(301, 25);
            this.btnModeSearchOrigin.TabIndex = 2;
            this.btnModeSearchOrigin.TabStop = true;
            this.btnModeSearchOrigin.Text = "Z-Phase search";
            this.btnModeSearchOrigin.UseVisualStyleBackColor = false;
            this.btnModeSearchOrigin.CheckedChanged += new System.EventHandler(this.BtnModeSearchOrigin_CheckedChanged);
            // 
            // lblAccelName
            // 
            this.lblAccelName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAccelName.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblAccelName.Location = new System.Drawing.Point(11, 258);
            this.lblAccelName.Name = "lblAccelName";
            this.lblAccelName.Size = new System.Drawing.Size(301, 13);
            this.lblAccelName.StyleController = this.lcMain;
            this.lblAccelName.TabIndex = 11;
            this.lblAccelName.Text = "Acceleration / Deceleration  time";
            // 
            // spinRev
            // 
            this.spinRev.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinRev.Location = new System.Drawing.Point(11, 175);
            this.spinRev.MinimumSize = new System.Drawing.Size(80, 0);
            this.spinRev.Name = "spinRev";
            this.spinRev.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinRev.Properties.Mask.EditMask = "f2";
            this.spinRev.Size = new System.Drawing.Size(90, 20);
            this.spinRev.StyleController = this.lcMain;
            this.spinRev.TabIndex = 18;
            this.spinRev.EditValueChanged += new System.EventHandler(this.SpinRev_EditValueChanged);
            // 
            // lblJogSpeedRange
            // 
            this.lblJogSpeedRange.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblJogSpeedRange.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.lblJogSpeedRange.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblJogSpeedRange.Location = new System.Drawing.Point(111, 228);
            this.lblJogSpeedRange.Name = "lblJogSpeedRange";
            this.lblJogSpeedRange.Size = new System.Drawing.Size(201, 13);
            this.lblJogSpeedRange.StyleController = this.lcMain;
            this.lblJogSpeedRange.TabIndex = 9;
            this.lblJogSpeedRange.Text = "0 to 3000 [r/min]\r\n";
            // 
            // spinJogSpeedVal
            // 
            this.spinJogSpeedVal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.spinJogSpeedVal.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinJogSpeedVal.Location = new System.Drawing.Point(11, 228);
            this.spinJogSpeedVal.MinimumSize = new System.Drawing.Size(80, 0);
            this.spinJogSpeedVal.Name = "spinJogSpeedVal";
            this.spinJogSpeedVal.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinJogSpeedVal.Properties.Mask.EditMask = "f0";
            this.spinJogSpeedVal.Size = new System.Drawing.Size(90, 20);
            this.spinJogSpeedVal.StyleController = this.lcMain;
            this.spinJogSpeedVal.TabIndex = 15;
            this.spinJogSpeedVal.EditValueChanged += new System.EventHandler(this.SpinJogSpeedVal_EditValueChanged);
            // 
            // trackBar
            // 
            this.trackBar.BackColor = System.Drawing.SystemColors.Control;
            this.trackBar.CaptionVisible = false;
            this.trackBar.Enabled = false;
            this.trackBar.FillBackColor = System.Drawing.Color.Black;
            this.trackBar.FillMode = NationalInstruments.UI.NumericFillMode.None;
            this.trackBar.ImmediateUpdates = true;
            this.trackBar.InteractionMode = default(NationalInstruments.UI.LinearNumericPointerInteractionModes);
            this.trackBar.Location = new System.Drawing.Point(3, 434);
            this.trackBar.MajorDivisions.Interval = 1;
            this.trackBar.MajorDivisions.LabelForeColor = System.Drawing.Color.White;
            this.trackBar.MajorDivisions.LabelVisible = false;
            this.trackBar.MajorDivisions.TickVisible = false;
            this.trackBar.Margin = new System.Windows.Forms.Padding(0);
            this.trackBar.MinorDivisions.TickVisible = false;
            this.trackBar.Name = "trackBar";
            this.trackBar.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.trackBar.PointerColor = System.Drawing.Color.Red;
            this.trackBar.ScalePosition = NationalInstruments.UI.NumericScalePosition.Bottom;
            this.trackBar.ScaleVisible = false;
            this.trackBar.Size = new System.Drawing.Size(317, 23);
            this.trackBar.SlideStyle = NationalInstruments.UI.SlideStyle.RaisedWithRoundedGrip;
            this.trackBar.TabIndex = 4;
            this.trackBar.ToolTipFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.Numeric, "F0");
            // 
            // lblJogSpeedName
            // 
            this.lblJogSpeedName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblJogSpeedName.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblJogSpeedName.Location = new System.Drawing.Point(11, 205);
            this.lblJogSpeedName.Name = "lblJogSpeedName";
            this.lblJogSpeedName.Size = new System.Drawing.Size(301, 13);
            this.lblJogSpeedName.StyleController = this.lcMain;
            this.lblJogSpeedName.TabIndex = 7;
            this.lblJogSpeedName.Text = "JOG speed";
            // 
            // btnModeLoop
            // 
            this.btnModeLoop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnModeLoop.BackColor = System.Drawing.Color.Transparent;
            this.btnModeLoop.Enabled = false;
            this.btnModeLoop.Location = new System.Drawing.Point(164, 45);
            this.btnModeLoop.Name = "btnModeLoop";
            this.btnModeLoop.Size = new System.Drawing.Size(151, 20);
            this.btnModeLoop.TabIndex = 2;
            this.btnModeLoop.Text = "Loop";
            this.btnModeLoop.UseVisualStyleBackColor = false;
            this.btnModeLoop.CheckedChanged += new System.EventHandler(this.BtnModeLoop_CheckedChanged);
            // 
            // lblCurrentPosition
            // 
            this.lblCurrentPosition.EditValue = "0";
            this.lblCurrentPosition.Location = new System.Drawing.Point(102, 408);
            this.lblCurrentPosition.Name = "lblCurrentPosition";
            this.lblCurrentPosition.Properties.ReadOnly = true;
            this.lblCurrentPosition.Size = new System.Drawing.Size(100, 20);
            this.lblCurrentPosition.StyleController = this.lcMain;
            this.lblCurrentPosition.TabIndex = 3;
            // 
            // btnModeStep
            // 
            this.btnModeStep.BackColor = System.Drawing.Color.Transparent;
            this.btnModeStep.Location = new System.Drawing.Point(11, 46);
            this.btnModeStep.Name = "btnModeStep";
            this.btnModeStep.Size = new System.Drawing.Size(146, 25);
            this.btnModeStep.TabIndex = 0;
            this.btnModeStep.TabStop = true;
            this.btnModeStep.Text = "Step JOG";
            this.btnModeStep.UseVisualStyleBackColor = false;
            this.btnModeStep.CheckedChanged += new System.EventHandler(this.BtnModeStep_CheckedChanged);
            // 
            // btnModeContinuous
            // 
            this.btnModeContinuous.BackColor = System.Drawing.Color.Transparent;
            this.btnModeContinuous.Location = new System.Drawing.Point(11, 11);
            this.btnModeContinuous.Name = "btnModeContinuous";
            this.btnModeContinuous.Size = new System.Drawing.Size(301, 25);
            this.btnModeContinuous.TabIndex = 1;
            this.btnModeContinuous.TabStop = true;
            this.btnModeContinuous.Text = "Continuous JOG";
            this.btnModeContinuous.UseVisualStyleBackColor = false;
            this.btnModeContinuous.CheckedChanged += new System.EventHandler(this.BtnModeContinuous_CheckedChanged);
            // 
            // spinJogDistVal
            // 
            this.spinJogDistVal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.spinJogDistVal.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinJogDistVal.Enabled = false;
            this.spinJogDistVal.Location = new System.Drawing.Point(11, 145);
            this.spinJogDistVal.MinimumSize = new System.Drawing.Size(80, 0);
            this.spinJogDistVal.Name = "spinJogDistVal";
            this.spinJogDistVal.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinJogDistVal.Properties.Mask.EditMask = "f0";
            this.spinJogDistVal.Size = new System.Drawing.Size(90, 20);
            this.spinJogDistVal.StyleController = this.lcMain;
            this.spinJogDistVal.TabIndex = 17;
            this.spinJogDistVal.EditValueChanged += new System.EventHandler(this.SpinJogDistVal_EditValueChanged);
            // 
            // lblMaxPosition
            // 
            this.lblMaxPosition.EditValue = "10000";
            this.lblMaxPosition.Location = new System.Drawing.Point(212, 408);
            this.lblMaxPosition.Name = "lblMaxPosition";
            this.lblMaxPosition.Properties.ReadOnly = true;
            this.lblMaxPosition.Size = new System.Drawing.Size(104, 20);
            this.lblMaxPosition.StyleController = this.lcMain;
            this.lblMaxPosition.TabIndex = 3;
            // 
            // lblJogDistRange
            // 
            this.lblJogDistRange.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblJogDistRange.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.lblJogDistRange.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblJogDistRange.Location = new System.Drawing.Point(111, 145);
            this.lblJogDistRange.Name = "lblJogDistRange";
            this.lblJogDistRange.Size = new System.Drawing.Size(201, 13);
            this.lblJogDistRange.StyleController = this.lcMain;
            this.lblJogDistRange.TabIndex = 5;
            this.lblJogDistRange.Text = "0 to 107374182 [Pulse(s)]";
            // 
            // lblMinPosition
            // 
            this.lblMinPosition.EditValue = "-10000";
            this.lblMinPosition.Location = new System.Drawing.Point(7, 408);
            this.lblMinPosition.Name = "lblMinPosition";
            this.lblMinPosition.Properties.ReadOnly = true;
            this.lblMinPosition.Size = new System.Drawing.Size(85, 20);
            this.lblMinPosition.StyleController = this.lcMain;
            this.lblMinPosition.TabIndex = 2;
            // 
            // lblJogDistName
            // 
            this.lblJogDistName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblJogDistName.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblJogDistName.Location = new System.Drawing.Point(11, 122);
            this.lblJogDistName.Name = "lblJogDistName";
            this.lblJogDistName.Size = new System.Drawing.Size(301, 13);
            this.lblJogDistName.StyleController = this.lcMain;
            this.lblJogDistName.TabIndex = 3;
            this.lblJogDistName.Text = "Step JOG distance \r";
            // 
            // lcgMain
            // 
            this.lcgMain.AppearanceGroup.BorderColor = System.Drawing.Color.Maroon;
            this.lcgMain.AppearanceGroup.Options.UseBorderColor = true;
            this.lcgMain.CustomizationFormText = "layoutControlGroup1";
            this.lcgMain.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciMinPosVal,
            this.lciMaxPosVal,
            this.lciCurrentPosVal,
            this.lciTrackBar,
            this.lciMinPos,
            this.lciCurrentPos,
            this.lciMaxPos,
            this.lciJogToolbar,
            this.emptySpaceItem1,
            this.lcgJogMode,
            this.lcgConfiguration});
            this.lcgMain.Location = new System.Drawing.Point(0, 0);
            this.lcgMain.Name = "lcgMain";
            this.lcgMain.OptionsItemText.TextToControlDistance = 5;
            this.lcgMain.Size = new System.Drawing.Size(323, 612);
            this.lcgMain.Text = "lcgMain";
            this.lcgMain.TextVisible = false;
            // 
            // lciMinPosVal
            // 
            this.lciMinPosVal.Control = this.lblMinPosition;
            this.lciMinPosVal.CustomizationFormText = "layoutControlItem25";
            this.lciMinPosVal.Location = new System.Drawing.Point(0, 401);
            this.lciMinPosVal.Name = "lciMinPosVal";
            this.lciMinPosVal.Size = new System.Drawing.Size(95, 30);
            this.lciMinPosVal.Text = "lciMinPosVal";
            this.lciMinPosVal.TextSize = new System.Drawing.Size(0, 0);
            this.lciMinPosVal.TextToControlDistance = 0;
            this.lciMinPosVal.TextVisible = false;
            // 
            // lciMaxPosVal
            // 
            this.lciMaxPosVal.Control = this.lblMaxPosition;
            this.lciMaxPosVal.CustomizationFormText = "layoutControlItem3";
            this.lciMaxPosVal.Location = new System.Drawing.Point(205, 401);
            this.lciMaxPosVal.Name = "lciMaxPosVal";
            this.lciMaxPosVal.Size = new System.Drawing.Size(114, 30);
            this.lciMaxPosVal.Text = "lciMaxPosVal";
            this.lciMaxPosVal.TextSize = new System.Drawing.Size(0, 0);
            this.lciMaxPosVal.TextToControlDistance = 0;
            this.lciMaxPosVal.TextVisible = false;
            // 
            // lciCurrentPosVal
            // 
            this.lciCurrentPosVal.Control = this.lblCurrentPosition;
            this.lciCurrentPosVal.CustomizationFormText = "layoutControlItem5";
            this.lciCurrentPosVal.Location = new System.Drawing.Point(95, 401);
            this.lciCurrentPosVal.Name = "lciCurrentPosVal";
            this.lciCurrentPosVal.Size = new System.Drawing.Size(110, 30);
            this.lciCurrentPosVal.Text = "lciCurrentPosVal";
            this.lciCurrentPosVal.TextSize = new System.Drawing.Size(0, 0);
            this.lciCurrentPosVal.TextToControlDistance = 0;
            this.lciCurrentPosVal.TextVisible = false;
            // 
            // lciTrackBar
            // 
            this.lciTrackBar.Control = this.trackBar;
            this.lciTrackBar.CustomizationFormText = "layoutControlItem6";
            this.lciTrackBar.Location = new System.Drawing.Point(0, 431);
            this.lciTrackBar.MaxSize = new System.Drawing.Size(0, 25);
            this.lciTrackBar.MinSize = new System.Drawing.Size(111, 25);
            this.lciTrackBar.Name = "lciTrackBar";
            this.lciTrackBar.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
            this.lciTrackBar.Size = new System.Drawing.Size(319, 25);
            this.lciTrackBar.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciTrackBar.Text = "lciTrackBar";
            this.lciTrackBar.TextSize = new System.Drawing.Size(0, 0);
            this.lciTrackBar.TextToControlDistance = 0;
            this.lciTrackBar.TextVisible = false;
            // 
            // lciMinPos
            // 
            this.lciMinPos.Control = this.lblMinPos;
            this.lciMinPos.CustomizationFormText = "layoutControlItem26";
            this.lciMinPos.Location = new System.Drawing.Point(0, 371);
            this.lciMinPos.MaxSize = new System.Drawing.Size(0, 35);
            this.lciMinPos.MinSize = new System.Drawing.Size(1, 30);
            this.lciMinPos.Name = "lciMinPos";
            this.lciMinPos.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
            this.lciMinPos.Size = new System.Drawing.Size(95, 30);
            this.lciMinPos.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciMinPos.Text = "lciMinPos";
            this.lciMinPos.TextSize = new System.Drawing.Size(0, 0);
            this.lciMinPos.TextToControlDistance = 0;
            this.lciMinPos.TextVisible = false;
            // 
            // lciCurrentPos
            // 
            this.lciCurrentPos.Control = this.lblCurrentPos;
            this.lciCurrentPos.CustomizationFormText = "layoutControlItem27";
            this.lciCurrentPos.Location = new System.Drawing.Point(95, 371);
            this.lciCurrentPos.MaxSize = new System.Drawing.Size(0, 35);
            this.lciCurrentPos.MinSize = new System.Drawing.Size(1, 30);
            this.lciCurrentPos.Name = "lciCurrentPos";
            this.lciCurrentPos.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
            this.lciCurrentPos.Size = new System.Drawing.Size(110, 30);
            this.lciCurrentPos.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciCurrentPos.Text = "lciCurrentPos";
            this.lciCurrentPos.TextSize = new System.Drawing.Size(0, 0);
            this.lciCurrentPos.TextToControlDistance = 0;
            this.lciCurrentPos.TextVisible = false;
            // 
            // lciMaxPos
            // 
            this.lciMaxPos.Control = this.lblMaxPos;
            this.lciMaxPos.CustomizationFormText = "layoutControlItem28";
            this.lciMaxPos.Location = new System.Drawing.Point(205, 371);
            this.lciMaxPos.MaxSize = new System.Drawing.Size(0, 35);
            this.lciMaxPos.MinSize = new System.Drawing.Size(1, 30);
            this.lciMaxPos.Name = "lciMaxPos";
            this.lciMaxPos.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
            this.lciMaxPos.Size = new System.Drawing.Size(114, 30);
            this.lciMaxPos.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciMaxPos.Text = "lciMaxPos";
            this.lciMaxPos.TextSize = new System.Drawing.Size(0, 0);
            this.lciMaxPos.TextToControlDistance = 0;
            this.lciMaxPos.TextVisible = false;
            // 
            // lciJogToolbar
            // 
            this.lciJogToolbar.Control = this.jogToolBarControl;
            this.lciJogToolbar.CustomizationFormText = "jogLayoutControlItem";
            this.lciJogToolbar.Location = new System.Drawing.Point(0, 456);
            this.lciJogToolbar.MaxSize = new System.Drawing.Size(0, 175);
            this.lciJogToolbar.MinSize = new System.Drawing.Size(20, 130);
            this.lciJogToolbar.Name = "lciJogToolbar";
            this.lciJogToolbar.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lciJogToolbar.Size = new System.Drawing.Size(319, 151);
            this.lciJogToolbar.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciJogToolbar.Text = "lciJogToolbar";
            this.lciJogToolbar.TextSize = new System.Drawing.Size(0, 0);
            this.lciJogToolbar.TextToControlDistance = 0;
            this.lciJogToolbar.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 282);
            this.emptySpaceItem1.MinSize = new System.Drawing.Size(1, 1);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.emptySpaceItem1.Size = new System.Drawing.Size(319, 89);
            this.emptySpaceItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lcgJogMode
            // 
            this.lcgJogMode.CustomizationFormText = "layoutControlGroup1";
            this.lcgJogMode.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciZPhase,
            this.layoutControlItem2,
            this.layoutControlItem3,
            this.lciBtnModeContinous});
            this.lcgJogMode.Location = new System.Drawing.Point(0, 0);
            this.lcgJogMode.Name = "lcgJogMode";
            this.lcgJogMode.OptionsItemText.TextToControlDistance = 5;
            this.lcgJogMode.Size = new System.Drawing.Size(319, 111);
            this.lcgJogMode.Text = "lcgJogMode";
            this.lcgJogMode.TextVisible = false;
            // 
            // lciZPhase
            // 
            this.lciZPhase.Control = this.btnModeSearchOrigin;
            this.lciZPhase.CustomizationFormText = "layoutControlItem1";
            this.lciZPhase.Location = new System.Drawing.Point(0, 70);
            this.lciZPhase.Name = "lciZPhase";
            this.lciZPhase.Size = new System.Drawing.Size(311, 38);
            this.lciZPhase.Text = "lciZPhase";
            this.lciZPhase.TextSize = new System.Drawing.Size(0, 0);
            this.lciZPhase.TextToControlDistance = 0;
            this.lciZPhase.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.btnModeStep;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 35);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(156, 35);
            this.layoutControlItem2.Text = "layoutControlItem2";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.btnModeLoop;
            this.layoutControlItem3.CustomizationFormText = "layoutControlItem3";
            this.layoutControlItem3.Location = new System.Drawing.Point(156, 35);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 4, 2);
            this.layoutControlItem3.Size = new System.Drawing.Size(155, 35);
            this.layoutControlItem3.Text = "layoutControlItem3";
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextToControlDistance = 0;
            this.layoutControlItem3.TextVisible = false;
            // 
            // lciBtnModeContinous
            // 
            this.lciBtnModeContinous.Control = this.btnModeContinuous;
            this.lciBtnModeContinous.CustomizationFormText = "lciBtnModeContinous";
            this.lciBtnModeContinous.Location = new System.Drawing.Point(0, 0);
            this.lciBtnModeContinous.Name = "lciBtnModeContinous";
            this.lciBtnModeContinous.Size = new System.Drawing.Size(311, 35);
            this.lciBtnModeContinous.Text = "lciBtnModeContinous";
            this.lciBtnModeContinous.TextSize = new System.Drawing.Size(0, 0);
            this.lciBtnModeContinous.TextToControlDistance = 0;
            this.lciBtnModeContinous.TextVisible = false;
            // 
            // lcgConfiguration
            // 
            this.lcgConfiguration.CustomizationFormText = "lcgConfiguration";
            this.lcgConfiguration.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem14,
            this.layoutControlItem13,
            this.layoutControlItem12,
            this.layoutControlItem10,
            this.layoutControlItem11,
            this.layoutControlItem9,
            this.layoutControlItem7,
            this.layoutControlItem8,
            this.layoutControlItem5,
            this.layoutControlItem6,
            this.layoutControlItem4});
            this.lcgConfiguration.Location = new System.Drawing.Point(0, 111);
            this.lcgConfiguration.Name = "lcgConfiguration";
            this.lcgConfiguration.OptionsItemText.TextToControlDistance = 5;
            this.lcgConfiguration.Size = new System.Drawing.Size(319, 171);
            this.lcgConfiguration.Text = "lcgConfiguration";
            this.lcgConfiguration.TextVisible = false;
            // 
            // layoutControlItem14
            // 
            this.layoutControlItem14.Control = this.lblAccelRange;
            this.layoutControlItem14.CustomizationFormText = "layoutControlItem14";
            this.layoutControlItem14.Location = new System.Drawing.Point(100, 159);
            this.layoutControlItem14.Name = "layoutControlItem14";
            this.layoutControlItem14.Size = new System.Drawing.Size(211, 30);
            this.layoutControlItem14.Text = "layoutControlItem14";
            this.layoutControlItem14.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem14.TextToControlDistance = 0;
            this.layoutControlItem14.TextVisible = false;
            // 
            // layoutControlItem13
            // 
            this.layoutControlItem13.Control = this.spinAccelVal;
            this.layoutControlItem13.CustomizationFormText = "layoutControlItem13";
            this.layoutControlItem13.Location = new System.Drawing.Point(0, 159);
            this.layoutControlItem13.Name = "layoutControlItem13";
            this.layoutControlItem13.Size = new System.Drawing.Size(100, 30);
            this.layoutControlItem13.Text = "layoutControlItem13";
            this.layoutControlItem13.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem13.TextToControlDistance = 0;
            this.layoutControlItem13.TextVisible = false;
            // 
            // layoutControlItem12
            // 
            this.layoutControlItem12.Control = this.lblAccelName;
            this.layoutControlItem12.CustomizationFormText = "layoutControlItem12";
            this.layoutControlItem12.Location = new System.Drawing.Point(0, 136);
            this.layoutControlItem12.Name = "layoutControlItem12";
            this.layoutControlItem12.Size = new System.Drawing.Size(311, 23);
            this.layoutControlItem12.Text = "layoutControlItem12";
            this.layoutControlItem12.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem12.TextToControlDistance = 0;
            this.layoutControlItem12.TextVisible = false;
            // 
            // layoutControlItem10
            // 
            this.layoutControlItem10.Control = this.spinJogSpeedVal;
            this.layoutControlItem10.CustomizationFormText = "layoutControlItem10";
            this.layoutControlItem10.Location = new System.Drawing.Point(0, 106);
            this.layoutControlItem10.Name = "layoutControlItem10";
            this.layoutControlItem10.Size = new System.Drawing.Size(100, 30);
            this.layoutControlItem10.Text = "layoutControlItem10";
            this.layoutControlItem10.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem10.TextToControlDistance = 0;
            this.layoutControlItem10.TextVisible = false;
            // 
            // layoutControlItem11
            // 
            this.layoutControlItem11.Control = this.lblJogSpeedRange;
            this.layoutControlItem11.CustomizationFormText = "layoutControlItem11";
            this.layoutControlItem11.Location = new System.Drawing.Point(100, 106);
            this.layoutControlItem11.Name = "layoutControlItem11";
            this.layoutControlItem11.Size = new System.Drawing.Size(211, 30);
            this.layoutControlItem11.Text = "layoutControlItem11";
            this.layoutControlItem11.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem11.TextToControlDistance = 0;
            this.layoutControlItem11.TextVisible = false;
            // 
            // layoutControlItem9
            // 
            this.layoutControlItem9.Control = this.lblJogSpeedName;
            this.layoutControlItem9.CustomizationFormText = "layoutControlItem9";
            this.layoutControlItem9.Location = new System.Drawing.Point(0, 83);
            this.layoutControlItem9.Name = "layoutControlItem9";
            this.layoutControlItem9.Size = new System.Drawing.Size(311, 23);
            this.layoutControlItem9.Text = "layoutControlItem9";
            this.layoutControlItem9.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem9.TextToControlDistance = 0;
            this.layoutControlItem9.TextVisible = false;
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.spinRev;
            this.layoutControlItem7.CustomizationFormText = "layoutControlItem7";
            this.layoutControlItem7.Location = new System.Drawing.Point(0, 53);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(100, 30);
            this.layoutControlItem7.Text = "layoutControlItem7";
            this.layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem7.TextToControlDistance = 0;
            this.layoutControlItem7.TextVisible = false;
            // 
            // layoutControlItem8
            // 
            this.layoutControlItem8.Control = this.lblRevUnits;
            this.layoutControlItem8.CustomizationFormText = "layoutControlItem8";
            this.layoutControlItem8.Location = new System.Drawing.Point(100, 53);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Size = new System.Drawing.Size(211, 30);
            this.layoutControlItem8.Text = "layoutControlItem8";
            this.layoutControlItem8.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem8.TextToControlDistance = 0;
            this.layoutControlItem8.TextVisible = false;
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.spinJogDistVal;
            this.layoutControlItem5.CustomizationFormText = "layoutControlItem5";
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 23);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(100, 30);
            this.layoutControlItem5.Text = "layoutControlItem5";
            this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextToControlDistance = 0;
            this.layoutControlItem5.TextVisible = false;
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.lblJogDistRange;
            this.layoutControlItem6.CustomizationFormText = "layoutControlItem6";
            this.layoutControlItem6.Location = new System.Drawing.Point(100, 23);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(211, 30);
            this.layoutControlItem6.Text = "layoutControlItem6";
            this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem6.TextToControlDistance = 0;
            this.layoutControlItem6.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.lblJogDistName;
            this.layoutControlItem4.CustomizationFormText = "layoutControlItem4";
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(311, 23);
            this.layoutControlItem4.Text = "layoutControlItem4";
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextToControlDistance = 0;
            this.layoutControlItem4.TextVisible = false;
            // 
            // JogConfiguration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lcMain);
            this.DoubleBuffered = true;
            this.Name = "JogConfiguration";
            this.Size = new System.Drawing.Size(323, 612);
            ((System.ComponentModel.ISupportInitialize)(this.lcMain)).EndInit();
            this.lcMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spinAccelVal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinRev.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinJogSpeedVal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCurrentPosition.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinJogDistVal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblMaxPosition.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblMinPosition.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciMinPosVal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciMaxPosVal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCurrentPosVal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTrackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciMinPos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCurrentPos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciMaxPos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciJogToolbar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgJogMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciZPhase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnModeContinous)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgConfiguration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private UnfocussableCheckBox btnModeLoop;
        private UnfocussableRadioButton btnModeContinuous;
        private UnfocussableRadioButton btnModeStep;
        private DevExpress.XtraEditors.LabelControl lblJogDistName;
        private DevExpress.XtraEditors.LabelControl lblJogDistRange;
        private DevExpress.XtraEditors.LabelControl lblAccelRange;
        private DevExpress.XtraEditors.LabelControl lblAccelName;
        private DevExpress.XtraEditors.LabelControl lblJogSpeedRange;
        private DevExpress.XtraEditors.LabelControl lblJogSpeedName;
        private DevExpress.XtraEditors.SpinEdit spinAccelVal;
        private DevExpress.XtraEditors.SpinEdit spinJogSpeedVal;
        private DevExpress.XtraEditors.SpinEdit spinJogDistVal;
        private DevExpress.XtraLayout.LayoutControl lcMain;
        private DevExpress.XtraLayout.LayoutControlGroup lcgMain;
        private DevExpress.XtraEditors.TextEdit lblCurrentPosition;
        private DevExpress.XtraEditors.TextEdit lblMaxPosition;
        private DevExpress.XtraEditors.TextEdit lblMinPosition;
        private DevExpress.XtraLayout.LayoutControlItem lciMinPosVal;
        private DevExpress.XtraLayout.LayoutControlItem lciMaxPosVal;
        private DevExpress.XtraLayout.LayoutControlItem lciCurrentPosVal;
        private NationalInstruments.UI.WindowsForms.Slide trackBar;
        private DevExpress.XtraLayout.LayoutControlItem lciTrackBar;
        private DevExpress.XtraEditors.LabelControl lblMaxPos;
        private DevExpress.XtraEditors.LabelControl lblCurrentPos;
        private DevExpress.XtraEditors.LabelControl lblMinPos;
        private DevExpress.XtraLayout.LayoutControlItem lciMinPos;
        private DevExpress.XtraLayout.LayoutControlItem lciCurrentPos;
        private DevExpress.XtraLayout.LayoutControlItem lciMaxPos;
        private JogToolBar jogToolBarControl;
        private DevExpress.XtraLayout.LayoutControlItem lciJogToolbar;
        private DevExpress.XtraEditors.LabelControl lblRevUnits;
        private DevExpress.XtraEditors.SpinEdit spinRev;
        private UnfocussableRadioButton btnModeSearchOrigin;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.LayoutControlGroup lcgJogMode;
        private DevExpress.XtraLayout.LayoutControlItem lciZPhase;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem lciBtnModeContinous;
        private DevExpress.XtraLayout.LayoutControlGroup lcgConfiguration;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem14;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
    }
}
