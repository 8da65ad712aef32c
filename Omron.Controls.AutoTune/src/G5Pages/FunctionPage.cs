/*
 * A single wizard page that serves several tuning functions and the two manual-tuning steps,
 * Inertia and BasicGains. Its Id selects the caption and help strings, the parameter roles loaded
 * into the grid, the Back and Next targets and up to four launch buttons. Initialize stores the
 * manager and loads strings, parameters, navigation and buttons. OnSetActive rebuilds the launch
 * buttons and reloads parameters each time the page is shown, while OnSetHidden and the settings
 * hooks move grid layout between the grid and the registryProps dictionary under a key derived
 * from the Id. SetLaunchButtons fills the launchButtons map, RefreshLaunchButtons applies it to
 * the controls, and a click either activates a page in the parent container or raises an action
 * request.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Omron.Common.DataModel;
using Omron.Common.Resources;
using Omron.Controls.AutoTune.Controls;

namespace Omron.Controls.AutoTune.G5Pages
{
    public partial class FunctionPage : AutoTuneStepPage
    {
        /// <summary>
        /// First parameter with role CONTROL_PAR, refreshed by every LoadParameters call. On the
        /// TwoGains page its current value picks the role suffix, and a change to it triggers a
        /// reload in UpdateParameterChanged.
        /// </summary>
        private ICAParameter parameterPositionControl;
        /// <summary>
        /// Settings shared with the host. OnSettingsLoad merges incoming values into it, Utilities
        /// reads and writes grid layout through it, and OnSettingsSave copies it back out. It stays
        /// null until OnSettingsLoad first runs.
        /// </summary>
        private IDictionary<string, object> registryProps;
        /// <summary>
        /// Set by Initialize. LoadParameters returns early while this, its device or the device's
        /// parameter manager is null.
        /// </summary>
        private ICAAutoTuneManager tuneManager;

        public FunctionPage()
        {
            // Id is still empty when LoadStrings runs here, so no case matches and both Caption
            // and PageTitle end up as "Function Page".
            InitializeComponent();

            Id = string.Empty;
            Caption = "Function Page";
            LoadStrings();

            // All four buttons are registered with null info so that SetLaunchButtons can assign
            // through the indexer and the click handlers can look them up without a missing key. A
            // null value means the slot is hidden.
            launchButtons.Add(btnLaunch1, null);
            launchButtons.Add(btnLaunch2, null);
            launchButtons.Add(btnLaunch3, null);
            launchButtons.Add(btnLaunch4, null);
        }

        /// <summary>
        /// Set by LoadStrings for the seven function Ids only; any other Id leaves the previous
        /// value in place.
        /// </summary>
        public string FunctionHelpHint { get; set; }

        public override void ApplyGridSettings(GridProperty properties)
        {
            base.ApplyGridSettings(properties);
            properties.ApplySettingsToGrid(gridParams);
            // Grid settings may replace editing behaviour, so the parent container hooks up
            // parameter editing on the grid again afterwards.
            if (ParentContainer != null) ParentContainer.InitParamEdit(gridParams);
        }

        /**
         * Initialize the page to use the give AutoTune manager instance.
         *
         * @param autoTuneManager the AutoTune manager instance.
         */
        public override void Initialize(ICAAutoTuneManager autoTuneManager)
        {
            base.Initialize(autoTuneManager);
            // tuneManager must be assigned before LoadParameters below, which does nothing without
            // it.
            tuneManager = autoTuneManager;

            LoadStrings();
            LoadParameters();
            LoadNavigationButtons();

            // On the first call every slot is still null, so all four buttons are hidden until
            // OnSetActive or a caller fills them.
            RefreshLaunchButtons();

            // The grid's online flag follows the device only when one is present; otherwise it
            // keeps its current value, which starts as false.
            if (tuneManager != null && tuneManager.Device != null)
                gridParams.Online = tuneManager.Device.IsOnline;

            if (ParentContainer != null) ParentContainer.InitParamEdit(gridParams);
        }

        public override void OnOnlineChanged(bool online)
        {
            base.OnOnlineChanged(online);
            // Keeps the grid's online state in step with host notifications after Initialize has
            // set its starting value.
            gridParams.Online = online;
        }

        public override void OnSetActive()
        {
            base.OnSetActive();

            // Picks the launch buttons for the current Id. Ids not listed here, such as the
            // function list, keep whatever launchButtons already held. For example, ReduceFE gets
            // data trace, real-time monitor and auto-tune monitor in slots 1 to 3, and slot 4 is
            // hidden because the six-argument overload passes empty strings for it.
            switch (Id)
            {
                case "PageName.Function.ReduceFE":
                    SetLaunchButtons(Resources.Control_AutoTune_resDataTrace, "PageName.DataTrace",
                        Resources.Control_AutoTune_resRealTimeMonitor, "Function.Monitoring",
                        Resources.Control_AutoTune_resAutoTuneMonitor, "PageName.Monitoring");
                    break;
                case "PageName.Function.ReaduceLoadVibration":
                    SetLaunchButtons(Resources.Control_AutoTune_resDataTrace, "PageName.DataTrace",
                        Resources.Control_AutoTune_resAutoTuneMonitor, "PageName.Monitoring");
                    break;
                case "PageName.Function.EliminateResonance":
                    SetLaunchButtons(Resources.Control_AutoTune_resDataTrace, "PageName.DataTrace",
                        Resources.Control_AutoTune_resFFT, "PageName.FFT",
                        Resources.Control_AutoTune_resAutoTuneMonitor, "PageName.Monitoring");
                    break;
                case "PageName.Function.ReduceExternalDisturbance":
                    SetLaunchButtons(Resources.Control_AutoTune_resDataTrace, "PageName.DataTrace",
                        Resources.Control_AutoTune_resRealTimeMonitor, "Function.Monitoring");
                    break;
                case "PageName.Function.FrictionAndGravity":
                    SetLaunchButtons(Resources.Control_AutoTune_resDataTrace, "PageName.DataTrace",
                        Resources.Control_AutoTune_resRealTimeMonitor, "Function.Monitoring",
                        Resources.Control_AutoTune_resAutoTuneMonitor, "PageName.Monitoring");
                    break;
                case "PageName.Function.TwoGains":
                    SetLaunchButtons(Resources.Control_AutoTune_resDataTrace, "PageName.DataTrace",
                        Resources.Control_AutoTune_resRealTimeMonitor, "Function.Monitoring");
                    break;
                case "PageName.Function.PositionCommand":
                    SetLaunchButtons(Resources.Control_AutoTune_resDataTrace, "PageName.DataTrace",
                        Resources.Control_AutoTune_resRealTimeMonitor, "Function.Monitoring",
                        Resources.Control_AutoTune_resAutoTuneMonitor, "PageName.Monitoring");
                    break;
                case "PageName.Inertia":
                case "PageName.BasicGains":
                    SetLaunchButtons(Resources.Control_AutoTune_resDataTrace, "PageName.DataTrace");
                    break;
            }

            // Key suffix for stored grid layout: spaces are removed, then "PageName", so
            // "PageName.Function.TwoGains" becomes ".Function.TwoGains". OnSetHidden,
            // OnSettingsLoad and OnSettingsSave derive it the same way, and all four must match
            // for saved layout to be found again.
            string suffix = Id.Replace(" ", string.Empty);
            suffix = suffix.Replace("PageName", string.Empty);
            Utilities.LoadSettings(suffix, gridParams, registryProps);

            // A page that launched this one may have set its Back and Next through
            // ActivateLaunchButtonRequest. This call resets Next for every Id and resets Back for
            // every Id except the function list.
            LoadNavigationButtons();

            //reload tuning parameters (they have changed maybe values) & put focus on first parameter that is visible
            LoadParameters();
            // Parameters are reloaded on each activation because other pages may have changed
            // their values or, on TwoGains, the selecting CONTROL_PAR value.
            gridParams.FocusParameterFirstVisible();

            // Runs only when the page is attached, since the language comes from the parent
            // container.
            if (ParentContainer != null) Utilities.LoadHtmlFirstTime(ParentContainer.Language, gridParams);

            // Update followed by Refresh forces the grid to repaint with the reloaded parameters
            // and settings straight away.
            gridParams.Update();
            gridParams.Refresh();
        }

        public override void OnSetHidden()
        {
            // Stores the grid's layout under the Id-derived suffix so the next OnSetActive can
            // restore it.
            base.OnSetHidden();

            var suffix = Id.Replace(" ", string.Empty);
            suffix = suffix.Replace("PageName", string.Empty);
            Utilities.SaveSettings(suffix, gridParams, registryProps);
        }

        /// <summary>
        /// The dictionary is created lazily, and incoming keys overwrite existing ones while keys
        /// absent from props are kept. A null props only ensures the dictionary exists before the
        /// grid layout is applied from it.
        /// </summary>
        public override void OnSettingsLoad(IDictionary<string, object> props)
        {
            base.OnSettingsLoad(props);

            if (registryProps == null)
                registryProps = new Dictionary<string, object>();

            if (props != null)
            {
                foreach (var kvp in props)
                    registryProps[kvp.Key] = kvp.Value;
            }

            string suffix = Id.Replace(" ", string.Empty);
            suffix = suffix.Replace("PageName", string.Empty);
            Utilities.LoadSettings(suffix, gridParams, registryProps);
        }

        public override void OnSettingsSave(IDictionary<string, object> props)
        {
            // The grid's state is written into registryProps first, so the copy loop below hands
            // the host the layout as it stands now, overwriting any same-named keys in props.
            base.OnSettingsSave(props);

            var suffix = Id.Replace(" ", string.Empty);
            suffix = suffix.Replace("PageName", string.Empty);
            Utilities.SaveSettings(suffix, gridParams, registryProps);

            if (registryProps != null)
            {
                foreach (var kvp in registryProps)
                    props[kvp.Key] = kvp.Value;
            }
        }

        /// <summary>
        /// These shorter overloads fill the remaining slots with empty strings, which the
        /// eight-argument version treats as "no button".
        /// </summary>
        public void SetLaunchButtons(string buttonText1, string buttonAction1)
        {
            SetLaunchButtons(buttonText1, buttonAction1, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, String.Empty);
        }

        public void SetLaunchButtons(string buttonText1, string buttonAction1, string buttonText2, string buttonAction2)
        {
            SetLaunchButtons(buttonText1, buttonAction1, buttonText2, buttonAction2, string.Empty, string.Empty, string.Empty, string.Empty);
        }

        public void SetLaunchButtons(string buttonText1, string buttonAction1, string buttonText2, string buttonAction2, string buttonText3, string buttonAction3)
        {
            SetLaunchButtons(buttonText1, buttonAction1, buttonText2, buttonAction2, buttonText3, buttonAction3, string.Empty, string.Empty);
        }

        /// <summary>
        /// A slot gets a button only when both its text and action are non-empty; otherwise it is
        /// set to null and hidden. The enabled state is fixed at this moment by asking the
        /// container whether the action is supported. For example, SetLaunchButtons(text,
        /// "PageName.FFT") enables slot 1 only if the container supports FFT and leaves slots 2 to
        /// 4 null. RefreshLaunchButtons then applies the result.
        /// </summary>
        public void SetLaunchButtons(string buttonText1, string buttonAction1, string buttonText2, string buttonAction2, string buttonText3, string buttonAction3, string buttonText4, string buttonAction4)
        {
            if (!string.IsNullOrEmpty(buttonText1) && !string.IsNullOrEmpty(buttonAction1))
                launchButtons[btnLaunch1] = new LaunchButtonInfo(buttonText1, buttonAction1, CheckActionIsSupported(buttonAction1));
            else
                launchButtons[btnLaunch1] = null;

            if (!string.IsNullOrEmpty(buttonText2) && !string.IsNullOrEmpty(buttonAction2))
                launchButtons[btnLaunch2] = new LaunchButtonInfo(buttonText2, buttonAction2, CheckActionIsSupported(buttonAction2));
            else
                launchButtons[btnLaunch2] = null;

            if (!string.IsNullOrEmpty(buttonText3) && !string.IsNullOrEmpty(buttonAction3))
                launchButtons[btnLaunch3] = new LaunchButtonInfo(buttonText3, buttonAction3, CheckActionIsSupported(buttonAction3));
            else
                launchButtons[btnLaunch3] = null;

            if (!string.IsNullOrEmpty(buttonText4) && !string.IsNullOrEmpty(buttonAction4))
                launchButtons[btnLaunch4] = new LaunchButtonInfo(buttonText4, buttonAction4, CheckActionIsSupported(buttonAction4));
            else
                launchButtons[btnLaunch4] = null;

            RefreshLaunchButtons();
        }

        protected override void UpdateParameterChanged(ICollection<ICAParameter> pars)
        {
            base.UpdateParameterChanged(pars);

            // On TwoGains the CONTROL_PAR value selects which TUNE_2GPC<n> parameters are shown,
            // so a change to it reloads the whole list rather than just repainting.
            if (Id == "PageName.Function.TwoGains")
            {
                if (parameterPositionControl != null && pars.Contains(parameterPositionControl))
                    LoadParameters();
            }

            // Every other page only needs the grid repainted to show the new values.
            gridParams.Refresh();
        }

        protected override void OnIdChanged()
        {
            base.OnIdChanged();

            // LoadStrings resets parameterGroup.Text to the generic resource, so the group caption
            // is set to the page-specific Caption afterwards.
            LoadStrings();
            parameterGroup.Text = Caption;

            // The function list offers the function pages in place of the grid; each opens as a launch button does.
            if (Id == PagesId.PageFunctionList)
            {
                gridParams.Visible = false;
                buttonGroup.Visible = false;
                // The page id serves as both the button name and the action it triggers. Because
                // C# foreach gives each iteration a fresh variable, every lambda opens its own
                // page.
                var list = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Name = "functionList" };
                foreach (string page in new[] { PagesId.PageFunctionFollowigError, PagesId.PageFunctionLoadVibration, PagesId.PageFunctionResonance, PagesId.PageFunctionExternalDisturbance, PagesId.PageFunctionFriction, PagesId.PageFunctionTwoGains, PagesId.PageFunctionPositionCommand })
                {
                    var button = new DevExpress.XtraEditors.SimpleButton { Name = page, Text = GetPageCaption(page), AutoSize = true };
                    button.Click += (sender, e) => ActivateLaunchButtonRequest(page);
                    list.Controls.Add(button);
                }

                parameterGroup.Controls.Add(list);
            }
        }

        /// <summary>
        /// Shared texts are reset first and the button texts cleared; RefreshLaunchButtons restores
        /// those texts from launchButtons. Each Id then sets its caption and help strings, and
        /// Inertia and BasicGains prefix their step numbers "3: " and "4: ". The function list sets
        /// no HelpContents, and an unknown Id leaves Caption unchanged. The final line makes
        /// PageTitle follow Caption in every case.
        /// </summary>
        protected override void LoadStrings()
        {
            parameterGroup.Text = Resources.Control_AutoTune_resParameters;
            buttonGroup.Text = Resources.Control_AutoTune_resLaunchArea;

            btnLaunch4.Text = String.Empty;
            btnLaunch3.Text = String.Empty;
            btnLaunch2.Text = String.Empty;
            btnLaunch1.Text = String.Empty;
            lblHelpText.Text = Resources.Control_AutoTune_resLaunchText;

            if (ParentContainer != null) gridParams.Language = ParentContainer.Language;

            switch (Id)
            {
                case "PageName.Function.ReduceFE":
                    Caption = Resources.Control_AutoTune_resFollowingErrorCaption;
                    HelpTitle = Resources.Control_AutoTune_resFollowingErrorCaption;
                    HelpContents = Resources.Control_AutoTune_resFollowingErrorHelpContent;
                    FunctionHelpHint = Resources.Control_AutoTune_resFollowingErrorHelpHint;
                    break;
                case "PageName.Function.ReaduceLoadVibration":
                    Caption = Resources.Control_AutoTune_resFunctionLoadVibrationCaption;
                    HelpTitle = Resources.Control_AutoTune_resFunctionLoadVibrationCaption;
                    HelpContents = Resources.Control_AutoTune_resFunctionLoadVibrationHelpContent;
                    FunctionHelpHint = Resources.Control_AutoTune_resFunctionLoadVibrationHelpHint;
                    break;
                case "PageName.Function.EliminateResonance":
                    Caption = Resources.Control_AutoTune_resFunctionResonanceCaption;
                    HelpTitle = Resources.Control_AutoTune_resFunctionResonanceCaption;
                    HelpContents = Resources.Control_AutoTune_resFunctionResonanceHelpContent;
                    FunctionHelpHint = Resources.Control_AutoTune_resFunctionResonanceHelpHint;
                    break;
                case "PageName.Function.ReduceExternalDisturbance":
                    Caption = Resources.Control_AutoTune_resFunctionExternalDisturbanceCaption;
                    HelpTitle = Resources.Control_AutoTune_resFunctionExternalDisturbanceCaption;
                    HelpContents = Resources.Control_AutoTune_resFunctionExternalDisturbanceHelpContent;
                    FunctionHelpHint = Resources.Control_AutoTune_resFunctionExternalDisturbanceHelpHint;
                    break;
                case "PageName.Function.FrictionAndGravity":
                    Caption = Resources.Control_AutoTune_resFunctionFrictionCaption;
                    HelpTitle = Resources.Control_AutoTune_resFunctionFrictionCaption;
                    HelpContents = Resources.Control_AutoTune_resFunctionFrictionHelpContent;
                    FunctionHelpHint = Resources.Control_AutoTune_resFunctionFrictionHelpHint;
                    break;
                case "PageName.Function.TwoGains":
                    Caption = Resources.Control_AutoTune_resFunctionTwoGainsCaption;
                    HelpTitle = Resources.Control_AutoTune_resFunctionTwoGainsCaption;
                    HelpContents = Resources.Control_AutoTune_resFunctionTwoGainsHelpContent;
                    FunctionHelpHint = Resources.Control_AutoTune_resFunctionTwoGainsHelpHint;
                    break;
                case "PageName.Function.PositionCommand":
                    Caption = Resources.Control_AutoTune_resFunctionPositionCommandCaption;
                    HelpTitle = Resources.Control_AutoTune_resFunctionPositionCommandCaption;
                    HelpContents = Resources.Control_AutoTune_resFunctionPositionCommandHelpContent;
                    FunctionHelpHint = Resources.Control_AutoTune_resFunctionPositionCommandHelpHint;
                    break;
                case "PageName.FunctionList":
                    Caption = Resources.Control_AutoTune_resAutoTuneFunctions;
                    HelpTitle = Caption;
                    break;
                case "PageName.Inertia":
                    Caption = "3: " + Resources.Control_AutoTune_resLoadInertiaCaption;
                    PageTitle = Caption;
                    HelpTitle = Resources.Control_AutoTune_resLoadInertiaCaption;
                    HelpContents = Resources.Control_AutoTune_resSetLoadInertia;
                    break;
                case "PageName.BasicGains":
                    Caption = "4: " + Resources.Control_AutoTune_resBasicGainsCaption;
                    PageTitle = Caption;
                    HelpTitle = Resources.Control_AutoTune_resBasicGainsCaption;
                    HelpContents = Resources.Control_AutoTune_resSetBasicGains;
                    break;
            }
            PageTitle = Caption;
        }

        private bool CheckActionIsSupported(string action)
        {
            // Returns false when the page has no container, so buttons built before attachment
            // stay disabled until SetLaunchButtons is called again.
            return ParentContainer != null && ParentContainer.CheckActionIsSupported(action);
        }

        /// <summary>
        /// When the container has a page for the action, that page returns here on Back. Its Next
        /// is Finish when opened from a function page, or else this page's own Next. For example,
        /// "PageName.FunctionList" does not contain "PageName.Function." because "L" follows
        /// "Function", so a page opened from the list inherits the list's null Next. An action with
        /// no matching page is passed to the host as an action request instead.
        /// </summary>
        private void ActivateLaunchButtonRequest(string buttonAction)
        {
            var resultPage = ParentContainer.GetPage(buttonAction);
            if (resultPage != null)
            {
                resultPage.NextButton = this.Id.Contains("PageName.Function.") ? new NavButton("PageName.Finish") : NextButton;
                resultPage.BackButton = new NavButton(Id);
                ParentContainer.ActivePage = buttonAction;
            }
            else
                ParentContainer.InvokeActionRequested(new AutoTuneActionRequestEventArgs(buttonAction));
        }

        /// <summary>
        /// A null slot has no action, so the click is ignored. The same holds for the other three
        /// handlers.
        /// </summary>
        private void BtnLaunch1_Click(object sender, EventArgs e)
        {
            if (launchButtons[btnLaunch1] != null)
                ActivateLaunchButtonRequest(launchButtons[btnLaunch1].ButtonAction);
        }

        private void BtnLaunch2_Click(object sender, EventArgs e)
        {
            if (launchButtons[btnLaunch2] != null)
                ActivateLaunchButtonRequest(launchButtons[btnLaunch2].ButtonAction);
        }

        private void BtnLaunch3_Click(object sender, EventArgs e)
        {
            if (launchButtons[btnLaunch3] != null)
                ActivateLaunchButtonRequest(launchButtons[btnLaunch3].ButtonAction);
        }

        private void BtnLaunch4_Click(object sender, EventArgs e)
        {
            if (launchButtons[btnLaunch4] != null)
                ActivateLaunchButtonRequest(launchButtons[btnLaunch4].ButtonAction);
        }

        /// <summary>
        /// Keyed by the four designer buttons registered in the constructor; a null value marks a
        /// hidden slot.
        /// </summary>
        private readonly Dictionary<DevExpress.XtraEditors.SimpleButton, LaunchButtonInfo> launchButtons = new Dictionary<DevExpress.XtraEditors.SimpleButton, LaunchButtonInfo>();

        /// <summary>
        /// Snapshot of one slot. Enabled is computed once, when SetLaunchButtons creates it, and is
        /// not re-checked on click.
        /// </summary>
        private class LaunchButtonInfo
        {
            public LaunchButtonInfo(string buttonText, string buttonAction, bool enabled)
            {
                ButtonText = buttonText;
                ButtonAction = buttonAction;
                Enabled = enabled;
            }

            public bool Enabled { get; private set; }

            public string ButtonAction { get; private set; }

            public string ButtonText { get; private set; }
        }

        /// <summary>
        /// Inertia and BasicGains chain TuneModeManual → Inertia → BasicGains → Finish. The function
        /// list keeps the Back that the page opening it set. Every other Id is a function page: Back
        /// goes to FunctionList and Next is null.
        /// </summary>
        private void LoadNavigationButtons()
        {
            switch (Id)
            {
                case "PageName.Inertia":
                    NextButton = new NavButton("PageName.BasicGains");
                    BackButton = new NavButton("PageName.TuneModeManual");
                    break;
                case "PageName.BasicGains":
                    BackButton = new NavButton("PageName.Inertia");
                    NextButton = new NavButton("PageName.Finish");
                    break;
                case "PageName.FunctionList":
                    NextButton = null;
                    break;

                // This case also catches an empty Id, as during Initialize before an Id is
                // assigned.
                default:
                    BackButton = new NavButton("PageName.FunctionList");
                    NextButton = null;
                    break;
            }


        }

        /// <summary>
        /// Takes the parameter from database depends on the current function page id
        /// </summary>
        private void LoadParameters()
        {
            // Without an Id or a parameter source the grid keeps whatever it showed before.
            if (string.IsNullOrEmpty(Id) || tuneManager == null || tuneManager.Device == null || tuneManager.Device.ParameterManager == null)
                return;

            // Cleared before the lookup so that a device without a CONTROL_PAR parameter does not
            // keep a stale reference from an earlier load.
            parameterPositionControl = null;
            var parameterCollection = tuneManager.Device.ParameterManager.FindParametersByRole("CONTROL_PAR");
            if (parameterCollection.Count > 0)
                parameterPositionControl = parameterCollection.First();

            // Ids not listed here, such as the function list, load nothing and leave the grid's
            // current contents.
            switch (Id)
            {
                case "PageName.Function.ReduceFE":
                    gridParams.LoadParameter(tuneManager.Device.ParameterManager.FindParametersByRole("TUNE_FE"));
                    gridParams.Refresh();
                    break;
                case "PageName.Function.ReaduceLoadVibration":
                    gridParams.LoadParameter(tuneManager.Device.ParameterManager.FindParametersByRole("TUNE_VIBRATION"));
                    gridParams.Refresh();
                    break;
                case "PageName.Function.EliminateResonance":
                    gridParams.LoadParameter(tuneManager.Device.ParameterManager.FindParametersByRole("TUNE_RESONANCE"));
                    gridParams.Refresh();
                    break;
                case "PageName.Function.ReduceExternalDisturbance":
                    gridParams.LoadParameter(tuneManager.Device.ParameterManager.FindParametersByRole("TUNE_DISTURBANCE"));
                    gridParams.Refresh();
                    break;
                case "PageName.Function.FrictionAndGravity":
                    gridParams.LoadParameter(tuneManager.Device.ParameterManager.FindParametersByRole("TUNE_FRICTION"));
                    gridParams.Refresh();
                    break;
                case "PageName.Function.TwoGains":
                    {
                        // The role name combines the CONTROL_PAR value with the prefix: a current
                        // value of 1 gives "TUNE_2GPC1", and a missing parameter falls back to
                        // "TUNE_2GPC0". The common TUNE_2G parameters are then appended after the
                        // position-specific ones.
                        string role = "TUNE_2G";
                        if (parameterPositionControl != null)
                        {
                            role += "PC" + (int)parameterPositionControl.CurrentValue;
                        }
                        else
                        {
                            role += "PC0";
                        }
                        var outParameters = tuneManager.Device.ParameterManager.FindParametersByRole(role);
                        var outParameters2 = tuneManager.Device.ParameterManager.FindParametersByRole("TUNE_2G");
                        foreach (var par in outParameters2)
                            outParameters.Add(par);

                        gridParams.LoadParameter(outParameters);
                        gridParams.Refresh();
                        break;
                    }
                case "PageName.Function.PositionCommand":
                    gridParams.LoadParameter(tuneManager.Device.ParameterManager.FindParametersByRole("TUNE_FILTER_POS"));
                    gridParams.Refresh();
                    break;
                case "PageName.Inertia":
                    gridParams.LoadParameter(tuneManager.Device.ParameterManager.FindParametersByRole("TUNE_INERTIA"));
                    gridParams.Refresh();
                    break;
                case "PageName.BasicGains":
                    gridParams.LoadParameter(tuneManager.Device.ParameterManager.FindParametersByRole("TUNE_BASIC_GAIN"));
                    gridParams.Refresh();
                    break;
            }
        }

        private void RefreshLaunchButtons()
        {
            // Every slot is first reset to hidden, disabled, blank and without an image, together
            // with its layout item. Only slots with non-null info are switched back on below, so a
            // slot cleared by SetLaunchButtons disappears.
            btnLaunch1.Enabled = false;
            btnLaunch1.Visible = false;
            btnLaunch1.Text = string.Empty;
            btnLaunch1.Image = null;
            lciBtnLaunch1.ContentVisible = false;

            btnLaunch2.Enabled = false;
            btnLaunch2.Visible = false;
            btnLaunch2.Text = string.Empty;
            btnLaunch2.Image = null;
            lciBtnLaunch2.ContentVisible = false;

            btnLaunch3.Enabled = false;
            btnLaunch3.Visible = false;
            btnLaunch3.Text = string.Empty;
            btnLaunch3.Image = null;
            lciBtnLaunch3.ContentVisible = false;

            btnLaunch4.Enabled = false;
            btnLaunch4.Visible = false;
            btnLaunch4.Text = string.Empty;
            btnLaunch4.Image = null;
            lciBtnLaunch4.ContentVisible = false;

            foreach (var launchButton in launchButtons)
            {
                if (launchButton.Value != null)
                {
                    launchButton.Key.Text = launchButton.Value.ButtonText;
                    launchButton.Key.Enabled = launchButton.Value.Enabled;
                    launchButton.Key.Visible = true;
                    // Each layout item's content visibility is kept in step with the button it
                    // hosts.
                    if (launchButton.Key == btnLaunch1)
                        lciBtnLaunch1.ContentVisible = true;
                    if (launchButton.Key == btnLaunch2)
                        lciBtnLaunch2.ContentVisible = true;
                    if (launchButton.Key == btnLaunch3)
                        lciBtnLaunch3.ContentVisible = true;
                    if (launchButton.Key == btnLaunch4)
                        lciBtnLaunch4.ContentVisible = true;

                    // The icon depends on the action; any other action leaves the button without
                    // an image because of the reset above.
                    switch (launchButton.Value.ButtonAction)
                    {
                        case "PageName.DataTrace":
                            launchButton.Key.Image = ImageResources.dataTrace;
                            break;
                        case "PageName.FFT":
                            launchButton.Key.Image = ImageResources.FFT;
                            break;
                        case "Function.Monitoring":
                            launchButton.Key.Image = ImageResources.monitor;
                            break;
                        case "PageName.Monitoring":
                            launchButton.Key.Image = ImageResources.autoTune;
                            break;
                    }
                }
            }
        }
    }
}
