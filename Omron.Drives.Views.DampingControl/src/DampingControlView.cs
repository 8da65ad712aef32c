using Omron.Common.DataModel;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Omron.Drives.Views.DampingControl
{
    /// <summary>
    /// <para>Description: A Damping Control view class, The view manage all components and the interaction between users and system</para>
    /// <para>Language: C#</para>
    /// <para>Environment: Microsoft Visual Studio 2010</para>
    /// </summary>
    public partial class DampingControlView : UserControl, IView, IDeviceListener, IParameterListener, IParameterMonitorListener, IActionListener
    {
        private int languageID;
        private ICAAutoTuneManager tuneManager;
        private IContext viewContext;

        public DampingControlView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never creates components, so it stays null; base.Dispose
            // disposes the docked child through Controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region IView Members

        #region Public Properties

        /// <summary>
        ///   Gets the caption for the view.
        /// </summary>
        public string Caption
        {
            get { return "Damping Control"; }
        }

        /// <summary>
        ///   Gets the view's ID.
        /// </summary>
        public string Id
        {
            get { return "Omron.Drives.Views.DampingControl"; }
        }

        #endregion Public Properties

        #region Language
        /// <summary>
        ///   gets or sets language for the view
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
        public int Language
        {
            get { return languageID; }
            set
            {
                languageID = value;
                // This keeps the stored ID and the hosted control's language the same.
                dampingControl.Language = value;
            }
        }
        #endregion

        #region Define listeners

        /// <summary>
        ///   IActionListener's event handler. when one action is performed, the program invoke this method
        /// </summary>
        /// <param name="action">action that has been performed.</param>
        public void OnActionPerformed(IAction action)
        {
            switch (action.Id)
            {
                //Launch the online help for the view.
                case "Help":
                    viewContext.ShowHelp(624);
                    break;

                // Any action other than Help is ignored.
                default:
                    break;
            }
        }

        /// <summary>
        ///   IDeviceListener's event handler
        /// </summary>
        public void OnDeviceStateChanged(DeviceStateType type)
        {
        }

        /// <summary>
        ///   IDeviceListener's event handler
        /// </summary>
        public void OnOnlineStatusChanged(bool online)
        {
            // Online changes that arrive before Initialize succeeds are dropped; Open applies the
            // current state later.
            if (viewContext == null || viewContext.Device == null)
            {
                return;
            }
            dampingControl.Online = online;
        }

        /// <summary>
        ///   IParameterListener's event handler
        /// </summary>
        public void OnParameterChanged(ICollection<ICAParameter> pars)
        {
            if (viewContext == null || viewContext.Device == null)
            {
                return;
            }
            if (dampingControl != null)
            {
                dampingControl.OnParameterChanged(pars);
            }
        }

        #endregion

        #endregion IView Members

        /// <summary>
        /// Close the view
        /// </summary>
        /// <returns>If close successfully, return true, else false.</returns>
        public bool Close()
        {
            dampingControl.OnClose();
            // The view never blocks closing; the hosted control only gets a chance to clean up.
            return true;
        }

        /// <summary>
        /// Initialize the data, control and listeners
        /// </summary>
        /// <param name="context"></param>
        public void Initialize(IContext context)
        {
            // Without a context and device the view stays uninitialized, so Open,
            // OnOnlineStatusChanged and OnParameterChanged will return without doing anything.
            if (context == null || context.Device == null)
            {
                return;
            }
            viewContext = context;

            // This is cached so Open can read the online state without going through the context
            // again.
            tuneManager = context.Device.AutoTuneManager;

            // Properties must hold an ApplicationType under "Application"; unboxing a missing
            // entry or another type throws here, after viewContext is already set.
            dampingControl.ParentApplication = (ApplicationType)viewContext.Properties["Application"];
            // This must follow the line above because the style depends on ParentApplication: us
            // gets the Omron style, any other value gets Classic.
            Omron.Controls.StyleManager.SetApplicationStyle(dampingControl.ParentApplication == ApplicationType.us ? Omron.Controls.StyleManager.StyleType.Omron : Omron.Controls.StyleManager.StyleType.Classic, this);
            Language = (int)context.Properties["Language"];
            dampingControl.Initialize(context.Device.AutoTuneManager);
        }

        /// <summary>
        /// Open the view
        /// </summary>
        public void Open()
        {
            if (viewContext == null || viewContext.Device == null)
            {
                return;
            }

            // The online handler reports only changes, so opening copies the current device state
            // into the control.
            if (tuneManager != null)
            {
                dampingControl.Online = tuneManager.Device.IsOnline;
            }
        }

        #region IParameterMonitorListener Members

        /// <summary>
        ///   IParameterMonitorListener's event handler
        /// </summary>
        public void OnParameterMonitorChanged(ICollection<ICAParameter> pars)
        {
            dampingControl.OnParameterMonitorChanged(pars);
        }

        #endregion
    }
}
