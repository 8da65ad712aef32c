/*
 * A WinForms user control that edits a servo drive's jog settings (mode, loop, step distance in
 * pulses and in motor revolutions, speed, acceleration) and shows the current, minimum and maximum
 * step positions on labels and a slide. Initialize binds it to a device once: LoadParameters looks
 * up the jog parameters by key and the encoder and gear parameters by role, writes step-mode
 * defaults and calls LoadControls to fill the editors. After that, each editor handler writes its
 * value through ChangeParameterValue and calls UpdateParameters, which reads the drive's values
 * back into the controls. The pulse and revolution editors mirror each other, and the
 * editingPulses and editingRevolutions flags stop them from writing back into each other. Handlers
 * for device and motor manager events switch to the UI thread with Invoke, and OnClose detaches
 * them.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using System.ComponentModel;
using Omron.Common.DataModel;
using Omron.Common.Resources;
using Omron.Controls;
using DevExpress.XtraEditors;

namespace Omron.Controls.Jog
{
    public partial class JogConfiguration : UserControl
    {
        /// <summary>
        /// Values written to and compared with the jog loop parameter: 1 when the Loop box is
        /// checked, 0 otherwise.
        /// </summary>
        private const Int32 LoopDisabled = 0;
        private const Int32 LoopEnabled = 1;

        #region private enums
        /// <summary>
        /// The implicit values Jog = 0, Step = 1, ZSearch = 2 are cast to Double and compared with
        /// the jog type parameter's value and its option values, so their order must match the
        /// drive's encoding.
        /// </summary>
        enum JogMode { Jog, Step, ZSearch };
        #endregion

        #region private delegates
        /// <summary>
        /// Used with Invoke to run MotorManager_MotorStateChanged again on the UI thread.
        /// </summary>
        private delegate void MotorStateChangedDelegate(object sender, MotorStateChangedEventArgs e);
        /// <summary>
        /// Used with Invoke so that UpdateParameters always touches the controls on the UI thread.
        /// </summary>
        private delegate void UpdateParametersDelegate();
        /// <summary>
        /// Used with Invoke to run JogMonitorParametersChanged again on the UI thread.
        /// </summary>
        private delegate void ParameterMonitorChanged(object sender, ParameterChangedEventArgs e);
        #endregion

        #region class variables
        /// <summary>
        /// Acceleration parameter; its value is copied into decelParam wherever both exist, so the
        /// single spin editor drives both.
        /// </summary>
        private ICAParameter accelParam;
        private ICAParameter decelParam;
        private ICADevice device;
        /// <summary>
        /// True while the revolutions editor is being set from pulses, so SpinRev_EditValueChanged
        /// does not write pulses back.
        /// </summary>
        private Boolean editingPulses;
        /// <summary>
        /// True while SpinRev_EditValueChanged runs, so SpinJogDistVal_EditValueChanged does not
        /// set the revolutions editor again.
        /// </summary>
        private Boolean editingRevolutions;
        /// <summary>
        /// True only when LoadParameters finds a parameter with the ENCODSET role; when false the
        /// revolutions editor stays disabled.
        /// </summary>
        private Boolean enableRevolutions;
        private ICAParameter encoderParam;
        private ICAParameter gearDenominatorParam;
        private ICAParameter gearIntegerParam;
        private ICAParameter gearNumeratorParam;
        /// <summary>
        /// Set at the end of a successful Initialize; the spin editor handlers write nothing while
        /// it is false.
        /// </summary>
        private bool initialized;
        private ICAParameter jogDistParameter;
        private ICAParameter jogLoopParameter;
        private ICAParameter jogSpeedParameter;
        private ICAParameter jogTypeParameter;
        /// <summary>
        /// Stored and passed to the toolbar by LoadStrings.
        /// </summary>
        private Int32 language;
        /// <summary>
        /// Cached encoder and gear values that OnParameterChanged compares against; Initialize
        /// resets them to -1 so the first call after it sees every found parameter as changed and
        /// refreshes the revolutions.
        /// </summary>
        private Double lastEncoderValue;
        private Double lastGearDenominatorValue;
        private Double lastGearIntegerValue;
        private Double lastGearNumeratorValue;
        private ICAMotorManager motorManager;
        //Jog Position Parameters
        private ICAParameter stepPosCurrent;
        /// <summary>
        /// Maximum and minimum step positions; they become the slide's range when maximum is above
        /// minimum.
        /// </summary>
        private ICAParameter stepPosMax;
        private ICAParameter stepPosMin;

        #endregion

        #region constructors
        /// <summary>
        /// Builds only the designer layout; no device is bound until Initialize.
        /// </summary>
        public JogConfiguration()
        {
            InitializeComponent();
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Sets the culture of the shared Resources class, which every reader of those resources
        /// sees, then reloads the revolutions label text.
        /// </summary>
        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Description("Set the language of the component. Default is English")]
        [RefreshProperties(RefreshProperties.All)]
        public System.Globalization.CultureInfo Culture
        {
            get { return Omron.Common.Resources.Resources.Culture; }
            set
            {
                Omron.Common.Resources.Resources.Culture = value;
                LoadStrings();                
            }
        }

        /// <summary>
        /// Hidden from the property grid; setting it pushes the value to the toolbar through
        /// LoadStrings.
        /// </summary>
        [Browsable(false)]
        public Int32 Language
        {
            get
            {
                return this.language;
            }

            set
            {
                this.language = value;
                LoadStrings();
            }
        }

        /// <summary>
        /// Runs once: after it completes, later calls return at once, and a call that returns early
        /// on a null device or motor manager leaves it uninitialized so it can be called again.
        /// </summary>
        public void Initialize(ICADevice cadevice)
        {
            if (initialized)
                return;

            if (cadevice == null || cadevice.MotorManager == null)
                return;
            
            device = cadevice;
            this.motorManager = cadevice.MotorManager;
            if (this.motorManager == null)
                return;

            // Runs while initialized is still false, so the spin editor values LoadControls sets
            // do not make their EditValueChanged handlers write back to the drive.
            LoadParameters();
            // Applies the current online state directly, because the PropertyChanged handler is
            // only attached below.
            OnOnlineChanged(cadevice.IsOnline);

            // Subscribe to some Controller/MotorManager events for this class
            this.motorManager.MonitorParametersChanged += new EventHandler<ParameterChangedEventArgs>(this.JogMonitorParametersChanged);
            // Only an IsOnline change is acted on by Device_PropertyChanged.
            device.PropertyChanged += new PropertyChangedEventHandler(this.Device_PropertyChanged);
            this.motorManager.MotorStateChanged += new EventHandler<MotorStateChangedEventArgs>(this.MotorManager_MotorStateChanged);
            
            // Initialize the toolbar
            this.jogToolBarControl.Initialize(this.device);
        
            // Hide Z Phase search for these servo driver families
            Boolean Is_GYs = device.Connection.Firmware.Model.Family.Code == "R88D-KN-L";
            // For either of these two drive family codes the Z-phase search layout item is hidden.
            Boolean Is_WTs = device.Connection.Firmware.Model.Family.Code == "R88D-KT-L";
            if (Is_GYs || Is_WTs)
                    lciZPhase.HideToCustomization();

            this.initialized = true;

            // To avoid errors during the initialization
            this.editingRevolutions = false;
            this.editingPulses = false;
            // The -1 values differ from any real reading that is not -1, so the next
            // OnParameterChanged refreshes the revolutions for every gear or encoder parameter
            // found.
            this.lastEncoderValue = -1;
            this.lastGearIntegerValue = -1;
            this.lastGearNumeratorValue = -1;
            this.lastGearDenominatorValue = -1;
        }

        /// <summary>
        /// Detaches the event handlers that Initialize attached; the monitor and PropertyChanged
        /// handlers are removed only when a device was bound.
        /// </summary>
        public void OnClose()
        {
            if( motorManager != null )
            {
                this.motorManager.MotorStateChanged -= new EventHandler<MotorStateChangedEventArgs>(this.MotorManager_MotorStateChanged);
                if( device != null )
                {
                    this.motorManager.MonitorParametersChanged -= new EventHandler<ParameterChangedEventArgs>(this.JogMonitorParametersChanged);
                    this.device.PropertyChanged -= new PropertyChangedEventHandler(this.Device_PropertyChanged);
                }
            }

            this.jogToolBarControl.OnClose();
        }

        /// <summary>
        /// The encoder and gear parameters act only as triggers: RefreshRevolutions converts with
        /// motorManager.EncoderResolution, so the shown revolutions follow once that resolution
        /// reflects the new settings. Each changed parameter triggers its own refresh, so two
        /// changes in one call refresh twice.
        /// </summary>
        public void OnParameterChanged()
        {
            // Update jog_distance in pulses if the user changed the encoder values
            if (encoderParam != null && encoderParam.CurrentValue != lastEncoderValue)
            {
                lastEncoderValue = encoderParam.CurrentValue;
                RefreshRevolutions();
            }

            if (gearIntegerParam != null && gearIntegerParam.CurrentValue != lastGearIntegerValue)
            {
                lastGearIntegerValue = this.gearIntegerParam.CurrentValue;
                RefreshRevolutions();
            }

            if (gearNumeratorParam != null && gearNumeratorParam.CurrentValue != lastGearNumeratorValue)
            {
                lastGearNumeratorValue = this.gearNumeratorParam.CurrentValue;
                RefreshRevolutions();
            }

            if (gearDenominatorParam != null && gearDenominatorParam.CurrentValue != lastGearDenominatorValue)
            {
                lastGearDenominatorValue = this.gearDenominatorParam.CurrentValue;
                RefreshRevolutions();
            }
        }

        /// <summary>
        /// Passes monitor updates through to the toolbar.
        /// </summary>
        public void OnParameterMonitorChanged()
        {
            this.jogToolBarControl.OnParameterMonitorChanged();
        }

        /// <summary>
        /// Resyncs the editors with the drive and replays a motor state event built from the
        /// current status, so enabled states are right when the page is shown. It dereferences
        /// motorManager, so Initialize must have bound a device first.
        /// </summary>
        public void OnSetActive()
        {
            UpdateParameters();
            var e = new MotorStateChangedEventArgs();
            e.State = this.motorManager.MotorStatus;

            this.MotorManager_MotorStateChanged(this, e);

            this.jogToolBarControl.UpdateButtonStatus();
        }
        #endregion

        #region Protected methods
        /// <summary>
        /// Besides disposing designer components, detaches the monitor handler so the motor manager
        /// does not keep calling a disposed control.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);

            if (motorManager != null)
            {
                this.motorManager.MonitorParametersChanged -= new EventHandler<ParameterChangedEventArgs>(this.JogMonitorParametersChanged);
            }
        }
        #endregion

        #region private methods       

        //Define a function to change the value of a parameter
        static private void ChangeParameterValue(ICAParameter par, Double val)
        {
            if (par == null)
                return;

            if (par.CurrentValue != val && par.IsEditable)
            {
                try
                {
                    par.CurrentValue = val;
                }
                catch(CAException)
                {

                }
            }
        }


        /// <summary>
        /// Switching to continuous jog: if the drive was in Z-phase search, servo is turned off
        /// before the mode change and turned back on only if it had been on. Loop is disabled and
        /// the type set to Jog.
        /// </summary>
        private void BtnModeContinuous_CheckedChanged(object sender, EventArgs e)
        {
            if (this.motorManager == null)
                return;

            if (this.btnModeContinuous.Checked)
            {
                // Retrieve Servo Drive status
                MotorState ServoOnFlag = this.motorManager.MotorStatus;
                Boolean RestartServoOn = false;

                if (jogTypeParameter.CurrentValue == (Double)JogMode.ZSearch)
                {
                    RestartServoOn = true;
                    this.motorManager.ServoOff();
                }
                ChangeParameterValue(jogLoopParameter, LoopDisabled);
                ChangeParameterValue(jogTypeParameter, (Double)JogMode.Jog);

                // Reads the written values back so all three mode buttons and the loop box agree
                // with the drive.
                UpdateParameters();

                // Turn the ServoOn again only if it was in that state before of the change
                if (ServoOnFlag == MotorState.ServoOn)
                {
                    if (RestartServoOn)
                    {
                        this.motorManager.ServoOn();
                    }
                }
            }
        }

        /// <summary>
        /// Writes 1 or 0 to the loop parameter from the box state, then resyncs the controls.
        /// </summary>
        private void BtnModeLoop_CheckedChanged(object sender, EventArgs e)
        {
            if (this.jogLoopParameter != null)
            {
                Double loopValue = this.btnModeLoop.Checked ? LoopEnabled : LoopDisabled;                  

                ChangeParameterValue(jogLoopParameter, loopValue);
                UpdateParameters();
            }
        }

        /// <summary>
        /// Unlike the other two mode handlers, this turns servo off on every switch to Z-phase
        /// search, whatever the previous mode, and restores servo on only if it was on before.
        /// </summary>
        private void BtnModeSearchOrigin_CheckedChanged(object sender, EventArgs e)
        {
            if (this.motorManager == null)
                return;

            if (btnModeSearchOrigin.Checked)
            {
                // Retrieve Servo Drive status
                MotorState ServoOnFlag = this.motorManager.MotorStatus;

                this.motorManager.ServoOff();
                ChangeParameterValue(jogLoopParameter, LoopDisabled);
                ChangeParameterValue(jogTypeParameter, (Double)JogMode.ZSearch);

                UpdateParameters();

                // Turn the ServoOn again only if it was in that state before of the change
                if (ServoOnFlag == MotorState.ServoOn)
                {
                    this.motorManager.ServoOn();
                }
            }
        }

        /// <summary>
        /// Switching to step jog: servo is turned off only when leaving Z-phase search; the type
        /// becomes Step and loop is enabled, the same pair LoadParameters writes as defaults.
        /// </summary>
        private void BtnModeStep_CheckedChanged(object sender, EventArgs e)
        {
            if (this.motorManager == null)
                return;

            if (btnModeStep.Checked)
            {
                // Retrieve Servo Drive status
                MotorState ServoOnFlag = this.motorManager.MotorStatus;
                Boolean RestartServoOn = false;

                if (jogTypeParameter.CurrentValue == (Double)JogMode.ZSearch)
                {
                    RestartServoOn = true;
                    this.motorManager.ServoOff();
                }
               
                ChangeParameterValue(jogTypeParameter, (Double)JogMode.Step);
            
                ChangeParameterValue(jogLoopParameter, LoopEnabled);

                UpdateParameters();

                // Turn the ServoOn again only if it was in that state before of the change
                if (ServoOnFlag == MotorState.ServoOn)
                {
                    if (RestartServoOn)
                    {
                        this.motorManager.ServoOn();
                    }
                }
            }
        }

        /// <summary>
        /// Compares the revolutions converted to pulses with the jog distance maximum. Example: at
        /// 1000 pulses per revolution and a maximum of 50000, 60 revolutions gives 60000 and
        /// returns false.
        /// </summary>
        private bool CheckMaxRevolutions(double revolutions)
        {
            if( this.jogDistParameter.Maximum < ConvertRevolutionsToPulses(revolutions) )
                return false;

            return true;
        }

        /// <summary>
        /// Returns 0 when offline; otherwise divides by the encoder resolution and rounds to two
        /// decimals, e.g. 12345 pulses at 10000 per revolution gives 1.2345, shown as 1.23.
        /// </summary>
        private Double ConvertPulsesToRevolutions(Double pulses)
        {
            if (this.motorManager == null || !device.IsOnline)
                return 0;

            else
                return Math.Round(pulses / this.motorManager.EncoderResolution, 2);
        }

        /// <summary>
        /// Unlike the reverse conversion, this has no online check and no rounding.
        /// </summary>
        private Double ConvertRevolutionsToPulses(Double revolutions)
        {
            if (this.motorManager == null)
                return 0;
            else
                return this.motorManager.EncoderResolution * revolutions;
        }

        /// <summary>
        /// Only IsOnline changes are handled; other property names are ignored.
        /// </summary>
        private void Device_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e != null && e.PropertyName == "IsOnline")
            {
                this.OnOnlineChanged(device.IsOnline);
            }
        }

        /// <summary>
        /// The three mode buttons follow the flag alone. When enabling, the loop and distance
        /// editors also need an editable parameter, and the revolutions editor further needs the
        /// device online and an encoder parameter found.
        /// </summary>
        private void EnableControls(Boolean enable)
        {
            this.btnModeContinuous.Enabled = enable;
            this.btnModeStep.Enabled = enable;
            this.btnModeSearchOrigin.Enabled = enable;

            if (enable == true)
            {
                var loopEditable = (this.jogLoopParameter != null && this.jogLoopParameter.IsEditable);
                var distEditable = (this.jogDistParameter != null && jogDistParameter.IsEditable);

                this.btnModeLoop.Enabled = loopEditable;

                this.spinJogDistVal.Enabled = distEditable;
                this.spinRev.Enabled = (((distEditable == true) && (this.device != null) && (this.device.IsOnline == true)) && (this.enableRevolutions == true));
            }
            else
            {
                this.btnModeLoop.Enabled = false;

                this.spinJogDistVal.Enabled = false;
                this.spinRev.Enabled = false;
            }
        }

        /// <summary>
        /// Both this control and its parent are checked for InvokeRequired; when either is true the
        /// call is re-run through Invoke, and any exception from that is written to the console and
        /// dropped.
        /// </summary>
        private void JogMonitorParametersChanged(object sender, ParameterChangedEventArgs e)
        {
            Boolean InvokeRequired = false;

            if (e == null)
                return;

            // checking for this.Parent due to CL50002028
            if( this.Parent != null )
                InvokeRequired = this.Parent.InvokeRequired;

            if (this.InvokeRequired || InvokeRequired)
            {
                try
                {
                    this.Invoke(new ParameterMonitorChanged(JogMonitorParametersChanged), sender, e);
                }
                catch( Exception exc)
                {
                    Console.WriteLine("An exception has been thrown in Omron.Controls.Jog.JogConfiguration.JogMonitorParametersChanged.");
                    Console.WriteLine(exc.ToString());
                }
                return;
            }

            //Update position values
            if (stepPosCurrent != null && stepPosMax != null && stepPosMin != null)
            {
                // Values have been successfully retrieved
                this.lblCurrentPosition.Text =  this.stepPosCurrent.CurrentValue.ToString(CultureInfo.CurrentCulture);
                // Labels are updated on every event, even when the slide below is not.
                this.lblMaxPosition.Text = this.stepPosMax.CurrentValue.ToString(CultureInfo.CurrentCulture);
                this.lblMinPosition.Text = this.stepPosMin.CurrentValue.ToString(CultureInfo.CurrentCulture);

                // Updates the track bar only if the position range is valid
                if (this.stepPosMax.CurrentValue > this.stepPosMin.CurrentValue)
                {
                    try
                    {
                        // Update the max and min position only if the values have changed
                        if ((this.stepPosMax.CurrentValue != this.trackBar.Range.Maximum) ||
                            (this.stepPosMin.CurrentValue != this.trackBar.Range.Minimum))
                        {
                            // Update the range
                            trackBar.Range = new NationalInstruments.UI.Range(stepPosMin.CurrentValue,
                                                                              stepPosMax.CurrentValue);
                        }
                        
                        // Range is rebuilt only when an end changed; setting Value is done each
                        // time, and any exception from either step is ignored.
                        this.trackBar.Value = stepPosCurrent.CurrentValue;
                    }
                    catch
                    {
                    }
                }                   
            }
       }

        /// <summary>
        /// Fills each group of editors only when its parameters were found, taking captions,
        /// limits, values and editability from the drive. Range labels use the pattern "min-max
        /// [unit]", e.g. 0, 3000 and r/min give "0-3000 [r/min]".
        /// </summary>
        private void LoadControls()
        {

            if (this.motorManager == null)
                return;

            //Load Speed parameters
            if (jogSpeedParameter != null)
            {
                this.lblJogSpeedName.Text = this.jogSpeedParameter.ShortDescription;
                this.spinJogSpeedVal.Properties.MinValue = (decimal)jogSpeedParameter.Minimum;
                this.spinJogSpeedVal.Properties.MaxValue = (decimal)jogSpeedParameter.Maximum;
                this.spinJogSpeedVal.Value = (decimal)jogSpeedParameter.CurrentValue;

                this.lblJogSpeedRange.Text = string.Format(CultureInfo.CurrentCulture, "{0}-{1} [{2}]", jogSpeedParameter.Minimum, jogSpeedParameter.Maximum, jogSpeedParameter.Unit);

                this.spinJogSpeedVal.Enabled = this.jogSpeedParameter.IsEditable;
            }

            //Load Accel parameters
            if (accelParam != null && decelParam != null)
            {               
                // Deceleration is forced to the acceleration value before the shared editor is
                // shown.
                ChangeParameterValue(decelParam, accelParam.CurrentValue);

                this.lblAccelName.Text = this.accelParam.ShortDescription;
                this.spinAccelVal.Properties.MinValue = (decimal)accelParam.Minimum;
                this.spinAccelVal.Properties.MaxValue = (decimal)accelParam.Maximum;
                this.spinAccelVal.Value = (decimal)accelParam.CurrentValue;
                this.lblAccelRange.Text = string.Format(CultureInfo.CurrentCulture, "{0}-{1} [{2}]", accelParam.Minimum, accelParam.Maximum, accelParam.Unit);
                this.spinAccelVal.Enabled = this.accelParam.IsEditable;
            }
            
            //Load Jog distance parameters
            if (jogDistParameter != null)
            {
                this.lblJogDistName.Text = this.jogDistParameter.ShortDescription;
                // The revolutions editor gets a floor of 0 but no maximum; its upper bound is
                // enforced in SpinRev_EditValueChanged through CheckMaxRevolutions.
                this.spinRev.Properties.MinValue = 0;
                this.spinJogDistVal.Properties.MinValue = (decimal)jogDistParameter.Minimum;
                this.spinJogDistVal.Properties.MaxValue = (decimal)jogDistParameter.Maximum;
                this.spinJogDistVal.Value = (decimal)jogDistParameter.CurrentValue;
                this.lblJogDistRange.Text = string.Format(CultureInfo.CurrentCulture, "{0}-{1} [{2}]", jogDistParameter.Minimum, jogDistParameter.Maximum, jogDistParameter.Unit);
                this.spinJogDistVal.Enabled = jogDistParameter.IsEditable;


                this.spinRev.Enabled = (((jogDistParameter.IsEditable == true) && (this.device.IsOnline == true)) && (this.enableRevolutions == true));

                this.lblRevUnits.Text = Omron.Common.Resources.Resources.Control_Jog_strRevolutions;
            }
                
            //Load JOG mode parameters
            if (jogTypeParameter != null)
            {
                // Each option of the jog type parameter is matched to a mode button by its numeric
                // value; the button takes the option caption and is checked if it is the current
                // value. Options with other values are ignored.
                foreach (ICAOption option in jogTypeParameter.Options)
                {
                    int optionValue = (int)option.Value;

                    switch (optionValue)
                    {
                        case (Int32)JogMode.Jog:
                            this.btnModeContinuous.Text = option.Caption;
                            if (jogTypeParameter.CurrentValue == option.Value)
                                this.btnModeContinuous.Checked = true;
                            break;
                        case (Int32)JogMode.Step:
                            this.btnModeStep.Text = option.Caption;
                            if (jogTypeParameter.CurrentValue == option.Value)
                                this.btnModeStep.Checked = true;                            
                            break;
                        case (Int32)JogMode.ZSearch:
                            this.btnModeSearchOrigin.Text = option.Caption;
                            if (jogTypeParameter.CurrentValue == option.Value)
                                this.btnModeSearchOrigin.Checked = true;
                            break;
                    }
                }

                // Checks the Z-phase button even when no option with that value was listed.
                if (jogTypeParameter.CurrentValue == (Double)JogMode.ZSearch)
                    this.btnModeSearchOrigin.Checked = true;

                // Replaces any option caption on the Z-phase button with the localized resource
                // text.
                this.btnModeSearchOrigin.Text = Omron.Common.Resources.Resources.Control_Jog_ZPhase_search;
            }

            //Load JOGLoop parameters
            if (jogLoopParameter != null)
            {
               this.btnModeLoop.Text = jogLoopParameter.ShortDescription;
               // Checked only when the loop value is exactly 1.
               this.btnModeLoop.Checked = ((Double)jogLoopParameter.CurrentValue == LoopEnabled);
               this.btnModeLoop.Enabled = jogLoopParameter.IsEditable;
            }

            //Load Jog position parameters
            if (stepPosCurrent != null)
            {
                lblCurrentPosition.Text = stepPosCurrent.CurrentValue.ToString(CultureInfo.CurrentCulture);
                lblCurrentPos.Text = stepPosCurrent.ShortDescription;
            }

            if (stepPosMax != null)
            {
                lblMaxPosition.Text = stepPosMax.CurrentValue.ToString(CultureInfo.CurrentCulture);
                lblMaxPos.Text = stepPosMax.ShortDescription;
            }

            if (stepPosMin != null)
            {
                lblMinPosition.Text = stepPosMin.CurrentValue.ToString(CultureInfo.CurrentCulture);
                lblMinPos.Text = stepPosMin.ShortDescription;
            }
        }


        /// <summary>
        /// Jog settings are read by fixed keys and the encoder and gear settings by role; any
        /// missing entry stays null and its editors are skipped later. Only the first parameter per
        /// role is used.
        /// </summary>
        private void LoadParameters()
        {

            if (this.motorManager != null && this.device != null && this.device.Parameters != null && this.device.ParameterManager != null)
            {
                //Get jog speed parameter
                this.device.Parameters.TryGetValue("STEP_JOG_SPEED", out jogSpeedParameter);
                //Get jog accel parameter
                this.device.Parameters.TryGetValue("STEP_JOG_ACCEL", out accelParam);
                //Get jog decel parameter
                this.device.Parameters.TryGetValue("STEP_JOG_DECEL", out decelParam);
                //Get jog type parameter
                this.device.Parameters.TryGetValue("0001", out jogTypeParameter);
                //Get jog loop parameter
                this.device.Parameters.TryGetValue("0002", out jogLoopParameter);
                //Get jog distance parameter
                this.device.Parameters.TryGetValue("0003", out jogDistParameter);
                //Get jog position parameters
                this.device.Parameters.TryGetValue("0004", out stepPosCurrent);
                this.device.Parameters.TryGetValue("0005", out stepPosMax);
                this.device.Parameters.TryGetValue("0006", out stepPosMin);

                // Revolutions stay available only if an ENCODSET role parameter exists; the gear
                // parameters are optional.
                this.enableRevolutions = true;
                var parameters = this.device.ParameterManager.FindParametersByRole("ENCODSET");
                if (parameters.Count > 0)
                {
                    this.encoderParam = parameters[0];
                    this.lastEncoderValue = this.encoderParam.CurrentValue;
                }
                else
                    this.enableRevolutions = false;

                parameters = this.device.ParameterManager.FindParametersByRole("GEAR_INTEGER_VALUE");
                if (parameters.Count > 0)
                {
                    this.gearIntegerParam = parameters[0];
                    this.lastGearIntegerValue = this.gearIntegerParam.CurrentValue;
                }

                parameters = this.device.ParameterManager.FindParametersByRole("GEAR_NUMERATOR");
                if (parameters.Count > 0)
                {
                    this.gearNumeratorParam = parameters[0];
                    this.lastGearNumeratorValue = this.gearNumeratorParam.CurrentValue;
                }

                parameters = this.device.ParameterManager.FindParametersByRole("GEAR_DENOMINATOR");
                if (parameters.Count > 0)
                {
                    this.gearDenominatorParam = parameters[0];
                    this.lastGearDenominatorValue = this.gearDenominatorParam.CurrentValue;
                }

                //Set default values
                ChangeParameterValue(jogTypeParameter, (Double)JogMode.Step);
                // Step mode with loop enabled is written to the drive before the controls are
                // filled, so the editors open on those values when the parameters are writable.
                ChangeParameterValue(jogLoopParameter, LoopEnabled);

                //Load JOG controls
                LoadControls();
            }
        }

        /// <summary>
        /// Only the toolbar language and the revolutions label are refreshed here; other captions
        /// come from the drive in LoadControls.
        /// </summary>
        private void LoadStrings()
        {
            if (this.jogToolBarControl != null)
            {
                this.jogToolBarControl.Language = this.language;
            }

            this.lblRevUnits.Text = Omron.Common.Resources.Resources.Control_Jog_strRevolutions;
        }
        /// <summary>
        /// The state is read again from motorManager.MotorStatus rather than taken from e. With
        /// NotReady or ServoOn the editors are enabled; in any other state they are enabled only
        /// while the toolbar reports no origin search running.
        /// </summary>
        private void MotorManager_MotorStateChanged(object sender, MotorStateChangedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MotorStateChangedDelegate(this.MotorManager_MotorStateChanged), sender, e);
                return;
            }

            MotorState state = this.motorManager.MotorStatus;

            if (state == MotorState.NotReady || state == MotorState.ServoOn)
                this.EnableControls(true);
            else
                this.EnableControls(!this.jogToolBarControl.SearchOriginActivated);
        }

        /// <summary>
        /// Online: the revolutions editor is enabled per enableRevolutions and recomputed from the
        /// jog distance.
        /// </summary>
        private void OnOnlineChanged(Boolean online)
        {
            if (online)
            {
                this.spinRev.Enabled = this.enableRevolutions;
                RefreshRevolutions();
            }
            else
            {
                // Disabling comes before zeroing, so SpinRev_EditValueChanged ignores the zero and
                // the jog distance in pulses is left as it is.
                this.spinRev.Enabled = false;
                this.spinRev.Value = 0;
            }
        }

        /// <summary>
        /// Does nothing while the revolutions editor is disabled. editingPulses is raised so
        /// SpinRev_EditValueChanged does not write pulses back, then restored to its previous value
        /// rather than cleared, keeping it true when called from within
        /// SpinJogDistVal_EditValueChanged.
        /// </summary>
        private void RefreshRevolutions()
        {
            if (this.jogDistParameter != null && this.spinRev.Enabled)
            {
                Boolean wasEditingPulses = this.editingPulses;
                this.editingPulses = true;
                this.spinRev.Value = (Decimal)ConvertPulsesToRevolutions(this.jogDistParameter.CurrentValue);
                this.editingPulses = wasEditingPulses;
            }
        }

        /// <summary>
        /// Writes the new acceleration, then copies the parameter's resulting value, not the editor
        /// value, to deceleration, so a rejected write leaves both unchanged.
        /// </summary>
        private void SpinAccelVal_EditValueChanged(object sender, EventArgs e)
        {
            if (this.accelParam != null && this.initialized && this.spinAccelVal.Value != (Decimal)this.accelParam.CurrentValue)
            {
                ChangeParameterValue(accelParam, (Double)this.spinAccelVal.Value);
                ChangeParameterValue(decelParam, accelParam.CurrentValue);
                UpdateParameters();
            }
        }

        /// <summary>
        /// Skips values equal to the drive's, which also skips the sets UpdateParameters makes.
        /// Example: entering 25000 at 10000 pulses per revolution sets the revolutions editor to
        /// 2.5; its handler sees editingPulses and does not write pulses back; then the distance
        /// parameter is written.
        /// </summary>
        private void SpinJogDistVal_EditValueChanged(object sender, EventArgs e)
        {
            if (this.jogDistParameter != null && this.initialized && this.spinJogDistVal.Value != (Decimal)this.jogDistParameter.CurrentValue)
            {
                this.editingPulses = true;

                // When this change came from the revolutions editor, editingRevolutions is true
                // and that editor is not overwritten with a rounded value.
                if (this.spinRev.Enabled == true && !editingRevolutions)
                    this.spinRev.Value = (Decimal)ConvertPulsesToRevolutions((Double)this.spinJogDistVal.Value);

                ChangeParameterValue(this.jogDistParameter, (Double)this.spinJogDistVal.Value);
                // Recomputes revolutions if encoder or gear values changed since last seen.
                OnParameterChanged();

                this.editingPulses = false;
            }
        }

        /// <summary>
        /// Writes the new speed only after initialization and only if it differs from the drive,
        /// then resyncs the editors.
        /// </summary>
        private void SpinJogSpeedVal_EditValueChanged(object sender, EventArgs e)
        {
            if (jogSpeedParameter != null)
            {
                if (this.initialized && this.spinJogSpeedVal.Value != (Decimal)this.jogSpeedParameter.CurrentValue)
                {
                    ChangeParameterValue(jogSpeedParameter, (Double)this.spinJogSpeedVal.Value);
                    UpdateParameters();
                }
            }
        }

        /// <summary>
        /// Clamps the entered revolutions to the jog distance maximum and to 0 or above, then
        /// converts to pulses for the pulse editor. Each clamp sets spinRev.Value again, which
        /// re-enters this handler with the clamped value. Example: 2.5 revolutions at 10000 per
        /// revolution sets the pulse editor to 25000, whose handler writes the parameter.
        /// </summary>
        private void SpinRev_EditValueChanged(object sender, EventArgs e)
        {
            if (this.jogDistParameter != null && spinRev.Enabled)
            {
                this.editingRevolutions = true;

                if (!CheckMaxRevolutions((Double)spinRev.Value))
                    spinRev.Value = (Decimal)ConvertPulsesToRevolutions(jogDistParameter.Maximum);

                if (this.spinRev.Value < 0)
                    spinRev.Value = 0;

                // Pulses are written only when this change did not itself come from a pulse
                // update, and only after initialization.
                if (!this.editingPulses && this.initialized)
                    this.spinJogDistVal.Value = (Decimal)ConvertRevolutionsToPulses((Double)this.spinRev.Value);

                this.editingRevolutions = false;
            }
        }

        /// <summary>
        /// Reads every found parameter back into its editor and enabled state; setting the spin
        /// values raises their handlers, which write nothing because the values now equal the
        /// drive's.
        /// </summary>
        private void UpdateParameters()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new UpdateParametersDelegate(this.UpdateParameters));
                return;
            }

            if( this.motorManager == null )
                return;

            if (jogSpeedParameter != null)
            {
                this.spinJogSpeedVal.Value = (decimal)jogSpeedParameter.CurrentValue;
                this.spinJogSpeedVal.Enabled = this.jogSpeedParameter.IsEditable;
            }

            if (accelParam != null && decelParam != null)
            {
                // Restores deceleration equal to acceleration if the drive has them different.
                if (decelParam.CurrentValue != accelParam.CurrentValue)
                {
                    ChangeParameterValue(decelParam, accelParam.CurrentValue);
                }

                this.spinAccelVal.Value = (decimal)accelParam.CurrentValue;
                this.spinAccelVal.Enabled = this.accelParam.IsEditable;
            }

            if (jogDistParameter != null)
            {
                this.spinJogDistVal.Enabled = jogDistParameter.IsEditable;
                this.spinRev.Enabled = (((jogDistParameter.IsEditable == true) && (this.device.IsOnline == true)) && (this.enableRevolutions == true));
            }

            if (jogTypeParameter != null)
            {
                // Exactly one mode button is checked when the type is 0, 1 or 2; any other value
                // unchecks all three.
                this.btnModeContinuous.Checked = (jogTypeParameter.CurrentValue == (Double)JogMode.Jog);
                this.btnModeStep.Checked = (jogTypeParameter.CurrentValue == (Double)JogMode.Step);
                this.btnModeSearchOrigin.Checked = (jogTypeParameter.CurrentValue == (Double)JogMode.ZSearch);
            }

            if (jogLoopParameter != null)
            {
                this.btnModeLoop.Checked = ((Double)jogLoopParameter.CurrentValue == LoopEnabled);
                this.btnModeLoop.Enabled = jogLoopParameter.IsEditable;
            }
        }
        #endregion
    }
}
