/*
 * A step page of the autotune wizard that shows the Pn002 mode choice, a motion-profile selector
 * and a jog configuration panel in the right half of a split container. Initialize must run first:
 * it stores the tune manager, initializes both jog controls with the device, subscribes to
 * motion-control changes, looks up Pn002 and fills in the labels. Each time the page becomes
 * active it checks the single Pn002 option, passes 0 for Pn002 to Utilities.ChangeParameterValue
 * and reconciles the external-motion flag with the parent container. The jog panel is shown only
 * when motion is not external. Close unsubscribes and closes both jog controls.
 */
using System.Collections.Generic;
using System.Globalization;
using Omron.Common.DataModel;
using Omron.Controls.AutoTune.Controls;
using Omron.Common.Resources;

namespace Omron.Controls.AutoTune.G5Pages
{
    public class ManualAutoTuneMode : AutoTuneStepPage
    {
        /// <summary>
        /// Pixel width given to the jog panel (Panel2) when it is shown; ShowJogWindow puts the
        /// splitter this far from the right edge.
        /// </summary>
        private const int JogWindowOptimumWidth = 220;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraLayout.LayoutControl lcPn002Mode;
        private System.Windows.Forms.LinkLabel lblPn002Name;
        private System.Windows.Forms.RadioButton btnPn002v0;
        private DevExpress.XtraLayout.LayoutControlGroup lcgModeChoice;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemPn002Link;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemPn002v0;
        private DevExpress.XtraLayout.LayoutControl lcMain;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraEditors.LabelControl lblMotionProfileTitle;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraEditors.LabelControl lblMotionProfileExplain;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlGroup lcgMotionControlChoice;
        private DevExpress.XtraEditors.SplitContainerControl splitContainer1;
        private Omron.Controls.Jog.JogConfiguration jogConfiguration;
        private Omron.Controls.Jog.JogMotionProfile jogMotionProfile1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;

        /// <summary>
        /// Pn002 from the device parameter table, filled by LoadParameters; LoadStrings and
        /// OnSetActive skip their Pn002 work while it is null.
        /// </summary>
        private ICAParameter modeChoiceParameter;
        /// <summary>
        /// Set only by Initialize, so it is null before that call.
        /// </summary>
        private ICAAutoTuneManager tuneManager;

        /// <summary>
        /// LoadStrings runs here while modeChoiceParameter is still null, so only resource strings
        /// are set; Initialize calls it again once Pn002 is known.
        /// </summary>
        public ManualAutoTuneMode()
        {
            InitializeComponent();

            Id = "PageName.TuneModeManual";

            LoadNavigationButtons();
            LoadStrings();
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.lcPn002Mode = new DevExpress.XtraLayout.LayoutControl();
            this.lblPn002Name = new System.Windows.Forms.LinkLabel();
            this.btnPn002v0 = new System.Windows.Forms.RadioButton();
            this.lcgModeChoice = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutItemPn002Link = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemPn002v0 = new DevExpress.XtraLayout.LayoutControlItem();
            this.jogConfiguration = new Omron.Controls.Jog.JogConfiguration();
            this.lcMain = new DevExpress.XtraLayout.LayoutControl();
            this.jogMotionProfile1 = new Omron.Controls.Jog.JogMotionProfile();
            this.lblMotionProfileTitle = new DevExpress.XtraEditors.LabelControl();
            this.lblMotionProfileExplain = new DevExpress.XtraEditors.LabelControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lcgMotionControlChoice = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.splitContainer1 = new DevExpress.XtraEditors.SplitContainerControl();
            ((System.ComponentModel.ISupportInitialize)(this.lcPn002Mode)).BeginInit();
            this.lcPn002Mode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lcgModeChoice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemPn002Link)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemPn002v0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcMain)).BeginInit();
            this.lcMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgMotionControlChoice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            //
            // TitlePanel
            //
            this.TitlePanel.Size = new System.Drawing.Size(743, 20);
            //
            // ContentPanel
            //
            this.ContentPanel.Controls.Add(this.splitContainer1);
            this.ContentPanel.Size = new System.Drawing.Size(611, 543);
            //
            // lcPn002Mode
            //
            this.lcPn002Mode.AllowCustomizationMenu = false;
            this.lcPn002Mode.Controls.Add(this.lblPn002Name);
            this.lcPn002Mode.Controls.Add(this.btnPn002v0);
            this.lcPn002Mode.Location = new System.Drawing.Point(0, 0);
            this.lcPn002Mode.MaximumSize = new System.Drawing.Size(0, 150);
            this.lcPn002Mode.MinimumSize = new System.Drawing.Size(10, 50);
            this.lcPn002Mode.Name = "lcPn002Mode";
            this.lcPn002Mode.Root = this.lcgModeChoice;
            this.lcPn002Mode.Size = new System.Drawing.Size(918, 117);
            this.lcPn002Mode.TabIndex = 11;
            this.lcPn002Mode.Text = "layoutControl2";
            //
            // lblPn002Name
            //
            this.lblPn002Name.BackColor = System.Drawing.Color.Transparent;
            this.lblPn002Name.Location = new System.Drawing.Point(9, 9);
            this.lblPn002Name.Name = "lblPn002Name";
            this.lblPn002Name.Size = new System.Drawing.Size(900, 15);
            this.lblPn002Name.TabIndex = 7;
            this.lblPn002Name.TabStop = true;
            this.lblPn002Name.Text = "1.Pn002  Mode choice";
            this.lblPn002Name.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LblPn002Name_LinkClicked);
            //
            // btnPn002v0
            //
            this.btnPn002v0.BackColor = System.Drawing.Color.Transparent;
            this.btnPn002v0.Location = new System.Drawing.Point(24, 31);
            this.btnPn002v0.Name = "btnPn002v0";
            this.btnPn002v0.Size = new System.Drawing.Size(888, 25);
            this.btnPn002v0.TabIndex = 8;
            this.btnPn002v0.Text = "Pn002v0";
            this.btnPn002v0.UseVisualStyleBackColor = false;
            //
            // lcgModeChoice
            //
            this.lcgModeChoice.CustomizationFormText = "layoutControlGroup1";
            this.lcgModeChoice.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutItemPn002Link,
            this.layoutItemPn002v0});
            this.lcgModeChoice.Location = new System.Drawing.Point(0, 0);
            this.lcgModeChoice.Name = "lcgModeChoice";
            this.lcgModeChoice.OptionsItemText.TextToControlDistance = 5;
            this.lcgModeChoice.Size = new System.Drawing.Size(918, 117);
            this.lcgModeChoice.Text = "lcgModeChoice";
            this.lcgModeChoice.TextVisible = false;
            //
            // layoutItemPn002Link
            //
            this.layoutItemPn002Link.Control = this.lblPn002Name;
            this.layoutItemPn002Link.CustomizationFormText = "layoutControlItem17";
            this.layoutItemPn002Link.Location = new System.Drawing.Point(0, 0);
            this.layoutItemPn002Link.MaxSize = new System.Drawing.Size(0, 25);
            this.layoutItemPn002Link.MinSize = new System.Drawing.Size(30, 25);
            this.layoutItemPn002Link.Name = "layoutItemPn002Link";
            this.layoutItemPn002Link.Size = new System.Drawing.Size(910, 25);
            this.layoutItemPn002Link.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutItemPn002Link.Text = "layoutItemPn002Link";
            this.layoutItemPn002Link.TextSize = new System.Drawing.Size(0, 0);
            this.layoutItemPn002Link.TextToControlDistance = 0;
            this.layoutItemPn002Link.TextVisible = false;
            //
            // layoutItemPn002v0
            //
            this.layoutItemPn002v0.Control = this.btnPn002v0;
            this.layoutItemPn002v0.CustomizationFormText = "layoutItemPn002v0";
            this.layoutItemPn002v0.Location = new System.Drawing.Point(0, 25);
            this.layoutItemPn002v0.Name = "layoutItemPn002v0";
            this.layoutItemPn002v0.Padding = new DevExpress.XtraLayout.Utils.Padding(20, 2, 2, 2);
            this.layoutItemPn002v0.Size = new System.Drawing.Size(910, 84);
            this.layoutItemPn002v0.Text = "layoutItemPn002v0";
            this.layoutItemPn002v0.TextSize = new System.Drawing.Size(0, 0);
            this.layoutItemPn002v0.TextToControlDistance = 0;
            this.layoutItemPn002v0.TextVisible = false;
            //
            // jogConfiguration
            //
            this.jogConfiguration.AutoSize = true;
            this.jogConfiguration.Dock = System.Windows.Forms.DockStyle.Fill;
            this.jogConfiguration.Location = new System.Drawing.Point(0, 0);
            this.jogConfiguration.Name = "jogConfiguration";
            this.jogConfiguration.Size = new System.Drawing.Size(208, 487);
            this.jogConfiguration.TabIndex = 0;
            //
            // lcMain
            //
            this.lcMain.AllowCustomizationMenu = false;
            this.lcMain.Controls.Add(this.jogMotionProfile1);
            this.lcMain.Controls.Add(this.lblMotionProfileTitle);
            this.lcMain.Controls.Add(this.lcPn002Mode);
            this.lcMain.Controls.Add(this.lblMotionProfileExplain);
            this.lcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lcMain.Location = new System.Drawing.Point(4, 4);
            this.lcMain.Name = "lcMain";
            this.lcMain.Root = this.layoutControlGroup1;
            this.lcMain.Size = new System.Drawing.Size(918, 487);
            this.lcMain.TabIndex = 12;
            this.lcMain.Text = "layoutControl1";
            //
            // jogMotionProfile1
            //
            this.jogMotionProfile1.AutoSize = true;
            this.jogMotionProfile1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.jogMotionProfile1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.jogMotionProfile1.BackColor = System.Drawing.Color.Transparent;
            this.jogMotionProfile1.IsExternalMotionControl = false;
            this.jogMotionProfile1.JogButtonsVisible = false;
            this.jogMotionProfile1.JogConfigurationVisible = false;
            this.jogMotionProfile1.Location = new System.Drawing.Point(9, 185);
            this.jogMotionProfile1.MinimumSize = new System.Drawing.Size(0, 70);
            this.jogMotionProfile1.Name = "jogMotionProfile1";
            this.jogMotionProfile1.ParentApplication = default(ApplicationType);
            this.jogMotionProfile1.Size = new System.Drawing.Size(900, 71);
            this.jogMotionProfile1.TabIndex = 14;
            //
            // lblMotionProfileTitle
            //
            this.lblMotionProfileTitle.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblMotionProfileTitle.Appearance.Options.UseFont = true;
            this.lblMotionProfileTitle.Appearance.Options.UseTextOptions = true;
            this.lblMotionProfileTitle.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lblMotionProfileTitle.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblMotionProfileTitle.Location = new System.Drawing.Point(9, 126);
            this.lblMotionProfileTitle.Name = "lblMotionProfileTitle";
            this.lblMotionProfileTitle.Size = new System.Drawing.Size(900, 13);
            this.lblMotionProfileTitle.StyleController = this.lcMain;
            this.lblMotionProfileTitle.TabIndex = 12;
            this.lblMotionProfileTitle.Text = "Motion Profile Generator";
            //
            // lblMotionProfileExplain
            //
            this.lblMotionProfileExplain.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblMotionProfileExplain.Location = new System.Drawing.Point(9, 149);
            this.lblMotionProfileExplain.Name = "lblMotionProfileExplain";
            this.lblMotionProfileExplain.Size = new System.Drawing.Size(900, 26);
            this.lblMotionProfileExplain.StyleController = this.lcMain;
            this.lblMotionProfileExplain.TabIndex = 13;
            this.lblMotionProfileExplain.Text = "Real Time Autotuning requires Forward and Reverse axis Motion to be performed.\r\nPlease decide whether:";
            //
            // layoutControlGroup1
            //
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.emptySpaceItem2,
            this.lcgMotionControlChoice});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup1.Size = new System.Drawing.Size(918, 487);
            this.layoutControlGroup1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;
            //
            // layoutControlItem1
            //
            this.layoutControlItem1.Control = this.lcPn002Mode;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItem1.Size = new System.Drawing.Size(918, 117);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            //
            // emptySpaceItem2
            //
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 265);
            this.emptySpaceItem2.MinSize = new System.Drawing.Size(1, 1);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(918, 222);
            this.emptySpaceItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem2.Text = "emptySpaceItem2";
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            //
            // lcgMotionControlChoice
            //
            this.lcgMotionControlChoice.CustomizationFormText = "layoutControlGroup3";
            this.lcgMotionControlChoice.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem2,
            this.layoutControlItem3,
            this.layoutControlItem4});
            this.lcgMotionControlChoice.Location = new System.Drawing.Point(0, 117);
            this.lcgMotionControlChoice.Name = "lcgMotionControlChoice";
            this.lcgMotionControlChoice.OptionsItemText.TextToControlDistance = 5;
            this.lcgMotionControlChoice.Size = new System.Drawing.Size(918, 148);
            this.lcgMotionControlChoice.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lcgMotionControlChoice.Text = "lcgMotionControlChoice";
            this.lcgMotionControlChoice.TextVisible = false;
            //
            // layoutControlItem2
            //
            this.layoutControlItem2.Control = this.lblMotionProfileTitle;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(910, 23);
            this.layoutControlItem2.Text = "layoutControlItem2";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            //
            // layoutControlItem3
            //
            this.layoutControlItem3.Control = this.lblMotionProfileExplain;
            this.layoutControlItem3.CustomizationFormText = "layoutControlItem3";
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 23);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(910, 36);
            this.layoutControlItem3.Text = "layoutControlItem3";
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextToControlDistance = 0;
            this.layoutControlItem3.TextVisible = false;
            //
            // layoutControlItem4
            //
            this.layoutControlItem4.Control = this.jogMotionProfile1;
            this.layoutControlItem4.CustomizationFormText = "layoutControlItem4";
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 59);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(910, 81);
            this.layoutControlItem4.Text = "layoutControlItem4";
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextToControlDistance = 0;
            this.layoutControlItem4.TextVisible = false;
            //
            // splitContainer1
            //
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(4, 4);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.lcMain);
            this.splitContainer1.Panel2.Controls.Add(this.jogConfiguration);
            this.splitContainer1.Size = new System.Drawing.Size(918, 487);
            this.splitContainer1.SplitterPosition = 706;
            this.splitContainer1.TabIndex = 13;
            //
            // ManualAutoTuneMode
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "ManualAutoTuneMode";
            this.Size = new System.Drawing.Size(926, 515);
            ((System.ComponentModel.ISupportInitialize)(this.lcPn002Mode)).EndInit();
            this.lcPn002Mode.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lcgModeChoice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemPn002Link)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemPn002v0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcMain)).EndInit();
            this.lcMain.ResumeLayout(false);
            this.lcMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgMotionControlChoice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region Protected Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Update Methods

        #region Loading

        protected override void LoadStrings()
        {
            // PageTitle copies Caption, so Caption must be set first.
            Caption = "2: " + Resources.Control_AutoTune_resTuneMode;
            PageTitle = Caption;
            HelpTitle = Resources.Control_AutoTune_resTuneMode;
            // Help text needs the parameter index and description, so it is set only once Pn002
            // has been found.
            if(modeChoiceParameter != null)
                HelpContents = string.Format(CultureInfo.CurrentCulture, Resources.Control_AutoTune_resTuneConfigHelpContent, modeChoiceParameter.Index + " - " + modeChoiceParameter.ShortDescription);

            //parameter names
            if (modeChoiceParameter != null)
            {
                lblPn002Name.Text = modeChoiceParameter.Index + " " + Resources.Control_AutoTune_resModeChoice;

                // Only the option whose value is 0 is shown, because the page has a single radio
                // button for it.
                foreach (var option in modeChoiceParameter.Options)
                {
                    if (option.Value == 0)
                    {
                        btnPn002v0.Text = option.Value + ":" + option.Caption;
                    }
                }
            }

            lblMotionProfileTitle.Text = Resources.Control_AutoTune_resMotionProfiler;
            lblMotionProfileExplain.Text = Resources.Control_AutoTune_resMotionProfilerExplain;

            // The language reaches the jog controls only once the page has a parent container; the
            // constructor call has none yet.
            if (ParentContainer != null)
            {
                jogConfiguration.Language = ParentContainer.Language;
                this.jogMotionProfile1.Language = ParentContainer.Language;
            }
        }

        private void LoadNavigationButtons()
        {
            // Pages are linked by id: Back goes to the real-time tune page and Next to the inertia
            // page.
            BackButton = new NavButton("PageName.RealTimeTune");
            NextButton = new NavButton("PageName.Inertia");
        }

        private void LoadParameters()
        {
            // Without a manager or device nothing is looked up and the field keeps its earlier
            // value.
            if (tuneManager != null)
            {
                if (tuneManager.Device != null)
                {
                    // Pn002 - mode choice
                    tuneManager.Device.Parameters.TryGetValue("Pn002", out modeChoiceParameter);
                }
            }
        }

        #endregion Loading

        #region Parameter Changed
        protected override void UpdateParameterChanged(ICollection<ICAParameter> pars)
        {
            // After the base handling, the jog configuration is told to refresh from the changed
            // parameters.
            base.UpdateParameterChanged(pars);
            jogConfiguration.OnParameterChanged();
        }
        #endregion Parameter Changed

        #region Parameter Monitor Changed
        public override void OnParameterMonitorChanged(ICollection<ICAParameter> pars)
        {
            base.OnParameterMonitorChanged(pars);
            // Monitor updates are likewise forwarded to the jog configuration after the base class
            // has handled them.
            jogConfiguration.OnParameterMonitorChanged();
        }
        #endregion Parameter Monitor Changed

        #endregion Update Methods

        #region Events and handlers

        private void LblPn002Name_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // Opens the parameter help dialog for Pn002 with this page as owner.
            Utilities.ShowParameterDialogHelp(modeChoiceParameter, true, this);
        }

        private void jogMotionProfile1_SelectedMotionControlChanged(object sender, System.EventArgs e)
        {
            if (ParentContainer != null)
            {
                // The user's choice goes into the container's shared flag, and the jog panel is
                // shown only for software-driven motion.
                ParentContainer.IsExternalMotionController = jogMotionProfile1.IsExternalMotionControl;

                ShowJogWindow(!ParentContainer.IsExternalMotionController);
            }
        }
        #endregion Events and handlers

        #region initialization
        public override void Initialize(ICAAutoTuneManager autoTuneManager)
        {
            base.Initialize(autoTuneManager);

            // With a null manager, no jog control is initialized and no handler is attached.
            if (autoTuneManager == null) return;

            tuneManager = autoTuneManager;

            jogConfiguration.Initialize(tuneManager.Device);

            this.jogMotionProfile1.Initialize(tuneManager.Device);
            this.jogMotionProfile1.ParentApplication = AutoTuneControl.ParentApplication;
            this.jogMotionProfile1.SelectedMotionControlChanged += new System.EventHandler(jogMotionProfile1_SelectedMotionControlChanged);

            // LoadParameters must precede LoadStrings so the Pn002 label and option text can be
            // filled.
            LoadParameters();
            LoadStrings();

            // The jog panel starts hidden; OnSetActive later decides whether it is shown.
            ShowJogWindow(false);
        }
        #endregion initialization

        #region Help

        /// <summary>
        /// Show or Hide the Jog Window
        /// </summary>
        /// <param name="visible">true - to show the Jog window. false - to hide the Jog Windows</param>
        private void ShowJogWindow(bool visible)
        {
            if (visible)
            {
                this.splitContainer1.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Both;

                // With a width of 918, the splitter moves to 918 - 220 = 698, leaving 220 for the
                // jog panel; at 220 or less, the position is left unchanged.
                if (JogWindowOptimumWidth < this.splitContainer1.Size.Width)
                {
                    this.splitContainer1.SplitterPosition = this.splitContainer1.Width - JogWindowOptimumWidth;
                }
            }
            else
            {
                // Showing only Panel1 hides the jog configuration and leaves the main layout
                // alone.
                this.splitContainer1.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Panel1;
            }
        }
        #endregion Help


        #endregion Protected Methods

        public override void Close()
        {
            base.Close();
            // The jog configuration is closed after the base page closes.
            jogConfiguration.OnClose();
            if (this.jogMotionProfile1 != null)
            {
                // A new delegate for the same target and method compares equal, so this removes
                // the handler that Initialize attached.
                this.jogMotionProfile1.SelectedMotionControlChanged -= new System.EventHandler(this.jogMotionProfile1_SelectedMotionControlChanged);
                this.jogMotionProfile1.OnClose();
            }
        }

        public override void OnSetActive()
        {
            base.OnSetActive();
            jogConfiguration.OnSetActive();

            if (modeChoiceParameter != null)
            {
                // The page offers only mode 0, so that radio button is checked and the same value
                // is applied to the device.
                this.btnPn002v0.Checked = true;

                // choice 0 means software motion
                Utilities.ChangeParameterValue(tuneManager, modeChoiceParameter, 0);
            }

            if (ParentContainer != null)
            {
                // When both application and external motion are available, the container's flag
                // wins and is pushed into the profile; otherwise the profile's own setting is
                // copied back to the container.
                if (this.jogMotionProfile1.IsApplicationMotionEnabled && this.jogMotionProfile1.IsExternalMotionEnabled)
                {
                    this.jogMotionProfile1.IsExternalMotionControl = ParentContainer.IsExternalMotionController;
                }
                else
                {
                    ParentContainer.IsExternalMotionController = this.jogMotionProfile1.IsExternalMotionControl;
                }

                // Visibility follows the flag after the two have been reconciled.
                this.ShowJogWindow(!ParentContainer.IsExternalMotionController);
            }
        }
    }
}
