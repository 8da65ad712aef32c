/*
 * Hosts a multi-page linear motor setup wizard and drives its page flow from the steps' own
 * answers. The constructor builds the shared model and subscribes to the wizard engine's events.
 * Init then fills the model from the host context and builds the pages, each holding that same
 * model. While the user moves through the wizard, the navigation handlers enable later pages and
 * redirect Next presses. Cancel, Close and the finish handler revert or restore device state and
 * report back through the context's action manager.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Omron.Controls.WpfBaseWizard;
using Omron.Common.Resources;
using Omron.Controls.MotorSetup.Pages;
using System.Collections.Generic;
using Omron.Common.DataModel;
using Omron.Drives.Views;
using Omron.Drives.WizardEngine;

namespace Omron.Controls.MotorSetup
{
    /// <summary>
    /// Interaction logic for LinearMotorSetupWizard.xaml
    /// </summary>
    public sealed partial class LinearMotorSetupWizardControl : UserControl
    {
        /// <summary>
        /// Passed to the WizardGroup created in LoadPages as its second argument; no other use in
        /// this class.
        /// </summary>
        private const string GENERIC_ERROR = "625";

        private WizardGroup group;
        private LinearMotorSetupWizardModel model = null;
        private IContext context = null;
        private ScrollViewer parentScrollBar = null;

        /// <summary>
        /// Set once the final page has been shown under the IA application and never cleared, so
        /// from then on WizardEngine_Navigated restores the Cancel button on every non-final page.
        /// </summary>
        private bool hasBeenNavigatedFinish = false;

        public LinearMotorSetupWizardControl()
        {
            InitializeComponent();
            // The model is created before any Init call, so Model is never null here even if Init
            // later returns early on a null context.
            this.Model = new LinearMotorSetupWizardModel(this.Dispatcher);            
            this.WizardControl.WizardEngine.Navigating += new EventHandler<WizardNavigatingEventArgs>(this.WizardEngineNavigating);
            this.WizardControl.WizardEngine.Navigated += new EventHandler<WizardNavigatedEventArgs>(WizardEngine_Navigated);
            this.WizardControl.WizardEngine.FinishRequested += new EventHandler<WizardNotificationEventArgs>(WizardEngineFinishRequested);
            this.WizardControl.WizardEngine.CancelRequested += new EventHandler<WizardNotificationEventArgs>(WizardEngineCancelRequested);            
        }

        public ScrollViewer ParentScrollBar
        {
            get
            {
                return parentScrollBar;
            }

            set
            {
                parentScrollBar = value;
            }
        }

        public LinearMotorSetupWizardModel Model
        {
            get { return model; }
            set { model = value; }
        }
          
        /// <summary>
        /// Must run before the wizard is usable, because LoadPages is only reached from here. A
        /// null context returns at once, leaving the model's managers and device unset and no pages
        /// loaded.
        /// </summary>
        public void Init(IContext context)
        {
            if (context == null)
                return;
            
            this.context = context;
            // The setup manager is initialised before it is handed to the model, so pages created
            // in LoadPages see an initialised manager.
            this.context.Device.MotorManager.MotorSetupManager.Initialize();
            Model.MotorSetupManager = context.Device.MotorManager.MotorSetupManager;
            Model.OnlineMotorManager = context.Device.MotorManager.OnlineMotorSetupManager;
            Model.Device = context.Device;
            Model.ParentApplication = (ApplicationType)context.Properties["Application"];
            Model.Zone = context.Device.Zone;
            Model.Logger = context.Logger;
            Model.LanguageID = (int)(context.Properties["Language"]);
            // The Language property is read twice, once as the raw ID and once mapped to a
            // culture; for example, 5 becomes the "ja" culture.
            Model.CurrentCulture = GetCultureFromID((int)(context.Properties["Language"]));
            StyleManager.SetApplicationStyle(Model.ParentApplication == ApplicationType.IA ? StyleManager.StyleType.NEW : StyleManager.StyleType.DEFAULT, this);

            if (Model.ParentApplication == ApplicationType.IA)
            {
                // Under IA, Finish starts forced inactive; nothing in this class sets it back.
                this.WizardControl.WizardEngine.ForceNavigationButtonState(NavigationButtonType.FINISH, NavigationButtonStateType.INACTIVE);                
            }
            // Turned off for the whole wizard session and set back to true in Close.
            model.Device.ParameterManager.ShowRestartMessage = false;    
            LoadPages();
        }

        /// <summary>
        /// Forwards the parameter set to every page in the engine, including pages that are not yet
        /// enabled or displayed.
        /// </summary>
        public void OnParameterMonitorChanged(ICollection<ICAParameter> pars)
        {
            foreach (IWizardPage page in this.WizardControl.WizardEngine.Pages)
            {
                page.OnParameterMonitorChanged(pars);
            }
        }

        public void OnOnlineStatusChanged(bool online)
        {
            Model.IsOnline = online;
        }

        public void OnDeviceStateChanged(DeviceStateType state)
        {
            Model.DeviceState = state;
        }

        /// <summary>
        /// Only Next presses from a page whose content implements IWizardStep are redirected. Back,
        /// Forward and any jump value without a case here keep the engine's default target.
        /// </summary>
        private void WizardEngineNavigating(object sender, WizardNavigatingEventArgs e)
        {
            if (e.CurrentPage == null || ((WizardPage)e.CurrentPage).ContentPlaceHolder.Content == null)
                return;
         
            if (e.Direction != NaviDirection.NEXT)
                return;

            IWizardStep step = ((WizardPage)e.CurrentPage).ContentPlaceHolder.Content as IWizardStep;

            if(step != null)
            {
                // The step's answer is cast straight to NextStepJump, so a step must return one of
                // that enum's values.
                NextStepJump jump = (NextStepJump)step.ConditionalNextStep();

                switch (jump)
                {
                    // Pages[4] is online tuning, Pages[5] test run and Pages[6] finish, matching
                    // the AddPage order in LoadPages. Each jump enables every later page up to its
                    // target before redirecting. For example, TestRun enables 4 and 5 and lands on
                    // 5.
                    case NextStepJump.TestRun:
                        EnableStep(this.WizardControl.WizardEngine.Pages[4]);
                        EnableStep(this.WizardControl.WizardEngine.Pages[5]);
                        e.TargetPage = this.WizardControl.WizardEngine.Pages[5];
                        e.IsOverrideTargetDestination = true;
                        break;
                    case NextStepJump.Online:
                        EnableStep(this.WizardControl.WizardEngine.Pages[4]);
                        e.TargetPage = this.WizardControl.WizardEngine.Pages[4];
                        e.IsOverrideTargetDestination = true;
                        break;
                    case NextStepJump.Finish:
                        EnableStep(this.WizardControl.WizardEngine.Pages[4]);
                        EnableStep(this.WizardControl.WizardEngine.Pages[5]);
                        EnableStep(this.WizardControl.WizardEngine.Pages[6]);
                        e.TargetPage = this.WizardControl.WizardEngine.Pages[6];
                        e.IsOverrideTargetDestination = true;
                        break;
                }
            }
        }

        private void LoadPages()
        {
            // The group is shared by all seven pages, so they appear as one step group in the
            // wizard.
            group = new WizardGroup(Omron.Common.Resources.Resources.Controls_MotorSetup_MotorSetup, GENERIC_ERROR, true, true, true);
            WizardPage motorSelectionPage = new WizardPage(Omron.Common.Resources.Resources.G5Wizard_MotorSelectionPage_Title, group, new MotorSelectionUserControl(model), WizardControl.WizardEngine, String.Empty, true, true, true, true);
            // Only the first page is built with all four flags true. The other pages start with
            // some of them false, which is why the navigation handlers call EnableStep before
            // jumping to pages 4 to 6.
            WizardPage encoderPage = new WizardPage(Omron.Common.Resources.Resources.G5Wizard_EncoderPage_Title, group, new EncoderControl(model), WizardControl.WizardEngine, String.Empty, false, true, true, false);
            WizardPage magneticPoleSettingsPage = new WizardPage(Omron.Common.Resources.Resources.G5Wizard_MagneticPoleSettings_Title, group, new MagneticPoleSettingsControl(model), WizardControl.WizardEngine, String.Empty, false, false, true, false);
            WizardPage summaryPage = new WizardPage(Omron.Common.Resources.Resources.G5Wizard_SummaryPage_Title, group, new SummaryPage(model), WizardControl.WizardEngine, String.Empty, false, false, true, false);
            WizardPage testRunPage = new WizardPage(Omron.Common.Resources.Resources.G5Wizard_TestRun_Title, group, new TestRunPage(model), WizardControl.WizardEngine, String.Empty, false, false, true, false);
            WizardPage onlineTuningPage = new WizardPage(Omron.Common.Resources.Resources.G5Wizard_OnlineTuning_Title, group, new OnlineTunningControl(model), WizardControl.WizardEngine, String.Empty, false, false, true, false);
            WizardPage finishPage = new WizardPage(Omron.Common.Resources.Resources.G5Wizard_Finish_Title, group, new FinishControl(model), WizardControl.WizardEngine, String.Empty, false, false, true, false);

            // The indices used elsewhere come from this sequence, not from the order of
            // construction above. Test run is built before online tuning but added after it, so
            // swapping these calls would send the TestRun and Online jumps to the wrong pages.
            this.WizardControl.WizardEngine.AddPage(motorSelectionPage);
            this.WizardControl.WizardEngine.AddPage(encoderPage);
            this.WizardControl.WizardEngine.AddPage(magneticPoleSettingsPage);
            this.WizardControl.WizardEngine.AddPage(summaryPage);
            this.WizardControl.WizardEngine.AddPage(onlineTuningPage);
            this.WizardControl.WizardEngine.AddPage(testRunPage);
            this.WizardControl.WizardEngine.AddPage(finishPage);
            // Opens the wizard on motor selection; this happens only after all pages have been
            // added.
            this.WizardControl.WizardEngine.Navigate(motorSelectionPage, NaviDirection.NEXT);
        }

        /// <summary>
        /// Maps IDs 0 to 10 to specific cultures. Any other value, such as -1 or 11, falls back to
        /// "en", the same as 0.
        /// </summary>
        private System.Globalization.CultureInfo GetCultureFromID(int languageID)
        {
            switch (languageID)
            {
                case 0:
                    return System.Globalization.CultureInfo.CreateSpecificCulture("en");
                case 1:
                    return System.Globalization.CultureInfo.CreateSpecificCulture("fr");
                case 2:
                    return System.Globalization.CultureInfo.CreateSpecificCulture("es");
                case 3:
                    return System.Globalization.CultureInfo.CreateSpecificCulture("de");
                case 4:
                    return System.Globalization.CultureInfo.CreateSpecificCulture("it");
                case 5:
                    return System.Globalization.CultureInfo.CreateSpecificCulture("ja");
                case 6:
                    return System.Globalization.CultureInfo.CreateSpecificCulture("ru");
                case 7:
                    return System.Globalization.CultureInfo.CreateSpecificCulture("tr");
                case 8:
                    return System.Globalization.CultureInfo.CreateSpecificCulture("ko");
                case 9:
                    return System.Globalization.CultureInfo.CreateSpecificCulture("zh-CN");
                case 10:
                    return System.Globalization.CultureInfo.CreateSpecificCulture("zh-TW");
                default:
                    return System.Globalization.CultureInfo.CreateSpecificCulture("en");                   
            }
        }

        /// <summary>
        /// Sets all four page flags to true, so the page is shown, enabled, and can be entered and
        /// left. Nothing in this class turns them back off.
        /// </summary>
        private void EnableStep(IWizardPage page)
        {
            page.CanNavigateIn  = true;
            page.CanNavigateOut = true;
            page.StepDisplayed  = true;
            page.StepEnabled    = true;
        }

        /// <summary>
        /// Only the IA application changes the Cancel button here. Reaching the final page disables
        /// it, and once that has happened, landing on any other page forces it back to its default
        /// state.
        /// </summary>
        private void WizardEngine_Navigated(object sender, WizardNavigatedEventArgs e)
        {
            if (Model.ParentApplication == ApplicationType.IA)
            {                
                if (WizardControl.WizardEngine.IsFinal(e.NavigatedPage))
                {
                    hasBeenNavigatedFinish = true;
                    WizardControl.WizardEngine.ForceNavigationButtonState(NavigationButtonType.CANCEL, NavigationButtonStateType.INACTIVE);
                }
                else
                {
                    if (hasBeenNavigatedFinish)
                    {
                        WizardControl.WizardEngine.ForceNavigationButtonState(NavigationButtonType.CANCEL, NavigationButtonStateType.DEFAULT);
                    }
                }
            }
        }

        private void WizardEngineFinishRequested(object sender, WizardNotificationEventArgs e)
        {
            // Pages are matched by StepTitle rather than by reference. Pressing Finish on the
            // finish page closes the function through the action manager.
            if (e.CurrentPage.StepTitle == WizardControl.WizardEngine.Pages[6].StepTitle)
            {
                this.context.ActionManager.Execute(this.context.ActionManager.Actions["CloseFunction.MotorSetup"]);
            }
            else
            {
                // From any earlier page, Finish enables pages 4 to 6 and jumps straight to the
                // finish page. It uses FORWARD, so WizardEngineNavigating, which acts only on
                // NEXT, does not redirect this jump.
                EnableStep(this.WizardControl.WizardEngine.Pages[4]);
                EnableStep(this.WizardControl.WizardEngine.Pages[5]);
                EnableStep(this.WizardControl.WizardEngine.Pages[6]);
                WizardControl.WizardEngine.Navigate(WizardControl.WizardEngine.Pages[6], NaviDirection.FORWARD);
            }
        }

        private void WizardEngineCancelRequested(object sender, WizardNotificationEventArgs e)
        {
            // Only the CXDRIVE application asks for confirmation; answering No leaves the wizard
            // open with nothing reverted.
            if ((Model.ParentApplication == ApplicationType.CXDRIVE) && (!CXDriveUserConfirmsExit()))
                return;
            
            // Parameters are reverted before Close stops the online manager, and only then is the
            // cancel action executed on the host.
            Cancel();
            Close();
            this.context.ActionManager.Execute(this.context.ActionManager.Actions["CancelFunction.MotorSetup"]);
        }
            
        private bool CXDriveUserConfirmsExit()
        {
            // Only an explicit Yes confirms; No or closing the dialog returns false.
            if (MessageBox.Show(Omron.Common.Resources.Resources.G5Wizard_Confirmation_Exit, Omron.Common.Resources.Resources.Dialog_CXDrive, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                return true;
            return false;
        }

        /// <summary>
        /// Each step is null-guarded, so Close also works when Init returned early and left the
        /// device or managers unset.
        /// </summary>
        public void Close()
        {
            if (this.Model != null)
            {
                if (this.Model.Device != null && this.Model.Device.ParameterManager != null)
                {
                    // Restores the setting that Init turned off.
                    this.Model.Device.ParameterManager.ShowRestartMessage = true;
                }

                if (this.Model.OnlineMotorManager != null)
                {
                    this.Model.OnlineMotorManager.ForceStop();
                }
            }
        }

        /// <summary>
        /// Reverts the parameters through the setup manager when one was assigned. Without Init,
        /// the manager is null and nothing happens.
        /// </summary>
        public void Cancel()
        {
            if (this.Model != null)
            {
                if (Model.MotorSetupManager != null)
                    this.Model.MotorSetupManager.RevertParameters();
            }
        }

        /// <summary>
        /// Only the hosted wizard control is disposed; the engine event subscriptions made in the
        /// constructor are left in place.
        /// </summary>
        public void Dispose()
        {
            if (this.WizardControl != null)
            {
                this.WizardControl.Dispose();
            }
        }
    }
}
