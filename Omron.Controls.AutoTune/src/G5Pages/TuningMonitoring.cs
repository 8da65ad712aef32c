/*
 * Runs the monitoring step of automatic tuning. Trial graphs sit above a grid that gets one row of
 * monitored parameter values per received trial, and an optional jog panel sits at the right.
 * Initialize must receive the tune manager before the page works: it builds the grid columns once
 * from parameters found by role, then hooks the manager's state event, the device's property
 * change and the model's monitoring-set change. Start and Stop call StartMonitoring on the
 * manager, and the resulting state events drive button enabling and a three-arrow animation.
 * Events raised off the UI thread are re-invoked on it. Column layout is saved to and restored
 * from a settings dictionary under keys derived from the page Id.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using Omron.Common.DataModel;
using Omron.Common.Resources;
using Omron.Controls.AutoTune.Controls;
using Omron.Controls.Jog;

namespace Omron.Controls.AutoTune.G5Pages
{
    /// <summary>
    /// User control for Monitoring with trial graphs for Automatic tuning.
    /// </summary>
    public partial class TuningMonitoring : AutoTuneStepPage
    {
        /// <summary>
        /// Width in pixels that ShowJogWindow gives the jog panel when the outer split is wider
        /// than this; at a width of 779 the splitter goes to 559.
        /// </summary>
        private const int JogWindowOptimumWidth = 220;

        /// <summary>
        /// Values of the selected trial. The string is the Parameter name.
        /// </summary>
        readonly Dictionary<ICAParameter, String> currentRow;
        /// <summary>
        /// DataGridView columns below the graphs, where the monitoring parameters are.
        /// The string is the columns name, not the display name.
        /// </summary>
        readonly Dictionary<String, ICAParameter> parameterColumns;
        /// <summary>
        /// Backing field for JogVisible; it stays false until Initialize or OnSetActive sets it.
        /// </summary>
        bool jogVisible;
        /// <summary>
        /// Set by the first LoadMonitorings call so grid columns are added only once, even if
        /// Initialize runs again.
        /// </summary>
        bool monitoringsLoaded;
        /// <summary>
        /// List of parameters for the column headers, for displaying trial data.
        /// </summary>
        List<ICAParameter> parameterList; // current device special monitoring parameters (Unit ...)
        /// <summary>
        /// Starts false, so the first OnSetActive really changes the split panel visibility; the
        /// setter ignores assignments of the current value.
        /// </summary>
        bool showConfigurationGrid;
        /// <summary>
        /// Animation phase, counting 1 to 3 and wrapping to 0; StartAnimation resets it.
        /// </summary>
        int tickCounter;

        /// <summary>
        /// Manager for autotune methods and properties.
        /// </summary>
        ICAAutoTuneManager tuneManager;

        /// <summary>
        /// Lets TuneManager_StateChanged re-invoke itself on the UI thread.
        /// </summary>
        private delegate void StateChangedDelegate(Object sender, StateChangedEventArgs e);

        /// <summary>
        /// Monitoring may change the size of the trial set (Max number). Update the UI.
        /// </summary>
        private delegate void MonitoringSetChanged(Object sender, EventArgs e);

        /// <summary>
        /// Constructor.
        /// </summary>
        public TuningMonitoring()
        {
            // Must run first: LoadStrings below sets texts and images on the designer-created
            // controls.
            InitializeComponent();
            // Besides navigation, this Id is the source of the settings key prefix: removing
            // spaces and "PageName" from "PageName.Monitoring" leaves ".Monitoring".
            Id = "PageName.Monitoring";
            parameterColumns = new Dictionary<String, ICAParameter>();
            currentRow = new Dictionary<ICAParameter, String>();
            LoadNavigationButtons();
            // Called here and again in Initialize, so captions exist before any manager is
            // attached.
            LoadStrings();
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Starts with no columns; LoadMonitorings adds Col_0, Col_1 and so on, and
        /// RefreshMonitorings appends one row per trial. The current row chooses which trial the
        /// graph displays.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridSelectResults;
        /// <summary>
        /// Vertical split with the graph in Panel1 and the buttons and grid in Panel2;
        /// ShowConfigurationGrid shows or hides Panel1.
        /// </summary>
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private Omron.Controls.AutoTune.Controls.MonitoringResultsGraph monitoringResultsGraph;
        /// <summary>
        /// Context menu shared by the grid and the graph; its single item opens the same column
        /// chooser as the Details button.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip detailsStrip;
        private System.Windows.Forms.ToolStripMenuItem chooseDetailsToolStripMenuItem;
        private DevExpress.XtraEditors.SimpleButton btnStopAutoTune;
        private DevExpress.XtraEditors.SimpleButton btnStartAutoTune;
        /// <summary>
        /// The three arrow panels form the progress animation: the timer turns one green at a time,
        /// and StopAnimation turns all three gray.
        /// </summary>
        private System.Windows.Forms.Panel arrowPanel3;
        private System.Windows.Forms.Panel arrowPanel2;
        private System.Windows.Forms.Panel arrowPanel1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        /// <summary>
        /// Ticks every 1000 ms, but only while enabled between StartAnimation and StopAnimation.
        /// </summary>
        private System.Windows.Forms.Timer animationTimer;
        private DevExpress.XtraEditors.SimpleButton btnConfigure;
        private DevExpress.XtraEditors.SimpleButton btnDelta;
        private DevExpress.XtraEditors.SimpleButton btnHint;
        private DevExpress.XtraEditors.SimpleButton btnDetails;
        private DevExpress.XtraLayout.LayoutControl lcMain;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem lciBtnStartAutoTune;
        private DevExpress.XtraLayout.LayoutControlItem lciArrowPanel;
        private DevExpress.XtraLayout.LayoutControlItem lciArrowPanel2;
        private DevExpress.XtraLayout.LayoutControlItem lciArrowPanel3;
        private DevExpress.XtraLayout.LayoutControlItem lciBtnStopAutoTune;
        private DevExpress.XtraLayout.LayoutControlItem lciBtnConfigure;
        private DevExpress.XtraLayout.LayoutControlItem lciBtnDelta;
        private DevExpress.XtraLayout.LayoutControlItem lciBtnHint;
        private DevExpress.XtraLayout.LayoutControlItem lciBtnDetails;
        private DevExpress.XtraEditors.LabelControl lblMonitorResults;
        private DevExpress.XtraLayout.LayoutControlItem lciLblMonitorResults;
        private DevExpress.XtraEditors.LabelControl lblWaitingTrigger;
        private DevExpress.XtraLayout.LayoutControlItem lciLblWaitingTrigger;
        private DevExpress.XtraLayout.LayoutControlItem lciDataGridSelectResults;
        /// <summary>
        /// Horizontal split: Panel1 holds splitContainerControl1, Panel2 holds the jog control that
        /// ShowJogWindow shows or hides.
        /// </summary>
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl2;
        private JogConfiguration jogConfiguration;
        private DevExpress.XtraEditors.SimpleButton btnJog;
        private DevExpress.XtraLayout.LayoutControlItem lciBtnJog;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;

        /// <summary>
        /// Dispose override.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components owns the context menu and the animation timer because both were created
            // with it, so disposing it releases them; child controls are released by the base
            // call.
            if(disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code generated by the Windows Form Designer

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridSelectResults = new System.Windows.Forms.DataGridView();
            this.detailsStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.chooseDetailsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.monitoringResultsGraph = new Omron.Controls.AutoTune.Controls.MonitoringResultsGraph();
            this.lcMain = new DevExpress.XtraLayout.LayoutControl();
            this.btnJog = new DevExpress.XtraEditors.SimpleButton();
            this.lblWaitingTrigger = new DevExpress.XtraEditors.LabelControl();
            this.lblMonitorResults = new DevExpress.XtraEditors.LabelControl();
            this.btnDetails = new DevExpress.XtraEditors.SimpleButton();
            this.arrowPanel2 = new System.Windows.Forms.Panel();
            this.btnStartAutoTune = new DevExpress.XtraEditors.SimpleButton();
            this.btnHint = new DevExpress.XtraEditors.SimpleButton();
            this.arrowPanel1 = new System.Windows.Forms.Panel();
            this.btnDelta = new DevExpress.XtraEditors.SimpleButton();
            this.arrowPanel3 = new System.Windows.Forms.Panel();
            this.btnStopAutoTune = new DevExpress.XtraEditors.SimpleButton();
            this.btnConfigure = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciBtnStartAutoTune = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciArrowPanel = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciArrowPanel3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciBtnStopAutoTune = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciBtnConfigure = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciBtnDelta = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciBtnHint = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciBtnDetails = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciArrowPanel2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciLblMonitorResults = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciLblWaitingTrigger = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciDataGridSelectResults = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciBtnJog = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.animationTimer = new System.Windows.Forms.Timer(this.components);
            this.splitContainerControl2 = new DevExpress.XtraEditors.SplitContainerControl();
            this.jogConfiguration = new Omron.Controls.Jog.JogConfiguration();
            ((System.ComponentModel.ISupportInitialize)(this.TitlePanel)).BeginInit();
            this.TitlePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ContentPanel)).BeginInit();
            this.ContentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridSelectResults)).BeginInit();
            this.detailsStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lcMain)).BeginInit();
            this.lcMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnStartAutoTune)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciArrowPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciArrowPanel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnStopAutoTune)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnConfigure)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnDelta)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnHint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciArrowPanel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLblMonitorResults)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLblWaitingTrigger)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDataGridSelectResults)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnJog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl2)).BeginInit();
            this.splitContainerControl2.SuspendLayout();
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
            this.ContentPanel.Controls.Add(this.splitContainerControl2);
            this.ContentPanel.Location = new System.Drawing.Point(0, 0);
            this.ContentPanel.Size = new System.Drawing.Size(783, 543);
            // 
            // dataGridSelectResults
            // 
            this.dataGridSelectResults.AllowUserToAddRows = false;
            this.dataGridSelectResults.AllowUserToDeleteRows = false;
            this.dataGridSelectResults.AllowUserToOrderColumns = true;
            this.dataGridSelectResults.ColumnHeadersHeight = 45;
            this.dataGridSelectResults.ContextMenuStrip = this.detailsStrip;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridSelectResults.DefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridSelectResults.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dataGridSelectResults.Location = new System.Drawing.Point(5, 70);
            this.dataGridSelectResults.Name = "dataGridSelectResults";
            this.dataGridSelectResults.RowHeadersWidth = 25;
            this.dataGridSelectResults.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridSelectResults.Size = new System.Drawing.Size(546, 138);
            this.dataGridSelectResults.TabIndex = 2;
            this.dataGridSelectResults.CurrentCellChanged += new System.EventHandler(this.DataGridSelectResults_CurrentCellChanged);
            // 
            // detailsStrip
            // 
            this.detailsStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.chooseDetailsToolStripMenuItem});
            this.detailsStrip.Name = "monitoringStrip";
            this.detailsStrip.Size = new System.Drawing.Size(68, 26);
            // 
            // chooseDetailsToolStripMenuItem
            // 
            this.chooseDetailsToolStripMenuItem.Name = "chooseDetailsToolStripMenuItem";
            this.chooseDetailsToolStripMenuItem.Size = new System.Drawing.Size(67, 22);
            this.chooseDetailsToolStripMenuItem.Click += new System.EventHandler(this.ChooseDetailsToolStripMenuItem_Click);
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.Horizontal = false;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl1.Name = "splitContainerControl1";
            // 
            // splitContainerControl1.Panel1
            // 
            this.splitContainerControl1.Panel1.Controls.Add(this.monitoringResultsGraph);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            // 
            // splitContainerControl1.Panel2
            // 
            this.splitContainerControl1.Panel2.Controls.Add(this.lcMain);
            this.splitContainerControl1.Panel2.MinSize = 50;
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(556, 538);
            this.splitContainerControl1.SplitterPosition = 320;
            this.splitContainerControl1.TabIndex = 7;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // monitoringResultsGraph
            // 
            this.monitoringResultsGraph.AutoScroll = true;
            this.monitoringResultsGraph.AutoSize = true;
            this.monitoringResultsGraph.Caption = "Monitoring Finish Graph";
            this.monitoringResultsGraph.ContextMenuStrip = this.detailsStrip;
            this.monitoringResultsGraph.Dock = System.Windows.Forms.DockStyle.Fill;
            this.monitoringResultsGraph.Location = new System.Drawing.Point(0, 0);
            this.monitoringResultsGraph.Name = "monitoringResultsGraph";
            this.monitoringResultsGraph.Size = new System.Drawing.Size(556, 320);
            this.monitoringResultsGraph.TabIndex = 0;
            this.monitoringResultsGraph.TabsVisible = false;
            this.monitoringResultsGraph.ToolTipLabelsVisible = true;
            // 
            // lcMain
            // 
            this.lcMain.AllowCustomizationMenu = false;
            this.lcMain.Controls.Add(this.btnJog);
            this.lcMain.Controls.Add(this.dataGridSelectResults);
            this.lcMain.Controls.Add(this.lblWaitingTrigger);
            this.lcMain.Controls.Add(this.lblMonitorResults);
            this.lcMain.Controls.Add(this.btnDetails);
            this.lcMain.Controls.Add(this.arrowPanel2);
            this.lcMain.Controls.Add(this.btnStartAutoTune);
            this.lcMain.Controls.Add(this.btnHint);
            this.lcMain.Controls.Add(this.arrowPanel1);
            this.lcMain.Controls.Add(this.btnDelta);
            this.lcMain.Controls.Add(this.arrowPanel3);
            this.lcMain.Controls.Add(this.btnStopAutoTune);
            this.lcMain.Controls.Add(this.btnConfigure);
            this.lcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lcMain.Location = new System.Drawing.Point(0, 0);
            this.lcMain.Name = "lcMain";
            this.lcMain.Root = this.layoutControlGroup1;
            this.lcMain.Size = new System.Drawing.Size(556, 214);
            this.lcMain.TabIndex = 8;
            this.lcMain.Text = "layoutControl1";
            // 
            // btnJog
            // 
            this.btnJog.Location = new System.Drawing.Point(466, 5);
            this.btnJog.Name = "btnJog";
            this.btnJog.Size = new System.Drawing.Size(85, 22);
            this.btnJog.StyleController = this.lcMain;
            this.btnJog.TabIndex = 21;
            this.btnJog.Text = "Show Jog";
            this.btnJog.Click += new System.EventHandler(this.BtnJog_Click);
            // 
            // lblWaitingTrigger
            // 
            this.lblWaitingTrigger.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lblWaitingTrigger.Appearance.Options.UseForeColor = true;
            this.lblWaitingTrigger.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblWaitingTrigger.Location = new System.Drawing.Point(217, 54);
            this.lblWaitingTrigger.Name = "lblWaitingTrigger";
            this.lblWaitingTrigger.Size = new System.Drawing.Size(333, 13);
            this.lblWaitingTrigger.StyleController = this.lcMain;
            this.lblWaitingTrigger.TabIndex = 20;
            this.lblWaitingTrigger.Text = "labelControl1";
            // 
            // lblMonitorResults
            // 
            this.lblMonitorResults.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblMonitorResults.Location = new System.Drawing.Point(5, 53);
            this.lblMonitorResults.Name = "lblMonitorResults";
            this.lblMonitorResults.Size = new System.Drawing.Size(209, 13);
            this.lblMonitorResults.StyleController = this.lcMain;
            this.lblMonitorResults.TabIndex = 19;
            this.lblMonitorResults.Text = "labelControl1";
            // 
            // btnDetails
            // 
            this.btnDetails.Location = new System.Drawing.Point(372, 29);
            this.btnDetails.Name = "btnDetails";
            this.btnDetails.Size = new System.Drawing.Size(92, 22);
            this.btnDetails.StyleController = this.lcMain;
            this.btnDetails.TabIndex = 18;
            this.btnDetails.Text = "Details";
            this.btnDetails.Click += new System.EventHandler(this.BtnDetails_Click);
            // 
            // arrowPanel2
            // 
            this.arrowPanel2.BackColor = System.Drawing.Color.Transparent;
            this.arrowPanel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.arrowPanel2.Location = new System.Drawing.Point(128, 9);
            this.arrowPanel2.Name = "arrowPanel2";
            this.arrowPanel2.Size = new System.Drawing.Size(26, 35);
            this.arrowPanel2.TabIndex = 13;
            this.arrowPanel2.Text = "Custom";
            // 
            // btnStartAutoTune
            // 
            this.btnStartAutoTune.Appearance.Options.UseTextOptions = true;
            this.btnStartAutoTune.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnStartAutoTune.Location = new System.Drawing.Point(6, 6);
            this.btnStartAutoTune.Name = "btnStartAutoTune";
            this.btnStartAutoTune.Size = new System.Drawing.Size(88, 41);
            this.btnStartAutoTune.StyleController = this.lcMain;
            this.btnStartAutoTune.TabIndex = 7;
            this.btnStartAutoTune.Text = "start autotune";
            this.btnStartAutoTune.Click += new System.EventHandler(this.StartAutoTune_Click);
            // 
            // btnHint
            // 
            this.btnHint.Location = new System.Drawing.Point(372, 5);
            this.btnHint.Name = "btnHint";
            this.btnHint.Size = new System.Drawing.Size(92, 22);
            this.btnHint.StyleController = this.lcMain;
            this.btnHint.TabIndex = 17;
            this.btnHint.Text = "hints";
            this.btnHint.Click += new System.EventHandler(this.BtnHint_Click);
            // 
            // arrowPanel1
            // 
            this.arrowPanel1.BackColor = System.Drawing.Color.Transparent;
            this.arrowPanel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.arrowPanel1.Location = new System.Drawing.Point(98, 9);
            this.arrowPanel1.Name = "arrowPanel1";
            this.arrowPanel1.Size = new System.Drawing.Size(26, 35);
            this.arrowPanel1.TabIndex = 12;
            this.arrowPanel1.Text = "Custom";
            // 
            // btnDelta
            // 
            this.btnDelta.Location = new System.Drawing.Point(287, 29);
            this.btnDelta.Name = "btnDelta";
            this.btnDelta.Size = new System.Drawing.Size(83, 22);
            this.btnDelta.StyleController = this.lcMain;
            this.btnDelta.TabIndex = 16;
            this.btnDelta.Text = "Delta";
            this.btnDelta.Click += new System.EventHandler(this.BtnDelta_Click);
            // 
            // arrowPanel3
            // 
            this.arrowPanel3.BackColor = System.Drawing.Color.Transparent;
            this.arrowPanel3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.arrowPanel3.Location = new System.Drawing.Point(158, 9);
            this.arrowPanel3.Name = "arrowPanel3";
            this.arrowPanel3.Size = new System.Drawing.Size(26, 35);
            this.arrowPanel3.TabIndex = 14;
            this.arrowPanel3.Text = "Custom";
            // 
            // btnStopAutoTune
            // 
            this.btnStopAutoTune.Appearance.Options.UseTextOptions = true;
            this.btnStopAutoTune.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnStopAutoTune.Location = new System.Drawing.Point(188, 6);
            this.btnStopAutoTune.Name = "btnStopAutoTune";
            this.btnStopAutoTune.Size = new System.Drawing.Size(96, 41);
            this.btnStopAutoTune.StyleController = this.lcMain;
            this.btnStopAutoTune.TabIndex = 8;
            this.btnStopAutoTune.Click += new System.EventHandler(this.StopAutoTune_Click);
            // 
            // btnConfigure
            // 
            this.btnConfigure.Location = new System.Drawing.Point(287, 5);
            this.btnConfigure.Name = "btnConfigure";
            this.btnConfigure.Size = new System.Drawing.Size(83, 22);
            this.btnConfigure.StyleController = this.lcMain;
            this.btnConfigure.TabIndex = 15;
            this.btnConfigure.Text = "Configure";
            this.btnConfigure.Click += new System.EventHandler(this.BtnConfigure_Click);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciBtnStartAutoTune,
            this.lciArrowPanel,
            this.lciArrowPanel3,
            this.lciBtnStopAutoTune,
            this.lciBtnConfigure,
            this.lciBtnDelta,
            this.lciBtnHint,
            this.lciBtnDetails,
            this.lciArrowPanel2,
            this.lciLblMonitorResults,
            this.lciLblWaitingTrigger,
            this.lciDataGridSelectResults,
            this.lciBtnJog,
            this.emptySpaceItem1});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.layoutControlGroup1.Size = new System.Drawing.Size(556, 214);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // lciBtnStartAutoTune
            // 
            this.lciBtnStartAutoTune.Control = this.btnStartAutoTune;
            this.lciBtnStartAutoTune.CustomizationFormText = "layoutControlItem2";
            this.lciBtnStartAutoTune.Location = new System.Drawing.Point(0, 0);
            this.lciBtnStartAutoTune.MaxSize = new System.Drawing.Size(0, 45);
            this.lciBtnStartAutoTune.MinSize = new System.Drawing.Size(45, 45);
            this.lciBtnStartAutoTune.Name = "lciBtnStartAutoTune";
            this.lciBtnStartAutoTune.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.lciBtnStartAutoTune.Size = new System.Drawing.Size(92, 48);
            this.lciBtnStartAutoTune.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciBtnStartAutoTune.Text = "lciBtnStartAutoTune";
            this.lciBtnStartAutoTune.TextSize = new System.Drawing.Size(0, 0);
            this.lciBtnStartAutoTune.TextToControlDistance = 0;
            this.lciBtnStartAutoTune.TextVisible = false;
            // 
            // lciArrowPanel
            // 
            this.lciArrowPanel.Control = this.arrowPanel1;
            this.lciArrowPanel.CustomizationFormText = "layoutControlItem3";
            this.lciArrowPanel.Location = new System.Drawing.Point(92, 0);
            this.lciArrowPanel.MaxSize = new System.Drawing.Size(30, 45);
            this.lciArrowPanel.MinSize = new System.Drawing.Size(30, 40);
            this.lciArrowPanel.Name = "lciArrowPanel";
            this.lciArrowPanel.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 5, 5);
            this.lciArrowPanel.Size = new System.Drawing.Size(30, 48);
            this.lciArrowPanel.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciArrowPanel.Text = "lciArrowPanel";
            this.lciArrowPanel.TextSize = new System.Drawing.Size(0, 0);
            this.lciArrowPanel.TextToControlDistance = 0;
            this.lciArrowPanel.TextVisible = false;
            // 
            // lciArrowPanel3
            // 
            this.lciArrowPanel3.Control = this.arrowPanel3;
            this.lciArrowPanel3.CustomizationFormText = "layoutControlItem5";
            this.lciArrowPanel3.Location = new System.Drawing.Point(152, 0);
            this.lciArrowPanel3.MaxSize = new System.Drawing.Size(30, 45);
            this.lciArrowPanel3.MinSize = new System.Drawing.Size(30, 20);
            this.lciArrowPanel3.Name = "lciArrowPanel3";
            this.lciArrowPanel3.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 5, 5);
            this.lciArrowPanel3.Size = new System.Drawing.Size(30, 48);
            this.lciArrowPanel3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciArrowPanel3.Text = "lciArrowPanel3";
            this.lciArrowPanel3.TextSize = new System.Drawing.Size(0, 0);
            this.lciArrowPanel3.TextToControlDistance = 0;
            this.lciArrowPanel3.TextVisible = false;
            // 
            // lciBtnStopAutoTune
            // 
            this.lciBtnStopAutoTune.Control = this.btnStopAutoTune;
            this.lciBtnStopAutoTune.CustomizationFormText = "layoutControlItem6";
            this.lciBtnStopAutoTune.Location = new System.Drawing.Point(182, 0);
            this.lciBtnStopAutoTune.MaxSize = new System.Drawing.Size(0, 45);
            this.lciBtnStopAutoTune.MinSize = new System.Drawing.Size(45, 45);
            this.lciBtnStopAutoTune.Name = "lciBtnStopAutoTune";
            this.lciBtnStopAutoTune.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.lciBtnStopAutoTune.Size = new System.Drawing.Size(100, 48);
            this.lciBtnStopAutoTune.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciBtnStopAutoTune.Text = "lciBtnStopAutoTune";
            this.lciBtnStopAutoTune.TextSize = new System.Drawing.Size(0, 0);
            this.lciBtnStopAutoTune.TextToControlDistance = 0;
            this.lciBtnStopAutoTune.TextVisible = false;
            // 
            // lciBtnConfigure
            // 
            this.lciBtnConfigure.Control = this.btnConfigure;
            this.lciBtnConfigure.CustomizationFormText = "layoutControlItem7";
            this.lciBtnConfigure.Location = new System.Drawing.Point(282, 0);
            this.lciBtnConfigure.Name = "lciBtnConfigure";
            this.lciBtnConfigure.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
            this.lciBtnConfigure.Size = new System.Drawing.Size(85, 24);
            this.lciBtnConfigure.Text = "lciBtnConfigure";
            this.lciBtnConfigure.TextSize = new System.Drawing.Size(0, 0);
            this.lciBtnConfigure.TextToControlDistance = 0;
            this.lciBtnConfigure.TextVisible = false;
            // 
            // lciBtnDelta
            // 
            this.lciBtnDelta.Control = this.btnDelta;
            this.lciBtnDelta.CustomizationFormText = "layoutControlItem9";
            this.lciBtnDelta.Location = new System.Drawing.Point(282, 24);
            this.lciBtnDelta.Name = "lciBtnDelta";
            this.lciBtnDelta.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
            this.lciBtnDelta.Size = new System.Drawing.Size(85, 24);
            this.lciBtnDelta.Text = "lciBtnDelta";
            this.lciBtnDelta.TextSize = new System.Drawing.Size(0, 0);
            this.lciBtnDelta.TextToControlDistance = 0;
            this.lciBtnDelta.TextVisible = false;
            // 
            // lciBtnHint
            // 
            this.lciBtnHint.Control = this.btnHint;
            this.lciBtnHint.CustomizationFormText = "layoutControlItem10";
            this.lciBtnHint.Location = new System.Drawing.Point(367, 0);
            this.lciBtnHint.Name = "lciBtnHint";
            this.lciBtnHint.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
            this.lciBtnHint.Size = new System.Drawing.Size(94, 24);
            this.lciBtnHint.Text = "lciBtnHint";
            this.lciBtnHint.TextSize = new System.Drawing.Size(0, 0);
            this.lciBtnHint.TextToControlDistance = 0;
            this.lciBtnHint.TextVisible = false;
            // 
            // lciBtnDetails
            // 
            this.lciBtnDetails.Control = this.btnDetails;
            this.lciBtnDetails.CustomizationFormText = "layoutControlItem11";
            this.lciBtnDetails.Location = new System.Drawing.Point(367, 24);
            this.lciBtnDetails.Name = "lciBtnDetails";
            this.lciBtnDetails.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
            this.lciBtnDetails.Size = new System.Drawing.Size(94, 24);
            this.lciBtnDetails.Text = "lciBtnDetails";
            this.lciBtnDetails.TextSize = new System.Drawing.Size(0, 0);
            this.lciBtnDetails.TextToControlDistance = 0;
            this.lciBtnDetails.TextVisible = false;
            // 
            // lciArrowPanel2
            // 
            this.lciArrowPanel2.Control = this.arrowPanel2;
            this.lciArrowPanel2.CustomizationFormText = "layoutControlItem4";
            this.lciArrowPanel2.Location = new System.Drawing.Point(122, 0);
            this.lciArrowPanel2.MaxSize = new System.Drawing.Size(30, 45);
            this.lciArrowPanel2.MinSize = new System.Drawing.Size(30, 40);
            this.lciArrowPanel2.Name = "lciArrowPanel2";
            this.lciArrowPanel2.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 5, 5);
            this.lciArrowPanel2.Size = new System.Drawing.Size(30, 48);
            this.lciArrowPanel2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciArrowPanel2.Text = "lciArrowPanel2";
            this.lciArrowPanel2.TextSize = new System.Drawing.Size(0, 0);
            this.lciArrowPanel2.TextToControlDistance = 0;
            this.lciArrowPanel2.TextVisible = false;
            // 
            // lciLblMonitorResults
            // 
            this.lciLblMonitorResults.Control = this.lblMonitorResults;
            this.lciLblMonitorResults.CustomizationFormText = "layoutControlItem12";
            this.lciLblMonitorResults.Location = new System.Drawing.Point(0, 48);
            this.lciLblMonitorResults.Name = "lciLblMonitorResults";
            this.lciLblMonitorResults.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
            this.lciLblMonitorResults.Size = new System.Drawing.Size(211, 17);
            this.lciLblMonitorResults.Text = "lciLblMonitorResults";
            this.lciLblMonitorResults.TextSize = new System.Drawing.Size(0, 0);
            this.lciLblMonitorResults.TextToControlDistance = 0;
            this.lciLblMonitorResults.TextVisible = false;
            // 
            // lciLblWaitingTrigger
            // 
            this.lciLblWaitingTrigger.Control = this.lblWaitingTrigger;
            this.lciLblWaitingTrigger.CustomizationFormText = "layoutControlItem13";
            this.lciLblWaitingTrigger.Location = new System.Drawing.Point(211, 48);
            this.lciLblWaitingTrigger.Name = "lciLblWaitingTrigger";
            this.lciLblWaitingTrigger.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.lciLblWaitingTrigger.Size = new System.Drawing.Size(337, 17);
            this.lciLblWaitingTrigger.Text = "lciLblWaitingTrigger";
            this.lciLblWaitingTrigger.TextSize = new System.Drawing.Size(0, 0);
            this.lciLblWaitingTrigger.TextToControlDistance = 0;
            this.lciLblWaitingTrigger.TextVisible = false;
            // 
            // lciDataGridSelectResults
            // 
            this.lciDataGridSelectResults.Control = this.dataGridSelectResults;
            this.lciDataGridSelectResults.CustomizationFormText = "layoutControlItem14";
            this.lciDataGridSelectResults.Location = new System.Drawing.Point(0, 65);
            this.lciDataGridSelectResults.Name = "lciDataGridSelectResults";
            this.lciDataGridSelectResults.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
            this.lciDataGridSelectResults.Size = new System.Drawing.Size(548, 140);
            this.lciDataGridSelectResults.Text = "lciDataGridSelectResults";
            this.lciDataGridSelectResults.TextSize = new System.Drawing.Size(0, 0);
            this.lciDataGridSelectResults.TextToControlDistance = 0;
            this.lciDataGridSelectResults.TextVisible = false;
            // 
            // lciBtnJog
            // 
            this.lciBtnJog.Control = this.btnJog;
            this.lciBtnJog.CustomizationFormText = "layoutControlItem15";
            this.lciBtnJog.Location = new System.Drawing.Point(461, 0);
            this.lciBtnJog.Name = "lciBtnJog";
            this.lciBtnJog.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
            this.lciBtnJog.Size = new System.Drawing.Size(87, 24);
            this.lciBtnJog.Text = "lciBtnJog";
            this.lciBtnJog.TextSize = new System.Drawing.Size(0, 0);
            this.lciBtnJog.TextToControlDistance = 0;
            this.lciBtnJog.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(461, 24);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(87, 24);
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem8
            // 
            this.layoutControlItem8.CustomizationFormText = "layoutControlItem8";
            this.layoutControlItem8.Location = new System.Drawing.Point(60, 150);
            this.layoutControlItem8.MinSize = new System.Drawing.Size(25, 25);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Size = new System.Drawing.Size(79, 45);
            this.layoutControlItem8.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem8.Text = "layoutControlItem8";
            this.layoutControlItem8.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem8.TextToControlDistance = 0;
            this.layoutControlItem8.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem8";
            this.layoutControlItem1.Location = new System.Drawing.Point(60, 150);
            this.layoutControlItem1.MinSize = new System.Drawing.Size(25, 25);
            this.layoutControlItem1.Name = "layoutControlItem8";
            this.layoutControlItem1.Size = new System.Drawing.Size(79, 45);
            this.layoutControlItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem1.Text = "layoutControlItem8";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // animationTimer
            // 
            this.animationTimer.Interval = 1000;
            this.animationTimer.Tick += new System.EventHandler(this.AnimationTimer_Tick);
            // 
            // splitContainerControl2
            // 
            this.splitContainerControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl2.Location = new System.Drawing.Point(2, 2);
            this.splitContainerControl2.Name = "splitContainerControl2";
            // 
            // splitContainerControl2.Panel1
            // 
            this.splitContainerControl2.Panel1.Controls.Add(this.splitContainerControl1);
            this.splitContainerControl2.Panel1.Text = "Panel1";
            // 
            // splitContainerControl2.Panel2
            // 
            this.splitContainerControl2.Panel2.Controls.Add(this.jogConfiguration);
            this.splitContainerControl2.Panel2.Text = "Panel2";
            this.splitContainerControl2.Size = new System.Drawing.Size(779, 538);
            this.splitContainerControl2.SplitterPosition = 556;
            this.splitContainerControl2.TabIndex = 8;
            this.splitContainerControl2.Text = "splitContainerControl2";
            // 
            // jogConfiguration
            // 
            this.jogConfiguration.AutoSize = true;
            this.jogConfiguration.Dock = System.Windows.Forms.DockStyle.Fill;
            this.jogConfiguration.Location = new System.Drawing.Point(0, 0);
            this.jogConfiguration.Name = "jogConfiguration";
            this.jogConfiguration.Size = new System.Drawing.Size(219, 538);
            this.jogConfiguration.TabIndex = 1;
            // 
            // TuningMonitoring
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "TuningMonitoring";
            this.Size = new System.Drawing.Size(783, 543);
            this.Controls.SetChildIndex(this.ContentPanel, 0);
            this.Controls.SetChildIndex(this.TitlePanel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.TitlePanel)).EndInit();
            this.TitlePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ContentPanel)).EndInit();
            this.ContentPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridSelectResults)).EndInit();
            this.detailsStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lcMain)).EndInit();
            this.lcMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnStartAutoTune)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciArrowPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciArrowPanel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnStopAutoTune)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnConfigure)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnDelta)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnHint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciArrowPanel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLblMonitorResults)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLblWaitingTrigger)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDataGridSelectResults)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnJog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl2)).EndInit();
            this.splitContainerControl2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #endregion

        #region Properties

        /// <summary>
        /// Column information for keeping the layout configuration.
        /// </summary>
        ICollection<ColumnInfo> GetColumnInformation
        {
            // Builds a fresh snapshot on each read, so the Details dialog edits copies and the
            // grid only changes through SetColumnInformation.
            get
            {
                List<ColumnInfo> columnInformation = new List<ColumnInfo>();

                foreach(DataGridViewColumn dgColumn in dataGridSelectResults.Columns)
                {
                    // DisplayIndex is stored as IndexOrder so the dialog's order can be written
                    // back as display positions.
                    columnInformation.Add(
                        new ColumnInfo(dgColumn.Name)
                        {
                            // default caption from missing accessor is the column Name
                            ColumnCaption = dgColumn.HeaderText,
                            IndexOrder = dgColumn.DisplayIndex,
                            Name = dgColumn.Name,
                            Visible = dgColumn.Visible,
                            Width = dgColumn.Width
                        }
                    );
                }
                return columnInformation;
            }
        }

        /// <summary>
        /// True shows graph and grid together; false leaves only Panel2 with the buttons and grid.
        /// </summary>
        private bool ShowConfigurationGrid
        {
            get
            {
                return showConfigurationGrid;
            }
            set
            {
                if(showConfigurationGrid != value)
                {
                    showConfigurationGrid = value;
                    splitContainerControl1.PanelVisibility = value
                        ? SplitPanelVisibility.Both
                        : SplitPanelVisibility.Panel2;
                }
            }
        }

        /// <summary>
        /// The setter calls ShowJogWindow even when the value is unchanged, so assigning it also
        /// re-applies the jog panel width.
        /// </summary>
        private bool JogVisible
        {
            get
            {
                return jogVisible;
            }
            set
            {
                jogVisible = value;
                ShowJogWindow(jogVisible);
            }

        }
        #endregion

        /// <summary>
        /// Device is being closed, unsubscribe event handlers.
        /// </summary>
        public override void Close()
        {
            // The null checks cover a page that was never given a manager or whose manager has no
            // device.
            base.Close();

            // Lets the jog control shut down before the graph is closed and the handlers are
            // removed.
            jogConfiguration.OnClose();

            monitoringResultsGraph.Close();
            if(tuneManager != null)
            {
                tuneManager.StateChanged -= TuneManager_StateChanged;
                if (tuneManager.Device != null)
                {
                    tuneManager.Device.PropertyChanged -= Device_PropertyChanged;
                }
            }
        }

        /// <summary>
        ///Subscribe manager callbacks for monitoring information.
        /// </summary>
        public override void Initialize(ICAAutoTuneManager autoTuneManager)
        {
            // A null manager returns right after the base call without touching subscriptions or
            // columns.
            base.Initialize(autoTuneManager);

            if (autoTuneManager == null)
            {
                // unloading
                return;
            }

            tuneManager = autoTuneManager;
            // The jog control gets the device before LoadStrings, which hands it the container's
            // language.
            jogConfiguration.Initialize(tuneManager.Device);
            LoadStrings();

            // Needs tuneManager set above, because it reads the device's parameter manager.
            LoadMonitorings();

            // subscribe to this one so trial graphs could be updated
            monitoringResultsGraph.Initialize(tuneManager);

            // Subscribing and then calling the handler directly with the current state syncs
            // buttons and animation with a tuning run that may already be in progress.
            tuneManager.StateChanged += TuneManager_StateChanged;
            // initial activation
            StateChangedEventArgs args = new StateChangedEventArgs()
            {
                State = tuneManager.State
            };
            TuneManager_StateChanged(tuneManager, args);
            if (tuneManager.Device != null)
            {
                // Runs after the state sync above, so its button states (Stop disabled, Start
                // following online) are the ones left in place.
                OnOnlineChanged(tuneManager.Device.IsOnline);
                tuneManager.Device.PropertyChanged += Device_PropertyChanged;
            }
            // ParentContainer can be null, for example in test cases, and then neither the model
            // event nor the jog visibility is set up.
            if (ParentContainer != null)
            {
                ParentContainer.AutomaticTuneModel.MonitoringSetChanged += AutomaticTuneModel_MonitoringSetChanged;
                // external motion controller is relevant to monitoring only
                JogVisible = !ParentContainer.IsExternalMotionController;
            }

        }

        /// <summary>
        /// Update UI including online state.
        /// </summary>
        /// <param name="online"></param>
        public override void OnOnlineChanged(bool online)
        {
            // Any online change disables Stop; Start follows the online flag. Going offline also
            // clears the waiting text and stops the arrow animation.
            base.OnOnlineChanged(online);

            btnStartAutoTune.Enabled = online;
            btnStopAutoTune.Enabled = false;
            if (!online)
            {
                lblWaitingTrigger.Text = String.Empty;
                StopAnimation();
            }
        }

        /// <summary>
        /// Informs that any monitoring parameter was changed.
        /// </summary>
        /// <param name="pars"></param>
        public override void OnParameterMonitorChanged(ICollection<ICAParameter> pars)
        {
            // Passes the change on so the jog control refreshes its monitored values.
            base.OnParameterMonitorChanged(pars);

            jogConfiguration.OnParameterMonitorChanged();
        }

        /// <summary>
        /// Active page is now this one.
        /// </summary>
        public override void OnSetActive()
        {
            // On each activation this shows the graph pane, focuses the delta tab and matches the
            // hint button text to the graph's label state.
            base.OnSetActive();
            ShowConfigurationGrid = true;
            monitoringResultsGraph.ShowDeltaTab();
            btnHint.Text = monitoringResultsGraph.ToolTipLabelsVisible ? Resources.Control_AutoTune_resHideHints : Resources.Control_AutoTune_resShowHints;
            // Jog control shows only for this page
            // ParentContainer maybe null for test cases.
            if (ParentContainer != null)
            {
                // Re-evaluated on every activation, so the jog panel follows the container's
                // current motion controller setting.
                JogVisible = !ParentContainer.IsExternalMotionController;
            }
            btnJog.Text = JogVisible
                ? Resources.Control_AutoTune_resHideJog
                : Resources.Control_AutoTune_resShowJog;
        }

        /// <summary>
        /// This page is no longer active.
        /// </summary>
        public override void OnSetHidden()
        {
            // Puts back the same back button that LoadNavigationButtons set initially.
            base.OnSetHidden();

            // not possible to go back from this page
            BackButton = new NavButton(true);
        }

        /// <summary>
        /// Load settings.
        /// </summary>
        /// <param name="props">Properties.</param>
        public override void OnSettingsLoad(IDictionary<String, Object> props)
        {
            // A null dictionary means a new installation, and the column defaults stay as they
            // are.
            base.OnSettingsLoad(props);

            if (props == null)
            {
                // new installation
                return;
            }

            // no blanks in the settings
            string name = Id.Replace(" ", String.Empty);
            // The keys then look like ".Monitoring.Col_0.Width", the same format OnSettingsSave
            // writes.
            name = name.Replace("PageName", String.Empty);

            // Only existing columns are restored, and these are created in LoadMonitorings, so
            // settings loaded before Initialize find no columns.
            foreach (DataGridViewColumn dataGridColumn in dataGridSelectResults.Columns)
            {
                object value;
                // The width is cast straight to int, matching the int that OnSettingsSave stores.
                if (props.TryGetValue(name + "." + dataGridColumn.Name + ".Width", out value))
                {
                    dataGridColumn.Width = (int)value;
                }
                if (props.TryGetValue(name + "." + dataGridColumn.Name + ".Visible", out value))
                {
                    // The column is made visible first, so a stored value that does not parse as a
                    // Boolean leaves it visible; a stored "False" hides it.
                    dataGridColumn.Visible = true;

                    bool visibility;
                    if (Boolean.TryParse(value.ToString(), out visibility))
                    {
                        dataGridColumn.Visible = visibility;
                    }
                }
                // Display positions are applied column by column, so a later assignment can shift
                // the position of a column already placed.
                if (props.TryGetValue(name + "." + dataGridColumn.Name + ".Position", out value))
                {
                    dataGridColumn.DisplayIndex = (int)value;
                }
            }
        }

        /// <summary>
        /// Save settings.
        /// </summary>
        /// <param name="props">Properties.</param>
        public override void OnSettingsSave(IDictionary<String, Object> props)
        {
            // A null dictionary means nothing is written.
            base.OnSettingsSave(props);
            if (props == null)
            {
                return;
            }

            // no blanks in the settings
            string name = Id.Replace(" ", String.Empty);
            // The prefix is built the same way as in OnSettingsLoad, so saved keys round-trip; for
            // example ".Monitoring.Col_2.Position" holds that column's DisplayIndex.
            name = name.Replace("PageName", String.Empty);

            foreach (DataGridViewColumn dataGridColumn in dataGridSelectResults.Columns)
            {
                // Three entries per column, overwriting any earlier values under the same keys.
                props[name + "." + dataGridColumn.Name + ".Width"] = dataGridColumn.Width;
                props[name + "." + dataGridColumn.Name + ".Visible"] = dataGridColumn.Visible;
                props[name + "." + dataGridColumn.Name + ".Position"] = dataGridColumn.DisplayIndex;
            }
        }

        /// <summary>
        /// Device parameter values were loaded, update UI.
        /// </summary>
        protected override void UpdateParameterChanged(ICollection<ICAParameter> pars)
        {
            base.UpdateParameterChanged(pars);

            // Lets the jog control refresh after device parameter values were loaded.
            jogConfiguration.OnParameterChanged();
        }

        /// <summary>
        /// Load strings into this page.
        /// </summary>
        protected override void LoadStrings()
        {
            Caption = Resources.Control_AutoTune_resAutoTuneMonitor;
            PageTitle = Caption;
            HelpTitle = Resources.Control_AutoTune_resAutoTuneMonitor;
            HelpContents = Resources.Control_AutoTune_resMonitorResultsHelpContent;

            // The graph localizes its own texts.
            monitoringResultsGraph.OnLanguageChanged();

            chooseDetailsToolStripMenuItem.Text = Resources.Control_AutoTune_resDetailsChoose;
            lblMonitorResults.Text = Resources.Control_AutoTune_resAutoTuneMonitorResults;
            // Clearing here means a language change while waiting for a trigger also removes the
            // waiting message.
            lblWaitingTrigger.Text = String.Empty;

            btnConfigure.Text = Resources.Control_AutoTune_resConfigure;
            btnConfigure.Image = ImageResources.settings_16x16;

            btnDelta.Text = Resources.Control_AutoTune_resDelta;
            btnDelta.Image = ImageResources.deltaF;

            btnDetails.Text = Resources.Control_AutoTune_resSelectDetails;

            btnHint.Text =  monitoringResultsGraph.ToolTipLabelsVisible ? Resources.Control_AutoTune_resHideHints : Resources.Control_AutoTune_resShowHints;

            // JogVisible is false until Initialize or OnSetActive runs, so the constructor call
            // always shows the show-jog text.
            btnJog.Text = JogVisible
                ? Resources.Control_AutoTune_resHideJog
                : Resources.Control_AutoTune_resShowJog;
            btnJog.Image = ImageResources.trun;

            btnStartAutoTune.Image = ImageResources.start;
            btnStartAutoTune.Text = Resources.Control_AutoTune_resStart;
            // A new SuperToolTip replaces the old one on each call, so repeated language changes
            // do not pile up tooltip items.
            btnStartAutoTune.SuperTip = new SuperToolTip();
            btnStartAutoTune.SuperTip.Items.Add(
                new ToolTipTitleItem()
                    {
                        Text = Resources.Control_AutoTune_resStart
                    });
            btnStartAutoTune.SuperTip.Items.Add(
                new ToolTipItem()
                    {
                        Text = Resources.Control_AutoTune_resStartDescription
                    });
            btnStopAutoTune.Image = ImageResources.stop;
            btnStopAutoTune.Text = Resources.Control_AutoTune_resStop;
            btnStopAutoTune.SuperTip = new SuperToolTip();
            btnStopAutoTune.SuperTip.Items.Add(
                new ToolTipTitleItem()
                    {
                        Text = Resources.Control_AutoTune_resStop
                    });
            btnStopAutoTune.SuperTip.Items.Add(
                new ToolTipItem()
                    {
                        Text = Resources.Control_AutoTune_resStopDescription
                    });
            // The language reaches the jog control only when the page is hosted in a container.
            if (ParentContainer != null)
            {
                jogConfiguration.Language = ParentContainer.Language;
            }

        }

        /// <summary>
        /// Sets the column information.
        /// </summary>
        /// <param name="columnInformation">The column information.</param>
        private void SetColumnInformation(ICollection<ColumnInfo> columnInformation)
        {
            // A null list, for example from a dialog with no result list, changes nothing.
            if (columnInformation != null)
            {
                foreach (ColumnInfo info in columnInformation)
                {
                    // The lookup by name returns null for an unknown column name, and such entries
                    // are skipped.
                    DataGridViewColumn dataGridViewColumn = dataGridSelectResults.Columns[info.Name];
                    if (dataGridViewColumn != null)
                    {
                        dataGridViewColumn.Visible = info.Visible;
                        dataGridViewColumn.Width = info.Width;
                        dataGridViewColumn.DisplayIndex = info.IndexOrder;
                    }
                }
            }
        }

        /// <summary>
        /// On going UI for autotune in progress.
        /// </summary>
        private void AnimationTimer_Tick(Object sender, EventArgs e)
        {
            // One phase per 1000 ms tick: tick 1 lights the first arrow, tick 2 the second, and
            // tick 3 the third and resets the counter, so tick 4 lights the first again.
            tickCounter++;
            if (tickCounter == 1)
            {
                arrowPanel1.BackgroundImage = ImageResources.HArrowGreen;
                arrowPanel2.BackgroundImage = ImageResources.HArrowGray;
                arrowPanel3.BackgroundImage = ImageResources.HArrowGray;
            }
            if (tickCounter == 2)
            {
                arrowPanel1.BackgroundImage = ImageResources.HArrowGray;
                arrowPanel2.BackgroundImage = ImageResources.HArrowGreen;
                arrowPanel3.BackgroundImage = ImageResources.HArrowGray;
            }
            if (tickCounter == 3)
            {
                arrowPanel1.BackgroundImage = ImageResources.HArrowGray;
                arrowPanel2.BackgroundImage = ImageResources.HArrowGray;
                arrowPanel3.BackgroundImage = ImageResources.HArrowGreen;
                tickCounter = 0;
            }
        }

        /// <summary>
        /// Triggered when monitoring set changes, maybe due history.
        /// </summary>
        void AutomaticTuneModel_MonitoringSetChanged(Object sender, EventArgs e)
        {
            // The model can raise this off the UI thread; Invoke runs the handler again on the UI
            // thread and waits for it.
            if (InvokeRequired)
            {
                Invoke(new MonitoringSetChanged(AutomaticTuneModel_MonitoringSetChanged), new object[] {sender, e});
                return;
            }
            if (ParentContainer != null)
            {
                // A history count of zero clears the grid and resets the graph (the reset happens
                // only if the grid had rows); any other count appends one new trial row through
                // RefreshMonitorings.
                if (ParentContainer.AutomaticTuneModel.MonitoringHistoryTrials == 0)
                {
                    // it changed to 0, empty the grid and graph
                    if (dataGridSelectResults.RowCount > 0)
                    {
                        dataGridSelectResults.SuspendLayout();
                        // Removing from the last row to the first keeps the remaining indices
                        // valid during the loop.
                        for (int i = dataGridSelectResults.RowCount - 1; i >= 0; i--)
                        {
                            dataGridSelectResults.Rows.RemoveAt(i);
                        }
                        dataGridSelectResults.ResumeLayout();
                        if (monitoringResultsGraph != null)
                        {
                            monitoringResultsGraph.Reset();
                        }
                    }
                }
                else
                {
                    // add new trial
                    RefreshMonitorings();
                }
            }
        }

        /// <summary>
        /// Configuration graph tab is on focus.
        /// </summary>
        private void BtnConfigure_Click(Object sender, EventArgs e)
        {
            // Switches the graph to its configuration tab.
            monitoringResultsGraph.ShowConfigureTab();
        }

        /// <summary>
        /// Delta graph tab is on focus.
        /// </summary>
        private void BtnDelta_Click(Object sender, EventArgs e)
        {
            monitoringResultsGraph.ShowDeltaTab();
        }

        /// <summary>
        /// Hide/show details panel.
        /// </summary>
        private void BtnDetails_Click(Object sender, EventArgs e)
        {
            // With no columns there is nothing to configure, so the dialog is not opened.
            if(dataGridSelectResults == null || dataGridSelectResults.Columns.Count <= 0)
            {
                return;
            }

            PopupDialog dialog = new PopupDialog(new Details(GetColumnInformation),
                Resources.Control_AutoTune_resSelectDetails);

            // Only OK applies the dialog's list; cancelling leaves the grid as it was.
            if(dialog.ShowDialog() == DialogResult.OK)
            {
                SetColumnInformation(((Details)dialog.ChildControl).ColumnInfoList);
            }
        }

        /// <summary>
        /// Show hints
        /// </summary>
        private void BtnHint_Click(Object sender, EventArgs e)
        {
            // Toggles the graph's tooltip labels and makes the button text describe the next
            // action.
            monitoringResultsGraph.ToolTipLabelsVisible = !monitoringResultsGraph.ToolTipLabelsVisible;
            btnHint.Text = monitoringResultsGraph.ToolTipLabelsVisible ? Resources.Control_AutoTune_resHideHints : Resources.Control_AutoTune_resShowHints;
        }

        private void BtnJog_Click(object sender, EventArgs e)
        {
            // ShowJogWindow, called from the setter, already sets this same button text.
            JogVisible = !JogVisible;
            btnJog.Text = JogVisible
                ? Resources.Control_AutoTune_resHideJog
                : Resources.Control_AutoTune_resShowJog;
        }

        /// <summary>
        /// Hide/show details panel.
        /// </summary>
        private void ChooseDetailsToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            // Context menu path to the same column chooser that BtnDetails_Click opens.
            if(dataGridSelectResults == null || dataGridSelectResults.Columns.Count <= 0)
            {
                return;
            }

            PopupDialog dialog = new PopupDialog(new Details(GetColumnInformation),
                Resources.Control_AutoTune_resSelectDetails);
            
            if(dialog.ShowDialog() == DialogResult.OK)
            {
                SetColumnInformation(((Details)dialog.ChildControl).ColumnInfoList);
            }
        }

        private void DataGridSelectResults_CurrentCellChanged(Object sender, EventArgs e)
        {
            // Before Initialize there is no manager, and row selection does nothing.
            if(tuneManager == null)
            {
                return;
            }
            // While a trial is being acquired, selecting rows leaves the graph alone.
            if (tuneManager.State == StateType.Acquisition)
            {
                // no update, avoid enter in graph mode
                return;
            }

            if (ParentContainer != null && dataGridSelectResults.CurrentCell != null)
            {
                // The selected row's index is passed to the graph together with the model's
                // monitoring history.
                monitoringResultsGraph.DisplayData(ParentContainer.AutomaticTuneModel.MonitoringHistory, dataGridSelectResults.CurrentCell.RowIndex);
            }
        }

        /// <summary>
        /// Device went online or offline, as a UI update rather than an autotune state event.
        /// </summary>
        void Device_PropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            // Only the IsOnline property matters here; the value is read from the device itself,
            // not from the sender.
            if (e == null)
            {
                return;
            }

            if (e.PropertyName == "IsOnline")
            {
                if (tuneManager != null && tuneManager.Device != null)
                {
                    OnOnlineChanged(tuneManager.Device.IsOnline);
                }
            }
        }

        /// <summary>
        /// Load the monitoring informations to list and monitoring result panel.
        /// </summary>
        void LoadMonitorings()
        {
            // loaded only once, but device manage loads parameters when goes online
            if (monitoringsLoaded)
            {
                // Once set, this guard also blocks any later retry, including when the first call
                // found no parameters.
                return;
            }

            // current device special monitoring parameters (Unit ...)
            if (tuneManager != null && tuneManager.Device != null && tuneManager.Device.ParameterManager != null)
            {
                // The device's monitoring parameters are the ones with the "AUTOTUNESTATUSMON"
                // role.
                parameterList = (List<ICAParameter>)tuneManager.Device.ParameterManager.FindParametersByRole("AUTOTUNESTATUSMON");
            }

            // remove if need to refresh these values
            parameterColumns.Clear();
            // Clearing both maps avoids duplicate-key failures in the Add calls below.
            currentRow.Clear();

            // normal case is that device had the monitoring parameters
            if (parameterList != null)
            {
                for (int i = 0; i < parameterList.Count; i++)
                {
                    // Column names are position-based: the parameter at index 2 gets "Col_2".
                    // These names key parameterColumns and the stored settings; a parameter with
                    // ShortDescription "X" and Unit "ms" gets the header "X [ms] ".
                    string nameColumn = "Col_" + i;
                    string headerText = parameterList[i].ShortDescription + " [" + parameterList[i].Unit + "] ";
                    dataGridSelectResults.Columns.Add(nameColumn, headerText);

                    parameterColumns.Add(nameColumn, parameterList[i]);
                    currentRow.Add(parameterList[i], "0");
                }
                // Every column is centered and not sortable, so rows stay in the order trials
                // arrived.
                foreach (DataGridViewColumn col in dataGridSelectResults.Columns)
                {
                    col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    col.SortMode = DataGridViewColumnSortMode.NotSortable;
                }

            }
            // Set even when no parameters were found, so that device keeps an empty grid.
            monitoringsLoaded = true;
        }

        /// <summary>
        /// Basic state of next and back button.
        /// </summary>
        void LoadNavigationButtons()
        {
            // The default back button points to the basic tune results page, and the next button
            // to the finish page.
            DefaultBackButton = new NavButton("PageName.BasicTuneResults");
            BackButton = new NavButton(true);
            NextButton = new NavButton("PageName.Finish");
        }

        /// <summary>
        /// Update results grid and graphs with new data.
        /// </summary>
        void RefreshMonitorings()
        {
            // default, successfully received any trial
            lblWaitingTrigger.Text = String.Empty;
            // The graph refresh happens first, then a row is built from the parameters' current
            // values at the time of the event.
            monitoringResultsGraph.RefreshData(); // refresh graph data tables
            DataGridViewRow row = new DataGridViewRow();

            foreach (DataGridViewColumn dgCulumn in dataGridSelectResults.Columns)
            {
                ICAParameter par;
                // Only columns mapped to a parameter get a cell, and each cell holds that
                // parameter's CurrentValue.
                if (parameterColumns.TryGetValue(dgCulumn.Name, out par))
                {
                    DataGridViewTextBoxCell aNewPar = new DataGridViewTextBoxCell { Value = par.CurrentValue };
                    row.Cells.Add(aNewPar);
                    aNewPar.ReadOnly = true;
                }
            }
            dataGridSelectResults.Rows.Add(row);
            // The height is set after the row is added to the grid.
            row.Height = 20;

            // scroll to bottom
            try
            {
                // Scrolls so the last rows fill the view: with 10 rows and 5 displayed, row 5
                // becomes the first one shown. Failures from an invalid index or a grid state that
                // cannot scroll are ignored, and the row stays added.
                dataGridSelectResults.FirstDisplayedScrollingRowIndex =
                    dataGridSelectResults.Rows.Count - dataGridSelectResults.DisplayedRowCount(false);
            }
            // startup race with text change or max hit? (basic tune with 1 trial)
            catch (ArgumentOutOfRangeException)
            {
            }
            catch (InvalidOperationException)
            {
            }
        }

        /// <summary>
        /// Hide or show the jog window.
        /// </summary>
        /// <param name="visible"></param>
        void ShowJogWindow(Boolean visible)
        {
            // Jog control shows only for this page
            if (visible)
            {
                // Activates the jog control before its panel becomes visible.
                jogConfiguration.OnSetActive();
                splitContainerControl2.PanelVisibility = SplitPanelVisibility.Both;
                if (JogWindowOptimumWidth < splitContainerControl2.Size.Width)
                {
                    // Keeps the jog panel at its optimum width: an outer width of 779 puts the
                    // splitter at 559; a narrower container keeps its current splitter position.
                    splitContainerControl2.SplitterPosition = splitContainerControl2.Width - JogWindowOptimumWidth;
                }

            }
            else
            {
                splitContainerControl2.PanelVisibility = SplitPanelVisibility.Panel1;
            }
            // Keeps the button text in sync on every call, including calls made by the JogVisible
            // setter.
            btnJog.Text = JogVisible
                ? Resources.Control_AutoTune_resHideJog
                : Resources.Control_AutoTune_resShowJog;
        }


        /// <summary>
        /// Animation is turned on when autotuning starts.
        /// </summary>
        void StartAnimation()
        {
            // Resetting the counter makes the first tick light the first arrow.
            tickCounter = 0;
            animationTimer.Enabled = true;
        }

        /// <summary>
        /// Start auto tune is clicked, start monitoring.
        /// </summary>
        void StartAutoTune_Click(Object sender, EventArgs e)
        {
            // protect against double clicks
            btnStartAutoTune.Enabled = false;
            // Start is already disabled against double clicks; the Disabled and Stopped state
            // events or an online change enable it again, and the Acquisition event enables Stop.
            if (tuneManager != null)
            {
                tuneManager.StartMonitoring(true);
            }
            // This waiting message stays until the first trial arrives (RefreshMonitorings), Stop
            // is clicked, the device goes offline or LoadStrings runs.
            lblWaitingTrigger.Text = Resources.Control_AutoTune_resWaitingTrigger;
        }

        /// <summary>
        /// Animation is turned off when autotuning stops.
        /// </summary>
        void StopAnimation()
        {
            // Stops the timer and turns every arrow gray, whichever phase it was in.
            animationTimer.Enabled = false;
            arrowPanel1.BackgroundImage = ImageResources.HArrowGray;
            arrowPanel2.BackgroundImage = ImageResources.HArrowGray;
            arrowPanel3.BackgroundImage = ImageResources.HArrowGray;
        }

        /// <summary>
        /// Stop autotune was clicked, stop monitoring.
        /// </summary>
        void StopAutoTune_Click(Object sender, EventArgs e)
        {
            // protect against double clicks
            btnStopAutoTune.Enabled = false;
            if (tuneManager != null)
            {
                // Passing false to the same StartMonitoring call stops monitoring; the state event
                // that follows handles the animation.
                tuneManager.StartMonitoring(false);
            }
            lblWaitingTrigger.Text = String.Empty;
        }

        /// <summary>
        /// Tune Manager changing monitoring state triggered.
        /// </summary>
        private void TuneManager_StateChanged(Object sender, StateChangedEventArgs e)
        {
            // Null arguments are ignored before any thread switch.
            if (e == null)
            {
                return;
            }
            if (InvokeRequired)
            {
                // State events can come from a non-UI thread; the handler re-runs itself through
                // Invoke and returns.
                Invoke(new StateChangedDelegate(TuneManager_StateChanged), new object[] { sender, e });
                return;
            }
            switch (e.State)
            {
                // Disabled and Stopped both enable Start only while the device is online and
                // disable Stop. Disabled grays the arrows directly; Stopped calls StopAnimation,
                // which also turns off the timer.
                case StateType.Disabled:
                    // manual changes to tuning parameters
                    if (tuneManager != null && tuneManager.Device != null && tuneManager.Device.IsOnline)
                    {
                        btnStartAutoTune.Enabled = true;
                    }
                    btnStopAutoTune.Enabled = false;
                    arrowPanel1.BackgroundImage = ImageResources.HArrowGray;
                    arrowPanel2.BackgroundImage = ImageResources.HArrowGray;
                    arrowPanel3.BackgroundImage = ImageResources.HArrowGray;
                    break;
                // Acquisition is the only state that enables Stop, and it starts the arrow
                // animation.
                case StateType.Acquisition:
                    btnStopAutoTune.Enabled = true;
                    btnStartAutoTune.Enabled = false;
                    StartAnimation();
                    break;
                // States not listed in this switch leave the buttons and animation unchanged.
                case StateType.Stopped:
                    // non exposed autotune failure ("robust stability")
                    if (tuneManager != null && tuneManager.Device != null && tuneManager.Device.IsOnline)
                    {
                        btnStartAutoTune.Enabled = true;
                    }
                    btnStopAutoTune.Enabled = false;
                    StopAnimation();
                    break;
            }
        }
    }
}
