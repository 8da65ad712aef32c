namespace Omron.Controls.AutoTune.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using Omron.Common.DataModel;
    using Omron.Common.Resources;
    using Omron.Controls.AutoTune.G5Pages;
    using Omron.Controls.PE4NET;

    /// <summary>
    /// The step-by-step tuning wizard: hosts the tuning pages, shows one at a time and moves
    /// between them with Back and Next as each page's <see cref="AutoTuneStepPage.BackButton"/>
    /// and <see cref="AutoTuneStepPage.NextButton"/> name. The first page chooses the way of
    /// tuning (<see cref="CurrentGroup"/>).
    /// </summary>
    public class StepAutoTuneControl : AutoTuneControl
    {
        private readonly List<AutoTuneStepPage> pages = new List<AutoTuneStepPage>();
        private readonly Stack<string> visited = new Stack<string>();
        private readonly Panel pagePanel;
        private readonly Panel buttonPanel;
        private readonly Button backButton;
        private readonly Button nextButton;
        private AutoTuneStepPage activePage;
        private NavigationGroup currentGroup = NavigationGroup.None;

        public StepAutoTuneControl()
        {
            this.GridProperties = new GridProperty(false, false, true, true, true, true, false, true, false, true, false, false, true, true, true, false, true, false);
            this.pagePanel = new Panel { Dock = DockStyle.Fill, Name = "pagePanel" };
            this.backButton = new Button { Name = "backButton", Dock = DockStyle.Right, Width = 90 };
            this.nextButton = new Button { Name = "nextButton", Dock = DockStyle.Right, Width = 90 };
            this.buttonPanel = new Panel { Dock = DockStyle.Bottom, Height = 32, Padding = new Padding(4), Name = "buttonPanel" };
            this.buttonPanel.Controls.Add(this.backButton);
            this.buttonPanel.Controls.Add(this.nextButton);
            this.backButton.Click += this.BackButtonClick;
            this.nextButton.Click += this.NextButtonClick;
            this.Controls.Add(this.pagePanel);
            this.Controls.Add(this.buttonPanel);
            this.LoadStrings();
        }

        /// <summary>
        /// Occurs when the way of tuning changes.
        /// </summary>
        public event EventHandler CurrentGroupChanged;

        /// <summary>
        /// Gets or sets the id of the page shown; setting an unknown id changes nothing.
        /// </summary>
        public string ActivePage
        {
            get { return this.activePage != null ? this.activePage.Id : string.Empty; }
            set { this.ShowPage(value, true); }
        }

        /// <summary>
        /// Gets or sets the way of tuning the user chose on the first page.
        /// </summary>
        public NavigationGroup CurrentGroup
        {
            get
            {
                return this.currentGroup;
            }

            set
            {
                if (this.currentGroup != value)
                {
                    this.currentGroup = value;
                    var handler = this.CurrentGroupChanged;
                    if (handler != null)
                    {
                        handler(this, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the advanced ways of tuning (automatic with
        /// inertia estimation, manual) are offered besides the simple one.
        /// </summary>
        public bool EnableAdvancedTuning { get; set; }

        /// <summary>
        /// Gets or sets the look of the parameter grids on the pages.
        /// </summary>
        public GridProperty GridProperties { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether an external controller moves the motor, so
        /// that the wizard does not run it itself.
        /// </summary>
        public bool IsExternalMotionController { get; set; }

        public override int Language
        {
            get
            {
                return base.Language;
            }

            set
            {
                base.Language = value;
                foreach (var page in this.pages)
                {
                    page.OnLanguageChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the mechanical system chosen for the simple tuning.
        /// </summary>
        public string SelectedMechanicalSystem { get; set; }

        /// <summary>
        /// Gets the page with the given id, or null.
        /// </summary>
        public AutoTuneStepPage GetPage(string pageId)
        {
            return this.pages.FirstOrDefault(page => page.Id == pageId);
        }

        /// <summary>
        /// Tells whether the host can carry out a request for the given page (a data trace or
        /// FFT opened as a function of its own).
        /// </summary>
        public bool CheckActionIsSupported(string actionId)
        {
            return this.SupportedActions.Contains(actionId)
                || this.SupportedActions.Contains(actionId.Replace("PageName.", "Function."));
        }

        /// <summary>
        /// Creates the tuning pages, gives them the manager and shows the first one.
        /// </summary>
        public void InitializePages()
        {
            this.SelectedMechanicalSystem = this.AutoTuneManager != null ? this.AutoTuneManager.DefaultMechanicalSystem : null;
            this.AddPage(new TuningTypePage());
            this.AddPage(new MechanicalSelectionPage());
            this.AddPage(new ParameterConfiguration());
            this.AddPage(new BehaviorConfiguration());
            this.AddPage(new TuningMonitoringSimple());
            this.AddPage(new FinishSimple());
            this.AddPage(new DataTrace());
            this.AddPage(new FFT());
            if (this.EnableAdvancedTuning)
            {
                this.AddPage(new AutomaticAutoTuneMode());
                this.AddPage(new InertiaEstimation());
                this.AddPage(new RigidityJudgment());
                this.AddPage(new BasicResults());
                this.AddPage(new TuningMonitoring());
                this.AddPage(new ManualAutoTuneMode());
                foreach (var id in new[] { PagesId.PageInertia, PagesId.PageBasicGains, PagesId.PageFunctionList, PagesId.PageFunctionFollowigError, PagesId.PageFunctionLoadVibration, PagesId.PageFunctionResonance, PagesId.PageFunctionExternalDisturbance, PagesId.PageFunctionFriction, PagesId.PageFunctionTwoGains, PagesId.PageFunctionPositionCommand })
                {
                    this.AddPage(new FunctionPage { Id = id });
                }

                this.AddPage(new Finish());
            }

            foreach (var page in this.pages)
            {
                page.Initialize(this.AutoTuneManager);
                page.ApplyGridSettings(this.GridProperties);
            }

            this.ShowPage(PagesId.PageTuningType, true);
        }

        /// <summary>
        /// Prepares a parameter grid of a page for this drive and host.
        /// </summary>
        public void InitParamEdit(PEControl grid)
        {
            grid.Language = this.Language;
            grid.HostApplication = ParentApplication;
            grid.ProgressMonitor = this.Monitor;
            if (this.AutoTuneManager != null)
            {
                grid.Logger = this.AutoTuneManager.Logger;
                grid.Online = this.AutoTuneManager.Device != null && this.AutoTuneManager.Device.IsOnline;
            }

            grid.ParameterChanged -= this.GridParameterChanged;
            grid.ParameterChanged += this.GridParameterChanged;
        }

        /// <summary>
        /// Shows the Back and Next buttons the active page asks for.
        /// </summary>
        public void RefreshButtons()
        {
            this.nextButton.Enabled = this.activePage != null && this.Target(this.activePage.NextButton) != null;
            this.backButton.Enabled = this.activePage != null && this.Target(this.activePage.BackButton) != null;
        }

        /// <summary>
        /// Writes the parameters to the drive, where they are kept over a power cycle.
        /// </summary>
        public void SaveToEeprom()
        {
            if (this.AutoTuneManager == null || this.AutoTuneManager.Device == null)
            {
                return;
            }

            try
            {
                this.AutoTuneManager.Device.ParameterManager.DownloadParameter(this.Monitor);
            }
            catch (Exception ex)
            {
                if (this.AutoTuneManager.Logger != null)
                {
                    this.AutoTuneManager.Logger.LogError("SaveToEeprom", ex.Message, ex);
                }

                MessageBox.Show(this, Resources.Control_AutoTune_resEEPROMError, Resources.Control_AutoTune_resSaveEeprom, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reads the parameters back from the drive.
        /// </summary>
        public void UploadParameters()
        {
            if (this.AutoTuneManager != null && this.AutoTuneManager.Device != null && this.AutoTuneManager.Device.IsOnline)
            {
                this.AutoTuneManager.Device.ParameterManager.UploadParameter(this.Monitor);
            }
        }

        public override bool OnClose()
        {
            foreach (var page in this.pages)
            {
                page.Close();
            }

            return base.OnClose();
        }

        public override void OnOnlineChanged(bool online)
        {
            base.OnOnlineChanged(online);
            this.pages.ForEach(page => page.OnOnlineChanged(online));
        }

        public override void OnParameterChanged(ICollection<ICAParameter> parameters)
        {
            base.OnParameterChanged(parameters);
            this.pages.ForEach(page => page.OnParameterChanged(parameters));
        }

        public override void OnParameterMonitorChanged(ICollection<ICAParameter> parameters)
        {
            base.OnParameterMonitorChanged(parameters);
            this.pages.ForEach(page => page.OnParameterMonitorChanged(parameters));
        }

        public override void OnSettingsLoad(IDictionary<string, object> props)
        {
            this.pages.ForEach(page => page.OnSettingsLoad(props));
        }

        public override void OnSettingsSave(IDictionary<string, object> props)
        {
            this.pages.ForEach(page => page.OnSettingsSave(props));
        }

        /// <summary>
        /// The hidden pages get their windows with the wizard's, so that the tuning threads' events
        /// reach each page on this thread (InvokeRequired) whether it is shown or not.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            foreach (AutoTuneStepPage page in this.pages.Where(page => page != this.activePage))
            {
                page.Visible = true;
                page.Visible = false;
            }
        }

        protected override void LoadStrings()
        {
            this.backButton.Text = "< " + Resources.Controls_Wizard_WizardActionBack;
            this.nextButton.Text = Resources.Control_AutoTune_resNextBtn + " >";
        }

        private void AddPage(AutoTuneStepPage page)
        {
            page.ParentContainer = this;
            page.Dock = DockStyle.Fill;
            page.Visible = false;
            this.pages.Add(page);
            this.pagePanel.Controls.Add(page);
        }

        /// <summary>
        /// The page a navigation button leads to: a dynamic button leads back to the page shown
        /// before, or to the page's default back page.
        /// </summary>
        private AutoTuneStepPage Target(NavButton button)
        {
            if (button == null)
            {
                return null;
            }

            if (button.Isdynamic)
            {
                var previous = this.visited.FirstOrDefault(id => this.activePage == null || id != this.activePage.Id);
                return this.GetPage(previous) ?? this.GetPage(this.activePage.DefaultBackButton.PageName);
            }

            return this.GetPage(button.PageName);
        }

        private void ShowPage(string pageId, bool remember)
        {
            var page = this.GetPage(pageId);
            if (page == null || page == this.activePage)
            {
                return;
            }

            if (this.activePage != null)
            {
                this.activePage.OnSetHidden();
                this.activePage.Visible = false;
                if (remember)
                {
                    this.visited.Push(this.activePage.Id);
                }
            }

            this.activePage = page;
            page.Visible = true;
            page.OnSetActive();
            this.RefreshButtons();
        }

        /// <summary>
        /// A value edited in a page's grid goes to the drive as the pages' own editors send theirs
        /// (<see cref="Utilities.ChangeParameterValue"/>): at once when the drive is online and
        /// automatic download is off, since otherwise the parameter manager sends it.
        /// </summary>
        private void GridParameterChanged(object sender, PE4NET.ParameterChangedEventArgs e)
        {
            var device = this.AutoTuneManager != null ? this.AutoTuneManager.Device : null;
            if (e.Parameter != null && e.Parameter.IsDownloadable && device != null && device.IsOnline && device.ParameterManager != null && !device.ParameterManager.AutoDownload)
            {
                device.ParameterManager.DownloadParameter(new[] { e.Parameter.Index }, null);
            }
        }

        private void NextButtonClick(object sender, EventArgs e)
        {
            if (this.activePage == null)
            {
                return;
            }

            var page = this.activePage;
            page.OnNextPage();
            if (page == this.activePage)
            {
                var target = this.Target(page.NextButton);
                if (target != null)
                {
                    this.ShowPage(target.Id, true);
                }
            }
        }

        private void BackButtonClick(object sender, EventArgs e)
        {
            var target = this.activePage != null ? this.Target(this.activePage.BackButton) : null;
            if (target == null)
            {
                return;
            }

            // Going back forgets the pages after the one returned to.
            while (this.visited.Count > 0 && this.visited.Pop() != target.Id)
            {
            }

            this.ShowPage(target.Id, false);
        }
    }
}
