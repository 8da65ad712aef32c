namespace Omron.Controls.AutoTune.Controls
{
    partial class MonitoringResultsGraph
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MonitoringResultsGraph));
            this.lblTUN10 = new DevExpress.XtraEditors.LabelControl();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.showHintsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tipTUN08 = new DevExpress.XtraEditors.LabelControl();
            this.tipTUN14 = new DevExpress.XtraEditors.LabelControl();
            this.tipTUN03 = new DevExpress.XtraEditors.LabelControl();
            this.tipTUN12 = new DevExpress.XtraEditors.LabelControl();
            this.lblTime = new DevExpress.XtraEditors.LabelControl();
            this.tipTUN09 = new DevExpress.XtraEditors.LabelControl();
            this.tipTUN02 = new DevExpress.XtraEditors.LabelControl();
            this.tipTUN07 = new DevExpress.XtraEditors.LabelControl();
            this.tipTUN04 = new DevExpress.XtraEditors.LabelControl();
            this.tipTUN13 = new DevExpress.XtraEditors.LabelControl();
            this.tipTUN11 = new DevExpress.XtraEditors.LabelControl();
            this.tipTUN15 = new DevExpress.XtraEditors.LabelControl();
            this.tipTUN10 = new DevExpress.XtraEditors.LabelControl();
            this.lblTUN12 = new DevExpress.XtraEditors.LabelControl();
            this.lblTUN08 = new DevExpress.XtraEditors.LabelControl();
            this.lblTUN03 = new DevExpress.XtraEditors.LabelControl();
            this.lblTUN14 = new DevExpress.XtraEditors.LabelControl();
            this.lblTUN11 = new DevExpress.XtraEditors.LabelControl();
            this.lblTUN15 = new DevExpress.XtraEditors.LabelControl();
            this.lblTUN13 = new DevExpress.XtraEditors.LabelControl();
            this.lblTUN04 = new DevExpress.XtraEditors.LabelControl();
            this.lblTUN09 = new DevExpress.XtraEditors.LabelControl();
            this.lblTUN02 = new DevExpress.XtraEditors.LabelControl();
            this.lblTUN07 = new DevExpress.XtraEditors.LabelControl();
            this.pictureContainer = new System.Windows.Forms.Panel();
            this.tipTUN06 = new DevExpress.XtraEditors.LabelControl();
            this.lblTUN06 = new DevExpress.XtraEditors.LabelControl();
            this.tipTUN05 = new DevExpress.XtraEditors.LabelControl();
            this.lblTUN05 = new DevExpress.XtraEditors.LabelControl();
            this.tipTUN01 = new DevExpress.XtraEditors.LabelControl();
            this.lblTUN01 = new DevExpress.XtraEditors.LabelControl();
            this.tabControl = new DevExpress.XtraTab.XtraTabControl();
            this.tabPageDelta = new DevExpress.XtraTab.XtraTabPage();
            this.deltaMonitor = new Omron.Controls.AutoTune.Controls.DeltaMonitor();
            this.tabPageConfigure = new DevExpress.XtraTab.XtraTabPage();
            this.configureMonitor = new Omron.Controls.AutoTune.Controls.MonitoringConfiguration();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.pictureContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tabPageDelta.SuspendLayout();
            this.tabPageConfigure.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTUN10
            // 
            this.lblTUN10.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblTUN10.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.lblTUN10.Location = new System.Drawing.Point(190, 34);
            this.lblTUN10.MaximumSize = new System.Drawing.Size(50, 15);
            this.lblTUN10.MinimumSize = new System.Drawing.Size(15, 15);
            this.lblTUN10.Name = "lblTUN10";
            this.lblTUN10.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.lblTUN10.Size = new System.Drawing.Size(15, 15);
            this.lblTUN10.TabIndex = 2;
            this.lblTUN10.Text = "lblTUN10";
            this.lblTUN10.ToolTip = "Motor speed (MAX)[r/min]";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.BackgroundImage")));
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox1.ContextMenuStrip = this.contextMenuStrip1;
            this.pictureBox1.Location = new System.Drawing.Point(6, 34);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(633, 330);
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showHintsToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(135, 26);
            this.contextMenuStrip1.Opened += new System.EventHandler(this.ContextMenuStrip1_Opened);
            // 
            // showHintsToolStripMenuItem
            // 
            this.showHintsToolStripMenuItem.CheckOnClick = true;
            this.showHintsToolStripMenuItem.Name = "showHintsToolStripMenuItem";
            this.showHintsToolStripMenuItem.Size = new System.Drawing.Size(134, 22);
            this.showHintsToolStripMenuItem.Text = "Show Hints";
            this.showHintsToolStripMenuItem.Click += new System.EventHandler(this.ShowHintsToolStripMenuItem_Click);
            // 
            // tipTUN08
            // 
            this.tipTUN08.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.tipTUN08.Location = new System.Drawing.Point(111, 14);
            this.tipTUN08.Name = "tipTUN08";
            this.tipTUN08.Size = new System.Drawing.Size(69, 39);
            this.tipTUN08.TabIndex = 4;
            this.tipTUN08.Text = "Instructed speed (MAX)[r/min]";
            // 
            // tipTUN14
            // 
            this.tipTUN14.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.tipTUN14.Location = new System.Drawing.Point(436, 22);
            this.tipTUN14.Name = "tipTUN14";
            this.tipTUN14.Size = new System.Drawing.Size(92, 26);
            this.tipTUN14.TabIndex = 5;
            this.tipTUN14.Text = "Position following Error (MAX) [pulse]";
            // 
            // tipTUN03
            // 
            this.tipTUN03.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.tipTUN03.Location = new System.Drawing.Point(462, 77);
            this.tipTUN03.Name = "tipTUN03";
            this.tipTUN03.Size = new System.Drawing.Size(69, 26);
            this.tipTUN03.TabIndex = 6;
            this.tipTUN03.Text = "Vibration level (0.2% peak)";
            // 
            // tipTUN12
            // 
            this.tipTUN12.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.tipTUN12.Location = new System.Drawing.Point(11, 56);
            this.tipTUN12.Name = "tipTUN12";
            this.tipTUN12.Size = new System.Drawing.Size(58, 52);
            this.tipTUN12.TabIndex = 7;
            this.tipTUN12.Text = "Torque instruction (MAX) [0.2%]";
            // 
            // lblTime
            // 
            this.lblTime.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblTime.Location = new System.Drawing.Point(558, 171);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(69, 13);
            this.lblTime.TabIndex = 8;
            this.lblTime.Text = "Time";
            // 
            // tipTUN09
            // 
            this.tipTUN09.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.tipTUN09.Location = new System.Drawing.Point(7, 145);
            this.tipTUN09.Name = "tipTUN09";
            this.tipTUN09.Size = new System.Drawing.Size(62, 39);
            this.tipTUN09.TabIndex = 9;
            this.tipTUN09.Text = "Istructed speed (MIN) [r/min]";
            // 
            // tipTUN02
            // 
            this.tipTUN02.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.tipTUN02.Location = new System.Drawing.Point(11, 213);
            this.tipTUN02.Name = "tipTUN02";
            this.tipTUN02.Size = new System.Drawing.Size(89, 26);
            this.tipTUN02.TabIndex = 10;
            this.tipTUN02.Text = "COIN crack count = 2 [times]";
            // 
            // tipTUN07
            // 
            this.tipTUN07.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.tipTUN07.Location = new System.Drawing.Point(6, 315);
            this.tipTUN07.Name = "tipTUN07";
            this.tipTUN07.Size = new System.Drawing.Size(77, 39);
            this.tipTUN07.TabIndex = 11;
            this.tipTUN07.Text = "Speed zero cross = 2 [times]";
            // 
            // tipTUN04
            // 
            this.tipTUN04.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.tipTUN04.Location = new System.Drawing.Point(186, 201);
            this.tipTUN04.Name = "tipTUN04";
            this.tipTUN04.Size = new System.Drawing.Size(92, 26);
            this.tipTUN04.TabIndex = 12;
            this.tipTUN04.Text = "Effective load factor [0.2% rms]";
            // 
            // tipTUN13
            // 
            this.tipTUN13.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.tipTUN13.Location = new System.Drawing.Point(147, 240);
            this.tipTUN13.Name = "tipTUN13";
            this.tipTUN13.Size = new System.Drawing.Size(98, 26);
            this.tipTUN13.TabIndex = 13;
            this.tipTUN13.Text = "Torque instruction (MIN)[0.2%]";
            // 
            // tipTUN11
            // 
            this.tipTUN11.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.tipTUN11.Location = new System.Drawing.Point(514, 199);
            this.tipTUN11.Name = "tipTUN11";
            this.tipTUN11.Size = new System.Drawing.Size(75, 26);
            this.tipTUN11.TabIndex = 14;
            this.tipTUN11.Text = "Motor speed (MIN)[r/min]";
            // 
            // tipTUN15
            // 
            this.tipTUN15.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.tipTUN15.Location = new System.Drawing.Point(459, 229);
            this.tipTUN15.Name = "tipTUN15";
            this.tipTUN15.Size = new System.Drawing.Size(89, 26);
            this.tipTUN15.TabIndex = 15;
            this.tipTUN15.Text = "position following error(MIN)[pulse]";
            // 
            // tipTUN10
            // 
            this.tipTUN10.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.tipTUN10.Location = new System.Drawing.Point(190, 2);
            this.tipTUN10.Name = "tipTUN10";
            this.tipTUN10.Size = new System.Drawing.Size(69, 26);
            this.tipTUN10.TabIndex = 3;
            this.tipTUN10.Text = "Motor speed (MAX)[r/min]";
            // 
            // lblTUN12
            // 
            this.lblTUN12.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblTUN12.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.lblTUN12.Location = new System.Drawing.Point(91, 75);
            this.lblTUN12.MaximumSize = new System.Drawing.Size(50, 15);
            this.lblTUN12.MinimumSize = new System.Drawing.Size(15, 15);
            this.lblTUN12.Name = "lblTUN12";
            this.lblTUN12.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.lblTUN12.Size = new System.Drawing.Size(15, 15);
            this.lblTUN12.TabIndex = 16;
            this.lblTUN12.Text = "lblTUN12";
            this.lblTUN12.ToolTip = "Motor speed (MAX)[r/min]";
            // 
            // lblTUN08
            // 
            this.lblTUN08.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblTUN08.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.lblTUN08.Location = new System.Drawing.Point(112, 58);
            this.lblTUN08.MaximumSize = new System.Drawing.Size(50, 15);
            this.lblTUN08.MinimumSize = new System.Drawing.Size(15, 15);
            this.lblTUN08.Name = "lblTUN08";
            this.lblTUN08.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.lblTUN08.Size = new System.Drawing.Size(15, 15);
            this.lblTUN08.TabIndex = 17;
            this.lblTUN08.Text = "lblTUN08";
            this.lblTUN08.ToolTip = "Motor speed (MAX)[r/min]";
            // 
            // lblTUN03
            // 
            this.lblTUN03.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblTUN03.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.lblTUN03.Location = new System.Drawing.Point(413, 88);
            this.lblTUN03.MaximumSize = new System.Drawing.Size(50, 15);
            this.lblTUN03.MinimumSize = new System.Drawing.Size(15, 15);
            this.lblTUN03.Name = "lblTUN03";
            this.lblTUN03.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.lblTUN03.Size = new System.Drawing.Size(15, 15);
            this.lblTUN03.TabIndex = 18;
            this.lblTUN03.Text = "lblTUN03";
            this.lblTUN03.ToolTip = "Motor speed (MAX)[r/min]";
            // 
            // lblTUN14
            // 
            this.lblTUN14.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblTUN14.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.lblTUN14.Location = new System.Drawing.Point(387, 34);
            this.lblTUN14.MaximumSize = new System.Drawing.Size(50, 15);
            this.lblTUN14.MinimumSize = new System.Drawing.Size(15, 15);
            this.lblTUN14.Name = "lblTUN14";
            this.lblTUN14.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.lblTUN14.Size = new System.Drawing.Size(15, 15);
            this.lblTUN14.TabIndex = 19;
            this.lblTUN14.Text = "lblTUN14";
            this.lblTUN14.ToolTip = "Motor speed (MAX)[r/min]";
            // 
            // lblTUN11
            // 
            this.lblTUN11.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblTUN11.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.lblTUN11.Location = new System.Drawing.Point(463, 205);
            this.lblTUN11.MaximumSize = new System.Drawing.Size(50, 15);
            this.lblTUN11.MinimumSize = new System.Drawing.Size(15, 15);
            this.lblTUN11.Name = "lblTUN11";
            this.lblTUN11.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.lblTUN11.Size = new System.Drawing.Size(15, 15);
            this.lblTUN11.TabIndex = 20;
            this.lblTUN11.Text = "lblTUN11";
            this.lblTUN11.ToolTip = "Motor speed (MAX)[r/min]";
            // 
            // lblTUN15
            // 
            this.lblTUN15.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblTUN15.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.lblTUN15.Location = new System.Drawing.Point(411, 221);
            this.lblTUN15.MaximumSize = new System.Drawing.Size(50, 15);
            this.lblTUN15.MinimumSize = new System.Drawing.Size(15, 15);
            this.lblTUN15.Name = "lblTUN15";
            this.lblTUN15.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.lblTUN15.Size = new System.Drawing.Size(15, 15);
            this.lblTUN15.TabIndex = 21;
            this.lblTUN15.Text = "lblTUN15";
            this.lblTUN15.ToolTip = "Motor speed (MAX)[r/min]";
            // 
            // lblTUN13
            // 
            this.lblTUN13.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblTUN13.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.lblTUN13.Location = new System.Drawing.Point(251, 252);
            this.lblTUN13.MaximumSize = new System.Drawing.Size(50, 15);
            this.lblTUN13.MinimumSize = new System.Drawing.Size(15, 15);
            this.lblTUN13.Name = "lblTUN13";
            this.lblTUN13.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.lblTUN13.Size = new System.Drawing.Size(15, 15);
            this.lblTUN13.TabIndex = 22;
            this.lblTUN13.Text = "lblTUN13";
            this.lblTUN13.ToolTip = "Motor speed (MAX)[r/min]";
            // 
            // lblTUN04
            // 
            this.lblTUN04.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblTUN04.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.lblTUN04.Location = new System.Drawing.Point(136, 212);
            this.lblTUN04.MaximumSize = new System.Drawing.Size(50, 15);
            this.lblTUN04.MinimumSize = new System.Drawing.Size(15, 15);
            this.lblTUN04.Name = "lblTUN04";
            this.lblTUN04.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.lblTUN04.Size = new System.Drawing.Size(15, 15);
            this.lblTUN04.TabIndex = 23;
            this.lblTUN04.Text = "lblTUN04";
            this.lblTUN04.ToolTip = "Motor speed (MAX)[r/min]";
            // 
            // lblTUN09
            // 
            this.lblTUN09.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblTUN09.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.lblTUN09.Location = new System.Drawing.Point(11, 190);
            this.lblTUN09.MaximumSize = new System.Drawing.Size(50, 15);
            this.lblTUN09.MinimumSize = new System.Drawing.Size(15, 15);
            this.lblTUN09.Name = "lblTUN09";
            this.lblTUN09.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.lblTUN09.Size = new System.Drawing.Size(15, 15);
            this.lblTUN09.TabIndex = 24;
            this.lblTUN09.Text = "lblTUN09";
            this.lblTUN09.ToolTip = "Motor speed (MAX)[r/min]";
            // 
            // lblTUN02
            // 
            this.lblTUN02.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblTUN02.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.lblTUN02.Location = new System.Drawing.Point(11, 247);
            this.lblTUN02.MaximumSize = new System.Drawing.Size(50, 15);
            this.lblTUN02.MinimumSize = new System.Drawing.Size(15, 15);
            this.lblTUN02.Name = "lblTUN02";
            this.lblTUN02.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.lblTUN02.Size = new System.Drawing.Size(15, 15);
            this.lblTUN02.TabIndex = 25;
            this.lblTUN02.Text = "lblTUN02";
            this.lblTUN02.ToolTip = "Motor speed (MAX)[r/min]";
            // 
            // lblTUN07
            // 
            this.lblTUN07.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblTUN07.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.lblTUN07.Location = new System.Drawing.Point(11, 294);
            this.lblTUN07.MaximumSize = new System.Drawing.Size(50, 15);
            this.lblTUN07.MinimumSize = new System.Drawing.Size(15, 15);
            this.lblTUN07.Name = "lblTUN07";
            this.lblTUN07.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.lblTUN07.Size = new System.Drawing.Size(15, 15);
            this.lblTUN07.TabIndex = 26;
            this.lblTUN07.Text = "lblTUN07";
            this.lblTUN07.ToolTip = "Motor speed (MAX)[r/min]";
            // 
            // pictureContainer
            // 
            this.pictureContainer.AutoScroll = true;
            this.pictureContainer.ContextMenuStrip = this.contextMenuStrip1;
            this.pictureContainer.Controls.Add(this.tipTUN06);
            this.pictureContainer.Controls.Add(this.lblTUN06);
            this.pictureContainer.Controls.Add(this.tipTUN05);
            this.pictureContainer.Controls.Add(this.lblTUN05);
            this.pictureContainer.Controls.Add(this.tipTUN01);
            this.pictureContainer.Controls.Add(this.lblTUN01);
            this.pictureContainer.Controls.Add(this.lblTUN07);
            this.pictureContainer.Controls.Add(this.lblTUN10);
            this.pictureContainer.Controls.Add(this.lblTUN02);
            this.pictureContainer.Controls.Add(this.tipTUN10);
            this.pictureContainer.Controls.Add(this.lblTUN09);
            this.pictureContainer.Controls.Add(this.tipTUN08);
            this.pictureContainer.Controls.Add(this.lblTUN04);
            this.pictureContainer.Controls.Add(this.tipTUN14);
            this.pictureContainer.Controls.Add(this.lblTUN13);
            this.pictureContainer.Controls.Add(this.tipTUN03);
            this.pictureContainer.Controls.Add(this.lblTUN15);
            this.pictureContainer.Controls.Add(this.tipTUN12);
            this.pictureContainer.Controls.Add(this.lblTUN11);
            this.pictureContainer.Controls.Add(this.lblTime);
            this.pictureContainer.Controls.Add(this.lblTUN14);
            this.pictureContainer.Controls.Add(this.tipTUN09);
            this.pictureContainer.Controls.Add(this.lblTUN03);
            this.pictureContainer.Controls.Add(this.tipTUN02);
            this.pictureContainer.Controls.Add(this.lblTUN08);
            this.pictureContainer.Controls.Add(this.tipTUN07);
            this.pictureContainer.Controls.Add(this.lblTUN12);
            this.pictureContainer.Controls.Add(this.tipTUN04);
            this.pictureContainer.Controls.Add(this.tipTUN15);
            this.pictureContainer.Controls.Add(this.tipTUN13);
            this.pictureContainer.Controls.Add(this.tipTUN11);
            this.pictureContainer.Controls.Add(this.pictureBox1);
            this.pictureContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureContainer.Location = new System.Drawing.Point(0, 0);
            this.pictureContainer.Name = "pictureContainer";
            this.pictureContainer.Size = new System.Drawing.Size(425, 443);
            this.pictureContainer.TabIndex = 27;
            // 
            // tipTUN06
            // 
            this.tipTUN06.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.tipTUN06.Location = new System.Drawing.Point(114, 316);
            this.tipTUN06.Name = "tipTUN06";
            this.tipTUN06.Size = new System.Drawing.Size(98, 13);
            this.tipTUN06.TabIndex = 32;
            this.tipTUN06.Text = "Instructed time [ms]";
            // 
            // lblTUN06
            // 
            this.lblTUN06.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblTUN06.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.lblTUN06.Location = new System.Drawing.Point(218, 317);
            this.lblTUN06.MaximumSize = new System.Drawing.Size(50, 15);
            this.lblTUN06.MinimumSize = new System.Drawing.Size(15, 15);
            this.lblTUN06.Name = "lblTUN06";
            this.lblTUN06.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.lblTUN06.Size = new System.Drawing.Size(15, 15);
            this.lblTUN06.TabIndex = 31;
            this.lblTUN06.Text = "lblTUN06";
            this.lblTUN06.ToolTip = "Motor speed (MAX)[r/min]";
            // 
            // tipTUN05
            // 
            this.tipTUN05.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.tipTUN05.Location = new System.Drawing.Point(169, 344);
            this.tipTUN05.Name = "tipTUN05";
            this.tipTUN05.Size = new System.Drawing.Size(69, 13);
            this.tipTUN05.TabIndex = 30;
            this.tipTUN05.Text = "Tact [ms]";
            // 
            // lblTUN05
            // 
            this.lblTUN05.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblTUN05.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.lblTUN05.Location = new System.Drawing.Point(242, 342);
            this.lblTUN05.MaximumSize = new System.Drawing.Size(50, 15);
            this.lblTUN05.MinimumSize = new System.Drawing.Size(15, 15);
            this.lblTUN05.Name = "lblTUN05";
            this.lblTUN05.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.lblTUN05.Size = new System.Drawing.Size(15, 15);
            this.lblTUN05.TabIndex = 29;
            this.lblTUN05.Text = "lblTUN05";
            this.lblTUN05.ToolTip = "Motor speed (MAX)[r/min]";
            // 
            // tipTUN01
            // 
            this.tipTUN01.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.tipTUN01.Location = new System.Drawing.Point(489, 316);
            this.tipTUN01.Name = "tipTUN01";
            this.tipTUN01.Size = new System.Drawing.Size(59, 26);
            this.tipTUN01.TabIndex = 28;
            this.tipTUN01.Text = "Stailization time [ms]";
            // 
            // lblTUN01
            // 
            this.lblTUN01.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblTUN01.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.lblTUN01.Location = new System.Drawing.Point(439, 316);
            this.lblTUN01.MaximumSize = new System.Drawing.Size(50, 15);
            this.lblTUN01.MinimumSize = new System.Drawing.Size(15, 15);
            this.lblTUN01.Name = "lblTUN01";
            this.lblTUN01.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.lblTUN01.Size = new System.Drawing.Size(15, 15);
            this.lblTUN01.TabIndex = 27;
            this.lblTUN01.Text = "lblTUN01";
            this.lblTUN01.ToolTip = "Motor speed (MAX)[r/min]";
            // 
            // tabControl
            // 
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.HeaderAutoFill = DevExpress.Utils.DefaultBoolean.False;
            this.tabControl.HeaderButtons = DevExpress.XtraTab.TabButtons.None;
            this.tabControl.HeaderButtonsShowMode = DevExpress.XtraTab.TabButtonShowMode.Never;
            this.tabControl.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Top;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedTabPage = this.tabPageDelta;
            this.tabControl.ShowHeaderFocus = DevExpress.Utils.DefaultBoolean.True;
            this.tabControl.ShowTabHeader = DevExpress.Utils.DefaultBoolean.True;
            this.tabControl.Size = new System.Drawing.Size(203, 443);
            this.tabControl.TabIndex = 28;
            this.tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageDelta,
            this.tabPageConfigure});
            // 
            // tabPageDelta
            // 
            this.tabPageDelta.Controls.Add(this.deltaMonitor);
            this.tabPageDelta.Name = "tabPageDelta";
            this.tabPageDelta.Size = new System.Drawing.Size(185, 435);
            // 
            // deltaMonitor
            // 
            this.deltaMonitor.AutoSize = true;
            this.deltaMonitor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.deltaMonitor.Location = new System.Drawing.Point(0, 0);
            this.deltaMonitor.Name = "deltaMonitor";
            this.deltaMonitor.Size = new System.Drawing.Size(185, 435);
            this.deltaMonitor.TabIndex = 30;
            // 
            // tabPageConfigure
            // 
            this.tabPageConfigure.Controls.Add(this.configureMonitor);
            this.tabPageConfigure.Name = "tabPageConfigure";
            this.tabPageConfigure.Size = new System.Drawing.Size(180, 394);
            // 
            // configureMonitor
            // 
            this.configureMonitor.AutoSize = true;
            this.configureMonitor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.configureMonitor.Location = new System.Drawing.Point(0, 0);
            this.configureMonitor.Name = "configureMonitor";
            this.configureMonitor.Size = new System.Drawing.Size(180, 394);
            this.configureMonitor.TabIndex = 30;
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel2;
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl1.Name = "splitContainerControl1";
            // 
            // splitContainerControl1.Panel1
            // 
            this.splitContainerControl1.Panel1.AutoScroll = true;
            this.splitContainerControl1.Panel1.Controls.Add(this.pictureContainer);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            // 
            // splitContainerControl1.Panel2
            // 
            this.splitContainerControl1.Panel2.AutoScroll = true;
            this.splitContainerControl1.Panel2.Controls.Add(this.tabControl);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(632, 443);
            this.splitContainerControl1.SplitterPosition = 425;
            this.splitContainerControl1.TabIndex = 29;
            this.splitContainerControl1.Text = "splitContainerControl1";
            this.splitContainerControl1.SplitGroupPanelCollapsed += new DevExpress.XtraEditors.SplitGroupPanelCollapsedEventHandler(this.SplitContainerControl1_SplitGroupPanelCollapsed);
            // 
            // MonitoringResultsGraph
            // 
            this.ContextMenuStrip = this.contextMenuStrip1;
            this.Controls.Add(this.splitContainerControl1);
            this.Name = "MonitoringResultsGraph";
            this.Size = new System.Drawing.Size(632, 443);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.pictureContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tabPageDelta.ResumeLayout(false);
            this.tabPageDelta.PerformLayout();
            this.tabPageConfigure.ResumeLayout(false);
            this.tabPageConfigure.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBox1;
        private DevExpress.XtraEditors.LabelControl tipTUN08;
        private DevExpress.XtraEditors.LabelControl tipTUN14;
        private DevExpress.XtraEditors.LabelControl tipTUN03;
        private DevExpress.XtraEditors.LabelControl tipTUN12;
        private DevExpress.XtraEditors.LabelControl lblTime;
        private DevExpress.XtraEditors.LabelControl tipTUN09;
        private DevExpress.XtraEditors.LabelControl tipTUN02;
        private DevExpress.XtraEditors.LabelControl tipTUN07;
        private DevExpress.XtraEditors.LabelControl tipTUN04;
        private DevExpress.XtraEditors.LabelControl tipTUN13;
        private DevExpress.XtraEditors.LabelControl tipTUN11;
        private DevExpress.XtraEditors.LabelControl tipTUN15;
        private DevExpress.XtraEditors.LabelControl tipTUN10;
        private DevExpress.XtraEditors.LabelControl lblTUN12;
        private DevExpress.XtraEditors.LabelControl lblTUN08;
        private DevExpress.XtraEditors.LabelControl lblTUN03;
        private DevExpress.XtraEditors.LabelControl lblTUN14;
        private DevExpress.XtraEditors.LabelControl lblTUN11;
        private DevExpress.XtraEditors.LabelControl lblTUN13;
        private DevExpress.XtraEditors.LabelControl lblTUN04;
        private DevExpress.XtraEditors.LabelControl lblTUN02;
        private DevExpress.XtraEditors.LabelControl lblTUN07;
        private DevExpress.XtraEditors.LabelControl lblTUN09;
        private DevExpress.XtraEditors.LabelControl lblTUN15;
        private DevExpress.XtraEditors.LabelControl lblTUN10;
        private System.Windows.Forms.Panel pictureContainer;
        private DevExpress.XtraEditors.LabelControl tipTUN05;
        private DevExpress.XtraEditors.LabelControl lblTUN05;
        private DevExpress.XtraEditors.LabelControl tipTUN01;
        private DevExpress.XtraEditors.LabelControl lblTUN01;
        private DevExpress.XtraEditors.LabelControl tipTUN06;
        private DevExpress.XtraEditors.LabelControl lblTUN06;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem showHintsToolStripMenuItem;
        private DevExpress.XtraTab.XtraTabControl tabControl;
        private DevExpress.XtraTab.XtraTabPage tabPageDelta;
        private DevExpress.XtraTab.XtraTabPage tabPageConfigure;
        private Omron.Controls.AutoTune.Controls.MonitoringConfiguration configureMonitor;
        private Omron.Controls.AutoTune.Controls.DeltaMonitor deltaMonitor;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
    }
}
