/*
 * A WinForms user control that edits a device's step-jog parameters and chooses whether motion
 * runs on an external controller or in the application. Initialize looks up the parameters by key,
 * fills the spin edits, combo boxes and range labels from their limits and current values, and
 * subscribes to device and parameter-manager events; OnSetActive reloads that state and OnClose
 * restores defaults and unsubscribes. User edits go through ChangeParameterValue, which writes the
 * value and may download it, while parameter-change events come back through UpdateParameters on
 * the UI thread. The two radio buttons decide which editors are enabled, and the visibility
 * properties hide or restore layout items through UpdateNewLayout.
 */
namespace Omron.Controls.Jog
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.Threading;
    using System.Windows.Forms;

    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraLayout;

    using Omron.Common.DataModel;
    using NormalFormatProvider = Omron.Controls.PE4NET.NormalFormatProvider;
    using PELogger = Omron.Controls.PE4NET.PELogger;

    public partial class JogMotionProfile : UserControl
    {
        /// <summary>
        /// Positions in the operation combo box. The numbers must match the option values of the
        /// operation parameter, because LoadControls inserts each caption at its option value and
        /// the selected index is cast straight to this enum.
        /// </summary>
        private enum JogOperation
        {
            SingleStep = 0,
            CyclicStep = 1,
            JOG = 2
        }
        private const int SpeedInstructionOption = 2;        
        private const string JogStepOperationParameter = "JOGSTEPOPER";
        
        private LayoutControl parentLayout;
        private LayoutControlGroup layoutControlGroup1;

        /// <summary>
        /// Static, so it is shared by every instance: opening help from any control closes the
        /// popup that another instance left open.
        /// </summary>
        private static PopupDialog helpBrowser;
        private ICAParameter accelParam;
        private ICAParameter decelParam;
        /// <summary>
        /// True while Initialize fills the editors, so the EditValueChanged handlers do not write
        /// the loaded values back to the parameters.
        /// </summary>
        private bool initializing;
        /// <summary>
        /// Parameters whose change events trigger UpdateParameters. Entries may be null when a key
        /// was not found. The TUNE01 and operation parameters are not in this list.
        /// </summary>
        private readonly List<ICAParameter> loadedParameters = new List<ICAParameter>();
        private ICAParameter jogDistParameter;
        private ICAParameter jogLoopParameter;
        private bool jogButtonsVisible = true;
        private ICAParameter jogSpeedParameter;
        private ICAParameter jogTypeParameter;
        private ICAParameter jogOperationParameter;
        private int language;
        private bool motionSelectionVisible = true;
        private bool jogConfigurationVisible = true;
        /// <summary>
        /// Set only by Initialize. While it is null, UpdateParameters does nothing,
        /// UpdateMotionControllerState forces external motion, and OnClose skips unsubscribing.
        /// </summary>
        private ICAMotorManager motorManager;
        private UnfocussableRadioButton radioButtonExternalMotion;
        private UnfocussableRadioButton radioButtonApplicationMotion;
        private HyperLinkEdit linkLabelStepDistance;
        private HyperLinkEdit linkLabelAccDecTime;
        private HyperLinkEdit linkLabelJogSpeed;
        private LabelControl lblStepUnits;
        private LabelControl lblAccDecUnits;
        private LabelControl lblSpeedUnits;
        private JogToolBar jogToolbar;
        private SpinEdit spinEditAccDecTime;
        private SpinEdit spinEditJogSpeed;
        private SpinEdit spinEditStepDistance;
        private ICADevice device;
        private ApplicationType parentApplication;
        private LayoutControlItem lciRadioExternalMotion;
        private LayoutControlItem lciRadioApplicationMotion;
        private LayoutControlItem lciLinkLabelStepDistance;
        private LayoutControlItem lciLinkLabelJogSpeed;
        private LayoutControlItem lciLinkLabelAccDecTime;
        private LayoutControlItem lciSpinEditStepDistance;
        private LayoutControlItem lciSpinEditJogSpeed;
        private LayoutControlGroup lcgJogConfiguration;
        private LayoutControlItem lciLblAccDecUnits;
        private LayoutControlItem lciSpinEditAccDecTime;
        private LayoutControlItem lciLblSpeedUnits;
        private LayoutControlItem lciJogToolbar;
        private LayoutControlItem lciLblStepUnits;
        private EmptySpaceItem emptySpaceItem1;
        private LabelControl lblExternalMotion;
        private LayoutControlItem lciLblExternalMotion;
        private LabelControl lblApplicationMotion;
        private LayoutControlItem lciLblApplicationMotion;
        private LayoutControlGroup lcMotionSelection;
        private HyperLinkEdit linkLabelOperation;
        private ComboBoxEdit comboBoxOperation;
        private LayoutControlItem lciComboBoxOperation;
        private LayoutControlItem lciLinkLabelOperation;
        private EmptySpaceItem emptySpaceItem3;
        private EmptySpaceItem emptySpaceItem4;
        private ComboBoxEdit TUNE01Val;
        private LayoutControlItem lciTune01Val;
        private EmptySpaceItem emptySpaceItem5;
        private EmptySpaceItem emptySpaceItem2;
        private ICAParameter tune01Param;
        /// <summary>
        /// Starts false, unlike the other visibility flags, so the TUNE01 item is hidden by the
        /// first UpdateNewLayout call unless TuneSelectionVisible has been set to true.
        /// </summary>
        private bool tuneSelectionVisible = false;

        public JogMotionProfile()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// Raised from the external-motion radio's CheckedChanged handler, which runs both when
        /// that button becomes checked and when it becomes unchecked.
        /// </summary>
        public event EventHandler SelectedMotionControlChanged;
        
        [Category("Appearance"), Description("true, motion selection is visible"), RefreshProperties(RefreshProperties.All)]
        public bool MotionSelectionVisible
        {
            get
            {
                return this.motionSelectionVisible;
            }
            set
            {
                this.motionSelectionVisible = value;
                this.UpdateNewLayout();
            }
        }

        [Category("Appearance"), Description("true, tune selection is visible"), RefreshProperties(RefreshProperties.All)]
        public bool TuneSelectionVisible
        {
            get
            {
                return tuneSelectionVisible;
            }
            set
            {
                tuneSelectionVisible = value;
                UpdateNewLayout();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Category("Appearance"), Description("Set the language of the component. Default is English"), RefreshProperties(RefreshProperties.All)]
        public CultureInfo Culture
        {
            get
            {
                return Omron.Common.Resources.Resources.Culture;
            }
            set
            {
                // Writes the shared resource culture, so the change affects every string looked up
                // through that resource class, not only this control's labels.
                Omron.Common.Resources.Resources.Culture = value;
                this.LoadStrings();
            }
        }

        public ApplicationType ParentApplication
        {
            get
            {
                return this.parentApplication;
            }
            set
            {
                // LoadStrings uses this value to choose which application-motion caption to show.
                this.parentApplication = value;
                this.LoadStrings();
            }
        }

        public bool IsExternalMotionControl
        {
            get
            {
                return this.radioButtonExternalMotion.Checked;
            }
            set
            {
                // Changing the check state fires RadioButtonMotionController_CheckedChanged. That
                // handler switches the servo off when external motion becomes checked, and it
                // raises SelectedMotionControlChanged.
                this.radioButtonExternalMotion.Checked = value;
            }
        }
        public bool IsExternalMotionEnabled
        {
            get
            {
                return this.radioButtonExternalMotion.Enabled;
            }
        }
        public bool IsApplicationMotionEnabled
        {
            get
            {
                return this.radioButtonApplicationMotion.Enabled;
            }
        }


        [Browsable(false)]
        public int Language
        {
            get
            {
                return this.language;
            }
            set
            {
                this.language = value;
                this.LoadStrings();
                if (this.jogToolbar != null)
                {
                    this.jogToolbar.Language = value;
                }
            }
        }
        public bool JogButtonsVisible
        {
            get
            {
                return this.jogButtonsVisible;
            }
            set
            {
                this.jogButtonsVisible = value;
                this.UpdateNewLayout();
            }
        }
        public bool JogConfigurationVisible
        {
            get
            {
                return this.jogConfigurationVisible;
            }
            set
            {
                this.jogConfigurationVisible = value;
                this.UpdateNewLayout();
            }
        }
        /// <summary>
        /// Does nothing when parameter is null. Otherwise it builds an HTML help page, hides and
        /// disposes any popup still held in the shared helpBrowser, then shows a new one owned by
        /// parentForm. With fullFormat the title is the parameter index followed by a resource
        /// suffix; otherwise the title is the short description.
        /// </summary>
        public static void ShowParameterDialogHelp(ICAParameter parameter, bool fullFormat, IWin32Window parentForm)
        {
            if (parameter != null)
            {
                HtmlBrowser browser = new HtmlBrowser(new NormalFormatProvider(new PELogger()));
                browser.LoadHtmlHelp(parameter, fullFormat);
                if (helpBrowser != null)
                {
                    helpBrowser.Hide();
                    helpBrowser.Dispose();
                }
                string title = fullFormat ? parameter.Index + Omron.Common.Resources.Resources.Control_AutoTune_resParameterHelp : parameter.ShortDescription;
                helpBrowser = new PopupDialog(browser, title);
                helpBrowser.Show(parentForm);
            }
        }


        /// <summary>
        /// Returns at once when device or its motor manager is null, leaving the control unbound.
        /// Parameters must be looked up before LoadControls reads them. initializing stays true
        /// while the editors are filled, so their change handlers write nothing back. The device
        /// must implement INotifyPropertyChanged, because it is cast to that interface.
        /// </summary>
        public void Initialize(ICADevice device)
        {
            if ((device == null) || (device.MotorManager == null))
            {
                return;
            }
            this.initializing = true;
            this.motorManager = device.MotorManager;
            this.device = device;
            this.jogToolbar.Initialize(this.device);
            this.LoadParameters();
            this.LoadControls();
            ((INotifyPropertyChanged)this.device).PropertyChanged -= new PropertyChangedEventHandler(this.Device_PropertyChanged);
            ((INotifyPropertyChanged)this.device).PropertyChanged += new PropertyChangedEventHandler(this.Device_PropertyChanged);
            // As with PropertyChanged above, the handler is removed before it is added, so calling
            // Initialize again keeps a single subscription. A device without a parameter manager
            // gets no parameter events.
            if (this.device.ParameterManager != null)
            {
                this.device.ParameterManager.ParameterChanged -= new EventHandler<ParameterChangedEventArgs>(this.ParameterManager_ParameterChanged);
                this.device.ParameterManager.ParameterChanged += new EventHandler<ParameterChangedEventArgs>(this.ParameterManager_ParameterChanged);
            }
            this.LoadStrings();
            this.initializing = false;
            // Runs after the flag is cleared, so the layout reflects all visibility flags,
            // including hiding the TUNE01 item by default.
            this.UpdateNewLayout();
        }
        /// <summary>
        /// Closes the toolbar, then resets the jog parameters to their defaults while the handlers
        /// are still attached. Unsubscribing is skipped when Initialize never bound a device,
        /// because motorManager is then null.
        /// </summary>
        public void OnClose()
        {
            this.jogToolbar.OnClose();
            this.RestoreDefaultValues();
            if (this.motorManager != null)
            {
                ((INotifyPropertyChanged)this.device).PropertyChanged -= new PropertyChangedEventHandler(this.Device_PropertyChanged);
                if (this.device.ParameterManager != null)
                {
                    this.device.ParameterManager.ParameterChanged -= new EventHandler<ParameterChangedEventArgs>(this.ParameterManager_ParameterChanged);
                }
            }
        }
        /// <summary>
        /// Reloads the editors and refreshes their enabled state. Unlike Initialize, it does not
        /// set initializing, so filling the spin edits fires their handlers. Those handlers write
        /// nothing when the value equals the parameter's current value.
        /// </summary>
        public void OnSetActive()
        {
            this.LoadControls();
            this.LoadStrings();
            this.UpdateParameters();
        }
        /// <summary>
        /// The collection argument is not read; the toolbar is only told to refresh.
        /// </summary>
        public void OnParameterMonitorChanged(ICollection<ICAParameter> pars)
        {
            this.jogToolbar.OnParameterMonitorChanged();
        }
        /// <summary>
        /// Writes the default straight to CurrentValue without any download. Parameters that are
        /// null or not editable are left unchanged.
        /// </summary>
        private static void SetDefaultValue(ICAParameter param)
        {
            if ((param != null) && param.IsEditable)
            {
                param.CurrentValue = param.DefaultValue;
            }
        }
        /// <summary>
        /// Refreshes at most once per event, because the loop stops at the first changed parameter
        /// found in loadedParameters. A change to only TUNE01 or the operation parameter does not
        /// trigger a refresh.
        /// </summary>
        private void ParameterManager_ParameterChanged(object sender, ParameterChangedEventArgs e)
        {
            if (e.Parameters != null)
            {
                foreach (ICAParameter parameter in e.Parameters)
                {
                    if (this.loadedParameters.Contains(parameter))
                    {
                        this.UpdateParameters();
                        break;
                    }
                }
            }
        }
        private void ChangeParameterValue(ICAParameter parameter, double newValue)
        {
            if (parameter == null)
            {
                return;
            }
            // Writes only when the value differs and the parameter is editable. This is why
            // UpdateParameters can set a spin edit, and the handler that fires in response,
            // without writing anything back.
            if ((parameter.CurrentValue != newValue) && parameter.IsEditable)
            {
                // A CAException from the write or the download is caught and ignored, and the
                // method returns normally.
                try
                {
                    parameter.CurrentValue = newValue;
                    // With auto-download off, a downloadable parameter is sent at once to an
                    // online device. With auto-download on, or when offline, no download is issued
                    // here.
                    if (!this.device.ParameterManager.AutoDownload && parameter.IsDownloadable && this.device.IsOnline)
                    {
                        this.device.ParameterManager.DownloadParameter(new string[] { parameter.Index }, null);
                    }
                }
                catch (CAException)
                {
                }
            }
        }
        /// <summary>
        /// Reacts only to IsOnline and DeviceState. The event may arrive on another thread, so the
        /// update is marshalled to the UI thread with a blocking Invoke and the method returns; on
        /// the UI thread it runs directly.
        /// </summary>
        private void Device_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            ThreadStart method = null;
            if (e != null)
            {
                string propertyName;
                if (((propertyName = e.PropertyName) != null) && ((propertyName == "IsOnline") || (propertyName == "DeviceState")))
                {
                    if (this.InvokeRequired)
                    {
                        if (method == null)
                        {
                            method = delegate
                            {
                                this.UpdateMotionControllerState();
                            };
                        }
                        this.Invoke(method);
                        return;
                    }
                    this.UpdateMotionControllerState();
                }
            }
        }
        
        /// <summary>
        /// Shows the short-format help for the parameter stored in the clicked LinkLabel's Tag.
        /// </summary>
        private void LinkLabelParameterInfo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ICAParameter tag = (ICAParameter)((LinkLabel)sender).Tag;
            ShowParameterDialogHelp(tag, false, this);
        }
        /// <summary>
        /// Tag is set by LoadControls only when the matching parameter exists. Until then Tag is
        /// null and the click does nothing.
        /// </summary>
        private void LinkLabelParameterInfo_MouseClick(object sender, MouseEventArgs e)
        {
            ICAParameter param = ((HyperLinkEdit)sender).Tag as ICAParameter;
            if (param != null)
            {
                JogMotionProfile.ShowParameterDialogHelp(param, false, this);
            }
        }
        /// <summary>
        /// Maps the chosen operation onto the two parameters that CalculateCurrentJogOperation
        /// reads back. SingleStep writes type 1 and loop 0. CyclicStep writes type 1 and loop 1.
        /// JOG writes type 0 and leaves loop as it is. An index of -1 matches no case and writes
        /// nothing.
        /// </summary>
        private void comboBoxOperation_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch ((JogOperation)this.comboBoxOperation.SelectedIndex)
            {
                case JogOperation.SingleStep:
                    this.ChangeParameterValue(this.jogTypeParameter, 1.0);
                    this.ChangeParameterValue(this.jogLoopParameter, 0.0);
                    break;
                case JogOperation.CyclicStep:
                    this.ChangeParameterValue(this.jogTypeParameter, 1.0);
                    this.ChangeParameterValue(this.jogLoopParameter, 1.0);
                    break;
                case JogOperation.JOG:
                    this.ChangeParameterValue(this.jogTypeParameter, 0.0);
                    break;
            }
        }
        /// <summary>
        /// Fills each editor group only when its parameter was found: the short description as link
        /// text, minimum and maximum as spin limits, the current value, a range label, and the
        /// enabled state from editability. It ends with UpdateMotionControllerState, which may
        /// disable the editors again.
        /// </summary>
        private void LoadControls()
        {
            string caption;

            if (this.jogSpeedParameter != null)
            {
                this.linkLabelJogSpeed.Text = this.jogSpeedParameter.ShortDescription;
                this.spinEditJogSpeed.Properties.MinValue = (decimal)this.jogSpeedParameter.Minimum;
                this.spinEditJogSpeed.Properties.MaxValue = (decimal)this.jogSpeedParameter.Maximum;
                this.spinEditJogSpeed.Value = (decimal)this.jogSpeedParameter.CurrentValue;
                // For example, Minimum 0, Maximum 3000 and Unit r/min give the label 0-3000
                // [r/min], which replaces the designer text.
                this.lblSpeedUnits.Text = string.Format(CultureInfo.CurrentCulture, "{0}-{1} [{2}]", this.jogSpeedParameter.Minimum, this.jogSpeedParameter.Maximum, this.jogSpeedParameter.Unit);
                this.spinEditJogSpeed.Enabled = this.jogSpeedParameter.IsEditable;
                this.linkLabelJogSpeed.Tag = this.jogSpeedParameter;
            }
            if ((this.accelParam != null) && (this.decelParam != null))
            {
                // Deceleration is kept equal to acceleration. The single AccDec editor shows and
                // edits accelParam, and decelParam is copied from it here, in UpdateParameters and
                // in SpinEditAccDecTime_EditValueChanged. The group is skipped unless both
                // parameters exist.
                this.ChangeParameterValue(this.decelParam, this.accelParam.CurrentValue);
                this.linkLabelAccDecTime.Text = this.accelParam.ShortDescription;
                this.spinEditAccDecTime.Properties.MinValue = (decimal)this.accelParam.Minimum;
                this.spinEditAccDecTime.Properties.MaxValue = (decimal)this.accelParam.Maximum;
                this.spinEditAccDecTime.Value = (decimal)this.accelParam.CurrentValue;
                this.lblAccDecUnits.Text = string.Format(CultureInfo.CurrentCulture, "{0}-{1} [{2}]", this.accelParam.Minimum, this.accelParam.Maximum, this.accelParam.Unit);
                this.spinEditAccDecTime.Enabled = this.accelParam.IsEditable;
                this.linkLabelAccDecTime.Tag = this.accelParam;
            }
            if (this.jogDistParameter != null)
            {
                this.linkLabelStepDistance.Text = this.jogDistParameter.ShortDescription;
                this.spinEditStepDistance.Properties.MinValue = (decimal)this.jogDistParameter.Minimum;
                this.spinEditStepDistance.Properties.MaxValue = (decimal)this.jogDistParameter.Maximum;
                this.spinEditStepDistance.Value = (decimal)this.jogDistParameter.CurrentValue;
                this.lblStepUnits.Text = string.Format(CultureInfo.CurrentCulture, "{0}-{1} [{2}]", this.jogDistParameter.Minimum, this.jogDistParameter.Maximum, this.jogDistParameter.Unit);
                this.spinEditStepDistance.Enabled = this.jogDistParameter.IsEditable;
                this.linkLabelStepDistance.Tag = this.jogDistParameter;
            }
            if (this.jogOperationParameter != null)
            {
                this.linkLabelOperation.Text = this.jogOperationParameter.ShortDescription;
                this.comboBoxOperation.Properties.Items.Clear();
                // Insert puts each caption at its option value, so the combo index equals the
                // option value; this needs the values to arrive in order as 0, 1, 2. The selection
                // is then derived from the type and loop parameters, not from the operation
                // parameter's own value.
                foreach (ICAOption option in this.jogOperationParameter.Options)
                {
                    this.comboBoxOperation.Properties.Items.Insert(option.Value, option.Caption);
                }
                this.comboBoxOperation.SelectedIndex = (int)this.CalculateCurrentJogOperation();
                this.comboBoxOperation.Enabled = this.jogOperationParameter.IsEditable;
                this.linkLabelOperation.Tag = this.jogOperationParameter;
            }
            if (this.tune01Param != null)
            {
                this.TUNE01Val.Properties.Items.Clear();
                if (this.tune01Param.Options.Count > 0)
                {
                    caption = string.Empty;
                    foreach (ICAOption option2 in this.tune01Param.Options)
                    {
                        // The option with value 2 is never offered in the list.
                        if (2 != option2.Value)
                        {
                            this.TUNE01Val.Properties.Items.Add(option2.Caption);
                            if (option2.Value == this.tune01Param.CurrentValue)
                            {
                                caption = option2.Caption;
                            }
                        }
                    }
                    // When no listed option matches the current value, for example when the value
                    // is 2, the first item is selected. This fires TUNE01Val_SelectedIndexChanged,
                    // which can write that option's value.
                    if (!string.IsNullOrEmpty(caption))
                    {
                        this.TUNE01Val.SelectedItem = caption;
                    }
                    else
                    {
                        this.TUNE01Val.SelectedIndex = 0;
                    }
                }
            }
            this.UpdateMotionControllerState();
        }
        /// <summary>
        /// Does nothing when the motion selection is hidden. External motion is chosen when no
        /// motor manager is bound or the device is simulated. For the three listed connection
        /// types, the external option is disabled and application motion is chosen. In every other
        /// case, application motion is chosen and external stays selectable. Without a motor
        /// manager, the device is never read.
        /// </summary>
        private void UpdateMotionControllerState()
        {
            if (motionSelectionVisible)
            {
                bool useExternalMotion = false;

                radioButtonExternalMotion.Enabled = true;
                this.lblExternalMotion.Enabled = this.radioButtonExternalMotion.Enabled;

                if (this.motorManager == null)
                {
                    useExternalMotion = true;
                }
                else
                {
                    if (device.DeviceState == DeviceStateType.Simulated)
                    {
                        useExternalMotion = true;
                    }
                    else if (device.Connection.Type == ProtocolType.MECHATROLINK_II || device.Connection.Type == ProtocolType.MECHATROLINK_III || device.Connection.Type == ProtocolType.GSD_ICU)
                    {
                        radioButtonExternalMotion.Enabled = false;
                        this.lblExternalMotion.Enabled = this.radioButtonExternalMotion.Enabled;
                    }
                }

                // Each Checked change fires that radio's CheckedChanged handler. Checking external
                // turns the servo off and disables the editors; checking application enables them
                // and resets the TUNE01 combo.
                this.radioButtonExternalMotion.Checked = useExternalMotion;
                this.radioButtonApplicationMotion.Enabled = !useExternalMotion;
                this.radioButtonApplicationMotion.Checked = !useExternalMotion;
                this.lblApplicationMotion.Enabled = this.radioButtonApplicationMotion.Enabled;

                // The editors are disabled again here because no CheckedChanged handler fires when
                // the external button was already checked, and LoadControls may have enabled them.
                if (useExternalMotion)
                {
                    this.spinEditJogSpeed.Enabled = false;
                    this.spinEditAccDecTime.Enabled = false;
                    this.spinEditStepDistance.Enabled = false;
                    this.comboBoxOperation.Enabled = false;
                    this.jogToolbar.Enabled = false;
                }
            }
        }   
        /// <summary>
        /// TryGetValue leaves a field null when its key is absent, and the rest of the class checks
        /// for null before use. loadedParameters is cleared first, so repeated calls do not pile up
        /// entries.
        /// </summary>
        private void LoadParameters()
        {
            if (this.device != null)
            {
                this.device.Parameters.TryGetValue("TUNE01", out this.tune01Param);
                this.device.Parameters.TryGetValue("STEP_JOG_SPEED", out this.jogSpeedParameter);
                this.device.Parameters.TryGetValue("STEP_JOG_ACCEL", out this.accelParam);
                this.device.Parameters.TryGetValue("STEP_JOG_DECEL", out this.decelParam);
                this.device.Parameters.TryGetValue("0003", out this.jogDistParameter);
                this.device.Parameters.TryGetValue("0001", out this.jogTypeParameter);
                this.device.Parameters.TryGetValue("0002", out this.jogLoopParameter);
                this.device.Parameters.TryGetValue(JogStepOperationParameter, out this.jogOperationParameter);
                this.loadedParameters.Clear();
                this.loadedParameters.Add(this.jogSpeedParameter);
                this.loadedParameters.Add(this.accelParam);
                this.loadedParameters.Add(this.decelParam);
                this.loadedParameters.Add(this.jogDistParameter);
                this.loadedParameters.Add(this.jogTypeParameter);
                this.loadedParameters.Add(this.jogLoopParameter);
            }
        }
        /// <summary>
        /// The application-motion caption depends on ParentApplication; the external caption does
        /// not.
        /// </summary>
        private void LoadStrings()
        {
            this.lblExternalMotion.Text = Omron.Common.Resources.Resources.Control_Jog_strMotionController;
            this.lblApplicationMotion.Text = ParentApplication == ApplicationType.CXDrive ? Omron.Common.Resources.Resources.Control_Jog_strApplicationMotion : Omron.Common.Resources.Resources.Control_Jog_strApplicationMotion2;
        }
        /// <summary>
        /// Refreshes the motion controller state only when the device has gone online.
        /// </summary>
        private void OnOnlineChanged(bool online)
        {
            if (online)
            {
                this.UpdateMotionControllerState();
            }
        }
        /// <summary>
        /// Runs when the application button is checked and when it is unchecked, but acts only when
        /// it becomes checked. It re-enables the jog editors and toolbar, selects the first TUNE01
        /// item (firing its handler) and locks the TUNE01 combo.
        /// </summary>
        private void RadioButtonCXDriveControl_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButtonApplicationMotion.Checked)
            {
                this.spinEditJogSpeed.Enabled = true;
                this.spinEditAccDecTime.Enabled = true;
                this.spinEditStepDistance.Enabled = true;
                this.comboBoxOperation.Enabled = true;
                this.jogToolbar.Enabled = true;
                this.TUNE01Val.SelectedIndex = 0;
                this.TUNE01Val.Enabled = false;
            }
        }
        /// <summary>
        /// When external motion becomes checked, the jog editors and toolbar are disabled, the
        /// TUNE01 combo is unlocked, and the servo is switched off if a motor manager is bound.
        /// SelectedMotionControlChanged is raised on every change of this button.
        /// </summary>
        private void RadioButtonMotionController_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButtonExternalMotion.Checked)
            {
                this.spinEditJogSpeed.Enabled = false;
                this.spinEditAccDecTime.Enabled = false;
                this.spinEditStepDistance.Enabled = false;
                this.comboBoxOperation.Enabled = false;
                this.jogToolbar.Enabled = false;
                this.TUNE01Val.Enabled = true;
                if (this.motorManager != null)
                {
                    this.motorManager.ServoOff();
                }
            }
            if (this.SelectedMotionControlChanged != null)
            {
                this.SelectedMotionControlChanged(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// Resets the six jog parameters to their defaults. TUNE01 and the operation parameter are
        /// not reset.
        /// </summary>
        private void RestoreDefaultValues()
        {
            SetDefaultValue(this.jogSpeedParameter);
            SetDefaultValue(this.accelParam);
            SetDefaultValue(this.decelParam);
            SetDefaultValue(this.jogDistParameter);
            SetDefaultValue(this.jogTypeParameter);
            SetDefaultValue(this.jogLoopParameter);
        }
        /// <summary>
        /// Writes the typed time to acceleration, then copies acceleration's resulting value, not
        /// the typed value, to deceleration. If the first write is refused, the two parameters
        /// still match.
        /// </summary>
        private void SpinEditAccDecTime_EditValueChanged(object sender, EventArgs e)
        {
            if ((this.accelParam != null) && !this.initializing)
            {
                this.ChangeParameterValue(this.accelParam, (double)this.spinEditAccDecTime.Value);
                this.ChangeParameterValue(this.decelParam, this.accelParam.CurrentValue);
            }
        }
        private void SpinEditJogSpeed_EditValueChanged(object sender, EventArgs e)
        {
            if ((this.jogSpeedParameter != null) && !this.initializing)
            {
                this.ChangeParameterValue(this.jogSpeedParameter, (double)this.spinEditJogSpeed.Value);
            }
        }
        private void SpinEditStepDistance_EditValueChanged(object sender, EventArgs e)
        {
            if ((this.jogDistParameter != null) && !this.initializing)
            {
                this.ChangeParameterValue(this.jogDistParameter, (double)this.spinEditStepDistance.Value);
            }
        }
        private delegate void UpdateParametersDelegate();
        /// <summary>
        /// May be called from a parameter event on another thread, so it re-invokes itself on the
        /// UI thread and waits. It does nothing when no motor manager is bound. Each editor gets
        /// the parameter's value and is enabled only when external motion is unchecked and the
        /// parameter is editable. The TUNE01 combo is not refreshed here.
        /// </summary>
        private void UpdateParameters()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new UpdateParametersDelegate(this.UpdateParameters));
            }
            else
            {
                if (this.motorManager != null)
                {
                    if (this.jogSpeedParameter != null)
                    {
                        this.spinEditJogSpeed.Value = (decimal)this.jogSpeedParameter.CurrentValue;
                        this.spinEditJogSpeed.Enabled = !this.radioButtonExternalMotion.Checked && this.jogSpeedParameter.IsEditable;
                    }
                    if (this.jogOperationParameter != null)
                    {
                        this.comboBoxOperation.SelectedIndex = (int)this.CalculateCurrentJogOperation();
                        this.comboBoxOperation.Enabled = !this.radioButtonExternalMotion.Checked && this.jogOperationParameter.IsEditable;
                    }
                    if ((this.accelParam != null) && (this.decelParam != null))
                    {
                        // A mismatch, for example after deceleration was changed elsewhere, is
                        // resolved by copying acceleration over deceleration.
                        if (this.decelParam.CurrentValue != this.accelParam.CurrentValue)
                        {
                            this.ChangeParameterValue(this.decelParam, this.accelParam.CurrentValue);
                        }
                        this.spinEditAccDecTime.Value = (decimal)this.accelParam.CurrentValue;
                        this.spinEditAccDecTime.Enabled = !this.radioButtonExternalMotion.Checked && this.accelParam.IsEditable;
                    }
                    if (this.jogDistParameter != null)
                    {
                        this.spinEditStepDistance.Value = (decimal)this.jogDistParameter.CurrentValue;
                        this.spinEditStepDistance.Enabled = !this.radioButtonExternalMotion.Checked && this.jogDistParameter.IsEditable;
                    }
                }
            }
        }
        /// <summary>
        /// A hidden item moves to the layout's customization list. An item is restored only when it
        /// is actually hidden, so repeated calls change nothing. Restore positions: the toolbar
        /// into the jog configuration group, that group below the application radio item, the
        /// motion selection group above the configuration group, and the TUNE01 item to the right
        /// of the external motion label.
        /// </summary>
        private void UpdateNewLayout()
        {
            //jogButtons
            if (!JogButtonsVisible)
            {
                this.lciJogToolbar.HideToCustomization();
            }
            else if (lciJogToolbar.IsHidden)
            {
                lciJogToolbar.RestoreFromCustomization(lcgJogConfiguration);
            }
            //jogConfigurations
            if (!JogConfigurationVisible)
            {
                this.lcgJogConfiguration.HideToCustomization();
            }
            else if (lcgJogConfiguration.IsHidden)
            {
                lcgJogConfiguration.RestoreFromCustomization(lciRadioApplicationMotion, DevExpress.XtraLayout.Utils.InsertType.Bottom);
            }
            //motionSelection
            if (!MotionSelectionVisible)
            {
                this.lcMotionSelection.HideToCustomization();
            }
            else if (lcMotionSelection.IsHidden)
            {
                lcMotionSelection.RestoreFromCustomization(lcgJogConfiguration, DevExpress.XtraLayout.Utils.InsertType.Top);
            }

            //Tune selection
            if (!TuneSelectionVisible)
            {
                this.lciTune01Val.HideToCustomization();
            }
            else if (lciTune01Val.IsHidden)
            {
                lciTune01Val.RestoreFromCustomization(lciLblExternalMotion, DevExpress.XtraLayout.Utils.InsertType.Right);
            }
        }
        /// <summary>
        /// Returns SingleStep when either parameter is missing. Type 1 with loop 1 gives
        /// CyclicStep. Type 1 with any other loop value gives SingleStep. Any type other than 1
        /// gives JOG, so type 0 with loop 1 gives JOG.
        /// </summary>
        private JogOperation CalculateCurrentJogOperation()
        {
            JogOperation jogOperation = JogOperation.SingleStep;
            if ((this.jogLoopParameter != null) && (this.jogTypeParameter != null))
            {
                if (this.jogTypeParameter.CurrentValue == 1.0)
                {
                    jogOperation = (this.jogLoopParameter.CurrentValue == 1.0) ? JogOperation.CyclicStep : JogOperation.SingleStep;
                }
                else
                {
                    jogOperation = JogOperation.JOG;
                }
            }
            return jogOperation;
        }

        /// <summary>
        /// Matching is by substring: the first option, in option order, whose caption occurs in the
        /// selected text supplies the value that is written.
        /// </summary>
        private void TUNE01Val_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.tune01Param != null)
            {
                string selIndex = this.TUNE01Val.SelectedItem.ToString();
 
                foreach (ICAOption option in tune01Param.Options)
                {
                    if (selIndex.Contains(option.Caption))
                    {
                        this.ChangeParameterValue(this.tune01Param, option.Value);
                        break;
                    }
                }
            }
        }
    }
}
