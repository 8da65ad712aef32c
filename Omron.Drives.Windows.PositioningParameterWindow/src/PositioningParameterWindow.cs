/*
 * A WinForms panel that lists the active device's parameters with role "FBVAR" in a property grid
 * and keeps their values current. Initialize must supply the context before any view change
 * arrives. When the active view changes, the list is rebuilt only if the device's parameter
 * manager differs from the last one, and otherwise only values are refreshed. Each edit in the
 * grid is passed to the active view when it listens for parameter changes, and then clears the
 * device's function-manager bytecode.
 */
namespace Omron.Drives.Windows.PositioningParameterWindow
{
    using System;
    using System.Windows.Forms;
    using Omron.Controls;
    using Omron.Common.DataModel;
    using Omron.Drives.Views;
    using System.Collections.Generic;
    using Omron.Common.CXDrive.Resources;

    public partial class PositioningParameterWindow : UserControl, IWindow, IViewChangedListener, IParameterListener
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Becomes true once OnActiveViewChanged(IView) runs, and no member of this class sets it
        /// back to false.
        /// </summary>
        private bool windowVisible;
        private IContext context;
        /// <summary>
        /// The active view when it implements IParameterListener, otherwise null, in which case
        /// grid edits are not forwarded.
        /// </summary>
        private IParameterListener listener;
        /// <summary>
        /// Kept so that a view change can be compared by reference against the new device's
        /// manager, so the list is rebuilt only when the manager actually changes.
        /// </summary>
        private ICAParameterManager currentManager;

        #region Dispose

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Umstellungsunterstützung für den Designer - Ändern Sie den Inhalt dieser Methode nicht mit dem Code-Editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_propertyControl = new Omron.Controls.PropertyControl();
            this.SuspendLayout();
            // 
            // m_propertyControl
            // 
            this.m_propertyControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_propertyControl.Location = new System.Drawing.Point(0, 0);
            this.m_propertyControl.Name = "m_propertyControl";
            this.m_propertyControl.Size = new System.Drawing.Size(200, 400);
            this.m_propertyControl.TabIndex = 0;
            this.m_propertyControl.ParameterChanged += new System.EventHandler<Omron.Controls.PropertyParameterChangedEventArgs>(this.OnPropertyControlParameterChanged);
            // 
            // PositioningParameterWindow
            // 
            this.Controls.Add(this.m_propertyControl);
            this.Name = "PositioningParameterWindow";
            this.Size = new System.Drawing.Size(200, 400);
            this.ResumeLayout(false);

        }
        #endregion

        public PositioningParameterWindow()
        {
            InitializeComponent();
        }

        public bool WindowVisible
        {
            get { return windowVisible; }
        }

        #region IWindow Members

        public string Id
        {
            // A fixed identifier equal to the class's full name, independent of the caption.
            get { return "Omron.Drives.Windows.PositioningParameterWindow"; }
        }

        public string Caption
        {
            get { return StringResources.FlowChartEditor_BlockParameters; }
        }

        public void Initialize(IContext context)
        {
            this.context = context;
        }

        public void Open()
        {
        }

        /// <summary>
        /// Always allows closing, with no cleanup.
        /// </summary>
        public bool Close()
        {
            return true;
        }

        /// <summary>
        /// Without a device, the grid is emptied and the stored manager is cleared, so the next
        /// device view always rebuilds the list, even for the same manager. The listener is kept
        /// unchanged.
        /// </summary>
        public void OnActiveViewChanged(IView view, bool hasDevice)
        {
            if (hasDevice)
            {
                this.OnActiveViewChanged(view);
            }
            else
            {
                m_propertyControl.RemoveAllParameters();
                this.currentManager = null;
            }
        }

        public void OnActiveViewChanged(IView view)
        {
            listener = view as IParameterListener;
            this.windowVisible = true;
            ICADevice device = this.context.Device;
            ICAParameterManager manager = this.currentManager;
            this.currentManager = (device == null) ? null : device.ParameterManager;
            // For example, switching between two views of one device keeps the same manager, so
            // the list stays and only values are refreshed below.
            if (this.currentManager != manager)
            {
                this.m_propertyControl.RemoveAllParameters();
                if (this.currentManager != null)
                {
                    this.m_propertyControl.AddParameter(this.currentManager.FindParametersByRole("FBVAR"));
                }
            }
            if ((this.context != null) && (this.context.Device != null))
            {
                this.m_propertyControl.UpdateParameterValues();
            }
        }

        /// <summary>
        /// The changed collection is ignored, and every shown value is reloaded.
        /// </summary>
        public void OnParameterChanged(ICollection<ICAParameter> pars)
        {
            this.m_propertyControl.UpdateParameterValues();
        }

        private void OnPropertyControlParameterChanged(object sender, PropertyParameterChangedEventArgs e)
        {
            if (this.listener != null)
            {
                List<ICAParameter> list1 = new List<ICAParameter>();
                // The listener takes a collection, so the single edited parameter is wrapped in a
                // one-item list.
                list1.Add(e.Parameter);
                this.listener.OnParameterChanged(list1);
            }

            if (this.context.Device.FunctionManager != null)
            {
                this.context.Device.FunctionManager.ClearBytecode();
            }
        }
        #endregion
    }
}
