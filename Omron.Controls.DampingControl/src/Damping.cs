/*
 * Shows and edits a servo drive's damping settings from the results of an auto-tune manager: a
 * mode combo bound to Pn001, a filter combo bound to Pn213, four frequency rows bound to Pn214,
 * Pn216, Pn218 and Pn220, and a label for the detected vibration frequency. Initialize must run
 * first. It resolves the parameters, subscribes to parameter and monitor events, fills the combos
 * and texts, and starts monitoring when damping is allowed. Monitor events come back to the UI
 * thread and go to UpdateData. UpdateData copies monitored values into the controls and saves the
 * detected frequency that the Set buttons write. OnClose restores defaults, unsubscribes and
 * disposes the control.
 */
using System.Collections.Generic;
using System.Globalization;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Omron.Common.DataModel;
using Omron.Common.Resources;
using Omron.Controls.Jog;

namespace Omron.Controls.DampingControl
{
    /// <summary>
    /// Control to modify pn001 mode and work with last vibration results from autor tune.
    /// It includes the option to set as damping filter any of detected damping frequency frm autotune
    /// </summary>
    public partial class Damping : UserControl
    {
        #region Properties and Constructors
        /// <summary>
        /// Backing field for Online; when false, StartMonitoring, StopMonitoring and
        /// IsDampingControlEnabled do nothing or report disabled.
        /// </summary>
        private bool online;
        /// <summary>
        /// Set only at the end of a full Initialize; guards against a second initialization and
        /// keeps the mode combo handler from writing Pn001 while LoadControls fills the combo.
        /// </summary>
        private bool initialized;
        private int languageId;
        /// <summary>
        /// Last filter value seen by the filter combo; ComboBoxFilterSelection_EditValueChanged
        /// writes Pn213 only when the new index differs from this.
        /// </summary>
        private int lastFilterValue;
        /// <summary>
        /// Detected frequency in Hz as shown in the label; written into a parameter by the Set
        /// buttons, set to -1 when damping is disabled, and any value above 0 makes the label large
        /// and blinking.
        /// </summary>
        private double detectedDampingFrequency;
        /// <summary>
        /// Records whether the controls are currently in the enabled state, so EnableDampingControl
        /// runs its enable steps only on the change from disabled to enabled.
        /// </summary>
        private bool dampingEnabled;
        /// <summary>
        /// True from a click on the filter combo until its dropdown closes; while set, UpdateData
        /// does not overwrite the combo and EnableDampingControl does not restart monitoring.
        /// </summary>
        private bool aplyingANewFilter;
        /// <summary>
        /// Blink phase flipped on each timer tick: true paints the frequency labels red on the next
        /// tick, false restores baseColor.
        /// </summary>
        private bool colorBlink;
        /// <summary>
        /// Normal text color restored after blinking; Initialize sets it to white only for the
        /// FxInspector application, otherwise it keeps the default Color value.
        /// </summary>
        private Color baseColor;
        public ApplicationType ParentApplication { get; set; }
        /// <summary>
        /// Number of monitor updates that may still disagree with the user's filter choice before
        /// the device value replaces it; set to 3 on each filter edit and counted down in
        /// UpdateData.
        /// </summary>
        private int refreshCounter;
        Utilities.LookAndFeelController styleController;

        /// <summary>
        /// Pn001 values that allow damping on the R88D-KT series; for example a current value of 4
        /// enables the controls and 2 disables them.
        /// </summary>
        readonly IList<int> dampingValuesForKT = new List<int> { 0, 3, 4, 6 };
        /// <summary>
        /// Pn001 values that allow damping on the R88D-KP series.
        /// </summary>
        readonly IList<int> dampingValuesForKP = new List<int> { 0, 3 };

        public Damping()
        {
            InitializeComponent();
            // Unsubscribed in OnClose; removal works with a new delegate because delegates compare
            // equal by target and method.
            defaultApplicationStyle.LookAndFeel.StyleChanged += new System.EventHandler(LookAndFeel_StyleChanged);
        }

        public DevExpress.LookAndFeel.DefaultLookAndFeel DefaultApplicationStyle {
            get {
                return defaultApplicationStyle;
            }
        }
        /// <summary> 
        /// The Language set on design time
        /// </summary>
        [RefreshProperties(RefreshProperties.All)]
        [Category("Appearance"), Description("Language of the Component")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CultureInfo Culture {
            get {
                return Resources.Culture;
            }
            // Changes the culture used by Resources, then reloads all texts so the labels follow
            // it at once.
            set {
                Resources.Culture = value;
                LoadStrings();
                this.Refresh();
            }
        }

        /// <summary> 
        /// The Language set on run time
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Language
        {
            get {
                return languageId;
            }
            // Stores the id, reloads the texts and passes the same value to the embedded jog
            // profile so both parts of the dialog stay in one language.
            set {
                languageId = value;
                LoadStrings();
                this.Refresh();
                if (jogMotionProfile1 != null)
                    jogMotionProfile1.Language = value;
            }
        }

        /// <summary>
        /// Property to get if device is connected. this controls the start and stop of monitoring in the dialog
        /// </summary>
        public bool Online
        {
            get { return online; }
            set
            {
                online = value;
                // When going online, asks the parameter manager to upload Pn001 so the mode check
                // uses the device value; a CAException is ignored and the enable check still runs
                // below.
                if (online)
                    try
                    {
                        if (tuneManager.Device.ParameterManager != null && controlModeParameter != null)
                            tuneManager.Device.ParameterManager.UploadParameter(new[] { IndexPn001 }, null);
                    }
                    catch (CAException)
                    { }
                // Runs on both going online and going offline, so the controls are enabled or
                // cleared to match the new state.
                EnableDampingControl();
            }
        }
        #endregion Properties and Constructors

        #region Public Methods
        /// <summary>
        /// Initialize control, this must be executed after the control is attached to the dialog and connected
        /// </summary>
        /// <param name="autoTuneManager">Reference to autotune element of the dialog the control is associated with</param>
        public void Initialize(ICAAutoTuneManager autoTuneManager)
        {
            // A second call is ignored, so the parameters and event subscriptions are set up only
            // once per control.
            if (initialized)
                return;

            // The color is set before the null check, so it applies even when no tune manager is
            // given.
            if (ParentApplication == ApplicationType.FxInspector)
            {
                baseColor = Color.White;
                labelControlFreqMonValue.ForeColor = baseColor;
                labelControlDetectedFreqText.ForeColor = baseColor;
            }

            tuneManager = autoTuneManager;
            // With a null manager the method returns before initialized is set, so a later call
            // with a valid manager can still complete initialization.
            if (tuneManager == null) return;

            jogMotionProfile1.ParentApplication = ParentApplication;
            jogMotionProfile1.Initialize(tuneManager.Device);

            ICAParameter param;
            // Sets the parameters keyed "0001" and "0002" to 1 and 0 when the device has them;
            // missing keys are skipped.
            if (tuneManager.Device.Parameters.TryGetValue("0001", out param))
                param.CurrentValue = 1;
            if (tuneManager.Device.Parameters.TryGetValue("0002", out param))
                param.CurrentValue = 0;

            // Subscriptions are made only when a parameter manager exists; OnClose removes them
            // under the same condition.
            if (tuneManager.Device.ParameterManager != null)
            {
                tuneManager.MonitorResultsChanged += new System.EventHandler<ParameterChangedEventArgs>(ParameterManager_ParameterMonitorChanged);
                tuneManager.Device.ParameterManager.ParameterChanged += new System.EventHandler<ParameterChangedEventArgs>(ParameterManager_ParameterChanged);
            }

            tuneManager.SetMonitoringMode();

            // LoadControls resolves the parameter fields first, because LoadStrings needs them for
            // link texts and UpdateData needs their Precision.
            LoadControls();
            LoadStrings();
            colorBlink = true;
            refreshCounter = 0;
            // Fills the texts and detected frequency from the current monitor values before the
            // controls are enabled.
            UpdateData();

            // Forcing false makes the next call see a change, so ChangeControlsState and
            // StartMonitoring run when damping is allowed.
            dampingEnabled = false;
            EnableDampingControl();

            initialized = true;
        }

        /// <summary>
        /// Returns if the parameters for filters control should be enabled or disabled
        /// </summary>
        /// <returns>true is there are the correct values for damping frequency control</returns>
        public bool IsDampingControlEnabled()
        {
            bool enable = false;

            // Offline always yields false; online without Pn001 yields true. Otherwise the result
            // depends on the drive series and the current Pn001 value.
            if (Online)
                if (controlModeParameter != null)
                {
                    // Each K-N series variant is enabled whatever Pn001 holds; a series not listed
                    // leaves enable false.
                    switch (tuneManager.Device.Connection.Firmware.Model.Family.Series)
                    {
                        case "R88D-KT":
                            enable = (dampingValuesForKT.Contains((int)controlModeParameter.CurrentValue));
                            break;
                        case "R88D-KP":
                            enable = (dampingValuesForKP.Contains((int)controlModeParameter.CurrentValue));
                            break;
                        case "R88D-KN":
                        case "R88D-KN-SK":
                        case "R88D-KN-SG":
                            enable = true;
                            break;
                    }
                }
                else
                    enable = true;  // If the mode selection parameter is not supported, damping control is always available

            return enable;
        }

        /// <summary>
        /// Called when dialog is starting to close
        /// </summary>
        public void OnClose()
        {
            // Defaults are restored and monitoring stopped before the handlers are removed and the
            // control is disposed.
            RestoreDefaultValues();
            StopMonitoring();
            jogMotionProfile1.OnClose();

            if (tuneManager != null)
            {
                // Removes the handlers added in Initialize so the manager no longer calls into a
                // disposed control.
                tuneManager.MonitorResultsChanged -= new System.EventHandler<ParameterChangedEventArgs>(ParameterManager_ParameterMonitorChanged);
                if (tuneManager.Device.ParameterManager != null)
                    tuneManager.Device.ParameterManager.ParameterChanged -= new System.EventHandler<ParameterChangedEventArgs>(ParameterManager_ParameterChanged);
            }

            defaultApplicationStyle.LookAndFeel.StyleChanged -= new System.EventHandler(LookAndFeel_StyleChanged);
            try
            {
                // An ObjectDisposedException, thrown when the control is already disposed, is
                // ignored so closing twice does not fail.
                Dispose(true);
            }
            catch (System.ObjectDisposedException)
            { }
        }

        /// <summary>
        /// Called when the parameters has changed to update values in the UI
        /// </summary>
        /// <param name="parameters">Changed parameters</param>
        public void OnParameterChanged(System.Collections.Generic.ICollection<ICAParameter> parameters)
        {
            if (controlModeParameter != null)
            {
                // Acts only when Pn001 is among the changed parameters and the combo shows another
                // index; the combo index is treated as the Pn001 value.
                if (parameters.Contains(controlModeParameter) && (comboBoxEditModeSelection.SelectedIndex != controlModeParameter.CurrentValue))
                {
                    // If this fires the mode combo's change handler, the values already match
                    // there, so Pn001 is not downloaded again.
                    comboBoxEditModeSelection.SelectedIndex = (int)controlModeParameter.CurrentValue;
                    
                    EnableDampingControl();
                }
            }
        }

        /// <summary>
        /// Restore default values on autotune setting parameters
        /// </summary>
        public void RestoreDefaultValues()
        {
            if (tuneManager != null && tuneManager.Device.ParameterManager != null)
            {
                // Every parameter with the "ATUNE_CMD_SETTING" role is set back to its
                // DefaultValue; nothing is downloaded here.
                System.Collections.Generic.IList<ICAParameter> autTuneParS = (System.Collections.Generic.List<ICAParameter>)tuneManager.Device.ParameterManager.FindParametersByRole("ATUNE_CMD_SETTING");
                foreach (ICAParameter param in autTuneParS)
                {
                    param.CurrentValue = param.DefaultValue;
                }
            }
        }

        /// <summary>
        /// Send autotune monitor command to start monitoring
        /// </summary>
        public void StartMonitoring()
        {
            if (tuneManager != null)
                if (Online)
                {
                    // A manager that is still tuning is stopped first, then monitoring starts;
                    // nothing happens offline or without a manager.
                    if (tuneManager.State == StateType.Tuning)
                        tuneManager.StopMonitoring();
                    tuneManager.StartMonitoring(false);
                }
        }

        /// <summary>
        /// Send stop command to autotune
        /// </summary>
        public void StopMonitoring()
        {
            if (tuneManager != null)
                if (Online)
                    tuneManager.StopMonitoring();
        }
        /// <summary>
        /// Called to update when monitor changes
        /// </summary>
        /// <param name="pars">list of changed parameters</param>
        public void OnParameterMonitorChanged(System.Collections.Generic.ICollection<ICAParameter> pars)
        {
            // Monitor updates are only forwarded to the jog profile; the damping fields are
            // refreshed through the MonitorResultsChanged subscription instead.
            jogMotionProfile1.OnParameterMonitorChanged(pars);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Enable and disable controls depending on filter selection
        /// </summary>
        /// <param name="enabled"></param>
        private void ChangeControlsState(bool enabled)
        {
            // Rows 1 and 2 and the filter combo always follow the flag.
            simpleButtonSetFreq1.Enabled = enabled;
            simpleButtonSetFreq2.Enabled = enabled;
            simpleButtonClearFreq1.Enabled = enabled;
            simpleButtonClearFreq2.Enabled = enabled;
            comboBoxFilterSelection.Enabled = enabled;
            textEditFreq1.Enabled = enabled;
            textEditFreq2.Enabled = enabled;

            // Rows 3 and 4 follow when disabling, or when enabling with a filter index other than
            // 0; with index 0 they stay as the filter handler left them.
            if ((comboBoxFilterSelection.SelectedIndex != 0) || !enabled)
            {
                textEditFreq3.Enabled = enabled;
                textEditFreq4.Enabled = enabled;
                simpleButtonSetFreq3.Enabled = enabled;
                simpleButtonSetFreq4.Enabled = enabled;
                simpleButtonClearFreq3.Enabled = enabled;
                simpleButtonClearFreq4.Enabled = enabled;
            }

            if (!enabled)
            {
                // Disabling blanks every value with "---", resets the detected frequency to -1 and
                // empties the filter combo, so no Set button can write an old frequency.
                textEditFreq1.Text = NoValue;
                textEditFreq2.Text = NoValue;
                textEditFreq3.Text = NoValue;
                textEditFreq4.Text = NoValue;
                labelControlFreqMonValue.Text = NoValue;
                detectedDampingFrequency = -1;
                UnloadFilterCombo();
                // With the frequency at -1 this shrinks the labels, restores their color and stops
                // the blink timer.
                UpdateFrequencyStyle();
            }
            else
            {
                // Enabling refills the filter combo from Pn213 and reloads all values from the
                // monitor.
                LoadFilterCombo();
                
                this.UpdateData();
            }
        }

        private void ComboBoxEditModeSelection_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Ignored before initialization, so filling the combo in LoadControls does not write
            // Pn001.
            if (initialized && (controlModeParameter != null))
            {
                // The selected index is written as the Pn001 value, so item order must match
                // option values.
                if (controlModeParameter.CurrentValue != comboBoxEditModeSelection.SelectedIndex)
                {
                    // Change and download selection, do not change changeAllowed Pn000 status
                    controlModeParameter.CurrentValue = comboBoxEditModeSelection.SelectedIndex;
                    // Downloaded here only when the manager does not download changes by itself
                    // and the parameter is downloadable.
                    if (tuneManager.Device.ParameterManager != null && !tuneManager.Device.ParameterManager.AutoDownload &&
                        controlModeParameter.IsDownloadable)
                        tuneManager.Device.ParameterManager.DownloadParameter(new[] { controlModeParameter.Index }, null);
                }
                // A new mode can switch the damping controls on or off at once.
                EnableDampingControl();
            }
        }

        private void ComboBoxFilterSelection_Click(object sender, System.EventArgs e)
        {
            this.SuspendLayout();
                // Raised before stopping so that UpdateData and EnableDampingControl leave the
                // combo and monitoring alone while the dropdown is open.
                aplyingANewFilter = true;
                tuneManager.StopMonitoring();
            this.ResumeLayout();
        }
        private void ComboBoxFilterSelection_Closed(object sender, DevExpress.XtraEditors.Controls.ClosedEventArgs e)
        {
            // Monitoring restarts before the flag is cleared; StartMonitoring does nothing when
            // offline.
            StartMonitoring();
            aplyingANewFilter = false;
        }
        private void ComboBoxFilterSelection_EditValueChanged(object sender, System.EventArgs e)
        {
            // The selected index is used directly as the Pn213 value.
            int filter = ((DevExpress.XtraEditors.ComboBoxEdit)sender).SelectedIndex;

            if (lastFilterValue != filter)
            {
                ICAParameter filterSelParameter;
                // Pn213 is looked up again by index; if missing, only lastFilterValue and the
                // counter change.
                tuneManager.Device.Parameters.TryGetValue("Pn213", out filterSelParameter);

                if (filterSelParameter != null)
                {
                    // Change and download selection, do not change changeAllowed Pn000 status
                    filterSelParameter.CurrentValue = filter;
                    // Same download rule as the mode combo: only when auto download is off and the
                    // parameter is downloadable.
                    if (tuneManager.Device.ParameterManager != null && !tuneManager.Device.ParameterManager.AutoDownload && filterSelParameter.IsDownloadable)
                        tuneManager.Device.ParameterManager.DownloadParameter(new[] { filterSelParameter.Index }, null);
                }
            }
            lastFilterValue = filter;
            
            // Reset on every edit. In UpdateData, with a value of 3, two disagreeing monitor
            // updates count it down to 1, and the third puts the device value into the combo.
            refreshCounter = 3;
            
        }

        private void ComboBoxFilterSelection_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            bool numbersEnabled = true;
            // Index 0 uses only the first two frequencies, so rows 3 and 4 are disabled.
            if (comboBoxFilterSelection.SelectedIndex == 0)
            {    // Filter only shows single value
                numbersEnabled = false;
            }
            textEditFreq3.Enabled = numbersEnabled;
            textEditFreq4.Enabled = numbersEnabled;
            simpleButtonSetFreq3.Enabled = numbersEnabled;
            simpleButtonSetFreq4.Enabled = numbersEnabled;
            simpleButtonClearFreq3.Enabled = numbersEnabled;
            simpleButtonClearFreq4.Enabled = numbersEnabled;

            // Link texts are rebuilt from parameter index and description each time, so a
            // direction suffix from index 3 is dropped on the next change.
            linkLabelFreq1.Text = tunePn214Param.Index + @" " + tunePn214Param.ShortDescription;
            linkLabelFreq2.Text = tunePn216Param.Index + @" " + tunePn216Param.ShortDescription;
            linkLabelFreq3.Text = tunePn218Param.Index + @" " + tunePn218Param.ShortDescription;
            linkLabelFreq4.Text = tunePn220Param.Index + @" " + tunePn220Param.ShortDescription;
            // With index 3, rows 1 and 3 are labeled positive direction and rows 2 and 4 negative.
            if (comboBoxFilterSelection.SelectedIndex == 3)
            {
                linkLabelFreq1.Text += @" " + Resources.Controls_Damping_strPositiveDir;
                linkLabelFreq2.Text += @" " + Resources.Controls_Damping_strNegativeDir;
                linkLabelFreq3.Text += @" " + Resources.Controls_Damping_strPositiveDir;
                linkLabelFreq4.Text += @" " + Resources.Controls_Damping_strNegativeDir;
            }
        }

        private void EnableDampingControl()
        {
            if (IsDampingControlEnabled())
            {
                // Enable steps run only on the change from disabled to enabled; repeated calls
                // while enabled do nothing.
                if (!dampingEnabled)
                {
                    dampingEnabled = true;
                    ChangeControlsState(true);

                    // Monitoring is not restarted while the filter dropdown is open;
                    // ComboBoxFilterSelection_Closed restarts it.
                    if (!aplyingANewFilter)
                        StartMonitoring();

                    // Resumes blinking when a frequency was already detected before the controls
                    // were disabled.
                    if (detectedDampingFrequency > 0)
                        blinkTimer.Start();
                }
            }
            else
            {
                // The disable path runs on every call, stopping monitoring and clearing the fields
                // each time.
                StopMonitoring();

                dampingEnabled = false;
                ChangeControlsState(false);
                
                if (detectedDampingFrequency > 0)
                    blinkTimer.Stop();
            }
        }

        private void LinkLabelShowParameterInfo_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // The Tag holds the parameter assigned in LoadControls; the help dialog is shown for
            // it.
            ICAParameter param = (ICAParameter)((LinkLabel)sender).Tag;
            Utilities.ShowParameterDialogHelp(param, false, this);
        }

        private void LoadControls()
        {
            // Define parameters and controls to work with dev and firmware parameters 
            LoadParameters();

            // Load combo filters and detected frequency
            if (tunePn213Param != null)
                LoadFilterCombo();

            // load combo and text for values and combo for mode
            if (controlModeParameter != null)
            {
                comboBoxEditModeSelection.Properties.Items.Clear();
                foreach (ICAOption controlModeOption in controlModeParameter.Options)
                {
                    // Items read "value: caption"; the item matching Pn001's current value is
                    // selected.
                    comboBoxEditModeSelection.Properties.Items.Add(controlModeOption.Value + @": " + controlModeOption.Caption);
                    if (controlModeParameter.CurrentValue == controlModeOption.Value)
                        comboBoxEditModeSelection.SelectedItem = controlModeOption.Value + @": " + controlModeOption.Caption;
                }
                linkLabelPn001.Tag = controlModeParameter;
                LoadModeExplanation();
            }
            else
            {
                // Without Pn001 the whole mode group is hidden from the layout.
                layoutControlGroupMode.HideToCustomization();
            }
            // Each Set, Clear and link control gets its row's parameter as Tag; the click handlers
            // read the target parameter only from there.
            simpleButtonSetFreq1.Tag = tunePn214Param;
            simpleButtonClearFreq1.Tag = tunePn214Param;
            linkLabelFreq1.Tag = tunePn214Param;
            simpleButtonSetFreq2.Tag = tunePn216Param;
            simpleButtonClearFreq2.Tag = tunePn216Param;
            linkLabelFreq2.Tag = tunePn216Param;
            simpleButtonSetFreq3.Tag = tunePn218Param;
            simpleButtonClearFreq3.Tag = tunePn218Param;
            linkLabelFreq3.Tag = tunePn218Param;
            simpleButtonSetFreq4.Tag = tunePn220Param;
            simpleButtonClearFreq4.Tag = tunePn220Param;
            linkLabelFreq4.Tag = tunePn220Param;
            linkLabelFilterSelec.Tag = tunePn213Param;
        }

        private void LoadModeExplanation()
        {
            // Only the KT, KP and KN series get an explanation; for others the label keeps its
            // previous text.
            if (tuneManager.Device.Connection.Firmware.Model.Family.Series == "R88D-KT")
                labelControlDampingEnabled.Text = Resources.Controls_Damping_strPn001DetailKT;

            else if (tuneManager.Device.Connection.Firmware.Model.Family.Series == "R88D-KP")
                labelControlDampingEnabled.Text = Resources.Controls_Damping_strPn001DetailKP;

            else if (tuneManager.Device.Connection.Firmware.Model.Family.Series == "R88D-KN")
                labelControlDampingEnabled.Text = Resources.Controls_Damping_strPn001DetailKTN;
        }

        private void LoadFilterCombo()
        {
            // Items are rebuilt from Pn213's options in "value: caption" form.
            comboBoxFilterSelection.Properties.Items.Clear();
            foreach (ICAOption filterValue in tunePn213Param.Options)
            {
                comboBoxFilterSelection.Properties.Items.Add(filterValue.Value + @": " + filterValue.Caption);
                if (tunePn213Param.CurrentValue == filterValue.Value)
                {
                    comboBoxFilterSelection.SelectedItem = filterValue.Value + @": " + filterValue.Caption;
                    // Remembers the device's current filter so a later edit is compared against
                    // it.
                    lastFilterValue = filterValue.Value;
                }
            }
        }

        private void LoadParameters()
        {
            
            // Parameters missing from the device stay null; the other methods treat a null field
            // as not supported.
            if (tuneManager != null && tuneManager.Device != null)
            {
                // to display values a reference to autotune manager is needed
                tuneManager.Device.Parameters.TryGetValue("Pn213", out tunePn213Param);
                tuneManager.Device.Parameters.TryGetValue("Pn214", out tunePn214Param);
                tuneManager.Device.Parameters.TryGetValue("Pn216", out tunePn216Param);
                tuneManager.Device.Parameters.TryGetValue("Pn218", out tunePn218Param);
                tuneManager.Device.Parameters.TryGetValue("Pn220", out tunePn220Param);
                tuneManager.Device.Parameters.TryGetValue(IndexPn001, out controlModeParameter);
            }
        }
        private void LoadStrings()
        {
            labelControlDetectedFreqText.Text = Resources.Controls_Damping_strDetectedFrequency;
            
            // Shows zero with one decimal in the current culture, for example "0.0" or "0,0",
            // until a detected value arrives.
            labelControlFreqMonValue.Text = string.Format(CultureInfo.CurrentCulture, FormatOneDecimal, 0) + " " + Resources.Controls_Damping_strHzUnits;

            // Link texts are set only for parameters that were found; the others keep their
            // designer text.
            if (controlModeParameter != null)
                linkLabelPn001.Text = controlModeParameter.Index + @" " + controlModeParameter.ShortDescription;
            if (tunePn213Param != null)
                linkLabelFilterSelec.Text = tunePn213Param.Index + @" " + tunePn213Param.ShortDescription;
            if (tunePn214Param != null)
                linkLabelFreq1.Text = tunePn214Param.Index + @" " + tunePn214Param.ShortDescription;
            if (tunePn216Param != null)
                linkLabelFreq2.Text = tunePn216Param.Index + @" " + tunePn216Param.ShortDescription;
            if (tunePn218Param != null)
                linkLabelFreq3.Text = tunePn218Param.Index + @" " + tunePn218Param.ShortDescription;
            if (tunePn220Param != null)
                linkLabelFreq4.Text = tunePn220Param.Index + @" " + tunePn220Param.ShortDescription;

            labelHelpDetectedFreq.Text = Resources.Controls_Damping_strHelpDetectedFreq;

            labelControlUnitsFreq1.Text = Resources.Controls_Damping_strHzUnits;
            labelControlUnitsFreq2.Text = Resources.Controls_Damping_strHzUnits;
            labelControlUnitsFreq3.Text = Resources.Controls_Damping_strHzUnits;
            labelControlUnitsFreq4.Text = Resources.Controls_Damping_strHzUnits;

            simpleButtonClearFreq1.Text = Resources.Controls_Damping_strClear;
            simpleButtonClearFreq2.Text = Resources.Controls_Damping_strClear;
            simpleButtonClearFreq3.Text = Resources.Controls_Damping_strClear;
            simpleButtonClearFreq4.Text = Resources.Controls_Damping_strClear;
            simpleButtonSetFreq1.Text = Resources.Controls_Damping_strSet;
            simpleButtonSetFreq2.Text = Resources.Controls_Damping_strSet;
            simpleButtonSetFreq3.Text = Resources.Controls_Damping_strSet;
            simpleButtonSetFreq4.Text = Resources.Controls_Damping_strSet;

            layoutControlGroupSetting.Text = Resources.Controls_Damping_strControlSettingGroup;
            layoutControlGroupMotion.Text = Resources.Controls_Damping_strProfileGeneratorGroup;
            layoutControlGroupMode.Text = Resources.Controls_Damping_strControlModeGroup;
        }

        private void LoadStyle()
        {
            styleController = new Omron.Controls.DampingControl.Utilities.LookAndFeelController(defaultApplicationStyle);
            styleController.ChangeLookAndFeel("noskin");
            styleController.UpdateStyle();
        }

        private void ParameterManager_ParameterChanged(object sender, ParameterChangedEventArgs e)
        {
            try
            {
                // Events may arrive on another thread; the handler re-invokes itself on the UI
                // thread and returns.
                if (this.InvokeRequired)
                {
                    ParameterChanged sh = new ParameterChanged(ParameterManager_ParameterChanged);
                    this.Invoke(sh, sender, e);
                    return;
                }

                // Any exception from the update is ignored, so a failing parameter event cannot
                // reach the manager that raised it.
                OnParameterChanged(e.Parameters);
            }
            catch
            { }
        }

        private void ParameterManager_ParameterMonitorChanged(object sender, ParameterChangedEventArgs e1)
        {
            try
            {
                // Same marshaling as ParameterManager_ParameterChanged, through a delegate type
                // with a matching signature.
                if (this.InvokeRequired)
                {
                    ParameterMonitorChanged sh = new ParameterMonitorChanged(ParameterManager_ParameterMonitorChanged);
                    this.Invoke(sh, sender, e1);
                    return;
                }

                UpdateData();
            }
            catch (System.ObjectDisposedException)
            { }
        }
        private void RefreshDetectedFrequency(ICAParameter freqParam)
        {
            // The raw CurrentValue is shown with one decimal and the Hz unit; the same number is
            // stored for the Set buttons.
            labelControlFreqMonValue.Text = string.Format(CultureInfo.CurrentCulture, FormatOneDecimal, freqParam.CurrentValue) + " " + Resources.Controls_Damping_strHzUnits;
            detectedDampingFrequency = freqParam.CurrentValue;
            UpdateFrequencyStyle();
        }

        private void SimpleButtonClearFrequency_Click(object sender, System.EventArgs e)
        {
            // The row's parameter comes from the button's Tag; without one the click does nothing.
            ICAParameter param = (ICAParameter)((DevExpress.XtraEditors.SimpleButton)sender).Tag;
            if (param == null) return;

            // Clearing writes 0 to the row's frequency parameter and then downloads it under the
            // same rule as the combos.
            param.CurrentValue = 0;
            // This control will always have a tune manager reference, so here there is no need to check, it should never be null
            if (tuneManager.Device.ParameterManager != null && !tuneManager.Device.ParameterManager.AutoDownload && param.IsDownloadable)
                tuneManager.Device.ParameterManager.DownloadParameter(new[] { param.Index }, null);
        }

        private void SimpleButtonSetFrequency_Click(object sender, System.EventArgs e)
        {
            ICAParameter param = (ICAParameter)((DevExpress.XtraEditors.SimpleButton)sender).Tag;
            if (param == null) return;

            // Writes the last detected frequency into the row's parameter; after disabling this
            // value is -1.
            param.CurrentValue = detectedDampingFrequency;
            // This control will always have a tune manager reference, so here there is no need to check, it should never be null
            if (tuneManager.Device.ParameterManager != null && !tuneManager.Device.ParameterManager.AutoDownload && param.IsDownloadable)
                tuneManager.Device.ParameterManager.DownloadParameter(new[] { param.Index }, null);
        }

        private void UnloadFilterCombo()
        {
            comboBoxFilterSelection.Properties.Items.Clear();
            // A single empty item is selected so the combo shows nothing; any exception from that
            // selection is ignored.
            comboBoxFilterSelection.Properties.Items.Add(string.Empty);
            try
            {
                comboBoxFilterSelection.SelectedItem = string.Empty;
            }
            catch (System.Exception)
            { }
        }

        private void UpdateData()
        {
            // Each role lookup uses the first returned parameter; without a parameter manager
            // nothing is refreshed.
            if (tuneManager.Device.ParameterManager != null)
            {
                IList<ICAParameter> values = (IList<ICAParameter>)tuneManager.Device.ParameterManager.FindParametersByRole(TunePn213MonitorRole);
                // The device's filter value replaces the combo selection only when the dropdown is
                // not open and the countdown from a recent edit has reached 1.
                if (comboBoxFilterSelection.SelectedIndex != (int) values[0].CurrentValue && !aplyingANewFilter)
                {
                    if (refreshCounter <= 1)
                        comboBoxFilterSelection.SelectedIndex = (int) values[0].CurrentValue;
                    else
                        refreshCounter--;
                }

                IList<ICAParameter> valuesFreq1 = (IList<ICAParameter>)tuneManager.Device.ParameterManager.FindParametersByRole(TunePn214MonitorRole);
                // The shown text is the monitored value divided by ten times the parameter's
                // Precision, formatted with one decimal in the current culture.
                if (textEditFreq1.Text != valuesFreq1[0].CurrentValue.ToString(CultureInfo.CurrentCulture))
                    textEditFreq1.Text = string.Format(CultureInfo.CurrentCulture, FormatOneDecimal, (valuesFreq1[0].CurrentValue / (tunePn214Param.Precision * 10)));

                IList<ICAParameter> valuesFreq2 = (IList<ICAParameter>)tuneManager.Device.ParameterManager.FindParametersByRole(TunePn216MonitorRole);
                if (textEditFreq2.Text != valuesFreq2[0].CurrentValue.ToString(CultureInfo.CurrentCulture))
                    textEditFreq2.Text = string.Format(CultureInfo.CurrentCulture, FormatOneDecimal, (valuesFreq2[0].CurrentValue / (tunePn216Param.Precision * 10)));

                IList<ICAParameter> valuesFreq3 = (IList<ICAParameter>)tuneManager.Device.ParameterManager.FindParametersByRole(TunePn218MonitorRole);
                if (textEditFreq3.Text != valuesFreq3[0].CurrentValue.ToString(CultureInfo.CurrentCulture))
                    textEditFreq3.Text = string.Format(CultureInfo.CurrentCulture, FormatOneDecimal, (valuesFreq3[0].CurrentValue / (tunePn218Param.Precision * 10)));

                IList<ICAParameter> valuesFreq4 = (IList<ICAParameter>)tuneManager.Device.ParameterManager.FindParametersByRole(TunePn220MonitorRole);
                if (textEditFreq4.Text != valuesFreq4[0].CurrentValue.ToString(CultureInfo.CurrentCulture))
                    textEditFreq4.Text = string.Format(CultureInfo.CurrentCulture, FormatOneDecimal, (valuesFreq4[0].CurrentValue / (tunePn220Param.Precision * 10)));

                IList<ICAParameter> valuesDetFreq = (IList<ICAParameter>)tuneManager.Device.ParameterManager.FindParametersByRole(TuneVibrationFreqRole);
                // The label and style are refreshed only when the monitored frequency differs from
                // the stored one.
                if (detectedDampingFrequency != valuesDetFreq[0].CurrentValue)
                    RefreshDetectedFrequency(valuesDetFreq[0]);
            }
        }
        /// <summary>
        /// Control label style and blink depending on result of autotune
        /// </summary>
        private void UpdateFrequencyStyle()
        {
            // A detected frequency makes the value bold at size 16 and the caption at 14, and
            // starts blinking; otherwise both use 16 / 2 = 8, the base color returns and blinking
            // stops.
            if (detectedDampingFrequency > 0)
            {
                labelControlFreqMonValue.Font = new System.Drawing.Font(labelControlFreqMonValue.Font.FontFamily, DetectedFrequencyHighSize, FontStyle.Bold);
                labelControlDetectedFreqText.Font = new System.Drawing.Font(labelControlDetectedFreqText.Font.FontFamily, DetectedFrequencyHighSize - 2, FontStyle.Bold);
                blinkTimer.Start();
            }
            else
            {
                labelControlFreqMonValue.Font = new System.Drawing.Font(labelControlFreqMonValue.Font.FontFamily, DetectedFrequencyHighSize / 2, FontStyle.Bold);
                labelControlDetectedFreqText.Font = new System.Drawing.Font(labelControlDetectedFreqText.Font.FontFamily, DetectedFrequencyHighSize / 2, FontStyle.Bold);
                labelControlFreqMonValue.ForeColor = labelControlDetectedFreqText.ForeColor = baseColor;
                blinkTimer.Stop();
            }
        }

        /// <summary>
        /// Runs once a second (the timer interval is 1000 ms) and alternates the two labels between
        /// red and baseColor.
        /// </summary>
        private void BlinkTimer_Tick(object sender, System.EventArgs e)
        {
            if (colorBlink)
            {
                labelControlFreqMonValue.ForeColor = Color.Red;
                labelControlDetectedFreqText.ForeColor = Color.Red;
            }
            else
            {
                labelControlFreqMonValue.ForeColor = baseColor;
                labelControlDetectedFreqText.ForeColor = baseColor;
            }
            colorBlink = !colorBlink;
        }

        private void LookAndFeel_StyleChanged(object sender, System.EventArgs e)
        {
            // Reapplies the style to the control whenever the shared look-and-feel changes.
            StyleManager.UpdateStyle(this);
        }
        #endregion Private Methods

        /// <summary>
        /// Signatures match the two event handlers so each can pass itself to Invoke.
        /// </summary>
        private delegate void ParameterChanged(object sender, ParameterChangedEventArgs e);
        private delegate void ParameterMonitorChanged(object sender, ParameterChangedEventArgs e);

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem28;
        private DevExpress.XtraEditors.LabelControl labelControlPn001Explanation;
        private DevExpress.XtraEditors.LabelControl labelControlDampingEnabled;
        private DevExpress.LookAndFeel.DefaultLookAndFeel defaultApplicationStyle;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private Omron.Controls.Jog.JogMotionProfile jogMotionProfile1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupSetting;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem19;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem15;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem18;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem14;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem17;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem16;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem24;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem20;
        private DevExpress.XtraEditors.SimpleButton simpleButtonClearFreq4;
        private DevExpress.XtraEditors.SimpleButton simpleButtonClearFreq3;
        private DevExpress.XtraEditors.SimpleButton simpleButtonClearFreq2;
        private DevExpress.XtraEditors.SimpleButton simpleButtonClearFreq1;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSetFreq4;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSetFreq3;
        private DevExpress.XtraEditors.LabelControl labelControlUnitsFreq4;
        private DevExpress.XtraEditors.LabelControl labelControlUnitsFreq3;
        private DevExpress.XtraEditors.LabelControl labelControlUnitsFreq2;
        private DevExpress.XtraEditors.LabelControl labelControlUnitsFreq1;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSetFreq2;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSetFreq1;
        private DevExpress.XtraEditors.TextEdit textEditFreq4;
        private DevExpress.XtraEditors.TextEdit textEditFreq3;
        private DevExpress.XtraEditors.TextEdit textEditFreq2;
        private DevExpress.XtraEditors.TextEdit textEditFreq1;
        private System.Windows.Forms.LinkLabel linkLabelFreq3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem27;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem23;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem26;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem22;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem25;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem21;
        private DevExpress.XtraEditors.LabelControl labelControlDetectedFreqText;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private System.Windows.Forms.LinkLabel linkLabelFreq2;
        private System.Windows.Forms.LinkLabel linkLabelFreq1;
        private DevExpress.XtraEditors.LabelControl labelControlFreqMonValue;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxFilterSelection;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditModeSelection;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private System.Windows.Forms.LinkLabel linkLabelFilterSelec;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupMode;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private System.Windows.Forms.LinkLabel linkLabelPn001;
        private System.Windows.Forms.LinkLabel linkLabelFreq4;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupMotion;
        private DevExpress.XtraLayout.LayoutControlGroup layouControlGroupMain;
        private DevExpress.XtraLayout.LayoutControl mainLayout;
        private DevExpress.XtraEditors.PanelControl panelControl1;
    }
}
