using System;
using System.IO;
using System.Windows.Forms;
using Omron.Common.DataModel;
using Omron.Common.Resources;
using Omron.Controls.AutoTune.Controls;

namespace Omron.Controls.AutoTune.G5Pages
{
    public partial class ParameterConfiguration : AutoTuneStepPage
    {
        /// <summary>
        /// The cx drive HTML temporary file.
        /// </summary>
        private const string CxDriveHtmlTmpFile = "cxdrivehelp.png";

        /// <summary>
        /// The oscilation detect
        /// </summary>
        private ICAParameter autoOscilationDetectParameter;

        /// <summary>
        /// The filter parameter.
        /// </summary>
        private ICAParameter filterParameter;

        /// <summary>
        /// The rigidity parameter
        /// </summary>
        private ICAParameter rigidityParameter;

        /// <summary>
        /// The tune manager.
        /// </summary>
        private ICAAutoTuneManager tuneManager;

        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterConfiguration"/> class.
        /// </summary>
        public ParameterConfiguration()
        {
            InitializeComponent();
            Id = "PageName.TuningConfiguration";
            // LoadStrings runs here so the page has text before Initialize, and runs again there.
            LoadNavigationButtons();
            LoadStrings();
        }

        /// <summary>
        /// Initializes the specified auto tune manager.
        /// </summary>
        /// <param name="autoTuneManager">The auto tune manager.</param>
        public override void Initialize(ICAAutoTuneManager autoTuneManager)
        {
            base.Initialize(autoTuneManager);
            tuneManager = autoTuneManager;

            // Parameters are loaded before the strings, on every call to Initialize.
            LoadParameters();
            LoadStrings();
        }

        /// <summary>
        /// This method gets called when this page gets activated.
        /// </summary>
        public override void OnSetActive()
        {
            base.OnSetActive();

            if (filterParameter != null)
            {
                checkEnableFilter.Checked = filterParameter.CurrentValue == 2;
            }

            // Oscillation detection is set to 1 on every activation, as well as in LoadParameters,
            // so it is back on when the user returns to this page.
            Utilities.ChangeParameterValue(tuneManager, autoOscilationDetectParameter, 1);
        }

        /// <summary>
        /// Updates the parameters.
        /// </summary>
        /// <param name="pars">The pars.</param>
        protected override void UpdateParameterChanged(
            System.Collections.Generic.ICollection<ICAParameter> pars)
        {
            base.UpdateParameterChanged(pars);

            if (pars.Contains(rigidityParameter))
            {
                // Runs only when the rigidity value is among the changed parameters. The
                // assignment can raise ValueChanged, which sends the same value to the device
                // again.
                stiffnessSpin.Value = (decimal)rigidityParameter.CurrentValue;
            }

            if (filterParameter != null)
            {
                // Setting Checked can raise CheckedChanged, which writes 2 or 0 back. Any value
                // other than 2 is shown as off and may be written back as 0.
                checkEnableFilter.Checked = filterParameter.CurrentValue == 2;
            }
        }

        /// <summary>
        /// Loads the strings.
        /// </summary>
        protected override void LoadStrings()
        {
            // The "3: " prefix is the step number shown in the page caption.
            Caption = "3: " + Resources.Control_AutoTune_resTuningParameterConfig;
            PageTitle = Caption;
            HelpTitle = Resources.Control_AutoTune_resTuningParameterConfig;
            HelpContents = Resources.Control_AutoTune_resTuningParameterConfigHelp;

            lblInitialRigidity.Text = Resources.Control_AutoTune_resInitialRigidity;
            lblMessage.Text = Resources.Control_AutoTune_resRigidityMessage;
            lciRigidityMeter.Text = Resources.Control_AutoTune_resMiddleResponsive;
            lblLowRigidity.Text = Resources.Control_AutoTune_resLowResponsive;
            lblHighRigidity.Text = Resources.Control_AutoTune_resHighResponsive;
            lblEnableFilter.Text = Resources.Control_AutoTune_resAdaptiveFilter;
            lblRigidityTitle.Text = Resources.Control_AutoTune_resRigiditySettings;
            lblPn003Name.Text = Resources.Control_AutoTune_resRigiditySettings + " (" + Resources.Control_AutoTune_resRigidityStartValue + ")";
        }

        /// <summary>
        /// Handles the CheckedChanged event of the CheckEnableFilter control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void CheckEnableFilter_CheckedChanged(object sender, EventArgs e)
        {
            // Exactly one of these two branches runs: checked writes 2, unchecked writes 0.
            if (checkEnableFilter.Checked)
            {
                Utilities.ChangeParameterValue(tuneManager, filterParameter, 2);
            }

            if (!checkEnableFilter.Checked)
            {
                Utilities.ChangeParameterValue(tuneManager, filterParameter, 0);
            }
        }

        /// <summary>
        /// Handles the LinkClicked event of the LblEnableFilter control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="LinkLabelLinkClickedEventArgs"/> instance containing the event data.</param>
        private void LblEnableFilter_LinkClicked(
            object sender, LinkLabelLinkClickedEventArgs e)
        {
            string helptext = Resources.Control_AutoTune_resAdaptiveFilterHelp + "<br><br>";
            Utilities.ShowHelpDialog(helptext, Resources.Control_AutoTune_resAdaptiveFilter, this);
        }
        
        /// <summary>
        /// Handles the OpenLink event of the lblHighRigidity control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DevExpress.XtraEditors.Controls.OpenLinkEventArgs"/> instance containing the event data.</param>
        private void LblHighRigidity_LinkClicked(object sender,
            DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            string tempFolder = Path.GetTempPath();
            // Both rigidity help links write to this one file, so each click overwrites the
            // picture the other link saved.
            string tempTun01FileName = tempFolder + "\\" + CxDriveHtmlTmpFile;

            ImageResources.HighRigidity.Save(tempTun01FileName);

            string imageFileUrl = "file:///" +
                                  tempTun01FileName.Replace('\\', '/');
            string helptext = Resources.Control_AutoTune_resHighResponsiveHelp + "<br><br>" +
                              "<img src='" + imageFileUrl + "' alt=' '/>";

            Utilities.ShowHelpDialog(helptext, Resources.Control_AutoTune_resHighResponsive, this);
        }

        /// <summary>
        /// Handles the OpenLink event of the lblLowRigidity control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DevExpress.XtraEditors.Controls.OpenLinkEventArgs"/> instance containing the event data.</param>
        private void LblLowRigidity_LinkClicked(object sender,
            DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            string tempFolder = Path.GetTempPath();
            string tempTun01FileName = tempFolder + "\\" + CxDriveHtmlTmpFile;

            ImageResources.LowRigidity.Save(tempTun01FileName);

            string imageFileUrl = "file:///" +
                                  tempTun01FileName.Replace('\\', '/');
            string helptext = Resources.Control_AutoTune_resLowResponsiveHelp + "<br><br>" +
                              "<img src='" + imageFileUrl + "' alt=' '/>";

            Utilities.ShowHelpDialog(helptext, Resources.Control_AutoTune_resLowResponsive, this);
        }

        /// <summary>
        /// Handles the LinkClicked event of the LblPn003Name control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="LinkLabelLinkClickedEventArgs"/> instance containing the event data.</param>
        private void LblPn003Name_LinkClicked(object sender,
            LinkLabelLinkClickedEventArgs e)
        {
            string helptext = Resources.Control_AutoTune_resRigiditySettingHelp + "<br><br>";
            Utilities.ShowHelpDialog(helptext, Resources.Control_AutoTune_resRigiditySettings, this);
        }

        /// <summary>
        /// Loads the navigation buttons.
        /// </summary>
        private void LoadNavigationButtons()
        {
            // These ids name the pages placed before and after this one.
            BackButton = new NavButton("PageName.MechanicalSelection");
            NextButton = new NavButton("PageName.BehaviorConfiguration");
        }

        /// <summary>
        /// Loads the parameters.
        /// </summary>
        private void LoadParameters()
        {
            // Without a device, all three parameter fields stay null. OnSetActive,
            // UpdateParameterChanged and the handlers still run against them.
            if (tuneManager == null || tuneManager.Device == null)
            {
                return;
            }

            if (tuneManager.Device.Parameters.TryGetValue("Pn200", out filterParameter))
            {
                // The adaptive filter is switched on whenever the page is initialized, before the
                // box is set from the value.
                Utilities.ChangeParameterValue(tuneManager, filterParameter, 2);
                // Only the value 2 counts as enabled. If the parameter held 1 and the box had been
                // checked, it turns unchecked and CheckEnableFilter_CheckedChanged writes 0.
                checkEnableFilter.Checked = filterParameter.CurrentValue == 2;
                checkEnableFilter.Text = string.Empty;
            }

            if (tuneManager.Device.Parameters.TryGetValue("Pn003", out rigidityParameter))
            {
                // The meter scale comes from the parameter's maximum and is set before its current
                // value.
                rigidityMeter.Initialize((int)rigidityParameter.Maximum);
                rigidityMeter.CurrentValue = (int)rigidityParameter.CurrentValue;
                // The value is assigned before the parameter's own limits are set on the spin box,
                // and this runs after rigidityParameter is set, so StiffnessSpin_ValueChanged can
                // write it back to the device.
                stiffnessSpin.Value = (decimal)rigidityParameter.CurrentValue;
                stiffnessSpin.Properties.MinValue = (decimal)rigidityParameter.Minimum;
                stiffnessSpin.Properties.MaxValue = (decimal)rigidityParameter.Maximum;
                stiffnessSpin.Properties.Increment = 1;
            }

            if (tuneManager.Device.Parameters.TryGetValue("TUNE04",
                out autoOscilationDetectParameter))
            {
                Utilities.ChangeParameterValue(tuneManager, autoOscilationDetectParameter, 1);
            }
        }

        /// <summary>
        /// Handles the ValueChanged event of the StiffnessSpin control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void StiffnessSpin_ValueChanged(object sender, EventArgs e)
        {
            if (rigidityParameter != null)
            {
                // The meter is kept in step with the spin box here rather than in
                // UpdateParameterChanged, so a value written from the device reaches the meter
                // only through the spin box.
                rigidityMeter.CurrentValue = (int)stiffnessSpin.Value;
                Utilities.ChangeParameterValue(tuneManager, rigidityParameter, (double)stiffnessSpin.Value);
            }
        }
    }
}
