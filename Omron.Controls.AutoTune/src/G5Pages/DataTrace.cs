using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Omron.Common.DataModel;
using Omron.Common.Resources;
using Omron.Controls.AutoTune.Controls;
using Omron.Controls.DataTrace;

namespace Omron.Controls.AutoTune.G5Pages
{
    /// <summary>
    /// This class implements the data trace step page of the auto tuning wizard
    /// </summary>
    public class DataTrace : AutoTuneStepPage
    {
        #region Fields

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The data trace control hosted by the page.
        /// </summary>
        private Omron.Controls.DataTrace.DataTraceControl dtControl;

        /// <summary>
        /// The current autotuning manager.
        /// </summary>
        private ICAAutoTuneManager tuneManager;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DataTrace"/> class.
        /// </summary>
        public DataTrace()
        {
            InitializeComponent();
            this.Id = "PageName.DataTrace";
            LoadNavigationButtons();
            LoadStrings();
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the color of the <see cref="DataTrace.GraphDisplayControl"/>'s horizontal grid lines. 
        /// </summary>
        /// <value>The color of the horizontal grid lines.</value>
        public Color HorizontalGridColor
        {
            get
            {
                return dtControl.GraphDisplayControl.HorizontalGridColor;
            }

            set
            {
                dtControl.GraphDisplayControl.HorizontalGridColor = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether horizontal grid lines are displayed in the <see cref="DataTrace.GraphDisplayControl"/>.
        /// </summary>
        /// <value>If horizontal grid lines are displayed, <b>true</b>; otherwise, <b>false</b>.</value>
        public bool HorizontalGridlines
        {
            get
            {
                return dtControl.GraphDisplayControl.HorizontalGridlines;
            }

            set
            {
                dtControl.GraphDisplayControl.HorizontalGridlines = value;
            }
        }

        /// <summary>
        /// Gets or sets the background color of the <see cref="DataTrace.GraphDisplayControl"/>.
        /// </summary>
        /// <value>The background color.</value>
        public Color PlotAreaBackgroundColor
        {
            get
            {
                return dtControl.GraphDisplayControl.PlotAreaBackgroundColor;
            }

            set
            {
                dtControl.GraphDisplayControl.PlotAreaBackgroundColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the foreground color of the <see cref="DataTrace.GraphDisplayControl"/>.
        /// </summary>
        /// <value>The foreground color.</value>
        public Color PlotAreaForegroundColor
        {
            get
            {
                return dtControl.GraphDisplayControl.PlotAreaForegroundColor;
            }

            set
            {
                dtControl.GraphDisplayControl.PlotAreaForegroundColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the color of the <see cref="DataTrace.GraphDisplayControl"/>'s vertical grid lines. 
        /// </summary>
        /// <value>The color of the vertical grid lines.</value>
        public Color VerticalGridColor
        {
            get
            {
                return dtControl.GraphDisplayControl.VerticalGridColor;
            }

            set
            {
                dtControl.GraphDisplayControl.VerticalGridColor = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether vertical grid lines are displayed in the <see cref="DataTrace.GraphDisplayControl"/>.
        /// </summary>
        /// <value>If vertical grid lines are displayed, <b>true</b>; otherwise, <b>false</b>.</value>
        public bool VerticalGridlines
        {
            get
            {
                return dtControl.GraphDisplayControl.VerticalGridlines;
            }

            set
            {
                dtControl.GraphDisplayControl.VerticalGridlines = value;
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Performs activities required when the page is initialized.
        /// </summary>
        /// <param name="autoTuneManager">The current autotuning manager.</param>
        public override void Initialize(ICAAutoTuneManager autoTuneManager)
        {
            // The base class is initialized before the null checks, so it runs even when this page
            // then bails out and leaves tuneManager unset.
            base.Initialize(autoTuneManager);

            if (autoTuneManager == null)
            {
                return;
            }

            // Without a trace manager there is nothing to record; tuneManager stays null, which
            // makes OnSetActive skip its work and Dispose skip StopTrace.
            if (autoTuneManager.Device.DataTraceManager == null)
            {
                return;
            }

            this.tuneManager = autoTuneManager;

            // The controller takes the dispatcher of the calling thread, so Initialize is expected
            // to run on the UI thread that owns this page.
            var ct = new DataTraceController(tuneManager.Device.DataTraceManager, System.Windows.Threading.Dispatcher.CurrentDispatcher);
            ct.ParentApplication = AutoTuneControl.ParentApplication;
            // Earlier traces are not reloaded, so each tuning session starts its graph empty.
            ct.LoadPreviousTraces = false;

            if (this.ParentContainer != null)
            {
                // An empty host name is not copied, which leaves the controller's own default name
                // in place.
                if (!string.IsNullOrEmpty(this.ParentContainer.DocumentName))
                {
                    ct.DocumentName = this.ParentContainer.DocumentName;
                }

                dtControl.Language = this.ParentContainer.Language;
            }

            // The controller has to be fully set up (document name, parent application) before it
            // is handed over here.
            dtControl.Initialize(tuneManager.Device.DataTraceManager, ct);
            
            // The control gets the current connection state right away rather than waiting for the
            // next change notification.
            this.OnOnlineStatusChanged(tuneManager.Device.IsOnline);

            // Handlers are added on every call, so Initialize running twice would forward each
            // help or action request twice. Close removes only the ActionRequested handler.
            dtControl.HelpButtonPressed += new EventHandler<DisplayHelpEventArgs>(HelpButtonPressed);
            dtControl.ActionRequested += new EventHandler<DataTraceActionRequestEventArgs>(dtControl_ActionRequested);
            dtControl.FlashingStartButton = true;
            // Called last, after the control has been initialized with its controller and had its
            // handlers attached.
            dtControl.ConfigureForAutoTune();
        }

        /// <summary>
        /// Performs activities required when the page is closed.
        /// </summary>
        public override void Close()
        {
            if (this.dtControl != null)
            {
                // The host's document name is copied again at close, since it may have been set or
                // changed after Initialize ran.
                if (ParentContainer != null && !String.IsNullOrEmpty(ParentContainer.DocumentName))
                {
                    dtControl.Controller.DocumentName = ParentContainer.DocumentName;
                }

                // Forced close comes before the handler is removed, so any request raised while
                // closing still reaches the host.
                dtControl.ForceClose(true);
                dtControl.ActionRequested -= new EventHandler<DataTraceActionRequestEventArgs>(dtControl_ActionRequested);
            }
        }

        /// <summary>
        /// Performs activities required when the device online property changes.
        /// </summary>
        /// <param name="online">True if device is online; false otherwise</param>
        public override void OnOnlineChanged(bool online)
        {
            // dtControl is created by InitializeComponent in the constructor, so it is never null
            // here.
            this.dtControl.OnOnlineStatusChanged(online);
        }

        /// <summary>
        /// Event raised when the step becomes active.
        /// </summary>
        public override void OnSetActive()
        {
            // Activation is skipped entirely when Initialize did not finish, including the base
            // class handling.
            if (tuneManager == null)
            {
                return;
            }

            base.OnSetActive();
            // Fill docking is applied again on each activation, even though the designer already
            // sets it.
            this.dtControl.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Loads dictionary of library application settings
        /// Behavior ApplicationSettings.OnSettingsLoad
        /// </summary>
        /// <param name="props">The dictionary of all property values.</param>
        public override void OnSettingsLoad(IDictionary<string, object> props)
        {
            dtControl.OnSettingsLoad(props);
        }

        /// <summary>
        /// Saves dictionary of library application settings
        /// Behavior ApplicationSettings.OnSettingsSave
        /// </summary>
        /// <param name="props">The dictionary of all property values.</param>
        public override void OnSettingsSave(IDictionary<string, object> props)
        {
            dtControl.OnSettingsSave(props);
        }
        #endregion

        #region Protected Methods

        // Clean up any resources being used.
        /// <summary>
        /// Releases all resources used by the page.
        /// </summary>
        /// <param name="disposing">True to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The trace is stopped before Close so recording does not go on after the page is
                // gone. Device is read without a null check.
                if (tuneManager != null && tuneManager.Device.DataTraceManager != null)
                {
                    tuneManager.Device.DataTraceManager.StopTrace();
                }

                // Close is called from here as well, so it may run twice if the host has already
                // closed the page.
                Close();

                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Loads the strings.
        /// </summary>
        protected override void LoadStrings()
        {
            this.Caption = Resources.Control_AutoTune_resDataTrace;
            this.PageTitle = Caption;
            this.HelpTitle = Resources.Control_AutoTune_resDataTrace;
            this.HelpContents = Resources.Control_AutoTune_resDataTraceResults;

            // LoadStrings runs from the constructor, before any host is attached; at that point
            // only the captions are set, and the language is applied later in Initialize.
            if (this.ParentContainer != null && dtControl != null)
            {
                dtControl.Language = this.ParentContainer.Language;
            }
        }
        #endregion

        #region Events

        /// <summary>
        /// Handles the HelpButtonPressed event for the data trace object.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="eventArgs">The <see cref="Omron.Controls.DataTrace.DisplayHelpEventArgs"/> instance containing the event data.</param>
        private void HelpButtonPressed(object sender, DisplayHelpEventArgs eventArgs)
        {
            // Help from the trace control is passed up as the same action name used for the
            // "ShowHelp" request, so the host handles both in one way. ParentContainer is used
            // without a null check.
            this.ParentContainer.InvokeActionRequested(new AutoTuneActionRequestEventArgs("DataTrace.ShowHelp"));
        }

        /// <summary>
        /// Method called when the online state changes.
        /// </summary>
        /// <param name="online"><b>true</b> if the device is connected, <b>false</b> otherwise.</param>
        private void OnOnlineStatusChanged(bool online)
        {
            this.dtControl.OnOnlineStatusChanged(online);
        }

        /// <summary>
        /// Handles the ShowMonitoringOptions and ShowHelp actions for the data trace object.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Omron.Controls.DataTrace.DataTraceActionRequestEventArgs"/> instance containing the event data.</param>
        private void dtControl_ActionRequested(object sender, DataTraceActionRequestEventArgs e)
        {
            // Any action other than these two is ignored.
            switch (e.Action)
            {
                case "ShowMonitoringOptions":
                    this.ParentContainer.InvokeActionRequested(new AutoTuneActionRequestEventArgs("DataTrace.ShowMonitoringOptions"));
                    break;

                case "ShowHelp":
                    this.ParentContainer.InvokeActionRequested(new AutoTuneActionRequestEventArgs("DataTrace.ShowHelp"));
                    break;
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Loads the navigation buttons.
        /// </summary>
        private void LoadNavigationButtons()
        {
            // These page ids fix the wizard order: back leads to the simple tuning monitoring step
            // and next to the simple finish step.
            BackButton = new NavButton("PageName.TuningMonitoringSimple");

            NextButton = new NavButton("PageName.FinishSimple");
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dtControl = new Omron.Controls.DataTrace.DataTraceControl();
            ((System.ComponentModel.ISupportInitialize)(this.TitlePanel)).BeginInit();
            this.TitlePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ContentPanel)).BeginInit();
            this.ContentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ContentPanel
            // 
            this.ContentPanel.Controls.Add(this.dtControl);
            // 
            // dtControl
            // 
            this.dtControl.ConfigurationProperties.AllowColumnMove = true;
            this.dtControl.ConfigurationProperties.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dtControl.ConfigurationProperties.ColumnAutoWidth = false;
            this.dtControl.ConfigurationProperties.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtControl.ConfigurationProperties.ForeColor = System.Drawing.Color.Black;
            this.dtControl.ConfigurationProperties.Padding = new System.Windows.Forms.Padding(0);
            this.dtControl.ConfigurationProperties.ReadOnlyBackgroundColor = System.Drawing.Color.LightGray;
            this.dtControl.ConfigurationProperties.ReadOnlyForegroundColor = System.Drawing.Color.Black;
            this.dtControl.ConfigurationProperties.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.dtControl.ConfigurationProperties.ShowReadOnlyCursorsShortcutKey = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.H;
            this.dtControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtControl.GraphProperties.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dtControl.GraphProperties.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtControl.GraphProperties.HorizontalGridColor = System.Drawing.Color.Gray;
            this.dtControl.GraphProperties.Padding = new System.Windows.Forms.Padding(0);
            this.dtControl.GraphProperties.PlotAreaBackgroundColor = System.Drawing.Color.Black;
            this.dtControl.GraphProperties.PlotAreaForegroundColor = System.Drawing.Color.White;
            this.dtControl.GraphProperties.VerticalGridColor = System.Drawing.Color.Gray;
            this.dtControl.Location = new System.Drawing.Point(2, 2);
            this.dtControl.Name = "dtControl";
            this.dtControl.Size = new System.Drawing.Size(555, 414);
            this.dtControl.TabIndex = 0;
            // 
            // DataTrace
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DataTrace";
            ((System.ComponentModel.ISupportInitialize)(this.TitlePanel)).EndInit();
            this.TitlePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ContentPanel)).EndInit();
            this.ContentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
