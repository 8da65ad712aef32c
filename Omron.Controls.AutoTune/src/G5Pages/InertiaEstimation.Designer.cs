using System;
using System.Collections.Generic;
using Omron.Common.DataModel;
using Omron.Common.Resources;
using Omron.Controls.AutoTune.Controls;
using Omron.Controls.Jog;
using Omron.Controls.PE4NET;
namespace Omron.Controls.AutoTune.G5Pages
{
    public class InertiaEstimation : AutoTuneStepPage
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
            Omron.Controls.PE4NET.PELogger pELogger1 = new Omron.Controls.PE4NET.PELogger();
            Omron.Controls.PE4NET.DefaultProgressMonitor defaultProgressMonitor1 = new Omron.Controls.PE4NET.DefaultProgressMonitor();
            this.jogConfiguration = new Omron.Controls.Jog.JogConfiguration();
            this.btnDataTrace = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.checkAcceptInertia = new Omron.Controls.UnfocussableCheckBox();
            this.spinInertia = new DevExpress.XtraEditors.SpinEdit();
            this.lblInertiaName = new System.Windows.Forms.LinkLabel();
            this.btnCopyInertia = new DevExpress.XtraEditors.SimpleButton();
            this.gridParams = new Omron.Controls.PE4NET.PEControl();
            this.txtEstimatedInertiaValue = new DevExpress.XtraEditors.TextEdit();
            this.lblExplain = new DevExpress.XtraEditors.LabelControl();
            this.lblEstimateInertia = new DevExpress.XtraEditors.LabelControl();
            this.rigidityControl = new Omron.Controls.AutoTune.Controls.RigiditySetting();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciBtnDataTrace = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lciRigidityControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciParameterGrid = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcgEstimatedInertia = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciTxtEstimatedInertiaValue = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.splitContainer1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.blinkTimer = new System.Windows.Forms.Timer(this.components);
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.TitlePanel)).BeginInit();
            this.TitlePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ContentPanel)).BeginInit();
            this.ContentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinInertia.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEstimatedInertiaValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnDataTrace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciRigidityControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciParameterGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgEstimatedInertia)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTxtEstimatedInertiaValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // TitlePanel
            // 
            this.TitlePanel.Size = new System.Drawing.Size(808, 20);
            // 
            // ContentPanel
            // 
            this.ContentPanel.Controls.Add(this.splitContainer1);
            this.ContentPanel.Size = new System.Drawing.Size(808, 547);
            // 
            // jogConfiguration
            // 
            this.jogConfiguration.AutoSize = true;
            this.jogConfiguration.Dock = System.Windows.Forms.DockStyle.Fill;
            this.jogConfiguration.Location = new System.Drawing.Point(0, 0);
            this.jogConfiguration.Name = "jogConfiguration";
            this.jogConfiguration.Size = new System.Drawing.Size(96, 539);
            this.jogConfiguration.TabIndex = 0;
            // 
            // btnDataTrace
            // 
            this.btnDataTrace.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.btnDataTrace.Location = new System.Drawing.Point(555, 2);
            this.btnDataTrace.Name = "btnDataTrace";
            this.btnDataTrace.Size = new System.Drawing.Size(140, 28);
            this.btnDataTrace.StyleController = this.layoutControl1;
            this.btnDataTrace.TabIndex = 9;
            this.btnDataTrace.Text = "DATA TRACE";
            this.btnDataTrace.Click += new System.EventHandler(this.BtnDataTrace_Click);
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomizationMenu = false;
            this.layoutControl1.Controls.Add(this.checkAcceptInertia);
            this.layoutControl1.Controls.Add(this.spinInertia);
            this.layoutControl1.Controls.Add(this.lblInertiaName);
            this.layoutControl1.Controls.Add(this.btnCopyInertia);
            this.layoutControl1.Controls.Add(this.gridParams);
            this.layoutControl1.Controls.Add(this.txtEstimatedInertiaValue);
            this.layoutControl1.Controls.Add(this.lblExplain);
            this.layoutControl1.Controls.Add(this.btnDataTrace);
            this.layoutControl1.Controls.Add(this.lblEstimateInertia);
            this.layoutControl1.Controls.Add(this.rigidityControl);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(700, 539);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // checkAcceptInertia
            // 
            this.checkAcceptInertia.BackColor = System.Drawing.Color.Transparent;
            this.checkAcceptInertia.Location = new System.Drawing.Point(11, 304);
            this.checkAcceptInertia.Name = "checkAcceptInertia";
            this.checkAcceptInertia.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.checkAcceptInertia.ForeColor = System.Drawing.Color.Red;
            this.checkAcceptInertia.Text = "accept value for inertia ratio";
            this.checkAcceptInertia.Size = new System.Drawing.Size(678, 21);
            this.checkAcceptInertia.TabIndex = 17;
            this.checkAcceptInertia.CheckedChanged += new System.EventHandler(this.CheckAcceptInertia_CheckedChanged);
            this.checkAcceptInertia.UseVisualStyleBackColor = false;
            // 
            // spinInertia
            // 
            this.spinInertia.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.spinInertia.Location = new System.Drawing.Point(466, 264);
            this.spinInertia.Name = "spinInertia";
            this.spinInertia.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinInertia.Properties.Mask.EditMask = "f0";
            this.spinInertia.Size = new System.Drawing.Size(64, 20);
            this.spinInertia.StyleController = this.layoutControl1;
            this.spinInertia.TabIndex = 16;
            this.spinInertia.EditValueChanged += new System.EventHandler(this.SpinInertia_EditValueChanged);
            // 
            // lblInertiaName
            // 
            this.lblInertiaName.BackColor = System.Drawing.Color.Transparent;
            this.lblInertiaName.Location = new System.Drawing.Point(290, 264);
            this.lblInertiaName.Name = "lblInertiaName";
            this.lblInertiaName.Size = new System.Drawing.Size(166, 30);
            this.lblInertiaName.TabIndex = 15;
            this.lblInertiaName.TabStop = true;
            this.lblInertiaName.Text = "linkLabel1\r\nline 2";
            this.lblInertiaName.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LblInertiaName_LinkClicked);
            // 
            // btnCopyInertia
            // 
            this.btnCopyInertia.Location = new System.Drawing.Point(250, 264);
            this.btnCopyInertia.Name = "btnCopyInertia";
            this.btnCopyInertia.Size = new System.Drawing.Size(30, 22);
            this.btnCopyInertia.StyleController = this.layoutControl1;
            this.btnCopyInertia.TabIndex = 14;
            this.btnCopyInertia.Text = "-->";
            this.btnCopyInertia.Click += new System.EventHandler(this.BtnCopyInertia_Click);
            // 
            // gridParams
            // 
            this.gridParams.AddressColumnWidth = 93;
            this.gridParams.AllowColumnMove = false;
            this.gridParams.AllowOutOfRange = false;
            this.gridParams.AutoShiftRow = false;
            this.gridParams.ColumnsAutoWidth = false;
            this.gridParams.CurrentValueColumnWidth = 128;
            this.gridParams.DefaultValueColumnWidth = 133;
            this.gridParams.DescriptionColumnWidth = 200;
            this.gridParams.DriveValueColumnWidth = 132;
            this.gridParams.ExpandAllCategories = false;
            this.gridParams.IndexColumnWidth = 55;
            this.gridParams.Location = new System.Drawing.Point(5, 341);
            pELogger1.UseOriginalFormat = false;
            this.gridParams.Logger = pELogger1;
            this.gridParams.MoreInfoColumnWidth = 20;
            this.gridParams.Name = "gridParams";
            this.gridParams.Online = false;
            this.gridParams.PaperKind = System.Drawing.Printing.PaperKind.A4;
            this.gridParams.ParameterHelpVisible = true;
            this.gridParams.PrintingDescription = "Description: none";
            this.gridParams.PrintingHeader = "Drive";
            this.gridParams.PrintLanscape = false;
            this.gridParams.ProgressMonitor = defaultProgressMonitor1;
            this.gridParams.RangeColumnWidth = 74;
            this.gridParams.ReadOnlyBackgroundColor = System.Drawing.Color.LightGray;
            this.gridParams.ShowAddressColumn = true;
            this.gridParams.ShowCurrentValueColumn = true;
            this.gridParams.ShowDefaultValueColumn = true;
            this.gridParams.ShowDescriptionColumn = true;
            this.gridParams.ShowDriveValueColumn = true;
            this.gridParams.ShowFilterToolBar = false;
            this.gridParams.ShowIndexColumn = true;
            this.gridParams.ShowMoreInfoColumn = true;
            this.gridParams.ShowODColumn = false;
            this.gridParams.ShowRangeColumn = true;
            this.gridParams.ShowReservedParameters = false;
            this.gridParams.ShowHiddenParameters = false;
            this.gridParams.ShowRestartPowerColumn = false;
            this.gridParams.ShowStatusColumn = true;
            this.gridParams.ShowUnitColumn = true;
            this.gridParams.Size = new System.Drawing.Size(690, 193);
            this.gridParams.SplitterFixed = false;
            this.gridParams.SplitterPosition = 0;
            this.gridParams.StatusColumnWidth = 22;
            this.gridParams.TabIndex = 13;
            this.gridParams.UndoSupport = true;
            this.gridParams.UnitColumnWidth = 75;
            this.gridParams.UseCategories = false;
            this.gridParams.UserConstantBackgroundColor = System.Drawing.Color.LightCyan;
            this.gridParams.UseSubCategories = false;
            this.gridParams.VerticalScrollbarAlwaysVisible = false;
            // 
            // txtEstimatedInertiaValue
            // 
            this.txtEstimatedInertiaValue.EditValue = "";
            this.txtEstimatedInertiaValue.Location = new System.Drawing.Point(200, 264);
            this.txtEstimatedInertiaValue.Name = "txtEstimatedInertiaValue";
            this.txtEstimatedInertiaValue.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.txtEstimatedInertiaValue.Properties.Appearance.Options.UseFont = true;
            this.txtEstimatedInertiaValue.Properties.ReadOnly = true;
            this.txtEstimatedInertiaValue.Size = new System.Drawing.Size(40, 22);
            this.txtEstimatedInertiaValue.StyleController = this.layoutControl1;
            this.txtEstimatedInertiaValue.TabIndex = 13;
            // 
            // lblExplain
            // 
            this.lblExplain.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblExplain.Location = new System.Drawing.Point(10, 2);
            this.lblExplain.Name = "lblExplain";
            this.lblExplain.Size = new System.Drawing.Size(538, 13);
            this.lblExplain.StyleController = this.layoutControl1;
            this.lblExplain.TabIndex = 4;
            this.lblExplain.Text = "labelControl1";
            // 
            // lblEstimateInertia
            // 
            this.lblEstimateInertia.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblEstimateInertia.Appearance.Options.UseFont = true;
            this.lblEstimateInertia.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblEstimateInertia.Location = new System.Drawing.Point(11, 264);
            this.lblEstimateInertia.Name = "lblEstimateInertia";
            this.lblEstimateInertia.Size = new System.Drawing.Size(179, 16);
            this.lblEstimateInertia.StyleController = this.layoutControl1;
            this.lblEstimateInertia.TabIndex = 12;
            this.lblEstimateInertia.Text = "Estimated Inertia Ratio";
            // 
            // rigidityControl
            // 
            this.rigidityControl.Location = new System.Drawing.Point(5, 50);
            this.rigidityControl.Name = "rigidityControl";
            this.rigidityControl.Size = new System.Drawing.Size(690, 198);
            this.rigidityControl.TabIndex = 11;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.lciBtnDataTrace,
            this.emptySpaceItem2,
            this.lciRigidityControl,
            this.lciParameterGrid,
            this.lcgEstimatedInertia});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup1.Size = new System.Drawing.Size(700, 539);
            this.layoutControlGroup1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.lblExplain;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 2, 2, 15);
            this.layoutControlItem1.Size = new System.Drawing.Size(550, 45);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // lciBtnDataTrace
            // 
            this.lciBtnDataTrace.Control = this.btnDataTrace;
            this.lciBtnDataTrace.CustomizationFormText = "layoutControlItem2";
            this.lciBtnDataTrace.Location = new System.Drawing.Point(550, 0);
            this.lciBtnDataTrace.MaxSize = new System.Drawing.Size(150, 35);
            this.lciBtnDataTrace.MinSize = new System.Drawing.Size(20, 35);
            this.lciBtnDataTrace.Name = "lciBtnDataTrace";
            this.lciBtnDataTrace.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 2, 5);
            this.lciBtnDataTrace.Size = new System.Drawing.Size(150, 35);
            this.lciBtnDataTrace.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciBtnDataTrace.Text = "lciBtnDataTrace";
            this.lciBtnDataTrace.TextSize = new System.Drawing.Size(0, 0);
            this.lciBtnDataTrace.TextToControlDistance = 0;
            this.lciBtnDataTrace.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(550, 35);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(150, 10);
            this.emptySpaceItem2.Text = "emptySpaceItem2";
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lciRigidityControl
            // 
            this.lciRigidityControl.Control = this.rigidityControl;
            this.lciRigidityControl.CustomizationFormText = "layoutControlItem3";
            this.lciRigidityControl.Location = new System.Drawing.Point(0, 45);
            this.lciRigidityControl.MaxSize = new System.Drawing.Size(0, 250);
            this.lciRigidityControl.MinSize = new System.Drawing.Size(110, 200);
            this.lciRigidityControl.Name = "lciRigidityControl";
            this.lciRigidityControl.Size = new System.Drawing.Size(700, 208);
            this.lciRigidityControl.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciRigidityControl.Text = "lciRigidityControl";
            this.lciRigidityControl.TextSize = new System.Drawing.Size(0, 0);
            this.lciRigidityControl.TextToControlDistance = 0;
            this.lciRigidityControl.TextVisible = false;
            // 
            // lciParameterGrid
            // 
            this.lciParameterGrid.Control = this.gridParams;
            this.lciParameterGrid.CustomizationFormText = "layoutControlItem6";
            this.lciParameterGrid.Location = new System.Drawing.Point(0, 336);
            this.lciParameterGrid.MinSize = new System.Drawing.Size(1, 100);
            this.lciParameterGrid.Name = "lciParameterGrid";
            this.lciParameterGrid.Size = new System.Drawing.Size(700, 203);
            this.lciParameterGrid.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciParameterGrid.Text = "lciParameterGrid";
            this.lciParameterGrid.TextSize = new System.Drawing.Size(0, 0);
            this.lciParameterGrid.TextToControlDistance = 0;
            this.lciParameterGrid.TextVisible = false;
            // 
            // lcgEstimatedInertia
            // 
            this.lcgEstimatedInertia.CustomizationFormText = "lcgEstimatedInertia";
            this.lcgEstimatedInertia.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem4,
            this.lciTxtEstimatedInertiaValue,
            this.layoutControlItem2,
            this.layoutControlItem3,
            this.layoutControlItem5,
            this.layoutControlItem6,
            this.emptySpaceItem1});
            this.lcgEstimatedInertia.Location = new System.Drawing.Point(0, 253);
            this.lcgEstimatedInertia.Name = "lcgEstimatedInertia";
            this.lcgEstimatedInertia.OptionsItemText.TextToControlDistance = 5;
            this.lcgEstimatedInertia.Size = new System.Drawing.Size(700, 83);
            this.lcgEstimatedInertia.Text = "lcgEstimatedInertia";
            this.lcgEstimatedInertia.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.lblEstimateInertia;
            this.layoutControlItem4.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.layoutControlItem4.CustomizationFormText = "layoutControlItem4";
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(189, 40);
            this.layoutControlItem4.Text = "layoutControlItem4";
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextToControlDistance = 0;
            this.layoutControlItem4.TextVisible = false;
            // 
            // lciTxtEstimatedInertiaValue
            // 
            this.lciTxtEstimatedInertiaValue.Control = this.txtEstimatedInertiaValue;
            this.lciTxtEstimatedInertiaValue.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.lciTxtEstimatedInertiaValue.CustomizationFormText = "layoutControlItem5";
            this.lciTxtEstimatedInertiaValue.Location = new System.Drawing.Point(189, 0);
            this.lciTxtEstimatedInertiaValue.MaxSize = new System.Drawing.Size(50, 30);
            this.lciTxtEstimatedInertiaValue.MinSize = new System.Drawing.Size(50, 30);
            this.lciTxtEstimatedInertiaValue.Name = "lciTxtEstimatedInertiaValue";
            this.lciTxtEstimatedInertiaValue.Size = new System.Drawing.Size(50, 40);
            this.lciTxtEstimatedInertiaValue.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciTxtEstimatedInertiaValue.Text = "lciTxtEstimatedInertiaValue";
            this.lciTxtEstimatedInertiaValue.TextSize = new System.Drawing.Size(0, 0);
            this.lciTxtEstimatedInertiaValue.TextToControlDistance = 0;
            this.lciTxtEstimatedInertiaValue.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.btnCopyInertia;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(239, 0);
            this.layoutControlItem2.MaxSize = new System.Drawing.Size(40, 32);
            this.layoutControlItem2.MinSize = new System.Drawing.Size(40, 32);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(40, 40);
            this.layoutControlItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem2.Text = "layoutControlItem2";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.lblInertiaName;
            this.layoutControlItem3.CustomizationFormText = "layoutControlItem3";
            this.layoutControlItem3.Location = new System.Drawing.Point(279, 0);
            this.layoutControlItem3.MaxSize = new System.Drawing.Size(0, 40);
            this.layoutControlItem3.MinSize = new System.Drawing.Size(30, 40);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(176, 40);
            this.layoutControlItem3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem3.Text = "layoutControlItem3";
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextToControlDistance = 0;
            this.layoutControlItem3.TextVisible = false;
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.spinInertia;
            this.layoutControlItem5.CustomizationFormText = "layoutControlItem5";
            this.layoutControlItem5.Location = new System.Drawing.Point(455, 0);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(74, 40);
            this.layoutControlItem5.Text = "layoutControlItem5";
            this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextToControlDistance = 0;
            this.layoutControlItem5.TextVisible = false;
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.checkAcceptInertia;
            this.layoutControlItem6.CustomizationFormText = "layoutControlItem6";
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 40);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(688, 31);
            this.layoutControlItem6.Text = "layoutControlItem6";
            this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem6.TextToControlDistance = 0;
            this.layoutControlItem6.TextVisible = false;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(4, 4);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.layoutControl1);
            this.splitContainer1.Panel2.Controls.Add(this.jogConfiguration);
            this.splitContainer1.Size = new System.Drawing.Size(800, 539);
            this.splitContainer1.SplitterPosition = 700;
            this.splitContainer1.TabIndex = 7;
            // 
            // blinkTimer
            // 
            this.blinkTimer.Interval = 1000;
            this.blinkTimer.Tick += new System.EventHandler(this.BlinkTimer_Tick);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(529, 0);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(159, 40);
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // InertiaEstimation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "InertiaEstimation";
            this.Size = new System.Drawing.Size(808, 567);
            ((System.ComponentModel.ISupportInitialize)(this.TitlePanel)).EndInit();
            this.TitlePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ContentPanel)).EndInit();
            this.ContentPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spinInertia.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEstimatedInertiaValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnDataTrace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciRigidityControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciParameterGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgEstimatedInertia)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTxtEstimatedInertiaValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            this.ResumeLayout(false);
            
        }

        #endregion

        #region Declarations

        private const int JogWindowOptimumWidth = 220;

        private RigiditySetting rigidityControl;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraEditors.LabelControl lblExplain;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem lciBtnDataTrace;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraEditors.SimpleButton btnDataTrace;
        private DevExpress.XtraLayout.LayoutControlItem lciRigidityControl;
        private DevExpress.XtraEditors.LabelControl lblEstimateInertia;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraEditors.TextEdit txtEstimatedInertiaValue;
        private DevExpress.XtraLayout.LayoutControlItem lciTxtEstimatedInertiaValue;
        private PEControl gridParams;
        private DevExpress.XtraLayout.LayoutControlItem lciParameterGrid;
        private DevExpress.XtraLayout.LayoutControlGroup lcgEstimatedInertia;
        private JogConfiguration jogConfiguration;
        private DevExpress.XtraEditors.SimpleButton btnCopyInertia;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraEditors.SpinEdit spinInertia;
        private System.Windows.Forms.LinkLabel lblInertiaName;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private UnfocussableCheckBox checkAcceptInertia;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private System.Windows.Forms.Timer blinkTimer;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private ICAParameter inertiaEstimationParameter;
        private DevExpress.XtraEditors.SplitContainerControl splitContainer1;
        private ICAAutoTuneManager tuneManager;

        private ICAParameter modeSelectionParameter;
        private ICAParameter loadEstimation;
        private ICAParameter loadEstimationUpdate;
        private ICAParameter inertiaParameter;
        private bool motorMoved = false;

        private delegate void MonitoringSetChanged(object sender, EventArgs e);
        private delegate void MotorStateChangedDelegate(object sender, MotorStateChangedEventArgs e);

        #endregion

        private MotorState initialState = MotorState.TestRun;

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public InertiaEstimation()
        {
            InitializeComponent();

            Id = "PageName.InertiaEstimation";

            LoadNavigationButtons();
            LoadStrings();
        }

        #endregion

        #region Methods

        #region public Methods

        /// <summary>
        /// Applies the grid style settings
        /// </summary>
        /// <param name="properties">The grid property</param>
        public override void ApplyGridSettings(GridProperty properties)
        {
            base.ApplyGridSettings(properties);
            properties.ApplySettingsToGrid(gridParams);

            if (ParentContainer != null)
                ParentContainer.InitParamEdit(gridParams);
        }

        /// <summary>
        /// Closes this page.
        /// </summary>
        public override void Close()
        {
            base.Close();

            jogConfiguration.OnClose();

            if (tuneManager != null)
            {
                tuneManager.MonitorResultsChanged -= TuneManager_MonitorResultsChanged;

                if (tuneManager.Device != null)
                {
                    if (tuneManager.Device.MotorManager != null)
                        tuneManager.Device.MotorManager.MotorStateChanged -= MotorManager_MotorStateChanged;
                }
            }
        }

        /// <summary>
        /// Initializes the specified auto tune manager
        /// </summary>
        /// <param name="autoTuneManager">The auto tune manager</param>
        public override void Initialize(ICAAutoTuneManager autoTuneManager)
        {
            base.Initialize(autoTuneManager);
            if (autoTuneManager == null)
                return;

            tuneManager = autoTuneManager;

            jogConfiguration.Initialize(tuneManager.Device);
            rigidityControl.Initialize(tuneManager);
            LoadParameters();
            LoadStrings();

            // disable DataTrace button if datatrace support is not present
            btnDataTrace.Enabled = ParentContainer.CheckActionIsSupported("PageName.DataTrace");

            ShowJogWindow(false);

            tuneManager.MonitorResultsChanged += TuneManager_MonitorResultsChanged;

            if (tuneManager.Device != null)
            {
                gridParams.Online = tuneManager.Device.IsOnline;
                if (tuneManager.Device.MotorManager != null)
                    tuneManager.Device.MotorManager.MotorStateChanged += MotorManager_MotorStateChanged;
            }

            if (ParentContainer != null)
                ParentContainer.InitParamEdit(gridParams);
        }

        /// <summary>
        /// This method is called when the Parameterset is updated from a ParameterMonitoringSet
        /// </summary>
        /// <param name="pars">The collection of updated parameters</param>
        public override void OnParameterMonitorChanged(ICollection<ICAParameter> pars)
        {
            base.OnParameterMonitorChanged(pars);
            jogConfiguration.OnParameterMonitorChanged();
        }

        /// <summary>
        /// This method is called when this drive is gone online/offline
        /// </summary>
        /// <param name="online">True means the drive is now online; otherwise is offline</param>
        public override void OnOnlineChanged(bool online)
        {
            base.OnOnlineChanged(online);
            gridParams.Online = online;
        }

        /// <summary>
        /// This method is called when this page is set to the active page of the left panel
        /// </summary>
        public override void OnSetActive()
        {
            // When the page is set to active get the current motor state and save it
            if (tuneManager.Device.MotorManager != null)
                initialState = tuneManager.Device.MotorManager.MotorStatus;

            base.OnSetActive();

            // This call is from R1.09 - to update the highlighting
            rigidityControl.OnSetActive();

            jogConfiguration.OnSetActive();

            blinkTimer.Enabled = !checkAcceptInertia.Checked;

            if (ParentContainer != null)
                Utilities.LoadHtmlFirstTime(ParentContainer.Language, gridParams);

            gridParams.FocusParameterFirstVisible();
            gridParams.Update();

            if (ParentContainer != null)
            {
                if (ParentContainer.IsExternalMotionController)
                {
                    lblExplain.Text = string.Format(System.Globalization.CultureInfo.CurrentCulture, Resources.Control_AutoTune_resExternalMotionProcess, Resources.Control_AutoTune_resNextBtn);
                    ShowJogWindow(false);
                }
                else
                {
                    lblExplain.Text = string.Format(System.Globalization.CultureInfo.CurrentCulture, Resources.Control_AutoTune_resApplicationMotionProcess, Resources.Control_AutoTune_resNextBtn);
                    ShowJogWindow(true);
                }
            }

            // Turn On auto estimation by default.
            if ((modeSelectionParameter != null) && (loadEstimation != null) & (loadEstimationUpdate != null))
            {
                if (loadEstimation.CurrentValue != (double)GSeriesLoadEstimation.Estimate || loadEstimationUpdate.CurrentValue != (double)GSeriesLoadEstimationUpdateSetting.Holding)
                {
                    var modeSelOldValue = modeSelectionParameter.CurrentValue;
                    Utilities.ChangeParameterValue(tuneManager, modeSelectionParameter, (double)ModeSelectionValues.TestRunMode);
                    Utilities.ChangeParameterValue(tuneManager, loadEstimation, (double)GSeriesLoadEstimation.Estimate);
                    Utilities.ChangeParameterValue(tuneManager, loadEstimationUpdate, (double)GSeriesLoadEstimationUpdateSetting.Holding);
                    if (modeSelOldValue == 0)
                    {
                        modeSelOldValue = 1;
                    }
                    Utilities.ChangeParameterValue(tuneManager, modeSelectionParameter, modeSelOldValue);
                }
            }   
        }

        /// <summary>
        /// This method is called when ParentConfig should read user identifiable settings
        /// </summary>
        /// <param name="props">The settings</param>
        public override void OnSettingsLoad(IDictionary<string, object> props)
        {
            base.OnSettingsLoad(props);

            string pageName = Id.Replace(" ", string.Empty);
            pageName = pageName.Replace("PageName", string.Empty);
            Utilities.LoadSettings(pageName, gridParams, props);
        }

        /// <summary>
        /// This method is called when ParentConfig should write user identifiable settings
        /// </summary>
        /// <param name="props">The settings</param>
        public override void OnSettingsSave(IDictionary<string, object> props)
        {
            base.OnSettingsSave(props);

            string pageName = Id.Replace(" ", string.Empty);
            pageName = pageName.Replace("PageName", string.Empty);
            Utilities.SaveSettings(pageName, gridParams, props);
        }

        #endregion

        #region protected Methods

        /// <summary>
        /// Tells the child to update the content
        /// </summary>
        protected override void UpdateParameterChanged(ICollection<ICAParameter> pars)
        {
            base.UpdateParameterChanged(pars);

            rigidityControl.OnParameterChanged(pars);
            jogConfiguration.OnParameterChanged();

            gridParams.Refresh();
            if (inertiaParameter != null)
            {
                spinInertia.Value = (decimal)inertiaParameter.CurrentValue;
                spinInertia.Enabled = inertiaParameter.IsEditable;
            }
        }

        /// <summary>
        ///  This method calls when a string of ParameterManager is updated.
        /// </summary>
        protected override void LoadStrings()
        {
            Caption = "3: " + Resources.Control_AutoTune_resInertiaEstimation;
            PageTitle = Caption;
            HelpTitle = Resources.Control_AutoTune_resInertiaEstimation;
            HelpContents = Resources.Control_AutoTune_resEstimateInertia;
            btnDataTrace.Text = Resources.Control_AutoTune_resDataTrace;
            btnDataTrace.Image = ImageResources.dataTrace;
            rigidityControl.LoadStrings();

            if (ParentContainer != null)
            {
                gridParams.Language = ParentContainer.Language;
                if (jogConfiguration != null)
                    jogConfiguration.Language = ParentContainer.Language;

                if (ParentContainer.IsExternalMotionController)
                {
                    lblExplain.Text = string.Format(System.Globalization.CultureInfo.CurrentCulture, Resources.Control_AutoTune_resExternalMotionProcess, Resources.Control_AutoTune_resNextBtn);
                }
                else
                {
                    lblExplain.Text = string.Format(System.Globalization.CultureInfo.CurrentCulture, Resources.Control_AutoTune_resApplicationMotionProcess, Resources.Control_AutoTune_resNextBtn);
                }
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Handles the MotorStateChanged event of the MotorManager control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Omron.Common.DataModel.MotorStateChangedEventArgs"/> instance containing the event data.</param>
        private void MotorManager_MotorStateChanged(object sender, MotorStateChangedEventArgs e)
        {
            if (tuneManager.Device.MotorManager == null)
                return;

            if (InvokeRequired)
            {
                Invoke(new MotorStateChangedDelegate(MotorManager_MotorStateChanged), new object[] { sender, e });
                return;
            }

            bool canActivate = CanActivateNext();

            if (canActivate && NextButton == null)
                NextButton = new Omron.Controls.AutoTune.Controls.NavButton("PageName.RigidityJudgment");
            else if (!canActivate && NextButton != null)
                NextButton = null;
        }

        /// <summary>
        /// Handles the Click event of the BtnDataTrace control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void BtnDataTrace_Click(object sender, EventArgs e)
        {
            AutoTuneStepPage page = ParentContainer.GetPage("PageName.DataTrace");
            if (page != null)
            {
                page.BackButton = new Omron.Controls.AutoTune.Controls.NavButton(Id);
                page.NextButton = NextButton;
                ParentContainer.ActivePage = "PageName.DataTrace";
            }
            else
                ParentContainer.InvokeActionRequested(new AutoTuneActionRequestEventArgs("PageName.DataTrace"));
        }

        /// <summary>
        /// Loads the navigation buttons.
        /// </summary>
        private void LoadNavigationButtons()
        {
            BackButton = new Omron.Controls.AutoTune.Controls.NavButton("PageName.TuneModeAutomatic");
            NextButton = (CanActivateNext()) ? new Omron.Controls.AutoTune.Controls.NavButton("PageName.RigidityJudgment") : null;
        }

        /// <summary>
        /// Loads the parameters into the drive parameter grid.
        /// </summary>
        private void LoadParameters()
        {
            if (tuneManager != null && tuneManager.Device != null)
            {
                rigidityControl.LoadParameters();

                if (tuneManager.Device.ParameterManager != null)
                {
                    // Load parameters into the drive parameter grid.
                    gridParams.LoadParameter(tuneManager.Device.ParameterManager.FindParametersByRole("TUNE_IE"));

                    // Get the inertia estimation parameter.
                    List<ICAParameter> inertiaParameters = (List<ICAParameter>)tuneManager.Device.ParameterManager.FindParametersByRole("AUTOTUNESTATUS16");
                    if (inertiaParameters.Count > 0)
                    {
                        inertiaEstimationParameter = inertiaParameters[0];

                        lblEstimateInertia.Text = inertiaEstimationParameter.ShortDescription;
                        txtEstimatedInertiaValue.Text = inertiaEstimationParameter.CurrentValue.ToString(System.Globalization.CultureInfo.CurrentCulture);
                    }
                }

                tuneManager.Device.Parameters.TryGetValue("Pn002", out modeSelectionParameter);
                tuneManager.Device.Parameters.TryGetValue("Pn632.0-1", out loadEstimation);
                tuneManager.Device.Parameters.TryGetValue("Pn632.2-3", out loadEstimationUpdate);

                if (tuneManager.Device.Parameters.TryGetValue("Pn004", out inertiaParameter))
                {
                    lblInertiaName.Text = inertiaParameter.Index + " " + inertiaParameter.ShortDescription;
                    checkAcceptInertia.Text = string.Format(System.Globalization.CultureInfo.CurrentCulture, Resources.Control_AutoTune_resAcceptValue, inertiaParameter.Index + " " + inertiaParameter.ShortDescription);
                    spinInertia.Properties.MinValue = (decimal)inertiaParameter.Minimum;
                    spinInertia.Properties.MaxValue = (decimal)inertiaParameter.Maximum;
                    spinInertia.Value = (decimal)inertiaParameter.CurrentValue;
                    spinInertia.Enabled = inertiaParameter.IsEditable;
                }
            }
        }

        /// <summary>
        /// Handles the MonitorResultsChanged event of the AutoTuneManager control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void TuneManager_MonitorResultsChanged(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                try
                {
                    Invoke(new MonitoringSetChanged(TuneManager_MonitorResultsChanged), new object[] { sender, e });
                }
                catch (Exception ex)
                {
                    Console.WriteLine("An exception has been thrown in Omron.Controls.AutoTune.G5Pages.InertiaEstimation.TuneManager_MonitorResultsChanged.");
                    Console.WriteLine(ex.ToString());
                }
                return;
            }

            if (inertiaEstimationParameter != null)
                txtEstimatedInertiaValue.Text = inertiaEstimationParameter.CurrentValue.ToString(System.Globalization.CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Shows the jog window.
        /// </summary>
        /// <param name="visible">if set to <c>true</c> [visible].</param>
        private void ShowJogWindow(bool visible)
        {
            if (visible)
            {
                this.splitContainer1.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Both;
                if (JogWindowOptimumWidth < this.splitContainer1.Size.Width)
                    this.splitContainer1.SplitterPosition = this.splitContainer1.Width - JogWindowOptimumWidth;
            }
            else
                this.splitContainer1.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Panel1;
        }

       
        /// <summary>
        /// Handles the Click event of the BtnCopyInertia control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void BtnCopyInertia_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(txtEstimatedInertiaValue.Text))
                spinInertia.Value = Convert.ToDecimal(txtEstimatedInertiaValue.Text, System.Globalization.CultureInfo.CurrentCulture);                               
        }

        /// <summary>
        /// Handles the EditValueChanged event of the SpinInertia control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void SpinInertia_EditValueChanged(object sender, EventArgs e)
        {
            Utilities.ChangeParameterValue(tuneManager, inertiaParameter, (double)spinInertia.Value);
        }

        /// <summary>
        /// Handles the CheckedChanged event of the CheckAcceptInertia control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void CheckAcceptInertia_CheckedChanged(object sender, EventArgs e)
        {
            blinkTimer.Enabled = !checkAcceptInertia.Checked;
            if (checkAcceptInertia.Checked)
                checkAcceptInertia.ForeColor = System.Drawing.Color.Black;

            NextButton = (CanActivateNext()) ? new Omron.Controls.AutoTune.Controls.NavButton("PageName.RigidityJudgment") : null;
        }

        /// <summary>
        /// Handles the LinkClicked event of the LblInertiaName control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.LinkLabelLinkClickedEventArgs"/> instance containing the event data.</param>
        private void LblInertiaName_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            Utilities.ShowParameterDialogHelp(inertiaParameter, true, this);
        }

        /// <summary>
        /// Handles the Tick event of the BlinkTimer control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void BlinkTimer_Tick(object sender, EventArgs e)
        {
            checkAcceptInertia.ForeColor = (checkAcceptInertia.ForeColor == System.Drawing.Color.Red) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
        }

        /// <summary>
        /// Check if Page can activate the next page.
        /// </summary>
        private bool CanActivateNext()
        {
            bool retValue = false;
            if (ParentContainer != null)
            {
                if (!ParentContainer.IsExternalMotionController)
                {
                    if (tuneManager.Device.MotorManager != null)
                    {
                        if (!motorMoved)
                        {
                             if (((initialState == MotorState.Off || initialState == MotorState.TestRun) && (tuneManager.Device.MotorManager.MotorStatus == MotorState.ForwardRun || tuneManager.Device.MotorManager.MotorStatus == MotorState.ReverseRun)) || ((initialState == MotorState.ForwardRun || initialState == MotorState.ReverseRun)))  // validate if user has tried moving the motor
                            motorMoved = true;
                        }

                        // accept check should be independent from motor movement
                        if (motorMoved && checkAcceptInertia.Checked
                            && (tuneManager.Device.MotorManager.MotorStatus == MotorState.Off || tuneManager.Device.MotorManager.MotorStatus == MotorState.TestRun))
                        {
                            retValue = true;
                        }
                    }
                }
                else if (checkAcceptInertia.Checked)
                {
                    retValue = true;
                }
            }
            return retValue;
        }

        #endregion

        #endregion
    }
}
