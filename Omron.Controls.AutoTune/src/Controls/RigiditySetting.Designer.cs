namespace Omron.Controls.AutoTune.Controls
{
    public partial class RigiditySetting
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private DevExpress.XtraEditors.LabelControl lblRigidityTitle;
        private DevExpress.XtraEditors.HyperLinkEdit lblLowRigidity;
        private BarChart rigidityMeter;
        private DevExpress.XtraEditors.CheckEdit checkEnableFilter;
        private DevExpress.XtraEditors.HyperLinkEdit lblHighRigidity;
        private System.Windows.Forms.LinkLabel lblPn003Name;
        private DevExpress.XtraEditors.CheckEdit checkAutoOscillation;
        private DevExpress.XtraEditors.SpinEdit stiffnessSpin;
        private DevExpress.XtraEditors.SpinEdit oscillationDetectSpin;
        private System.Windows.Forms.LinkLabel lblOscillationDetect;
        private System.Windows.Forms.LinkLabel lblAutoOscillation;
        private System.Windows.Forms.LinkLabel lblEnableFilter;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem lciRigidityMeter;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraLayout.LayoutControlItem lciPn003Name;
        private DevExpress.XtraLayout.LayoutControlItem lciStiffnessSpin;
        private DevExpress.XtraLayout.LayoutControlItem lciLblOscillationDetect;
        private DevExpress.XtraLayout.LayoutControlItem lciOscillationDetectSpin;
        private DevExpress.XtraLayout.LayoutControlItem lciCheckAutoOscillation;
        private DevExpress.XtraLayout.LayoutControlItem lciLblAutoOscillation;
        private DevExpress.XtraLayout.LayoutControlItem lciCheckEnableFilter;
        private DevExpress.XtraLayout.LayoutControlItem lciLblEnableFilter;
        private NationalInstruments.UI.WindowsForms.Slide trackBar;
        private DevExpress.XtraLayout.LayoutControlItem lciPeakTrackBar;
        private DevExpress.XtraLayout.LayoutControlGroup lcgRigidityGraph;
        private DevExpress.XtraLayout.LayoutControlGroup lcgRigidityParams;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraEditors.LabelControl lblPeak;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblEnableFilter = new System.Windows.Forms.LinkLabel();
            this.lblAutoOscillation = new System.Windows.Forms.LinkLabel();
            this.oscillationDetectSpin = new DevExpress.XtraEditors.SpinEdit();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.lblPeak = new DevExpress.XtraEditors.LabelControl();
            this.trackBar = new NationalInstruments.UI.WindowsForms.Slide();
            this.rigidityMeter = new BarChart();
            this.lblLowRigidity = new DevExpress.XtraEditors.HyperLinkEdit();
            this.lblHighRigidity = new DevExpress.XtraEditors.HyperLinkEdit();
            this.lblRigidityTitle = new DevExpress.XtraEditors.LabelControl();
            this.checkEnableFilter = new DevExpress.XtraEditors.CheckEdit();
            this.stiffnessSpin = new DevExpress.XtraEditors.SpinEdit();
            this.checkAutoOscillation = new DevExpress.XtraEditors.CheckEdit();
            this.lblOscillationDetect = new System.Windows.Forms.LinkLabel();
            this.lblPn003Name = new System.Windows.Forms.LinkLabel();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcgRigidityGraph = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciPeakTrackBar = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciRigidityMeter = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcgRigidityParams = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciPn003Name = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciLblOscillationDetect = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciLblAutoOscillation = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciLblEnableFilter = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciCheckEnableFilter = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciCheckAutoOscillation = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciStiffnessSpin = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciOscillationDetectSpin = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.oscillationDetectSpin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblLowRigidity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblHighRigidity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEnableFilter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stiffnessSpin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkAutoOscillation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgRigidityGraph)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciPeakTrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciRigidityMeter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgRigidityParams)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciPn003Name)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLblOscillationDetect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLblAutoOscillation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLblEnableFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCheckEnableFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCheckAutoOscillation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciStiffnessSpin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciOscillationDetectSpin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            this.SuspendLayout();

            // lblEnableFilter
            this.lblEnableFilter.BackColor = System.Drawing.Color.Transparent;
            this.lblEnableFilter.Location = new System.Drawing.Point(363, 133);
            this.lblEnableFilter.Name = "lblEnableFilter";
            this.lblEnableFilter.Size = new System.Drawing.Size(326, 28);
            this.lblEnableFilter.TabIndex = 26;
            this.lblEnableFilter.TabStop = true;
            this.lblEnableFilter.Text = "linkLabel1";
            this.lblEnableFilter.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LblEnableFilter_LinkClicked);

            // lblAutoOscillation
            this.lblAutoOscillation.BackColor = System.Drawing.Color.Transparent;
            this.lblAutoOscillation.Location = new System.Drawing.Point(363, 110);
            this.lblAutoOscillation.Name = "lblAutoOscillation";
            this.lblAutoOscillation.Size = new System.Drawing.Size(326, 20);
            this.lblAutoOscillation.TabIndex = 25;
            this.lblAutoOscillation.TabStop = true;
            this.lblAutoOscillation.Text = "linkLabel1";
            this.lblAutoOscillation.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LblAutoOscillation_LinkClicked);

            // oscillationDetectSpin
            this.oscillationDetectSpin.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.oscillationDetectSpin.Location = new System.Drawing.Point(547, 81);
            this.oscillationDetectSpin.Name = "oscillationDetectSpin";
            this.oscillationDetectSpin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            this.oscillationDetectSpin.Properties.Mask.EditMask = "f0";
            this.oscillationDetectSpin.Size = new System.Drawing.Size(141, 20);
            this.oscillationDetectSpin.StyleController = this.layoutControl1;
            this.oscillationDetectSpin.TabIndex = 24;
            this.oscillationDetectSpin.EditValueChanged += new System.EventHandler(this.OscillationDetectSpin_EditValueChanged);

            // layoutControl1
            this.layoutControl1.AllowCustomizationMenu = false;
            this.layoutControl1.Controls.Add(this.lblPeak);
            this.layoutControl1.Controls.Add(this.trackBar);
            this.layoutControl1.Controls.Add(this.rigidityMeter);
            this.layoutControl1.Controls.Add(this.lblLowRigidity);
            this.layoutControl1.Controls.Add(this.lblHighRigidity);
            this.layoutControl1.Controls.Add(this.lblRigidityTitle);
            this.layoutControl1.Controls.Add(this.lblEnableFilter);
            this.layoutControl1.Controls.Add(this.checkEnableFilter);
            this.layoutControl1.Controls.Add(this.lblAutoOscillation);
            this.layoutControl1.Controls.Add(this.stiffnessSpin);
            this.layoutControl1.Controls.Add(this.oscillationDetectSpin);
            this.layoutControl1.Controls.Add(this.checkAutoOscillation);
            this.layoutControl1.Controls.Add(this.lblOscillationDetect);
            this.layoutControl1.Controls.Add(this.lblPn003Name);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(712, 324);
            this.layoutControl1.TabIndex = 9;
            this.layoutControl1.Text = "layoutControl1";

            // lblPeak
            this.lblPeak.Appearance.Options.UseTextOptions = true;
            this.lblPeak.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lblPeak.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblPeak.Location = new System.Drawing.Point(24, 265);
            this.lblPeak.Name = "lblPeak";
            this.lblPeak.Size = new System.Drawing.Size(279, 13);
            this.lblPeak.StyleController = this.layoutControl1;
            this.lblPeak.TabIndex = 27;
            this.lblPeak.Text = "labelControl1";

            // trackBar
            this.trackBar.AutoDivisionSpacing = false;
            this.trackBar.Caption = "Peak rigidity";
            this.trackBar.CaptionBackColor = System.Drawing.Color.Transparent;
            this.trackBar.CaptionForeColor = System.Drawing.Color.Black;
            this.trackBar.CaptionPosition = NationalInstruments.UI.CaptionPosition.Top;
            this.trackBar.CaptionVisible = false;
            this.trackBar.CoercionMode = NationalInstruments.UI.NumericCoercionMode.ToDivisions;
            this.trackBar.Enabled = false;
            this.trackBar.FillBackColor = System.Drawing.Color.Transparent;
            this.trackBar.FillMode = NationalInstruments.UI.NumericFillMode.None;
            this.trackBar.ImmediateUpdates = true;
            this.trackBar.InteractionMode = default(NationalInstruments.UI.LinearNumericPointerInteractionModes);
            this.trackBar.Location = new System.Drawing.Point(22, 228);
            this.trackBar.MajorDivisions.Interval = 1D;
            this.trackBar.MajorDivisions.LabelForeColor = System.Drawing.Color.Black;
            this.trackBar.MajorDivisions.LabelVisible = false;
            this.trackBar.MajorDivisions.TickLength = 2F;
            this.trackBar.MajorDivisions.TickVisible = false;
            this.trackBar.Margin = new System.Windows.Forms.Padding(0);
            this.trackBar.MinorDivisions.TickVisible = false;
            this.trackBar.Name = "trackBar";
            this.trackBar.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.trackBar.PointerColor = System.Drawing.Color.Red;
            this.trackBar.Range = new NationalInstruments.UI.Range(0D, 33D);
            this.trackBar.ScalePosition = NationalInstruments.UI.NumericScalePosition.Bottom;
            this.trackBar.Size = new System.Drawing.Size(283, 35);
            this.trackBar.SlideStyle = NationalInstruments.UI.SlideStyle.RaisedWithRoundedGrip;
            this.trackBar.TabIndex = 10;
            this.trackBar.ToolTipFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.Numeric, "F0");
            this.trackBar.UseWaitCursor = true;

            // rigidityMeter
            this.rigidityMeter.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.rigidityMeter.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.rigidityMeter.CurrentValue = 0;
            this.rigidityMeter.Location = new System.Drawing.Point(24, 41);
            this.rigidityMeter.Name = "rigidityMeter";
            this.rigidityMeter.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.rigidityMeter.Size = new System.Drawing.Size(279, 185);
            this.rigidityMeter.TabIndex = 8;

            // lblLowRigidity
            this.lblLowRigidity.EditValue = "low rigidity";
            this.lblLowRigidity.Location = new System.Drawing.Point(24, 282);
            this.lblLowRigidity.Name = "lblLowRigidity";
            this.lblLowRigidity.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.lblLowRigidity.Properties.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.lblLowRigidity.Properties.Appearance.Options.UseBackColor = true;
            this.lblLowRigidity.Properties.Appearance.Options.UseForeColor = true;
            this.lblLowRigidity.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblLowRigidity.Size = new System.Drawing.Size(132, 18);
            this.lblLowRigidity.StyleController = this.layoutControl1;
            this.lblLowRigidity.TabIndex = 16;
            this.lblLowRigidity.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.LblLowRigidity_LinkClicked);

            // lblHighRigidity
            this.lblHighRigidity.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lblHighRigidity.EditValue = "high rigidity";
            this.lblHighRigidity.Location = new System.Drawing.Point(160, 282);
            this.lblHighRigidity.Name = "lblHighRigidity";
            this.lblHighRigidity.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.lblHighRigidity.Properties.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.lblHighRigidity.Properties.Appearance.Options.UseBackColor = true;
            this.lblHighRigidity.Properties.Appearance.Options.UseForeColor = true;
            this.lblHighRigidity.Properties.Appearance.Options.UseTextOptions = true;
            this.lblHighRigidity.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lblHighRigidity.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblHighRigidity.Size = new System.Drawing.Size(143, 18);
            this.lblHighRigidity.StyleController = this.layoutControl1;
            this.lblHighRigidity.TabIndex = 17;
            this.lblHighRigidity.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.LblHighRigidity_LinkClicked);

            // lblRigidityTitle
            this.lblRigidityTitle.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblRigidityTitle.Location = new System.Drawing.Point(12, 12);
            this.lblRigidityTitle.Name = "lblRigidityTitle";
            this.lblRigidityTitle.Size = new System.Drawing.Size(688, 13);
            this.lblRigidityTitle.StyleController = this.layoutControl1;
            this.lblRigidityTitle.TabIndex = 17;
            this.lblRigidityTitle.Text = "Pn003 Rigidity Setting";

            // checkEnableFilter
            this.checkEnableFilter.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.checkEnableFilter.AutoSizeInLayoutControl = true;
            this.checkEnableFilter.Location = new System.Drawing.Point(334, 134);
            this.checkEnableFilter.Name = "checkEnableFilter";
            this.checkEnableFilter.Properties.Caption = string.Empty;
            this.checkEnableFilter.Size = new System.Drawing.Size(23, 19);
            this.checkEnableFilter.StyleController = this.layoutControl1;
            this.checkEnableFilter.TabIndex = 22;
            this.checkEnableFilter.CheckedChanged += new System.EventHandler(this.CheckEnableFilter_CheckedChanged);

            // stiffnessSpin
            this.stiffnessSpin.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.stiffnessSpin.Location = new System.Drawing.Point(547, 41);
            this.stiffnessSpin.Name = "stiffnessSpin";
            this.stiffnessSpin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            this.stiffnessSpin.Properties.Mask.EditMask = "f0";
            this.stiffnessSpin.Size = new System.Drawing.Size(141, 20);
            this.stiffnessSpin.StyleController = this.layoutControl1;
            this.stiffnessSpin.TabIndex = 13;
            this.stiffnessSpin.ValueChanged += new System.EventHandler(this.StiffnessSpin_ValueChanged);

            // checkAutoOscillation
            this.checkAutoOscillation.AutoSizeInLayoutControl = true;
            this.checkAutoOscillation.Location = new System.Drawing.Point(334, 111);
            this.checkAutoOscillation.Margin = new System.Windows.Forms.Padding(1);
            this.checkAutoOscillation.Name = "checkAutoOscillation";
            this.checkAutoOscillation.Properties.Caption = string.Empty;
            this.checkAutoOscillation.Size = new System.Drawing.Size(23, 19);
            this.checkAutoOscillation.StyleController = this.layoutControl1;
            this.checkAutoOscillation.TabIndex = 21;
            this.checkAutoOscillation.CheckedChanged += new System.EventHandler(this.CheckAutoOscillation_CheckedChanged);

            // lblOscillationDetect
            this.lblOscillationDetect.BackColor = System.Drawing.Color.Transparent;
            this.lblOscillationDetect.Location = new System.Drawing.Point(331, 81);
            this.lblOscillationDetect.Name = "lblOscillationDetect";
            this.lblOscillationDetect.Size = new System.Drawing.Size(212, 26);
            this.lblOscillationDetect.TabIndex = 23;
            this.lblOscillationDetect.TabStop = true;
            this.lblOscillationDetect.Text = "Oscillation detect level";
            this.lblOscillationDetect.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LblOscillationDetect_LinkClicked);

            // lblPn003Name
            this.lblPn003Name.BackColor = System.Drawing.Color.Transparent;
            this.lblPn003Name.Location = new System.Drawing.Point(331, 41);
            this.lblPn003Name.Name = "lblPn003Name";
            this.lblPn003Name.Size = new System.Drawing.Size(212, 36);
            this.lblPn003Name.TabIndex = 20;
            this.lblPn003Name.TabStop = true;
            this.lblPn003Name.Text = "Pn003 Rigidity Setting\r\nline 2";
            this.lblPn003Name.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LblPn003Name_LinkClicked);

            // layoutControlGroup1
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { this.layoutControlItem8, this.lcgRigidityGraph, this.lcgRigidityParams });
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup1.Size = new System.Drawing.Size(712, 324);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;

            // layoutControlItem8
            this.layoutControlItem8.Control = this.lblRigidityTitle;
            this.layoutControlItem8.CustomizationFormText = "layoutControlItem8";
            this.layoutControlItem8.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Size = new System.Drawing.Size(692, 17);
            this.layoutControlItem8.Text = "layoutControlItem8";
            this.layoutControlItem8.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem8.TextToControlDistance = 0;
            this.layoutControlItem8.TextVisible = false;

            // lcgRigidityGraph
            this.lcgRigidityGraph.CustomizationFormText = "lcgRigidityGraph";
            this.lcgRigidityGraph.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { this.lciPeakTrackBar, this.lciRigidityMeter, this.layoutControlItem7, this.layoutControlItem6, this.layoutControlItem1 });
            this.lcgRigidityGraph.Location = new System.Drawing.Point(0, 17);
            this.lcgRigidityGraph.Name = "lcgRigidityGraph";
            this.lcgRigidityGraph.OptionsItemText.TextToControlDistance = 5;
            this.lcgRigidityGraph.Size = new System.Drawing.Size(307, 287);
            this.lcgRigidityGraph.Text = "lcgRigidityGraph";
            this.lcgRigidityGraph.TextVisible = false;

            // lciPeakTrackBar
            this.lciPeakTrackBar.Control = this.trackBar;
            this.lciPeakTrackBar.CustomizationFormText = "lciPeakTrackBar";
            this.lciPeakTrackBar.Location = new System.Drawing.Point(0, 189);
            this.lciPeakTrackBar.MaxSize = new System.Drawing.Size(0, 35);
            this.lciPeakTrackBar.MinSize = new System.Drawing.Size(102, 35);
            this.lciPeakTrackBar.Name = "lciPeakTrackBar";
            this.lciPeakTrackBar.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lciPeakTrackBar.Size = new System.Drawing.Size(283, 35);
            this.lciPeakTrackBar.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciPeakTrackBar.Text = "lciPeakTrackBar";
            this.lciPeakTrackBar.TextSize = new System.Drawing.Size(0, 0);
            this.lciPeakTrackBar.TextToControlDistance = 0;
            this.lciPeakTrackBar.TextVisible = false;

            // lciRigidityMeter
            this.lciRigidityMeter.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lciRigidityMeter.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lciRigidityMeter.Control = this.rigidityMeter;
            this.lciRigidityMeter.CustomizationFormText = "layoutControlItem2";
            this.lciRigidityMeter.Location = new System.Drawing.Point(0, 0);
            this.lciRigidityMeter.MaxSize = new System.Drawing.Size(300, 0);
            this.lciRigidityMeter.MinSize = new System.Drawing.Size(100, 50);
            this.lciRigidityMeter.Name = "lciRigidityMeter";
            this.lciRigidityMeter.Size = new System.Drawing.Size(283, 189);
            this.lciRigidityMeter.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciRigidityMeter.Text = "lciRigidityMeter";
            this.lciRigidityMeter.TextLocation = DevExpress.Utils.Locations.Right;
            this.lciRigidityMeter.TextSize = new System.Drawing.Size(0, 0);
            this.lciRigidityMeter.TextToControlDistance = 0;
            this.lciRigidityMeter.TextVisible = false;

            // layoutControlItem7
            this.layoutControlItem7.Control = this.lblHighRigidity;
            this.layoutControlItem7.CustomizationFormText = "layoutControlItem7";
            this.layoutControlItem7.Location = new System.Drawing.Point(136, 241);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(147, 22);
            this.layoutControlItem7.Text = "layoutControlItem7";
            this.layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem7.TextToControlDistance = 0;
            this.layoutControlItem7.TextVisible = false;

            // layoutControlItem6
            this.layoutControlItem6.Control = this.lblLowRigidity;
            this.layoutControlItem6.CustomizationFormText = "layoutControlItem6";
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 241);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(136, 22);
            this.layoutControlItem6.Text = "layoutControlItem6";
            this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem6.TextToControlDistance = 0;
            this.layoutControlItem6.TextVisible = false;

            // layoutControlItem1
            this.layoutControlItem1.Control = this.lblPeak;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 224);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(283, 17);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;

            // lcgRigidityParams
            this.lcgRigidityParams.CustomizationFormText = "lcgRigidityParams";
            this.lcgRigidityParams.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { this.lciPn003Name, this.lciLblOscillationDetect, this.lciLblAutoOscillation, this.lciLblEnableFilter, this.lciCheckEnableFilter, this.lciCheckAutoOscillation, this.lciStiffnessSpin, this.lciOscillationDetectSpin, this.emptySpaceItem2 });
            this.lcgRigidityParams.Location = new System.Drawing.Point(307, 17);
            this.lcgRigidityParams.Name = "lcgRigidityParams";
            this.lcgRigidityParams.OptionsItemText.TextToControlDistance = 5;
            this.lcgRigidityParams.Size = new System.Drawing.Size(385, 287);
            this.lcgRigidityParams.Text = "lcgRigidityParams";
            this.lcgRigidityParams.TextVisible = false;

            // lciPn003Name
            this.lciPn003Name.Control = this.lblPn003Name;
            this.lciPn003Name.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.lciPn003Name.CustomizationFormText = "layoutControlItem9";
            this.lciPn003Name.Location = new System.Drawing.Point(0, 0);
            this.lciPn003Name.MaxSize = new System.Drawing.Size(0, 50);
            this.lciPn003Name.MinSize = new System.Drawing.Size(30, 40);
            this.lciPn003Name.Name = "lciPn003Name";
            this.lciPn003Name.Size = new System.Drawing.Size(216, 40);
            this.lciPn003Name.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciPn003Name.Text = "lciPn003Name";
            this.lciPn003Name.TextSize = new System.Drawing.Size(0, 0);
            this.lciPn003Name.TextToControlDistance = 0;
            this.lciPn003Name.TextVisible = false;

            // lciLblOscillationDetect
            this.lciLblOscillationDetect.Control = this.lblOscillationDetect;
            this.lciLblOscillationDetect.CustomizationFormText = "layoutControlItem1";
            this.lciLblOscillationDetect.Location = new System.Drawing.Point(0, 40);
            this.lciLblOscillationDetect.MaxSize = new System.Drawing.Size(0, 30);
            this.lciLblOscillationDetect.MinSize = new System.Drawing.Size(22, 30);
            this.lciLblOscillationDetect.Name = "lciLblOscillationDetect";
            this.lciLblOscillationDetect.Size = new System.Drawing.Size(216, 30);
            this.lciLblOscillationDetect.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciLblOscillationDetect.Text = "lciLblOscillationDetect";
            this.lciLblOscillationDetect.TextSize = new System.Drawing.Size(0, 0);
            this.lciLblOscillationDetect.TextToControlDistance = 0;
            this.lciLblOscillationDetect.TextVisible = false;

            // lciLblAutoOscillation
            this.lciLblAutoOscillation.Control = this.lblAutoOscillation;
            this.lciLblAutoOscillation.CustomizationFormText = "layoutControlItem4";
            this.lciLblAutoOscillation.Location = new System.Drawing.Point(33, 70);
            this.lciLblAutoOscillation.Name = "lciLblAutoOscillation";
            this.lciLblAutoOscillation.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
            this.lciLblAutoOscillation.Size = new System.Drawing.Size(328, 23);
            this.lciLblAutoOscillation.Text = "lciLblAutoOscillation";
            this.lciLblAutoOscillation.TextSize = new System.Drawing.Size(0, 0);
            this.lciLblAutoOscillation.TextToControlDistance = 0;
            this.lciLblAutoOscillation.TextVisible = false;

            // lciLblEnableFilter
            this.lciLblEnableFilter.Control = this.lblEnableFilter;
            this.lciLblEnableFilter.CustomizationFormText = "layoutControlItem5";
            this.lciLblEnableFilter.Location = new System.Drawing.Point(33, 93);
            this.lciLblEnableFilter.MaxSize = new System.Drawing.Size(0, 30);
            this.lciLblEnableFilter.MinSize = new System.Drawing.Size(22, 30);
            this.lciLblEnableFilter.Name = "lciLblEnableFilter";
            this.lciLblEnableFilter.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
            this.lciLblEnableFilter.Size = new System.Drawing.Size(328, 30);
            this.lciLblEnableFilter.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciLblEnableFilter.Text = "lciLblEnableFilter";
            this.lciLblEnableFilter.TextSize = new System.Drawing.Size(0, 0);
            this.lciLblEnableFilter.TextToControlDistance = 0;
            this.lciLblEnableFilter.TextVisible = false;

            // lciCheckEnableFilter
            this.lciCheckEnableFilter.Control = this.checkEnableFilter;
            this.lciCheckEnableFilter.CustomizationFormText = "layoutControlItem12";
            this.lciCheckEnableFilter.Location = new System.Drawing.Point(0, 93);
            this.lciCheckEnableFilter.Name = "lciCheckEnableFilter";
            this.lciCheckEnableFilter.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 2, 2);
            this.lciCheckEnableFilter.Size = new System.Drawing.Size(33, 30);
            this.lciCheckEnableFilter.Text = "lciCheckEnableFilter";
            this.lciCheckEnableFilter.TextSize = new System.Drawing.Size(0, 0);
            this.lciCheckEnableFilter.TextToControlDistance = 0;
            this.lciCheckEnableFilter.TextVisible = false;

            // lciCheckAutoOscillation
            this.lciCheckAutoOscillation.Control = this.checkAutoOscillation;
            this.lciCheckAutoOscillation.CustomizationFormText = "layoutControlItem11";
            this.lciCheckAutoOscillation.Location = new System.Drawing.Point(0, 70);
            this.lciCheckAutoOscillation.Name = "lciCheckAutoOscillation";
            this.lciCheckAutoOscillation.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 2, 2);
            this.lciCheckAutoOscillation.Size = new System.Drawing.Size(33, 23);
            this.lciCheckAutoOscillation.Text = "lciCheckAutoOscillation";
            this.lciCheckAutoOscillation.TextSize = new System.Drawing.Size(0, 0);
            this.lciCheckAutoOscillation.TextToControlDistance = 0;
            this.lciCheckAutoOscillation.TextVisible = false;

            // lciStiffnessSpin
            this.lciStiffnessSpin.Control = this.stiffnessSpin;
            this.lciStiffnessSpin.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.lciStiffnessSpin.CustomizationFormText = "layoutControlItem10";
            this.lciStiffnessSpin.Location = new System.Drawing.Point(216, 0);
            this.lciStiffnessSpin.Name = "lciStiffnessSpin";
            this.lciStiffnessSpin.Size = new System.Drawing.Size(145, 40);
            this.lciStiffnessSpin.Text = "lciStiffnessSpin";
            this.lciStiffnessSpin.TextSize = new System.Drawing.Size(0, 0);
            this.lciStiffnessSpin.TextToControlDistance = 0;
            this.lciStiffnessSpin.TextVisible = false;

            // lciOscillationDetectSpin
            this.lciOscillationDetectSpin.Control = this.oscillationDetectSpin;
            this.lciOscillationDetectSpin.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.lciOscillationDetectSpin.CustomizationFormText = "layoutControlItem3";
            this.lciOscillationDetectSpin.Location = new System.Drawing.Point(216, 40);
            this.lciOscillationDetectSpin.Name = "lciOscillationDetectSpin";
            this.lciOscillationDetectSpin.Size = new System.Drawing.Size(145, 30);
            this.lciOscillationDetectSpin.Text = "lciOscillationDetectSpin";
            this.lciOscillationDetectSpin.TextSize = new System.Drawing.Size(0, 0);
            this.lciOscillationDetectSpin.TextToControlDistance = 0;
            this.lciOscillationDetectSpin.TextVisible = false;

            // emptySpaceItem2
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 123);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(361, 140);
            this.emptySpaceItem2.Text = "emptySpaceItem2";
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);

            // RigiditySetting
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Name = "RigiditySetting";
            this.Size = new System.Drawing.Size(712, 324);
            ((System.ComponentModel.ISupportInitialize)(this.oscillationDetectSpin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblLowRigidity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblHighRigidity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEnableFilter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stiffnessSpin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkAutoOscillation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgRigidityGraph)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciPeakTrackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciRigidityMeter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgRigidityParams)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciPn003Name)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLblOscillationDetect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLblAutoOscillation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLblEnableFilter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCheckEnableFilter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCheckAutoOscillation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciStiffnessSpin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciOscillationDetectSpin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
