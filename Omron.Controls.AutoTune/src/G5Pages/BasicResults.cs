/*
 * Shows auto-tune results as three parameter grids on one wizard page. Each grid is filled from
 * the device's parameter manager by role, follows the drive's online state and keeps its own saved
 * layout. The constructor builds the controls and sets Id. Initialize stores the tune manager,
 * then loads strings, navigation buttons and parameters, copies the online state and prepares
 * editing. OnSetActive uploads parameters before loading help, focusing and updating the grids. Id
 * and ParentContainer are shared by most steps: Id forms the settings keys and the Back target for
 * the monitoring page, and most container calls are skipped when ParentContainer is null.
 */
namespace Omron.Controls.AutoTune.G5Pages
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using Omron.Common.DataModel;
    using Omron.Common.Resources;
    using Omron.Controls.AutoTune.Controls;
    using Omron.Controls.PE4NET;

    /// <summary>
    /// Wizard step that shows the basic auto-tune results in three parameter grids, stores each
    /// grid's layout under its own key and opens the monitoring page.
    /// </summary>
    public class BasicResults : AutoTuneStepPage
    {
        #region Fields

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraLayout.LayoutControl lcMain;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraEditors.GroupControl gcRigityInertia;
        private DevExpress.XtraLayout.LayoutControlItem lciRigidityInertiaGroup;
        private DevExpress.XtraEditors.GroupControl gcFilters;
        private DevExpress.XtraLayout.LayoutControlItem lciFiltersGroup;
        private DevExpress.XtraEditors.SimpleButton btnAutoTuneMonitor;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private PEControl gridParamsFilters;
        private PEControl gridParamsInertia;
        private DevExpress.XtraEditors.GroupControl gcGains;
        private PEControl gridParamsGains;
        private DevExpress.XtraLayout.LayoutControlItem lciGainsGroup;
        /// <summary>
        /// Null until Initialize assigns it. LoadParameters and the online-state copy read this
        /// field, not the Initialize argument.
        /// </summary>
        private ICAAutoTuneManager tuneManager;

        #endregion Fields

        #region Constructors (1)

        /// <summary>
        /// Initializes a new instance of the <see cref="BasicResults" /> class.
        /// </summary>
        public BasicResults()
            : base()
        {
            // Must run before LoadStrings, which writes to the button and group controls that
            // InitializeComponent creates.
            InitializeComponent();
            // This Id also forms the settings keys for the grid layouts and is the Back target set
            // on the monitoring page.
            this.Id = "PageName.BasicTuneResults";
            this.LoadStrings();
        }

        #endregion Constructors

        #region Methods (11)

        // Public Methods (6)

        /// <summary>
        ///  Loads grid properties settings onto a grid
        /// </summary>
        /// <param name="properties">grid properties to be applied</param>
        public override void ApplyGridSettings(GridProperty properties)
        {
            // The base class applies its settings first, so the grid-specific settings below take
            // effect after them.
            base.ApplyGridSettings(properties);
            // One properties object is applied to all three grids, so they share these settings.
            // Per-grid layouts come from OnSettingsLoad under separate keys.
            properties.ApplySettingsToGrid(this.gridParamsFilters);
            properties.ApplySettingsToGrid(this.gridParamsGains);
            properties.ApplySettingsToGrid(this.gridParamsInertia);

            // InitParamEdit runs after the stored settings are applied and is skipped when the
            // page has no parent container.
            if (this.ParentContainer != null)
            {
                this.ParentContainer.InitParamEdit(this.gridParamsFilters);
                this.ParentContainer.InitParamEdit(this.gridParamsGains);
                this.ParentContainer.InitParamEdit(this.gridParamsInertia);
            }
        }

        /// <summary>
        /// Initializes the control with an AutoTuneManager
        /// </summary>
        /// <param name="autoTuneManager">AutoTuneManager for the parent</param>
        public override void Initialize(ICAAutoTuneManager autoTuneManager)
        {
            base.Initialize(autoTuneManager);
            
            // Stored before LoadParameters runs, because that method reads this field.
            this.tuneManager = autoTuneManager;

            // LoadStrings sets the grid languages only when ParentContainer is present, so it is
            // repeated here to pick up a container set after construction.
            this.LoadStrings();
            this.LoadNavigationButtons();
            // Called after the navigation buttons are set. If the manager, device or parameter
            // manager is null, the grids are left unchanged.
            this.LoadParameters();

            // This copies the current online state once; OnOnlineChanged keeps the three grids in
            // step after that.
            if (this.tuneManager != null && this.tuneManager.Device != null)
            {
                this.gridParamsFilters.Online = this.tuneManager.Device.IsOnline;
                this.gridParamsGains.Online = this.tuneManager.Device.IsOnline;
                this.gridParamsInertia.Online = this.tuneManager.Device.IsOnline;
            }

            // Runs after LoadParameters, so InitParamEdit gets grids that already hold their role
            // parameters whenever that load succeeded.
            if (this.ParentContainer != null)
            {
                this.ParentContainer.InitParamEdit(this.gridParamsFilters);
                this.ParentContainer.InitParamEdit(this.gridParamsGains);
                this.ParentContainer.InitParamEdit(this.gridParamsInertia);
            }
        }

        /// <summary>
        /// All three grids follow the drive's online state whenever it changes.
        /// </summary>
        public override void OnOnlineChanged(bool online)
        {
            base.OnOnlineChanged(online);
            this.gridParamsInertia.Online = online;
            this.gridParamsFilters.Online = online;
            this.gridParamsGains.Online = online;
        }

        /// <summary>
        /// Handler when the page is made active. Any initialization that needs to occur should any separate
        /// from the constructor such as grid updating or sending messages
        /// </summary>
        public override void OnSetActive()
        {
            // The base handler runs before the upload and grid refresh below.
            base.OnSetActive();

            // Parameters are uploaded before the help text, focus and repaint below, so those
            // steps work on the uploaded values.
            if (this.ParentContainer != null)
            {
                this.ParentContainer.UploadParameters();
            }

            // Checked separately from the upload, and the help text is set up only when a
            // container can supply the language.
            if (this.ParentContainer != null)
            {
                Utilities.LoadHtmlFirstTime(this.ParentContainer.Language, this.gridParamsFilters);
                Utilities.LoadHtmlFirstTime(this.ParentContainer.Language, this.gridParamsGains);
                Utilities.LoadHtmlFirstTime(this.ParentContainer.Language, this.gridParamsInertia);
            }

            // Each grid focuses its own first visible parameter, so all three get a focused row.
            this.gridParamsFilters.FocusParameterFirstVisible();
            this.gridParamsGains.FocusParameterFirstVisible();
            this.gridParamsInertia.FocusParameterFirstVisible();

            this.gridParamsFilters.Update();
            this.gridParamsGains.Update();
            this.gridParamsInertia.Update();
        }

        public override void OnSettingsLoad(IDictionary<string, object> props)
        {
            // The base class reads its own entries from the same props dictionary before the three
            // grid entries are read.
            base.OnSettingsLoad(props);

            // Both load and save derive the key from Id the same way, so a saved layout is only
            // found while Id stays unchanged. For "PageName.BasicTuneResults" this gives
            // ".BasicTuneResults" and keys such as ".BasicTuneResultsFilters".
            var id = this.Id.Replace(" ", string.Empty);
            // Spaces are removed first, then every "PageName" occurrence anywhere in the string.
            // For example, "PageName.Basic Tune" becomes ".BasicTune".
            id = id.Replace("PageName", string.Empty);

            // Each grid reads its own key, so the Gains layout is stored under
            // ".BasicTuneResultsGains" and never mixes with the other two grids.
            Utilities.LoadSettings(id + "Filters", this.gridParamsFilters, props);
            Utilities.LoadSettings(id + "Gains", this.gridParamsGains, props);
            Utilities.LoadSettings(id + "Inertia", this.gridParamsInertia, props);
        }

        public override void OnSettingsSave(IDictionary<string, object> props)
        {
            base.OnSettingsSave(props);

            // This must match the key derivation in OnSettingsLoad, or saved grid layouts will not
            // be read back.
            var id = this.Id.Replace(" ", string.Empty);
            id = id.Replace("PageName", string.Empty);

            // Writes three entries into props, one per grid, next to whatever the base class
            // saved.
            Utilities.SaveSettings(id + "Filters", this.gridParamsFilters, props);
            Utilities.SaveSettings(id + "Gains", this.gridParamsGains, props);
            Utilities.SaveSettings(id + "Inertia", this.gridParamsInertia, props);
        }

        // Protected Methods (3)

        protected override void Dispose(bool disposing)
        {
            // Child components are released only on an explicit dispose, not from a finalizer, and
            // only when the container exists.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            // Base disposal runs last, after this page's own components are released.
            base.Dispose(disposing);
        }

        protected override void UpdateParameterChanged(ICollection<ICAParameter> pars)
        {
            // The base class handles the changed parameters first, so the refresh below draws
            // values that are already updated.
            base.UpdateParameterChanged(pars);

            // force the grids to redraw
            this.gridParamsFilters.Refresh();
            this.gridParamsGains.Refresh();
            this.gridParamsInertia.Refresh();
        }

        protected override void LoadStrings()
        {
            // The "5: " prefix is the step number shown in the page caption, while the help title
            // omits it.
            Caption = "5: " + Resources.Control_AutoTune_resBasicAutoTuneResults;
            // PageTitle copies Caption, including the "5: " step prefix.
            PageTitle = Caption;
            HelpTitle = Resources.Control_AutoTune_resBasicAutoTuneResults;
            HelpContents = Resources.Control_AutoTune_resBasicResultsHelpContents;
            // These resource strings replace the placeholder texts that InitializeComponent set on
            // the button and group captions.
            this.btnAutoTuneMonitor.Text = Resources.Control_AutoTune_resAutoTuneMonitor;
            this.btnAutoTuneMonitor.Image = ImageResources.autoTune;
            this.gcGains.Text = Resources.Control_AutoTune_resBasicGainsCaption;
            this.gcRigityInertia.Text = Resources.Control_AutoTune_resRigidityAndInertia;
            this.gcFilters.Text = Resources.Control_AutoTune_resFilters;
            
            if (this.ParentContainer != null)
            {
                // All three grids take the container's language, so their text matches the rest of
                // the wizard.
                this.gridParamsFilters.Language = this.ParentContainer.Language;
                this.gridParamsGains.Language = this.ParentContainer.Language;
                this.gridParamsInertia.Language = this.ParentContainer.Language;
            }
        }

        // Private Methods (3)

        private void BtnAutoTuneMonitor_Click(object sender, EventArgs e)
        {
            // When no monitoring page is registered, the click does nothing.
            AutoTuneStepPage page = this.ParentContainer.GetPage("PageName.Monitoring");
            if (page != null)
            {
                // This points the monitoring page's Back button at this page, so Back returns
                // here.
                page.BackButton = new NavButton(this.Id);
                // BackButton is set before the page switch, so the monitoring page already points
                // back here when it becomes active.
                this.ParentContainer.ActivePage = "PageName.Monitoring";
            }
        }

        private void LoadNavigationButtons()
        {
            // The wizard steps back to rigidity judgment and forward to finish; the monitoring
            // page is reached only through its button.
            this.BackButton = new NavButton("PageName.RigidityJudgment");
            // Both targets are fixed page names. Back and Next do not depend on the tuning
            // outcome.
            this.NextButton = new NavButton("PageName.Finish");
        }

        /// <summary>
        /// Fills each grid with the parameter collection that FindParametersByRole returns for that
        /// grid's role string.
        /// </summary>
        private void LoadParameters()
        {
            // If any link in the manager, device and parameter manager chain is null, the grids
            // keep whatever they held before.
            if (this.tuneManager  == null 
                || this.tuneManager.Device == null 
                || this.tuneManager.Device.ParameterManager == null)
            {
                return;
            }

            // Each role fills one grid: TUNE_RESONANCE fills Filters, TUNE_BASIC_GAIN fills Gains
            // and TUNE_BR fills the rigidity and inertia grid.
            this.gridParamsFilters.LoadParameter(tuneManager.Device.ParameterManager.FindParametersByRole("TUNE_RESONANCE"));
            this.gridParamsGains.LoadParameter(tuneManager.Device.ParameterManager.FindParametersByRole("TUNE_BASIC_GAIN"));
            this.gridParamsInertia.LoadParameter(tuneManager.Device.ParameterManager.FindParametersByRole("TUNE_BR"));
        }

        #endregion Methods

        #region Component Designer generated code

        /// <summary>
        /// Builds three grids with identical column settings that differ only in size, tab index,
        /// and their own PELogger and DefaultProgressMonitor. The layout stacks rigidity and
        /// inertia at y 0–213, gains at 213–424 and filters at 424–640, with the monitor button and
        /// an empty spacer sharing the 640–672 row. Every BeginInit and SuspendLayout is paired
        /// with an EndInit and ResumeLayout(false) at the end, so layout runs once after all
        /// properties are set.
        /// </summary>
        private void InitializeComponent()
        {
            PELogger peLogger1 = new PELogger();
            DefaultProgressMonitor defaultProgressMonitor1 = new DefaultProgressMonitor();
            PELogger peLogger2 = new PELogger();
            DefaultProgressMonitor defaultProgressMonitor2 = new DefaultProgressMonitor();
            PELogger peLogger3 = new PELogger();
            DefaultProgressMonitor defaultProgressMonitor3 = new DefaultProgressMonitor();
            this.lcMain = new DevExpress.XtraLayout.LayoutControl();
            this.gcGains = new DevExpress.XtraEditors.GroupControl();
            this.gridParamsGains = new PEControl();
            this.btnAutoTuneMonitor = new DevExpress.XtraEditors.SimpleButton();
            this.gcFilters = new DevExpress.XtraEditors.GroupControl();
            this.gridParamsFilters = new PEControl();
            this.gcRigityInertia = new DevExpress.XtraEditors.GroupControl();
            this.gridParamsInertia = new PEControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lciRigidityInertiaGroup = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciFiltersGroup = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciGainsGroup = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.TitlePanel)).BeginInit();
            this.TitlePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ContentPanel)).BeginInit();
            this.ContentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lcMain)).BeginInit();
            this.lcMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcGains)).BeginInit();
            this.gcGains.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcFilters)).BeginInit();
            this.gcFilters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcRigityInertia)).BeginInit();
            this.gcRigityInertia.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciRigidityInertiaGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciFiltersGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciGainsGroup)).BeginInit();
            this.SuspendLayout();
            // 
            // TitlePanel
            // 
            this.TitlePanel.Size = new Size(543, 20);
            // 
            // ContentPanel
            // 
            this.ContentPanel.Controls.Add(this.lcMain);
            this.ContentPanel.Size = new Size(543, 680);
            // 
            // lcMain
            // 
            this.lcMain.AllowCustomizationMenu = false;
            this.lcMain.Controls.Add(this.gcGains);
            this.lcMain.Controls.Add(this.btnAutoTuneMonitor);
            this.lcMain.Controls.Add(this.gcFilters);
            this.lcMain.Controls.Add(this.gcRigityInertia);
            this.lcMain.Dock = DockStyle.Fill;
            this.lcMain.Location = new Point(4, 4);
            this.lcMain.Name = "lcMain";
            this.lcMain.Root = this.layoutControlGroup1;
            this.lcMain.Size = new Size(535, 672);
            this.lcMain.TabIndex = 0;
            this.lcMain.Text = "layoutControl1";
            // 
            // gcGains
            // 
            this.gcGains.Controls.Add(this.gridParamsGains);
            this.gcGains.Location = new Point(0, 213);
            this.gcGains.Name = "gcGains";
            this.gcGains.Padding = new Padding(5);
            this.gcGains.Size = new Size(535, 211);
            this.gcGains.TabIndex = 1;
            this.gcGains.Text = "Basic Gains";
            // 
            // gridParamsGains
            // 
            this.gridParamsGains.AddressColumnWidth = 93;
            this.gridParamsGains.AllowColumnMove = false;
            this.gridParamsGains.AllowOutOfRange = false;
            this.gridParamsGains.AutoShiftRow = false;
            this.gridParamsGains.ColumnsAutoWidth = false;
            this.gridParamsGains.CurrentValueColumnWidth = 128;
            this.gridParamsGains.DefaultValueColumnWidth = 133;
            this.gridParamsGains.DescriptionColumnWidth = 200;
            this.gridParamsGains.Dock = DockStyle.Fill;
            this.gridParamsGains.DriveValueColumnWidth = 132;
            this.gridParamsGains.ExpandAllCategories = true;
            this.gridParamsGains.IndexColumnWidth = 55;
            this.gridParamsGains.Location = new Point(9, 23);
            this.gridParamsGains.Logger = peLogger1;
            this.gridParamsGains.MoreInfoColumnWidth = 20;
            this.gridParamsGains.Name = "gridParamsGains";
            this.gridParamsGains.Online = false;
            this.gridParamsGains.ParameterHelpVisible = true;
            this.gridParamsGains.PrintingDescription = "Description: none";
            this.gridParamsGains.PrintingHeader = "Drive";
            this.gridParamsGains.ProgressMonitor = defaultProgressMonitor1;
            this.gridParamsGains.RangeColumnWidth = 74;
            this.gridParamsGains.ReadOnlyBackgroundColor = Color.LightGray;
            this.gridParamsGains.ShowAddressColumn = false;
            this.gridParamsGains.ShowCurrentValueColumn = true;
            this.gridParamsGains.ShowDefaultValueColumn = true;
            this.gridParamsGains.ShowDescriptionColumn = true;
            this.gridParamsGains.ShowDriveValueColumn = true;
            this.gridParamsGains.ShowFilterToolBar = false;
            this.gridParamsGains.ShowIndexColumn = true;
            this.gridParamsGains.ShowMoreInfoColumn = false;
            this.gridParamsGains.ShowRangeColumn = true;
            this.gridParamsGains.ShowReservedParameters = false;
            this.gridParamsGains.ShowHiddenParameters = false;
            this.gridParamsGains.ShowRestartPowerColumn = false;
            this.gridParamsGains.ShowStatusColumn = true;
            this.gridParamsGains.ShowUnitColumn = true;
            this.gridParamsGains.Size = new Size(517, 179);
            this.gridParamsGains.SplitterFixed = false;
            this.gridParamsGains.SplitterPosition = 0;
            this.gridParamsGains.StatusColumnWidth = 22;
            this.gridParamsGains.TabIndex = 13;
            this.gridParamsGains.UndoSupport = true;
            this.gridParamsGains.UnitColumnWidth = 75;
            this.gridParamsGains.UseCategories = false;
            this.gridParamsGains.UserConstantBackgroundColor = Color.LightCyan;
            this.gridParamsGains.UseSubCategories = false;
            this.gridParamsGains.VerticalScrollbarAlwaysVisible = false;
            // 
            // btnAutoTuneMonitor
            // 
            this.btnAutoTuneMonitor.Location = new Point(5, 645);
            this.btnAutoTuneMonitor.Name = "btnAutoTuneMonitor";
            this.btnAutoTuneMonitor.Size = new Size(143, 22);
            this.btnAutoTuneMonitor.StyleController = this.lcMain;
            this.btnAutoTuneMonitor.TabIndex = 8;
            this.btnAutoTuneMonitor.Text = "Auto Tune Monitor";
            this.btnAutoTuneMonitor.Click += new EventHandler(this.BtnAutoTuneMonitor_Click);
            // 
            // gcFilters
            // 
            this.gcFilters.Controls.Add(this.gridParamsFilters);
            this.gcFilters.Location = new Point(0, 424);
            this.gcFilters.Name = "gcFilters";
            this.gcFilters.Padding = new Padding(5);
            this.gcFilters.Size = new Size(535, 216);
            this.gcFilters.TabIndex = 7;
            this.gcFilters.Text = "Filters";
            // 
            // gridParamsFilters
            // 
            this.gridParamsFilters.AddressColumnWidth = 93;
            this.gridParamsFilters.AllowColumnMove = false;
            this.gridParamsFilters.AllowOutOfRange = false;
            this.gridParamsFilters.AutoShiftRow = false;
            this.gridParamsFilters.ColumnsAutoWidth = false;
            this.gridParamsFilters.CurrentValueColumnWidth = 128;
            this.gridParamsFilters.DefaultValueColumnWidth = 133;
            this.gridParamsFilters.DescriptionColumnWidth = 200;
            this.gridParamsFilters.Dock = DockStyle.Fill;
            this.gridParamsFilters.DriveValueColumnWidth = 132;
            this.gridParamsFilters.ExpandAllCategories = true;
            this.gridParamsFilters.IndexColumnWidth = 55;
            this.gridParamsFilters.Location = new Point(9, 23);
            this.gridParamsFilters.Logger = peLogger2;
            this.gridParamsFilters.MoreInfoColumnWidth = 20;
            this.gridParamsFilters.Name = "gridParamsFilters";
            this.gridParamsFilters.Online = false;
            this.gridParamsFilters.ParameterHelpVisible = true;
            this.gridParamsFilters.PrintingDescription = "Description: none";
            this.gridParamsFilters.PrintingHeader = "Drive";
            this.gridParamsFilters.ProgressMonitor = defaultProgressMonitor2;
            this.gridParamsFilters.RangeColumnWidth = 74;
            this.gridParamsFilters.ReadOnlyBackgroundColor = Color.LightGray;
            this.gridParamsFilters.ShowAddressColumn = false;
            this.gridParamsFilters.ShowCurrentValueColumn = true;
            this.gridParamsFilters.ShowDefaultValueColumn = true;
            this.gridParamsFilters.ShowDescriptionColumn = true;
            this.gridParamsFilters.ShowDriveValueColumn = true;
            this.gridParamsFilters.ShowFilterToolBar = false;
            this.gridParamsFilters.ShowIndexColumn = true;
            this.gridParamsFilters.ShowMoreInfoColumn = false;
            this.gridParamsFilters.ShowRangeColumn = true;
            this.gridParamsFilters.ShowReservedParameters = false;
            this.gridParamsFilters.ShowHiddenParameters = false;
            this.gridParamsFilters.ShowRestartPowerColumn = false;
            this.gridParamsFilters.ShowStatusColumn = true;
            this.gridParamsFilters.ShowUnitColumn = true;
            this.gridParamsFilters.Size = new Size(517, 184);
            this.gridParamsFilters.SplitterFixed = false;
            this.gridParamsFilters.SplitterPosition = 0;
            this.gridParamsFilters.StatusColumnWidth = 22;
            this.gridParamsFilters.TabIndex = 12;
            this.gridParamsFilters.UndoSupport = true;
            this.gridParamsFilters.UnitColumnWidth = 75;
            this.gridParamsFilters.UseCategories = false;
            this.gridParamsFilters.UserConstantBackgroundColor = Color.LightCyan;
            this.gridParamsFilters.UseSubCategories = false;
            this.gridParamsFilters.VerticalScrollbarAlwaysVisible = false;
            // 
            // gcRigityInertia
            // 
            this.gcRigityInertia.Controls.Add(this.gridParamsInertia);
            this.gcRigityInertia.Location = new Point(0, 0);
            this.gcRigityInertia.Margin = new Padding(1);
            this.gcRigityInertia.Name = "gcRigityInertia";
            this.gcRigityInertia.Padding = new Padding(5);
            this.gcRigityInertia.Size = new Size(535, 213);
            this.gcRigityInertia.TabIndex = 6;
            this.gcRigityInertia.Text = "Ridity and Inertia";
            // 
            // gridParamsInertia
            // 
            this.gridParamsInertia.AddressColumnWidth = 93;
            this.gridParamsInertia.AllowColumnMove = false;
            this.gridParamsInertia.AllowOutOfRange = false;
            this.gridParamsInertia.AutoShiftRow = false;
            this.gridParamsInertia.ColumnsAutoWidth = false;
            this.gridParamsInertia.CurrentValueColumnWidth = 128;
            this.gridParamsInertia.DefaultValueColumnWidth = 133;
            this.gridParamsInertia.DescriptionColumnWidth = 200;
            this.gridParamsInertia.Dock = DockStyle.Fill;
            this.gridParamsInertia.DriveValueColumnWidth = 132;
            this.gridParamsInertia.ExpandAllCategories = true;
            this.gridParamsInertia.IndexColumnWidth = 55;
            this.gridParamsInertia.Location = new Point(9, 23);
            this.gridParamsInertia.Logger = peLogger3;
            this.gridParamsInertia.MoreInfoColumnWidth = 20;
            this.gridParamsInertia.Name = "gridParamsInertia";
            this.gridParamsInertia.Online = false;
            this.gridParamsInertia.ParameterHelpVisible = true;
            this.gridParamsInertia.PrintingDescription = "Description: none";
            this.gridParamsInertia.PrintingHeader = "Drive";
            this.gridParamsInertia.ProgressMonitor = defaultProgressMonitor3;
            this.gridParamsInertia.RangeColumnWidth = 74;
            this.gridParamsInertia.ReadOnlyBackgroundColor = Color.LightGray;
            this.gridParamsInertia.ShowAddressColumn = false;
            this.gridParamsInertia.ShowCurrentValueColumn = true;
            this.gridParamsInertia.ShowDefaultValueColumn = true;
            this.gridParamsInertia.ShowDescriptionColumn = true;
            this.gridParamsInertia.ShowDriveValueColumn = true;
            this.gridParamsInertia.ShowFilterToolBar = false;
            this.gridParamsInertia.ShowIndexColumn = true;
            this.gridParamsInertia.ShowMoreInfoColumn = false;
            this.gridParamsInertia.ShowRangeColumn = true;
            this.gridParamsInertia.ShowReservedParameters = false;
            this.gridParamsInertia.ShowHiddenParameters = false;
            this.gridParamsInertia.ShowRestartPowerColumn = false;
            this.gridParamsInertia.ShowStatusColumn = true;
            this.gridParamsInertia.ShowUnitColumn = true;
            this.gridParamsInertia.Size = new Size(517, 181);
            this.gridParamsInertia.SplitterFixed = false;
            this.gridParamsInertia.SplitterPosition = 0;
            this.gridParamsInertia.StatusColumnWidth = 22;
            this.gridParamsInertia.TabIndex = 13;
            this.gridParamsInertia.UndoSupport = true;
            this.gridParamsInertia.UnitColumnWidth = 75;
            this.gridParamsInertia.UseCategories = false;
            this.gridParamsInertia.UserConstantBackgroundColor = Color.LightCyan;
            this.gridParamsInertia.UseSubCategories = false;
            this.gridParamsInertia.VerticalScrollbarAlwaysVisible = false;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.emptySpaceItem1,
            this.lciRigidityInertiaGroup,
            this.lciFiltersGroup,
            this.layoutControlItem4,
            this.lciGainsGroup});
            this.layoutControlGroup1.Location = new Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup1.Size = new Size(535, 672);
            this.layoutControlGroup1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new Point(153, 640);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new Size(382, 32);
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new Size(0, 0);
            // 
            // lciRigidityInertiaGroup
            // 
            this.lciRigidityInertiaGroup.Control = this.gcRigityInertia;
            this.lciRigidityInertiaGroup.CustomizationFormText = "layoutControlItem3";
            this.lciRigidityInertiaGroup.Location = new Point(0, 0);
            this.lciRigidityInertiaGroup.MinSize = new Size(110, 50);
            this.lciRigidityInertiaGroup.Name = "lciRigidityInertiaGroup";
            this.lciRigidityInertiaGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lciRigidityInertiaGroup.Size = new Size(535, 213);
            this.lciRigidityInertiaGroup.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciRigidityInertiaGroup.Text = "lciRigidityInertiaGroup";
            this.lciRigidityInertiaGroup.TextSize = new Size(0, 0);
            this.lciRigidityInertiaGroup.TextToControlDistance = 0;
            this.lciRigidityInertiaGroup.TextVisible = false;
            // 
            // lciFiltersGroup
            // 
            this.lciFiltersGroup.Control = this.gcFilters;
            this.lciFiltersGroup.CustomizationFormText = "layoutControlItem2";
            this.lciFiltersGroup.Location = new Point(0, 424);
            this.lciFiltersGroup.MinSize = new Size(110, 50);
            this.lciFiltersGroup.Name = "lciFiltersGroup";
            this.lciFiltersGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lciFiltersGroup.Size = new Size(535, 216);
            this.lciFiltersGroup.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciFiltersGroup.Text = "lciFiltersGroup";
            this.lciFiltersGroup.TextSize = new Size(0, 0);
            this.lciFiltersGroup.TextToControlDistance = 0;
            this.lciFiltersGroup.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.btnAutoTuneMonitor;
            this.layoutControlItem4.CustomizationFormText = "layoutControlItem4";
            this.layoutControlItem4.Location = new Point(0, 640);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new Size(153, 32);
            this.layoutControlItem4.Text = "layoutControlItem4";
            this.layoutControlItem4.TextSize = new Size(0, 0);
            this.layoutControlItem4.TextToControlDistance = 0;
            this.layoutControlItem4.TextVisible = false;
            // 
            // lciGainsGroup
            // 
            this.lciGainsGroup.Control = this.gcGains;
            this.lciGainsGroup.CustomizationFormText = "layoutControlItem6";
            this.lciGainsGroup.Location = new Point(0, 213);
            this.lciGainsGroup.MinSize = new Size(110, 50);
            this.lciGainsGroup.Name = "lciGainsGroup";
            this.lciGainsGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lciGainsGroup.Size = new Size(535, 211);
            this.lciGainsGroup.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciGainsGroup.Text = "lciGainsGroup";
            this.lciGainsGroup.TextSize = new Size(0, 0);
            this.lciGainsGroup.TextToControlDistance = 0;
            this.lciGainsGroup.TextVisible = false;
            // 
            // BasicResults
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "BasicResults";
            this.Size = new Size(543, 700);
            ((System.ComponentModel.ISupportInitialize)(this.TitlePanel)).EndInit();
            this.TitlePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ContentPanel)).EndInit();
            this.ContentPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lcMain)).EndInit();
            this.lcMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcGains)).EndInit();
            this.gcGains.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcFilters)).EndInit();
            this.gcFilters.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcRigityInertia)).EndInit();
            this.gcRigityInertia.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciRigidityInertiaGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciFiltersGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciGainsGroup)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
