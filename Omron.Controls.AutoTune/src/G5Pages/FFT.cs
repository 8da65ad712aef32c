/*
 * A wizard step page that hosts a DataTraceControl showing FFT results from the device's FFT
 * manager during automatic tuning. Initialize builds a DataTraceController over that manager,
 * passes it the container's document name and language, and wires the control's help and action
 * events. The grid and plot-area properties read and write the control's graph display directly.
 * Help and action requests from the control are forwarded to the parent container as auto-tune
 * action strings. Dispose stops the trace, then calls Close, which stores the document name on the
 * controller and force-closes the control.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Windows.Forms;
using Omron.Common.DataModel;
using Omron.Common.Resources;
using Omron.Controls.AutoTune.Controls;
using Omron.Controls.DataTrace;
using System.Windows.Threading;

#endregion

namespace Omron.Controls.AutoTune.G5Pages
{
    /// <summary>
    ///   The FFT page is used to display the FFT results during an automatic tune.
    /// </summary>
    public class FFT : AutoTuneStepPage
    {
        #region Public Methods

        public FFT()
        {
            InitializeComponent();
            // The page id and the Back and Next button targets are page-name strings used by the
            // wizard navigation.
            Id = "PageName.FFT";
            LoadNavigationButtons();
            LoadStrings();
        }

        #endregion

        #region Protected Methods

        protected override void LoadStrings()
        {
            Caption = Omron.Common.Resources.Resources.Control_AutoTune_resFFT;
            PageTitle = Caption;
            HelpTitle = Omron.Common.Resources.Resources.Control_AutoTune_resFFT;
            HelpContents = Omron.Common.Resources.Resources.Control_AutoTune_resFFT;
            // fftControl is created by InitializeComponent in the constructor. The language is
            // copied only once a parent container is present.
            if (ParentContainer != null)
                if (fftControl != null)
                    fftControl.Language = ParentContainer.Language;
        }

        #endregion

        /// <summary>
        /// Valid from construction on, since fftControl is created before any property can be
        /// reached.
        /// </summary>
        public Color HorizontalGridColor
        {
            get { return fftControl.GraphDisplayControl.HorizontalGridColor; }
            set
            {
                fftControl.GraphDisplayControl.HorizontalGridColor = value;
            }
        }
        public bool HorizontalGridlines
        {
            get { return fftControl.GraphDisplayControl.HorizontalGridlines; }
            set
            {
                fftControl.GraphDisplayControl.HorizontalGridlines = value;
            }
        }
        public Color PlotAreaBackgroundColor
        {
            get { return fftControl.GraphDisplayControl.PlotAreaBackgroundColor; }
            set
            {
                fftControl.GraphDisplayControl.PlotAreaBackgroundColor = value;
            }
        }
        public Color PlotAreaForegroundColor
        {
            get { return fftControl.GraphDisplayControl.PlotAreaForegroundColor; }
            set
            {
                fftControl.GraphDisplayControl.PlotAreaForegroundColor = value;
            }
        }
        public Color VerticalGridColor
        {
            get { return fftControl.GraphDisplayControl.VerticalGridColor; }
            set
            {
                fftControl.GraphDisplayControl.VerticalGridColor = value;
            }
        }
        public bool VerticalGridlines
        {
            get { return fftControl.GraphDisplayControl.VerticalGridlines; }
            set
            {
                fftControl.GraphDisplayControl.VerticalGridlines = value;
            }
        }

        public override void Initialize(ICAAutoTuneManager autoTuneManager)
        {
            base.Initialize(autoTuneManager);

            // If this returns early, tuneManager stays null. OnSetActive then skips docking, and
            // Dispose skips StopTrace.
            if (autoTuneManager == null)
                return;

            if (autoTuneManager.Device.FFTManager == null)
                return;

            tuneManager = autoTuneManager;

            // Dispatcher.CurrentDispatcher belongs to the thread running Initialize, so the
            // controller is tied to that thread.
            DataTraceController fftController = new DataTraceController(tuneManager.Device.FFTManager, Dispatcher.CurrentDispatcher);
            fftController.ParentApplication = AutoTuneControl.ParentApplication;
            fftController.LoadPreviousTraces = false;
            if (ParentContainer != null)
            {
                if (!String.IsNullOrEmpty(ParentContainer.DocumentName))
                {
                    fftController.DocumentName = ParentContainer.DocumentName;
                }

                fftControl.Language = ParentContainer.Language;
            }

            fftControl.Initialize(tuneManager.Device.FFTManager, fftController);

            // Gives the control the device's current online state, because later changes arrive
            // only through OnOnlineChanged.
            OnOnlineStatusChanged(tuneManager.Device.IsOnline);

            fftControl.HelpButtonPressed += HelpButtonPressed;
            fftControl.ActionRequested += FftControlActionRequested;
            fftControl.FlashingStartButton = true;
        }

        public override void Close()
        {
            if (fftControl != null)
            {
                // The document name is copied again at close, so the controller gets the
                // container's name as it is now, which may differ from the name at Initialize.
                if (ParentContainer !=null && !String.IsNullOrEmpty(ParentContainer.DocumentName))
                {
                    fftControl.Controller.DocumentName = ParentContainer.DocumentName;
                }


                // The control is force-closed first, and only then is the action handler detached.
                fftControl.ForceClose(true);
                fftControl.ActionRequested -= FftControlActionRequested;
            }
        }

        public override void OnOnlineChanged(Boolean online)
        {
            fftControl.OnOnlineStatusChanged(online);
        }

        public override void OnSetActive()
        {
            if (tuneManager == null)
                return;

            // The base activation runs only after a successful Initialize.
            base.OnSetActive();

            fftControl.Dock = DockStyle.Fill;
        }

        public override void OnSettingsLoad(System.Collections.Generic.IDictionary<string, object> props)
        {
            // The settings dictionary goes to the control unchanged, and the control chooses its
            // own keys.
            fftControl.OnSettingsLoad(props);
        }

        public override void OnSettingsSave(System.Collections.Generic.IDictionary<string, object> props)
        {
            fftControl.OnSettingsSave(props);
        }

        #region Private Methods
        ICAAutoTuneManager tuneManager;
        /// <summary>
        ///   Clean up FFT resources.
        /// </summary>
        /// <param name = "disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The FFT trace is stopped before Close shuts the control down.
                if (tuneManager != null && tuneManager.Device.FFTManager != null)
                {
                    tuneManager.Device.FFTManager.StopTrace();
                }

                Close();

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        void HelpButtonPressed(object sender, DisplayHelpEventArgs eventArgs)
        {
            // The help button and a "ShowHelp" action both produce the same "FFT.ShowHelp" request
            // to the container.
            ParentContainer.InvokeActionRequested(new AutoTuneActionRequestEventArgs("FFT.ShowHelp"));
        }

        void OnOnlineStatusChanged(Boolean online)
        {
            fftControl.OnOnlineStatusChanged(online);
        }

        void FftControlActionRequested(object sender, DataTraceActionRequestEventArgs e)
        {
            switch (e.Action)
            {
                // Only these two actions are forwarded. Any other action from the control is
                // ignored.
                case "ShowMonitoringOptions":
                    ParentContainer.InvokeActionRequested(new AutoTuneActionRequestEventArgs("DataTrace.ShowMonitoringOptions"));
                    return;
                case "ShowHelp":
                    ParentContainer.InvokeActionRequested(new AutoTuneActionRequestEventArgs("FFT.ShowHelp"));
                    return;
            }
        }

        void LoadNavigationButtons()
        {
            // Back returns to the simple tuning-monitoring page and Next goes to the simple finish
            // page.
            BackButton = new NavButton("PageName.TuningMonitoringSimple");
            NextButton = new NavButton("PageName.FinishSimple");
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///   Required method for Designer support - do not modify
        ///   the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            fftControl = new DataTraceControl();
            ((System.ComponentModel.ISupportInitialize)(TitlePanel)).BeginInit();
            TitlePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(ContentPanel)).BeginInit();
            ContentPanel.SuspendLayout();
            SuspendLayout();
            ////  
            ////fftControl
            ////  
            ContentPanel.Controls.Add(fftControl);
            fftControl.ConfigurationProperties.AllowColumnMove = true;
            fftControl.ConfigurationProperties.BorderStyle = BorderStyle.None;
            fftControl.ConfigurationProperties.ColumnAutoWidth = false;
            fftControl.ConfigurationProperties.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            fftControl.ConfigurationProperties.ForeColor = Color.Black;
            fftControl.ConfigurationProperties.Padding = new Padding(0);
            fftControl.ConfigurationProperties.ReadOnlyBackgroundColor = Color.LightGray;
            fftControl.ConfigurationProperties.ReadOnlyForegroundColor = Color.Black;
            fftControl.ConfigurationProperties.RightToLeft = RightToLeft.No;
            fftControl.ConfigurationProperties.ShowReadOnlyCursorsShortcutKey = ((Keys)((Keys.Control | Keys.H)));
            fftControl.Dock = DockStyle.Fill;
            fftControl.GraphProperties.BorderStyle = BorderStyle.None;
            fftControl.GraphProperties.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            fftControl.GraphProperties.HorizontalGridColor = Color.Gray;
            fftControl.GraphProperties.Padding = new Padding(0);
            fftControl.GraphProperties.PlotAreaBackgroundColor = Color.Black;
            fftControl.GraphProperties.PlotAreaForegroundColor = Color.White;
            fftControl.GraphProperties.VerticalGridColor = Color.Gray;
            fftControl.Location = new Point(2, 2);
            fftControl.Name = "fftControl";
            fftControl.Size = new Size(555, 414);
            fftControl.TabIndex = 0;
            ////  
            ////DataTrace  
            ////  
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "DataTrace";
            ((System.ComponentModel.ISupportInitialize)(TitlePanel)).EndInit();
            TitlePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(ContentPanel)).EndInit();
            ContentPanel.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// Created in InitializeComponent and added to ContentPanel. Every member of this page uses
        /// it without a null check, except LoadStrings and Close.
        /// </summary>
        private DataTraceControl fftControl;
        private System.ComponentModel.IContainer components;

        #endregion

        #endregion
    }
}
