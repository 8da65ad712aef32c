/*
 * A WinForms user control that lets an operator jog a motor on a device: servo on and off,
 * forward, reverse, stop and origin search, plus a speed readout. Initialize binds it to a
 * device's motor manager, looks up the jog-type and speed parameters, subscribes to motor state,
 * device property and parameter monitor events, and pushes the current state into the buttons;
 * OnClose removes those subscriptions and switches the servo off. Each click disables every button
 * before sending its motor command, and buttons come back on through UpdateButtonStatus when a
 * motor state change arrives, with Servo On also driven by OnOnlineChanged. Handlers move to the
 * UI thread with Invoke before touching controls.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using Omron.Common.DataModel;
using Omron.Common.Resources;

namespace Omron.Controls.Jog
{
    public partial class JogToolBar : UserControl
    {   
        #region Constant Definition        
        /// <summary>
        /// When the jog type parameter's current value equals this, UpdateButtonStatus keeps Search
        /// Origin disabled in the Off state.
        /// </summary>
        private const int ModeZSearch = 2;

        #endregion

        #region Private Declarations
        /// <summary>
        /// Set by Initialize and null until then; UpdateButtonStatus reads IsOnline from it without
        /// a null check, so it must not run before binding.
        /// </summary>
        private ICADevice device;
        /// <summary>
        /// First parameter whose role is "SPD_DATA"; stays null when none exists, in which case no
        /// monitoring starts and the speed label is never updated.
        /// </summary>
        private ICAParameter frequencyParameter;
        /// <summary>
        /// Parameter stored under key "0001"; a value of 1 disables both direction buttons while
        /// the motor runs, and a value of 2 blocks Search Origin.
        /// </summary>
        private ICAParameter jogTypeParameter;

        private int language = 0;
        private ICAMotorManager motorManager;
        private bool searchOriginVisible = true;

        /// <summary>
        /// Kept false while Initialize wires events so parameter monitor events raised during setup
        /// are ignored.
        /// </summary>
        private bool initialized = false;
        #endregion
        #region Constructor
        public JogToolBar()
        {
            InitializeComponent();
        }
        #endregion

        #region Accessors
        /// <summary>
        /// Gets or Sets the culture under which to display the messages
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [RefreshProperties(RefreshProperties.All)]
        [Description("Set the language of the component. Default is English")]
        [Category("Appearance")]        
        public CultureInfo Culture
        {
            get { return Resources.Culture; }
            set
            {
                // Writes the shared Resources culture, which every reader of Resources sees, then
                // reloads the button texts in the new culture.
                Resources.Culture = value;
                LoadStrings();
            }
        }

        /// <summary>
        /// Gets or Sets the language under which to display messages
        /// </summary>
        [Browsable(false)]
        public int Language
        {
            get { return language; }
            set
            {
                // Setting this only triggers LoadStrings, which takes its texts from Resources
                // under Resources.Culture.
                language = value;
                LoadStrings();
            }
        }

        /// <summary>
        /// Gets or sets if the user can set the search origin.  Default is true.
        /// </summary>
        [Category("Appearance")]
        [Description("true, search origin button is visible")]
        public bool SearchOriginVisible
        {
            get { return searchOriginVisible; }
            set
            {
                searchOriginVisible = value;
                // Hides the Search Origin layout item or restores it above Stop.
                UpdateNewLayout();
            }
        }

        /// <summary>
        /// True from a Search Origin click until UpdateButtonStatus sees the BusyWaiting or Off
        /// state.
        /// </summary>
        internal bool SearchOriginActivated { get; private set; }

        #endregion

        #region Public Methods
        public void Initialize(ICADevice dev)
        {
            // Returns without changes when there is no device or motor manager, so any earlier
            // binding stays in place.
            if ((dev == null) || (dev.MotorManager == null)) return;

            device = dev;
            motorManager = dev.MotorManager;        

            initialized = false;
            LoadParameters();
            LoadStrings();
            if (motorManager != null)
            {
                motorManager.MotorStateChanged += MotorManager_MotorStateChanged;
                dev.PropertyChanged += Device_PropertyChanged;
                // Speed monitoring starts only when an SPD_DATA parameter was found.
                if ((frequencyParameter != null) && (device.ParameterManager != null))
                {
                    dev.ParameterManager.StartMonitoringParameter(frequencyParameter);
                    dev.ParameterManager.ParameterMonitorChanged += ParameterManager_ParameterMonitorChanged;                    
                }                
                // Feeds a synthetic state change with the current MotorStatus so the buttons match
                // the motor at once instead of waiting for its first real change.
                MotorManager_MotorStateChanged(motorManager, new MotorStateChangedEventArgs() { Message = string.Empty, State = motorManager.MotorStatus });
                // Runs after the state update and overrides it: for example, if the Off state
                // enabled Forward and Reverse, this call disables them again and leaves only Servo
                // On (when online) and Stop as they were.
                OnOnlineChanged(dev.IsOnline);

            }

            initialized = true;
        }

        /// <summary>
        /// Reverses the subscriptions made by Initialize and, whenever a motor manager was bound,
        /// calls ServoOff as the last step.
        /// </summary>
        public void OnClose()
        {
            if (motorManager != null)
            {
                motorManager.MotorStateChanged -= MotorManager_MotorStateChanged;
                if ((device != null) && (device.ParameterManager != null))
                {
                    device.ParameterManager.StopMonitoringParameter(frequencyParameter);
                    device.ParameterManager.ParameterMonitorChanged -= ParameterManager_ParameterMonitorChanged;
                    device.PropertyChanged -= Device_PropertyChanged;
                }
                // turn off servo
                motorManager.ServoOff();
            }
        }

        public void OnOnlineChanged(bool online)
        {
            // Invoke blocks the calling thread until the call has run on the UI thread.
            if (this.InvokeRequired)
            {
                Invoke(new OnlineChangedDelegate(OnOnlineChanged), online);
                return;
            }

            // disable buttons on offline
            btnServoOff.Enabled = false;
            btnForward.Enabled = false;
            btnReverse.Enabled = false;
            btnSearchOrigin.Enabled = false;

            // Stop is left untouched here; Servo On is the only button this method can enable.
            btnServoOn.Enabled = online;
        }
        

        public void OnParameterMonitorChanged()
        {
            // Also checks the parent, but always marshals through this control's own Invoke.
            if (this.InvokeRequired || (this.Parent != null && this.Parent.InvokeRequired))
            {
                Invoke(new UpdateControlDelegate(OnParameterMonitorChanged));
                return;
            }

            try
            {                
                // Shows DriveValue, while LoadControls shows CurrentValue at setup; any exception
                // is swallowed and the previous text stays.
                if (frequencyParameter != null)
                    lblSpeedLed.Text = frequencyParameter.DriveValue.ToString(CultureInfo.CurrentCulture);
            }
            catch
            {
            }
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Every click handler locks all buttons first, so no second command can be sent until a
        /// motor state change re-enables them.
        /// </summary>
        private void BtnForward_Click(object sender, EventArgs e)
        {
            if (motorManager != null)
            {
                LockButtons();
                motorManager.MotorRunForward();
            }
        }

        private void BtnReverse_Click(object sender, EventArgs e)
        {
            if (motorManager != null)
            {
                LockButtons();
                motorManager.MotorRunReverse();
            }
        }

        private void BtnSearchOrigin_Click(object sender, EventArgs e)
        {
            if (motorManager != null)
            {
                LockButtons();
                // Set before the command so the flag is already true when the resulting state
                // change arrives.
                SearchOriginActivated = true;
                motorManager.MotorSearchOrigin();
            }
        }

        private void BtnServoOff_Click(object sender, EventArgs e)
        {
            if (motorManager != null)
            {
                LockButtons();
                motorManager.ServoOff();
            }
        }

        private void BtnServoOn_Click(object sender, EventArgs e)
        {
            if(motorManager != null)
            { 
                LockButtons();
                motorManager.ServoOn();
            }
        }

        private void BtnStop_Click(object sender, EventArgs e)
        {
            if (motorManager != null)
            {
                LockButtons();
                motorManager.MotorStop();
            }
        }

        private void Device_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {            
            if (e == null) return;

            switch (e.PropertyName)
            {
                // IsOnline passes the raw online flag, while DeviceState goes through
                // EnableDisableJogToolbar, which also requires the Drive state.
                case "IsOnline":
                    if(motorManager != null)
                    OnOnlineChanged(device.IsOnline);
                    break;
                case "DeviceState":
                    EnableDisableJogToolbar();
                    break;
                default:
                    break;
            }            
        }

        private void LoadControls()
        {
            if (frequencyParameter != null)
                lblSpeedLed.Text = frequencyParameter.CurrentValue.ToString(CultureInfo.CurrentCulture);
        }

        private void LoadParameters()
        {
            if (motorManager != null && device!= null && device.ParameterManager != null)
            {                
                // TryGetValue leaves the field null when the key is absent, and UpdateButtonStatus
                // treats null as imposing no restriction.
                device.Parameters.TryGetValue("0001", out jogTypeParameter);
                // Only the first parameter with this role is used; further matches are ignored.
                var frequencyParameters = (device.ParameterManager.FindParametersByRole("SPD_DATA"));
                if (frequencyParameters.Count > 0)
                {
                    frequencyParameter = frequencyParameters[0];
                }
                LoadControls();
            }
        }

        private void LoadStrings()
        {
            btnServoOn.Text = Resources.Control_Jog_strServoOn;
            btnServoOff.Text = Resources.Control_Jog_strServoOff;
            btnForward.Text = Resources.Control_Jog_strForward;
            btnReverse.Text = Resources.Control_Jog_strReverse;
            btnStop.Text = Resources.Control_Jog_strStop;
            btnSearchOrigin.Text = Resources.Control_Jog_strSearchOrigin;
        }

        private void LockButtons()
        {
            btnServoOn.Enabled = false;
            btnServoOff.Enabled = false;
            btnReverse.Enabled = false;
            btnForward.Enabled = false;
            btnStop.Enabled = false;
            btnSearchOrigin.Enabled = false;
        }

        private void MotorManager_MotorStateChanged(object sender, MotorStateChangedEventArgs e)
        {
            // Ignores events until a motor manager is bound.
            if (motorManager == null)
                return;

            // Invokes through whichever of this control or its parent needs marshaling, passing
            // the original sender and arguments.
            if (this.InvokeRequired || ( Parent != null && Parent.InvokeRequired))
            {
                (InvokeRequired ? this : Parent).Invoke(new MotorStateChangedDelegate(MotorManager_MotorStateChanged), sender, e);
                return;
            }
            try
            {
                // Exceptions from the button update are swallowed so a failing update does not
                // escape the event.
                UpdateButtonStatus();
            }
            catch { }

        }

        /// <summary>
        /// Maps MotorStatus to button states; needs Initialize first, since it dereferences
        /// motorManager and device. Example: Forward with jog type 0 enables Forward, Stop and
        /// Servo Off and disables Reverse; with jog type 1 both direction buttons are disabled. A
        /// state not listed here leaves the buttons as they are, including all locked after a
        /// click.
        /// </summary>
        public void UpdateButtonStatus()
        {            
            switch (motorManager.MotorStatus)
            {
                case MotorState.BusyWaiting:
                    {
                        // When offline, Servo On keeps whatever state it had before.
                        if (device.IsOnline)
                            btnServoOn.Enabled = true;
                        btnServoOff.Enabled = false;
                        btnForward.Enabled = false;
                        btnReverse.Enabled = false;
                        btnStop.Enabled = false;
                        btnSearchOrigin.Enabled = false;
                        SearchOriginActivated = false;
                        break;
                    }
                case MotorState.Off:
                    {
                        btnServoOn.Enabled = false;
                        btnServoOff.Enabled = true;
                        btnForward.Enabled = true;
                        btnReverse.Enabled = true;
                        btnStop.Enabled = true;
                        // Example: no jog type parameter or a value of 0 enables Search Origin; a
                        // value of 2 disables it.
                        btnSearchOrigin.Enabled = jogTypeParameter == null || jogTypeParameter.CurrentValue != ModeZSearch;
                        SearchOriginActivated = false;
                        break;
                    }
                case MotorState.Reverse:
                    {
                        btnServoOn.Enabled = false;
                        btnServoOff.Enabled = true;
                        btnStop.Enabled = true;
                        btnSearchOrigin.Enabled = false;
                        if (jogTypeParameter != null && jogTypeParameter.CurrentValue == 1)
                        {
                            btnForward.Enabled = false;
                            btnReverse.Enabled = false;
                        }
                        else
                        {
                            btnForward.Enabled = false;
                            btnReverse.Enabled = true;
                        }
                        
                        break;
                    }
                case MotorState.Forward:
                    {
                        btnServoOn.Enabled = false;
                        btnServoOff.Enabled = true;
                        btnStop.Enabled = true;
                        btnSearchOrigin.Enabled = false;
                        if (jogTypeParameter != null && jogTypeParameter.CurrentValue == 1)
                        {
                            btnForward.Enabled = false;
                            btnReverse.Enabled = false;
                        }
                        else
                        {
                            btnForward.Enabled = true;
                            btnReverse.Enabled = false;
                        }                        
                        break;
                    }
            }
        }
        
        private void ParameterManager_ParameterMonitorChanged(object sender, ParameterChangedEventArgs e)
        {
            // Drops events raised before Initialize has finished.
            if (!initialized)
                return;

            if ((e == null) || (e.Parameters == null) || (e.Parameters.Count == 0))
                return;

            // Reacts only when the changed set includes the monitored speed parameter.
            if (!e.Parameters.Contains(frequencyParameter))
                return;

            if (this.InvokeRequired || (this.Parent != null && this.Parent.InvokeRequired))
            {
                (this.InvokeRequired ? this : this.Parent).Invoke(new ParameterMonitorChanged(ParameterManager_ParameterMonitorChanged), sender, e);
                return;
            }

            OnParameterMonitorChanged();
        }

        #endregion
        #region Private Methods
        private void UpdateNewLayout()
        {
            // Hidden items move to the customization list rather than being removed, so they can
            // be restored later.
            if (!SearchOriginVisible)
            {
                lciBtnSearchOrigin.HideToCustomization();
                return;
            }
            if (lciBtnSearchOrigin.IsHidden)
            {
                // Restored directly above Stop, which puts it back between the direction row and
                // Stop as the designer lays it out.
                lciBtnSearchOrigin.RestoreFromCustomization(this.lciBtnStop, DevExpress.XtraLayout.Utils.InsertType.Top);
            }

        }
        private void EnableDisableJogToolbar()
        {
            // Counts as online only while the device is connected and in the Drive state.
            bool isOnline = (device != null) && device.IsOnline && (device.DeviceState == DeviceStateType.Drive);
            OnOnlineChanged(isOnline);
        }


        #endregion

        #region Private Delegates
        /// <summary>
        /// Signatures used to re-enter handlers on the UI thread through Invoke.
        /// </summary>
        private delegate void MotorStateChangedDelegate(object sender, MotorStateChangedEventArgs e);
        private delegate void OnlineChangedDelegate(bool online);
        private delegate void ParameterMonitorChanged(object sender, ParameterChangedEventArgs e);
        private delegate void UpdateControlDelegate();

        #endregion
    }
}
