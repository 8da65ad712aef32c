/*
 * Hosts a step-by-step autotune control inside a WinForms user control and passes the host's
 * events to it: actions, device online state, parameter and monitor changes, and settings.
 * Initialize must run first. It stores the context, creates and configures the hosted control, and
 * wires that control's ActionRequested event back to the host's action manager. Dispose sets
 * duringDispose, and most callbacks return early while it is set, so they do not touch the control
 * as it is being torn down. A ProgressMonitor is created only for NJEditor and Script hosts, and
 * both Close and the status bar's cancel button cancel it through its Canceled flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using Omron.Drives.Views;
using Omron.Common.DataModel;
using Omron.Controls.AutoTune.Controls;
using Omron.Controls;
using Omron.Controls.AutoTune.Common;
using Omron.Common.Resources;

namespace Omron.Drives.Views.AutoTune
{
    public class AutoTuneView : System.Windows.Forms.UserControl, IView, IActionListener, IDeviceListener, IParameterListener, IParameterMonitorListener, ISettingsChangedListener, ISettingsSerializable
    {
        /// <summary>
        /// Hosted control. It stays null until Initialize runs with a non-null context, which is
        /// why most callbacks test it before use.
        /// </summary>
        StepAutoTuneControl autoTuneControl = null;
        /// <summary>
        /// Taken from the context's device in Initialize and handed to the hosted control's
        /// Initialize.
        /// </summary>
        Omron.Common.DataModel.ICAAutoTuneManager tuneManager = null;
        IContext viewContext;

        /// <summary>
        /// Read from the context's "Application" property. It decides whether a progress monitor is
        /// created and whether the NJEditor style and layout are applied.
        /// </summary>
        ApplicationType hostApplication;
        /// <summary>
        /// Stays null unless InitStatusBar creates a ProgressMonitor, so other hosts pass null to
        /// the control's Initialize. Every use casts it with "as" and checks for null.
        /// </summary>
        Omron.Common.DataModel.ICAProgressMonitor monitor = null;
        /// <summary>
        /// True only while Dispose(true) is running. Callbacks check it so that events raised
        /// during disposal do not reach a control that is being disposed.
        /// </summary>
        bool duringDispose = false;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.SaveFileDialog exportFileDialog;

        /// <summary>
        /// Designer-created status bar parts. InitStatusBar hides the bar at startup, and only its
        /// cancel button has a handler in this class.
        /// </summary>
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        protected internal DevExpress.XtraBars.Bar statusBar;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        protected internal DevExpress.XtraBars.BarStaticItem barStatusText;
        protected internal DevExpress.XtraBars.BarEditItem barStatusProgressBar;
        protected internal DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryProgressBar;
        protected internal DevExpress.XtraBars.BarButtonItem barStatusCancelButton;
        private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel1;

        /// <summary>
        /// Creates a new instance of class <see cref="AutoTuneView"/>.
        /// </summary>
        public AutoTuneView()
        {
            // Builds only the designer parts here. The autotune control itself is created later,
            // in Initialize.
            InitializeComponent();
        }

        /// <summary>
        /// Gets the autotune control hosted by this view.
        /// </summary>
        public Omron.Controls.AutoTune.Controls.AutoTuneControl AutoTuneControl
        {
            // Returns the same object as the field, typed as the base control, and null before
            // Initialize.
            get { return autoTuneControl; }
        }

        #region IView Members

        /// <summary>
        /// Gets the caption for this view.
        /// </summary>
        public string Caption
        {
            get { return "AutoTune"; }
        }

        /// <summary>
        /// Gets a unique identifier.
        /// </summary>
        public string Id
        {
            get { return "Omron.Drives.Views.AutoTune"; }
        }

        /// <summary>
        /// Determines how view should respond to the action invocation.
        /// </summary>
        /// <param name="action"></param>
        public void OnActionPerformed(Omron.Drives.Views.IAction action)
        {
            // While disposing, every action is ignored, including Help.
            if (duringDispose) return;
            switch (action.Id)
            {
                case "Edit.Undo":
                    // Runs the host's undo with a null argument. The next line then copies the
                    // action's Enabled state so the control's undo availability matches the host's
                    // after the step.
                    this.viewContext.ActionManager.Execute(this.viewContext.ActionManager.Actions["Edit.Undo"], null);
                    autoTuneControl.CanUndoAction = this.viewContext.ActionManager.Actions["Edit.Undo"].Enabled;
                    break;
                case "Help":
                    // Picks a help topic number from the name of the control's active page. Any
                    // page name not listed here falls back to 35, the same topic used when the
                    // control itself requests "Help".
                    switch (autoTuneControl.ActivePage)
                    {
                        case "PageName.RealTimeTune":
                            this.viewContext.ShowHelp(537);
                            break;
                        case "PageName.MechanicalSelection":
                            this.viewContext.ShowHelp(538);
                            break;
                        case "PageName.TuningConfiguration":
                            this.viewContext.ShowHelp(539);
                            break;
                        case "PageName.BehaviorConfiguration":
                            this.viewContext.ShowHelp(540);
                            break;
                        case "PageName.TuningMonitoringSimple":
                            this.viewContext.ShowHelp(541);
                            break;
                        case "PageName.DataTrace":
                            this.viewContext.ShowHelp(542);
                            break;
                        case "PageName.FinishSimple":
                            this.viewContext.ShowHelp(543);
                            break;
                        case "PageName.TuneModeAutomatic":
                            this.viewContext.ShowHelp(544);
                            break;
                        case "PageName.InertiaEstimation":
                            this.viewContext.ShowHelp(545);
                            break;
                        case "PageName.RigidityJudgment":
                            this.viewContext.ShowHelp(546);
                            break;
                        case "PageName.BasicTuneResults":
                            this.viewContext.ShowHelp(547);
                            break;
                        case "PageName.TuneModeManual":
                            this.viewContext.ShowHelp(548);
                            break;
                        case "PageName.Inertia":
                            this.viewContext.ShowHelp(549);
                            break;
                        case "PageName.BasicGains":
                            this.viewContext.ShowHelp(550);
                            break;
                        case "PageName.Finish":
                            this.viewContext.ShowHelp(551);
                            break;
                        case "PageName.FunctionList":
                            this.viewContext.ShowHelp(552);
                            break;
                        case "PageName.Function.ReduceFE":
                            this.viewContext.ShowHelp(553);
                            break;
                        case "PageName.Function.ReaduceLoadVibration":
                            this.viewContext.ShowHelp(554);
                            break;
                        case "PageName.Function.EliminateResonance":
                            this.viewContext.ShowHelp(555);
                            break;
                        case "PageName.Function.ReduceExternalDisturbance":
                            this.viewContext.ShowHelp(556);
                            break;
                        case "PageName.Function.FrictionAndGravity":
                            this.viewContext.ShowHelp(557);
                            break;
                        case "PageName.Function.TwoGains":
                            this.viewContext.ShowHelp(558);
                            break;
                        case "PageName.Function.PositionCommand":
                            this.viewContext.ShowHelp(559);
                            break;
                        case "PageName.Monitoring":
                            this.viewContext.ShowHelp(560);
                            break;
                        default:
                            this.viewContext.ShowHelp(35);
                            break;
                    }
                    break;
            }
        }
        /// <summary>
        /// Determines how view should respond to changes in device state.
        /// </summary>
        /// <param name="type"></param>
        public void OnDeviceStateChanged(Omron.Common.DataModel.DeviceStateType type)
        {
        }

        /// <summary>
        /// Determines how view should respond to changes in device on-line status.
        /// </summary>
        /// <param name="online"></param>
        public void OnOnlineStatusChanged(bool online)
        {
            // Forwards the online flag only when the control exists and the view is not being
            // disposed.
            if (autoTuneControl != null) if (!duringDispose) autoTuneControl.OnOnlineChanged(online);
        }

        /// <summary>
        /// Determines how view should respond to changes in parameter values.
        /// </summary>
        /// <param name="pars"></param>
        public void OnParameterChanged(ICollection<Omron.Common.DataModel.ICAParameter> pars)
        {
            if (!duringDispose && (autoTuneControl != null))
            {
                autoTuneControl.OnParameterChanged(pars);
                // Parameter writes can change what the host can undo, so the undo state is
                // refreshed here. The ContainsKey test skips this when the host defines no
                // "Edit.Undo" action.
                if (this.viewContext.ActionManager.Actions.ContainsKey("Edit.Undo")) autoTuneControl.CanUndoAction = this.viewContext.ActionManager.Actions["Edit.Undo"].Enabled;
            } 
        }

        /// <summary>
        /// Determines how view should respond to changes in monitor parameter values.
        /// </summary>
        /// <param name="pars"></param>
        public void OnParameterMonitorChanged(ICollection<Omron.Common.DataModel.ICAParameter> pars)
        {
            if (autoTuneControl != null) if (!duringDispose) autoTuneControl.OnParameterMonitorChanged(pars);
        }

        /// <summary>
        /// Determines how view should respond to changes of its attributes.
        /// </summary>
        /// <param name="props"></param>
        public void OnSettingsChanged(IDictionary<string, object> props)
        {
            // Returns before reading any property when there is no control or the view is being
            // disposed.
            if (autoTuneControl == null) return;
            if (duringDispose) return;

            object value;
            if (props.TryGetValue("Drive.Name", out value))
            {
                // Applied before the DataTrace check below, so the document name is still set when
                // that page is absent.
                autoTuneControl.DocumentName = (string)value;
            }

            // The monitor colours and gridlines apply only to the DataTrace page. If GetPage
            // returns nothing of that type, all later keys in props are ignored.
            Omron.Controls.AutoTune.G5Pages.DataTrace dt = autoTuneControl.GetPage("PageName.DataTrace") as Omron.Controls.AutoTune.G5Pages.DataTrace;
            if (dt == null) return;
            if (props.TryGetValue("OptMonitorBackColor", out value))
            {
                // Colours are stored as packed ARGB ints; for example, -1 (0xFFFFFFFF) gives
                // opaque white. A value of another boxed type makes the cast throw.
                dt.PlotAreaBackgroundColor = Color.FromArgb((int) value);
            }

            if (props.TryGetValue("OptMonitorForegroundColor", out value))
            {
                dt.PlotAreaForegroundColor = Color.FromArgb((int) value);
            }

            if (props.TryGetValue("OptMonitorXAxisColor", out value))
            {
                // The X-axis settings drive the vertical gridlines and the Y-axis settings drive
                // the horizontal ones.
                dt.VerticalGridColor = Color.FromArgb((int) value);
            } 

            if (props.TryGetValue("OptMonitorYAxisColor", out value))
            {
                dt.HorizontalGridColor = Color.FromArgb((int) value);
            }

            if (props.TryGetValue("OptMonitorXAxisLines", out value))
            {
                dt.VerticalGridlines = (bool)value;
            }

            if (props.TryGetValue("OptMonitorYAxisLines", out value))
            {
                dt.HorizontalGridlines = (bool)value;
            }

        }

        /// <summary>
        /// Determines how view should respond to a load request.
        /// </summary>
        /// <param name="props"></param>
        public void OnSettingsLoad(IDictionary<string, object> props)
        {
            // Loading is forwarded only when the control exists and the view is not being
            // disposed.
            if (autoTuneControl != null) if (!duringDispose) autoTuneControl.OnSettingsLoad(props);
        }

        /// <summary>
        /// Determines how view should respond to a save request.
        /// </summary>
        /// <param name="props"></param>
        public void OnSettingsSave(IDictionary<string, object> props)
        {
            // Unlike load, this only requires that the control exists; it has no duringDispose
            // check.
            if (autoTuneControl != null) autoTuneControl.OnSettingsSave(props);
        }

        /// <summary>
        /// Determines whether the view is allowed to close.
        /// </summary>
        /// <returns></returns>
        public bool Close()
        {
            // Any running progress job is asked to cancel first. The method returns true when
            // there is no control; otherwise the control's OnClose decides whether the view may
            // close.
            ProgressMonitor m = monitor as ProgressMonitor;
            if (m != null)
            {
                if (m.Working)m.Canceled = true;
            }

            return autoTuneControl == null || autoTuneControl.OnClose();
        }

        /// <summary>
        /// Not in use.
        /// </summary>
        public void Open()
        {
        }

        /// <summary>
        /// Initializes all required properties and nested objects.
        /// </summary>
        /// <param name="context"></param>
        public void Initialize(IContext context)
        {
            // A null context leaves the view empty, and nothing else is created.
            if (context != null)
            {
                // Shows a wait cursor for the whole setup; it is switched back off after the event
                // handler is wired.
                Application.UseWaitCursor = true;
                viewContext = context;
                tuneManager = context.Device.AutoTuneManager;

                autoTuneControl =  new Omron.Controls.AutoTune.Controls.StepAutoTuneControl();

                // hostApplication must be set here, before InitStatusBar, because InitStatusBar
                // reads it to decide whether to create the monitor.
                hostApplication = (ApplicationType)viewContext.Properties["Application"];
                AutoTuneControl.ParentApplication = hostApplication;
                
                autoTuneControl.Language = (int)viewContext.Properties["Language"];

                // Copies every action id the host defines, so the control knows which actions it
                // may request.
                foreach (string actionId in viewContext.ActionManager.Actions.Keys)
                {
                    this.autoTuneControl.SupportedActions.Add(actionId);
                }

                // Must run before autoTuneControl.Initialize below, because it creates the monitor
                // that call receives.
                InitStatusBar();
                LoadStrings();
                autoTuneControl.EnableAdvancedTuning = true;
                InitializeLayoutWithParentApplicationSettings();
                // The control gets the tune manager and monitor first, and only then builds its
                // pages.
                autoTuneControl.Initialize(this.tuneManager, this.monitor);

                autoTuneControl.InitializePages();
                if (this.viewContext.ActionManager.Actions.ContainsKey("Edit.Undo")) autoTuneControl.CanUndoAction = this.viewContext.ActionManager.Actions["Edit.Undo"].Enabled;

                // Applies the current host settings once, including Drive.Name and the DataTrace
                // colours. It runs after InitializePages so that GetPage can find the DataTrace
                // page. The cast requires Properties to be a Dictionary<string, object> instance.
                OnSettingsChanged((Dictionary<string, object>)viewContext.Properties);
                this.Controls.Add(autoTuneControl);
                // Fill docking makes the control take the whole client area left by the bar dock
                // controls.
                autoTuneControl.Dock = System.Windows.Forms.DockStyle.Fill;
                // Requests raised by the control are turned into host actions by
                // AutoTuneControlActionRequested.
                autoTuneControl.ActionRequested += new EventHandler<AutoTuneActionRequestEventArgs>(AutoTuneControlActionRequested);
                Application.UseWaitCursor = false;
                if (hostApplication == ApplicationType.NJEditor)
                {
                    StyleManager.SetApplicationStyle(StyleManager.StyleType.OmronBlue2, this);
                }

            }
        }

        #endregion

        #region Method implementation supporting

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The flag is set before the hosted control is disposed, so callbacks raised
                // during its disposal are skipped. It is cleared again after base.Dispose.
                duringDispose = true;
                if (autoTuneControl != null)
                {
                    autoTuneControl.Dispose();
                }
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
            duringDispose = false;
        }

        #endregion

        private void InitStatusBar()
        {
            // The status bar is always hidden, whatever the host.
            statusBar.Visible = false;
            if (hostApplication == ApplicationType.NJEditor
                || hostApplication == ApplicationType.Script)
            {
                // Only NJEditor and Script hosts get a monitor. For other hosts, the field stays
                // null.
                monitor = new ProgressMonitor(null, this);
            }
        }

        /// <summary>
        /// Marks the monitor as canceled. This does nothing when no monitor was created.
        /// </summary>
        private void OnStatusCancelButtonClick(object sender, ItemClickEventArgs e)
        {
            ProgressMonitor m = monitor as ProgressMonitor;
            if (m != null)
            {
                m.Canceled = true;
            }
        }

        private void LoadStrings()
        {
            // Replaces the designer's placeholder caption with the localized text.
            this.barStatusCancelButton.Caption = Omron.Common.Resources.Resources.Control_AutoTune_resCancel;
        }

        /// <summary>
        /// Maps each request name from the control to a host action. Each request except the help
        /// ones first checks that the host defines the action, so missing actions are silently
        /// skipped. Names not listed here are ignored. "Launch.JogConfiguration" runs
        /// "Function.TestRun", "CloseComponent" runs "CloseFunction.AutoTune", and "Options.Show"
        /// is passed 3 or 5 depending on which request asked for it.
        /// </summary>
        private void AutoTuneControlActionRequested(object sender, AutoTuneActionRequestEventArgs e)
        {
            string action = e.Action;
            switch (action)
            {
                case "ShowOptions":
                    if (viewContext.ActionManager.Actions.ContainsKey("Options.Show"))
                    {
                        viewContext.ActionManager.Execute(viewContext.ActionManager.Actions["Options.Show"], 3);
                    }
                    break;
                case "PageName.DataTrace":
                    if (viewContext.ActionManager.Actions.ContainsKey("Function.DataTrace"))
                    {
                        viewContext.ActionManager.Execute(viewContext.ActionManager.Actions["Function.DataTrace"]);
                    }
                    break;
                case "PageName.FFT":
                    if (viewContext.ActionManager.Actions.ContainsKey("Function.FFT"))
                    {
                        viewContext.ActionManager.Execute(viewContext.ActionManager.Actions["Function.FFT"]);
                    }
                    break;
                case "Function.Monitoring":
                    if (viewContext.ActionManager.Actions.ContainsKey("Function.Monitoring"))
                    {
                        viewContext.ActionManager.Execute(viewContext.ActionManager.Actions["Function.Monitoring"]);
                    }
                    break;
                case "Launch.JogConfiguration":
                    if (viewContext.ActionManager.Actions.ContainsKey("Function.TestRun"))
                    {
                        viewContext.ActionManager.Execute(viewContext.ActionManager.Actions["Function.TestRun"]);
                    }
                    break;
                case "Edit.Undo":
                    if (viewContext.ActionManager.Actions.ContainsKey("Edit.Undo"))
                    {
                        viewContext.ActionManager.Execute(viewContext.ActionManager.Actions["Edit.Undo"], null);
                    }
                    break;
                case "Help":
                    viewContext.ShowHelp(35);
                    break;
                case "CloseComponent":
                    if (viewContext.ActionManager.Actions.ContainsKey("CloseFunction.AutoTune"))
                    {
                        viewContext.ActionManager.Execute(viewContext.ActionManager.Actions["CloseFunction.AutoTune"], null);
                    }
                    break;
                case "DataTrace.ShowMonitoringOptions":
                    if (viewContext.ActionManager.Actions.ContainsKey("Options.Show"))
                    {
                        viewContext.ActionManager.Execute(viewContext.ActionManager.Actions["Options.Show"], 5);
                    }
                    break;
                case "DataTrace.ShowHelp":
                    viewContext.ShowHelp(514);
                    break;
                case "FFT.ShowHelp":
                    viewContext.ShowHelp(534);
                    break;
            }
            return;
        }

        private void InitializeLayoutWithParentApplicationSettings()
        {
            // Reads the host type again from Properties. This is the same key Initialize used to
            // set hostApplication.
            ApplicationType applicationType = (ApplicationType)viewContext.Properties["Application"];
            switch (applicationType)
            {
                case ApplicationType.NJEditor:
                    this.AutoScaleMode = AutoScaleMode.None;
                    // For NJEditor, scaling is turned off and a 1320 by 600 scroll minimum is set.
                    // Together with AutoScroll from the designer, this makes the view scroll
                    // instead of squeezing its pages when it is smaller than that.
                    this.AutoScrollMinSize = new Size(1320, 600);
                    break;
                default:
                    this.AutoScaleMode = AutoScaleMode.Inherit;
                    break;
            }
        }

        /// <summary>
        /// Designer setup of the bar manager. The status items use ids 0 to 2, so MaxItemId is 3.
        /// The manager is bound to this control, the tools bar starts hidden, and the cancel button
        /// is wired to OnStatusCancelButtonClick.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.exportFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.statusBar = new DevExpress.XtraBars.Bar();
            this.barStatusText = new DevExpress.XtraBars.BarStaticItem();
            this.barStatusProgressBar = new DevExpress.XtraBars.BarEditItem();
            this.repositoryProgressBar = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.barStatusCancelButton = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.defaultLookAndFeel1 = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryProgressBar)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1,
            this.statusBar});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barStatusText,
            this.barStatusProgressBar,
            this.barStatusCancelButton});
            this.barManager1.MaxItemId = 3;
            this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryProgressBar});
            this.barManager1.StatusBar = this.statusBar;
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 1;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.Text = "Tools";
            this.bar1.Visible = false;
            // 
            // statusBar
            // 
            this.statusBar.BarName = "Status bar";
            this.statusBar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.statusBar.DockCol = 0;
            this.statusBar.DockRow = 0;
            this.statusBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.statusBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barStatusText),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Width, this.barStatusProgressBar, "", true, true, true, 91),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStatusCancelButton, true)});
            this.statusBar.OptionsBar.AllowQuickCustomization = false;
            this.statusBar.OptionsBar.DrawDragBorder = false;
            this.statusBar.OptionsBar.UseWholeRow = true;
            this.statusBar.Text = "Status bar";
            // 
            // barStatusText
            // 
            this.barStatusText.Caption = "<< State >>";
            this.barStatusText.Id = 0;
            this.barStatusText.Name = "barStatusText";
            this.barStatusText.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barStatusProgressBar
            // 
            this.barStatusProgressBar.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barStatusProgressBar.Caption = "barStatusProgressBar";
            this.barStatusProgressBar.Edit = this.repositoryProgressBar;
            this.barStatusProgressBar.EditHeight = 15;
            this.barStatusProgressBar.EditValue = 20;
            this.barStatusProgressBar.Id = 1;
            this.barStatusProgressBar.Name = "barStatusProgressBar";
            // 
            // repositoryProgressBar
            // 
            this.repositoryProgressBar.EndColor = System.Drawing.SystemColors.HighlightText;
            this.repositoryProgressBar.Name = "repositoryProgressBar";
            // 
            // barStatusCancelButton
            // 
            this.barStatusCancelButton.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barStatusCancelButton.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.barStatusCancelButton.Caption = "<< Cancel >>";
            this.barStatusCancelButton.Id = 2;
            this.barStatusCancelButton.Name = "barStatusCancelButton";
            this.barStatusCancelButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnStatusCancelButtonClick);
            // 
            // defaultLookAndFeel1
            // 
            this.defaultLookAndFeel1.LookAndFeel.SkinName = "Sysmac_Style";
            this.defaultLookAndFeel1.LookAndFeel.UseWindowsXPTheme = true;
            // 
            // AutoTuneView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "AutoTuneView";
            this.Size = new System.Drawing.Size(497, 381);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryProgressBar)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
