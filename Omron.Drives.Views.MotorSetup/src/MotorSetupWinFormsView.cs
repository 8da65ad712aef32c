using System;
using System.Windows.Forms;
using System.Collections.Generic;
using Omron.Drives.Views.Framework;
using Omron.Drives.Framework;
using Omron.Drives.Views.MotorSetup;
using Omron.Common.DataModel;
using Omron.Drives.DataModel.Compatibility;
using Omron.Drives.AutoTuning;
using Omron.Common.UI;
using Omron.Drives.Framework.Compare;

namespace Omron.Drives.Views.MotorSetup
{
    /// <summary>
    /// The view for the Motor Setup Selection
    /// </summary>
    public partial class MotorSetupWinFormsView : UserControl, IView, IActionListener, IParameterMonitorListener, IDeviceListener
    {
        #region IView Members

        /// <summary>
        /// Construct the view.
        /// </summary>
        public MotorSetupWinFormsView()
        {
            // Creates the ElementHost and the hosted MotorSetupView; every member below forwards
            // to that view, so this must run first.
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets the ID of the view.
        /// </summary>
        public String Id
        {
            get
            {
                // Differs from the Id that the hosted MotorSetupView returns.
                return "Omron.Drives.Views.MotorSetup.MotorSetupWinFormsView";
            }
        }

        /// <summary>
        /// Gets the display of the view.
        /// </summary>
        public String Caption
        {
            get
            {
                return "Motor Linear Setup";
            }
        }

        /// <summary>
        /// Initializes the view with the passed context.
        /// </summary>
        /// <param name="context">The project with which to initialize the view.</param>
        public void Initialize(IContext context)
        {
            // The hosted view keeps this context, and its close, cancel and help handling reads
            // it, so this must run before any action arrives.
            this.motorSetupView.Initialize(context);
        }

        /// <summary>
        /// Opens the view.
        /// </summary>
        public void Open()
        {
            this.motorSetupView.Open();
        }

        /// <summary>
        /// Closes the view and performs clean up operations.
        /// </summary>
        public Boolean Close()
        {
            this.motorSetupView.Close();
            // Closing is never refused.
            return true;
        }

        #endregion

        #region IActionListener Members

        /// <summary>
        /// This function handles any application menu actions that occur
        /// </summary>
        /// <param name="action">The action that occurred</param>
        public void OnActionPerformed(IAction action)
        {
            // Ids are compared exactly, and unmatched actions are ignored. Close only stops a
            // running motor test and leaves the parameters as edited.
            if (action.Id == "CloseFunction.MotorSetup")
            {
              this.motorSetupView.DisableManagers();
            }
            else if (action.Id == "CancelFunction.MotorSetup")
            {
                // Cancel forces the motor test to stop before restoring the saved parameters.
                this.motorSetupView.DisableManagers();
                this.motorSetupView.RevertParameters();
            }
            else if (action.Id == "Help")
            {
                this.motorSetupView.ShowHelp();
            }
        }

        #endregion

        #region IParameterMonitorListener Members

        /// <summary>
        /// This function passes along a changed parameter monitor event to the wizard.
        /// </summary>
        /// <param name="pars"></param>
        public void OnParameterMonitorChanged(ICollection<ICAParameter> pars)
        {
            this.motorSetupView.OnParameterMonitorChanged(pars);
        }
        #endregion

        #region IDeviceListener Members

        /// <summary>
        /// This function passes along the online status of the drive to the hosted view.
        /// </summary>
        /// <param name="online">true if online</param>
        public void OnOnlineStatusChanged(Boolean online)
        {
            this.motorSetupView.OnOnlineStatusChanged(online);
        }

        /// <summary>
        /// This function passes along a changed device state to the hosted view.
        /// </summary>
        /// <param name="type">DeviceStateType</param>
        public void OnDeviceStateChanged(DeviceStateType type)
        {
            this.motorSetupView.OnDeviceStateChanged(type);
        }
        #endregion
    }
}
