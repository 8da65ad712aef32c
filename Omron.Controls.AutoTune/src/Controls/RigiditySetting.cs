namespace Omron.Controls.AutoTune.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Windows.Forms;

    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraLayout;
    using NationalInstruments.UI;
    using Omron.Common.DataModel;
    using Omron.Common.Resources;

    /// <summary>
    /// RigiditySetting component to implement pn003, filter, low/high rigidity setting.
    /// </summary>
    public partial class RigiditySetting : UserControl
    {
        /// <summary>
        /// Temp help file name.
        /// </summary>
        private const string HtmlTmpFile = "cxdrivehelp.png";
        /// <summary>
        /// Each parameter field stays null until LoadParameters finds its key in the device's
        /// parameters.
        /// </summary>
        private ICAParameter autoOscilationDetectParameter;
        private ICAParameter filterParameter;
        private int maxRigidity;
        private ICAParameter oscillationDetectLevelParameter;
        private ICAParameter rigidityParameter;
        private ICAAutoTuneManager tuneManager;

        /// <summary>
        /// Initializes a new instance of the <see cref="RigiditySetting"/> class.
        /// </summary>
        public RigiditySetting()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the max rigidity value.
        /// </summary>
        private int MaxRigidity
        {
            get { return this.maxRigidity; }
            set
            { 
                // Every assignment moves the slide and relabels its divisions, even when the value
                // is unchanged.
                this.maxRigidity = value;
                this.ChangeTrackBarValue(this.maxRigidity);
            }
        }

        /// <summary>
        /// Initialization of the UI controls and variables.
        /// </summary>
        /// <param name="tuningManager">ICAAutoTuneManager object.</param>
        public void Initialize(ICAAutoTuneManager tuningManager)
        {
            this.tuneManager = tuningManager;

            this.LoadParameters();
            this.LoadStrings();
        }

        /// <summary>
        /// Sets the parameters for Rigidity control
        /// </summary>
        public void LoadParameters()
        {
            // Without a manager or device, every parameter field stays null. The null checks in
            // OnParameterChanged and OnSetActive then skip their refreshes.
            if (this.tuneManager == null || this.tuneManager.Device == null)
            {
                return;
            }

            // Get Filter value from device and set to checkbox
            if (this.tuneManager.Device.Parameters.TryGetValue("Pn200", out this.filterParameter))
            {
                // Pn200 is forced to 2 before the checkbox is read, so the checkbox reflects the
                // written value. Setting Checked raises CheckEnableFilter_CheckedChanged, which
                // writes the parameter again.
                Utilities.ChangeParameterValue(this.tuneManager, this.filterParameter, 2d);
                // The filter counts as on only when the value is exactly 2. Any other value,
                // including 1, shows as unchecked.
                this.checkEnableFilter.Checked = this.filterParameter.CurrentValue == 2d;
                this.checkEnableFilter.Text = string.Empty;

                // Fetch Short description and display it on link
                this.lblEnableFilter.Text = this.filterParameter.Index + ": "
                                            + this.filterParameter.ShortDescription;
            }

            if (this.tuneManager.Device.Parameters.TryGetValue("Pn003", out this.rigidityParameter))
            {
                this.lblPn003Name.Text = this.rigidityParameter.Index + ": "
                                         + this.rigidityParameter.ShortDescription;
                // The meter scale is Pn003's Maximum truncated to int.
                this.rigidityMeter.Initialize((int)this.rigidityParameter.Maximum);
                this.rigidityMeter.CurrentValue = (int)this.rigidityParameter.CurrentValue;

                //// Populate trackbar divisions as per the device parameter min & max value for Pn003
                this.InitializeTrackBar(this.rigidityParameter);

                // Show tracker with max rigidity
                if (this.rigidityParameter.CurrentValue > this.MaxRigidity)
                {
                    this.MaxRigidity = (int)this.rigidityParameter.CurrentValue;
                }

                // Set value and min max values from parameters to the spin control
                this.stiffnessSpin.Value = (decimal)this.rigidityParameter.CurrentValue;
                this.stiffnessSpin.Properties.MinValue = (decimal)this.rigidityParameter.Minimum;
                this.stiffnessSpin.Properties.MaxValue = (decimal)this.rigidityParameter.Maximum;

                // Fetch Short description and display it on title
                this.lblRigidityTitle.Text = this.rigidityParameter.Index + ": "
                                             + this.rigidityParameter.ShortDescription;
                // An increment of 1 matches the one-per-integer divisions on the slide.
                this.stiffnessSpin.Properties.Increment = 1M;
            }

            // TUNE04 is forced to 1 on load. Setting Checked below fires
            // CheckAutoOscillation_CheckedChanged, which writes again.
            if (this.tuneManager.Device.Parameters.TryGetValue("TUNE04", out this.autoOscilationDetectParameter))
            {
                Utilities.ChangeParameterValue(
                    this.tuneManager, this.autoOscilationDetectParameter, 1d);
                this.checkAutoOscillation.Text = string.Empty;

                // Fetch Short description and display it on link
                this.lblAutoOscillation.Text = this.autoOscilationDetectParameter.ShortDescription;
                this.checkAutoOscillation.Checked =
                    this.autoOscilationDetectParameter.CurrentValue
                    == 1d;
            }

            if (this.tuneManager.Device.Parameters.TryGetValue("TUNE05", out this.oscillationDetectLevelParameter))
            {
                // Fetch Short description and display it on link
                this.lblOscillationDetect.Text = this.oscillationDetectLevelParameter.ShortDescription;
                // Assigning Value raises EditValueChanged, which writes this level back through
                // Utilities.ChangeParameterValue.
                this.oscillationDetectSpin.Value = (decimal)this.oscillationDetectLevelParameter.CurrentValue;
                this.oscillationDetectSpin.Properties.MinValue =
                    (decimal)this.oscillationDetectLevelParameter.Minimum;
                this.oscillationDetectSpin.Properties.MaxValue =
                    (decimal)this.oscillationDetectLevelParameter.Maximum;
            }
        }

        /// <summary>
        /// Sets the string to UI control
        /// </summary>
        public void LoadStrings()
        {

            this.lciRigidityMeter.Text = Resources.Control_AutoTune_resMiddleResponsive;
            this.lblLowRigidity.Text = Resources.Control_AutoTune_resLowResponsive;
            this.lblHighRigidity.Text = Resources.Control_AutoTune_resHighResponsive;
            this.lblPeak.Text = Resources.Control_AutoTune_resPeakRigidity;
        }

        /// <summary>
        /// Called when parameters have changed.
        /// </summary>
        /// <param name="pars">Parameters that have changed.</param>
        public void OnParameterChanged(ICollection<ICAParameter> pars)
        {
            // The spin is assigned only when it shows a different value. This avoids an extra
            // ValueChanged round trip that writes Pn003 back.
            if (pars.Contains(this.rigidityParameter))
            {
                if (this.stiffnessSpin.Value != (decimal)this.rigidityParameter.CurrentValue)
                {
                    this.stiffnessSpin.Value = (decimal)this.rigidityParameter.CurrentValue;
                }
            }

            // Unlike Pn003, these three are refreshed on every notification, whether or not they
            // are in pars. Each assignment can fire its change handler and write the value back.
            if (this.oscillationDetectLevelParameter != null)
            {
                this.oscillationDetectSpin.Value = (decimal)this.oscillationDetectLevelParameter.CurrentValue;
            }

            if (this.autoOscilationDetectParameter != null)
            {
                this.checkAutoOscillation.Checked = this.autoOscilationDetectParameter.CurrentValue ==
                                                    1d;
            }

            if (this.filterParameter != null)
            {
                this.checkEnableFilter.Checked = this.filterParameter.CurrentValue ==
                                                 2d;
            }
        }

        /// <summary>
        /// Set parameters when tab control is active
        /// </summary>
        public void OnSetActive()
        {
            // Only the two checkboxes are refreshed on activation. The spins keep whatever the
            // last load or notification set.
            if (this.autoOscilationDetectParameter != null)
            {
                this.checkAutoOscillation.Checked = this.autoOscilationDetectParameter.CurrentValue ==
                                                    1d;
            }

            if (this.filterParameter != null)
            {
                this.checkEnableFilter.Checked = this.filterParameter.CurrentValue ==
                                                 2d;
            }
        }

        /// <summary>
        /// Track the peak rigidity with trackbar
        /// </summary>
        /// <param name="value">Value given.</param>
        private void ChangeTrackBarValue(int value)
        {
            // The designer sets the slide to coerce values to its range and divisions. It is
            // disabled, so it only displays the peak.
            this.trackBar.Value = value;
            if (this.trackBar.CustomDivisions != null
                && this.trackBar.CustomDivisions.Count > 0)
            {
                foreach (ScaleCustomDivision custom in this.trackBar.CustomDivisions)
                {
                    custom.LabelVisible = false;
                }

                // Divisions are indexed here by the raw value. Value 0 and values outside the
                // division count leave every label hidden, so only the pointer shows.
                if (value > 0 && value < this.trackBar.CustomDivisions.Count)
                {
                    this.trackBar.CustomDivisions[value].LabelVisible = true;
                }

                this.trackBar.Update();
            }
        }

        /// <summary>
        /// CheckAutoOscillation_CheckedChanged event.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">EventArgs object.</param>
        private void CheckAutoOscillation_CheckedChanged(object sender, EventArgs e)
        {
            // Checked writes 1 and unchecked writes 0. Only exactly 1 reads back as checked.
            if (this.checkAutoOscillation.Checked)
            {
                Utilities.ChangeParameterValue(
                    this.tuneManager, this.autoOscilationDetectParameter, 1d);
            }

            if (!this.checkAutoOscillation.Checked)
            {
                Utilities.ChangeParameterValue(
                    this.tuneManager, this.autoOscilationDetectParameter, 0d);
            }
        }

        /// <summary>
        /// CheckEnableFilter_CheckedChanged event.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">EventArgs object.</param>
        private void CheckEnableFilter_CheckedChanged(object sender, EventArgs e)
        {
            // Checked writes 2 and unchecked writes 0, matching the "== 2" test used when reading.
            if (this.checkEnableFilter.Checked)
            {
                Utilities.ChangeParameterValue(
                    this.tuneManager, this.filterParameter, 2d);
            }

            if (!this.checkEnableFilter.Checked)
            {
                Utilities.ChangeParameterValue(this.tuneManager, this.filterParameter, 0d);
            }
        }

        /// <summary>
        /// Initialization of trackbar range and its value
        /// </summary>
        /// <param name="parameter">ICAParameter instance with stiffness value</param>
        private void InitializeTrackBar(ICAParameter parameter)
        {
            // Get the Parameter value and set the minimum and maximum value
            this.trackBar.Range = new Range(parameter.Minimum, parameter.Maximum);

            // Arrange the  Track bar division increment value as Parameter maximum value
            this.trackBar.CustomDivisions.Clear();
            // There is one division per integer from Minimum to Maximum inclusive. For example, a
            // range of 0..31 gives 32 divisions, all hidden at first.
            for (int i = (int)parameter.Minimum; i <= parameter.Maximum; i++)
            {
                ScaleCustomDivision scaleCustom =
                    new ScaleCustomDivision(i, i.ToString(CultureInfo.CurrentCulture), CustomDivisionDisplayStyle.Normal);
                this.trackBar.CustomDivisions.Add(scaleCustom);
                scaleCustom.TickVisible = false;
                scaleCustom.LabelVisible = false;
            }

            // The index is the offset from Minimum. For example, Minimum 1 and CurrentValue 5
            // label division 4, which reads "5". A value equal to Minimum shows no label.
            if (parameter.CurrentValue - parameter.Minimum > 0 &&
                parameter.CurrentValue - parameter.Minimum < this.trackBar.CustomDivisions.Count)
            {
                this.trackBar.CustomDivisions[(int)(parameter.CurrentValue - parameter.Minimum)].LabelVisible = true;
            }

            this.trackBar.Value = parameter.CurrentValue;
        }

        /// <summary>
        /// LblAutoOscillation_LinkClicked event.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">LinkLabelLinkClickedEventArgs object.</param>
        private void LblAutoOscillation_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Utilities.ShowParameterDialogHelp(this.autoOscilationDetectParameter, true, this);
        }

        /// <summary>
        /// An event handler called when the user clicks the reference link.
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">Event arguments.</param>
        private void LblEnableFilter_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Utilities.ShowParameterDialogHelp(this.filterParameter, true, this);
        }

        /// <summary>
        /// An event handler called when the user clicks the reference link.
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">Event arguments.</param>
        private void LblHighRigidity_LinkClicked(object sender, OpenLinkEventArgs e)
        {
            // Display High Rigidity image file with image file name
            string tempPath = Path.GetTempPath();
            // Every help picture shares this one temp file name, so each click overwrites the
            // previous image.
            string tempNotesPath = tempPath + "\\" + HtmlTmpFile;
            ImageResources.HighRigidity.Save(tempNotesPath);
            string imagePath = "file:///" + tempNotesPath.Replace('\\', '/');

            // The help dialog receives HTML markup holding only the image.
            string helpHtml = "<img src='" + imagePath + "' " + "alt=' '" + "/>";
            Utilities.ShowHelpDialog(helpHtml, Resources.Control_AutoTune_resHighResponsive, this);
        }

        /// <summary>
        /// An event handler called when the user clicks the reference link.
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">Event arguments.</param>
        private void LblLowRigidity_LinkClicked(object sender, OpenLinkEventArgs e)
        {
            // Display Low Rigidity image file with image file name
            string tempPath = Path.GetTempPath();
            string tempNotesPath = tempPath + "\\" + HtmlTmpFile;
            ImageResources.LowRigidity.Save(tempNotesPath);
            string imagePath = "file:///" + tempNotesPath.Replace('\\', '/');

            string helpHtml = "<img src='" + imagePath + "' " + "alt=' '" + "/>";
            Utilities.ShowHelpDialog(helpHtml, Resources.Control_AutoTune_resLowResponsive, this);
        }

        /// <summary>
        /// An event handler called when the user clicks the reference link.
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">Event arguments.</param>
        private void LblOscillationDetect_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Utilities.ShowParameterDialogHelp(this.oscillationDetectLevelParameter, true, this);
        }

        /// <summary>
        /// An event handler called when the user clicks the reference link.
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">Event arguments.</param>
        private void LblPn003Name_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Utilities.ShowParameterDialogHelp(this.rigidityParameter, true, this);
        }

        /// <summary>
        /// OscillationDetectSpin_EditValueChanged event.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">EventArgs object.</param>
        private void OscillationDetectSpin_EditValueChanged(object sender, EventArgs e)
        {
            Utilities.ChangeParameterValue(
                this.tuneManager, this.oscillationDetectLevelParameter, (double)this.oscillationDetectSpin.Value);
        }

        /// <summary>
        /// StiffnessSpin_ValueChanged event.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">EventArgs object.</param>
        private void StiffnessSpin_ValueChanged(object sender, EventArgs e)
        {
            if (this.rigidityParameter != null)
            {
                // The meter takes the spin value truncated to int. The f0 mask and an increment of
                // 1 keep it integral.
                this.rigidityMeter.CurrentValue = (int)this.stiffnessSpin.Value;
                Utilities.ChangeParameterValue(
                    this.tuneManager, this.rigidityParameter, (double)this.stiffnessSpin.Value);

                // Show tracker with max rigidity
                if (this.rigidityParameter.CurrentValue > this.MaxRigidity)
                {
                    this.MaxRigidity = (int)this.rigidityParameter.CurrentValue;
                }
            }
        }
    }
}
