/*
 * Builds step four of an auto-tune wizard, where the user edits tuning settings, finish criteria
 * and motion-profile options for a device. Initialize subscribes to the tune manager's
 * StateChanged, looks up the device parameters by key or role, and copies each parameter's range
 * and current value into its spin editor. It then replays the manager's current state so the
 * editors start with the right enabled state. Editor changes go back to the device through
 * Utilities.ChangeParameterValue, and each link label opens help for its parameter. The embedded
 * jog motion profile shares the external-motion-controller flag with ParentContainer, and Close
 * detaches every handler that Initialize attached.
 */
namespace Omron.Controls.AutoTune.G5Pages
{
    using System;
    using System.Windows.Forms;
    using System.Linq;
    using DevExpress.Utils;
    using DevExpress.XtraEditors.Controls;
    using Omron.Common.DataModel;
    using Omron.Common.Resources;
    using Omron.Controls.AutoTune.Controls;

    /// <summary>
    /// Defines the Behavior Configuration page
    /// </summary>
    public class BehaviorConfiguration : AutoTuneStepPage
    {
        /// <summary>
        /// Role string used in two places: LoadParameters finds the position window parameter by
        /// this role, and UpdateParameterChanged checks changed parameters for it to decide whether
        /// to refresh spinWindow.
        /// </summary>
        private const string PositionWindowRole = "POSITIONWINDOW";
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraLayout.LayoutControl lcMain;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.SpinEdit TUNE03Val;
        private DevExpress.XtraEditors.LabelControl lblTune03Unit;
        private System.Windows.Forms.LinkLabel lblTUNE03;
        private DevExpress.XtraEditors.LabelControl lblTune02Unit;
        private System.Windows.Forms.LinkLabel lblTUNE02;
        private DevExpress.XtraEditors.SpinEdit TUNE02Val;
        private DevExpress.XtraLayout.LayoutControlGroup lcgConfiguration;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlGroup lcgConfig;
        private DevExpress.XtraEditors.LabelControl lblVibrationUnit;
        private DevExpress.XtraEditors.SpinEdit spinVibration;
        private DevExpress.XtraEditors.SpinEdit spinOvershoot;
        private System.Windows.Forms.LinkLabel lblOvershoot;
        private DevExpress.XtraEditors.LabelControl lblStabilizationTimeUnit;
        private DevExpress.XtraEditors.SpinEdit spinStabilizationTime;
        private System.Windows.Forms.LinkLabel lblStabilizationTime;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem20;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem21;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem22;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem23;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem24;
        private System.Windows.Forms.LinkLabel lblVibration;
        private DevExpress.XtraEditors.LabelControl lblOvershootUnit;
        private DevExpress.XtraLayout.LayoutControlGroup lcgFinishCriteria;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem26;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem27;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem28;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem25;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraLayout.LayoutControlGroup lcgInstructionGenerator;
        private DevExpress.XtraEditors.LabelControl lblMessage;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem29;
        private Omron.Controls.Jog.JogMotionProfile jogMotionProfile;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private DevExpress.XtraEditors.LabelControl lblWindowUnit;
        private DevExpress.XtraEditors.SpinEdit spinWindow;
        private System.Windows.Forms.LinkLabel lblWindow;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        /// <summary>
        /// True only while LoadParameters runs. The TUNE02 and TUNE03 editor handlers check it so
        /// that LoadControls filling those editors is not written straight back to the device.
        /// </summary>
        private bool initializing;
        /// <summary>
        /// LoadParameters fills these parameter fields. Any of them can stay null when the device
        /// has no such key or role, so every consumer checks for null or passes the value on as it
        /// is.
        /// </summary>
        private ICAParameter autoOscillation;
        private ICAParameter autoOscillationLevel;
        private ICAParameter overshootLevel;
        private ICAParameter stabilizationTime;
        private ICAParameter tune02Param;
        private ICAParameter tune03Param;
        /// <summary>
        /// Set by Initialize. It is both the event source that Close unsubscribes from and the
        /// target of every parameter write.
        /// </summary>
        private ICAAutoTuneManager tuneManager;
        private ICAParameter vibrationLevel;
        private ICAParameter positionWindow;
        /// <summary>
        /// Matches TuneManager_StateChanged so that handler can be re-invoked on the UI thread
        /// through Control.Invoke.
        /// </summary>
        private delegate void StateChangedDelegate(object sender, StateChangedEventArgs e);

        /// <summary>
        /// Initializes a new instance of the BehaviorConfiguration class.
        /// </summary>
        public BehaviorConfiguration()
        {
            // Must run first, because LoadStrings writes text into the layout groups and labels
            // that InitializeComponent creates.
            this.InitializeComponent();

            // Page key. Other pages refer to this page by the same kind of key, as
            // LoadNavigationButtons shows.
            this.Id = "PageName.BehaviorConfiguration";

            // Runs here and again in Initialize, so the page has Back and Next targets even before
            // a manager is supplied.
            this.LoadNavigationButtons();

            // Called once here and again in Initialize. At this point ParentContainer may not be
            // set yet, so the jog profile language is applied only on the later call.
            this.LoadStrings();
        }

        /// <summary>
        /// Evefnt hadler for Close
        /// </summary>
        public override void Close()
        {
            // Detaching from StateChanged stops the manager from calling into this page after it
            // closes. Without this, a later state change would still reach
            // TuneManager_StateChanged.
            if (this.tuneManager != null)
            {
                this.tuneManager.StateChanged -= this.TuneManager_StateChanged;
            }

            if (this.jogMotionProfile != null)
            {
                this.jogMotionProfile.SelectedMotionControlChanged -= this.JogMotionProfileSelectedMotionControlChanged;
                // Removes the SelectedMotionControlChanged handler first, so the profile's own
                // close steps cannot raise an event back into this page.
                this.jogMotionProfile.OnClose();
            }
        }

        /// <summary>
        /// This method initialize the Page
        /// </summary>
        /// <param name="autoTuneManager">The AutoTune manager</param>
        public override void Initialize(ICAAutoTuneManager autoTuneManager)
        {
            // The base class gets the manager first. The rest of this method relies on base state
            // such as ParentContainer.
            base.Initialize(autoTuneManager);

            this.tuneManager = autoTuneManager;

            // When the manager is null, nothing is subscribed and no parameters are loaded.
            // Navigation buttons and strings are still set below.
            if (this.tuneManager != null)
            {
                // Subscribes before LoadParameters, so a state change raised during loading
                // reaches the handler.
                this.tuneManager.StateChanged += this.TuneManager_StateChanged;

                // Must come before the state replay. The handler only toggles controls, but
                // LoadControls sets their ranges and values first.
                this.LoadParameters();

                // Builds a synthetic event that carries the manager's current state. Example: a
                // manager already in Tuning gives TUNE02Val and TUNE03Val disabled at once,
                // without waiting for the next real change.
                var args = new StateChangedEventArgs { Message = string.Empty, State = this.tuneManager.State };
                this.TuneManager_StateChanged(this.tuneManager, args);

                // Language is set before Initialize, so the profile builds its content in the
                // parent container's language.
                this.jogMotionProfile.Language = this.ParentContainer.Language;
                this.jogMotionProfile.Initialize(this.tuneManager.Device);
                this.jogMotionProfile.ParentApplication = AutoTuneControl.ParentApplication;

                // Subscribed only after Initialize. Setup inside the profile therefore cannot
                // raise this event into the page.
                this.jogMotionProfile.SelectedMotionControlChanged += this.JogMotionProfileSelectedMotionControlChanged;
            }

            this.LoadNavigationButtons();

            this.LoadStrings();
        }

        /// <summary>
        /// On set active event handler
        /// </summary>
        public override void OnSetActive()
        {
            // Every time the page becomes active, it runs base activation and then writes 1 to the
            // TUNE04 parameter.
            base.OnSetActive();

            // Set the motion profiler to be active
            Utilities.ChangeParameterValue(this.tuneManager, this.autoOscillation, 1);

            if (this.ParentContainer != null)
            {
                // When both application and external motion are enabled, the parent's flag wins
                // and is copied into the profile. Otherwise the profile's flag is pushed up to the
                // parent.
                if (this.jogMotionProfile.IsApplicationMotionEnabled && this.jogMotionProfile.IsExternalMotionEnabled)
                {
                    this.jogMotionProfile.IsExternalMotionControl = this.ParentContainer.IsExternalMotionController;
                    return;
                }

                // Reached only when one of the two motion modes is disabled. The profile's setting
                // then decides the flag on the parent.
                this.ParentContainer.IsExternalMotionController = this.jogMotionProfile.IsExternalMotionControl;
            }
        }

        /// <summary>
        /// Releases the resources used by the page
        /// </summary>
        /// <param name="disposing">true to release managed resources</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here. The jog profile is shut down
            // separately by Close.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// This method loads strings from resources
        /// </summary>
        protected override void LoadStrings()
        {
            // The "4: " prefix shows the step number. HelpTitle uses the same resource without the
            // prefix.
            this.Caption = "4: " + Resources.Control_AutoTune_resBehaviorConfiguration;
            this.PageTitle = this.Caption;
            this.HelpTitle = Resources.Control_AutoTune_resBehaviorConfiguration;
            this.HelpContents = Resources.Control_AutoTune_resBehaviorConfigMessage;
            this.lcgConfiguration.Text = Resources.Control_AutoTune_resTuneConfigCaption;
            this.lcgFinishCriteria.Text = Resources.Control_AutoTune_resFinishCriteria;
            this.lcgInstructionGenerator.Text = Resources.Control_AutoTune_resMotionProfiler;
            this.lblMessage.Text = Resources.Control_AutoTune_resBehaviorConfigMessage;

            // The three groups get identical tooltip setup, each using its own caption resource as
            // both tooltip text and title.
            this.lcgConfiguration.OptionsToolTip.EnableIconToolTip = true;
            this.lcgConfiguration.OptionsToolTip.IconToolTipIconType = ToolTipIconType.Information;
            this.lcgConfiguration.OptionsToolTip.ToolTip = Resources.Control_AutoTune_resTuneConfigCaption;
            this.lcgConfiguration.OptionsToolTip.ToolTipIconType = ToolTipIconType.Information;
            this.lcgConfiguration.OptionsToolTip.ToolTipTitle = Resources.Control_AutoTune_resTuneConfigCaption;
            this.lcgInstructionGenerator.OptionsToolTip.EnableIconToolTip = true;
            this.lcgInstructionGenerator.OptionsToolTip.IconToolTipIconType = ToolTipIconType.Information;
            this.lcgInstructionGenerator.OptionsToolTip.ToolTip = Resources.Control_AutoTune_resMotionProfiler;
            this.lcgInstructionGenerator.OptionsToolTip.ToolTipIconType = ToolTipIconType.Information;
            this.lcgInstructionGenerator.OptionsToolTip.ToolTipTitle = Resources.Control_AutoTune_resMotionProfiler;
            this.lcgFinishCriteria.OptionsToolTip.EnableIconToolTip = true;
            this.lcgFinishCriteria.OptionsToolTip.IconToolTipIconType = ToolTipIconType.Information;
            this.lcgFinishCriteria.OptionsToolTip.ToolTip = Resources.Control_AutoTune_resFinishCriteria;
            this.lcgFinishCriteria.OptionsToolTip.ToolTipIconType = ToolTipIconType.Information;
            this.lcgFinishCriteria.OptionsToolTip.ToolTipTitle = Resources.Control_AutoTune_resFinishCriteria;

            // Guarded because the constructor calls this method before a parent container exists.
            if (this.ParentContainer != null)
            {
                this.jogMotionProfile.Language = this.ParentContainer.Language;
            }
        }

        /// <summary>
        /// This method updates changes in parameters while running tuning
        /// </summary>
        /// <param name="pars">Collection of parameters chaned</param>
        protected override void UpdateParameterChanged(System.Collections.Generic.ICollection<ICAParameter> pars)
        {
            base.UpdateParameterChanged(pars);

            // Only the position window is refreshed during tuning. pars must not be null, because
            // Enumerable.Any throws ArgumentNullException for a null source.
            var positionWindowChanged = pars.Any(parameter => parameter.Roles.Contains(PositionWindowRole));

            // Both checks are needed. A changed parameter may carry the role while this page found
            // no such parameter, and then positionWindow stays null.
            if (positionWindowChanged && this.positionWindow != null)
            {
                // Minimum and maximum are written before the value, so the editor already holds
                // the parameter's current range when the new value arrives. A double-to-decimal
                // cast throws OverflowException for NaN, infinity or values beyond decimal's
                // range.
                this.spinWindow.Properties.MinValue = (decimal)this.positionWindow.Minimum;
                this.spinWindow.Properties.MaxValue = (decimal)this.positionWindow.Maximum;
                this.spinWindow.Value = (decimal)this.positionWindow.CurrentValue;
            }
        }

        /// <summary>
        /// Event handler for LblOvershoot Click
        /// </summary>
        /// <param name="sender">the event sender</param>
        /// <param name="e">the event data</param>
        private void LblOvershoot_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Each link handler passes its parameter field straight to the help dialog, even when
            // that field stayed null because the device lacked the parameter.
            Utilities.ShowParameterDialogHelp(this.overshootLevel, false, this);
        }

        /// <summary>
        /// Event handler for LblStabilizationTime Click
        /// </summary>
        /// <param name="sender">the event sender</param>
        /// <param name="e">the event data</param>
        private void LblStabilizationTime_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Utilities.ShowParameterDialogHelp(this.stabilizationTime, false, this);
        }

        /// <summary>
        /// Event handler for LblTUNE02 Click
        /// </summary>
        /// <param name="sender">the event sender</param>
        /// <param name="e">the event data</param>
        private void LblTUNE02_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Utilities.ShowParameterDialogHelp(this.tune02Param, false, this);
        }

        /// <summary>
        /// Event handler for LblTUNE03 Click
        /// </summary>
        /// <param name="sender">the event sender</param>
        /// <param name="e">the event data</param>
        private void LblTUNE03_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Utilities.ShowParameterDialogHelp(this.tune03Param, false, this);
        }

        /// <summary>
        /// Event handler for LblVibration Click
        /// </summary>
        /// <param name="sender">the event sender</param>
        /// <param name="e">the event data</param>
        private void LblVibration_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Utilities.ShowParameterDialogHelp(this.vibrationLevel, false, this);
        }

        /// <summary>
        /// Event handler for LblWindow Click
        /// </summary>
        /// <param name="sender">the event sender</param>
        /// <param name="e">the event data</param>
        private void lblWindow_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens help for the parameter found by PositionWindowRole, not for a fixed key.
            Utilities.ShowParameterDialogHelp(this.positionWindow, false, this);
        }

        /// <summary>
        /// Load the controls
        /// </summary>
        private void LoadControls()
        {
            // Each of the six blocks runs on its own and is skipped when its parameter is null. A
            // skipped block leaves that row with the designer text and a value of 0.
            if (this.tune02Param != null)
            {
                this.lblTUNE02.Text = this.tune02Param.ShortDescription;
                // The unit label is the formatted range, then a space, then the parameter's unit.
                this.lblTune02Unit.Text = Utilities.GetFormattedRange(this.tune02Param) + " " + this.tune02Param.Unit;
                this.TUNE02Val.Properties.MinValue = (decimal)this.tune02Param.Minimum;
                this.TUNE02Val.Properties.MaxValue = (decimal)this.tune02Param.Maximum;
                this.TUNE02Val.Value = (decimal)this.tune02Param.CurrentValue;
            }

            if (this.tune03Param != null)
            {
                this.lblTUNE03.Text = this.tune03Param.ShortDescription;
                this.lblTune03Unit.Text = Utilities.GetFormattedRange(this.tune03Param) + " " + this.tune03Param.Unit;
                this.TUNE03Val.Properties.MinValue = (decimal)this.tune03Param.Minimum;
                this.TUNE03Val.Properties.MaxValue = (decimal)this.tune03Param.Maximum;
                this.TUNE03Val.Value = (decimal)this.tune03Param.CurrentValue;
            }

            if (this.stabilizationTime != null)
            {
                this.lblStabilizationTime.Text = this.stabilizationTime.ShortDescription;
                this.lblStabilizationTimeUnit.Text = Utilities.GetFormattedRange(this.stabilizationTime) + " " + this.stabilizationTime.Unit;
                this.spinStabilizationTime.Properties.MinValue = (decimal)this.stabilizationTime.Minimum;
                this.spinStabilizationTime.Properties.MaxValue = (decimal)this.stabilizationTime.Maximum;
                this.spinStabilizationTime.Value = (decimal)this.stabilizationTime.CurrentValue;
            }

            if (this.overshootLevel != null)
            {
                this.lblOvershoot.Text = this.overshootLevel.ShortDescription;
                this.lblOvershootUnit.Text = Utilities.GetFormattedRange(this.overshootLevel) + " " + this.overshootLevel.Unit;
                this.spinOvershoot.Properties.MinValue = (decimal)this.overshootLevel.Minimum;
                this.spinOvershoot.Properties.MaxValue = (decimal)this.overshootLevel.Maximum;
                this.spinOvershoot.Value = (decimal)this.overshootLevel.CurrentValue;
            }

            if (this.vibrationLevel != null)
            {
                this.lblVibration.Text = this.vibrationLevel.ShortDescription;
                this.lblVibrationUnit.Text = Utilities.GetFormattedRange(this.vibrationLevel) + " " + this.vibrationLevel.Unit;
                this.spinVibration.Properties.MinValue = (decimal)this.vibrationLevel.Minimum;
                this.spinVibration.Properties.MaxValue = (decimal)this.vibrationLevel.Maximum;
                this.spinVibration.Value = (decimal)this.vibrationLevel.CurrentValue;
            }

            // Fills the same editor that UpdateParameterChanged refreshes during tuning, so both
            // places set range and value in the same order.
            if (this.positionWindow != null)
            {
                this.lblWindow.Text = this.positionWindow.ShortDescription;
                this.lblWindowUnit.Text = Utilities.GetFormattedRange(this.positionWindow) + " " + this.positionWindow.Unit;
                this.spinWindow.Properties.MinValue = (decimal)this.positionWindow.Minimum;
                this.spinWindow.Properties.MaxValue = (decimal)this.positionWindow.Maximum;
                this.spinWindow.Value = (decimal)this.positionWindow.CurrentValue;
            }
        }

        /// <summary>
        /// Loads the navigation buttons
        /// </summary>
        private void LoadNavigationButtons()
        {
            // Back goes to the tuning configuration page and Next goes to the simple monitoring
            // page, named by their page keys.
            this.BackButton = new NavButton("PageName.TuningConfiguration");
            this.NextButton = new NavButton("PageName.TuningMonitoringSimple");
        }

        /// <summary>
        /// Load parameters
        /// </summary>
        private void LoadParameters()
        {
            // Set before any lookup, and cleared only at the end. LoadControls runs inside this
            // window.
            this.initializing = true;

            if (this.tuneManager != null)
            {
                // When Device is null, no lookup runs. The parameter fields keep whatever an
                // earlier call stored, and LoadControls shows those.
                if (this.tuneManager.Device != null)
                {
                    // TUNE02 : Response Setting / tune_tuning_response_setting / 0002
                    this.tuneManager.Device.Parameters.TryGetValue("TUNE02", out this.tune02Param);

                    // TUNE03 : Friction Compensation / tune_friction_compensation / 0003
                    this.tuneManager.Device.Parameters.TryGetValue("TUNE03", out this.tune03Param);

                    // TUNE04 : AUTO Oscillation / tune_auto_oscillation_sw / 0170
                    this.tuneManager.Device.Parameters.TryGetValue("TUNE04", out this.autoOscillation);

                    // TUNE05 : AUTO Oscillation Level / tune_auto_oscillation_level / 0171
                    this.tuneManager.Device.Parameters.TryGetValue("TUNE05", out this.autoOscillationLevel);

                    // TUNE06 : Allowable Overshoot / tune_allwd_overshoot / 0172
                    this.tuneManager.Device.Parameters.TryGetValue("TUNE06", out this.overshootLevel);

                    // TUNE07 : Positioning Vibration Target / tune_allwd_vibration / 0173
                    this.tuneManager.Device.Parameters.TryGetValue("TUNE07", out this.vibrationLevel);

                    // TUNE08 : Stabilization Wait / tune_settling_time / 0174
                    this.tuneManager.Device.Parameters.TryGetValue("TUNE08", out this.stabilizationTime);

                    // FirstOrDefault returns the first parameter that carries the role, or null
                    // when none does.
                    this.positionWindow = this.tuneManager.Device.ParameterManager.FindParametersByRole(PositionWindowRole).FirstOrDefault();

                    // AutoTune remember the last position, it is better to set a valid motion profiler state in this page
                    ICAParameter motionSelection;
                    // Each of the two keys is written only when the device has it. A device with
                    // only one of them gets only that one set to 1.
                    if (this.tuneManager.Device.Parameters.TryGetValue("0001", out motionSelection))
                    {
                        Utilities.ChangeParameterValue(this.tuneManager, motionSelection, 1);
                    }

                    if (this.tuneManager.Device.Parameters.TryGetValue("0002", out motionSelection))
                    {
                        Utilities.ChangeParameterValue(this.tuneManager, motionSelection, 1);
                    }
                }

                // Runs whenever a manager exists, even when Device is null, and fills the editors
                // from the current fields.
                this.LoadControls();
            }

            // Cleared after loading, so user edits made after this point are written to the
            // device.
            this.initializing = false;
        }

        /// <summary>
        /// Event handler for SpinOvershoot ValueChanged
        /// </summary>
        /// <param name="sender">The event sender</param>
        /// <param name="e">The event data</param>
        private void SpinOvershoot_ValueChanged(object sender, EventArgs e)
        {
            // No initializing check here, so every change to this editor's value is passed on to
            // the overshoot parameter.
            Utilities.ChangeParameterValue(this.tuneManager, this.overshootLevel, (double)this.spinOvershoot.Value);
        }

        /// <summary>
        /// Event handler for SpinStabilizationTime ValueChanged
        /// </summary>
        /// <param name="sender">The event sender</param>
        /// <param name="e">The event data</param>
        private void SpinStabilizationTime_ValueChanged(object sender, EventArgs e)
        {
            Utilities.ChangeParameterValue(this.tuneManager, this.stabilizationTime, (double)this.spinStabilizationTime.Value);
        }

        /// <summary>
        /// Event handler for SpinVibration ValueChanged
        /// </summary>
        /// <param name="sender">The event sender</param>
        /// <param name="e">The event data</param>
        private void SpinVibration_ValueChanged(object sender, EventArgs e)
        {
            // One editor drives two parameters. Example: entering 5 writes 5 to both the TUNE07
            // and TUNE05 parameters, in that order.
            Utilities.ChangeParameterValue(this.tuneManager, this.vibrationLevel, (double)this.spinVibration.Value);
            Utilities.ChangeParameterValue(this.tuneManager, this.autoOscillationLevel, (double)this.spinVibration.Value);
        }

        /// <summary>
        /// Event handler for SpinWindow ValueChanged
        /// </summary>
        /// <param name="sender">The event sender</param>
        /// <param name="e">The event data</param>
        private void spinWindow_ValueChanged(object sender, EventArgs e)
        {
            // The value written here can be overwritten by UpdateParameterChanged when the device
            // reports a new position window during tuning.
            Utilities.ChangeParameterValue(this.tuneManager, this.positionWindow, (double)this.spinWindow.Value);
        }

        /// <summary>
        /// Event handler for TUNE02Val ValueChanged
        /// </summary>
        /// <param name="sender">The event sender</param>
        /// <param name="e">The event data</param>
        private void TUNE02Val_ValueChanged(object sender, EventArgs e)
        {
            // Skips the write while LoadParameters is filling the editor. Without this check,
            // loading would echo the device's value back to it.
            if (this.initializing)
            {
                return;
            }

            // The decimal value is converted to double, because that is the type the parameter
            // write takes.
            Utilities.ChangeParameterValue(this.tuneManager, this.tune02Param, (double)this.TUNE02Val.Value);
        }

        /// <summary>
        /// Event handler for TUNE03Val ValueChanged
        /// </summary>
        /// <param name="sender">The event sender</param>
        /// <param name="e">The event data</param>
        private void TUNE03Val_ValueChanged(object sender, EventArgs e)
        {
            // Same guard as TUNE02Val, for the same reason.
            if (this.initializing)
            {
                return;
            }

            Utilities.ChangeParameterValue(this.tuneManager, this.tune03Param, (double)this.TUNE03Val.Value);
        }

        /// <summary>
        /// Event handler for tuneManager StateChanged
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">Optional arguments for the event</param>
        private void TuneManager_StateChanged(object sender, StateChangedEventArgs e)
        {
            // A null event is ignored, which keeps the switch below from reading e.State.
            if (e == null)
            {
                return;
            }

            // The manager may raise this event on a worker thread. Invoke re-enters this handler
            // on the UI thread and blocks the caller until it finishes.
            if (this.InvokeRequired)
            {
                this.Invoke(new StateChangedDelegate(this.TuneManager_StateChanged), new object[] { sender, e });
            }
            else
            {
                // Standby and Finish enable the TUNE02 and TUNE03 editors, and Tuning disables
                // them. Any other state leaves their enabled state as it was.
                switch (e.State)
                {
                    case StateType.Standby:
                    case StateType.Finish:
                        this.TUNE02Val.Enabled = true;
                        this.TUNE03Val.Enabled = true;
                        break;
                    case StateType.Tuning:
                        this.TUNE02Val.Enabled = false;
                        this.TUNE03Val.Enabled = false;
                        break;
                    default:
                        return;
                }
            }
        }

        /// <summary>
        /// Event handler for SelectedMotionControlChanged Event
        /// </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Event parameters</param>
        private void JogMotionProfileSelectedMotionControlChanged(object sender, EventArgs e)
        {
            // Keeps the parent's flag in step with the profile whenever the user changes the
            // motion selection. It does nothing when the page has no parent container.
            if (this.ParentContainer != null)
            {
                this.ParentContainer.IsExternalMotionController = this.jogMotionProfile.IsExternalMotionControl;
            }
        }

        /// <summary>
        /// Creates and lays out the controls of the page
        /// </summary>
        private void InitializeComponent()
        {
            this.lcMain = new DevExpress.XtraLayout.LayoutControl();
            this.lblWindowUnit = new DevExpress.XtraEditors.LabelControl();
            this.spinWindow = new DevExpress.XtraEditors.SpinEdit();
            this.lblWindow = new System.Windows.Forms.LinkLabel();
            this.jogMotionProfile = new Omron.Controls.Jog.JogMotionProfile();
            this.lblMessage = new DevExpress.XtraEditors.LabelControl();
            this.lblVibrationUnit = new DevExpress.XtraEditors.LabelControl();
            this.lblVibration = new System.Windows.Forms.LinkLabel();
            this.spinVibration = new DevExpress.XtraEditors.SpinEdit();
            this.lblOvershootUnit = new DevExpress.XtraEditors.LabelControl();
            this.spinOvershoot = new DevExpress.XtraEditors.SpinEdit();
            this.lblOvershoot = new System.Windows.Forms.LinkLabel();
            this.lblStabilizationTimeUnit = new DevExpress.XtraEditors.LabelControl();
            this.spinStabilizationTime = new DevExpress.XtraEditors.SpinEdit();
            this.lblStabilizationTime = new System.Windows.Forms.LinkLabel();
            this.TUNE02Val = new DevExpress.XtraEditors.SpinEdit();
            this.lblTune03Unit = new DevExpress.XtraEditors.LabelControl();
            this.TUNE03Val = new DevExpress.XtraEditors.SpinEdit();
            this.lblTune02Unit = new DevExpress.XtraEditors.LabelControl();
            this.lblTUNE02 = new System.Windows.Forms.LinkLabel();
            this.lblTUNE03 = new System.Windows.Forms.LinkLabel();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcgConfiguration = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcgFinishCriteria = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem26 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem27 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem28 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem25 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem24 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem23 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem20 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem21 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem22 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lcgInstructionGenerator = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem29 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcgConfig = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)this.lcMain).BeginInit();
            this.lcMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.spinWindow.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.spinVibration.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.spinOvershoot.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.spinStabilizationTime.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.TUNE02Val.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.TUNE03Val.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.layoutControlGroup1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.lcgConfiguration).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.layoutControlItem7).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.layoutControlItem8).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.layoutControlItem6).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.layoutControlItem3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.layoutControlItem5).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.layoutControlItem4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.lcgFinishCriteria).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.layoutControlItem26).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.layoutControlItem27).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.layoutControlItem28).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.layoutControlItem25).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.layoutControlItem24).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.layoutControlItem23).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.layoutControlItem20).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.layoutControlItem21).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.layoutControlItem22).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.layoutControlItem1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.layoutControlItem11).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.layoutControlItem12).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.emptySpaceItem3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.lcgInstructionGenerator).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.layoutControlItem9).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.layoutControlItem29).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.lcgConfig).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.layoutControlItem2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.layoutControlItem10).BeginInit();
            this.SuspendLayout();

            // TitlePanel
            this.TitlePanel.Size = new System.Drawing.Size(783, 20);

            // ContentPanel
            this.ContentPanel.Controls.Add(this.lcMain);
            this.ContentPanel.Location = new System.Drawing.Point(0, 0);
            this.ContentPanel.Size = new System.Drawing.Size(783, 543);

            // lcMain
            this.lcMain.AllowCustomizationMenu = false;
            this.lcMain.Controls.Add(this.lblWindowUnit);
            this.lcMain.Controls.Add(this.spinWindow);
            this.lcMain.Controls.Add(this.lblWindow);
            this.lcMain.Controls.Add(this.jogMotionProfile);
            this.lcMain.Controls.Add(this.lblMessage);
            this.lcMain.Controls.Add(this.lblVibrationUnit);
            this.lcMain.Controls.Add(this.lblVibration);
            this.lcMain.Controls.Add(this.spinVibration);
            this.lcMain.Controls.Add(this.lblOvershootUnit);
            this.lcMain.Controls.Add(this.spinOvershoot);
            this.lcMain.Controls.Add(this.lblOvershoot);
            this.lcMain.Controls.Add(this.lblStabilizationTimeUnit);
            this.lcMain.Controls.Add(this.spinStabilizationTime);
            this.lcMain.Controls.Add(this.lblStabilizationTime);
            this.lcMain.Controls.Add(this.TUNE02Val);
            this.lcMain.Controls.Add(this.lblTune03Unit);
            this.lcMain.Controls.Add(this.TUNE03Val);
            this.lcMain.Controls.Add(this.lblTune02Unit);
            this.lcMain.Controls.Add(this.lblTUNE02);
            this.lcMain.Controls.Add(this.lblTUNE03);
            this.lcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lcMain.Location = new System.Drawing.Point(2, 2);
            this.lcMain.Name = "lcMain";
            this.lcMain.Root = this.layoutControlGroup1;
            this.lcMain.Size = new System.Drawing.Size(790, 539);
            this.lcMain.TabIndex = 0;
            this.lcMain.Text = "layoutControl1";

            // lblWindowUnit
            this.lblWindowUnit.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblWindowUnit.Location = new System.Drawing.Point(475, 496);
            this.lblWindowUnit.Name = "lblWindowUnit";
            this.lblWindowUnit.Size = new System.Drawing.Size(306, 13);
            this.lblWindowUnit.StyleController = this.lcMain;
            this.lblWindowUnit.TabIndex = 24;
            this.lblWindowUnit.Text = "label2";

            // spinWindow
            this.spinWindow.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.spinWindow.Location = new System.Drawing.Point(306, 496);
            this.spinWindow.Name = "spinWindow";
            this.spinWindow.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            this.spinWindow.Properties.Mask.EditMask = "f0";
            this.spinWindow.Size = new System.Drawing.Size(159, 20);
            this.spinWindow.StyleController = this.lcMain;
            this.spinWindow.TabIndex = 23;
            this.spinWindow.ValueChanged += new System.EventHandler(this.spinWindow_ValueChanged);

            // lblWindow
            this.lblWindow.Location = new System.Drawing.Point(9, 496);
            this.lblWindow.Name = "lblWindow";
            this.lblWindow.Size = new System.Drawing.Size(287, 20);
            this.lblWindow.TabIndex = 22;
            this.lblWindow.TabStop = true;
            this.lblWindow.Text = "Position Window";
            this.lblWindow.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblWindow_LinkClicked);
            this.lblWindow.BackColor = System.Drawing.Color.Transparent;

            // jogMotionProfile
            this.jogMotionProfile.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.jogMotionProfile.IsExternalMotionControl = false;
            this.jogMotionProfile.JogButtonsVisible = false;
            this.jogMotionProfile.JogConfigurationVisible = true;
            this.jogMotionProfile.Language = 0;
            this.jogMotionProfile.Location = new System.Drawing.Point(9, 154);
            this.jogMotionProfile.MinimumSize = new System.Drawing.Size(0, 215);
            this.jogMotionProfile.MotionSelectionVisible = true;
            this.jogMotionProfile.Name = "jogMotionProfile";
            this.jogMotionProfile.ParentApplication = default(ApplicationType);
            this.jogMotionProfile.Size = new System.Drawing.Size(772, 215);
            this.jogMotionProfile.TabIndex = 21;
            this.jogMotionProfile.TuneSelectionVisible = true;

            // lblMessage
            this.lblMessage.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblMessage.Location = new System.Drawing.Point(5, 5);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Padding = new System.Windows.Forms.Padding(10, 2, 2, 15);
            this.lblMessage.Size = new System.Drawing.Size(780, 30);
            this.lblMessage.StyleController = this.lcMain;
            this.lblMessage.TabIndex = 20;
            this.lblMessage.Text = "labelControl1";

            // lblVibrationUnit
            this.lblVibrationUnit.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblVibrationUnit.Location = new System.Drawing.Point(475, 466);
            this.lblVibrationUnit.Name = "lblVibrationUnit";
            this.lblVibrationUnit.Size = new System.Drawing.Size(306, 13);
            this.lblVibrationUnit.StyleController = this.lcMain;
            this.lblVibrationUnit.TabIndex = 2;
            this.lblVibrationUnit.Text = "label2";

            // lblVibration
            this.lblVibration.Location = new System.Drawing.Point(9, 466);
            this.lblVibration.Name = "lblVibration";
            this.lblVibration.Size = new System.Drawing.Size(287, 20);
            this.lblVibration.TabIndex = 3;
            this.lblVibration.TabStop = true;
            this.lblVibration.Text = "Vibration level";
            this.lblVibration.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LblVibration_LinkClicked);
            this.lblVibration.BackColor = System.Drawing.Color.Transparent;

            // spinVibration
            this.spinVibration.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.spinVibration.Location = new System.Drawing.Point(306, 466);
            this.spinVibration.Name = "spinVibration";
            this.spinVibration.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            this.spinVibration.Properties.Mask.EditMask = "f0";
            this.spinVibration.Size = new System.Drawing.Size(159, 20);
            this.spinVibration.StyleController = this.lcMain;
            this.spinVibration.TabIndex = 1;
            this.spinVibration.ValueChanged += new System.EventHandler(this.SpinVibration_ValueChanged);

            // lblOvershootUnit
            this.lblOvershootUnit.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblOvershootUnit.Location = new System.Drawing.Point(475, 436);
            this.lblOvershootUnit.Name = "lblOvershootUnit";
            this.lblOvershootUnit.Size = new System.Drawing.Size(306, 13);
            this.lblOvershootUnit.StyleController = this.lcMain;
            this.lblOvershootUnit.TabIndex = 3;
            this.lblOvershootUnit.Text = "label5";

            // spinOvershoot
            this.spinOvershoot.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.spinOvershoot.Location = new System.Drawing.Point(306, 436);
            this.spinOvershoot.Name = "spinOvershoot";
            this.spinOvershoot.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            this.spinOvershoot.Properties.Mask.EditMask = "f0";
            this.spinOvershoot.Size = new System.Drawing.Size(159, 20);
            this.spinOvershoot.StyleController = this.lcMain;
            this.spinOvershoot.TabIndex = 3;
            this.spinOvershoot.ValueChanged += new System.EventHandler(this.SpinOvershoot_ValueChanged);

            // lblOvershoot
            this.lblOvershoot.Location = new System.Drawing.Point(9, 436);
            this.lblOvershoot.Name = "lblOvershoot";
            this.lblOvershoot.Size = new System.Drawing.Size(287, 20);
            this.lblOvershoot.TabIndex = 3;
            this.lblOvershoot.TabStop = true;
            this.lblOvershoot.Text = "Overshoot level";
            this.lblOvershoot.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LblOvershoot_LinkClicked);
            this.lblOvershoot.BackColor = System.Drawing.Color.Transparent;

            // lblStabilizationTimeUnit
            this.lblStabilizationTimeUnit.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblStabilizationTimeUnit.Location = new System.Drawing.Point(475, 406);
            this.lblStabilizationTimeUnit.Name = "lblStabilizationTimeUnit";
            this.lblStabilizationTimeUnit.Size = new System.Drawing.Size(306, 13);
            this.lblStabilizationTimeUnit.StyleController = this.lcMain;
            this.lblStabilizationTimeUnit.TabIndex = 3;
            this.lblStabilizationTimeUnit.Text = "label3";

            // spinStabilizationTime
            this.spinStabilizationTime.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.spinStabilizationTime.Location = new System.Drawing.Point(306, 406);
            this.spinStabilizationTime.Name = "spinStabilizationTime";
            this.spinStabilizationTime.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            this.spinStabilizationTime.Properties.Mask.EditMask = "f0";
            this.spinStabilizationTime.Size = new System.Drawing.Size(159, 20);
            this.spinStabilizationTime.StyleController = this.lcMain;
            this.spinStabilizationTime.TabIndex = 19;
            this.spinStabilizationTime.ValueChanged += new System.EventHandler(this.SpinStabilizationTime_ValueChanged);

            // lblStabilizationTime
            this.lblStabilizationTime.Location = new System.Drawing.Point(9, 406);
            this.lblStabilizationTime.Name = "lblStabilizationTime";
            this.lblStabilizationTime.Size = new System.Drawing.Size(287, 20);
            this.lblStabilizationTime.TabIndex = 18;
            this.lblStabilizationTime.TabStop = true;
            this.lblStabilizationTime.Text = "Stabilization time";
            this.lblStabilizationTime.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LblStabilizationTime_LinkClicked);
            this.lblStabilizationTime.BackColor = System.Drawing.Color.Transparent;

            // TUNE02Val
            this.TUNE02Val.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.TUNE02Val.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.TUNE02Val.Location = new System.Drawing.Point(312, 67);
            this.TUNE02Val.Name = "TUNE02Val";
            this.TUNE02Val.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            this.TUNE02Val.Properties.Mask.EditMask = "f0";
            this.TUNE02Val.Size = new System.Drawing.Size(147, 20);
            this.TUNE02Val.StyleController = this.lcMain;
            this.TUNE02Val.TabIndex = 4;
            this.TUNE02Val.ValueChanged += new System.EventHandler(this.TUNE02Val_ValueChanged);

            // lblTune03Unit
            this.lblTune03Unit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblTune03Unit.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblTune03Unit.Location = new System.Drawing.Point(469, 97);
            this.lblTune03Unit.Name = "lblTune03Unit";
            this.lblTune03Unit.Size = new System.Drawing.Size(312, 13);
            this.lblTune03Unit.StyleController = this.lcMain;
            this.lblTune03Unit.TabIndex = 10;
            this.lblTune03Unit.Text = "Units";

            // TUNE03Val
            this.TUNE03Val.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.TUNE03Val.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.TUNE03Val.Location = new System.Drawing.Point(312, 97);
            this.TUNE03Val.Name = "TUNE03Val";
            this.TUNE03Val.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            this.TUNE03Val.Properties.Mask.EditMask = "f0";
            this.TUNE03Val.Size = new System.Drawing.Size(147, 20);
            this.TUNE03Val.StyleController = this.lcMain;
            this.TUNE03Val.TabIndex = 10;
            this.TUNE03Val.ValueChanged += new System.EventHandler(this.TUNE03Val_ValueChanged);

            // lblTune02Unit
            this.lblTune02Unit.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblTune02Unit.Location = new System.Drawing.Point(469, 67);
            this.lblTune02Unit.Name = "lblTune02Unit";
            this.lblTune02Unit.Size = new System.Drawing.Size(312, 13);
            this.lblTune02Unit.StyleController = this.lcMain;
            this.lblTune02Unit.TabIndex = 8;
            this.lblTune02Unit.Text = "Units";

            // lblTUNE02
            this.lblTUNE02.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblTUNE02.Location = new System.Drawing.Point(9, 67);
            this.lblTUNE02.Name = "lblTUNE02";
            this.lblTUNE02.Size = new System.Drawing.Size(293, 20);
            this.lblTUNE02.TabIndex = 10;
            this.lblTUNE02.TabStop = true;
            this.lblTUNE02.Text = "linkLabel1";
            this.lblTUNE02.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LblTUNE02_LinkClicked);
            this.lblTUNE02.BackColor = System.Drawing.Color.Transparent;

            // lblTUNE03
            this.lblTUNE03.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblTUNE03.Location = new System.Drawing.Point(9, 97);
            this.lblTUNE03.Name = "lblTUNE03";
            this.lblTUNE03.Size = new System.Drawing.Size(293, 20);
            this.lblTUNE03.TabIndex = 11;
            this.lblTUNE03.TabStop = true;
            this.lblTUNE03.Text = "linkLabel1 ";
            this.lblTUNE03.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LblTUNE03_LinkClicked);
            this.lblTUNE03.BackColor = System.Drawing.Color.Transparent;

            // layoutControlGroup1
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[]
            {
                this.lcgConfiguration,
                this.lcgFinishCriteria,
                this.emptySpaceItem3,
                this.lcgInstructionGenerator,
                this.layoutControlItem29
            });
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup1.Size = new System.Drawing.Size(790, 539);
            this.layoutControlGroup1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;

            // lcgConfiguration
            this.lcgConfiguration.CustomizationFormText = "Tuning configuration";
            this.lcgConfiguration.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[]
            {
                this.layoutControlItem7,
                this.layoutControlItem8,
                this.layoutControlItem6,
                this.layoutControlItem3,
                this.layoutControlItem5,
                this.layoutControlItem4
            });
            this.lcgConfiguration.Location = new System.Drawing.Point(0, 40);
            this.lcgConfiguration.Name = "lcgConfiguration";
            this.lcgConfiguration.OptionsItemText.TextToControlDistance = 5;
            this.lcgConfiguration.Size = new System.Drawing.Size(790, 87);
            this.lcgConfiguration.Text = "Tuning configuration";

            // layoutControlItem7
            this.layoutControlItem7.Control = this.lblTune03Unit;
            this.layoutControlItem7.CustomizationFormText = "layoutControlItem7";
            this.layoutControlItem7.Location = new System.Drawing.Point(460, 30);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(322, 30);
            this.layoutControlItem7.Text = "layoutControlItem7";
            this.layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem7.TextToControlDistance = 0;
            this.layoutControlItem7.TextVisible = false;

            // layoutControlItem8
            this.layoutControlItem8.Control = this.TUNE03Val;
            this.layoutControlItem8.CustomizationFormText = "layoutControlItem8";
            this.layoutControlItem8.Location = new System.Drawing.Point(303, 30);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Size = new System.Drawing.Size(157, 30);
            this.layoutControlItem8.Text = "layoutControlItem8";
            this.layoutControlItem8.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem8.TextToControlDistance = 0;
            this.layoutControlItem8.TextVisible = false;

            // layoutControlItem6
            this.layoutControlItem6.Control = this.lblTUNE03;
            this.layoutControlItem6.CustomizationFormText = "layoutControlItem6";
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 30);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(303, 30);
            this.layoutControlItem6.Text = "layoutControlItem6";
            this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem6.TextToControlDistance = 0;
            this.layoutControlItem6.TextVisible = false;

            // layoutControlItem3
            this.layoutControlItem3.Control = this.lblTUNE02;
            this.layoutControlItem3.CustomizationFormText = "layoutControlItem3";
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(303, 30);
            this.layoutControlItem3.Text = "layoutControlItem3";
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextToControlDistance = 0;
            this.layoutControlItem3.TextVisible = false;

            // layoutControlItem5
            this.layoutControlItem5.Control = this.TUNE02Val;
            this.layoutControlItem5.CustomizationFormText = "layoutControlItem5";
            this.layoutControlItem5.Location = new System.Drawing.Point(303, 0);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(157, 30);
            this.layoutControlItem5.Text = "layoutControlItem5";
            this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextToControlDistance = 0;
            this.layoutControlItem5.TextVisible = false;

            // layoutControlItem4
            this.layoutControlItem4.Control = this.lblTune02Unit;
            this.layoutControlItem4.CustomizationFormText = "layoutControlItem4";
            this.layoutControlItem4.Location = new System.Drawing.Point(460, 0);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(322, 30);
            this.layoutControlItem4.Text = "layoutControlItem4";
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextToControlDistance = 0;
            this.layoutControlItem4.TextVisible = false;

            // lcgFinishCriteria
            this.lcgFinishCriteria.CustomizationFormText = "Criteria of finishing auto tune";
            this.lcgFinishCriteria.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[]
            {
                this.layoutControlItem26,
                this.layoutControlItem27,
                this.layoutControlItem28,
                this.layoutControlItem25,
                this.layoutControlItem24,
                this.layoutControlItem23,
                this.layoutControlItem20,
                this.layoutControlItem21,
                this.layoutControlItem22,
                this.layoutControlItem1,
                this.layoutControlItem11,
                this.layoutControlItem12
            });
            this.lcgFinishCriteria.Location = new System.Drawing.Point(0, 379);
            this.lcgFinishCriteria.Name = "lcgFinishCriteria";
            this.lcgFinishCriteria.OptionsItemText.TextToControlDistance = 5;
            this.lcgFinishCriteria.Size = new System.Drawing.Size(790, 147);
            this.lcgFinishCriteria.Text = "Criteria of finishing auto tune";

            // layoutControlItem26
            this.layoutControlItem26.Control = this.lblVibration;
            this.layoutControlItem26.CustomizationFormText = "layoutControlItem26";
            this.layoutControlItem26.Location = new System.Drawing.Point(0, 60);
            this.layoutControlItem26.Name = "layoutControlItem26";
            this.layoutControlItem26.Size = new System.Drawing.Size(297, 30);
            this.layoutControlItem26.Text = "layoutControlItem26";
            this.layoutControlItem26.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem26.TextToControlDistance = 0;
            this.layoutControlItem26.TextVisible = false;

            // layoutControlItem27
            this.layoutControlItem27.Control = this.spinVibration;
            this.layoutControlItem27.CustomizationFormText = "layoutControlItem27";
            this.layoutControlItem27.Location = new System.Drawing.Point(297, 60);
            this.layoutControlItem27.Name = "layoutControlItem27";
            this.layoutControlItem27.Size = new System.Drawing.Size(169, 30);
            this.layoutControlItem27.Text = "layoutControlItem27";
            this.layoutControlItem27.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem27.TextToControlDistance = 0;
            this.layoutControlItem27.TextVisible = false;

            // layoutControlItem28
            this.layoutControlItem28.Control = this.lblVibrationUnit;
            this.layoutControlItem28.CustomizationFormText = "layoutControlItem28";
            this.layoutControlItem28.Location = new System.Drawing.Point(466, 60);
            this.layoutControlItem28.Name = "layoutControlItem28";
            this.layoutControlItem28.Size = new System.Drawing.Size(316, 30);
            this.layoutControlItem28.Text = "layoutControlItem28";
            this.layoutControlItem28.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem28.TextToControlDistance = 0;
            this.layoutControlItem28.TextVisible = false;

            // layoutControlItem25
            this.layoutControlItem25.Control = this.lblOvershootUnit;
            this.layoutControlItem25.CustomizationFormText = "layoutControlItem25";
            this.layoutControlItem25.Location = new System.Drawing.Point(466, 30);
            this.layoutControlItem25.Name = "layoutControlItem25";
            this.layoutControlItem25.Size = new System.Drawing.Size(316, 30);
            this.layoutControlItem25.Text = "layoutControlItem25";
            this.layoutControlItem25.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem25.TextToControlDistance = 0;
            this.layoutControlItem25.TextVisible = false;

            // layoutControlItem24
            this.layoutControlItem24.Control = this.spinOvershoot;
            this.layoutControlItem24.CustomizationFormText = "layoutControlItem24";
            this.layoutControlItem24.Location = new System.Drawing.Point(297, 30);
            this.layoutControlItem24.Name = "layoutControlItem24";
            this.layoutControlItem24.Size = new System.Drawing.Size(169, 30);
            this.layoutControlItem24.Text = "layoutControlItem24";
            this.layoutControlItem24.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem24.TextToControlDistance = 0;
            this.layoutControlItem24.TextVisible = false;

            // layoutControlItem23
            this.layoutControlItem23.Control = this.lblOvershoot;
            this.layoutControlItem23.CustomizationFormText = "layoutControlItem23";
            this.layoutControlItem23.Location = new System.Drawing.Point(0, 30);
            this.layoutControlItem23.Name = "layoutControlItem23";
            this.layoutControlItem23.Size = new System.Drawing.Size(297, 30);
            this.layoutControlItem23.Text = "layoutControlItem23";
            this.layoutControlItem23.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem23.TextToControlDistance = 0;
            this.layoutControlItem23.TextVisible = false;

            // layoutControlItem20
            this.layoutControlItem20.Control = this.lblStabilizationTime;
            this.layoutControlItem20.CustomizationFormText = "layoutControlItem20";
            this.layoutControlItem20.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem20.Name = "layoutControlItem20";
            this.layoutControlItem20.Size = new System.Drawing.Size(297, 30);
            this.layoutControlItem20.Text = "layoutControlItem20";
            this.layoutControlItem20.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem20.TextToControlDistance = 0;
            this.layoutControlItem20.TextVisible = false;

            // layoutControlItem21
            this.layoutControlItem21.Control = this.spinStabilizationTime;
            this.layoutControlItem21.CustomizationFormText = "layoutControlItem21";
            this.layoutControlItem21.Location = new System.Drawing.Point(297, 0);
            this.layoutControlItem21.Name = "layoutControlItem21";
            this.layoutControlItem21.Size = new System.Drawing.Size(169, 30);
            this.layoutControlItem21.Text = "layoutControlItem21";
            this.layoutControlItem21.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem21.TextToControlDistance = 0;
            this.layoutControlItem21.TextVisible = false;

            // layoutControlItem22
            this.layoutControlItem22.Control = this.lblStabilizationTimeUnit;
            this.layoutControlItem22.CustomizationFormText = "layoutControlItem22";
            this.layoutControlItem22.Location = new System.Drawing.Point(466, 0);
            this.layoutControlItem22.Name = "layoutControlItem22";
            this.layoutControlItem22.Size = new System.Drawing.Size(316, 30);
            this.layoutControlItem22.Text = "layoutControlItem22";
            this.layoutControlItem22.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem22.TextToControlDistance = 0;
            this.layoutControlItem22.TextVisible = false;

            // layoutControlItem1
            this.layoutControlItem1.Control = this.lblWindow;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 90);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(297, 30);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;

            // layoutControlItem11
            this.layoutControlItem11.Control = this.spinWindow;
            this.layoutControlItem11.CustomizationFormText = "layoutControlItem11";
            this.layoutControlItem11.Location = new System.Drawing.Point(297, 90);
            this.layoutControlItem11.Name = "layoutControlItem11";
            this.layoutControlItem11.Size = new System.Drawing.Size(169, 30);
            this.layoutControlItem11.Text = "layoutControlItem11";
            this.layoutControlItem11.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem11.TextToControlDistance = 0;
            this.layoutControlItem11.TextVisible = false;

            // layoutControlItem12
            this.layoutControlItem12.Control = this.lblWindowUnit;
            this.layoutControlItem12.CustomizationFormText = "layoutControlItem12";
            this.layoutControlItem12.Location = new System.Drawing.Point(466, 90);
            this.layoutControlItem12.Name = "layoutControlItem12";
            this.layoutControlItem12.Size = new System.Drawing.Size(316, 30);
            this.layoutControlItem12.Text = "layoutControlItem12";
            this.layoutControlItem12.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem12.TextToControlDistance = 0;
            this.layoutControlItem12.TextVisible = false;

            // emptySpaceItem3
            this.emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
            this.emptySpaceItem3.Location = new System.Drawing.Point(0, 526);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(790, 13);
            this.emptySpaceItem3.Text = "emptySpaceItem3";
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);

            // lcgInstructionGenerator
            this.lcgInstructionGenerator.CustomizationFormText = "lcgInstructionGenerator";
            this.lcgInstructionGenerator.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[]
            {
                this.layoutControlItem9
            });
            this.lcgInstructionGenerator.Location = new System.Drawing.Point(0, 127);
            this.lcgInstructionGenerator.Name = "lcgInstructionGenerator";
            this.lcgInstructionGenerator.OptionsItemText.TextToControlDistance = 5;
            this.lcgInstructionGenerator.OptionsToolTip.IconToolTipIconType = ToolTipIconType.Information;
            this.lcgInstructionGenerator.OptionsToolTip.ToolTip = "Decide who will perform motor movement";
            this.lcgInstructionGenerator.OptionsToolTip.ToolTipIconType = ToolTipIconType.Information;
            this.lcgInstructionGenerator.OptionsToolTip.ToolTipTitle = "Instruction generator";
            this.lcgInstructionGenerator.Size = new System.Drawing.Size(790, 252);
            this.lcgInstructionGenerator.Text = "lcgInstructionGenerator";

            // layoutControlItem9
            this.layoutControlItem9.Control = this.jogMotionProfile;
            this.layoutControlItem9.CustomizationFormText = "layoutControlItem9";
            this.layoutControlItem9.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem9.Name = "layoutControlItem9";
            this.layoutControlItem9.Size = new System.Drawing.Size(782, 225);
            this.layoutControlItem9.Text = "layoutControlItem9";
            this.layoutControlItem9.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem9.TextToControlDistance = 0;
            this.layoutControlItem9.TextVisible = false;

            // layoutControlItem29
            this.layoutControlItem29.Control = this.lblMessage;
            this.layoutControlItem29.CustomizationFormText = "layoutControlItem29";
            this.layoutControlItem29.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem29.Name = "layoutControlItem29";
            this.layoutControlItem29.Size = new System.Drawing.Size(790, 40);
            this.layoutControlItem29.Text = "layoutControlItem29";
            this.layoutControlItem29.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem29.TextToControlDistance = 0;
            this.layoutControlItem29.TextVisible = false;

            // lcgConfig
            this.lcgConfig.CustomizationFormText = "layoutControlGroup4";
            this.lcgConfig.Location = new System.Drawing.Point(0, 0);
            this.lcgConfig.Name = "lcgConfig";
            this.lcgConfig.OptionsItemText.TextToControlDistance = 5;
            this.lcgConfig.Size = new System.Drawing.Size(327, 210);
            this.lcgConfig.Text = "lcgConfig";
            this.lcgConfig.TextVisible = false;

            // layoutControlItem2
            this.layoutControlItem2.Control = this.spinVibration;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem27";
            this.layoutControlItem2.Location = new System.Drawing.Point(297, 60);
            this.layoutControlItem2.Name = "layoutControlItem27";
            this.layoutControlItem2.Size = new System.Drawing.Size(169, 60);
            this.layoutControlItem2.Text = "layoutControlItem27";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;

            // layoutControlItem10
            this.layoutControlItem10.Control = this.spinVibration;
            this.layoutControlItem10.CustomizationFormText = "layoutControlItem27";
            this.layoutControlItem10.Location = new System.Drawing.Point(297, 60);
            this.layoutControlItem10.Name = "layoutControlItem27";
            this.layoutControlItem10.Size = new System.Drawing.Size(169, 60);
            this.layoutControlItem10.Text = "layoutControlItem27";
            this.layoutControlItem10.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem10.TextToControlDistance = 0;
            this.layoutControlItem10.TextVisible = false;

            // BehaviorConfiguration
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "BehaviorConfiguration";
            this.Size = new System.Drawing.Size(794, 564);
            ((System.ComponentModel.ISupportInitialize)this.lcMain).EndInit();
            this.lcMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.spinWindow.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.spinVibration.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.spinOvershoot.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.spinStabilizationTime.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.TUNE02Val.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.TUNE03Val.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.layoutControlGroup1).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.lcgConfiguration).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.layoutControlItem7).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.layoutControlItem8).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.layoutControlItem6).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.layoutControlItem3).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.layoutControlItem5).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.layoutControlItem4).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.lcgFinishCriteria).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.layoutControlItem26).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.layoutControlItem27).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.layoutControlItem28).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.layoutControlItem25).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.layoutControlItem24).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.layoutControlItem23).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.layoutControlItem20).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.layoutControlItem21).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.layoutControlItem22).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.layoutControlItem1).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.layoutControlItem11).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.layoutControlItem12).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.emptySpaceItem3).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.lcgInstructionGenerator).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.layoutControlItem9).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.layoutControlItem29).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.lcgConfig).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.layoutControlItem2).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.layoutControlItem10).EndInit();
            this.ResumeLayout(false);
        }
    }
}
