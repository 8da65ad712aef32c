namespace Omron.Controls.DataTrace
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    
    public partial class DataTraceControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        System.Windows.Forms.ToolStrip toolStrip1;
        System.Windows.Forms.ToolStripButton btnStart;
        System.Windows.Forms.ToolStripButton btnStop;
        GraphDisplay graphDisplayControl;
        ConfigurationDisplay configDisplay;
        System.Windows.Forms.ToolStripButton btnSave;
        System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        System.Windows.Forms.ToolStripButton btnZoomOutX;
        System.Windows.Forms.ToolStripButton btnZoomJustifyX;
        System.Windows.Forms.ToolStripButton btnZoomInX;
        System.Windows.Forms.ToolStripButton btnZoomOutY;
        System.Windows.Forms.ToolStripButton btnZoomJustifyY;
        System.Windows.Forms.ToolStripButton btnZoomInY;
        System.Windows.Forms.ToolStripButton btnZoomBox;
        System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        System.Windows.Forms.ToolStripButton btnPan;
        System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        System.Windows.Forms.ToolStripButton btnHorizontalCursor;
        System.Windows.Forms.ToolStripButton btnVerticalCursor;
        System.Windows.Forms.ToolStripButton btnParallelCursor;
        System.Windows.Forms.ToolStripButton btnTriggerCursor;
        System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        System.Windows.Forms.ToolStripButton btnProperties;
        System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        System.Windows.Forms.ToolStripButton btnHelp;
        System.Windows.Forms.ToolStripButton btnSaveSettings;
        System.Windows.Forms.ToolStripButton btnLoadSettings;
        System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        System.Windows.Forms.ToolStripButton btnExportCSV;
        System.Windows.Forms.SaveFileDialog saveFileDialog1;
        System.Windows.Forms.OpenFileDialog openFileDialog1;
        System.Windows.Forms.ToolStripButton btnOptions;
        System.Windows.Forms.SplitContainer splitterProgressBar;
        System.Windows.Forms.Label lblStatusText;
        System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        System.Windows.Forms.ToolStripButton btnCyclic;
        ProgressBar progressBar;
        ProgressBar progressBarAnimated;
        System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        System.Windows.Forms.ToolStripButton btnCursors;
        System.Windows.Forms.ToolStripButton btnRef;
        System.Windows.Forms.ToolStripButton btnToRef;
        System.Windows.Forms.ToolStripButton btnCutoff;
        private Panel TabsPanel;
        private Panel GraphPanel;
        private CollapsibleSplitter collapsibleSplitter;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.Close();
                this.OnDispose();
                if (printer != null)
                {
                    this.printer.Dispose();
                }

                if (components != null)
                {
                    components.Dispose();
                }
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
            this.graphDisplayControl = new GraphDisplay();
            this.configDisplay = new ConfigurationDisplay();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnCursors = new System.Windows.Forms.ToolStripButton();
            this.btnStart = new System.Windows.Forms.ToolStripButton();
            this.btnOptions = new System.Windows.Forms.ToolStripButton();
            this.btnStop = new System.Windows.Forms.ToolStripButton();
            this.btnCyclic = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.btnZoomOutX = new System.Windows.Forms.ToolStripButton();
            this.btnZoomJustifyX = new System.Windows.Forms.ToolStripButton();
            this.btnZoomInX = new System.Windows.Forms.ToolStripButton();
            this.btnZoomOutY = new System.Windows.Forms.ToolStripButton();
            this.btnZoomJustifyY = new System.Windows.Forms.ToolStripButton();
            this.btnZoomInY = new System.Windows.Forms.ToolStripButton();
            this.btnZoomBox = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.btnPan = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.btnHorizontalCursor = new System.Windows.Forms.ToolStripButton();
            this.btnVerticalCursor = new System.Windows.Forms.ToolStripButton();
            this.btnParallelCursor = new System.Windows.Forms.ToolStripButton();
            this.btnTriggerCursor = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.btnLoadSettings = new System.Windows.Forms.ToolStripButton();
            this.btnSaveSettings = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.btnProperties = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.btnHelp = new System.Windows.Forms.ToolStripButton();
            this.btnExportCSV = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnRef = new System.Windows.Forms.ToolStripButton();
            this.btnToRef = new System.Windows.Forms.ToolStripButton();
            this.btnCutoff = new System.Windows.Forms.ToolStripButton();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.splitterProgressBar = new System.Windows.Forms.SplitContainer();
            this.GraphPanel = new System.Windows.Forms.Panel();
            this.collapsibleSplitter = new CollapsibleSplitter();
            this.TabsPanel = new System.Windows.Forms.Panel();
            this.progressBarAnimated = new System.Windows.Forms.ProgressBar();
            this.lblStatusText = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.splitterProgressBar.Panel1.SuspendLayout();
            this.splitterProgressBar.Panel2.SuspendLayout();
            this.splitterProgressBar.SuspendLayout();
            this.GraphPanel.SuspendLayout();
            this.TabsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // graphDisplayControl
            // 
            this.graphDisplayControl.CurrentCursor = System.Windows.Forms.Cursors.Default;
            this.graphDisplayControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.graphDisplayControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.graphDisplayControl.HorizontalGridColor = System.Drawing.Color.Turquoise;
            this.graphDisplayControl.HorizontalGridlines = true;
            this.graphDisplayControl.Location = new System.Drawing.Point(0, 0);
            this.graphDisplayControl.Name = "graphDisplayControl";
            this.graphDisplayControl.PlotAreaBackgroundColor = System.Drawing.Color.Black;
            this.graphDisplayControl.PlotAreaForegroundColor = System.Drawing.Color.White;
            this.graphDisplayControl.Size = new System.Drawing.Size(776, 406);
            this.graphDisplayControl.TabIndex = 0;
            this.graphDisplayControl.VerticalGridColor = System.Drawing.Color.DarkGreen;
            this.graphDisplayControl.VerticalGridlines = true;
            this.graphDisplayControl.VisibleLeft = null;
            this.graphDisplayControl.VisibleRight = null;
            this.graphDisplayControl.Leave += new System.EventHandler(this.GraphDisplayControlLeave);
            this.graphDisplayControl.Enter += new System.EventHandler(this.GraphDisplayControlEnter);
            // 
            // configDisplay
            // 
            this.configDisplay.AllowColumnMove = true;
            this.configDisplay.ColumnsAutoWidth = false;
            this.configDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.configDisplay.Location = new System.Drawing.Point(0, 0);
            this.configDisplay.Name = "configDisplay";
            this.configDisplay.ReadOnlyBackgroundColor = System.Drawing.Color.LightGray;
            this.configDisplay.ReadOnlyForegroundColor = System.Drawing.Color.Black;
            this.configDisplay.Settings = null;
            this.configDisplay.ShowRoCursorsShortcutKey = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.H;
            this.configDisplay.Size = new System.Drawing.Size(776, 233);
            this.configDisplay.TabIndex = 0;
            // 
            // toolStrip1
            // 
            this.toolStrip1.AllowMerge = false;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Location = new System.Drawing.Point(1, 1);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(778, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnCursors
            // 
            this.btnCursors.CheckOnClick = true;
            this.btnCursors.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnCursors.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCursors.Name = "btnCursors";
            this.btnCursors.Size = new System.Drawing.Size(23, 22);
            this.btnCursors.Text = "toolStripButton4";
            this.btnCursors.CheckedChanged += new System.EventHandler(this.BtnCursorsCheckedChanged);
            // 
            // btnStart
            // 
            this.btnStart.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnStart.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnStart.MergeAction = System.Windows.Forms.MergeAction.Replace;
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(23, 22);
            this.btnStart.Click += new System.EventHandler(this.BtnStartClick);
            // 
            // btnOptions
            // 
            this.btnOptions.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnOptions.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnOptions.MergeAction = System.Windows.Forms.MergeAction.Replace;
            this.btnOptions.Name = "btnOptions";
            this.btnOptions.Size = new System.Drawing.Size(23, 22);
            this.btnOptions.Click += new System.EventHandler(this.BtnOptionsClick);
            // 
            // btnStop
            // 
            this.btnStop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnStop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(23, 22);
            this.btnStop.Click += new System.EventHandler(this.BtnStopClick);
            // 
            // btnCyclic
            // 
            this.btnCyclic.CheckOnClick = true;
            this.btnCyclic.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnCyclic.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCyclic.Name = "btnCyclic";
            this.btnCyclic.Size = new System.Drawing.Size(23, 22);
            this.btnCyclic.CheckedChanged += new System.EventHandler(this.BtnCyclicCheckedChanged);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // btnSave
            // 
            this.btnSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(23, 22);
            this.btnSave.Click += new System.EventHandler(this.BtnSaveClick);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // btnZoomOutX
            // 
            this.btnZoomOutX.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnZoomOutX.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnZoomOutX.Name = "btnZoomOutX";
            this.btnZoomOutX.Size = new System.Drawing.Size(23, 22);
            this.btnZoomOutX.Click += new System.EventHandler(this.BtnZoomOutXClick);
            // 
            // btnZoomJustifyX
            // 
            this.btnZoomJustifyX.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnZoomJustifyX.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnZoomJustifyX.Name = "btnZoomJustifyX";
            this.btnZoomJustifyX.Size = new System.Drawing.Size(23, 22);
            this.btnZoomJustifyX.Click += new System.EventHandler(this.BtnZoomJustifyXClick);
            // 
            // btnZoomInX
            // 
            this.btnZoomInX.CheckOnClick = true;
            this.btnZoomInX.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnZoomInX.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnZoomInX.Name = "btnZoomInX";
            this.btnZoomInX.Size = new System.Drawing.Size(23, 22);
            this.btnZoomInX.CheckedChanged += new System.EventHandler(this.BtnZoomInXCheckedChanged);
            // 
            // btnZoomOutY
            // 
            this.btnZoomOutY.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnZoomOutY.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnZoomOutY.Name = "btnZoomOutY";
            this.btnZoomOutY.Size = new System.Drawing.Size(23, 22);
            this.btnZoomOutY.Click += new System.EventHandler(this.BtnZoomOutYClick);
            // 
            // btnZoomJustifyY
            // 
            this.btnZoomJustifyY.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnZoomJustifyY.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnZoomJustifyY.Name = "btnZoomJustifyY";
            this.btnZoomJustifyY.Size = new System.Drawing.Size(23, 22);
            this.btnZoomJustifyY.Click += new System.EventHandler(this.BtnZoomJustifyYClick);
            // 
            // btnZoomInY
            // 
            this.btnZoomInY.CheckOnClick = true;
            this.btnZoomInY.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnZoomInY.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnZoomInY.Name = "btnZoomInY";
            this.btnZoomInY.Size = new System.Drawing.Size(23, 22);
            this.btnZoomInY.CheckedChanged += new System.EventHandler(this.BtnZoomInYCheckedChanged);
            // 
            // btnZoomBox
            // 
            this.btnZoomBox.CheckOnClick = true;
            this.btnZoomBox.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnZoomBox.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnZoomBox.Name = "btnZoomBox";
            this.btnZoomBox.Size = new System.Drawing.Size(23, 22);
            this.btnZoomBox.CheckedChanged += new System.EventHandler(this.BtnZoomBoxCheckedChanged);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // btnPan
            // 
            this.btnPan.CheckOnClick = true;
            this.btnPan.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnPan.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPan.Name = "btnPan";
            this.btnPan.Size = new System.Drawing.Size(23, 22);
            this.btnPan.CheckedChanged += new System.EventHandler(this.BtnPanCheckedChanged);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
            // 
            // btnHorizontalCursor
            // 
            this.btnHorizontalCursor.CheckOnClick = true;
            this.btnHorizontalCursor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnHorizontalCursor.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnHorizontalCursor.Name = "btnHorizontalCursor";
            this.btnHorizontalCursor.Size = new System.Drawing.Size(23, 22);
            this.btnHorizontalCursor.CheckedChanged += new System.EventHandler(this.BtnHorizontalCursorCheckedChanged);
            // 
            // btnVerticalCursor
            // 
            this.btnVerticalCursor.CheckOnClick = true;
            this.btnVerticalCursor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnVerticalCursor.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnVerticalCursor.Name = "btnVerticalCursor";
            this.btnVerticalCursor.Size = new System.Drawing.Size(23, 22);
            this.btnVerticalCursor.CheckedChanged += new System.EventHandler(this.BtnVerticalCursorCheckedChanged);
            // 
            // btnParallelCursor
            // 
            this.btnParallelCursor.CheckOnClick = true;
            this.btnParallelCursor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnParallelCursor.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnParallelCursor.Name = "btnParallelCursor";
            this.btnParallelCursor.Size = new System.Drawing.Size(23, 22);
            this.btnParallelCursor.CheckedChanged += new System.EventHandler(this.BtnParallelCursorCheckedChanged);
            // 
            // btnTriggerCursor
            // 
            this.btnTriggerCursor.CheckOnClick = true;
            this.btnTriggerCursor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnTriggerCursor.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnTriggerCursor.Name = "btnTriggerCursor";
            this.btnTriggerCursor.Size = new System.Drawing.Size(23, 22);
            this.btnTriggerCursor.CheckedChanged += new System.EventHandler(this.BtnJustifyCursorCheckedChanged);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 25);
            // 
            // btnLoadSettings
            // 
            this.btnLoadSettings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnLoadSettings.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnLoadSettings.Name = "btnLoadSettings";
            this.btnLoadSettings.Size = new System.Drawing.Size(23, 22);
            this.btnLoadSettings.Click += new System.EventHandler(this.BtnLoadSettingsClick);
            // 
            // btnSaveSettings
            // 
            this.btnSaveSettings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSaveSettings.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSaveSettings.Name = "btnSaveSettings";
            this.btnSaveSettings.Size = new System.Drawing.Size(23, 22);
            this.btnSaveSettings.Click += new System.EventHandler(this.BtnSaveSettingsClick);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 25);
            // 
            // btnProperties
            // 
            this.btnProperties.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnProperties.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnProperties.Name = "btnProperties";
            this.btnProperties.Size = new System.Drawing.Size(23, 22);
            this.btnProperties.Click += new System.EventHandler(this.BtnPropertiesClick);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // btnHelp
            // 
            this.btnHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(23, 22);
            this.btnHelp.Click += new System.EventHandler(this.BtnHelpClick);
            // 
            // btnExportCSV
            // 
            this.btnExportCSV.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnExportCSV.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnExportCSV.Name = "btnExportCSV";
            this.btnExportCSV.Size = new System.Drawing.Size(23, 22);
            this.btnExportCSV.Click += new System.EventHandler(this.BtnExportCsvClick);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // btnRef
            // 
            this.btnRef.CheckOnClick = true;
            this.btnRef.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnRef.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRef.Name = "btnRef";
            this.btnRef.Size = new System.Drawing.Size(23, 22);
            this.btnRef.Text = "toolStripButton4";
            this.btnRef.CheckedChanged += new System.EventHandler(this.BtnRefCheckedChanged);
            // 
            // btnToRef
            // 
            this.btnToRef.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnToRef.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnToRef.Name = "btnToRef";
            this.btnToRef.Size = new System.Drawing.Size(23, 22);
            this.btnToRef.Text = "toolStripButton4";
            this.btnToRef.Click += new System.EventHandler(this.BtnToRefClick);
            // 
            // btnCutoff
            // 
            this.btnCutoff.CheckOnClick = true;
            this.btnCutoff.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnCutoff.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCutoff.Name = "btnCutoff";
            this.btnCutoff.Size = new System.Drawing.Size(23, 22);
            this.btnCutoff.Text = "toolStripButton4";
            this.btnCutoff.CheckedChanged += new System.EventHandler(this.BtnCutoffCheckedChanged);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.OverwritePrompt = false;
            // 
            // splitterProgressBar
            // 
            this.splitterProgressBar.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitterProgressBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitterProgressBar.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitterProgressBar.IsSplitterFixed = true;
            this.splitterProgressBar.Location = new System.Drawing.Point(1, 26);
            this.splitterProgressBar.Margin = new System.Windows.Forms.Padding(0);
            this.splitterProgressBar.Name = "splitterProgressBar";
            this.splitterProgressBar.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitterProgressBar.Panel1
            // 
            this.splitterProgressBar.Panel1.Controls.Add(this.GraphPanel);
            this.splitterProgressBar.Panel1.Controls.Add(this.collapsibleSplitter);
            this.splitterProgressBar.Panel1.Controls.Add(this.TabsPanel);
            // 
            // splitterProgressBar.Panel2
            // 
            this.splitterProgressBar.Panel2.Controls.Add(this.progressBarAnimated);
            this.splitterProgressBar.Panel2.Controls.Add(this.lblStatusText);
            this.splitterProgressBar.Panel2.Controls.Add(this.progressBar);
            this.splitterProgressBar.Panel2.Margin = new System.Windows.Forms.Padding(1);
            this.splitterProgressBar.Panel2.Padding = new System.Windows.Forms.Padding(1);
            this.splitterProgressBar.Size = new System.Drawing.Size(778, 675);
            this.splitterProgressBar.SplitterDistance = 649;
            this.splitterProgressBar.SplitterWidth = 1;
            this.splitterProgressBar.TabIndex = 0;
            // 
            // GraphPanel
            // 
            this.GraphPanel.Controls.Add(this.graphDisplayControl);
            this.GraphPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GraphPanel.Location = new System.Drawing.Point(0, 0);
            this.GraphPanel.Name = "GraphPanel";
            this.GraphPanel.Size = new System.Drawing.Size(776, 406);
            this.GraphPanel.TabIndex = 1;
            // 
            // collapsibleSplitter
            // 
            this.collapsibleSplitter.BackColor = System.Drawing.SystemColors.Control;
            this.collapsibleSplitter.BorderStyle3D = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.collapsibleSplitter.CollapsablePanel = this.TabsPanel;
            this.collapsibleSplitter.Cursor = System.Windows.Forms.Cursors.HSplit;
            this.collapsibleSplitter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.collapsibleSplitter.ExpandParentForm = true;
            this.collapsibleSplitter.FixedPanel = this.GraphPanel;
            this.collapsibleSplitter.Location = new System.Drawing.Point(0, 406);
            this.collapsibleSplitter.Name = "collapsibleSplitter";
            this.collapsibleSplitter.TabIndex = 3;
            this.collapsibleSplitter.TabStop = false;
            this.collapsibleSplitter.VisualStyle = VisualStyles.DoubleDots;
            // 
            // TabsPanel
            // 
            this.TabsPanel.Controls.Add(this.configDisplay);
            this.TabsPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.TabsPanel.Location = new System.Drawing.Point(0, 414);
            this.TabsPanel.Name = "TabsPanel";
            this.TabsPanel.Size = new System.Drawing.Size(776, 233);
            this.TabsPanel.TabIndex = 2;
            // 
            // progressBarAnimated
            // 
            this.progressBarAnimated.Location = new System.Drawing.Point(315, 4);
            this.progressBarAnimated.Margin = new System.Windows.Forms.Padding(1);
            this.progressBarAnimated.MaximumSize = new System.Drawing.Size(77, 15);
            this.progressBarAnimated.MinimumSize = new System.Drawing.Size(77, 15);
            this.progressBarAnimated.Name = "progressBarAnimated";
            this.progressBarAnimated.Size = new System.Drawing.Size(77, 15);
            this.progressBarAnimated.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBarAnimated.TabIndex = 0;
            this.progressBarAnimated.Visible = false;
            // 
            // lblStatusText
            // 
            this.lblStatusText.AutoSize = true;
            this.lblStatusText.Location = new System.Drawing.Point(88, 5);
            this.lblStatusText.Name = "lblStatusText";
            this.lblStatusText.Size = new System.Drawing.Size(35, 13);
            this.lblStatusText.TabIndex = 1;
            this.lblStatusText.Text = "label1";
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(4, 4);
            this.progressBar.Margin = new System.Windows.Forms.Padding(1);
            this.progressBar.MaximumSize = new System.Drawing.Size(77, 15);
            this.progressBar.MinimumSize = new System.Drawing.Size(77, 15);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(77, 15);
            this.progressBar.TabIndex = 2;
            // 
            // DataTraceControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitterProgressBar);
            this.Controls.Add(this.toolStrip1);
            this.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.Margin = new System.Windows.Forms.Padding(1);
            this.Name = "DataTraceControl";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.Size = new System.Drawing.Size(780, 702);
            this.splitterProgressBar.Panel1.ResumeLayout(false);
            this.splitterProgressBar.Panel2.ResumeLayout(false);
            this.splitterProgressBar.Panel2.PerformLayout();
            this.splitterProgressBar.ResumeLayout(false);
            this.GraphPanel.ResumeLayout(false);
            this.TabsPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
