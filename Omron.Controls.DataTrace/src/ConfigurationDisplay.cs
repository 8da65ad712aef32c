namespace Omron.Controls.DataTrace
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml;
    using System.Xml.XPath;
    using Omron.Common.DataModel;
    using Omron.Common.Resources;

    /// <summary>
    ///   This control will display various grid views for the software parameters,
    ///   trigger parameters, general settings, and others.
    /// </summary>
    /// <threadsafety static="true" instance="false"/>
    public class ConfigurationDisplay : UserControl
    {
        #region Fields

        /// <summary>
        /// XPath strings to identify settings in navigator files.
        /// </summary>
        private const string TracesNodeName = "TRACES";

        /// <summary>
        /// XPath strings to identify settings in navigator files.
        /// </summary>
        private const string TraceNodeName = "trace";

        /// <summary>
        /// XPath strings to identify settings in navigator files.
        /// </summary>
        private const string TraceIdAttributeName = "id";

        /// <summary>
        /// XPath strings to identify settings in navigator files.
        /// </summary>
        private const string ColorNodeName = "color";

        /// <summary>
        /// XPath strings to identify settings in navigator files.
        /// </summary>
        private const string LineStyleNodeName = "lineStyle";

        /// <summary>
        /// XPath strings to identify settings in navigator files.
        /// </summary>
        private const string PointStyleNodeName = "pointStyle";

        /// <summary>
        /// XPath strings to identify settings in navigator files.
        /// </summary>
        private const string WidthNodeName = "width";

        /// <summary>
        /// XPath strings to identify settings in navigator files.
        /// </summary>
        private const string ConfigNodeName = "config";

        /// <summary>
        /// Storing these here, so we can refer to them by name.
        /// </summary>
        private readonly Dictionary<string, GridParameters> gridControls;

        /// <summary>
        /// Storing these here, so we can refer to them by name.
        /// </summary>
        private readonly Dictionary<string, TabPage> tabPages;

        /// <summary>
        /// the trace manager to refer to, can change, since it's designed to be as static as possible.
        /// </summary>
        private ICADataTraceManager dataTraceManager;

        /// <summary>
        /// Designer components of this control.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// <see cref="ReadOnlyBackgroundColor"/>
        /// </summary>
        private Color readOnlyBackColor = Color.LightGray;

        /// <summary>
        /// <see cref="ReadOnlyForegroundColor"/>
        /// </summary>
        private Color readOnlyForeColor = Color.Gray;

        /// <summary>
        /// Containing the main tab control.
        /// </summary>
        private TabControl tabControl1;

        /// <summary>
        /// Reference variable for <see cref="AllowColumnMove"/>
        /// </summary>
        private bool allowColumnMove = true;

        /// <summary>
        /// Whether focus is being handed to the selected page.
        /// </summary>
        private bool focusingPage;

        /// <summary>
        /// Reference variable for <see cref="ShowRoCursorsShortcutKey"/>
        /// </summary>
        private Keys showRoShortCutKey = Keys.H | Keys.Control;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigurationDisplay"/> class.
        /// </summary>
        public ConfigurationDisplay()
        {
            this.InitializeComponent();
            this.tabPages = new Dictionary<string, TabPage>();
            this.gridControls = new Dictionary<string, GridParameters>();
        }

        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether to allow column movement.
        /// </summary>
        /// <value>
        ///  <c>true</c> if column move is allowed; otherwise, <c>false</c>.
        /// </value>
        [Description(
          "Allows or disallows the movement of columns trough the user. By default, the movement of columns is allowed")]
        [Category("Behavior")]
        public bool AllowColumnMove
        {
            get
            {
                return this.allowColumnMove;
            }

            set
            {
                this.allowColumnMove = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [columns auto width].
        /// </summary>
        /// <value><c>true</c> if [columns auto width]; otherwise, <c>false</c>.</value>
        [Description(
          "True if the column size will automatically fit to the component width, otherwise false. By default, this option is false.")]
        [Category("Layout")]
        public bool ColumnsAutoWidth { get; set; }

        /// <summary>
        /// Gets or sets the read only background color.
        /// </summary>
        /// <value>The read only background color.</value>
        [Description(
          "Sets or gets the background color for Parameters that are read-only or disabled. The default value is light gray.")]
        [Category("Appearance")]
        public Color ReadOnlyBackgroundColor
        {
            get
            {
                return this.readOnlyBackColor;
            }

            set
            {
                this.readOnlyBackColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the read only foreground color.
        /// </summary>
        /// <value>The read only foreground color.</value>
        [Description(
          "Sets or gets the foreground color for Parameters that are read-only or disabled. The default value is gray.")]
        [Category("Appearance")]
        public Color ReadOnlyForegroundColor
        {
            get
            {
                return this.readOnlyForeColor;
            }

            set
            {
                this.readOnlyForeColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the settings.
        /// </summary>
        /// <value>The settings.</value>
        public ConfigurationProperty Settings { get; set; }

        /// <summary>
        /// Gets or sets the show RO cursors shortcut key.
        /// </summary>
        /// <value>The show RO cursors shortcut key.</value>
        public Keys ShowRoCursorsShortcutKey
        {
            get
            {
                return this.showRoShortCutKey;
            }

            set
            {
                this.showRoShortCutKey = value;
            }
        }

        /// <summary>
        /// Gets the view.
        /// </summary>
        /// <value>The view.</value>
        public ICollection<GridParameters> Views
        {
            get
            {
                return this.gridControls.Values;
            }
        }

        /// <summary>
        /// Adds the view.
        /// </summary>
        /// <param name="view">The view.</param>
        public void AddView(GridParameters view)
        {
            // The first view registered under a GridName wins; later views with that name are
            // ignored. The tab page is keyed by the same name, which is what ChangeTabState and
            // SelectParent look up.
            if (!this.gridControls.ContainsKey(view.GridName))
            {
                this.gridControls.Add(view.GridName, view);

                if (!this.tabPages.ContainsKey(view.GridName))
                {
                    var newPage = new TabPage(view.Caption);
                    newPage.Controls.Add(view);
                    view.Dock = DockStyle.Fill;
                    this.tabPages.Add(view.GridName, newPage);
                    this.tabControl1.TabPages.Add(newPage);
                }
            }
        }

        /// <summary>
        /// Changes the state of the tab.
        /// </summary>
        /// <param name="tabState">State of the tab.</param>
        /// <param name="name">The name.</param>
        public void ChangeTabState(TabCtrlConfig tabState, string name)
        {
            TabPage view;
            // Unknown names return silently. That covers grids whose Initialize failed and were
            // never added, and grids for trace types that are not active.
            if (!this.tabPages.TryGetValue(name, out view))
            {
                return;
            }

            GridParameters grid;
            if (!this.gridControls.TryGetValue(name, out grid))
            {
                return;
            }

            // The grid is told about every state, including Enable and Disable. The switch below
            // handles only Show, Hide and Select, so the other states change nothing on the tab
            // page itself.
            grid.OnTabStateChanged(tabState);

            switch (tabState)
            {
                case TabCtrlConfig.Show:
                    // A page already shown is not added a second time. The foreground is reset to
                    // black whenever a page is shown or selected.
                    if (!this.tabControl1.TabPages.Contains(view))
                    {
                        view.ForeColor = Color.Black;
                        this.tabControl1.TabPages.Add(view);
                    }

                    break;
                case TabCtrlConfig.Hide:
                    // Hiding removes the page from the control but keeps it in tabPages, so a
                    // later Show can add it back.
                    this.tabControl1.TabPages.Remove(view);
                    break;
                case TabCtrlConfig.Select:
                    if (this.tabControl1.TabPages.Contains(view))
                    {
                        view.ForeColor = Color.Black;
                        this.tabControl1.SelectTab(view);
                    }

                    break;
            }
        }

        /// <summary>
        /// Cleans the resources.
        /// </summary>
        public void CleanResources()
        {
            foreach (KeyValuePair<string, GridParameters> pair in this.gridControls)
            {
                pair.Value.ClearSettings();
            }
        }

        /// <summary>
        /// Gets the view.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>returns the view with the name specified</returns>
        public GridParameters GetView(string name)
        {
            GridParameters view;
            // Returns null for a name that was never registered, so callers check for null before
            // use.
            this.gridControls.TryGetValue(name, out view);
            return view;
        }

        /// <summary>
        /// Initializes the class for the specified trace manager.
        /// </summary>
        /// <param name="dataManager">The data manager.</param>
        /// <param name="controller">The controller.</param>
        public void Initialize(ICADataTraceManager dataManager, DataTraceController controller)
        {
            this.dataTraceManager = dataManager;

            // TraceType is a flag set, so several initializers may run. They ask for the same grid
            // names, but AddView keeps the first grid under each GridName; a later duplicate is
            // initialized and then dropped.
            if ((this.dataTraceManager.TraceType & TraceSettingType.DataTrace) > 0)
            {
                this.InitializeDataTrace(controller);
            }

            if ((this.dataTraceManager.TraceType & TraceSettingType.FFTTrace) > 0)
            {
                this.InitializeFFT(controller);
            }

            if ((this.dataTraceManager.TraceType & TraceSettingType.RTTrace) > 0)
            {
                this.InitializeRTT(controller);
            }
        }

        /// <summary>
        /// Loads the strings.
        /// </summary>
        public void LoadStrings()
        {
            foreach (var pair in this.gridControls)
            {
                pair.Value.LoadStrings();

                if (this.tabPages.ContainsKey(pair.Value.GridName))
                {
                    this.tabPages[pair.Value.GridName].Text = pair.Value.Caption;
                }
            }
        }

        /// <summary>
        /// Called when we're loading project settings.
        /// This function makes no attempt to preserve any changes set in the design time
        /// ancestors of this class, so it all gets sucked in from the XML syn file.
        /// </summary>
        /// <param name="navigablePath">The navigable path.</param>
        public void OnSettingsLoad(IXPathNavigable navigablePath)
        {
            XPathNavigator xmlNav = navigablePath.CreateNavigator();
            xmlNav.MoveToRoot();
            if (xmlNav.MoveToFirstChild())
            {
                // Skips leading non-element nodes, such as the XML declaration or comments, to
                // reach the document element.
                while (xmlNav.NodeType != XPathNodeType.Element)
                {
                    xmlNav.MoveToNext();
                }

                // The TRACES block is accepted either as the document element or directly under a
                // "config" wrapper.
                if (xmlNav.Name == ConfigNodeName)
                {
                    xmlNav.MoveToFirstChild();
                }

                if (xmlNav.Name == TracesNodeName && xmlNav.MoveToFirstChild())
                {
                    while (xmlNav.NodeType != XPathNodeType.Element)
                    {
                        xmlNav.MoveToNext();
                    }

                    // The navigator must finish each call on the trace element itself, or
                    // MoveToNext would walk child or attribute siblings instead of the next trace.
                    this.AnalyzeTraceNode(xmlNav);
                    while (xmlNav.MoveToNext())
                    {
                        this.AnalyzeTraceNode(xmlNav);
                    }
                }
            }
        }

        /// <summary>
        /// Called when we're saving project settings.
        /// </summary>
        /// <param name="xmlTextWriter">The XML text writer.</param>
        public void OnSettingsSave(XmlWriter xmlTextWriter)
        {
            // Without a manager no TRACES element is written, so a later load finds nothing to
            // apply and leaves styles untouched.
            if (this.dataTraceManager == null)
            {
                return;
            }

            xmlTextWriter.WriteStartElement(TracesNodeName);
            var traces = new List<ICATracePlot>();
            traces.AddRange(this.dataTraceManager.CurrentTraceCapture.Traces);
            foreach (var traceCapture in this.dataTraceManager.TraceCaptureCollection)
            {
                traces.AddRange(traceCapture.Traces);
            }

            // Ids run on across all captures: the current capture first, then each stored one in
            // collection order. With 3 current traces and one stored capture of 2, the ids are 0
            // to 4. AnalyzeTraceNode resolves them against the captures present at load time.
            var traceid = 0;
            foreach (var trace in traces)
            {
                xmlTextWriter.WriteStartElement(TraceNodeName);
                xmlTextWriter.WriteAttributeString(TraceIdAttributeName, UtilityFunctions.FormatIntegerForGui(traceid));

                xmlTextWriter.WriteStartElement(ColorNodeName);
                // ColorTranslator gives a name for known colours ("Red") and "#RRGGBB" otherwise.
                // FromHtml reads both back on load.
                xmlTextWriter.WriteString(ColorTranslator.ToHtml(trace.Style.LineColor));
                xmlTextWriter.WriteEndElement();

                xmlTextWriter.WriteStartElement(LineStyleNodeName);
                xmlTextWriter.WriteValue(StyleConversions.GetLineStyleCode(trace.Style.LineStyle));
                xmlTextWriter.WriteEndElement();

                xmlTextWriter.WriteStartElement(PointStyleNodeName);
                xmlTextWriter.WriteValue(StyleConversions.GetPointStyleCode(trace.Style.PointStyle));
                xmlTextWriter.WriteEndElement();

                xmlTextWriter.WriteStartElement(WidthNodeName);
                xmlTextWriter.WriteString(UtilityFunctions.FormatIntegerForGui(trace.Style.LineWidth));
                xmlTextWriter.WriteEndElement();

                xmlTextWriter.WriteEndElement();
                traceid++;
            }

            xmlTextWriter.WriteEndElement();
        }

        /// <summary>
        /// Called when [online status changed].
        /// </summary>
        /// <param name="online">if set to <c>true</c> [online].</param>
        public void OnlineStatusChanged(bool online)
        {
            if (online)
            {
                this.ChangeTabState(TabCtrlConfig.Enable, "TraceSettingsGrid");
                this.ChangeTabState(TabCtrlConfig.Enable, "GeneralSettingsGrid");
                this.ChangeTabState(TabCtrlConfig.Enable, "TriggerSettingsGrid");
                this.ChangeTabState(TabCtrlConfig.Enable, "ConfigSettingsGrid");
                this.ChangeTabState(TabCtrlConfig.Enable, "HistorySettingsGrid");

                // This cast assumes the "TraceSettingsGrid" entry is always a GridTraceSettings,
                // as CreateAndLoadGrid creates it.
                var view = this.GetView("TraceSettingsGrid");
                if (view != null)
                {
                    ((GridTraceSettings)view).RefreshParameterValues();
                }
            }
        }

        /// <summary>
        /// Pushes current grid view values to the settings.
        /// </summary>
        public void PopulateParameters()
        {
            // Null entries are skipped. Each grid writes its own values back to the settings.
            foreach (KeyValuePair<string, GridParameters> item in this.gridControls)
            {
                if (item.Value != null)
                {
                    item.Value.PopulateParameters();
                }
            }
        }

        /// <summary>
        /// Prints my grids.
        /// </summary>
        /// <param name="printer">The printer.</param>
        public void PrintGrids(Printer printer)
        {
            GridParameters view = this.GetView("TraceSettingsGrid");
            if (view != null)
            {
                printer.PrintDataGridView(view.GridView, Resources.Control_DataTrace_TabParameterSettings);
            }

            view = this.GetView("TriggerSettingsGrid");
            if (view != null)
            {
                printer.PrintDataGridView(view.GridView, Resources.Control_DataTrace_TabTriggerSettings);
            }

            view = this.GetView("GeneralSettingsGrid");
            if (view != null)
            {
                printer.PrintDataGridView(view.GridView, Resources.Control_DataTrace_TabGeneralSettings);
            }

            view = this.GetView("ConfigSettingsGrid");
            if (view != null)
            {
                printer.PrintDataGridView(view.GridView, Resources.Control_DataTrace_TabGeneralSettings);
            }

            view = this.GetView("CursorSettingsGrid");
            if (view != null)
            {
                printer.PrintDataGridView(view.GridView, Resources.Control_DataTrace_TabCursors);
            }
        }

        /// <summary>
        /// Selects my parent indepedent of tab relationship.
        /// </summary>
        public void SelectParent()
        {
            foreach (var item in this.gridControls)
            {
                // Focus moves from a focused grid to its hosting tab page, whichever tab is
                // currently selected.
                if (item.Value != null
                  && item.Value.GridView.Focused)
                {
                    TabPage page;
                    if (this.tabPages.TryGetValue(item.Key, out page))
                    {
                        page.Select();
                        page.Focus();
                    }
                }
            }
        }

        /// <summary>
        /// Updates my settings based on properties in <see cref="ConfigurationDisplay.Settings"/>
        /// </summary>
        public void UpdateSettings()
        {
            if (this.Settings != null)
            {
                this.Settings.ApplySettingsToConfigurationDisplay(this);
            }
        }

        /// <summary>
        /// Initializes my RT trace settings.
        /// </summary>
        /// <param name="controller">The controller.</param>
        private void InitializeRTT(DataTraceController controller)
        {
            this.CreateAndLoadGrid("TraceSettingsGrid", controller);
            // Each grid is shown before it is disabled, so its page is present in the tab control
            // before the state change reaches the grid.
            this.ChangeTabState(TabCtrlConfig.Show, "TraceSettingsGrid");

            this.CreateAndLoadGrid("GeneralSettingsGrid", controller);
            this.ChangeTabState(TabCtrlConfig.Show, "GeneralSettingsGrid");
            this.ChangeTabState(TabCtrlConfig.Disable, "GeneralSettingsGrid");

            this.CreateAndLoadGrid("TriggerSettingsGrid", controller);
            this.ChangeTabState(TabCtrlConfig.Show, "TriggerSettingsGrid");
            this.ChangeTabState(TabCtrlConfig.Disable, "TriggerSettingsGrid");

            this.CreateAndLoadGrid("CursorSettingsGrid", controller);
            this.ChangeTabState(TabCtrlConfig.Show, "CursorSettingsGrid");
            this.ChangeTabState(TabCtrlConfig.Disable, "CursorSettingsGrid");
        }

        /// <summary>
        /// Initializes my FFT settings.
        /// </summary>
        /// <param name="controller">The controller.</param>
        private void InitializeFFT(DataTraceController controller)
        {
            this.CreateAndLoadGrid("TraceSettingsGrid", controller);
            this.ChangeTabState(TabCtrlConfig.Show, "TraceSettingsGrid");

            this.CreateAndLoadGrid("ConfigSettingsGrid", controller);
            this.ChangeTabState(TabCtrlConfig.Show, "ConfigSettingsGrid");
            this.ChangeTabState(TabCtrlConfig.Disable, "ConfigSettingsGrid");

            this.CreateAndLoadGrid("CursorSettingsGrid", controller);
            this.ChangeTabState(TabCtrlConfig.Show, "CursorSettingsGrid");
            this.ChangeTabState(TabCtrlConfig.Disable, "CursorSettingsGrid");

            // In FFT mode the trace grid is brought to the front once all pages exist.
            this.ChangeTabState(TabCtrlConfig.Select, "TraceSettingsGrid");
        }

        /// <summary>
        /// Initializes my data trace settings.
        /// </summary>
        /// <param name="controller">The controller.</param>
        private void InitializeDataTrace(DataTraceController controller)
        {
            this.CreateAndLoadGrid("TraceSettingsGrid", controller);
            this.ChangeTabState(TabCtrlConfig.Show, "TraceSettingsGrid");

            this.CreateAndLoadGrid("GeneralSettingsGrid", controller);
            this.ChangeTabState(TabCtrlConfig.Show, "GeneralSettingsGrid");
            this.ChangeTabState(TabCtrlConfig.Disable, "GeneralSettingsGrid");

            this.CreateAndLoadGrid("TriggerSettingsGrid", controller);
            this.ChangeTabState(TabCtrlConfig.Show, "TriggerSettingsGrid");
            this.ChangeTabState(TabCtrlConfig.Disable, "TriggerSettingsGrid");

            this.CreateAndLoadGrid("CursorSettingsGrid", controller);
            this.ChangeTabState(TabCtrlConfig.Show, "CursorSettingsGrid");
            this.ChangeTabState(TabCtrlConfig.Disable, "CursorSettingsGrid");

            this.CreateAndLoadGrid("HistorySettingsGrid", controller);
            // The history grid is created and registered but starts hidden. It can be revealed
            // later through ChangeTabState with Show.
            this.ChangeTabState(TabCtrlConfig.Hide, "HistorySettingsGrid");
            this.ChangeTabState(TabCtrlConfig.Disable, "HistorySettingsGrid");
        }

        /// <summary>
        /// Creates the and load grid.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="controller">The controller.</param>
        private void CreateAndLoadGrid(string name, DataTraceController controller)
        {
            GridParameters view = null;

            // Unrecognised names create no grid. A grid whose Initialize returns false is
            // discarded, and no tab is made for it.
            switch (name)
            {
                case "TraceSettingsGrid":
                    view = new GridTraceSettings();
                    break;
                case "GeneralSettingsGrid":
                    view = new GridGeneralSettings();
                    break;
                case "TriggerSettingsGrid":
                    view = new GridTriggerSettings();
                    break;
                case "ConfigSettingsGrid":
                    view = new GridConfigurationSettings();
                    break;
                case "CursorSettingsGrid":
                    view = new GridCursorSettings();
                    break;
                case "HistorySettingsGrid":
                    view = new GridTraceHistorySettings();
                    break;
            }

            if (view != null)
            {
                // Settings may still be null here. It is passed through as it stands.
                var wasSuccessful = view.Initialize(this.dataTraceManager, controller, this.Settings);

                if (wasSuccessful)
                {
                    this.AddView(view);
                }
            }
        }

        /// <summary>
        /// Analyses the trace node.
        /// </summary>
        /// <param name="xmlNav">The XML nav.</param>
        private void AnalyzeTraceNode(XPathNavigator xmlNav)
        {
            if (this.dataTraceManager == null)
            {
                return;
            }
            
            ICATracePlot trace = null;
            // The first attribute is taken as the id; OnSettingsSave writes only "id". ValueAsInt
            // throws FormatException on a non-integer id, and nothing here catches it.
            if (xmlNav.MoveToFirstAttribute())
            {
                int traceid = xmlNav.ValueAsInt;
                // Ids below the current capture's trace count address that capture directly. The
                // saved numbering begins there.
                if (traceid < this.dataTraceManager.CurrentTraceCapture.Traces.Count)
                {
                    trace = this.dataTraceManager.CurrentTraceCapture.Traces[traceid];
                }

                if (trace == null)
                {
                    int normalizedTraceId = traceid - this.dataTraceManager.CurrentTraceCapture.Traces.Count;
                    foreach (var traceCapture in this.dataTraceManager.TraceCaptureCollection)
                    {
                        if (normalizedTraceId >= 0 && normalizedTraceId < traceCapture.Traces.Count)
                        {
                            trace = traceCapture.Traces[normalizedTraceId];
                        }

                        normalizedTraceId -= traceCapture.Traces.Count;
                    }
                }
            }

            if (trace == null)
            {
                return;
            }

            // Back from the id attribute to the trace element, whose children hold the style
            // values.
            xmlNav.MoveToParent();
            if (xmlNav.HasChildren)
            {
                // Color is read only as the first child. An unparsable colour string keeps the
                // existing colour and does not stop the other values loading.
                if (xmlNav.MoveToFirstChild() && xmlNav.Name == ColorNodeName)
                {
                    try
                    {
                        trace.Style.LineColor = ColorTranslator.FromHtml(xmlNav.Value);
                    }
                    catch (FormatException)
                    {
                    }
                }

                // Line style, point style and width are matched by name, so their order is free. A
                // non-integer value throws from ValueAsInt.
                while (xmlNav.MoveToNext())
                {
                    if (xmlNav.Name == LineStyleNodeName)
                    {
                        trace.Style.LineStyle = StyleConversions.GetLineStyleByCode(xmlNav.ValueAsInt);
                    }

                    if (xmlNav.Name == PointStyleNodeName)
                    {
                        trace.Style.PointStyle = StyleConversions.GetPointStyleByCode(xmlNav.ValueAsInt);
                    }

                    if (xmlNav.Name == WidthNodeName)
                    {
                        trace.Style.LineWidth = xmlNav.ValueAsInt;
                    }
                }

                // Return to the trace element so the caller's MoveToNext advances to the next
                // trace.
                xmlNav.MoveToParent();
            }
        }

        /// <summary>
        /// Tabs the control focus.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void TabControlFocus(object sender, EventArgs e)
        {
            // When the control gains focus, focus is handed to the selected page so keyboard input
            // reaches its grid. Under Mono, selecting the page raises Enter on this control again;
            // that nested call returns at once.
            TabPage tabPage = this.tabControl1.SelectedTab;

            if (tabPage != null && !this.focusingPage)
            {
                this.focusingPage = true;
                try
                {
                    tabPage.Select();
                    tabPage.Focus();
                }
                finally
                {
                    this.focusingPage = false;
                }
            }
        }

        /// <summary>
        /// Clean up the disposable items in this control.
        /// </summary>
        /// <param name="disposing">true if the control should be cleaned up, or false otherwise</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Draws the UI controls for this control.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl1 = new TabControl();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();

            this.tabControl1.Alignment = TabAlignment.Bottom;
            this.tabControl1.Dock = DockStyle.Fill;
            this.tabControl1.HotTrack = true;
            this.tabControl1.Location = new Point(0, 0);
            this.tabControl1.Margin = new Padding(0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(619, 184);
            this.tabControl1.TabIndex = 1;
            this.Controls.Add(this.tabControl1);

            this.Name = "ConfigurationDisplay";
            this.Size = new Size(619, 184);

            this.Enter += this.TabControlFocus;
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
