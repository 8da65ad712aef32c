/*
 * Last page of the tuning wizard. It lists in a parameter grid the tuning parameters whose current
 * value differs from their default, and offers two actions: save to EEPROM, or go back to fine
 * adjustment. Initialize stores the tune manager and fills the grid. Each activation calls
 * ServoOff on the motor, stops monitoring, asks the parent container to upload parameters and
 * reloads the grid. The grid's filter settings are loaded and saved under a key built from the
 * page Id.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Omron.Common.DataModel;
using Omron.Controls.AutoTune.Controls;
using Omron.Common.Resources;

namespace Omron.Controls.AutoTune.G5Pages
{
    public partial class FinishSimple : AutoTuneStepPage
    {
        /// <summary>
        /// Null until Initialize runs. Every use checks it for null first, so page events that
        /// arrive before then do nothing instead of throwing.
        /// </summary>
        private ICAAutoTuneManager tuneManager;

        public FinishSimple()
            : base()
        {
            InitializeComponent();
            Id = "PageName.FinishSimple";
            LoadNavigationButtons();
            LoadStrings();
        }

        /// <summary>
        /// InitParamEdit runs after the shared grid properties are applied, so the parent's edit
        /// setup is not overwritten by them.
        /// </summary>
        public override void ApplyGridSettings(GridProperty properties)
        {
            base.ApplyGridSettings(properties);
            properties.ApplySettingsToGrid(gridParams);
            if (ParentContainer != null)
            {
                ParentContainer.InitParamEdit(gridParams);
            }
        }

        /// <summary>
        /// LoadStrings runs again here because the constructor's call skips setting the grid
        /// Language while ParentContainer is still null.
        /// </summary>
        public override void Initialize(ICAAutoTuneManager autoTuneManager)
        {
            base.Initialize(autoTuneManager);
            tuneManager = autoTuneManager;
            LoadParameters();
            if (tuneManager != null && tuneManager.Device != null)
            {
                gridParams.Online = tuneManager.Device.IsOnline;
            }
            LoadStrings();
            if (ParentContainer != null)
            {
                ParentContainer.InitParamEdit(gridParams);
            }
        }

        /// <summary>
        /// The button follows Device.IsOnline, not the online argument. Without a device the button
        /// keeps its current state, while the grid always takes the argument.
        /// </summary>
        public override void OnOnlineChanged(bool online)
        {
            if (tuneManager != null && tuneManager.Device != null)
            {
                btnSaveToEEPROM.Enabled = tuneManager.Device.IsOnline;
            }
            gridParams.Online = online;
        }

        /// <summary>
        /// The upload comes before LoadParameters, so the changed-from-default filter runs on the
        /// values that exist after the upload.
        /// </summary>
        public override void OnSetActive()
        {
            base.OnSetActive();
            if (tuneManager != null && tuneManager.Device != null && tuneManager.Device.MotorManager != null)
            {
                tuneManager.Device.MotorManager.ServoOff();
            }
            if (tuneManager != null)
            {
                tuneManager.StopMonitoring();
            }
            if (ParentContainer != null)
            {
                ParentContainer.UploadParameters();
                Utilities.LoadHtmlFirstTime(ParentContainer.Language, gridParams);
            }
            LoadParameters();
            gridParams.FocusParameterFirstVisible();
            gridParams.Update();
        }

        public override void OnSettingsLoad(IDictionary<string, object> props)
        {
            base.OnSettingsLoad(props);
            // "PageName.FinishSimple" loses its spaces and "PageName" to give ".FinishSimple", so
            // the key is ".FinishSimpleFilters". OnSettingsSave derives the key the same way, so
            // saved filters load back.
            string pageId = Id.Replace(" ", string.Empty);
            pageId = pageId.Replace("PageName", string.Empty);
            Utilities.LoadSettings(pageId + "Filters", gridParams, props);
        }

        public override void OnSettingsSave(IDictionary<string, object> props)
        {
            base.OnSettingsSave(props);
            string pageId = Id.Replace(" ", string.Empty);
            pageId = pageId.Replace("PageName", string.Empty);
            Utilities.SaveSettings(pageId + "Filters", gridParams, props);
        }

        /// <summary>
        /// Refresh repaints the grid so edited values show without rebuilding the filtered
        /// parameter list.
        /// </summary>
        protected override void UpdateParameterChanged(ICollection<ICAParameter> pars)
        {
            base.UpdateParameterChanged(pars);
            gridParams.Refresh();
        }

        protected override void LoadStrings()
        {
            // "6: " is the step number shown in the caption, which also serves as the page title.
            base.Caption = "6: " + Resources.Control_AutoTune_resFinish;
            base.PageTitle = base.Caption;
            base.HelpTitle = Resources.Control_AutoTune_resFinish;
            base.HelpContents = Resources.Control_AutoTune_resFinishHelp;
            // The two button captions are formatted into the explanation, so the label names the
            // buttons exactly as they appear.
            lblFinishExplain.Text = string.Format(CultureInfo.CurrentCulture, Resources.Control_AutoTune_resFinishSimpleExplain,
                Resources.Control_AutoTune_resSaveEeprom, Resources.Control_AutoTune_resFineAdjustment);
            btnSaveToEEPROM.Text = Resources.Control_AutoTune_resSaveEeprom;
            btnSaveToEEPROM.Image = ImageResources.saveToEEPROM;
            btnFineTune.Text = Resources.Control_AutoTune_resFineAdjustment;
            lciLblSaveEeprom.Text = Resources.Control_AutoTune_resFinish;
            lciLblFineTune.Text = Resources.Control_AutoTune_resFineAdjustment;
            groupParameters.Text = Resources.Control_AutoTune_resParametersChanged;
            lblSaveEeprom.Text = Resources.Control_AutoTune_resSaveEepromExplain;
            lblAdvancedTune.Text = Resources.Control_AutoTune_resFineAdjustmentQ;
            if(ParentContainer != null)
            {
                gridParams.Language = ParentContainer.Language;
            }
        }

        private void BtnFineTune_Click(object sender, EventArgs e)
        {
            if (ParentContainer != null)
            {
                // The FunctionList page gets a Back button pointing here, so fine adjustment can
                // return to this page. If that page is not found, the click does nothing.
                AutoTuneStepPage page = ParentContainer.GetPage("PageName.FunctionList");
                if (page != null)
                {
                    page.BackButton = new NavButton(Id);
                    ParentContainer.ActivePage = "PageName.FunctionList";
                }
            }
        }

        private void BtnSaveToEEPROM_Click(object sender, EventArgs e)
        {
            if (ParentContainer != null)
            {
                ParentContainer.SaveToEeprom();
            }
        }

        private void LoadNavigationButtons()
        {
            // Back leads to the simple tuning monitor page. Fine adjustment changes only the other
            // page's Back button.
            this.BackButton = new NavButton("PageName.TuningMonitoringSimple");
        }

        /// <summary>
        /// Load Parameters.
        /// </summary>
        private void LoadParameters()
        {
            // With no parameter manager the grid is not reloaded and keeps its previous contents.
            if (tuneManager != null 
                && tuneManager.Device != null
                && tuneManager.Device.ParameterManager != null)
            {
                List<ICAParameter> pars = new List<ICAParameter>();
                List<ICAParameter> parametersToDisplay = new List<ICAParameter>();
                // The roles can share parameters, so the Contains check below keeps each parameter
                // only once.
                pars.AddRange(tuneManager.Device.ParameterManager.FindParametersByRole("TUNE_RESONANCE"));
                pars.AddRange(tuneManager.Device.ParameterManager.FindParametersByRole("TUNE_BASIC_GAIN"));
                pars.AddRange(tuneManager.Device.ParameterManager.FindParametersByRole("TUNE_BR"));
                foreach (ICAParameter par in pars)
                {
                    if (!parametersToDisplay.Contains(par))
                    {
                        if (par.CurrentValue != par.DefaultValue)
                        {
                            parametersToDisplay.Add(par);
                        }
                    }
                }
                // Ordinal comparison ignoring case goes character by character, so "Pn100" sorts
                // before "Pn2" because '1' is less than '2'.
                parametersToDisplay.Sort(delegate(ICAParameter a, ICAParameter b) { return string.Compare(a.Index, b.Index, StringComparison.OrdinalIgnoreCase); });
                gridParams.LoadParameter(parametersToDisplay);
            }
        }
    }
}
