/*
 * Hosts a data trace control inside a WinForms user control and connects it to the host
 * application's context. Initialize copies application, device, drive, motor and zone values from
 * the context properties into a DataTraceController, then hands that controller and the trace
 * manager to the embedded control and subscribes to its events. Host callbacks for actions,
 * parameters, online status and settings are forwarded to the embedded control. Graph colour and
 * gridline settings flow both ways between the context property bag and the graph display. Toolbar
 * actions are enabled on Initialize and Open and disabled on Close, and Dispose stops the trace
 * before closing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Omron.Common.DataModel;
using Omron.Controls.DataTrace;
using System.Windows.Threading;


namespace Omron.Drives.Views.DataTrace
{
    /// <summary>
    /// DataTraceManager must be set before Initialize, because Initialize builds the controller
    /// from it and passes it to the embedded control.
    /// </summary>
    public class CXTraceCtrlView : UserControl, IActionListener, IParameterListener, ISettingsChangedListener, IDeviceListener, ISettingsSerializable
    {
        /// <summary>
        /// Help codes passed to Context.ShowHelp; OnActionPerformed picks one of them from the
        /// trace type.
        /// </summary>
        private const int IdhHelpDataTraceSet = 0x202;
        private const int IdhHelpFFT = 0x216;
        private const int IdhHelpReview = 504;
        private const int IdhHelpMonior = 0x24;

        /// <summary>
        /// True only while Dispose runs, so that Close does not ask the embedded control for
        /// permission to close.
        /// </summary>
        private bool duringDispose;
        /// <summary>
        /// Set in Initialize. Close detaches handlers and disables toolbar actions only when this
        /// is not DriveProgramming.
        /// </summary>
        private ApplicationType applicaton;
        private DataTraceController controller;

        protected IContainer components = null;
        protected DataTraceControl dtControl;

        public CXTraceCtrlView()
        {
            this.InitializeComponent();
            
        }

        /// <summary>
        /// Returns an empty string here; virtual, so derived views can supply their own value.
        /// </summary>
        public virtual string Caption
        {
            get { return string.Empty; }
        }

        public virtual string Id
        {
            get { return string.Empty; }
        }

        protected IContext Context { get; set; }
     
        protected ICADataTraceManager DataTraceManager { get; set; }

        /// <summary>
        /// Returns false and changes nothing when the embedded control refuses to close. Otherwise,
        /// outside drive programming, it disables the toolbar actions and detaches the action and
        /// settings handlers; the help handler stays attached.
        /// </summary>
        public bool Close()
        {
            bool closed = true;
            // During Dispose the embedded control is not asked, so closing counts as accepted.
            if (this.dtControl != null && !this.duringDispose)
            {
                closed = this.dtControl.Close();
            }
            if (closed)
            {
                if (this.applicaton != ApplicationType.DriveProgramming)
                {
                    this.EnableToolBarActions(false);
                    if (this.dtControl != null)
                    {
                        this.dtControl.ActionRequested -= new EventHandler<DataTraceActionRequestEventArgs>(this.DtControl_ActionRequested);
                        this.dtControl.SettingsChanged -= new EventHandler(this.DtControl_SettingsChanged);
                    }
                }
            }
            return closed;
        }

        /// <summary>
        /// The order matters: the controller is filled and the language is set before
        /// dtControl.Initialize, and the event handlers are attached last, after the initial online
        /// status and settings have been pushed.
        /// </summary>
        public virtual void Initialize(IContext ctx) 
        {            
            this.Context = ctx;
            // Dispatcher.CurrentDispatcher belongs to the calling thread and is created if that
            // thread has none, so Initialize should run on the thread that owns the view.
            this.controller = new DataTraceController(this.DataTraceManager, System.Windows.Threading.Dispatcher.CurrentDispatcher);
            if (ctx != null)
            {
                // DriveProgramming is kept unless the context has an "Application" entry, which
                // must hold an ApplicationType or the cast throws.
                this.applicaton = ApplicationType.DriveProgramming; // Default.
                if (ctx.Properties.ContainsKey("Application"))
                {
                    this.applicaton = (ApplicationType)ctx.Properties["Application"];
                }

                if (ctx.Properties.ContainsKey("OptDeviceName"))
                {
                    this.controller.DeviceName = (string)ctx.Properties["OptDeviceName"];
                }
                if (ctx.Properties.ContainsKey("Drive.Name"))
                {
                    this.controller.DocumentName = (string)ctx.Properties["Drive.Name"];
                }
                if (ctx.Properties.ContainsKey("OptMotorName"))
                {
                    this.controller.MotorName = (string)ctx.Properties["OptMotorName"];
                }
                if (ctx.Properties.ContainsKey("Zone"))
                {
                    this.controller.Zone = (ZoneType)ctx.Properties["Zone"];
                }



                // The result depends on the connection protocol and the firmware model; see
                // IsEtherCat.
                this.controller.IsEtherCat = this.IsEtherCat(ctx.Device);
            }
            
            this.EnableToolBarActions(true);
            // This uses Context rather than ctx, and it needs a "Language" entry holding a boxed
            // int; otherwise the lookup or the cast throws.
            this.dtControl.Language = (int)this.Context.Properties["Language"];

            this.controller.ParentApplication = this.applicaton;
            this.dtControl.Initialize(DataTraceManager, this.controller);
            this.OnOnlineStatusChanged(this.Context.Device.IsOnline);
            this.OnSettingsChanged(this.Context.Properties);

            this.dtControl.HelpButtonPressed += new EventHandler<DisplayHelpEventArgs>(this.HelpButtonPressed);
            this.dtControl.SettingsChanged += new EventHandler(this.DtControl_SettingsChanged);
            this.dtControl.ActionRequested += new EventHandler<DataTraceActionRequestEventArgs>(this.DtControl_ActionRequested);
        }

        /// <summary>
        /// Returns false when the device or its connection is null. Otherwise it returns true when
        /// the protocol is one of the six listed types or when the firmware model's family code or
        /// caption matches the listed values. For example, a CSP connection gives true whatever the
        /// model.
        /// </summary>
        private bool IsEtherCat(ICADevice device)
        {
            bool ethercat = false;
            if ((device != null) && (device.Connection != null))
            {
                // The model is read before any protocol test, so the connection must expose
                // Firmware.Model even when the protocol alone would decide the result.
                ICADeviceModel model = device.Connection.Firmware.Model;

                ethercat = ((device.Connection.Type == ProtocolType.SERCOS_F2) ||
                    (device.Connection.Type == ProtocolType.SERCOS_F3) ||
                    (device.Connection.Type == ProtocolType.SERCOS3) ||
                    (device.Connection.Type == ProtocolType.EtherCAT) ||
                    (device.Connection.Type == ProtocolType.CSP) ||
                    (device.Connection.Type == ProtocolType.EIP) ||
                    ((model.Family.Code == "R88D-KN") && model.Caption.EndsWith("ECT")) ||
                    (model.Caption.EndsWith("ECT-L")) ||
                    (model.Family.Code == "R88D-KN-SK") ||
                    (model.Family.Code == "R88D-KN-SG"));
            }
            return ethercat;
        }

        /// <summary>
        /// Maps host action ids to calls on the embedded control; any other id is ignored.
        /// </summary>
        public void OnActionPerformed(IAction action)
        {
            switch (action.Id)
            {
                case "File.PrintSetup":
                    this.dtControl.PrintSetup();
                    break;

                case "File.Print":
                    this.dtControl.Print();
                    break;

                case "File.PrintPreview":
                    this.dtControl.PrintPreview();
                    break;

                case "Pane.Next":
                    this.dtControl.SelectNextPanel();
                    break;

                case "Pane.Previous":
                    this.dtControl.SelectPreviousPanel();
                    break;

                case "Pane.Parent":
                    this.dtControl.SelectParentPanel();
                    break;

                case "Help":
                    // The trace type flags are tested in order. Any of RapidLogging, Sampling,
                    // Threshold or Triggered gives the review code; otherwise Trace or Monitor
                    // gives 0x202; otherwise Fft gives 0x216. No match keeps the review code. For
                    // example, Fft together with Sampling still yields the review code.
                    int helpCode = IdhHelpReview;
                    if (((DataTraceType)this.DataTraceManager.TraceType & (((DataTraceType.RapidLogging | DataTraceType.Sampling) | DataTraceType.Threshold) | DataTraceType.Triggered)) != DataTraceType.None)
                    {
                        helpCode = IdhHelpReview;                        
                    }
                    else if ((((DataTraceType)this.DataTraceManager.TraceType & (DataTraceType.Trace | DataTraceType.Monitor)) != DataTraceType.None))
                    {
                        helpCode = 0x202;
                    }
                    else if (((DataTraceType)this.DataTraceManager.TraceType & DataTraceType.Fft) != DataTraceType.None)
                    {
                        helpCode = 0x216;
                    }
                    this.ShowHelp(helpCode);
                    break;
            }
        }

        public void OnDeviceStateChanged(DeviceStateType type)
        {
        }

        public void OnOnlineStatusChanged(bool online)
        {
            this.dtControl.OnOnlineStatusChanged(online);
        }

        public void OnParameterChanged(ICollection<ICAParameter> pars)
        {
            this.dtControl.UpdateParameter(pars);
        }

        /// <summary>
        /// The graph settings apply only once the graph display exists, and keys that are missing
        /// leave the current values unchanged. X-axis keys drive the vertical grid and Y-axis keys
        /// drive the horizontal grid.
        /// </summary>
        public void OnSettingsChanged(IDictionary<string, object> props)
        {
            if (this.dtControl.GraphDisplayControl != null)
            {
                object value; 

                if (props.TryGetValue("OptMonitorBackColor", out value))
                {
                    // Colours are stored as ARGB ints; for example, 0xFF000000 becomes opaque
                    // black. A stored value that is not a boxed int throws.
                    this.dtControl.GraphDisplayControl.PlotAreaBackgroundColor = Color.FromArgb((int)value); 
                }
                if (props.TryGetValue("OptMonitorForegroundColor", out value))
                {
                    this.dtControl.GraphDisplayControl.PlotAreaForegroundColor = Color.FromArgb((int)value);
                }
                if (props.TryGetValue("OptMonitorXAxisColor", out value))
                {
                    this.dtControl.GraphDisplayControl.VerticalGridColor = Color.FromArgb((int)value);
                }
                if (props.TryGetValue("OptMonitorYAxisColor", out value))
                {
                    this.dtControl.GraphDisplayControl.HorizontalGridColor = Color.FromArgb((int)value);
                }
                if (props.TryGetValue("OptMonitorXAxisLines", out value))
                {
                    this.dtControl.GraphDisplayControl.VerticalGridlines = (bool)value;
                }
                if (props.TryGetValue("OptMonitorYAxisLines", out value))
                {
                    this.dtControl.GraphDisplayControl.HorizontalGridlines = (bool)value;
                }
            }

            // The names are updated even when no graph display exists; Zone is read only in
            // Initialize.
            if (props.ContainsKey("OptDeviceName"))
            {
                this.controller.DeviceName = (string)props["OptDeviceName"];
            }
            if (props.ContainsKey("Drive.Name"))
            {
                this.controller.DocumentName = (string)props["Drive.Name"];
            }
            if (props.ContainsKey("OptMotorName"))
            {
                this.controller.MotorName = (string)props["OptMotorName"];
            }
        }

        public void OnSettingsLoad(IDictionary<string, object> props)
        {
            this.dtControl.OnSettingsLoad(props);
        }

        public void OnSettingsSave(IDictionary<string, object> props)
        {
            this.dtControl.OnSettingsSave(props);
        }

        /// <summary>
        /// Re-enables the toolbar actions that Close disabled.
        /// </summary>
        public void Open()
        {
            this.EnableToolBarActions(true);
        }

        internal void HelpButtonPressed(object sender, DisplayHelpEventArgs eventArgs)
        {
            this.ShowHelp(eventArgs.HelpCode);
        }

        /// <summary>
        /// The flag covers the whole call, so the Close made here skips the embedded control's
        /// close check. It is cleared after base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            duringDispose = true;

            if (disposing)
            {
                //stop all processing
                this.Enabled = false;

                // The trace is stopped before Close detaches the handlers and components are
                // disposed.
                if (this.DataTraceManager != null)
                {
                    this.DataTraceManager.StopTrace();
                }

                this.Close();

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
            duringDispose = false;

        }      

        /// <summary>
        /// Handles only "ShowMonitoringOptions", and only when the host defines "Options.Show". It
        /// passes the operator settings type as an int argument.
        /// </summary>
        private void DtControl_ActionRequested(object sender, DataTraceActionRequestEventArgs e)
        {
            if (e.Action == "ShowMonitoringOptions" && this.Context.ActionManager.Actions.ContainsKey("Options.Show"))
            {
                this.Context.ActionManager.Execute(this.Context.ActionManager.Actions["Options.Show"], (int)SettingsType.Operator);
            }
        }

        /// <summary>
        /// The reverse of OnSettingsChanged: it writes the graph colours back as ARGB ints under
        /// the same keys, together with the gridline flags.
        /// </summary>
        private void DtControl_SettingsChanged(object sender, EventArgs e)
        {
            if (this.dtControl.GraphDisplayControl != null)
            {
                this.Context.Properties["OptMonitorBackColor"] = this.dtControl.GraphDisplayControl.PlotAreaBackgroundColor.ToArgb();
                this.Context.Properties["OptMonitorForegroundColor"] = this.dtControl.GraphDisplayControl.PlotAreaForegroundColor.ToArgb();
                this.Context.Properties["OptMonitorXAxisColor"] = this.dtControl.GraphDisplayControl.VerticalGridColor.ToArgb();
                this.Context.Properties["OptMonitorYAxisColor"] = this.dtControl.GraphDisplayControl.HorizontalGridColor.ToArgb();
                this.Context.Properties["OptMonitorXAxisLines"] = this.dtControl.GraphDisplayControl.VerticalGridlines;
                this.Context.Properties["OptMonitorYAxisLines"] = this.dtControl.GraphDisplayControl.HorizontalGridlines;
            }
            // It then runs "Update.CxDriveOptions" with the whole property bag, if the host
            // defines that action.
            if (this.Context.ActionManager.Actions.ContainsKey("Update.CxDriveOptions"))
            {
                this.Context.ActionManager.Execute(this.Context.ActionManager.Actions["Update.CxDriveOptions"], this.Context.Properties);
            }
        }

        /// <summary>
        /// Sets the Enabled state of the six pane and print actions, skipping any the host does not
        /// define. It does nothing without a context or action manager, as when Close runs before
        /// Initialize.
        /// </summary>
        private void EnableToolBarActions(bool enabled)
        {
            if ((this.Context != null) && (this.Context.ActionManager != null))
            {
                if (this.Context.ActionManager.Actions.Keys.Contains("Pane.Next"))
                {
                    this.Context.ActionManager.Actions["Pane.Next"].Enabled = enabled;
                }
                if (this.Context.ActionManager.Actions.Keys.Contains("Pane.Previous"))
                {
                    this.Context.ActionManager.Actions["Pane.Previous"].Enabled = enabled;
                }
                if (this.Context.ActionManager.Actions.Keys.Contains("Pane.Parent"))
                {
                    this.Context.ActionManager.Actions["Pane.Parent"].Enabled = enabled;
                }
                if (this.Context.ActionManager.Actions.Keys.Contains("File.PrintSetup"))
                {
                    this.Context.ActionManager.Actions["File.PrintSetup"].Enabled = enabled;
                }
                if (this.Context.ActionManager.Actions.Keys.Contains("File.Print"))
                {
                    this.Context.ActionManager.Actions["File.Print"].Enabled = enabled;
                }
                if (this.Context.ActionManager.Actions.Keys.Contains("File.PrintPreview"))
                {
                    this.Context.ActionManager.Actions["File.PrintPreview"].Enabled = enabled;
                }
            }
        }

        /// <summary>
        /// Silently ignores help requests that arrive before Initialize has set Context.
        /// </summary>
        private void ShowHelp(int helpCode)
        {
            if (this.Context != null)
            {
                this.Context.ShowHelp(helpCode);
            }
        }        

        /// <summary>
        /// The embedded control fills the view. Its default black plot background, white foreground
        /// and gray grids can later be replaced through OnSettingsChanged.
        /// </summary>
        protected void InitializeComponent()
        {
            this.dtControl = new Omron.Controls.DataTrace.DataTraceControl();
            this.SuspendLayout();
            // 
            // dtControl
            // 
            this.dtControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.dtControl.ConfigurationProperties.AllowColumnMove = true;
            this.dtControl.ConfigurationProperties.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dtControl.ConfigurationProperties.ColumnAutoWidth = false;
            this.dtControl.ConfigurationProperties.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtControl.ConfigurationProperties.ForeColor = System.Drawing.Color.Black;
            this.dtControl.ConfigurationProperties.Padding = new System.Windows.Forms.Padding(0);
            this.dtControl.ConfigurationProperties.ReadOnlyBackgroundColor = System.Drawing.Color.LightGray;
            this.dtControl.ConfigurationProperties.ReadOnlyForegroundColor = System.Drawing.Color.Black;
            this.dtControl.ConfigurationProperties.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.dtControl.ConfigurationProperties.ShowReadOnlyCursorsShortcutKey = System.Windows.Forms.Keys.H | System.Windows.Forms.Keys.Control;
            this.dtControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtControl.ForeColor = System.Drawing.SystemColors.ControlText;
            this.dtControl.GraphProperties.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dtControl.GraphProperties.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtControl.GraphProperties.HorizontalGridColor = System.Drawing.Color.Gray;
            this.dtControl.GraphProperties.Padding = new System.Windows.Forms.Padding(0);
            this.dtControl.GraphProperties.PlotAreaBackgroundColor = System.Drawing.Color.Black;
            this.dtControl.GraphProperties.PlotAreaForegroundColor = System.Drawing.Color.White;
            this.dtControl.GraphProperties.VerticalGridColor = System.Drawing.Color.Gray;
            this.dtControl.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.dtControl.Location = new System.Drawing.Point(0, 0);
            this.dtControl.Name = "dtControl";
            this.dtControl.Size = new System.Drawing.Size(584, 456);
            this.dtControl.TabIndex = 100;
            // 
            // CXTraceCtrlView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.dtControl);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "CXTraceCtrlView";
            this.Size = new System.Drawing.Size(584, 456);
            this.ResumeLayout(false);

        }
        
    }
}
