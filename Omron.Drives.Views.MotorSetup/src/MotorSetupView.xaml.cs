using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Omron.Common.DataModel;
using Omron.Drives.DataModel;
using Omron.Common.UI;
using Omron.Drives.DataModel.Dialogs;
using Omron.Drives.DataModel.Settings;
using Omron.Drives.Framework;
using Omron.Drives.Framework.Compare;

using OmronDrives.Resources.Common;
using Omron.Controls.MotorSetup;
using Omron.Drives.DataModel.MotorDiagnostics;
using Omron.Common.Foundation.Logging;
using Omron.Common.Foundation.Diagnostics;
using Omron.Drives.Views.Framework;
using OmronDrives.Resources;
using Omron.Drives.AutoTuning;
using Omron.Common.Interop;


namespace Omron.Drives.Views.MotorSetup
{
    /// <summary>
    /// Interaction logic for MotorSetupView.xaml
    /// </summary>
    public partial class MotorSetupView : UserControl, IView, IDeviceListener, IActionListener, IParameterMonitorListener
    {
        /// <summary>
        /// Help topic that ShowHelp passes to the context.
        /// </summary>
        private const int HelpID = 625;
        /// <summary>
        /// Stays null until Initialize runs. DisableManagers, RevertParameters and ShowHelp read it
        /// without a null check.
        /// </summary>
        private IContext context = null;

        /// <summary>
        /// Construct the view.
        /// </summary>
        public MotorSetupView()
        {
            InitializeComponent();
        }

        #region IView Members

        /// <summary>
        /// Gets the ID of the view.
        /// </summary>
        public String Id
        {
            get
            {
                return "Omron.Drives.Views.MotorSetupView";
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
            this.context = context;
            // The field is set before the wizard is initialized, so it holds the context even if
            // Init throws.
            this.wizardView.Init(context);
        }

        /// <summary>
        /// Opens the view.
        /// </summary>
        public void Open()
        {
        }

        /// <summary>
        /// Closes the view and performs clean up operations.
        /// </summary>
        public Boolean Close()
        {
            // Always reports success, so closing is never refused.
            this.wizardView.Close();
            return true;
        }

        /// <summary>
        /// Dispose of the view
        /// </summary>
        public void Dispose()
        {
         // Releases the hosted wizard.
         this.wizardView.Dispose();
        }
        #endregion

        #region IParameterMonitorListener Members

        /// <summary>
        /// This function ignores changed parameter events.
        /// </summary>
        /// <param name="pars"></param>
        public void OnParameterChanged(ICollection<ICAParameter> pars)
        {
        }
        /// <summary>
        /// This function passes along a changed parameter monitor event to the wizard.
        /// </summary>
        /// <param name="pars"></param>
        public void OnParameterMonitorChanged(ICollection<ICAParameter> pars)
        {
            // The parameter collection goes to the wizard unchanged.
            this.wizardView.OnParameterMonitorChanged(pars);
        }
        #endregion

        #region IDeviceListener Members

        /// <summary>
        /// This function handles a online status message
        /// </summary>
        /// <param name="online">true if online</param>
        public void OnOnlineStatusChanged(Boolean online)
        {
            // Online and device state changes are forwarded to the wizard without filtering.
            this.wizardView.OnOnlineStatusChanged(online);          
        }

        /// <summary>
        /// This function handles a device state changed event
        /// </summary>
        /// <param name="type">DeviceStateType</param>
        public void OnDeviceStateChanged(DeviceStateType type)
        {
          this.wizardView.OnDeviceStateChanged(type);
        }


        #endregion

        #region IActionListener Members

        /// <summary>
        /// This function handles any application menu actions that occur
        /// </summary>
        /// <param name="action">The action that occurred</param>
        public void OnActionPerformed(IAction action)
        {
            // Close only forces the motor test to stop, and edited parameters stay in place.
            if (action.Id == "CloseFunction.MotorSetup")
            {
              DisableManagers();
            }
            if (action.Id == "CancelFunction.MotorSetup")
            {
              // Cancel restores the saved parameters first and then forces the motor test to stop.
              RevertParameters();
              DisableManagers();
            }
            else if (action.Id == "Help")
            {
              ShowHelp();
            }
        }

      /// <summary>
      /// This function is called when the function is cancelled or closed to disable the changes made to the motor test manager
      /// </summary>
      internal void DisableManagers()
      {
        // If any link in the chain is null, such as no device in the context, this does nothing. A
        // null context throws instead.
        if (context.Device != null && context.Device.MotorManager != null && context.Device.MotorManager.OnlineMotorSetupManager != null)
        {
          // Stops a running motor test. This runs on both close and cancel.
          context.Device.MotorManager.OnlineMotorSetupManager.ForceStop();
        }
      }

      /// <summary>
      /// this function reverts the parameters back to the saved device
      /// </summary>
      internal void RevertParameters()
      {
        // Same null guard as DisableManagers; without a setup manager nothing is reverted.
        if (context.Device != null && context.Device.MotorManager != null && context.Device.MotorManager.MotorSetupManager != null)
        {
          context.Device.MotorManager.MotorSetupManager.RevertParameters();
        }
      }

      /// <summary>
      /// This function is called to show help.
      /// Added this function here instead of the winforms view because I didn't want to expose parameters for private references
      /// </summary>
      internal void ShowHelp()
      {
        // Requires Initialize to have run, and HelpID selects the topic.
        context.ShowHelp(HelpID);
      }

      #endregion
    }
}
