using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Omron.Common.CXDrive.Resources;
using Omron.Common.DataModel;
using Omron.Controls.BaseWizard;
using Omron.Controls.ParameterSetup;
using Omron.Drives.Views.BaseWizardView;

namespace Omron.Drives.Views.ParameterSetup
{
    /// <summary>
    /// View class that will be used to instantiate the Parameter Setup View.
    /// This class also acts as the Wizard (IWizard).
    /// </summary>
    public class ParameterSetupView : BaseWizardView.BaseWizardView, IView, IParameterListener, IParameterMonitorListener, IDeviceListener
    {
        /// <summary>
        /// Help ID.
        /// </summary>
        private const int HelpID = 627;

        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public ParameterSetupView()
        {
            // Designer layout must be applied before the wizard control is loaded into the view.
            this.InitializeComponent();

            BaseWizard wizard = new BaseWizard();

            // GetWizardManager later reads this.control through "as BaseWizard", so if the loaded
            // control is not a BaseWizard the factory receives null.
            this.LoadWizard(wizard);
        }
        #endregion

        #region IView.

        /// <summary>
        /// Gets the caption that will be used by default in frames or
        /// other containers.
        /// </summary>
        public override string Caption
        {
            get
            {
                return StringResources.ViewsParameterSetup_ParameterSetup;
            }
        }



        /// <summary>
        /// Id of this view.
        /// </summary>
        public override string Id
        {
            get
            {
                return "Omron.Drives.Views.ParameterSetupView";
            }
        }


        /// <summary>
        /// Initializes the view and the wizard controller.
        /// </summary>
        /// <param name="context">
        /// Context where the view should initialize itself.
        /// <see cref="IContext"/>.
        /// </param>
        public override void Initialize(IContext context)
        {
            // The property must hold a boxed int; any other type makes the unboxing cast throw.
            Language = (int)context.Properties["Language"];

            // Set the language.
            control.LanguageId = Language;

            // Same rule as Language: the "Zone" property must be a boxed int.
            currentZone = (int)context.Properties["Zone"]; ;

            driveContext = context;

            // Language and currentZone must already be set here, because GetWizardManager passes
            // both to the factory.
            manager = this.GetWizardManager();

            string pageGroup = string.Empty;

            foreach (BaseWizardStep step in manager.WizardSteps)
            {
                // An unknown step id makes CreatePage throw, which aborts the whole initialization
                // instead of skipping that step.
                IBaseWizardPage page = this.CreatePage(step.StepID);

                if (page != null)
                {
                    // Each page is initialized with the manager before it is added to the control.
                    page.Initialize(manager);

                    // A group is added only when it differs from the previous page's group, so
                    // steps of one group must be consecutive; a group that reappears later is
                    // added a second time.
                    if (page.PageGroup != pageGroup)
                    {
                        pageGroup = page.PageGroup;

                        control.AddGroup(pageGroup);
                    }

                    control.AddPage(page);
                }
            }

            // Navigate to the first page.
            control.Navigate("BasicSettingsPage");
        }
        #endregion

        #region IParameterListener
        /// <summary>
        /// Called when a writable variable is updated.
        /// </summary>
        /// <param name="pars">Parameters collection.</param>
        /// <see cref="IParameterListener.OnParameterChanged"/>
        public void OnParameterChanged(ICollection<ICAParameter> pars)
        {
        }

        /// <summary>
        /// Called when a read only variable is updated.
        /// </summary>
        /// <param name="pars">Parameters collection.</param>
        public void OnParameterMonitorChanged(ICollection<ICAParameter> pars)
        {
            // Send this to the G5 manager for the parameter changes and update.
            if (manager is G5ParameterSetupManager)
            {
                ((G5ParameterSetupManager)manager).OnParameterMonitorChanged(pars);
            }
        }

        /// <summary>
        /// Called when there is an online / offline state change.
        /// </summary>
        /// <param name="online">true if online.</param>
        public void OnOnlineStatusChanged(bool online)
        {
            // Send this to the G5 manager for the parameter changes and update.
            if (manager is G5ParameterSetupManager)
            {
                ((G5ParameterSetupManager)manager).OnOnlineStatusChanged(online);
            }
        }
        #endregion

        #region IDeviceListener
        /// <summary>
        /// Called by a bokjects implementing <see cref="IDeviceListener"/>
        /// when a <see cref="DevicStateEvent"/> object is passed onto it
        /// through the IDevice.Send(string, object) method.
        /// </summary>
        /// <param name="type">Type of the Device State.</param>
        /// <see cref="IDeviceListener.OnDeviceStateChanged"/>
        public void OnDeviceStateChanged(DeviceStateType type)
        {
        }
        #endregion

        #region IActionListener

        /// <summary>
        /// Called when the owner of this listener raised an event
        /// with the parameter as the action.
        /// </summary>
        /// <param name="action">Action, on which an action was performed.</param>
        public override void OnActionPerformed(IAction action)
        {
            // Only the "Help" action is handled; every other action id is ignored.
            switch (action.Id)
            {
                // Help button clicked - Display help.
                case "Help":

                    Context.ShowHelp(HelpID);
                    break;

                default:
                    break;
            }
        }
        #endregion

        #region Protected members
        /// <summary>
        /// Gets the wizard manager from the control.
        /// </summary>
        /// <returns>Manager to be used by the view.</returns>
        protected override IBaseWizardManager GetWizardManager()
        {
            // Monitor and online status updates are forwarded only when this factory returns a
            // G5ParameterSetupManager; for any other manager type they are dropped.
            return ParameterSetupManagerFactory.Create(
                this.Context.Device, 
                this.control as BaseWizard,
                Language, 
                currentZone);
        }

        /// <summary>
        /// Creates a page based on the id.
        /// </summary>
        /// <param name="id">Id of the page to be created.</param>
        /// <returns>Page object.</returns>
        protected override IBaseWizardPage CreatePage(string id)
        {
            // These ids must match the step ids the manager reports, and "BasicSettingsPage" must
            // be among them because Initialize navigates to it.
            switch (id)
            {
                case "BasicSettingsPage":
                    return new BasicSettingsPage();

                case "RotationSettingsPage":
                    return new RotationSettingsPage();

                case "InputSignalSettingsPage":
                    return new InputSignalSettingsPage();

                case "OutputSignalSettingsPage":
                    return new OutputSignalSettingsPage();

                case "FinishPage":
                    return new FinishPage();

                default:
                    throw new CAException(
                        "Quick Parameter Setup Wizard Page not defined.",
                        new ArgumentOutOfRangeException("id", "PageId not found"));
            }
        }
        #endregion

        #region Disposable
        /// <summary>
        /// Releases the unmanaged resources used by the
        /// <see cref="ParameterSetupView"/>.
        /// </summary>
        /// <param name="disposing">
        /// Whether managed or unmanaged.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // The designer adds no components, so components stays null unless one is added.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            // The base class is always disposed, whether or not components exist.
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ParameterSetupView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Name = "ParameterSetupView";
            this.Size = new System.Drawing.Size(0, 0);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
