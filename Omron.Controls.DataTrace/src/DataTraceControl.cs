/*
 * Hosts a trace-viewing user control that ties a toolbar, a graph view (graphDisplayControl) and a
 * tabbed settings view (configDisplay) to an ICADataTraceManager and a DataTraceController. The
 * constructors build the layout and button images. Initialize then stores the manager and
 * controller, builds a toolbar whose buttons depend on the trace-type flags and the parent
 * application, subscribes to manager, device, parameter and controller-property events, and
 * replays the manager's current state. Manager state changes are marshalled to the UI thread and
 * turned into tab changes and an OperationButtonState for SetButtonState, which sets the buttons
 * and copies their results back into controller properties. Close, ForceClose and Dispose stop the
 * trace, may prompt to save, and unhook the events.
 */
namespace Omron.Controls.DataTrace
{
    using Omron.Common.DataModel;
    using Omron.Common.Resources;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Design;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;
    using System.Xml;

    /// <summary>
    /// DataTraceControl
    /// </summary>
    public partial class DataTraceControl : UserControl
    {
        /// <summary>
        /// Values for the tasks.
        /// </summary>
        private const int ParameterValueForTriggerMulti = 1;

        /// <summary>
        /// Values for the tasks.
        /// </summary>
        private const int ParameterValueForTriggerPos = 2;

        /// <summary>
        /// Values for the tasks.
        /// </summary>
        private const int ParameterValueForTriggerSet = 4;

        /// <summary>
        /// Values for the tasks.
        /// </summary>
        private const int ParameterValueForTriggerLevel = 10;

        /// <summary>
        /// Values for the tasks.
        /// </summary>
        private const int DefaultParameterValueForTrigger = 0;

        /// <summary>
        /// Values for the tasks.
        /// </summary>
        private const int SignalValueForFirstAutotuneParameter = 0;

        /// <summary>
        /// Values for the tasks.
        /// </summary>
        private const int SignalValueForSecondAutotuneParameter = 1;

        /// <summary>
        /// Values for the tasks.
        /// </summary>
        private const int SignalValueForThirdAutotuneParameter = 4;

        /// <summary>
        /// Values for the tasks.
        /// </summary>
        private const int SignalValueForFourthAutotuneParameter = 60;

        /// <summary>
        /// Values for the tasks.
        /// </summary>
        private const string FirstParameterRoleAutotuneName = "DTRACETVAL1";

        /// <summary>
        /// Values for the tasks.
        /// </summary>
        private const string SecondParameterRoleAutotuneName = "DTRACETVAL2";

        /// <summary>
        /// Values for the tasks.
        /// </summary>
        private const string ThirdParameterRoleAutotuneName = "DTRACETVAL3";

        /// <summary>
        /// Values for the tasks.
        /// </summary>
        private const string FourthParameterRoleAutotuneName = "DTRACETVAL4";

        /// <summary>
        /// DataTraceProgress
        /// </summary>
        private DataTraceProgress progressMonitor;

        /// <summary>
        /// Reference to the Printer
        /// </summary>
        private readonly Printer printer;

        /// <summary>
        /// Default settings for the configuration view. InitializeDataDisplays assigns this
        /// instance to configDisplay.Settings and refreshes the view. The ConfigurationProperties
        /// setter only calls configDisplay.UpdateSettings. The final argument, Control+H, matches
        /// the ShowRoCursorsShortcutKey the designer gives configDisplay.
        /// </summary>
        private ConfigurationProperty configProperty = new ConfigurationProperty(
            true,
            false,
            Color.Black,
            Color.LightGray,
            Color.Black,
            new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0),
            BorderStyle.None,
            new Padding(0),
            RightToLeft.No,
            Keys.Control | Keys.H);

        /// <summary>
        /// Default graph appearance. It is applied to graphDisplayControl in the constructor, after
        /// InitializeComponent has set the designer colors. It is applied again in
        /// InitializeDataDisplays and whenever GraphProperties is assigned, so the last call is the
        /// one that takes effect.
        /// </summary>
        private GraphProperty graphProperties = new GraphProperty(
            true,
            Color.Gray,
            true,
            Color.Gray,
            Color.Black,
            Color.White,
            new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0),
            BorderStyle.None,
            new Padding(0));

        /// <summary>
        /// The controller
        /// </summary>
        private DataTraceController controller;

        /// <summary>
        /// The data trace manager
        /// </summary>
        private ICADataTraceManager dataTraceManager;

        /// <summary>
        /// Whether there was an error while loading user settings.
        /// </summary>
        private bool errorWhileLoading = false;

        /// <summary>
        /// Whether the start button is flashing or not.
        /// </summary>
        private bool flashingStartButton = false;

        /// <summary>
        /// Whether the graph has the focus or not.
        /// </summary>
        private bool graphHasFocus;
       
        /// <summary>
        /// The ID of the selected language
        /// </summary>
        private int langId;

        /// <summary>
        /// The trace properties dialog box.
        /// </summary>
        private TracePropertiesDialog tracePropDlg;
        
        /// <summary>
        /// Height of the page in the parent printscreen, to keep the proportions.
        /// </summary>
        private const int PageHeightRatio = 3;

        /// <summary>
        /// Default name for the first column in the report information
        /// </summary>
        private const string DefaultColumName = "Name";

        /// <summary>
        /// Default name for the second column in the report information
        /// </summary>
        private const string DefaultColumValue = "Value";

        /// <summary>
        /// Default value for the labels of the report information
        /// </summary>
        private const string DefaultHeaderText = ".";

        /// <summary>
        /// Private list of language identifiers. Declaration order gives the underlying values,
        /// from English = 0 up to Turkish = 7, each member one higher than the one before it.
        /// </summary>
        private enum LanguageId
        {
            English,
            French,
            Spanish,
            Deustche,
            Italian,
            Japanish,
            Russian,
            Turkish
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataTraceControl" /> class.
        /// </summary>
        public DataTraceControl()
        {
            // Must run first: every later step in both constructors touches controls that
            // InitializeComponent creates, such as btnStart or graphDisplayControl.
            this.InitializeComponent();
            // Only gives the buttons their images. The designer code never adds items to
            // toolStrip1, so the toolbar stays empty until Initialize calls InitializeToolBar.
            this.InitializeToolbarButtons();
            if (this.graphDisplayControl != null)
            {
                // Pushes the default graphProperties onto the freshly created graph, so the graph
                // shows these colors and fonts before any manager is attached.
                this.graphProperties.ApplySettingsToGraph(this.graphDisplayControl);
            }

            // The printer is readonly, so only a constructor can create it. Print, PrintPreview
            // and PrintSetup all use this one instance, and Dispose disposes it when it is not
            // null.
            this.printer = new Printer();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataTraceControl" /> class.
        /// </summary>
        /// <param name="dataManager">The data manager.</param>
        public DataTraceControl(ICADataTraceManager dataManager)
            : this()
        {
            // The chained parameterless constructor has already built the controls. This overload
            // only stores the manager: it subscribes to no events and sets no controller, so
            // Initialize still has to be called before the buttons and views work.
            this.dataTraceManager = dataManager;
        }

        /// <summary>
        /// Occurs when an action request.
        /// </summary>
        public event EventHandler<DataTraceActionRequestEventArgs> ActionRequested;

        /// <summary>
        /// Occurs when a help code request.
        /// </summary>
        public event EventHandler<DisplayHelpEventArgs> HelpButtonPressed;

        /// <summary>
        /// Occurs when the configuration is changed.
        /// </summary>
        public event EventHandler SettingsChanged;

        /// <summary>
        /// Gets or sets the configuration properties.
        /// </summary>
        /// <value>
        /// The configuration properties.
        /// </value>
        [Category("Configuration")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public ConfigurationProperty ConfigurationProperties
        {
            get
            {
                // Returns the stored instance itself, so changes made to its members act on the
                // same object that configDisplay received in InitializeDataDisplays.
                return this.configProperty;
            }

            set
            {
                // Replaces the stored object. configDisplay.Settings is not reassigned here; the
                // view is only asked to refresh.
                this.configProperty = value;
                if (this.configDisplay != null)
                {
                    // Asks the configuration view to re-apply its settings; this is skipped while
                    // configDisplay is still null.
                    this.configDisplay.UpdateSettings();
                }
            }
        }

        /// <summary>
        /// Gets or sets the culture information for this component.
        /// </summary>
        /// <value>
        /// The culture information.
        /// </value>
        [Category("Appearance")]
        [Description("Set the language of the component. Default is English")]
        [RefreshProperties(RefreshProperties.All)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public System.Globalization.CultureInfo Culture
        {
            get
            {
                // Culture lives in a static property of the shared resources class, so it is the
                // same value for every user of those resources, not only this control.
                return Omron.Common.Resources.Resources.Culture;
            }

            set
            {
                // Setting the static culture affects every later resource lookup in the process.
                // LoadStrings runs straight afterwards so this control's tooltips and child views
                // show the new strings at once.
                Omron.Common.Resources.Resources.Culture = value;
                // Reloads every toolbar tooltip and asks both child views to reload their own
                // text.
                this.LoadStrings();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the start button is flashing or not.
        /// </summary>
        /// <value>
        /// <c>true</c> if [flashing start button]; otherwise, <c>false</c>.
        /// </value>
        public bool FlashingStartButton
        {
            get
            {
                return this.flashingStartButton;
            }

            set
            {
                // ConfigureForAutoTune sets this to true and Initialize sets it back to false. The
                // getter only reports the stored flag.
                this.flashingStartButton = value;
                // The flashing state is shown only by swapping btnStart's image; nothing else
                // about the button or its enabled state changes.
                this.btnStart.Image = this.flashingStartButton
                                          ? ImageResources.btnStart_Datatrace
                                          : ImageResources.btnStart;
            }
        }

        /// <summary>
        /// Gets the GraphDisplay control.
        /// </summary>
        /// <value>
        /// The GraphDisplay.
        /// </value>
        [Browsable(false)]
        public GraphDisplay GraphDisplayControl
        {
            get
            {
                // Exposes the designer-created graph so a host can reach it directly; it is not
                // null once the constructor has run.
                return this.graphDisplayControl;
            }
        }

        /// <summary>
        /// Gets or sets the configuration properties.
        /// </summary>
        /// <value>
        /// The configuration properties.
        /// </value>
        [Category("Configuration")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public GraphProperty GraphProperties
        {
            get
            {
                return this.graphProperties;
            }

            set
            {
                // Replaces the stored graph settings; the new object is applied to the graph
                // straight away, and again by InitializeDataDisplays.
                this.graphProperties = value;
                if (this.graphDisplayControl != null)
                {
                    // ApplySettingsToGraph copies the new settings onto graphDisplayControl, so
                    // the change is visible without waiting for Initialize.
                    this.graphProperties.ApplySettingsToGraph(this.graphDisplayControl);
                }
            }
        }

        /// <summary>
        /// Gets or sets the language id.
        /// </summary>
        /// <value>
        /// The language id.
        /// </value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Language
        {
            get
            {
                // Returns only the value last stored by the setter; it starts at zero.
                return this.langId;
            }

            set
            {
                // Stores the id and re-runs LoadStrings, so tooltips and child views pick up the
                // current resource strings.
                this.langId = value;
                this.LoadStrings();
            }
        }

        /// <summary>
        /// Gets the controller.
        /// </summary>
        public DataTraceController Controller
        {
            // Null until Initialize receives both a non-null manager and a non-null controller.
            // Most button handlers and SetButtonState dereference it, so they are only expected to
            // run after Initialize.
            get
            {
                // Returns the controller passed to Initialize.
                return this.controller;
            }
        }

        /// <summary>
        /// Raises the <see cref="SettingsChanged"/> event.
        /// </summary>
        /// <param name="e">An EventArgs</param>
        public void AdviseSettingsChanged(EventArgs e)
        {
            // The delegate is copied to a local so that a subscriber removed between the null
            // check and the call cannot leave a null delegate to be invoked.
            var handler = this.SettingsChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Closes this instance.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if is possible to close; otherwise, <c>false</c>.
        /// </returns>
        public bool Close()
        {
            // Without a manager the two prompts are skipped and the control always goes straight
            // to the disabled state.
            if (this.dataTraceManager != null)
            {
                // IsMonitoring prompts only while the manager is Running. Cancel there returns
                // true and vetoes the close. OK stops the trace and lets the close continue.
                if (this.IsMonitoring())
                {
                    return false;
                }

                // IsDataSaved returns false when the user cancels the save prompt or a chosen save
                // fails. Either way the control stays open with its buttons unchanged.
                if (this.IsDataSaved() == false)
                {
                    return false;
                }
            }

            // Reached only when closing is allowed; Disabled turns off the start, stop, cyclic,
            // save, review and settings buttons. Dispose calls Close and ignores its result.
            this.SetButtonState(OperationButtonState.Disabled);

            return true;
        }

        /// <summary>
        /// Configures for auto tune.
        /// </summary>
        public void ConfigureForAutoTune()
        {
            // Without a manager nothing happens, and the start button does not flash either.
            if (this.dataTraceManager != null)
            {
                // Set before the device check, so the start button flashes even when there is no
                // device and no parameters are changed.
                this.FlashingStartButton = true;

                if (this.dataTraceManager.Device != null)
                {
                    // The parameter sets are looked up by role string: trigger parameters by
                    // "DTRACETRG" and control parameters by "DTRACECTRL".
                    var triggerParameters =
                        this.dataTraceManager.Device.ParameterManager.FindParametersByRole("DTRACETRG");
                    var controlParameters =
                        this.dataTraceManager.Device.ParameterManager.FindParametersByRole("DTRACECTRL");

                    // The controller decides whether the settings may be changed. When it answers
                    // false, the only visible effect of this method is the flashing start button.
                    bool changingFirstCondition = this.Controller.CanChangeSettingValueAutoTune();

                    // Everything below writes new values into device parameters and trace plots,
                    // then refreshes two grids so they display those values.
                    if (changingFirstCondition)
                    {
                        // Each plot in the current capture goes through SetTraceValueForAutoTune.
                        // A plot whose monitored parameter has none of the four DTRACETVAL roles
                        // keeps its signal value.
                        foreach (var plot in this.dataTraceManager.CurrentTraceCapture.Traces)
                        {
                            // The plot's SignalValue is chosen by its monitored parameter's first
                            // matching role.
                            SetTraceValueForAutoTune(plot);
                        }

                        foreach (var triggerParameter in triggerParameters)
                        {
                            // Sets each trigger parameter from its role; a parameter with none of
                            // the listed roles is left unchanged.
                            DataTraceControl.SetTriggerValueForAutoTune(triggerParameter);
                        }

                        foreach (var parameter in controlParameters)
                        {
                            // Only control parameters that carry the "DTRACEG_SAMPLING" role are
                            // changed; the other control parameters are left as they are.
                            if (parameter.Roles.Contains("DTRACEG_SAMPLING"))
                            {
                                // Looked up again for each matching control parameter. The source
                                // of the value is the parameter that carries the
                                // DTRACE_SAMPLING_TUNE_VAL role.
                                var defaultSamplingTuneValue =
                                    this.dataTraceManager.Device.ParameterManager.FindParametersByRole("DTRACE_SAMPLING_TUNE_VAL");

                                // When no parameter has that role the sampling value stays as it
                                // was; when several have it, only the first one's DefaultValue is
                                // used.
                                if (defaultSamplingTuneValue.Count > 0)
                                {
                                    // Copies that parameter's DefaultValue into the sampling
                                    // parameter's current value.
                                    parameter.CurrentValue = defaultSamplingTuneValue.First().DefaultValue;
                                }
                            }
                        }

                        // GetView is cast with "as", so a missing view or a view of another type
                        // gives null and its refresh is skipped.
                        var grid = configDisplay.GetView("TraceSettingsGrid") as GridTraceSettings;
                        if (grid != null)
                        {
                            // Re-reads the parameter values so the trace grid shows the plot
                            // signal values set above.
                            grid.RefreshParameterValues();
                        }

                        // Force update of the 'Settings' grid to add warnings.
                        var triggerGrid = configDisplay.GetView("TriggerSettingsGrid") as GridTriggerSettings;
                        // Same null-tolerant lookup for the trigger grid.
                        if (triggerGrid != null)
                        {
                            // Passes only the trigger parameters that were just rewritten, so the
                            // trigger grid re-checks exactly those.
                            triggerGrid.RefreshParameterValues(triggerParameters);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Forces the close.
        /// </summary>
        /// <param name="trySave">if set to <c>true</c> tries to save.</param>
        public void ForceClose(bool trySave)
        {
            // Unlike Close, this neither asks the user about a running trace nor honors a cancel.
            // The trace is stopped at once whenever a manager exists.
            if (this.dataTraceManager != null)
            {
                // StopTrace is called whatever the current state, so the trace is stopped before
                // any save is offered.
                this.dataTraceManager.StopTrace();
                if (trySave) 
                {
                    // The result is ignored: choosing Cancel, or a failed save, does not keep the
                    // control open.
                    this.IsDataSaved();
                }

                // The buttons are disabled only when a manager exists; without one this method
                // does nothing at all.
                this.SetButtonState(OperationButtonState.Disabled);
            }
        }

        /// <summary>
        /// Initializes the specified data manager.
        /// </summary>
        /// <param name="dataManager">The data manager.</param>
        /// <param name="dataTraceController">The data trace controller.</param>
        public void Initialize(ICADataTraceManager dataManager, DataTraceController dataTraceController)
        {
            // The manager is stored even when the controller is null. In that case nothing else is
            // initialized, and Controller keeps whatever value it had before.
            this.dataTraceManager = dataManager;

            if (this.dataTraceManager != null && dataTraceController != null)
            {
                // The controller must be set first, because InitializeDataDisplays,
                // InitializeToolBar and SetButtonState all read Controller.
                this.controller = dataTraceController;

                // Resets the start button to its normal image in case ConfigureForAutoTune had set
                // it flashing.
                this.FlashingStartButton = false;

                // Gives both views the manager and controller before any state change can reach
                // them.
                this.InitializeDataDisplays();
                // Must come before the event subscriptions: HandleStateTypeSettingUp writes to
                // progressMonitor, which is created here.
                this.InitializeProgressBar();

                // Adds the trace-type-specific buttons, applies the Init button state and
                // subscribes to every controller property.
                this.InitializeToolBar();
                // Runs after the toolbar is built so the newly added buttons and the initialized
                // views all get localized text.
                this.LoadStrings();

                // From here on, every manager state change is routed through
                // DataManagerStateChanged to the UI thread.
                this.dataTraceManager.StateChanged += this.DataManagerStateChanged;
                // Device online changes go to OnOnlineStatusChanged and parameter changes go to
                // UpdateParameter. OnDispose removes these handlers again.
                this.dataTraceManager.Device.PropertyChanged += this.DevicePropertyChanged;
                this.dataTraceManager.Device.ParameterManager.ParameterChanged += this.ParameterManagerParameterChanged;

                // Replays the manager's current state so the control matches a trace that started
                // or finished before Initialize was called.
                this.ApplyManagerState();
            }
        }

        /// <summary>
        /// Called when the online status changes.
        /// </summary>
        /// <param name="online">if set to <c>true</c> it is online.</param>
        public void OnOnlineStatusChanged(bool online)
        {
            // The configuration view is told first, then the buttons are re-evaluated.
            this.configDisplay.OnlineStatusChanged(online);
            // Online and Offline are handled the same way by SetRunButtonsState: start is enabled
            // only when the device reports IsOnline and at least one monitored parameter exists.
            SetButtonState(online ? OperationButtonState.Online : OperationButtonState.Offline);
        }

        /// <summary>
        /// Called when the settings are loaded.
        /// </summary>
        /// <param name="props"> IEnumerable with the settings.</param>
        public void OnSettingsLoad(IDictionary<string, object> props)
        {
            // Each view of configDisplay gets the dictionary in turn. Null views are skipped, and
            // when props is null no view is called at all.
            foreach (var grid in this.configDisplay.Views)
            {
                if (grid != null && props != null)
                {
                    // Each view reads its own entries from the shared dictionary.
                    grid.OnSettingsLoad(props);
                }
            }
        }

        /// <summary>
        /// Called when the settings are saved.
        /// </summary>
        /// <param name="props">IEnumerable with the settings.</param>
        public void OnSettingsSave(IDictionary<string, object> props)
        {
            // Mirror of OnSettingsLoad: each non-null view writes its entries into the same
            // dictionary, and a null props skips them all.
            foreach (var grid in this.configDisplay.Views)
            {
                if (grid != null && props != null)
                {
                    // Views are called in the order of configDisplay.Views; a view writing a key
                    // another view has already written replaces that entry in the dictionary.
                    grid.OnSettingsSave(props);
                }
            }
        }

        /// <summary>
        /// Prints this instance.
        /// </summary>
        public void Print()
        {
            // Print prepares the printer and then hands it, in order, a one-row info table, a
            // graph image and the configuration grids. Only then does BeginPrint start the job.
            this.printer.InitPrint();
            // Uses the controller's device name as the printed title; Controller must not be null
            // here.
            this.printer.Title = this.Controller.DeviceName;

            // The table is only a data carrier for the printer and is never shown on screen. Both
            // columns use "." as their header text.
            DataGridView tableInfo = new DataGridView();
            tableInfo.Columns.Add(DefaultColumName, DefaultHeaderText);
            tableInfo.Columns.Add(DefaultColumValue, DefaultHeaderText);
            tableInfo.AutoResizeColumns();

            // Without a manager the comment row prints an empty description.
            string description = string.Empty;
            if (this.dataTraceManager != null)
            {
                // Reads the description of the current capture; the capture itself is not checked
                // for null.
                description = this.dataTraceManager.CurrentTraceCapture.Description;
            }

            // The single row pairs the localized comment label with the capture description.
            tableInfo.Rows.Add(Omron.Common.Resources.Resources.Control_DataTrace_Comment, description);

            // The localized drive text is passed along with the table to PrintDataGridView.
            this.printer.PrintDataGridView(tableInfo, Omron.Common.Resources.Resources.Control_DataTrace_Drive);
            // The image is rendered to fit the print width and one third of the page height, with
            // integer division. For example, a PageHeight of 1000 gives an image 333 high.
            Image imageToPrint = this.graphDisplayControl.GetImage(this.printer.PrintWidth, this.printer.PageHeight / PageHeightRatio);

            // The image is passed with a null second argument.
            this.printer.PrintImage(imageToPrint, null);

            // Print Grids
            this.configDisplay.PrintGrids(this.printer);

            // Starts the actual print only after everything has been handed to the printer.
            this.printer.BeginPrint();
        }

        /// <summary>
        /// Print Preview.
        /// </summary>
        public void PrintPreview()
        {
            // Same sequence as Print, but begins with InitPrintPreview and ends with
            // BeginPrintingPreview, so the user sees a preview instead of a direct print.
            this.printer.InitPrintPreview();
            // The title again comes from the controller's device name.
            this.printer.Title = this.Controller.DeviceName;
            // Same two-column info table as Print, with "." as the header of both columns.
            DataGridView tableInfo = new DataGridView();
            tableInfo.Columns.Add(DefaultColumName, DefaultHeaderText);
            tableInfo.Columns.Add(DefaultColumValue, DefaultHeaderText);
            tableInfo.AutoResizeColumns();

            string description = string.Empty;
            if (this.dataTraceManager != null)
            {
                // An empty description is used when no manager exists.
                description = this.dataTraceManager.CurrentTraceCapture.Description;
            }

            tableInfo.Rows.Add(Omron.Common.Resources.Resources.Control_DataTrace_Comment, description);

            this.printer.PrintDataGridView(tableInfo, Omron.Common.Resources.Resources.Control_DataTrace_Drive);
            // Same sizing rule as Print: full print width, and page height divided by
            // PageHeightRatio (3) with integer division.
            Image imageToPrint = this.graphDisplayControl.GetImage(this.printer.PrintWidth, this.printer.PageHeight / PageHeightRatio);

            this.printer.PrintImage(imageToPrint, null);

            // Print Grids
            this.configDisplay.PrintGrids(this.printer);

            // Opens the preview only after every part has been handed to the printer.
            this.printer.BeginPrintingPreview();
        }   

        /// <summary>
        /// Prints the setup.
        /// </summary>
        public void PrintSetup()
        {
            // Only shows the printer's setup dialog; nothing is printed here.
            this.printer.SetupPrintDialog();
        }

        /// <summary>
        /// Selects the next panel.
        /// </summary>
        public void SelectNextPanel()
        {
            // graphHasFocus is kept up to date by the graph's Enter and Leave handlers. With only
            // these two panels, the focus simply moves to whichever one does not have it.
            if (this.graphHasFocus)
            {
                // Select and then Focus move keyboard focus into the configuration view.
                this.configDisplay.Select();
                this.configDisplay.Focus();
            }
            else
            {
                // Moves focus to the graph, which raises Enter and sets graphHasFocus to true.
                this.graphDisplayControl.Select();
                this.graphDisplayControl.Focus();
            }
        }

        /// <summary>
        /// Selects the parent panel.
        /// </summary>
        public void SelectParentPanel()
        {
            // Delegates entirely to the configuration view.
            this.configDisplay.SelectParent();
        }

        /// <summary>
        /// Selects the previous panel.
        /// </summary>
        public void SelectPreviousPanel()
        {
            // With two panels, moving to the previous one lands on the same panel as moving to the
            // next one: the focus goes to whichever panel does not have it.
            if (this.graphHasFocus)
            {
                this.configDisplay.Select();
                this.configDisplay.Focus();
            }
            else
            {
                this.graphDisplayControl.Select();
                this.graphDisplayControl.Focus();
            }
        }

        /// <summary>
        /// Updates the parameters.
        /// </summary>
        /// <param name="pars">The parameters.</param>
        public void UpdateParameter(ICollection<ICAParameter> pars)
        {
            // A null collection returns at once, so even the trigger grid refresh below is
            // skipped.
            if (pars == null)
            {
                return;
            }

            // Two flags collect, over the whole collection, whether any parameter touches
            // precision or sampling. The general grid is then refreshed at most once.
            bool changedHigherPrecision = false;
            bool changedSampling = false;

            foreach (var par in pars)
            {
                // Precision counts as changed only when the index is "Pn02" and the parameter also
                // has the HIGHPRE role; either one alone is not enough.
                if (par.Index == "Pn02" && par.Roles.Contains("HIGHPRE"))
                {
                    changedHigherPrecision = true;
                }

                // Sampling counts as changed when the index is SMPTMS or SMPDIST, or the parameter
                // has the sampling tune role. For example, a collection holding only SMPTMS sets
                // changedSampling and refreshes the general grid.
                if ((par.Index == "SMPTMS" || par.Index == "SMPDIST" || par.Roles.Contains("DTRACE_SAMPLING_TUNE_VAL")))
                {
                    changedSampling = true;
                }
            }

            if (changedHigherPrecision || changedSampling)
            {
                // The general settings grid is looked up only when one of the flags is set; a
                // missing or differently typed view is skipped.
                var generalSettinsGrid = this.configDisplay.GetView("GeneralSettingsGrid") as GridGeneralSettings;
                if (generalSettinsGrid != null)
                {
                    // The precision update runs before the value refresh, so the refreshed values
                    // are read under the new precision setting.
                    generalSettinsGrid.UpdateBpPrecisionChange();
                    generalSettinsGrid.RefreshParameterValues();
                }
            }

            // Force update of the 'Settings' grid to add warnings.
            var triggerGrid = this.configDisplay.GetView("TriggerSettingsGrid") as GridTriggerSettings;
            // The trigger grid is refreshed for every non-null collection, whether or not the
            // flags were set.
            if (triggerGrid != null)
            {
                // Receives exactly the parameters that changed.
                triggerGrid.RefreshParameterValues(pars);
            }
        }
        
        /// <summary>
        /// Sets the trace autotune value.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        private static void SetTraceValueForAutoTune(ICATracePlot parameter)
        {
            // The roles are tested in order from the first to the fourth, and the first match
            // wins. A plot whose parameter has both DTRACETVAL2 and DTRACETVAL3 gets
            // SignalValueForSecondAutotuneParameter. MonitoredParameter must not be null.
            if (parameter.MonitoredParameter.Roles.Contains(FirstParameterRoleAutotuneName))
            {
                // Each branch stores the matching private constant as the plot's signal value.
                parameter.SignalValue = SignalValueForFirstAutotuneParameter;
            }
            else if (parameter.MonitoredParameter.Roles.Contains(SecondParameterRoleAutotuneName))
            {
                parameter.SignalValue = SignalValueForSecondAutotuneParameter;
            }
            else if (parameter.MonitoredParameter.Roles.Contains(ThirdParameterRoleAutotuneName))
            {
                parameter.SignalValue = SignalValueForThirdAutotuneParameter;
            }
            else if (parameter.MonitoredParameter.Roles.Contains(FourthParameterRoleAutotuneName))
            {
                parameter.SignalValue = SignalValueForFourthAutotuneParameter;
            }
        }

        /// <summary>
        /// Sets the trigger value for autom tune.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        private static void SetTriggerValueForAutoTune(ICAParameter parameter)
        {
            // First-match chain over the trigger roles, in the order multi, position, set, level,
            // filter, slope. A parameter with none of these roles is left unchanged.
            if (parameter.Roles.Contains("DTRACEG_TRGMULTI"))
            {
                // Each role maps to its own private constant, which is stored as the parameter's
                // current value.
                parameter.CurrentValue = ParameterValueForTriggerMulti;
            }
            else if (parameter.Roles.Contains("DTRACEG_TRGPOS"))
            {
                parameter.CurrentValue = ParameterValueForTriggerPos;
            }
            else if (parameter.Roles.Contains("DTRACEG_TRGSET"))
            {
                parameter.CurrentValue = ParameterValueForTriggerSet;
            }
            else if (parameter.Roles.Contains("DTRACEG_TRGLEVEL"))
            {
                parameter.CurrentValue = ParameterValueForTriggerLevel;
            }
            else if (parameter.Roles.Contains("DTRACEG_TRGFILTER"))
            {
                // Filter and slope both receive DefaultParameterValueForTrigger.
                parameter.CurrentValue = DefaultParameterValueForTrigger;
            }
            else if (parameter.Roles.Contains("DTRACEG_TRGSLOPE"))
            {
                parameter.CurrentValue = DefaultParameterValueForTrigger;
            }
        }

        /// <summary>
        /// Called when [button start click].
        /// </summary>
        /// <returns></returns>
        private bool OnButtonStartClick()
        {
            // We want to show the message.
            bool ret = this.Controller.ShowDeleteMessage(true, true) == CADialogResult.Yes;

            // Only an explicit Yes continues; any other dialog result returns false, and
            // BtnStartClick then restores the FinishedOk button state.
            if (ret)
            {
                // The trigger cursor is set before the trace starts; a missing trigger grid just
                // skips this step.
                var grid = this.configDisplay.GetView("TriggerSettingsGrid") as GridTriggerSettings;
                if (grid != null)
                {
                    grid.SetCursorTrigger();
                }

                // When there is no manager this still returns true, so BtnStartClick leaves the
                // buttons disabled.
                if (this.dataTraceManager != null)
                {
                    // Monitor-enabled traces are switched off (false) before starting;
                    // OnButtonStopClick switches them back on (true) before stopping.
                    this.controller.ShowMonitorEnabledTraces(false);
                    // Buttons are not re-enabled here; that is left to the state change the
                    // manager reports afterwards.
                    this.dataTraceManager.StartTrace();
                }
            }

            return ret;
        }

        /// <summary>
        /// Called when the button Stop is pressed.
        /// </summary>
        private void OnButtonStopClick()
        {
            // Without a manager the stop click only leaves the buttons disabled, as BtnStopClick
            // set them.
            if (this.dataTraceManager != null)
            {
                // Switches monitor-enabled traces back on before the trace is stopped, the reverse
                // of the start path.
                this.controller.ShowMonitorEnabledTraces(true);

                // Re-enabling the buttons is left to the manager's StateChanged handling.
                this.dataTraceManager.StopTrace();
            }
        }

        /// <summary>
        /// Shows the help code.
        /// </summary>
        /// <param name="code">The code.</param>
        private void ShowHelp(int code)
        {
            // The event is raised only when it has a subscriber; otherwise the help request is
            // dropped without notice.
            if (this.HelpButtonPressed != null)
            {
                // The chosen help code reaches the host through DisplayHelpEventArgs.HelpCode.
                this.HelpButtonPressed(this, new DisplayHelpEventArgs() { HelpCode = code });
            }
        }

        /// <summary>
        /// Initializes the data displays.
        /// </summary>
        private void InitializeDataDisplays()
        {
            // The settings are applied before the views are initialized, so the views start with
            // the configured appearance.
            this.graphProperties.ApplySettingsToGraph(this.graphDisplayControl);

            // Gives configDisplay this control's configuration object and then refreshes the view
            // from it.
            this.configDisplay.Settings = this.configProperty;
            this.configDisplay.UpdateSettings();

            // Both views get the same manager and controller; the graph is initialized before the
            // configuration view.
            this.graphDisplayControl.Initialize(this.dataTraceManager, this.Controller);
            // The configuration view gets the same manager and controller as the graph.
            this.configDisplay.Initialize(this.dataTraceManager, this.Controller);
        }

        /// <summary>
        /// Initializes the progress bar.
        /// </summary>
        private void InitializeProgressBar()
        {
            // The manager type depends on the trace-type flags and is wrapped by DataTraceProgress
            // together with the status label.
            IProgressBarManager progressBarManager;
            // RTTProgressManager is used only when the Oscilloscope flag is set and the Capture
            // flag is not. For example, Oscilloscope alone picks RTTProgressManager, while
            // Oscilloscope|Capture falls through to ProgressBarManager.
            if ((this.dataTraceManager.TraceType & ICATraceType.TraceOscilloscope)
                == ICATraceType.TraceOscilloscope 
                && (this.dataTraceManager.TraceType & ICATraceType.TraceCapture)
                != ICATraceType.TraceCapture)
            {
                // Only this variant receives the hidden marquee bar as well as the normal progress
                // bar.
                progressBarManager = new RTTProgressManager(this.progressBar, this.progressBarAnimated);
            }
            else
            {
                // Every other trace type uses just the normal progress bar.
                progressBarManager = new ProgressBarManager(this.progressBar);
            }

            // The status label is shared: ChangeState also writes state messages into it.
            this.progressMonitor = new DataTraceProgress(progressBarManager, this.lblStatusText);

            // Progress is driven by the manager's task monitor from now on. OnDispose disposes
            // this object.
            this.progressMonitor.Initialize(this.dataTraceManager.TaskMonitor);
        }

        /// <summary>
        /// Occurs when the value of the cursors button is changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void BtnCursorsCheckedChanged(object sender, EventArgs e)
        {
            // This single button drives both cursor directions together, and it appears only on
            // the FFT toolbar. The controller property is written first, then both cursor sets are
            // shown or hidden.
            this.Controller.Properties["Cursors"].Activated = btnCursors.Checked;
            this.graphDisplayControl.ShowVerticalCursors(btnCursors.Checked);
            this.graphDisplayControl.ShowHorizontalCursors(btnCursors.Checked);

            // Checking brings the cursor settings tab to the front; unchecking leaves the tab
            // selection as it is.
            if (btnCursors.Checked)
            {
                this.configDisplay.ChangeTabState(TabCtrlConfig.Select, "CursorSettingsGrid");
            }
        }

        /// <summary>
        /// Occurs when the value of the cutoff button is changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void BtnCutoffCheckedChanged(object sender, EventArgs e)
        {
            // The graph is updated before the controller property, so a property listener sees the
            // graph already changed.
            graphDisplayControl.ShowCutoffPoint(btnCutoff.Checked);
            // Stores the new state in the controller's CutoffPoint property.
            this.Controller.Properties["CutoffPoint"].Activated = btnCutoff.Checked;
        }

        /// <summary>
        /// Occurs when the value of the cyclic button is changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void BtnCyclicCheckedChanged(object sender, EventArgs e)
        {
            // The cyclic flag is written straight to the manager. SetRunButtonsState later copies
            // the manager value back into the button.
            if (this.dataTraceManager != null)
            {
                this.dataTraceManager.Cyclic = btnCyclic.Checked;
            }
        }

        /// <summary>
        /// Occurs when the export button is pressed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void BtnExportCsvClick(object sender, EventArgs e)
        {
            // Export is done entirely by the controller.
            this.Controller.ExportTraceData();
        }

        /// <summary>
        /// Occurs when the help button is pressed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void BtnHelpClick(object sender, EventArgs e)
        {
            // The parameterless overload picks the help code from the trace type.
            this.ShowHelp();
        }

        /// <summary>
        /// Occurs when the value of the horizontal cursor button is changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void BtnHorizontalCursorCheckedChanged(object sender, EventArgs e)
        {
            // Only the horizontal cursors are toggled; the vertical ones are left as they are.
            this.Controller.Properties["HorizontalCursor"].Activated = btnHorizontalCursor.Checked;
            this.graphDisplayControl.ShowHorizontalCursors(btnHorizontalCursor.Checked);

            // As with the other cursor buttons, checking selects the cursor settings tab.
            if (btnHorizontalCursor.Checked)
            {
                this.configDisplay.ChangeTabState(TabCtrlConfig.Select, "CursorSettingsGrid");
            }
        }

        /// <summary>
        /// Called when the button Justify Cursor is pressed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void BtnJustifyCursorCheckedChanged(object sender, EventArgs e)
        {
            // The TriggerPoint property follows the button in both directions.
            this.Controller.Properties["TriggerPoint"].Activated = btnTriggerCursor.Checked;
            if (btnTriggerCursor.Checked)
            {
                // When checking, the parallel status is updated before both cursor properties are
                // activated and the cursor is fixed on the controller's trigger position and
                // trace.
                this.controller.UpdateParallelStatus();
                // Both cursor properties are activated so the cursors exist when the graph fixes
                // them on the trigger position.
                this.controller.Properties["VerticalCursor"].Activated = true;
                this.controller.Properties["HorizontalCursor"].Activated = true;

                this.graphDisplayControl.FixCursorOnPosition(
                                                this.Controller.TriggerPosition,
                                                this.Controller.TriggerTrace);
            }
            else
            {
                // When unchecking, the fix is released first and only then is the parallel status
                // updated.
                this.graphDisplayControl.DisableFixOnPosition();
                this.controller.UpdateParallelStatus();
            }
        }

        /// <summary>
        /// Occurs when the load settings button is pressed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void BtnLoadSettingsClick(object sender, EventArgs e)
        {
            // Runs the whole load flow: file dialog, schema validation and applying the settings.
            this.OnLoadSettings();
        }

        /// <summary>
        /// Occurs when the options button is pressed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void BtnOptionsClick(object sender, EventArgs e)
        {
            // ActionRequested is always raised first, with the name "ShowMonitoringOptions".
            this.InvokeActionRequested(new DataTraceActionRequestEventArgs("ShowMonitoringOptions"));

            // The built-in options dialog is shown only when the parent application is not
            // PmacPLCopen.
            if (Controller.ParentApplication != ApplicationType.PmacPLCopen)
            {
                this.ShowConfigurationOptions();
            }
        }

        /// <summary>
        /// Occurs when the value of the pan button is pressed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void BtnPanCheckedChanged(object sender, EventArgs e)
        {
            // When pan is switched on, the zoom buttons are cleared first. Each one that actually
            // flips to unchecked runs its handler, which calls DisableInteraction. EnablePan must
            // come after ResetZooms, or those calls would cancel the pan mode.
            if (btnPan.Checked)
            {
                this.ResetZooms();
                this.graphDisplayControl.EnablePan();
            }
            else
            {
                // Unchecking pan ends any graph interaction.
                this.graphDisplayControl.DisableInteraction();
            }
        }

        /// <summary>
        /// Resets the zooms.
        /// </summary>
        private void ResetZooms()
        {
            // Setting Checked raises CheckedChanged only for buttons that were checked, and those
            // handlers call DisableInteraction on the graph.
            btnZoomInY.Checked = false;
            btnZoomInX.Checked = false;
            btnZoomBox.Checked = false;
        }

        /// <summary>
        /// Occurs when the value of the parallel cursor button is changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void BtnParallelCursorCheckedChanged(object sender, EventArgs e)
        {
            // The button drives the graph directly; the controller's ParallelCursors property is
            // only updated later, by SetButtonState.
            if (btnParallelCursor.Checked)
            {
                this.graphDisplayControl.EnableCursorsParallel();
            }
            else
            {
                this.graphDisplayControl.DisableCursorsParallel();
            }
        }

        /// <summary>
        /// Occurs when the properties button is pressed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void BtnPropertiesClick(object sender, EventArgs e)
        {
            // A new dialog is built on every click and shown modally with the current manager and
            // controller.
            this.tracePropDlg = new TracePropertiesDialog();
            this.tracePropDlg.Initialize(this.dataTraceManager, this.Controller);
            this.tracePropDlg.ShowDialog();
        }

        /// <summary>
        /// Occurs when the value of the reference button is changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void BtnRefCheckedChanged(object sender, EventArgs e)
        {
            // The whole effect depends on the trace-type flags; see
            // ChangeSavedTraceCapturesVisibility.
            this.ChangeSavedTraceCapturesVisibility(this.btnRef.Checked);
        }

        /// <summary>
        /// Occurs when the save button is pressed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void BtnSaveClick(object sender, EventArgs e)
        {
            // A successful save gives SaveOff and a failed one SaveOn. Neither state is handled by
            // the start/stop or review switches, so in practice only btnSave's enabled state and
            // btnCyclic change.
            this.SetButtonState(this.SaveTrace() ? OperationButtonState.SaveOff : OperationButtonState.SaveOn);
        }

        /// <summary>
        /// Occurs when the save settings button is pressed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void BtnSaveSettingsClick(object sender, EventArgs e)
        {
            // Runs the whole save flow: file dialog, overwrite prompt and writing the file.
            this.OnSaveSettings();
        }

        /// <summary>
        /// Occurs when the start button is pressed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void BtnStartClick(object sender, EventArgs e)
        {
            // Everything is disabled before the confirmation dialog, so start cannot be clicked
            // again while it is open.
            this.SetButtonState(OperationButtonState.Disabled);
            // When the user declines, FinishedOk re-enables start, provided the device is online
            // and at least one parameter is monitored.
            if (!this.OnButtonStartClick())
            {
                this.SetButtonState(OperationButtonState.FinishedOk);
            }
        }

        /// <summary>
        /// Occurs when the stop button is pressed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void BtnStopClick(object sender, EventArgs e)
        {
            // Disabled first, so the buttons stay off until the manager reports its next state.
            this.SetButtonState(OperationButtonState.Disabled);
            // Switches monitor-enabled traces back on and stops the trace when a manager exists.
            this.OnButtonStopClick();
        }

        /// <summary>
        /// Occurs when the button 'To Ref' is pressed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void BtnToRefClick(object sender, EventArgs e)
        {
            // The reference properties change only when the controller saves the capture
            // successfully.
            if (this.Controller.SaveTraceCapture())
            {
                // Reference is both enabled and activated, and Cursors is deactivated, so the
                // saved reference is shown without the cursors.
                this.Controller.Properties["Reference"].Enabled = true;
                this.Controller.Properties["Reference"].Activated = true;
                this.Controller.Properties["Cursors"].Activated = false;
            }
        }

        /// <summary>
        /// Occurs when the value of the vertical cursor button is changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void BtnVerticalCursorCheckedChanged(object sender, EventArgs e)
        {
            // Vertical counterpart of the horizontal cursor handler: property first, then the
            // graph, then the tab.
            this.Controller.Properties["VerticalCursor"].Activated = btnVerticalCursor.Checked;
            this.graphDisplayControl.ShowVerticalCursors(btnVerticalCursor.Checked);

            if (btnVerticalCursor.Checked)
            {
                this.configDisplay.ChangeTabState(TabCtrlConfig.Select, "CursorSettingsGrid");
            }
        }

        /// <summary>
        /// Occurs when the value of the zoom box button is changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void BtnZoomBoxCheckedChanged(object sender, EventArgs e)
        {
            // Checking the zoom box clears the other interactive modes first; their handlers call
            // DisableInteraction. Because EnableZoomSelection runs last, the zoom box mode is the
            // one left active.
            if (btnZoomBox.Checked)
            {
                btnZoomInY.Checked = false;
                btnZoomInX.Checked = false;
                btnPan.Checked = false;
                this.graphDisplayControl.EnableZoomSelection();
            }
            else
            {
                // Unchecking, including when another mode clears this button, only disables
                // interaction; whichever mode caused the clearing re-enables its own interaction
                // afterwards.
                this.graphDisplayControl.DisableInteraction();
            }
        }

        /// <summary>
        /// Occurs when the value of the zoom X IN button is changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void BtnZoomInXCheckedChanged(object sender, EventArgs e)
        {
            // Same exclusive pattern: Y zoom, box zoom and pan are cleared before X zoom is
            // enabled, so the last call wins.
            if (btnZoomInX.Checked)
            {
                this.btnZoomInY.Checked = false;
                this.btnZoomBox.Checked = false;
                this.btnPan.Checked = false;
                this.graphDisplayControl.EnableZoomInX();
            }
            else
            {
                // Runs when the user unchecks the button or when another mode clears it.
                this.graphDisplayControl.DisableInteraction();
            }
        }

        /// <summary>
        /// Occurs when the value of the zoom Y IN button is changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void BtnZoomInYCheckedChanged(object sender, EventArgs e)
        {
            // Mirror of the X zoom handler for the Y axis.
            if (btnZoomInY.Checked)
            { 
                this.btnZoomInX.Checked = false;
                this.btnZoomBox.Checked = false;
                this.btnPan.Checked = false;
                this.graphDisplayControl.EnableZoomInY();
            }
            else
            {
                this.graphDisplayControl.DisableInteraction();
            }
        }

        /// <summary>
        /// Occurs when the value of the zoom justify X button is changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void BtnZoomJustifyXClick(object sender, EventArgs e)
        {
            // The justify and zoom-out buttons are one-shot actions. They first clear every
            // checkable zoom mode and pan, then act on the graph.
            this.ResetZooms();
            this.btnPan.Checked = false;
            this.graphDisplayControl.DoJustifyX();
        }

        /// <summary>
        /// Occurs when the value of the zoom justify Y button is changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void BtnZoomJustifyYClick(object sender, EventArgs e)
        {
            // Same clearing as the X variant before justifying the Y axis.
            this.ResetZooms();
            this.btnPan.Checked = false;
            this.graphDisplayControl.DoJustifyY();
        }

        /// <summary>
        /// Occurs when the value of the zoom X OUT button is changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void BtnZoomOutXClick(object sender, EventArgs e)
        {
            // Same clearing before zooming the X axis out.
            this.ResetZooms();
            this.btnPan.Checked = false;
            this.graphDisplayControl.DoZoomOutX();
        }

        /// <summary>
        /// Occurs when the value of the zoom Y OUT button is changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void BtnZoomOutYClick(object sender, EventArgs e)
        {
            // Same clearing before zooming the Y axis out.
            this.ResetZooms();
            this.btnPan.Checked = false;
            this.graphDisplayControl.DoZoomOutY();
        }

        /// <summary>
        /// Changes the saved trace captures visibility.
        /// </summary>
        /// <param name="show">if set to <c>true</c> [show].</param>
        private void ChangeSavedTraceCapturesVisibility(bool show)
        {
            // Without a manager nothing changes, not even the Reference property.
            if (this.dataTraceManager == null)
            {
                return;
            }

            // A trace that is both Capture and Oscilloscope returns here, leaving the graph, the
            // tabs and the Reference property untouched.
            if ((this.dataTraceManager.TraceType & ICATraceType.TraceCapture) == ICATraceType.TraceCapture
                && (this.dataTraceManager.TraceType & ICATraceType.TraceOscilloscope)
                == ICATraceType.TraceOscilloscope)
            {
                return;
            }

            // Applies only to FFT traces that have at least one stored capture.
            if ((this.dataTraceManager.TraceType & ICATraceType.TraceFft) == ICATraceType.TraceFft
                && this.dataTraceManager.TraceCaptureCollection.Count > 0)
            {
                foreach (var traceCapture in this.dataTraceManager.TraceCaptureCollection)
                {
                    // Selection is decided per capture, from whether any of its traces is already
                    // selected.
                    bool isAnySelected = traceCapture.Traces.Any(trace => trace.Style.IsSelected);
                    // Hiding deselects every trace. Showing selects all traces only of captures
                    // with nothing selected. For example, with show true, a capture with traces
                    // [selected, unselected] stays as it is, while [unselected, unselected]
                    // becomes fully selected.
                    if ((show && !isAnySelected) || !show)
                    {
                        foreach (var trace in traceCapture.Traces)
                        {
                            trace.Style.IsSelected = show;
                        }
                    }
                }
            }

            // History traces also show or hide the history tab and the graph's saved captures.
            if ((this.dataTraceManager.TraceType & ICATraceType.TraceHistory) == ICATraceType.TraceHistory)
            {
                this.configDisplay.ChangeTabState(show ? TabCtrlConfig.Show : TabCtrlConfig.Hide, "HistorySettingsGrid");
                this.graphDisplayControl.ChangeSavedTraceCapturesVisibility(show);
            }

            // The cursor grid shows or hides its history elements for every trace type that
            // reaches this point.
            var cursorsGrid = this.configDisplay.GetView("CursorSettingsGrid") as GridCursorSettings;
            if (cursorsGrid != null)
            {
                cursorsGrid.ShowHistoryElements(show);
            }

            // Mirrors show into the Reference property. If that raises PropertyChanged,
            // ControllerPropertyChanged writes the same value back to btnRef.Checked, which does
            // not raise CheckedChanged again because the value is unchanged.
            this.Controller.Properties["Reference"].Activated = show;
        }

        /// <summary>
        /// Changes the state.
        /// </summary>
        /// <param name="e">The <see cref="Omron.Common.DataModel.StateChangedEventArgs"/> instance containing the event data.</param>
        private void ChangeState(Omron.Common.DataModel.StateChangedEventArgs e)
        {
            // An empty or null message keeps the label's current text.
            if (!string.IsNullOrEmpty(e.Message))
            {
                // A non-empty message replaces the status text before the state is handled.
                this.lblStatusText.Text = e.Message;
            }

            // Only these four states change tabs or buttons; any other state value only updates
            // the label.
            switch (e.State)
            {
                case Omron.Common.DataModel.StateType.Init:
                    this.HandleStateTypeInit();
                    break;

                case Omron.Common.DataModel.StateType.Running:
                    this.HandleStateTypeRunning();
                    break;

                case Omron.Common.DataModel.StateType.SettingUp:
                    this.HandleStateTypeSettingUp();
                    break;

                case Omron.Common.DataModel.StateType.FinishedOk:
                    this.HandleStateTypeFinishedOk();
                    break;
            }
        }

        /// <summary>
        /// A finished trace enables all six tabs, allows the delete-graph message, and puts the
        /// graph into review mode.
        /// </summary>
        private void HandleStateTypeFinishedOk()
        {
            this.configDisplay.ChangeTabState(TabCtrlConfig.Enable, "TraceSettingsGrid");
            this.configDisplay.ChangeTabState(TabCtrlConfig.Enable, "GeneralSettingsGrid");
            this.configDisplay.ChangeTabState(TabCtrlConfig.Enable, "TriggerSettingsGrid");
            this.configDisplay.ChangeTabState(TabCtrlConfig.Enable, "CursorSettingsGrid");
            this.configDisplay.ChangeTabState(TabCtrlConfig.Enable, "ConfigSettingsGrid");
            this.configDisplay.ChangeTabState(TabCtrlConfig.Enable, "HistorySettingsGrid");

            // History traces also bring the cursor tab to the front.
            if ((this.dataTraceManager.TraceType & ICATraceType.TraceHistory) > 0)
            {
                this.configDisplay.ChangeTabState(TabCtrlConfig.Select, "CursorSettingsGrid");
            }

            // From now on, starting again goes through the controller's delete prompt.
            this.Controller.ShowDeleteGraphMessage = true;
            // Capture traces go to Review, which keeps start and stop disabled. All other traces
            // go to FinishedOk, which enables start when the device is online and monitored
            // parameters exist, and also enables save.
            this.SetButtonState((this.dataTraceManager.TraceType & ICATraceType.TraceCapture) == 0
                                     ? OperationButtonState.FinishedOk
                                     : OperationButtonState.Review);
            // Review mode is switched on for both outcomes.
            this.graphDisplayControl.SetReviewMode(true);
        }

        /// <summary>
        /// Setting up resets the progress and disables only the cursor tab; the other five tabs are
        /// enabled.
        /// </summary>
        private void HandleStateTypeSettingUp()
        {
            // Clears the previous run's progress and its task name.
            this.progressBar.Value = 0;
            this.progressMonitor.CurrentTask = string.Empty;

            this.configDisplay.ChangeTabState(TabCtrlConfig.Enable, "TraceSettingsGrid");
            this.configDisplay.ChangeTabState(TabCtrlConfig.Enable, "GeneralSettingsGrid");
            this.configDisplay.ChangeTabState(TabCtrlConfig.Enable, "TriggerSettingsGrid");
            this.configDisplay.ChangeTabState(TabCtrlConfig.Disable, "CursorSettingsGrid");
            this.configDisplay.ChangeTabState(TabCtrlConfig.Enable, "ConfigSettingsGrid");
            this.configDisplay.ChangeTabState(TabCtrlConfig.Enable, "HistorySettingsGrid");

            // When there is no device, the tabs change but the buttons keep their state.
            if (this.dataTraceManager.Device != null)
            {
                if (this.dataTraceManager.Device.IsOnline)
                {
                    // Stop and then Init are applied in this order. Init runs last, so its results
                    // remain: review buttons off, settings buttons on, and start enabled when at
                    // least one parameter is monitored.
                    this.SetButtonState(OperationButtonState.Stop);
                    this.SetButtonState(OperationButtonState.Init);
                }
                else
                {
                    // Offline leaves start disabled, because the device is not online.
                    this.SetButtonState(OperationButtonState.Offline);
                }
            }
        }

        /// <summary>
        /// Running disables tabs depending on the trace type, switches the buttons to Run and turns
        /// review mode off.
        /// </summary>
        private void HandleStateTypeRunning()
        {
            // History or FFT disables all six tabs. A type with both History and Oscilloscope also
            // takes this branch, because it is tested first.
            if ((this.dataTraceManager.TraceType & ICATraceType.TraceHistory) > 0
                || (this.dataTraceManager.TraceType & ICATraceType.TraceFft) > 0)
            {
                this.configDisplay.ChangeTabState(TabCtrlConfig.Disable, "TraceSettingsGrid");
                this.configDisplay.ChangeTabState(TabCtrlConfig.Disable, "GeneralSettingsGrid");
                this.configDisplay.ChangeTabState(TabCtrlConfig.Disable, "TriggerSettingsGrid");
                this.configDisplay.ChangeTabState(TabCtrlConfig.Disable, "CursorSettingsGrid");
                this.configDisplay.ChangeTabState(TabCtrlConfig.Disable, "ConfigSettingsGrid");
                this.configDisplay.ChangeTabState(TabCtrlConfig.Disable, "HistorySettingsGrid");
            }
            else if ((this.dataTraceManager.TraceType & ICATraceType.TraceOscilloscope) != 0)
            {
                this.configDisplay.ChangeTabState(TabCtrlConfig.Disable, "TriggerSettingsGrid");
                this.configDisplay.ChangeTabState(TabCtrlConfig.Disable, "CursorSettingsGrid");
            }

            // Run enables only stop, and turns off the cyclic, review and settings buttons.
            this.SetButtonState(OperationButtonState.Run);
            // Review mode is turned off while data is arriving.
            this.graphDisplayControl.SetReviewMode(false);
        }

        /// <summary>
        /// Init changes only the tabs. The buttons are set elsewhere, for example by
        /// InitializeToolBar.
        /// </summary>
        private void HandleStateTypeInit()
        {
            this.configDisplay.ChangeTabState(TabCtrlConfig.Enable, "TraceSettingsGrid");
            this.configDisplay.ChangeTabState(TabCtrlConfig.Enable, "GeneralSettingsGrid");
            this.configDisplay.ChangeTabState(TabCtrlConfig.Enable, "TriggerSettingsGrid");
            this.configDisplay.ChangeTabState(TabCtrlConfig.Disable, "CursorSettingsGrid");
            this.configDisplay.ChangeTabState(TabCtrlConfig.Enable, "ConfigSettingsGrid");
            this.configDisplay.ChangeTabState(TabCtrlConfig.Enable, "HistorySettingsGrid");
        }

        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.ComponentModel.PropertyChangedEventArgs" /> instance containing the event data.</param>
        private void ControllerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only PropertyValue senders are handled. PropertyName picks the toolbar button, and
            // the property's Enabled and Activated values are copied onto it.
            var prop = sender as PropertyValue;
            if (prop != null)
            {
                switch (prop.PropertyName)
                {
                    case "StartButton":
                        // Only the start button's enabled state follows this property.
                        this.btnStart.Enabled = prop.Enabled;
                        break;

                    case "Reference":
                        this.btnRef.Enabled = prop.Enabled;
                        this.btnRef.Checked = prop.Activated;
                        break;

                    case "CutoffPoint":
                        this.btnCutoff.Enabled = prop.Enabled;
                        this.btnCutoff.Checked = prop.Activated;
                        break;

                    case "ParallelCursors":
                        // The button's checked state follows Activated only while the property is
                        // enabled.
                        if (prop.Enabled)
                        {
                            this.btnParallelCursor.Enabled = true;
                            this.btnParallelCursor.Checked = prop.Activated;
                        }
                        else
                        {
                            // Unchecking happens before disabling. When the button was checked,
                            // its CheckedChanged handler runs and calls DisableCursorsParallel on
                            // the graph.
                            this.btnParallelCursor.Checked = false;
                            this.btnParallelCursor.Enabled = false;
                        }

                        break;

                    case "Cursors":
                        // FFT traces use the single combined cursors button, including its checked
                        // state.
                        if ((this.dataTraceManager.TraceType & ICATraceType.TraceFft) > 0)
                        {
                            this.btnCursors.Enabled = prop.Enabled;
                            this.btnCursors.Checked = prop.Activated;
                        }
                        else
                        {
                            // Other traces copy only Enabled onto the two separate cursor buttons;
                            // their checked states come from the VerticalCursor and
                            // HorizontalCursor cases.
                            this.btnVerticalCursor.Enabled = prop.Enabled;
                            this.btnHorizontalCursor.Enabled = prop.Enabled;
                        }

                        break;

                    case "RequireSave":
                        // For SaveOn btnSave ends up enabled, and for SaveOff disabled. The
                        // RequireSave value that SetButtonState writes back therefore equals
                        // prop.Enabled.
                        this.SetButtonState(prop.Enabled ? OperationButtonState.SaveOn : OperationButtonState.SaveOff);
                        break;

                    case "VerticalCursor":
                        // FFT traces have no separate vertical button, so the property is ignored
                        // for them.
                        if ((this.dataTraceManager.TraceType & ICATraceType.TraceFft) == 0)
                        {
                            this.btnVerticalCursor.Checked = prop.Activated;
                        }

                        break;

                    case "HorizontalCursor":
                        // Same FFT exclusion as for the vertical cursor.
                        if ((this.dataTraceManager.TraceType & ICATraceType.TraceFft) == 0)
                        {
                            this.btnHorizontalCursor.Checked = prop.Activated;
                        }

                        break;

                    case "ReviewOperations":
                        // Applies the review enabled state directly, without a full
                        // SetButtonState.
                        this.SetReviewOperationsEnabled(prop.Enabled);
                        break;
                }
            }
        }

        /// <summary>
        /// Changes the status depending on the Data Trace Manager.
        /// </summary>
        /// <param name="sender">Notified Object</param>
        /// <param name="e">Arguments.</param>
        private void DataManagerStateChanged(object sender, Omron.Common.DataModel.StateChangedEventArgs e)
        {
            // Events arriving when no manager is stored are ignored.
            if (this.dataTraceManager == null)
            {
                return;
            }

            // The manager may raise StateChanged on another thread. Invoke runs ChangeState on the
            // UI thread and waits until it has finished.
            if (this.InvokeRequired)
            {
                this.Invoke(new OnDataTraceState(this.ChangeState), new object[] { e });
            }
            else
            {
                this.ChangeState(e);
            }
        }

        private void DevicePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the IsOnline property is acted on; other device property changes are ignored.
            if (e.PropertyName == "IsOnline")
            {
                // The online state is read again from the device rather than taken from the event
                // arguments.
                this.OnOnlineStatusChanged(this.dataTraceManager.Device.IsOnline);
            }
        }

        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void GraphDisplayControlEnter(object sender, EventArgs e)
        {
            // Together with the Leave handler, this flag tells SelectNextPanel and
            // SelectPreviousPanel which panel has the focus.
            this.graphHasFocus = true;
        }

        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void GraphDisplayControlLeave(object sender, EventArgs e)
        {
            // Cleared when focus leaves the graph.
            this.graphHasFocus = false;
        }

        /// <summary>
        /// Initializes the tool bar.
        /// </summary>
        private void InitializeToolBar()
        {
            // Each set flag appends its own button list, so a type that carries several of these
            // flags runs several AddRange calls. A type with none of them, or no manager, adds
            // nothing.
            var traceType = ICATraceType.TraceNone;
            if (this.dataTraceManager != null)
            {
                traceType = this.dataTraceManager.TraceType;

                // The FFT button set is added first.
                if ((traceType & ICATraceType.TraceFft) != 0)
                {
                    this.InitializeToolbarFft();
                }

                // History traces add the data-trace button set.
                if ((this.dataTraceManager.TraceType & ICATraceType.TraceHistory) != 0)
                {
                    this.InitializeToolbarDataTrace();
                }

                // Oscilloscope traces add the RTT button set.
                if ((this.dataTraceManager.TraceType & ICATraceType.TraceOscilloscope) != 0)
                {
                    this.InitializeToolbarRtt();
                }
            }

            // Applied whatever the trace type. It needs Controller to be set, which Initialize
            // guarantees.
            SetButtonState(OperationButtonState.Init);

            if (this.Controller != null)
            {
                // Every controller property is watched. ControllerPropertyChanged then picks the
                // button by PropertyName, and properties without a matching case are ignored.
                foreach (KeyValuePair<string, PropertyValue> property in this.Controller.Properties)
                {
                    property.Value.PropertyChanged += this.ControllerPropertyChanged;
                }
            }
        }

        /// <summary>
        /// Inits the RTT bar.
        /// </summary>
        private void InitializeToolbarRtt()
        {
            // For PmacPLCopen, the oscilloscope toolbar adds save, its separator, and a trailing
            // separator with help. Other parents get no save or help. Neither variant has cyclic,
            // reference, cutoff, trigger-cursor or combined-cursor buttons.
            this.toolStrip1.Items.AddRange(Controller.ParentApplication == ApplicationType.PmacPLCopen
                                               ? new ToolStripItem[]
                                                   {
                                                       this.btnStart,
                                                       this.btnStop,
                                                       this.toolStripSeparator1,
                                                       this.btnSave,
                                                       this.toolStripSeparator2,
                                                       this.btnZoomOutX,
                                                       this.btnZoomJustifyX,
                                                       this.btnZoomInX,
                                                       this.btnZoomOutY,
                                                       this.btnZoomJustifyY,
                                                       this.btnZoomInY,
                                                       this.btnZoomBox,
                                                       this.toolStripSeparator4,
                                                       this.btnPan,
                                                       this.toolStripSeparator5,
                                                       this.btnHorizontalCursor,
                                                       this.btnVerticalCursor,
                                                       this.btnParallelCursor,
                                                       this.toolStripSeparator6,
                                                       this.btnExportCSV,
                                                       this.btnLoadSettings,
                                                       this.btnSaveSettings,
                                                       this.toolStripSeparator7,
                                                       this.btnProperties,
                                                       this.btnOptions,
                                                       this.toolStripSeparator8,
                                                       this.btnHelp
                                                   }
                                               : new ToolStripItem[]
                                                   {
                                                       this.btnStart,
                                                       this.btnStop,
                                                       this.toolStripSeparator1,
                                                       this.btnZoomOutX,
                                                       this.btnZoomJustifyX,
                                                       this.btnZoomInX,
                                                       this.btnZoomOutY,
                                                       this.btnZoomJustifyY,
                                                       this.btnZoomInY,
                                                       this.btnZoomBox,
                                                       this.toolStripSeparator4,
                                                       this.btnPan,
                                                       this.toolStripSeparator5,
                                                       this.btnHorizontalCursor,
                                                       this.btnVerticalCursor,
                                                       this.btnParallelCursor,
                                                       this.toolStripSeparator6,
                                                       this.btnExportCSV,
                                                       this.btnLoadSettings,
                                                       this.btnSaveSettings,
                                                       this.toolStripSeparator7,
                                                       this.btnProperties,
                                                       this.btnOptions
                                                   });
        }

        /// <summary>
        /// Inits the data trace bar.
        /// </summary>
        private void InitializeToolbarDataTrace()
        {
            // The history toolbar adds cyclic, reference, to-reference and trigger-cursor buttons
            // to the common set. Only the PmacPLCopen variant adds save and help.
            this.toolStrip1.Items.AddRange(Controller.ParentApplication == ApplicationType.PmacPLCopen
                                               ? new ToolStripItem[]
                                                   {
                                                       this.btnStart,
                                                       this.btnStop,
                                                       this.btnCyclic,
                                                       this.toolStripSeparator1,
                                                       this.btnSave,
                                                       this.toolStripSeparator2,
                                                       this.btnRef,
                                                       this.btnToRef,
                                                       this.toolStripSeparator3,
                                                       this.btnZoomOutX,
                                                       this.btnZoomJustifyX,
                                                       this.btnZoomInX,
                                                       this.btnZoomOutY,
                                                       this.btnZoomJustifyY,
                                                       this.btnZoomInY,
                                                       this.btnZoomBox,
                                                       this.toolStripSeparator4,
                                                       this.btnPan,
                                                       this.toolStripSeparator5,
                                                       this.btnHorizontalCursor,
                                                       this.btnVerticalCursor,
                                                       this.btnParallelCursor,
                                                       this.btnTriggerCursor,
                                                       this.toolStripSeparator6,
                                                       this.btnExportCSV,
                                                       this.btnLoadSettings,
                                                       this.btnSaveSettings,
                                                       this.toolStripSeparator7,
                                                       this.btnProperties,
                                                       this.btnOptions,
                                                       this.toolStripSeparator8,
                                                       this.btnHelp
                                                   }
                                               : new ToolStripItem[]
                                                   {
                                                       this.btnStart,
                                                       this.btnStop,
                                                       this.btnCyclic,
                                                       this.toolStripSeparator1,
                                                       this.btnRef,
                                                       this.btnToRef,
                                                       this.toolStripSeparator3,
                                                       this.btnZoomOutX,
                                                       this.btnZoomJustifyX,
                                                       this.btnZoomInX,
                                                       this.btnZoomOutY,
                                                       this.btnZoomJustifyY,
                                                       this.btnZoomInY,
                                                       this.btnZoomBox,
                                                       this.toolStripSeparator4,
                                                       this.btnPan,
                                                       this.toolStripSeparator5,
                                                       this.btnHorizontalCursor,
                                                       this.btnVerticalCursor,
                                                       this.btnParallelCursor,
                                                       this.btnTriggerCursor,
                                                       this.toolStripSeparator6,
                                                       this.btnExportCSV,
                                                       this.btnLoadSettings,
                                                       this.btnSaveSettings,
                                                       this.toolStripSeparator7,
                                                       this.btnProperties,
                                                       this.btnOptions
                                                   });
        }

        /// <summary>
        /// Inits the FFT bar.
        /// </summary>
        private void InitializeToolbarFft()
        {
            // The FFT toolbar uses the combined cursors button in place of the three separate
            // cursor buttons, and adds reference, to-reference and cutoff. It has no cyclic or
            // trigger-cursor button, and save and help appear only for PmacPLCopen.
            this.toolStrip1.Items.AddRange(Controller.ParentApplication == ApplicationType.PmacPLCopen
                                               ? new ToolStripItem[]
                                                   {
                                                       this.btnStart,
                                                       this.btnStop,
                                                       this.toolStripSeparator1,
                                                       this.btnSave,
                                                       this.toolStripSeparator2,
                                                       this.btnRef,
                                                       this.btnToRef,
                                                       this.btnCutoff,
                                                       this.toolStripSeparator3,
                                                       this.btnZoomOutX,
                                                       this.btnZoomJustifyX,
                                                       this.btnZoomInX,
                                                       this.btnZoomOutY,
                                                       this.btnZoomJustifyY,
                                                       this.btnZoomInY,
                                                       this.btnZoomBox,
                                                       this.toolStripSeparator4,
                                                       this.btnPan,
                                                       this.btnCursors,
                                                       this.toolStripSeparator5,
                                                       this.btnExportCSV,
                                                       this.btnLoadSettings,
                                                       this.btnSaveSettings,
                                                       this.toolStripSeparator6,
                                                       this.btnProperties,
                                                       this.btnOptions,
                                                       this.toolStripSeparator7,
                                                       this.btnHelp
                                                   }
                                               : new ToolStripItem[]
                                                   {
                                                       this.btnStart,
                                                       this.btnStop,
                                                       this.toolStripSeparator1,
                                                       this.btnRef,
                                                       this.btnToRef,
                                                       this.btnCutoff,
                                                       this.toolStripSeparator3,
                                                       this.btnZoomOutX,
                                                       this.btnZoomJustifyX,
                                                       this.btnZoomInX,
                                                       this.btnZoomOutY,
                                                       this.btnZoomJustifyY,
                                                       this.btnZoomInY,
                                                       this.btnZoomBox,
                                                       this.toolStripSeparator4,
                                                       this.btnPan,
                                                       this.btnCursors,
                                                       this.toolStripSeparator5,
                                                       this.btnExportCSV,
                                                       this.btnLoadSettings,
                                                       this.btnSaveSettings,
                                                       this.toolStripSeparator6,
                                                       this.btnProperties,
                                                       this.btnOptions
                                                   });
        }

        /// <summary>
        /// Initializes the toolbar buttons.
        /// </summary>
        private void InitializeToolbarButtons()
        {
            // Every button gets its image here, whether or not the trace type will add it to the
            // toolbar.
            this.btnCursors.Image = ImageResources.btnCursors;
            // This is the normal start image; FlashingStartButton swaps it later.
            this.btnStart.Image = ImageResources.btnStart;
            this.btnStop.Image = ImageResources.btnStop;
            this.btnCyclic.Image = ImageResources.btnCyclic;
            this.btnSave.Image = ImageResources.btnSave;
            this.btnZoomOutX.Image = ImageResources.btnZoomOutX;
            this.btnZoomJustifyX.Image = ImageResources.btnZoomJustifyX;
            this.btnZoomInX.Image = ImageResources.btnZoomInX;
            this.btnZoomOutY.Image = ImageResources.btnZoomOutY;
            this.btnZoomJustifyY.Image = ImageResources.btnZoomJustifyY;
            this.btnZoomInY.Image = ImageResources.btnZoomInY;
            this.btnZoomBox.Image = ImageResources.btnZoomBox;
            this.btnPan.Image = ImageResources.btnPan;
            this.btnHorizontalCursor.Image = ImageResources.btnHorizontalCursor;
            this.btnVerticalCursor.Image = ImageResources.btnVerticalCursor;
            this.btnParallelCursor.Image = ImageResources.btnParallelCursor;
            // The trigger cursor button uses the btnJustifyCursor image, matching its
            // BtnJustifyCursorCheckedChanged handler.
            this.btnTriggerCursor.Image = ImageResources.btnJustifyCursor;
            this.btnLoadSettings.Image = ImageResources.btnLoadSettings;
            this.btnSaveSettings.Image = ImageResources.btnSaveSettings;
            this.btnProperties.Image = ImageResources.btnProperties;
            this.btnHelp.Image = ImageResources.btnHelp;
            this.btnExportCSV.Image = ImageResources.btnExportCSV;
            this.btnRef.Image = ImageResources.btnRef;
            this.btnToRef.Image = ImageResources.btnToRef;
            this.btnCutoff.Image = ImageResources.btnCutoff;
            this.btnOptions.Image = ImageResources.btnOptions;
        }

        /// <summary>
        /// Invokes the action requested.
        /// </summary>
        /// <param name="e">The <see cref="Omron.Controls.DataTrace.DataTraceActionRequestEventArgs"/> instance containing the event data.</param>
        private void InvokeActionRequested(DataTraceActionRequestEventArgs e)
        {
            // Same local-copy pattern as AdviseSettingsChanged, so a handler removed concurrently
            // cannot cause a null call.
            var handler = this.ActionRequested;
            if (handler != null)
            {
                // Raised synchronously on the calling thread.
                handler(this, e);
            }
        }

        /// <summary>
        /// Determines whether the data is saved.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance is saved data; otherwise, <c>false</c>.
        /// </returns>
        private bool IsDataSaved()
        {
            if (this.Controller.ParentApplication != Omron.Common.DataModel.ApplicationType.PmacPLCopen)
            {
                // Nothing to save product side.
                return true;
            }

            // The prompt appears only when the trace has finished, is not a capture, and
            // RequireSave is enabled. For example, a finished history trace with unsaved data
            // asks; a running one, or one already saved, returns true without asking.
            if (this.dataTraceManager.State == Omron.Common.DataModel.StateType.FinishedOk
                && (this.dataTraceManager.TraceType & ICATraceType.TraceCapture)
                == 0
                    && this.Controller.Properties["RequireSave"].Enabled)
            {
                // The data was not saved            
                CADialogResult choice = UtilityFunctions.ShowDialog(
                    this.dataTraceManager,
                    this.Controller.ParentApplication,
                    string.Format(
                        System.Globalization.CultureInfo.CurrentCulture,
                        Omron.Common.Resources.Resources.Control_DataTrace_SaveGraphChanges, 
                        this.Controller.DocumentName),
                            CAMessageBoxButtons.YesNoCancel,
                            CAMessageBoxIcon.Question,
                            false);

                // The three answers map to: Cancel vetoes, Yes saves, No discards.
                switch (choice)
                {
                    case CADialogResult.Cancel:
                        // Cancel makes the caller abort its close.
                        return false;

                    case CADialogResult.Yes:
                        // Yes keeps the caller from closing when the save fails, for example while
                        // a non-oscilloscope trace is still running.
                        if (this.SaveTrace() == false)
                        {
                            return false;
                        }

                        break;

                    case CADialogResult.No:
                        // No discards the data and lets the close go ahead.
                        break;
                }
            }

            return true;
        }

        /// <summary>
        /// Determines whether the data trace manager is monitoring.
        /// </summary>
        /// <returns>True if it is monitoring</returns>
        private bool IsMonitoring()
        {
            // With no manager there is nothing running, so nothing is asked.
            if (this.dataTraceManager == null)
            {
                return false;
            }

            // Only the Running state prompts; every other state returns false at once.
            if (this.dataTraceManager.State == Omron.Common.DataModel.StateType.Running)
            {
                var dialogRes = UtilityFunctions.ShowDialog(
                    this.dataTraceManager,
                    this.Controller.ParentApplication,
                    Omron.Common.Resources.Resources.Control_DataTrace_StillMonitoring,
                    CAMessageBoxButtons.OkCancel,
                    CAMessageBoxIcon.Question,
                    false);

                // Cancel means the user wants to keep monitoring, so true is returned and Close
                // vetoes itself.
                if (dialogRes == CADialogResult.Cancel)
                {
                    return true;
                }

                // OK stops the trace, and false is returned so the close goes ahead.
                this.dataTraceManager.StopTrace();
            }

            return false;
        }
       
        /// <summary>
        /// Loads Strings depending on the language selected
        /// </summary>
        private void LoadStrings()
        {
            // Each tooltip is read from the shared resources at call time, so it follows
            // Resources.Culture.
            this.btnStart.ToolTipText = Omron.Common.Resources.Resources.Control_DataTrace_Start;
            this.btnStop.ToolTipText = Omron.Common.Resources.Resources.Control_DataTrace_Stop;
            this.btnCyclic.ToolTipText = Omron.Common.Resources.Resources.Control_DataTrace_CyclicDataTrace;
            this.btnSave.ToolTipText = Omron.Common.Resources.Resources.Control_DataTrace_Save;
            this.btnRef.ToolTipText = Omron.Common.Resources.Resources.Control_DataTrace_Ref;
            this.btnToRef.ToolTipText = Omron.Common.Resources.Resources.Control_DataTrace_ToRef;
            this.btnCutoff.ToolTipText = Omron.Common.Resources.Resources.Control_DataTrace_CutoffFreq;
            this.btnCursors.ToolTipText = Omron.Common.Resources.Resources.Control_DataTrace_ShowCursors;
            this.btnZoomOutX.ToolTipText = Omron.Common.Resources.Resources.Control_DataTrace_ZoomOutX;
            this.btnZoomJustifyX.ToolTipText = Omron.Common.Resources.Resources.Control_DataTrace_JustifyX;
            this.btnZoomInX.ToolTipText = Omron.Common.Resources.Resources.Control_DataTrace_ZoomInX;
            this.btnZoomOutY.ToolTipText = Omron.Common.Resources.Resources.Control_DataTrace_ZoomOutY;
            this.btnZoomJustifyY.ToolTipText = Omron.Common.Resources.Resources.Control_DataTrace_JustifyY;
            this.btnZoomInY.ToolTipText = Omron.Common.Resources.Resources.Control_DataTrace_ZoomInY;
            this.btnZoomBox.ToolTipText = Omron.Common.Resources.Resources.Control_DataTrace_ZoomSelection;
            this.btnPan.ToolTipText = Omron.Common.Resources.Resources.Control_DataTrace_Pan;
            this.btnHorizontalCursor.ToolTipText = Omron.Common.Resources.Resources.Control_DataTrace_HorizontalCursor;
            this.btnVerticalCursor.ToolTipText = Omron.Common.Resources.Resources.Control_DataTrace_VerticalCursor;
            this.btnParallelCursor.ToolTipText = Omron.Common.Resources.Resources.Control_DataTrace_ParallelCursor;
            this.btnTriggerCursor.ToolTipText = Omron.Common.Resources.Resources.Control_DataTrace_JustifyCursors;
            this.btnProperties.ToolTipText = Omron.Common.Resources.Resources.Control_DataTrace_Properties;
            this.btnSaveSettings.ToolTipText = Omron.Common.Resources.Resources.Control_DataTrace_SaveUserSettings;
            this.btnLoadSettings.ToolTipText = Omron.Common.Resources.Resources.Control_DataTrace_LoadUserSettings;
            this.btnExportCSV.ToolTipText = Omron.Common.Resources.Resources.Control_DataTrace_ExportToCSV;
            this.btnOptions.ToolTipText = Omron.Common.Resources.Resources.Control_DataTrace_Options;
            this.btnHelp.ToolTipText = Omron.Common.Resources.Resources.Control_DataTrace_Help;
            // The child views reload their own strings; either one is skipped while it is null.
            if (this.configDisplay != null)
            {
                this.configDisplay.LoadStrings();
            }

            if (this.graphDisplayControl != null)
            {
                this.graphDisplayControl.LoadStrings();
            }
        }

        /// <summary>
        /// Loads the user settings.
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <returns></returns>
        private bool LoadUserSettings(Stream stream)
        {
            // A null validator stream counts as a load error, so nothing is applied and false is
            // returned.
            Stream validator = UtilityFunctions.ConfigFileValidator;
            // The flag is shared with ReaderSettings_ValidationEventHandler and is reset for each
            // load.
            this.errorWhileLoading = false;

            if (validator != null)
            {
                // The schema comes from the validator stream and is attached to a validating
                // reader, so any validation event sets errorWhileLoading.
                XmlReader schemaReader = new XmlTextReader(validator);
                var schema = System.Xml.Schema.XmlSchema.Read(schemaReader, null);

                XmlReaderSettings settings = new XmlReaderSettings();
                settings.ValidationType = ValidationType.Schema;
                settings.Schemas.Add(schema);
                // Every validation event the reader reports goes to this handler, which marks the
                // load as failed.
                settings.ValidationEventHandler += this.ReaderSettings_ValidationEventHandler;

                XmlReader reader;

                try
                {
                    // If the validating reader cannot be created, the validator stream is closed
                    // and false is returned.
                    reader = XmlReader.Create(stream, settings);
                }
                catch (XmlException)
                {
                    validator.Close();
                    return false;
                }

                try
                {
                    // The loop body is empty: reading each node is what drives the validation. The
                    // loop stops at the first validation error or at the end of the document.
                    while (this.errorWhileLoading == false && reader.Read())
                    {
                        // Autovalidation will do the job...
                    }
                }
                catch (XmlException)
                {
                    // Malformed XML is treated like a validation failure.
                    this.errorWhileLoading = true;
                }

                // The stream is rewound afterwards, so this close only has to end the validating
                // pass.
                reader.Close();
            }
            else
            {
                this.errorWhileLoading = true;
            }

            // The DOM is built only from a document that passed the whole validating pass.
            if (this.errorWhileLoading == false)
            {
                // The stream is rewound for a second read. This needs a seekable stream, as the
                // FileStream from OnLoadSettings is.
                stream.Position = 0;
                var doc = new XmlDocument();
                // With a null resolver, the document does not resolve external resources while it
                // loads.
                doc.XmlResolver = null;
                doc.Load(stream);

                // The same document goes to the configuration view first and then to the graph.
                this.configDisplay.OnSettingsLoad(doc);
                this.graphDisplayControl.OnSettingsLoad(doc);
            }

            // true only when the validating pass finished without any error.
            return this.errorWhileLoading == false;
        }

        /// <summary>
        /// Called when [dispose].
        /// </summary>
        private void OnDispose()
        {
            // Without a manager nothing is unhooked and the controller is not disposed.
            if (this.dataTraceManager == null)
            {
                return;
            }

            // Removes the handler added in Initialize so the manager no longer calls into this
            // control.
            this.dataTraceManager.StateChanged -= this.DataManagerStateChanged;

            if (this.dataTraceManager.Device != null)
            {
                // Device handlers are removed only when a device exists.
                this.dataTraceManager.Device.PropertyChanged -= this.DevicePropertyChanged;
                this.dataTraceManager.Device.ParameterManager.ParameterChanged -= this.ParameterManagerParameterChanged;
            }

            // progressMonitor and controller are created by Initialize; the configuration view's
            // resources are released before they are disposed.
            this.configDisplay.CleanResources();
            // Disposes the progress wrapper created in InitializeProgressBar.
            this.progressMonitor.Dispose();

            // Inform the controller to clean all the extra information..
            this.controller.Dispose();
        }

        /// <summary>
        /// Called when you want to load the user settings.
        /// </summary>
        private void OnLoadSettings()
        {
            // The file name is cleared so the dialog does not offer the last file picked.
            this.openFileDialog1.FileName = string.Empty;
            this.openFileDialog1.DefaultExt = ".xml";
            this.openFileDialog1.Filter = Omron.Common.Resources.Resources.Control_DataTrace_FilterExportXml;
            // Nothing happens unless the user confirms the dialog with OK.
            var result = this.openFileDialog1.ShowDialog();
            if (result == DialogResult.OK)
            {
                // The file is opened read-only and kept open for both the validating pass and the
                // DOM load.
                var stream = new System.IO.FileStream(
                    this.openFileDialog1.FileName,
                    System.IO.FileMode.Open,
                    System.IO.FileAccess.Read);

                // Try to load and validate.
                if (this.LoadUserSettings(stream) == false)
                {                  
                    // Any validation or parse failure shows one error dialog that names the file.
                    UtilityFunctions.ShowDialog(
                        this.dataTraceManager,
                        this.Controller.ParentApplication,
                        string.Format(
                            System.Globalization.CultureInfo.CurrentCulture,
                            Omron.Common.Resources.Resources.Control_DataTrace_ErrorLoadFile, 
                            this.openFileDialog1.FileName),
                        CAMessageBoxButtons.Ok,
                        CAMessageBoxIcon.Error,
                        false);
                }

                // The stream is closed after either outcome.
                stream.Close();
            }
        }

        /// <summary>
        /// Called when you want to save the user settings.
        /// </summary>
        private void OnSaveSettings()
        {
            // The file name starts empty, and is replaced by the controller's document name when
            // that is not empty.
            this.saveFileDialog1.FileName = string.Empty;
            var docName = this.Controller.DocumentName;
            if (!string.IsNullOrEmpty(docName))
            {
                this.saveFileDialog1.FileName = docName;
            }

            this.saveFileDialog1.DefaultExt = ".xml";
            this.saveFileDialog1.Filter = Omron.Common.Resources.Resources.Control_DataTrace_FilterExportXml;
            // choice starts as Cancel so the loop runs at least once. OverwritePrompt is false in
            // the designer, so the overwrite question below is the only one the user sees.
            DialogResult dialog = DialogResult.OK;
            CADialogResult choice = CADialogResult.Cancel;
            string filePath = string.Empty;
            // The dialog keeps coming back while the user confirms it but refuses to overwrite.
            // For example, picking an existing a.xml and answering Cancel reopens the dialog with
            // a.xml filled in.
            while (dialog == DialogResult.OK && choice == CADialogResult.Cancel)
            {
                // Re-shows the last chosen path.
                if (!string.IsNullOrEmpty(filePath))
                {
                    this.saveFileDialog1.FileName = filePath;
                }

                // Cancel in the file dialog ends the loop, and nothing is written.
                dialog = this.saveFileDialog1.ShowDialog();
                if (dialog == DialogResult.OK)
                {
                     // A new file counts as accepted, because choice becomes Ok before the
                     // existence check.
                     filePath = this.saveFileDialog1.FileName;
                     choice = CADialogResult.Ok;

                    // Check whether the file exists
                    if (System.IO.File.Exists(filePath))
                    {
                        // Ask for permission to overwrite the name.
                        choice = UtilityFunctions.ShowDialog(
                            this.dataTraceManager,
                            this.Controller.ParentApplication,
                            string.Format(
                                System.Globalization.CultureInfo.CurrentCulture,
                                Omron.Common.Resources.Resources.Control_DataTrace_OverwriteFile,
                                filePath),
                            CAMessageBoxButtons.OkCancel,
                            CAMessageBoxIcon.Warning,
                            false);
                   }
                }
            }

            // All three conditions must hold before anything is written.
            if (dialog == DialogResult.OK && choice == CADialogResult.Ok && string.IsNullOrEmpty(filePath) == false)
            {
                // FileMode.Create truncates an existing file, which the overwrite prompt has
                // already accepted.
                var stream = new System.IO.FileStream(filePath, System.IO.FileMode.Create, System.IO.FileAccess.Write);

                // Every path shows a dialog: a success message that names the path, or a write
                // error.
                if (this.SaveUserSettings(stream))
                {
                    UtilityFunctions.ShowDialog(
                        this.dataTraceManager,
                        this.Controller.ParentApplication,
                        string.Format(
                            System.Globalization.CultureInfo.CurrentCulture, 
                            Omron.Common.Resources.Resources.Control_DataTrace_SavedCorrectly, 
                            filePath),
                        CAMessageBoxButtons.Ok,
                        CAMessageBoxIcon.Information,
                        false);
                }
                else
                {
                    UtilityFunctions.ShowDialog(
                        this.dataTraceManager,
                        this.Controller.ParentApplication,
                        string.Format(
                            System.Globalization.CultureInfo.CurrentCulture, 
                            Omron.Common.Resources.Resources.Control_DataTrace_ErrorFileWrite,  
                            filePath),
                        CAMessageBoxButtons.Ok,
                        CAMessageBoxIcon.Error,
                        false);
                }

                // Closed after both outcomes.
                stream.Close();
            }
        }

        /// <summary>
        /// Parameters the manager parameter changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Omron.Common.DataModel.ParameterChangedEventArgs"/> instance containing the event data.</param>
        private void ParameterManagerParameterChanged(object sender,
                                                         Omron.Common.DataModel.ParameterChangedEventArgs e)
        {
            // Parameter changes from the device take the same path as a direct UpdateParameter
            // call.
            this.UpdateParameter(e.Parameters);
        }

        /// <summary>
        /// There was an error validating the XML file.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Xml.Schema.ValidationEventArgs"/> instance containing the event data.</param>
        private void ReaderSettings_ValidationEventHandler(object sender, System.Xml.Schema.ValidationEventArgs e)
        {
            // Any reported validation event marks the load as failed; the reading loop then stops
            // at its next test.
            this.errorWhileLoading = true;
        }

        /// <summary>
        /// Sets the state of the run buttons.
        /// </summary>
        /// <param name="state">The state.</param>
        private void SetRunButtonsState(OperationButtonState state)
        {
            // Oscilloscope traces count the monitor-enabled traces in the current capture. Other
            // traces use a fixed 1, so this count never blocks their start. For example, an
            // oscilloscope with three traces and none monitor-enabled gives 0, and start stays
            // disabled.
            var monitoredParameters = ((this.dataTraceManager.TraceType & ICATraceType.TraceOscilloscope) != 0)
                                          ? this.dataTraceManager.CurrentTraceCapture.Traces.Count(
                                              trace => trace.IsMonitorEnabled)
                                          : 1;

            // SaveOn and SaveOff have no case here, so they leave start, stop and cyclic as they
            // were.
            switch (state)
            {
                case OperationButtonState.Run:
                    // Run enables only stop.
                    this.SetStartStopButtons(false, true);
                    break;

                case OperationButtonState.Stop:
                    // After Stop, start depends only on the monitored count, not on the device
                    // being online.
                    this.SetStartStopButtons(monitoredParameters > 0, false);
                    break;

                case OperationButtonState.Disabled:
                case OperationButtonState.Review:
                    // Disabled and Review both turn start and stop off.
                    this.SetStartStopButtons(false, false);
                    break;

                case OperationButtonState.Init:
                case OperationButtonState.FinishedOk:
                case OperationButtonState.Offline:
                case OperationButtonState.Online:
                    // These four states enable start only when the device is online and at least
                    // one parameter is monitored. Device must not be null here.
                    this.SetStartStopButtons(this.dataTraceManager.Device.IsOnline && monitoredParameters > 0, false);
                    break;
            }

            // Capture traces enable save only for SaveOn. Other traces enable it for FinishedOk,
            // for SaveOn, or for Offline/Online when the controller has current data. For example,
            // a history trace going Online with data keeps save enabled; SaveOff disables it for
            // every type.
            this.btnSave.Enabled =
                (this.dataTraceManager.TraceType & ICATraceType.TraceCapture) != 0
                    ? state == OperationButtonState.SaveOn
                    : (state == OperationButtonState.FinishedOk 
                    || state == OperationButtonState.SaveOn 
                    || ((state == OperationButtonState.Offline || state == OperationButtonState.Online)
                        && controller.HasCurrentData()));
            // Resyncs the button with the manager. A real change raises BtnCyclicCheckedChanged,
            // which writes the same value back.
            this.btnCyclic.Checked = this.dataTraceManager.Cyclic;
        }

        /// <summary>
        /// Sets the start stop buttons.
        /// </summary>
        /// <param name="enableStart">if set to <c>true</c> [enable start].</param>
        /// <param name="enableStop">if set to <c>true</c> [enable stop].</param>
        private void SetStartStopButtons(bool enableStart, bool enableStop)
        {
            // The enabled states come straight from the arguments.
            this.btnStart.Enabled = enableStart;
            this.btnStop.Enabled = enableStop;
            // This reduces to enableStart && !enableStop. (true,false) enables cyclic, while
            // (false,true) and (true,true) disable it, so cyclic can be toggled only while start
            // is available and no trace is running.
            this.btnCyclic.Enabled = (enableStart || enableStop) && !enableStop;
        }

        /// <summary>
        /// Set the state of the 'plot' buttons.
        /// </summary>
        /// <param name="state">The state.</param>
        private void SetFunctionsButtonsState(OperationButtonState state)
        {
            // SaveOn, SaveOff, Offline and Online have no case here, so the review and settings
            // buttons keep their state.
            switch (state)
            {
                case OperationButtonState.Run:
                    // Run turns off both review and settings operations while data is arriving.
                    this.SetReviewOperationsEnabled(false);
                    this.SetSettingsOperationsEnabled(false);
                    break;

                case OperationButtonState.Stop:
                case OperationButtonState.FinishedOk:
                case OperationButtonState.Review:
                    // Review buttons need current data, while settings buttons are always enabled
                    // in these states.
                    this.SetReviewOperationsEnabled(this.Controller.HasCurrentData());
                    this.SetSettingsOperationsEnabled(true);
                    break;

                case OperationButtonState.Disabled:
                    // Disabled turns off both groups, as Run does.
                    this.SetReviewOperationsEnabled(false);
                    this.SetSettingsOperationsEnabled(false);
                    break;

                case OperationButtonState.Init:
                    // Init allows settings but no review, because there is nothing to review yet.
                    this.SetReviewOperationsEnabled(false);
                    this.SetSettingsOperationsEnabled(true);
                    break;
            }
        }

        /// <summary>
        /// Sets the settings operations available.
        /// </summary>
        /// <param name="enable">if set to <c>true</c> [enable].</param>
        private void SetSettingsOperationsEnabled(bool enable)
        {
            // The properties, save-settings and load-settings buttons are always enabled or
            // disabled together.
            this.btnProperties.Enabled = enable;
            this.btnSaveSettings.Enabled = enable;
            this.btnLoadSettings.Enabled = enable;
        }

        /// <summary>
        /// Sets the state of the review operations.
        /// </summary>
        /// <param name="enabled">The enabled.</param>
        private void SetReviewOperationsEnabled(bool enabled)
        {
            // To-reference is never enabled for capture traces.
            this.btnToRef.Enabled = enabled && (this.dataTraceManager.TraceType & ICATraceType.TraceCapture) == 0;

            // The reference button also needs history data and an enabled Reference property; its
            // checked state follows the same test using Activated.
            this.btnRef.Enabled = enabled && this.Controller.HasHistoryData() && this.Controller.Properties["Reference"].Enabled;
            this.btnRef.Checked = enabled && this.Controller.HasHistoryData() && this.Controller.Properties["Reference"].Activated;

            // All zoom and pan buttons follow the one flag.
            this.btnZoomInX.Enabled = enabled;
            this.btnZoomJustifyX.Enabled = enabled;
            this.btnZoomOutX.Enabled = enabled;
            this.btnZoomInY.Enabled = enabled;
            this.btnZoomJustifyY.Enabled = enabled;
            this.btnZoomOutY.Enabled = enabled;
            this.btnZoomBox.Enabled = enabled;
            this.btnPan.Enabled = enabled;
            // Unchecking the zoom and pan buttons raises their handlers, which call
            // DisableInteraction, so no interactive graph mode outlives the disabling.
            if (!enabled)
            {
                this.ResetZooms();
                this.btnPan.Checked = false;
            }

            // The cursor buttons and the export button follow the same flag.
            this.btnVerticalCursor.Enabled = enabled;
            this.btnHorizontalCursor.Enabled = enabled;
            // Parallel cursors are switched through the controller property, not the button.
            // ControllerPropertyChanged turns that into the button state when the property reports
            // a change.
            this.Controller.Properties["ParallelCursors"].Enabled = enabled;
            this.btnCursors.Enabled = enabled;
            this.btnCutoff.Enabled = enabled;
            // The trigger cursor additionally needs the controller to report a trigger.
            this.btnTriggerCursor.Enabled = enabled && this.Controller.HasTrigger;
            // Unchecking raises each button's CheckedChanged, which hides its cursors and updates
            // the matching controller property.
            if (!enabled)
            {
                this.btnVerticalCursor.Checked = false;
                this.btnHorizontalCursor.Checked = false;
                this.btnParallelCursor.Checked = false;
                this.btnCursors.Checked = false;
                this.btnCutoff.Checked = false;
                this.btnTriggerCursor.Checked = false;
            }

            // Export follows the same flag.
            this.btnExportCSV.Enabled = enabled;

            // The cursor tab is enabled or disabled together with the review operations.
            this.configDisplay.ChangeTabState(enabled ? TabCtrlConfig.Enable : TabCtrlConfig.Disable, "CursorSettingsGrid");
        }

        /// <summary>
        /// Saves the trace.
        /// </summary>
        /// <remarks>This method should work like a datatrace operation</remarks>
        /// <returns>True if it was correctly saved</returns>
        private bool SaveTrace()
        {
            // Without a manager nothing is saved and false is returned.
            if (this.dataTraceManager != null) 
            {
                // A running non-oscilloscope trace cannot be saved. An oscilloscope trace can be
                // saved even while it runs.
                if (this.dataTraceManager.State == Omron.Common.DataModel.StateType.Running &&
                    (this.dataTraceManager.TraceType & ICATraceType.TraceOscilloscope) == 0)
                {
                    return false;
                }

                // RequireSave becomes the opposite of the save result, so a failed save keeps the
                // save button requested.
                bool saved = this.dataTraceManager.SaveTrace();
                // A successful save clears RequireSave, a failed one sets it.
                this.Controller.Properties["RequireSave"].Enabled = !saved;
                return saved;
            }
 
            return false; 
        }

        /// <summary>
        /// Saves the user settings.
        /// </summary>
        /// <param name="outStream">The output stream.</param>
        /// <returns>True if it was correctly saved.</returns>
        private bool SaveUserSettings(Stream outStream)
        {
            // GeneralSettings
            XmlTextWriter writer;
            // A writer that cannot be created returns false, and nothing is written.
            try
            {
                writer = new XmlTextWriter(outStream, null);
            }
            catch (XmlException)
            {
                return false;
            }
            catch (ArgumentException)
            {
                return false;
            }

            // The output is indented and starts with explanatory comments about the color,
            // line-style, point-style and width values.
            writer.Formatting = Formatting.Indented;
            writer.WriteStartDocument(false);
            writer.WriteComment("Configuration Settings File");
            writer.WriteComment("Color - HTML hex code of the color");
            writer.WriteComment("LineStyle - integer value that will represent the plot line style");
            writer.WriteComment("PointStyle - integer value that will represent the plot point style");
            writer.WriteComment("Width - integer value with the width of the plot line");

            // Start
            writer.WriteStartElement("config");

            // General
            this.configDisplay.OnSettingsSave(writer);
            // Both views write their elements inside the one root "config" element.
            this.graphDisplayControl.OnSettingsSave(writer);

            // End
            writer.WriteEndElement();
            // Flush and Close complete the document. Close also closes the writer's underlying
            // stream, and OnSaveSettings then calls Close on that stream again.
            writer.Flush();
            writer.Close();

            // Once the writer exists this always returns true; an exception thrown by a view's
            // OnSettingsSave propagates to the caller.
            return true;
        }

        /// <summary>
        /// Changes the state of the buttons.
        /// </summary>
        /// <param name="state">Operation state.</param>
        private void SetButtonState(OperationButtonState state)
        {
            // Calls from worker threads re-enter on the UI thread through Invoke. The early return
            // makes the body run only once, on that thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new SetButtonStateDelegate(this.SetButtonState), new object[] { state });
                return;
            }

            // The run buttons are set first and the function buttons second, because the function
            // step may uncheck or disable buttons.
            this.SetRunButtonsState(state);
            // Its unchecking and disabling happen before the button states are copied below.
            this.SetFunctionsButtonsState(state);

            // Set the states
            this.Controller.Properties["Cursors"].Enabled = this.btnCursors.Enabled;
            // The final button states are copied back into the controller. Any earlier property
            // change, such as ParallelCursors in SetReviewOperationsEnabled, is overwritten by
            // what the buttons now show.
            this.Controller.Properties["Cursors"].Activated = this.btnCursors.Checked;

            this.Controller.Properties["CutoffPoint"].Enabled = this.btnCutoff.Enabled;
            this.Controller.Properties["CutoffPoint"].Activated = this.btnCutoff.Checked;

            this.Controller.Properties["ParallelCursors"].Enabled = this.btnParallelCursor.Enabled;
            this.Controller.Properties["ParallelCursors"].Activated = this.btnParallelCursor.Checked;

            // StartButton and RequireSave receive only enabled states, taken from btnStart and
            // btnSave.
            this.controller.Properties["StartButton"].Enabled = this.btnStart.Enabled;
            this.Controller.Properties["RequireSave"].Enabled = this.btnSave.Enabled;
        }

        /// <summary>
        /// Shows the configuration options.
        /// </summary>
        private void ShowConfigurationOptions()
        {
            // A new modal options dialog is built each time and given the manager and this
            // control.
            Options optionsDialog = new Options();
            optionsDialog.Initialize(this.dataTraceManager, this);
            optionsDialog.ShowDialog();
        }

        /// <summary>
        /// Called when adviser request for help.
        /// </summary>
        private void ShowHelp()
        {
            // Capture traces keep 504. A non-capture trace with History or Oscilloscope gets 514.
            // FFT overrides that with 534, so History|Fft gives 534. A non-capture trace with none
            // of these flags also keeps 504.
            int code = 504;
            if ((this.dataTraceManager.TraceType & ICATraceType.TraceCapture) == 0)
            {
                if ((this.dataTraceManager.TraceType & ICATraceType.TraceHistory) != 0
                    || (this.dataTraceManager.TraceType & ICATraceType.TraceOscilloscope) != 0)
                {
                    code = 514;
                }

                if ((this.dataTraceManager.TraceType & ICATraceType.TraceFft) != 0)
                {
                    code = 534;
                }
            }

            // The chosen code is passed on through HelpButtonPressed.
            this.ShowHelp(code);
        }

        /// <summary>
        /// Applies the manager state.
        /// </summary>
        private void ApplyManagerState()
        {
            // Builds a state event from the manager's current state, so the normal state handling
            // can be reused at start-up.
            var arg = new Omron.Common.DataModel.StateChangedEventArgs();

            // Only FinishedOk and SettingUp carry a message.
            switch (this.dataTraceManager.State)
            {
                case Omron.Common.DataModel.StateType.FinishedOk:
                    arg.Message = Omron.Common.Resources.Resources.Control_DataTrace_DataTraceCompleted;
                    break;
                case Omron.Common.DataModel.StateType.SettingUp:
                    arg.Message = Omron.Common.Resources.Resources.Control_DataTrace_SettingUp;
                    break;
                default:
                    // Any other state gets an empty message, so ChangeState leaves the status
                    // label's current text as it is.
                    arg.Message = string.Empty;
                    break;
            }

            arg.State = this.dataTraceManager.State;

            // Goes through the same path as a real event, including the marshal to the UI thread.
            this.DataManagerStateChanged(this.dataTraceManager, arg);

            // If it was a capture.
            if ((this.dataTraceManager.TraceType & ICATraceType.TraceCapture) != 0 ||
                controller.HasCurrentData())
            {
                // Capture traces, and any trace with current data, open in review mode on the
                // controller.
                this.controller.SetReviewMode(true);
            }
        }

        /// <summary>
        /// Handler for Change the State of the Application
        /// </summary>
        /// <param name="eventArgs">Event arguments.</param>
        private delegate void OnDataTraceState(Omron.Common.DataModel.StateChangedEventArgs eventArgs);

        /// <summary>
        /// Set button operation state.
        /// </summary>
        /// <param name="state">Operation state.</param>
        private delegate void SetButtonStateDelegate(OperationButtonState state);
    }
}
