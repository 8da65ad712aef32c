namespace Omron.Controls.AutoTune.G5Pages
{
    partial class TuningMonitoringSimple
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridSelectResults = new System.Windows.Forms.DataGridView();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.checkEditSearchOrigin = new DevExpress.XtraEditors.CheckEdit();
            this.lblStartWarning = new DevExpress.XtraEditors.LabelControl();
            this.checkDataTrace = new DevExpress.XtraEditors.CheckEdit();
            this.btnEmergencyStop = new DevExpress.XtraEditors.SimpleButton();
            this.lblWaitingTrigger = new DevExpress.XtraEditors.LabelControl();
            this.arrowPanel2 = new System.Windows.Forms.Panel();
            this.btnStopAutoTune = new DevExpress.XtraEditors.SimpleButton();
            this.arrowPanel3 = new System.Windows.Forms.Panel();
            this.btnStartAutoTune = new DevExpress.XtraEditors.SimpleButton();
            this.arrowPanel1 = new System.Windows.Forms.Panel();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciGridResults = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciBtnStart = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciArrow1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciArrow2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciArrow3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciBtnStop = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lciLblWaitingTrigger = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciCheckDataTrace = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcicheckEditSearchOrigin = new DevExpress.XtraLayout.LayoutControlItem();
            this.animationTimer = new System.Windows.Forms.Timer(this.components);
            this.blinkTimer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridSelectResults)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSearchOrigin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkDataTrace.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciGridResults)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnStart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciArrow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciArrow2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciArrow3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnStop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLblWaitingTrigger)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCheckDataTrace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcicheckEditSearchOrigin)).BeginInit();
            this.SuspendLayout();
            // 
            // TitlePanel
            // 
            this.TitlePanel.CausesValidation = false;
            this.TitlePanel.Size = new System.Drawing.Size(783, 20);
            this.TitlePanel.Visible = false;
            // 
            // ContentPanel
            // 
            this.ContentPanel.Controls.Add(this.layoutControl1);
            this.ContentPanel.Location = new System.Drawing.Point(0, 0);
            this.ContentPanel.Size = new System.Drawing.Size(783, 543);
            // 
            // dataGridSelectResults
            // 
            this.dataGridSelectResults.AllowUserToAddRows = false;
            this.dataGridSelectResults.AllowUserToDeleteRows = false;
            this.dataGridSelectResults.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCellsExceptHeader;
            this.dataGridSelectResults.ColumnHeadersHeight = 4;
            this.dataGridSelectResults.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridSelectResults.ColumnHeadersVisible = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridSelectResults.DefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridSelectResults.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dataGridSelectResults.Location = new System.Drawing.Point(5, 5);
            this.dataGridSelectResults.Name = "dataGridSelectResults";
            this.dataGridSelectResults.RowHeadersWidth = 300;
            this.dataGridSelectResults.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullColumnSelect;
            this.dataGridSelectResults.ShowCellErrors = false;
            this.dataGridSelectResults.ShowRowErrors = false;
            this.dataGridSelectResults.Size = new System.Drawing.Size(431, 214);
            this.dataGridSelectResults.TabIndex = 3;
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomizationMenu = false;
            this.layoutControl1.Controls.Add(this.checkEditSearchOrigin);
            this.layoutControl1.Controls.Add(this.lblStartWarning);
            this.layoutControl1.Controls.Add(this.checkDataTrace);
            this.layoutControl1.Controls.Add(this.btnEmergencyStop);
            this.layoutControl1.Controls.Add(this.lblWaitingTrigger);
            this.layoutControl1.Controls.Add(this.arrowPanel2);
            this.layoutControl1.Controls.Add(this.btnStopAutoTune);
            this.layoutControl1.Controls.Add(this.arrowPanel3);
            this.layoutControl1.Controls.Add(this.dataGridSelectResults);
            this.layoutControl1.Controls.Add(this.btnStartAutoTune);
            this.layoutControl1.Controls.Add(this.arrowPanel1);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(2, 2);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(441, 358);
            this.layoutControl1.TabIndex = 4;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // checkEditSearchOrigin
            // 
            this.checkEditSearchOrigin.Location = new System.Drawing.Point(5, 335);
            this.checkEditSearchOrigin.Name = "checkEditSearchOrigin";
            this.checkEditSearchOrigin.Properties.Caption = "View data trace";
            this.checkEditSearchOrigin.Size = new System.Drawing.Size(431, 18);
            this.checkEditSearchOrigin.StyleController = this.layoutControl1;
            this.checkEditSearchOrigin.TabIndex = 27;
            // 
            // lblStartWarning
            // 
            this.lblStartWarning.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblStartWarning.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.lblStartWarning.Location = new System.Drawing.Point(5, 252);
            this.lblStartWarning.Name = "lblStartWarning";
            this.lblStartWarning.Size = new System.Drawing.Size(63, 13);
            this.lblStartWarning.StyleController = this.layoutControl1;
            this.lblStartWarning.TabIndex = 26;
            this.lblStartWarning.Text = "labelControl2";
            // 
            // checkDataTrace
            // 
            this.checkDataTrace.Location = new System.Drawing.Point(309, 307);
            this.checkDataTrace.Name = "checkDataTrace";
            this.checkDataTrace.Properties.Caption = "View data trace";
            this.checkDataTrace.Size = new System.Drawing.Size(127, 18);
            this.checkDataTrace.StyleController = this.layoutControl1;
            this.checkDataTrace.TabIndex = 25;
            this.checkDataTrace.CheckedChanged += new System.EventHandler(this.CheckDataTrace_CheckedChanged);
            // 
            // btnEmergencyStop
            // 
            this.btnEmergencyStop.Location = new System.Drawing.Point(309, 275);
            this.btnEmergencyStop.Name = "btnEmergencyStop";
            this.btnEmergencyStop.Size = new System.Drawing.Size(127, 22);
            this.btnEmergencyStop.StyleController = this.layoutControl1;
            this.btnEmergencyStop.TabIndex = 24;
            this.btnEmergencyStop.Text = "Emergency Stop";
            this.btnEmergencyStop.Click += new System.EventHandler(this.BtnEmergencyStop_Click);
            // 
            // lblWaitingTrigger
            // 
            this.lblWaitingTrigger.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lblWaitingTrigger.Appearance.Options.UseForeColor = true;
            this.lblWaitingTrigger.Location = new System.Drawing.Point(5, 229);
            this.lblWaitingTrigger.Name = "lblWaitingTrigger";
            this.lblWaitingTrigger.Size = new System.Drawing.Size(63, 13);
            this.lblWaitingTrigger.StyleController = this.layoutControl1;
            this.lblWaitingTrigger.TabIndex = 21;
            this.lblWaitingTrigger.Text = "labelControl1";
            // 
            // arrowPanel2
            // 
            this.arrowPanel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.arrowPanel2.Location = new System.Drawing.Point(91, 275);
            this.arrowPanel2.Name = "arrowPanel2";
            this.arrowPanel2.Size = new System.Drawing.Size(20, 50);
            this.arrowPanel2.TabIndex = 21;
            this.arrowPanel2.Text = "Custom";
            // 
            // btnStopAutoTune
            // 
            this.btnStopAutoTune.Appearance.Options.UseTextOptions = true;
            this.btnStopAutoTune.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnStopAutoTune.Location = new System.Drawing.Point(151, 275);
            this.btnStopAutoTune.Name = "btnStopAutoTune";
            this.btnStopAutoTune.Size = new System.Drawing.Size(45, 40);
            this.btnStopAutoTune.StyleController = this.layoutControl1;
            this.btnStopAutoTune.TabIndex = 19;
            this.btnStopAutoTune.Text = "stop tune";
            this.btnStopAutoTune.Click += new System.EventHandler(this.StopAutoTune_Click);
            // 
            // arrowPanel3
            // 
            this.arrowPanel3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.arrowPanel3.Location = new System.Drawing.Point(121, 275);
            this.arrowPanel3.Name = "arrowPanel3";
            this.arrowPanel3.Size = new System.Drawing.Size(20, 50);
            this.arrowPanel3.TabIndex = 22;
            this.arrowPanel3.Text = "Custom";
            // 
            // btnStartAutoTune
            // 
            this.btnStartAutoTune.Appearance.Options.UseTextOptions = true;
            this.btnStartAutoTune.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnStartAutoTune.Location = new System.Drawing.Point(5, 275);
            this.btnStartAutoTune.Name = "btnStartAutoTune";
            this.btnStartAutoTune.Size = new System.Drawing.Size(46, 40);
            this.btnStartAutoTune.StyleController = this.layoutControl1;
            this.btnStartAutoTune.TabIndex = 18;
            this.btnStartAutoTune.Text = "start autotune";
            this.btnStartAutoTune.Click += new System.EventHandler(this.StartAutoTune_Click);
            // 
            // arrowPanel1
            // 
            this.arrowPanel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.arrowPanel1.Location = new System.Drawing.Point(61, 275);
            this.arrowPanel1.Name = "arrowPanel1";
            this.arrowPanel1.Size = new System.Drawing.Size(20, 50);
            this.arrowPanel1.TabIndex = 20;
            this.arrowPanel1.Text = "Custom";
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciGridResults,
            this.layoutControlGroup2,
            this.lcicheckEditSearchOrigin});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup1.Size = new System.Drawing.Size(441, 358);
            this.layoutControlGroup1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // lciGridResults
            // 
            this.lciGridResults.Control = this.dataGridSelectResults;
            this.lciGridResults.CustomizationFormText = "lciGridResults";
            this.lciGridResults.Location = new System.Drawing.Point(0, 0);
            this.lciGridResults.Name = "lciGridResults";
            this.lciGridResults.Size = new System.Drawing.Size(441, 224);
            this.lciGridResults.Text = "lciGridResults";
            this.lciGridResults.TextSize = new System.Drawing.Size(0, 0);
            this.lciGridResults.TextToControlDistance = 0;
            this.lciGridResults.TextVisible = false;
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.CustomizationFormText = "layoutControlGroup2";
            this.layoutControlGroup2.GroupBordersVisible = false;
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciBtnStart,
            this.lciArrow1,
            this.lciArrow2,
            this.lciArrow3,
            this.lciBtnStop,
            this.emptySpaceItem1,
            this.lciLblWaitingTrigger,
            this.layoutControlItem1,
            this.lciCheckDataTrace,
            this.layoutControlItem2});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 224);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup2.Size = new System.Drawing.Size(441, 106);
            this.layoutControlGroup2.Text = "layoutControlGroup2";
            this.layoutControlGroup2.TextVisible = false;
            // 
            // lciBtnStart
            // 
            this.lciBtnStart.Control = this.btnStartAutoTune;
            this.lciBtnStart.CustomizationFormText = "lciBtnStart";
            this.lciBtnStart.Location = new System.Drawing.Point(0, 46);
            this.lciBtnStart.MaxSize = new System.Drawing.Size(0, 50);
            this.lciBtnStart.MinSize = new System.Drawing.Size(50, 50);
            this.lciBtnStart.Name = "lciBtnStart";
            this.lciBtnStart.Size = new System.Drawing.Size(56, 60);
            this.lciBtnStart.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciBtnStart.Text = "lciBtnStart";
            this.lciBtnStart.TextSize = new System.Drawing.Size(0, 0);
            this.lciBtnStart.TextToControlDistance = 0;
            this.lciBtnStart.TextVisible = false;
            // 
            // lciArrow1
            // 
            this.lciArrow1.Control = this.arrowPanel1;
            this.lciArrow1.CustomizationFormText = "lciArrow1";
            this.lciArrow1.Location = new System.Drawing.Point(56, 46);
            this.lciArrow1.MaxSize = new System.Drawing.Size(30, 0);
            this.lciArrow1.MinSize = new System.Drawing.Size(30, 30);
            this.lciArrow1.Name = "lciArrow1";
            this.lciArrow1.Size = new System.Drawing.Size(30, 60);
            this.lciArrow1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciArrow1.Text = "lciArrow1";
            this.lciArrow1.TextSize = new System.Drawing.Size(0, 0);
            this.lciArrow1.TextToControlDistance = 0;
            this.lciArrow1.TextVisible = false;
            // 
            // lciArrow2
            // 
            this.lciArrow2.Control = this.arrowPanel2;
            this.lciArrow2.CustomizationFormText = "lciArrow2";
            this.lciArrow2.Location = new System.Drawing.Point(86, 46);
            this.lciArrow2.MaxSize = new System.Drawing.Size(30, 0);
            this.lciArrow2.MinSize = new System.Drawing.Size(30, 30);
            this.lciArrow2.Name = "lciArrow2";
            this.lciArrow2.Size = new System.Drawing.Size(30, 60);
            this.lciArrow2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciArrow2.Text = "lciArrow2";
            this.lciArrow2.TextSize = new System.Drawing.Size(0, 0);
            this.lciArrow2.TextToControlDistance = 0;
            this.lciArrow2.TextVisible = false;
            // 
            // lciArrow3
            // 
            this.lciArrow3.Control = this.arrowPanel3;
            this.lciArrow3.CustomizationFormText = "lciArrow3";
            this.lciArrow3.Location = new System.Drawing.Point(116, 46);
            this.lciArrow3.MaxSize = new System.Drawing.Size(30, 0);
            this.lciArrow3.MinSize = new System.Drawing.Size(30, 30);
            this.lciArrow3.Name = "lciArrow3";
            this.lciArrow3.Size = new System.Drawing.Size(30, 60);
            this.lciArrow3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciArrow3.Text = "lciArrow3";
            this.lciArrow3.TextSize = new System.Drawing.Size(0, 0);
            this.lciArrow3.TextToControlDistance = 0;
            this.lciArrow3.TextVisible = false;
            // 
            // lciBtnStop
            // 
            this.lciBtnStop.Control = this.btnStopAutoTune;
            this.lciBtnStop.CustomizationFormText = "lciBtnStop";
            this.lciBtnStop.Location = new System.Drawing.Point(146, 46);
            this.lciBtnStop.MaxSize = new System.Drawing.Size(0, 50);
            this.lciBtnStop.MinSize = new System.Drawing.Size(50, 50);
            this.lciBtnStop.Name = "lciBtnStop";
            this.lciBtnStop.Size = new System.Drawing.Size(55, 60);
            this.lciBtnStop.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciBtnStop.Text = "lciBtnStop";
            this.lciBtnStop.TextSize = new System.Drawing.Size(0, 0);
            this.lciBtnStop.TextToControlDistance = 0;
            this.lciBtnStop.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(201, 46);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(103, 60);
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lciLblWaitingTrigger
            // 
            this.lciLblWaitingTrigger.Control = this.lblWaitingTrigger;
            this.lciLblWaitingTrigger.CustomizationFormText = "layoutControlItem1";
            this.lciLblWaitingTrigger.Location = new System.Drawing.Point(0, 0);
            this.lciLblWaitingTrigger.Name = "lciLblWaitingTrigger";
            this.lciLblWaitingTrigger.Size = new System.Drawing.Size(441, 23);
            this.lciLblWaitingTrigger.Text = "lciLblWaitingTrigger";
            this.lciLblWaitingTrigger.TextSize = new System.Drawing.Size(0, 0);
            this.lciLblWaitingTrigger.TextToControlDistance = 0;
            this.lciLblWaitingTrigger.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.btnEmergencyStop;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(304, 46);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(137, 32);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // lciCheckDataTrace
            // 
            this.lciCheckDataTrace.Control = this.checkDataTrace;
            this.lciCheckDataTrace.CustomizationFormText = "layoutControlItem2";
            this.lciCheckDataTrace.Location = new System.Drawing.Point(304, 78);
            this.lciCheckDataTrace.Name = "lciCheckDataTrace";
            this.lciCheckDataTrace.Size = new System.Drawing.Size(137, 28);
            this.lciCheckDataTrace.Text = "lciCheckDataTrace";
            this.lciCheckDataTrace.TextSize = new System.Drawing.Size(0, 0);
            this.lciCheckDataTrace.TextToControlDistance = 0;
            this.lciCheckDataTrace.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.lblStartWarning;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 23);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(441, 23);
            this.layoutControlItem2.Text = "layoutControlItem2";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            // 
            // lcicheckEditSearchOrigin
            // 
            this.lcicheckEditSearchOrigin.Control = this.checkEditSearchOrigin;
            this.lcicheckEditSearchOrigin.CustomizationFormText = "lcicheckEditSearchOrigin";
            this.lcicheckEditSearchOrigin.Location = new System.Drawing.Point(0, 330);
            this.lcicheckEditSearchOrigin.Name = "lcicheckEditSearchOrigin";
            this.lcicheckEditSearchOrigin.Size = new System.Drawing.Size(441, 28);
            this.lcicheckEditSearchOrigin.Text = "lcicheckEditSearchOrigin";
            this.lcicheckEditSearchOrigin.TextSize = new System.Drawing.Size(0, 0);
            this.lcicheckEditSearchOrigin.TextToControlDistance = 0;
            this.lcicheckEditSearchOrigin.TextVisible = false;
            // 
            // animationTimer
            // 
            this.animationTimer.Interval = 1000;
            this.animationTimer.Tick += new System.EventHandler(this.AnimationTimer_Tick);
            // 
            // blinkTimer
            // 
            this.blinkTimer.Interval = 1000;
            this.blinkTimer.Tick += new System.EventHandler(this.BlinkTimer_Tick);
            // 
            // TuningMonitoringSimple
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "TuningMonitoringSimple";
            this.Size = new System.Drawing.Size(445, 383);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridSelectResults)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSearchOrigin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkDataTrace.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciGridResults)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnStart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciArrow1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciArrow2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciArrow3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnStop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLblWaitingTrigger)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCheckDataTrace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcicheckEditSearchOrigin)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.DataGridView dataGridSelectResults;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem lciGridResults;
        private System.Windows.Forms.Panel arrowPanel2;
        private DevExpress.XtraEditors.SimpleButton btnStartAutoTune;
        private System.Windows.Forms.Panel arrowPanel1;
        private System.Windows.Forms.Panel arrowPanel3;
        private DevExpress.XtraEditors.SimpleButton btnStopAutoTune;
        private DevExpress.XtraLayout.LayoutControlItem lciBtnStart;
        private DevExpress.XtraLayout.LayoutControlItem lciArrow1;
        private DevExpress.XtraLayout.LayoutControlItem lciArrow2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.LayoutControlItem lciArrow3;
        private DevExpress.XtraLayout.LayoutControlItem lciBtnStop;
        private DevExpress.XtraEditors.LabelControl lblWaitingTrigger;
        private DevExpress.XtraLayout.LayoutControlItem lciLblWaitingTrigger;
        private System.Windows.Forms.Timer animationTimer;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraEditors.SimpleButton btnEmergencyStop;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraEditors.CheckEdit checkDataTrace;
        private DevExpress.XtraLayout.LayoutControlItem lciCheckDataTrace;
        private System.Windows.Forms.Timer blinkTimer;
        private DevExpress.XtraEditors.LabelControl lblStartWarning;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraEditors.CheckEdit checkEditSearchOrigin;
        private DevExpress.XtraLayout.LayoutControlItem lcicheckEditSearchOrigin;


    }
}
