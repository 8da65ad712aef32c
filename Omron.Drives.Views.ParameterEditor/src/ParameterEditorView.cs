/*
 * Hosts the parameter grid control as a view. Initialize reads the context's property dictionary
 * to pick a basic or advanced layout, then loads the device's parameters into the grid; Open syncs
 * the online state and settings, and Close cancels running work and unhooks events. Commands
 * arrive from toolbar buttons, the grid's popup menu and action ids passed to OnActionPerformed,
 * and ExecuteAction routes them to the same click handlers. Transfer and reset handlers act on the
 * indices in selectedParameters, which the grid's selection event keeps current, and each one ends
 * by refreshing the grid. Settings come in through OnSettingsChanged and OnSettingsLoad and go
 * back out through OnSettingsSave, while a lazily built find dialog searches the grid's parameter
 * list.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing.Printing;
using System.Threading;
using System.Windows.Forms;
using System.Reflection;
using System.Text;


using Omron.Controls;
using Omron.Controls.PE4NET;
using Omron.Common.Resources;
using Omron.Common.DataModel;
using Omron.Drives.Persistence;


namespace Omron.Drives.Views.ParameterEditor
{
    using Omron.Common.DataModel;
    using Omron.Common.Resources;
    using System.Xml;

    public partial class ParameterEditorView : UserControl, IView, IParameterListener, ISettingsChangedListener, ISettingsSerializable, IDeviceListener, IActionListener, IActionObserver
    {
        /// <summary>
        /// File name, under the user's temp folder, that LoadHTMLFirstTime writes the help HTML
        /// into before pointing the grid's browser at it.
        /// </summary>
        private const string CXDriveHTMLTmpFile = "cxdrivehelp.html";
        /// <summary>
        /// Timeout in milliseconds for the named mutex in LoadHTMLFirstTime; if the mutex is not
        /// acquired within one second, the help file is not written.
        /// </summary>
        private const int MutexWaitTime = 1000;

        /// <summary>
        /// Set once by Initialize; Open, Close and OnSettingsChanged read this.context.Properties
        /// and this.context.Device, so Initialize must run before any of them.
        /// </summary>
        private IContext context;
        private ICADevice device;
        private ICALogger logger;
        private IActionManager actionManager;
        /// <summary>
        /// Parameters the transfer, reset and graph commands act on.
        /// OnParameterEditorParameterSelected and LoadHTMLFirstTime overwrite it, and a category
        /// selection sets it back to null, which CreateSelectedIndices turns into an empty index
        /// list.
        /// </summary>
        private ICAParameter[] selectedParameters = null;

        /// <summary>
        /// Last value read from the "Filter.Status" property; a value above zero is applied as a
        /// status filter, and zero or below clears it.
        /// </summary>
        private int statusFilter;

        /// <summary>
        /// The numeric values come from the find dialog's SelectedLocation index, so Basic must
        /// stay 0 and FullText 1 for the cast in the find handlers to keep matching.
        /// </summary>
        protected enum SearchCriteria
        {
            Basic,
            FullText
        }
        
        /// <summary>
        /// lastSearchString and lastSearchIndex remember where Find Next stopped, so that repeated
        /// presses with the same text move forward through the list instead of restarting.
        /// </summary>
        private string lastSearchString = string.Empty;
        private int lastSearchIndex = -1;
        private FindDialog findDialog = null;

        /// <summary>
        /// Category filter last applied while the grid held parameters; OnSettingsChanged compares
        /// against it to decide whether to move focus to the first visible row.
        /// </summary>
        private ICACategory oldCategory = null;

        private bool showReservedParameters = false;
        private bool showHiddenParameters = false;        

        private int languageID;
        
        /// <summary>
        /// Monitor passed to every transfer, reset and import call; Initialize sets it either to a
        /// ProgressMonitor tied to this view's status bar or to the context's monitor.
        /// </summary>
        private ICAProgressMonitor monitor;

        /// <summary>
        /// Read from the "Application" property in Initialize; it decides toolbar visibility, the
        /// categories and columns shown, how undo works and which extra buttons appear.
        /// </summary>
        private ApplicationType hostApplication;

        public ParameterEditorView()
        {
            // Builds the designer layout; no device data is loaded until Initialize is called.
            this.InitializeComponent();
        }

        /// <summary>
        /// Handler wired by the FindDialog property; it does nothing on close, so the search
        /// position survives until the dialog is shown again.
        /// </summary>
        void OnFindDialogFormClosed(object sender, FormClosedEventArgs e)
        {            
        }

        /// <summary>
        /// Each time the dialog is shown, the search restarts from the top and earlier highlights
        /// are cleared.
        /// </summary>
        void OnFindDialogShown(object sender, EventArgs e)
        {
            this.lastSearchIndex = -1;
            this.m_peControl.UnselectAllParameters();
        }

        /// <summary>
        /// Compares case-insensitively by lowering both sides, and checks Index, Unit and
        /// ShortDescription in that order, stopping at the first hit; LongDescription is checked
        /// only for FullText. An empty search string matches every parameter, because every string
        /// contains the empty string. Example: searching "Speed" lowers it to "speed" and matches a
        /// unit or description that holds "SPEED".
        /// </summary>
        private bool MatchSearchString(ICAParameter par, string searchString, SearchCriteria criteria)
        {
            searchString = searchString.ToLower();
            if (par.Index.ToLower().Contains(searchString))
            {
                return true;
            }
            if (par.Unit.ToLower().Contains(searchString))
            {
                return true;
            }
            if (par.ShortDescription.ToLower().Contains(searchString))
            {
                return true;
            }
            if (criteria == SearchCriteria.FullText)
            {
                if (par.LongDescription.ToLower().Contains(searchString))
                {
                    return true;
                }
            }
            return false;
        }

        void OnFindDialogBookmarkAllClicked(object sender, EventArgs e)
        {
            // Clears the old selection first, so that only the current matches end up selected.
            this.m_peControl.UnselectAllParameters();           
            // The dialog only ever gets the single "Basic" location at index 0, so unless the
            // dialog changes the selection, this cast yields SearchCriteria.Basic and long
            // descriptions are not searched.
            SearchCriteria criteria = (SearchCriteria)this.findDialog.SelectedLocation;
            
            // Selects every matching row in one pass instead of stepping through them, so this
            // handler leaves the Find Next position untouched.
            for (int i = 0; i < this.m_peControl.ParameterCount; i++)
            {                
                if (this.MatchSearchString(this.m_peControl.GetParameter(i), this.findDialog.SearchString, criteria))
                {
                    this.m_peControl.SelectParameter(i);
                }
            }
        }

        /// <summary>
        /// Example: with matches at rows 2 and 7 of 10, the first press starts at row 0 and focuses
        /// row 2, the second starts at row 3 and focuses row 7, and the third finds nothing from
        /// row 8, shows the not-found message and sets the index back to -1.
        /// </summary>
        void OnFindDialogFindNextClicked(object sender, EventArgs e)
        {
            string searchString = this.findDialog.SearchString;
            // Changing the search text restarts the scan from the first row, instead of continuing
            // from a hit on the previous text.
            if (searchString != this.lastSearchString)
            {
                this.lastSearchIndex = -1;
                this.lastSearchString = searchString;
            }
            SearchCriteria criteria = (SearchCriteria)this.findDialog.SelectedLocation;
            // Clears the selection so that only the focused match stands out after this press.
            this.m_peControl.UnselectAllParameters();            
            bool retry = false;
            // The search resumes after the last hit. On a miss, the index is reset to -1 so the
            // next press starts over.
            for (int i = this.lastSearchIndex + 1; i < this.m_peControl.ParameterCount; i++)
            {                
                if (this.MatchSearchString(this.m_peControl.GetParameter(i), searchString, criteria))
                {
                    this.m_peControl.FocusParameter(i);
                    this.lastSearchIndex = i;
                    retry = true;
                    break;
                }
            }
            if (!retry)
            {
                string caption = Resources.ParameterEditorView_Dialog_Text;
                string message = Resources.ParameterEditorView_Dialog_Message_NotFound;
                // The resource text uses a "%s" placeholder, so it is turned into "{0}" before
                // string.Format inserts the search text.
                message = message.Replace("%s", "{0}");
                this.device.Messages.Show(caption, string.Format(message, this.findDialog.SearchString), CAMessageBoxButtons.OK, CAMessageBoxIcon.None);
                this.lastSearchIndex = -1;
            }            
        }
        #region IView Members        
        /// <summary>
        /// Gets the id of the view.
        /// </summary>
        public string Id
        {
            // Fixed id string that names this view and is also used as the "Id" in its debug log
            // lines.
            get { return "Omron.Drives.Views.ParameterEditorView"; }
        }

        /// <summary>
        /// Gets the caption of the view.
        /// </summary>
        public string Caption
        {
            get { return "Parameter Editor"; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is closable.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is closable; otherwise, <c>false</c>.
        /// </value>
        public bool IsClosable
        {
            // Always true, and Close also always returns true, so this view never refuses to
            // close.
            get { return true; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is modal.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is modal; otherwise, <c>false</c>.
        /// </value>
        public bool IsModal
        {
            get { return false; }
        }

        
        /// <summary>
        /// Set in Initialize when the host application is ADVANCED or DRIVE_MONITOR; it turns on
        /// the toolbar, the status bar and the view's own ProgressMonitor.
        /// </summary>
        protected internal bool AdvancedView { get; set; }

        /// <summary>
        /// Must run before Open. Later steps use this.device, this.logger and hostApplication, and
        /// InitializePE calls OnSettingsChanged, which needs them, so they are set first. The popup
        /// items are added, then the grid is configured, and only then are the device's parameters
        /// loaded into it.
        /// </summary>
        public void Initialize(IContext context)
        {            
            this.context = context;

            this.device = context.Device;
            this.logger = context.Logger;

            // Falls back to ApplicationType.BASIC when "Application" is missing or does not hold
            // an ApplicationType.
            hostApplication = this.GetApplicationTypeProperty(this.context.Properties, "Application", ApplicationType.BASIC);

            AdvancedView = (hostApplication == ApplicationType.ADVANCED || hostApplication == ApplicationType.DRIVE_MONITOR);

            this.actionManager = context.ActionManager;
            // The grid always gets the context's monitor, even in the advanced view where
            // this.monitor is a separate ProgressMonitor for this view's own commands.
            this.m_peControl.ProgressMonitor = context.Monitor;            
            this.m_peControl.HostApplication = hostApplication;
            // Setting Language also creates the find dialog through the FindDialog property, so
            // the dialog exists from initialization on.
            this.Language = this.GetIntProperty(this.context.Properties, "Language", 0);
            this.showReservedParameters = this.GetBoolProperty(this.context.Properties, "ShowReserved", false);
            this.showHiddenParameters = this.GetBoolProperty(this.context.Properties, "ShowHidden", false);

            // The toolbar and status bar are hidden here and shown again only in the advanced
            // branch below, so the basic view never shows them.
            this.m_toolBar.Visible = false;
            this.m_toolStripContainer.TopToolStripPanelVisible = false;
            this.m_statusBar.Visible = false;
            this.m_toolStripContainer.BottomToolStripPanelVisible = false;

            // Advanced View settings.
            if (AdvancedView)
            {                
                // The advanced view hides the print and export buttons while keeping the rest of
                // the toolbar; print and export are still reachable through ExecuteAction.
                this.m_printPreviewButton.Visible = false;
                this.m_printSetupButton.Visible = false;
                this.m_exportButton.Visible = false;

                this.m_toolBar.Visible = true;
                this.m_toolStripContainer.TopToolStripPanelVisible = true;
                this.m_statusBar.Visible = true;
                // This monitor reports through this view, so the status bar's Cancel label can
                // stop its work through OnStatusCancelButtonClick.
                this.monitor = new ProgressMonitor(null, this);
            }
            else
            {
                // The basic view shares the context's monitor, and the compare button and its
                // separator are hidden because that view has no toolbar.
                this.monitor = context.Monitor;
                this.m_compareParams.Visible = false;
                this.toolStripSeparator4.Visible = false;
            }

            // Outside Drive Monitor, hide some buttons.
            if (hostApplication != ApplicationType.DRIVE_MONITOR)
            {
                // Options and its two separators stay visible only when the host is DRIVE_MONITOR.
                this.toolStripSeparator2.Visible = false;
                this.toolStripSeparator3.Visible = false;
                this.m_optionsButton.Visible = false;
            }

            // Starting from true and combining with &= leaves true only when the host is
            // DRIVE_MONITOR.
            bool isSupportedController = true;
            isSupportedController &= hostApplication == ApplicationType.DRIVE_MONITOR; // Only visible inside Drive Monitor
            if (!isSupportedController)
            {
                this.m_exportParameterButton.Visible = false;
                this.m_importParameterButton.Visible = false;
            }

            // Each link of the chain is checked for null before the family code is compared, so a
            // device with no connection or firmware data counts as not known.
            bool isKnownEcatDevice = (this.device.Connection != null
                && this.device.Connection.Firmware != null
                && this.device.Connection.Firmware.Model != null
                && this.device.Connection.Firmware.Model.Family != null
                && this.device.Connection.Firmware.Model.Family.Code != null);

            if (isKnownEcatDevice)
            {
                // Compares the family code by exact, case-sensitive string equality with the six
                // listed codes; any other code disables export and import.
                isKnownEcatDevice &= (this.device.Connection.Firmware.Model.Family.Code == "R88D-KN" ||
                                      this.device.Connection.Firmware.Model.Family.Code == "R88D-KT" ||
                                      this.device.Connection.Firmware.Model.Family.Code == "R88D-KP" ||
                                      this.device.Connection.Firmware.Model.Family.Code == "R88D-KN-L" ||
                                      this.device.Connection.Firmware.Model.Family.Code == "R88D-KN-SK" || 
                                      this.device.Connection.Firmware.Model.Family.Code == "R88D-KN-SG");
            }

            // Export and import stay enabled only when both conditions hold; otherwise the buttons
            // remain visible in DRIVE_MONITOR but are disabled.
            bool addExportImportButtons = true;
            addExportImportButtons &= isSupportedController;
            addExportImportButtons &= isKnownEcatDevice;
            if (!addExportImportButtons)
            {
                this.m_exportParameterButton.Enabled = false;
                this.m_importParameterButton.Enabled = false;
            }

            this.InitializePopupMenu();
            this.InitializePE(context);
            // Loads every parameter the device holds; filters applied earlier in InitializePE then
            // decide which rows appear.
            this.m_peControl.LoadParameter(this.device.Parameters.Values);

            this.logger.LogDebug("ParameterEditorView", "Initialize View " + this.Id + " with Language " + this.m_peControl.Language);
        }

        /// <summary>
        /// Returns the stored value only when the key exists and the value is a boxed int;
        /// otherwise it returns def. Example: if "Language" holds the string "3", the type check
        /// fails and the default 0 is returned. The other property getters below follow the same
        /// pattern for their own types.
        /// </summary>
        private int GetIntProperty(IDictionary<string, object> props, string key, int def)
        {
            int val = def;
            if (props.ContainsKey(key))
            {
                if (props[key] is int)
                {
                    val = (int)props[key];
                }
            }
            return val;
        }
        private ICACategory GetCategoryProperty(IDictionary<string, object> props, string key, ICACategory def)
        {
            ICACategory category = def;
            if (props.ContainsKey(key))
            {
                if (props[key] is ICACategory)
                {
                    category = (ICACategory)props[key];
                }
            }
            return category;
        }

        private ApplicationType GetApplicationTypeProperty(IDictionary<string, object> props, string key, ApplicationType def)
        {
            ApplicationType val = def;
            if (props.ContainsKey(key))
            {
                if (props[key] is ApplicationType)
                {
                    val = (ApplicationType)props[key];
                }
            }
            return val;
        }

        private bool GetBoolProperty(IDictionary<string, object> props, string key, bool def)
        {
            bool val = def;
            if (props.ContainsKey(key))
            {
                if (props[key] is bool)
                {
                    val = (bool)props[key];
                }
            }
            return val;
        }

        private string GetStringProperty(IDictionary<string, object> props, string key, string def)
        {
            string val = def;
            if (props.ContainsKey(key))
            {
                if (props[key] is string)
                {
                    val = (string)props[key];
                }
            }
            return val;
        }

        /// <summary>
        /// Returns def when the key is missing; when the key exists, its value is cast to ZoneType
        /// directly, with no type check like the other getters have.
        /// </summary>
        private ZoneType GetZoneTypeProperty(IDictionary<string, object> props, string key, ZoneType def)
        {
            ZoneType val = def;
            if (props.ContainsKey(key))
            {
                val = (ZoneType)props[key];
            }
            return val;
        }

        private void InitializePE(IContext context)
        {
            // Resets categories, the filter toolbar and the more-info column to their basic-view
            // values; the host checks further down then turn on whatever the advanced hosts need.
            this.m_peControl.UseCategories = false;
            this.m_peControl.UseSubCategories = false;
            this.m_peControl.ShowFilterToolBar = false;
            this.m_peControl.ShowMoreInfoColumn = this.GetBoolProperty(this.context.Properties, "ManualsInstalled", false);
            // Button texts are taken again from the resources here, so they follow the language
            // the resources resolve to when the view is initialized.
            this.m_resetAllButton.Text = Resources.ParameterEditorView_ParameterResetAll_Text;
            this.m_resetButton.Text = Resources.ParameterEditorView_ParameterReset_Text;
            this.m_downloadButton.Text = Resources.ParameterEditorView_ParameterDownloadAction_Text;
            this.m_uploadButton.Text = Resources.ParameterEditorView_ParameterUploadAction_Text;
            this.m_printButton.Text = Resources.ParameterEditorView_Print_Text;
            this.m_uploadAllButton.Text = Resources.ParameterEditorView_ParameterUploadAllAction_Text;
            this.m_downloadAllButton.Text = Resources.ParameterEditorView_ParameterDownloadAllAction_Text;
            this.m_importParameterButton.Text = Resources.ParameterEditorView_Import_Text;
            this.m_exportParameterButton.Text = Resources.ParameterEditorView_Export_Text;
            this.m_optionsButton.Text = Resources.Control_DataTrace_Options;

            if (!this.m_peControl.ShowMoreInfoColumn)
            {
                this.logger.LogDebug("ParameterEditorView", "No manuals installed, hide MorInfo column.");
            }

            // Runs here, before ShowODColumn is set below, so the address column chosen in this
            // call uses the designer's ShowODColumn value; Open calls OnSettingsChanged again and
            // recomputes it with the final value.
            this.OnSettingsChanged(this.context.Properties);

            if (hostApplication == ApplicationType.ADVANCED)
            {
                // The family type id is copied into the grid only when EnDeviceType defines that
                // value; otherwise the grid keeps its current DeviceType.
                int deviceType = context.Device.Connection.Firmware.Model.Family.Type.Id;
                if (Enum.IsDefined(typeof(EnDeviceType), deviceType))
                {
                    this.m_peControl.DeviceType = (EnDeviceType)deviceType;
                }
            }

            if (hostApplication == ApplicationType.ADVANCED || hostApplication == ApplicationType.DRIVE_MONITOR)
            {
                this.m_peControl.UseCategories = true;
                this.m_peControl.ShowFilterToolBar = true;
                // The advanced hosts always hide the more-info column, overriding the
                // "ManualsInstalled" value that OnSettingsChanged applied just before.
                this.m_peControl.ShowMoreInfoColumn = false;
            }

            if (hostApplication == ApplicationType.DRIVE_MONITOR)
            {
                // Subscribed only for DRIVE_MONITOR; Close removes the handler for every host, and
                // removing a handler that was never added does nothing.
                context.Device.ParameterManager.ParameterChanged += ParameterManagerParameterChanged;
            }

            if (context.Device != null && context.Device.Connection != null)
            {
              ICADeviceModel model = context.Device.Connection.Firmware.Model;

              // Counts the connection as a switch when it is one of the listed protocol types, or
              // when the model matches one of the listed family codes or caption endings. Such
              // devices show the OD column.
              bool isSwitch = (
                  context.Device.Connection.Type == ProtocolType.ETHERNET_VIA_NJ ||
                  context.Device.Connection.Type == ProtocolType.ETHERNET_VIA_NX ||
                  context.Device.Connection.Type == ProtocolType.ETHERNET_VIA_PLC_CPUUNIT ||
                  context.Device.Connection.Type == ProtocolType.ETHERNET_VIA_RIP ||
                  context.Device.Connection.Type == ProtocolType.ETHERNET_VIA_EIP ||
                  context.Device.Connection.Type == ProtocolType.DESIRED_VALUES_POST ||
                  (model.Family.Code == "R88D-KN" && model.Caption.EndsWith("ECT")) ||
                  (model.Caption.EndsWith("ECT-L") || model.Family.Code == "R88D-KN-SK" || model.Family.Code == "R88D-KN-SG"));
                this.m_peControl.ShowODColumn = isSwitch;
                // The index column is hidden for switch devices, except for the two inverter
                // device types, which keep it.
                this.m_peControl.ShowIndexColumn = !isSwitch ||
                  model.Family.Type.Id == (int)EnDeviceType.INVERTER_RX ||
                  model.Family.Type.Id == (int)EnDeviceType.INVERTER_F_RX;
            }

        }

        void InitializePopupMenu()
        {
            // Adds the popup entries whose ids ExecuteAction handles directly when
            // OnParameterEditorPopupMenuItemClicked forwards them.
            this.m_peControl.AddPopupMenuItem("Parameter.Download", Resources.ParameterEditorView_ParameterDownloadAction_Text, true);
            this.m_peControl.AddPopupMenuItem("Parameter.Upload", Resources.ParameterEditorView_ParameterUploadAction_Text);
            this.m_peControl.AddPopupMenuItem("Parameter.Export", Resources.ParameterEditorView_ParameterExportAction_Text, true);
        }

        /// <summary>
        /// Writes the grid's current help HTML to the shared temp file and points the grid's
        /// browser at it. The named mutex is session-local because of the "Local\\" prefix, and it
        /// keeps instances in the same session from writing the file at the same time; if it is not
        /// acquired within MutexWaitTime, only an error trace is written.
        /// </summary>
        void LoadHTMLFirstTime()
        {
            Mutex m = new Mutex(false, "Local\\CXDBLParameterEditorBrowser");
            if (m.WaitOne(MutexWaitTime))
            {
                string filename = Path.GetTempPath() + ParameterEditorView.CXDriveHTMLTmpFile;
                // Encoding.Unicode writes the help text as UTF-16, and FileMode.Create replaces
                // any file left over from an earlier call.
                StreamWriter wr = new StreamWriter(File.Open(filename, FileMode.Create, FileAccess.Write), Encoding.Unicode);
                string emptyhtml = this.m_peControl.CurrentHelpDescription;
                this.selectedParameters = this.m_peControl.SelectedParameters;//保存选中参数
                wr.Write(emptyhtml);
                wr.Close();
                string htmlfile = "file:///" + filename.Replace('\\', '/');
                m_peControl.WebBrowser.Navigate(htmlfile);
                this.logger.LogDebug("ParameterEditorView", "Create Tmp file " + htmlfile + " for html help.");
                // Released only on the success path; the else branch never acquired the mutex, so
                // it has nothing to release.
                m.ReleaseMutex();
            }
            else
            {
                Trace.TraceError("Parameter Editor cannot execute the workaround of the .NET HTML WebBrowser component.");
            }
        }

        #endregion

        #region IView Members

        /// <summary>
        /// 打开
        /// </summary>
        public void Open()
        {
            this.logger.LogDebug("ParameterEditorView", "Open View " + this.Id + ".");

            // Copies the device's online state and out-of-range policy into the grid before any
            // toolbar state is worked out from it.
            this.m_peControl.Online = this.device.IsOnline;
            this.m_peControl.AllowOutOfRange = device.ParameterManager.AllowOutOfRange;

            this.OnSettingsChanged(this.context.Properties);

            // The help file is written for every language value except 5 and 6, the values held in
            // yueyu and minguo.
            int language = this.GetIntProperty(this.context.Properties, "Language", 0);
            int yueyu = 5;
            int minguo = 6;
            if (language != yueyu && language != minguo)
            {
               this.LoadHTMLFirstTime();
            }

            // Runs last, so the actions and buttons are enabled from the Online value set at the
            // top of this method.
            this.EnableToolBarActions(true);
        }

        /// <summary>
        /// Closes this instance.
        /// </summary>
        /// <returns><c>true</c> if this view can be closed.</returns>
        public bool Close()
        {
            // Disabling first also unchecks the compare button and clears its filter when the
            // device is offline.
            this.EnableToolBarActions(false);

            // Only the view's own ProgressMonitor, used in the advanced view, is cancelled here;
            // the shared context monitor is left running.
            ProgressMonitor p = this.monitor as ProgressMonitor;
            if (p != null)
            {
                if (p.Working)
                {
                    p.Canceled = true;
                }
            }
            // Release Events.
            this.context.Device.ParameterManager.ParameterChanged -= ParameterManagerParameterChanged;

            this.logger.LogDebug("ParameterEditorView", "Close View " + this.Id + ".");
            return true;
        }
        #endregion

        #region IParameterListener Members

        /// <summary>
        /// 参数改变事件响应
        /// </summary>
        /// <param name="pars"></param>
        public void OnParameterChanged(ICollection<ICAParameter> pars)
        {
            // The changed collection is ignored; the whole grid is redrawn from the parameter
            // objects it already holds.
            this.m_peControl.Refresh();
        }

        /// <summary>
        /// 在线状态改变事件响应
        /// </summary>
        /// <param name="isOnline"></param>
        public void OnOnlineStatusChanged(bool isOnline)
        {            
            // Updates the grid before EnableToolBarActions, because that method reads
            // m_peControl.Online to enable the transfer and compare controls.
            this.m_peControl.Online = isOnline;
            this.m_peControl.Refresh();
            this.EnableToolBarActions(true);
        }
        #endregion

        #region IDeviceListener Members
        public void OnDeviceStateChanged(DeviceStateType type)
        {            
        }

        #endregion

        #region ISettingsSerializable Members

        /// <summary>
        /// Stores each column width, the splitter position, the paper kind as an int and the
        /// landscape flag as a bool, the same types OnSettingsLoad reads back.
        /// </summary>
        public void OnSettingsSave(IDictionary<string, object> props)
        {
            props["StatusColumn.Width"] = this.m_peControl.StatusColumnWidth;
            props["IndexColumn.Width"] = this.m_peControl.IndexColumnWidth;
            props["DescriptionColumn.Width"] = this.m_peControl.DescriptionColumnWidth;
            props["CurrentValueColumn.Width"] = this.m_peControl.CurrentValueColumnWidth;
            props["DriveValueColumn.Width"] = this.m_peControl.DriveValueColumnWidth;
            props["DefaultValueColumn.Width"] = this.m_peControl.DefaultValueColumnWidth;
            props["RangeColumn.Width"] = this.m_peControl.RangeColumnWidth;
            props["MoreInfoColumn.Width"] = this.m_peControl.MoreInfoColumnWidth;
            props["AddressColumn.Width"] = this.m_peControl.AddressColumnWidth;
            props["UnitColumn.Width"] = this.m_peControl.UnitColumnWidth;
            props["SplitterPosition"] = this.m_peControl.SplitterPosition;
            props["PaperKind"] = (int)this.m_peControl.PaperKind;
            props["PrintLandscape"] = this.m_peControl.PrintLanscape;
        }

        /// <summary>
        /// Every column-width key and "SplitterPosition" must be present and hold an int; the
        /// direct index and cast throw otherwise. Only "PaperKind" and "PrintLandscape" fall back
        /// to defaults, A4 and portrait.
        /// </summary>
        public void OnSettingsLoad(IDictionary<string, object> props)
        {
            this.m_peControl.StatusColumnWidth = (int)props["StatusColumn.Width"];
            this.m_peControl.IndexColumnWidth = (int)props["IndexColumn.Width"];
            this.m_peControl.DescriptionColumnWidth = (int)props["DescriptionColumn.Width"];
            this.m_peControl.CurrentValueColumnWidth = (int)props["CurrentValueColumn.Width"];
            this.m_peControl.DriveValueColumnWidth = (int)props["DriveValueColumn.Width"];
            this.m_peControl.DefaultValueColumnWidth = (int)props["DefaultValueColumn.Width"];
            this.m_peControl.RangeColumnWidth = (int)props["RangeColumn.Width"];
            this.m_peControl.MoreInfoColumnWidth = (int)props["MoreInfoColumn.Width"];
            this.m_peControl.AddressColumnWidth = (int)props["AddressColumn.Width"];
            this.m_peControl.UnitColumnWidth = (int)props["UnitColumn.Width"];
            this.m_peControl.SplitterPosition = (int)props["SplitterPosition"];
            this.m_peControl.PaperKind = (PaperKind)this.GetIntProperty(props, "PaperKind", (int)PaperKind.A4);
            this.m_peControl.PrintLanscape = this.GetBoolProperty(props, "PrintLandscape", false);
        }

        public void OnSettingsChanged(IDictionary<string, object> props)
        {
            // A missing or wrongly typed "Filter.Category" value comes back as null, which clears
            // the category filter.
            ICACategory oldFilter = this.GetCategoryProperty(props, "Filter.Category", null);
            if (oldFilter == null)
            {
                this.logger.LogDebug("ParameterEditorView", "Clear Category Filter.");
                this.m_peControl.ClearCategoryFilter();
            }
            else
            {
                this.m_peControl.ApplyCategoryFilter(oldFilter);
                // A category without a parent is logged as a top-level category; one with a parent
                // is logged as a subcategory.
                if (oldFilter.Parent == null)
                {
                    this.logger.LogDebug("ParameterEditorView", "Filter Category:" + oldFilter.Caption);
                }
                else
                {
                    this.logger.LogDebug("ParameterEditorView", "Filter SubCategory:" + oldFilter.Caption + " Category:" + oldFilter.Parent.Caption);
                }
            }

            // Focus moves to the first visible row only when the filter changed. oldCategory is
            // updated only when the grid holds parameters, so with an empty grid the same change
            // is seen again on the next call.
            if (this.oldCategory != oldFilter)
            {
                if (this.m_peControl.ParameterCount > 0)
                {                    
                    this.oldCategory = oldFilter;
                    this.m_peControl.FocusParameterFirstVisible();
                }
            }

            this.statusFilter = this.GetIntProperty(props, "Filter.Status", 0);
            // Example: a "Filter.Status" of 3 applies status filter 3, while 0 or a missing key
            // clears the status filter.
            if (this.statusFilter > 0)
            {
                this.m_peControl.ApplyStatusFilter(this.statusFilter);
                this.logger.LogDebug("ParameterEditorView", "Status Filter:" + this.statusFilter + ".");
            }
            else
            {
                this.m_peControl.ClearStatusFilter();
                this.logger.LogDebug("ParameterEditorView", "Clear Status Filter.");
            }

            this.m_peControl.ShowMoreInfoColumn = this.GetBoolProperty(props, "ManualsInstalled", false);

            // ShowReserved and ShowHidden only update their fields and refresh the grid when the
            // stored value differs, so an unchanged setting causes no redraw.
            if (this.GetBoolProperty(props, "ShowReserved", false) != this.showReservedParameters)
            {
                this.showReservedParameters = this.GetBoolProperty(props, "ShowReserved", false);
                this.logger.LogDebug("ParameterEditorView", "ShowReserved changed, refresh view.");
                this.m_peControl.Refresh();
            }

            if (this.GetBoolProperty(props, "ShowHidden", false) != this.showHiddenParameters)
            {
                this.showHiddenParameters = this.GetBoolProperty(props, "ShowHidden", false);
                this.logger.LogDebug("ParameterEditorView", "ShowHidden changed, refresh view.");
                this.m_peControl.Refresh();
            }

            // Copied again on every settings change so that the grid follows the parameter
            // manager's current out-of-range policy.
            this.m_peControl.AllowOutOfRange = this.device.ParameterManager.AllowOutOfRange;

            // A missing drive name or comment becomes an empty printing header or description.
            this.m_peControl.PrintingHeader = this.GetStringProperty(props, "Drive.Name", string.Empty);
            this.m_peControl.PrintingDescription = this.GetStringProperty(props, "Drive.Comment", string.Empty);

            ZoneType zone = this.GetZoneTypeProperty(props, "Zone", ZoneType.Basic);
            this.logger.LogDebug("ParameterEditorView", "CX-Drive Zone " + zone);
            // The address column shows when the OD column is shown or the zone is Basic; a missing
            // "Zone" counts as Basic.
            this.m_peControl.ShowAddressColumn = this.m_peControl.ShowODColumn || (zone == ZoneType.Basic);
        }

        #endregion

        #region IActionListener

        /// <summary>
        /// 拉起操作事件。
        /// </summary>
        /// <param name="action">拉起的操作。</param>
        public void OnActionPerformed(IAction action)
        {
            // A null action is logged as a warning and ignored, instead of failing inside
            // ExecuteAction.
            if (action == null)
            {
                this.logger.LogWarning("ParameterEditorView", "Received Notification with null Action.");
                return;
            }
            this.ExecuteAction(action.Id);
        }
        #endregion

        private void OnParameterEditorParameterChanged(object sender, Omron.Controls.PE4NET.ParameterChangedEventArgs e)
        {
        }

        private void OnParameterEditorMoreInfoClicked(object sender, MoreInfoEventArgs r)
        {
            // Passes the parameter's more-info config string unchanged to the context's external
            // help.
            this.logger.LogDebug("ParameterEditorView", "External Help for " + r.Parameter.Index + " ConfigString:" + r.MoreInfoConfigString + "\n");
            this.context.ShowExternalHelp(r.MoreInfoConfigString);
        }

        /// <summary>
        /// Turns the selected parameters into their Index strings in selection order. With no
        /// selection it logs a warning and returns an empty array, which is still passed to the
        /// transfer or reset call.
        /// </summary>
        private string[] CreateSelectedIndices()
        {
            List<string> indices = new List<string>();
            if (this.selectedParameters != null)
            {
                foreach (ICAParameter par in this.selectedParameters)
                {
                    indices.Add(par.Index);
                }
            }
            else
            {
                this.logger.LogWarning("ParameterEditorView", "not selected methods found.");
            }
            return indices.ToArray();
        }

        /// <summary>
        /// Shared dispatcher for host actions and popup items. Ids not listed in the switch are
        /// ignored, and any exception from a handler is logged rather than passed to the caller, so
        /// a failing command never reaches the host.
        /// </summary>
        private void ExecuteAction(string id)
        {
            try
            {
                this.logger.LogDebug("ParameterEditorView", "Execute Action " + id + ".");
                string par;

                switch (id)
                {
                    case "Parameter.Upload":
                        this.OnUploadButtonClick(this, new EventArgs());
                        break;
                    case "Parameter.Download":
                        this.OnDownloadButtonClick(this, new EventArgs());
                        break;
                    case "Parameter.Reset":
                        this.OnResetButtonClick(this, new EventArgs());
                        break;
                    case "Parameter.ResetAll":
                        this.OnResetAllButtonClick(this, new EventArgs());
                        break;
                    case "Parameter.Compare":
                        // PerformClick makes the button toggle its Checked state and raise Click
                        // with the button as sender, which OnCompareButtonClick needs in order to
                        // tell press from release.
                        this.m_compareParams.PerformClick();
                        break;
                    case "Parameter.Export":
                        this.OnExportButtonClick(this, new EventArgs());
                        break;
                    case "Parameter.OpenGraph":
                        // Opens a graph only for the first selected parameter, and only when a
                        // selection exists.
                        if (this.selectedParameters != null)
                        {
                            if (this.selectedParameters.Length > 0)
                            {
                                par = this.selectedParameters[0].Index;
                                this.actionManager.Execute(this.actionManager.Actions[id], new object[] { par });
                            }
                        }
                        break;
                    case "Edit.SelectAll":
                        this.m_peControl.SelectAllParameters();
                        break;
                    case "Edit.Undo":
                        // In the BASIC host, undo goes back to the action manager; other hosts
                        // undo in the grid and then refresh it.
                        if (hostApplication == ApplicationType.BASIC)
                        {
                            this.actionManager.Execute(this.actionManager.Actions[id], null);
                        }
                        else
                        {
                            m_peControl.Undo();
                            this.m_peControl.Refresh();
                        }
                        break;
                    case "Edit.Copy":
                        this.m_peControl.Copy();
                        break;
                    case "Edit.Paste":
                        this.m_peControl.Paste();
                        break;
                    case "Edit.Find":
                        // The property creates and wires the dialog on first use; Show opens it
                        // without blocking.
                        this.FindDialog.Show();
                        break;
                    case "File.Print":
                        this.OnPrintButtonClick(this, new EventArgs());
                        break;
                    case "File.PrintPreview":
                        this.OnPrintPreviewButtonClick(this, new EventArgs());
                        break;
                    case "File.PrintSetup":
                        this.OnPrintSetupButtonClick(this, new EventArgs());
                        break;
                    case "Help":
                        this.ShowHelp();
                        break;
                }

            }
            catch (Exception e)
            {
                this.logger.LogError("ParameterEditorView", e.Message, e);
            }
        }

        private void OnParameterEditorPopupMenuItemClicked(object sender, PopupMenuItemEventArgs e)
        {
            // The grid's own undo and reset popup ids are renamed to the action ids, so they run
            // through the same switch cases as the toolbar and host commands.
            string id = e.PopupMenuItem.Id;
            if (id == "PopupMenuItemUndo")
            {
                id = "Edit.Undo";
            }
            if (id == "PopupMenuItemReset")
            {
                id = "Parameter.Reset";
            }
            this.ExecuteAction(id);
        }

        private void OnParameterEditorPopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            // Upload and download are enabled only while online, and undo mirrors the enabled
            // state of the "Edit.Undo" action, each time the menu opens.
            this.m_peControl.GetPopupMenuItem("Parameter.Upload").Enabled = this.m_peControl.Online;
            this.m_peControl.GetPopupMenuItem("Parameter.Download").Enabled = this.m_peControl.Online;

            this.m_peControl.GetPopupMenuItem("PopupMenuItemUndo").Enabled = this.actionManager.Actions["Edit.Undo"].Enabled;
        }

        private void OnParameterEditorParameterSelected(object sender, ParameterSelectedEventArgs e)
        {
            // Selecting a category row clears the selection, so a later transfer or reset sends an
            // empty index list.
            if (e.IsCategory == false)
            {
                selectedParameters = e.Parameter;
                // Only the first selected parameter decides whether "Parameter.OpenGraph" is
                // enabled, because ExecuteAction graphs only that one.
                if (selectedParameters[0].Graph != null)
                  actionManager.Actions["Parameter.OpenGraph"].Enabled =  true;
                else
                  actionManager.Actions["Parameter.OpenGraph"].Enabled =  false;
                
                EnableToolBarActions(true);
            }
            else
            {
                selectedParameters = null;
            }
        }

        /// <summary>
        /// The enabled argument controls only reset, select-all, find and print. Upload, download
        /// and the four transfer buttons follow the online state, and cut, copy and paste follow
        /// what the grid reports.
        /// </summary>
        private void EnableToolBarActions(bool enabled)
        {
            this.actionManager.Actions["Parameter.Upload"].Enabled = this.m_peControl.Online;
            this.actionManager.Actions["Parameter.Download"].Enabled = this.m_peControl.Online;
            this.actionManager.Actions["Parameter.Reset"].Enabled = enabled;
            this.actionManager.Actions["Edit.Cut"].Enabled = this.m_peControl.CanCut;
            this.actionManager.Actions["Edit.Copy"].Enabled = this.m_peControl.CanCopy;
            this.actionManager.Actions["Edit.Paste"].Enabled = this.m_peControl.CanPaste;
            this.actionManager.Actions["Edit.SelectAll"].Enabled = enabled;
            this.actionManager.Actions["Edit.Find"].Enabled = enabled;
            this.actionManager.Actions["File.Print"].Enabled = enabled;
            this.actionManager.Actions["File.PrintPreview"].Enabled = enabled;
            this.actionManager.Actions["File.PrintSetup"].Enabled = enabled;
            this.m_downloadAllButton.Enabled = this.m_peControl.Online;
            this.m_uploadAllButton.Enabled = this.m_peControl.Online;
            this.m_downloadButton.Enabled = this.m_peControl.Online;
            this.m_uploadButton.Enabled = this.m_peControl.Online;

            // If the compare button is checked and the device is no longer online, the button is
            // unchecked and its difference filter removed. This is checked only while the button
            // is still enabled, that is, before the line below disables it.
            if (this.m_compareParams.Enabled)
            {
                if (this.m_compareParams.Checked && !this.m_peControl.Online)
                {
                    this.m_compareParams.Checked = false;
                    this.CompareButtonReleased();
                }
            }

            this.m_compareParams.Enabled = this.m_peControl.Online;
        }

        private void OnParameterEditorViewHelpRequested(object sender, HelpEventArgs hlpevent)
        {
            this.ShowHelp();
        }

        private void ShowHelp()
        {
            this.logger.LogDebug("ParameterEditorView", "Requested Help for PE");
            // Passes the fixed help id 505 to the context; F1 requests on this control and the
            // "Help" action both end here.
            this.context.ShowHelp(505);
        }
        /// <summary>
        /// Asks for confirmation when transfer warnings are on, then uploads only the selected
        /// indices. Failures are logged without a message box, and the grid is refreshed whether or
        /// not the upload ran.
        /// </summary>
        private void OnUploadButtonClick(object sender, EventArgs e)
        {
            try
            {
                if (TransferWarningMessage(Resources.Core_TransferFromWarningMessage))
                {
                    this.device.ParameterManager.UploadParameter(this.CreateSelectedIndices(), this.monitor);
                }
            }
            catch (Exception exc)
            {
                this.logger.LogError("ParameterEditorView", "Cannot upload parameter", exc);
            }
            this.m_peControl.Refresh();
        }

        /// <summary>
        /// Same flow as the selected upload, but downloads the selected indices and passes true as
        /// the third argument.
        /// </summary>
        private void OnDownloadButtonClick(object sender, EventArgs e)
        {
            try
            {
                if (TransferWarningMessage(Resources.Core_TransferToWarningMessage))
                {        
                    this.device.ParameterManager.DownloadParameter(this.CreateSelectedIndices(), this.monitor, true);
                }
            }
            catch (Exception exc)
            {
                this.logger.LogError("ParameterEditorView", "Cannot download parameter", exc);
            }
            this.m_peControl.Refresh();
        }

        /// <summary>
        /// Transfers every parameter from the device. Afterwards any active comparison is released
        /// so that its difference filter does not stay on the grid. Failures show the transfer-from
        /// error message.
        /// </summary>
        private void OnUploadAllClick(object sender, EventArgs e)
        {
            try
            {
                if (TransferWarningMessage(Omron.Common.Resources.Resources.Core_TransferFromWarningMessage))
                {
                    this.device.ParameterManager.UploadParameter(this.monitor);
                    if (this.m_compareParams.Checked) // just in case
                    {
                        this.m_compareParams.Checked = false;
                        this.CompareButtonReleased();
                    }
                }
            }
            catch (Exception)
            {
                this.ShowErrorMesage(Resources.ParameterEditorView_ErrorMessage_TransferFromDriveFailed);
            }
            this.m_peControl.Refresh();
        }

        /// <summary>
        /// Downloads every parameter after confirmation, releases any active comparison the same
        /// way as the upload, and on failure both logs the error and shows the transfer-to error
        /// message.
        /// </summary>
        private void OnDownloadAllButtonClick(object sender, EventArgs e)
        {
            try
            {
                if (TransferWarningMessage(Resources.Core_TransferToWarningMessage))
                {        
                    this.device.ParameterManager.DownloadParameter(this.monitor, true);
                    if (this.m_compareParams.Checked) // just in case
                    {
                        this.m_compareParams.Checked = false;
                        this.CompareButtonReleased();
                    }
                }
            }
            catch (Exception exc)
            {
                this.logger.LogError("ParameterEditorView", "Cannot upload all parameters", exc);
                ShowErrorMesage(Resources.ParameterEditorView_ErrorMessage_TransferToDriveFailed);
            }
            this.m_peControl.Refresh();
        }

        private void OnResetButtonClick(object sender, EventArgs e)
        {
            try
            {
                // The reset-selection flag is on only for the duration of the reset call; it is
                // cleared after the try/catch, so it is also cleared when the reset throws.
                this.device.ParameterManager.ResetSelectionMode = true;
                this.device.ParameterManager.ResetParameter(this.CreateSelectedIndices(), this.monitor, true);
            }
            catch (Exception exc)
            {
                this.logger.LogError("ParameterEditorView", "Cannot reset parameter", exc);
            }
            this.device.ParameterManager.ResetSelectionMode = false;
            this.m_peControl.Refresh();
        }

        private void OnResetAllButtonClick(object sender, EventArgs e)
        {            
            // The resource text stores line breaks as the two characters backslash and n, which
            // are turned into real newlines before the text is shown.
            string message = Resources.ParameterEditorView_ResetAllQuestion_Text;
            message = message.Replace("\\n", "\n");
            CADialogResult res = this.device.Messages.Show(
                Resources.ParameterEditorView_ResetAllQuestion_Title,
                message,                
                CAMessageBoxButtons.OKCancel, 
                CAMessageBoxIcon.Question);
            // Nothing is reset unless the user chooses OK. After OK, the executed-action
            // notification is raised even if the reset threw and was only logged.
            if (res == CADialogResult.OK)
            {
                try
                {
                    this.device.ParameterManager.ResetParameter(this.monitor);
                }
                catch (Exception exc)
                {
                    this.logger.LogError("ParameterEditorView", exc.Message, exc);
                }
                this.NotifyExecutedAction("Parameter.ResetAll", null);
                this.m_peControl.Refresh();
            }
        }

        private void OnPrintSetupButtonClick(object sender, EventArgs e)
        {
            this.m_peControl.ShowPrintSetup();
        }

        private void OnPrintPreviewButtonClick(object sender, EventArgs e)
        {
            this.m_peControl.ShowPrintPreview();
        }

        private void OnPrintButtonClick(object sender, EventArgs e)
        {
            this.m_peControl.Print();
        }

        /// <summary>
        /// The dialog's FilterIndex is one-based, so 1, 2 and 3 follow the order of the three
        /// entries in the dialog's filter string. FileMode.Create replaces an existing file, and an
        /// unknown index is only logged, which leaves an empty file behind.
        /// </summary>
        private void OnExportButtonClick(object sender, EventArgs e)
        {
            if (m_exportFileDialog.ShowDialog() == DialogResult.OK)
            {
                FileStream fs = new FileStream(this.m_exportFileDialog.FileName, FileMode.Create, FileAccess.Write);
                switch (this.m_exportFileDialog.FilterIndex)
                {
                    case 1:
                        this.m_peControl.ExportToXls(fs);
                        break;
                    case 2:
                        this.m_peControl.ExportToPdf(fs);
                        break;
                    case 3:
                        this.m_peControl.ExportToHtml(fs);
                        break;
                    default:
                        {
                            logger.LogError("ParameterEditorView", "Unknown Export filter " + this.m_exportFileDialog.FilterIndex);
                            break;
                        }
                }
                fs.Close();
            }
        }

        /// <summary>
        /// Writes only the device's parameters as indented XML with a one-space indent. Writers are
        /// closed from the outermost inward, so each one flushes into the next before the file
        /// stream is closed.
        /// </summary>
        private void OnExportParametersButtonClick(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = Resources.ParameterEditorView_ImportExportFilter_Text;

            if (sfd.ShowDialog() == DialogResult.OK)
            {
                XmlWriterSettings ws = new XmlWriterSettings();
                ws.Indent = true;
                ws.IndentChars = " ";
                FileStream fs = new FileStream(sfd.FileName, FileMode.Create, FileAccess.Write);
                XmlWriter xw = XmlWriter.Create(fs, ws);
                DeviceWriter writer = new DeviceWriter(xw);

                writer.WriteDevice(this.device, DeviceWriterOptions.ParametersOnly);

                writer.Close();
                xw.Close();
                fs.Close();
            }
        }

        /// <summary>
        /// Reads a parameter file back into the device using this view's monitor. The inner finally
        /// closes the reader, the XML reader and the stream even when the import throws. A model
        /// mismatch is shown with the file's family and this device's family code; any other error
        /// shows a generic failure and is logged. The grid is refreshed even when the dialog is
        /// cancelled.
        /// </summary>
        private void OnImportParametersButtonClick(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.Filter = Resources.ParameterEditorView_ImportExportFilter_Text;

                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    FileStream fs = new FileStream(ofd.FileName, FileMode.Open, FileAccess.Read);
                    XmlReader xr = XmlReader.Create(fs);
                    DeviceImporter reader = new DeviceImporter(xr);
                    reader.ProgressMonitor = this.monitor;

                    try
                    {
                        reader.ImportDevice(device);
                    }
                    catch (WrongDeviceModelException exc)
                    {
                        throw exc;
                    }
                    finally
                    {
                        reader.Close();
                        xr.Close();
                        fs.Close();
                    }
                }

            }
            catch (WrongDeviceModelException mex)
            {
                string thisModel = device.Connection.Firmware.Model.Family.Code;
                string message = string.Format(Resources.ParameterEditorView_ImportParameters_DifferentFamily, mex.Family, thisModel);
                this.device.Messages.Show(hostApplication.ToString(), message, CAMessageBoxButtons.OK, CAMessageBoxIcon.None);
            }
            catch (Exception ex)
            {
                this.device.Messages.Show(hostApplication.ToString(), Resources.ParameterEditorView_ImportParameters_Failed, CAMessageBoxButtons.OK, CAMessageBoxIcon.Error);
                this.logger.LogError("ParameterEditorView", "Cannot Import parameters", ex);
            }
            this.m_peControl.Refresh();
        }

        private void OnOptionsButtonClick(object sender, EventArgs e)
        {
            // Does nothing when there is no device or the device has no options.
            if (device != null && device.Options != null)
            {
                device.Options.CustomizeOptions();
            }
        }

        /// <summary>
        /// With CheckOnClick set, the button has already toggled its Checked state when Click
        /// fires, so Checked true means the user just pressed it. A sender that is not a
        /// ToolStripButton is ignored.
        /// </summary>
        private void OnCompareButtonClick(object sender, EventArgs e)
        {
            /// Parameter editor is a special case: it doesn't have a device window, but device object used change device state in this way.
            /// However, results of this function's work gonna be only in control,but not pblocks. So, we don't need to change device state.
            ToolStripButton comparebutton = sender as ToolStripButton;
            if (comparebutton == null)
            {
                return;
            }

            if (comparebutton.Checked)
            {    
                this.CompareButtonPressed(comparebutton);
            }
            else
            {
                this.CompareButtonReleased();
            }
        }

        /// <summary>
        /// Reverses the filter changes made when the user accepts the comparison: removes the
        /// active filter and allows the grid's automatic status filtering again.
        /// </summary>
        private void CompareButtonReleased()
        {                   
            this.m_peControl.RemoveActiveFilter();
            this.m_peControl.AllowStatusAutoFilter(true);
        }

        /// <summary>
        /// Fetches fresh drive values, then counts the parameters that differ. The button stays
        /// checked only when differences exist and the user accepts filtering; every other outcome,
        /// errors included, unchecks it so the check state always matches whether the filter is on.
        /// </summary>
        private void CompareButtonPressed(ToolStripButton senderButton)
        {           
            try
            {
                this.device.ParameterManager.UploadParameterDriveValue(monitor);

                int differences = 0;
                foreach (KeyValuePair<string, ICAParameter> kv in this.device.Parameters)
                {
                    // double.Equals treats NaN as equal to NaN, unlike ==, so parameters with no
                    // drive value are skipped. Only uploadable, visible numeric parameters whose
                    // drive and current values differ at the parameter's precision are counted.
                    if (!kv.Value.DriveValue.Equals(Double.NaN) && ///empty value means no value in cache, no enough information
                        kv.Value.IsUploadable &&
                        kv.Value.Type == ParameterType.NUMERIC &&
                        kv.Value.IsHidden == false &&
                        !GeneralConstants.AreAlmostEqualApplyingPrecision(kv.Value.DriveValue, kv.Value.CurrentValue, kv.Value.Precision))
                    {
                        ++differences;
                    }
                }

                CADialogResult res;
                if (differences > 0)
                {
                    // Example: with three differing parameters, the count 3 and a newline fill the
                    // resource's two placeholders, and choosing Yes switches the grid to the
                    // difference view.
                    res = this.device.Messages.Show(hostApplication.ToString(),
                        string.Format(Resources.ParameterEditorView_FoundDifferences, differences, System.Environment.NewLine),
                        CAMessageBoxButtons.YesNo, CAMessageBoxIcon.None);
                    if (res == CADialogResult.Yes)
                    {                        
                        // Automatic status filtering is turned off first, so it cannot replace
                        // status filter 7 applied just after; CompareButtonReleased turns it back
                        // on.
                        this.m_peControl.AllowStatusAutoFilter(false);
                        this.m_peControl.RemoveActiveFilter();
                        this.m_peControl.ApplyStatusFilter(7);
                        this.m_peControl.ExpandAllCategories = true;
                    }
                    else
                    {
                        senderButton.Checked = false;
                    }
                }
                else
                {
                    this.device.Messages.Show(hostApplication.ToString(), Resources.ParameterEditorView_NotFoundDifferences, CAMessageBoxButtons.OK, CAMessageBoxIcon.None);
                    senderButton.Checked = false;
                }
            }
            catch (WrongComparisonModeException exc)
            {
                this.device.Messages.Show(hostApplication.ToString(), exc.Message, CAMessageBoxButtons.OK, CAMessageBoxIcon.None);
                senderButton.Checked = false;
            }
            catch (Exception e)
            {
                this.logger.LogError("ParameterEditorView", "Cannot upload the drive values", e);
                ShowErrorMesage(Omron.Common.Resources.Resources.ParameterEditorView_ErrorMessage_TransferFromDriveFailed);
                senderButton.Checked = false;
            }
            this.m_peControl.Refresh();
        }

        private void OnStatusCancelButtonClick(object sender, EventArgs e)
        {
            // Cancel works only when the monitor is this view's ProgressMonitor, as in the
            // advanced view; otherwise the click does nothing.
            ProgressMonitor monitor = this.monitor as ProgressMonitor;
            if (monitor != null)
            {
                monitor.Canceled = true;
            }
        }

        private void OnParameterEditorParameterEditing(object sender, ParameterSelectedEventArgs e)
        {
            // Editing can change what cut, copy and paste allow, so the action states are
            // recomputed as soon as editing starts.
            EnableToolBarActions(true);
        }
        /// <summary>
        /// Writes the message to the trace, then shows it on the grid's UI thread. From another
        /// thread, Invoke runs the same dialog call on the control's thread and waits until that
        /// call has run.
        /// </summary>
        private void ShowErrorMesage(string message)
        {
            Trace.TraceError(message);
            if (this.m_peControl.InvokeRequired)
            {
                this.m_peControl.Invoke(new ThreadStart(
                    delegate
                    {
                        device.Messages.Show(
                            Resources.ParameterEditorView_Error_Title,
                            message,
                            CAMessageBoxButtons.OK,
                            CAMessageBoxIcon.Error);
                    }
                    ));
            }
            else
            {
                device.Messages.Show(
                    Resources.ParameterEditorView_Error_Title,
                    message,
                    CAMessageBoxButtons.OK,
                    CAMessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Implementation of IActionObserver.OnActionExecuted.
        /// </summary>
        public event EventHandler<ActionExecutedEventArgs> OnActionExecuted;
        private void NotifyExecutedAction(string action, object arguments)
        {
            if (OnActionExecuted != null)
            {
                // Raised with a null sender, so subscribers must read the action name and
                // arguments from the event args.
                OnActionExecuted(null, new ActionExecutedEventArgs(action, arguments));
            }
        }

        /// <summary>
        /// Subscribed only for the DRIVE_MONITOR host; it forwards to OnParameterChanged, which
        /// redraws the whole grid.
        /// </summary>
        private void ParameterManagerParameterChanged(object sender, ParameterChangedEventArgs e)
        {
            OnParameterChanged(e.Parameters);
        }      

        /// <summary>
        /// Returns false only when warnings are enabled and the user chooses Cancel. With no
        /// device, no message service or warnings turned off, the transfer goes ahead.
        /// </summary>
        private bool TransferWarningMessage(string transferMessage)
        {
            bool ret = true;
            if (device != null && device.Messages != null)
            {
                if (device.ParameterManager.EnableTransferWarning)
                {
                    if (device.Messages.Show(Resources.Core_NotifyRestartTitle, transferMessage,
                        CAMessageBoxButtons.OKCancel, CAMessageBoxIcon.None) == CADialogResult.Cancel)
                    {
                        ret = false;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Hidden from the designer and not serialized, so the language is set only at run time, by
        /// Initialize or by the host.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int Language
        {
            get
            {
                return this.languageID;
            }
            set
            {
                // Keeps the stored id, the find dialog and the grid in step; reading FindDialog
                // here creates the dialog if it does not exist yet.
                this.languageID = value;
                this.FindDialog.Language = value;
                this.m_peControl.Language = value;
            }
        }

        /// <summary>
        /// Creates the dialog on first access and wires its four handlers exactly once, so repeated
        /// access reuses the same dialog and its search position.
        /// </summary>
        private FindDialog FindDialog
        {
            get
            {
                if (this.findDialog == null)
                {
                    this.findDialog = new FindDialog();
                    this.findDialog.EnableOptions = false;
                    this.findDialog.EnableLocations = false;
                    this.findDialog.FindNextClicked += new EventHandler(this.OnFindDialogFindNextClicked);
                    this.findDialog.BookmarkAllClicked += new EventHandler(this.OnFindDialogBookmarkAllClicked);
                    this.findDialog.FormClosed += new FormClosedEventHandler(this.OnFindDialogFormClosed);
                    this.findDialog.Shown += new EventHandler(this.OnFindDialogShown);
                    // Only one location, "Basic", is added, and it is selected at index 0, which
                    // makes the find handlers' cast give SearchCriteria.Basic.
                    this.findDialog.Locations.Add("Basic");
                    this.findDialog.SelectedLocation = 0;
                }
                return this.findDialog;
            }
        }
    }
}
