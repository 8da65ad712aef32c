/*
 * A user control that fills itself with a flowchart toolbox whose block tabs follow the device
 * behind the active view. The host calls Initialize first to store the context. Each time a view
 * becomes active, OnActiveViewChanged reads context.Device and reloads blocks from the device's
 * function manager only when that manager differs from the remembered one. It empties the tabs
 * when there is no device, no manager or no program editor support. Views that raise
 * PropertyChanged get a handler that copies their DiagramFlow value into the toolbox.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using Omron.Common.CXDrive.Resources;
using Omron.Common.DataModel;
using Omron.Controls.Flowchart;
using Omron.Controls.Toolbox;
using Omron.Drives.Views;

namespace Omron.Drives.Windows.ToolboxWindow
{
    public class ToolboxWindow : UserControl, IWindow, IViewChangedListener
    {
        /// <summary>
        /// Set by Initialize and read in OnActiveViewChanged(IView) for its Device, so Initialize
        /// must run before any view change.
        /// </summary>
        private IContext context;
        /// <summary>
        /// Set to true only by the one-argument OnActiveViewChanged and never set back to false in
        /// this class.
        /// </summary>
        private bool windowVisible = false;
        /// <summary>
        /// Manager whose blocks are loaded now. It is compared by reference so that a later view
        /// reporting the same manager skips the reload; null makes the next supported manager load.
        /// </summary>
        private ICAFunctionManager currentManager = null;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Created in InitializeComponent, docked to fill this control, and disposed in Dispose.
        /// </summary>
        private Omron.Controls.Flowchart.FlowchartToolbox flowChartToolbox;

        #region Constructor
        public ToolboxWindow ()
        {
            InitializeComponent();
        }
        #endregion

        #region IWindow implementation
        public bool WindowVisible
        {
            get
            {
                return this.windowVisible;
            }
        }

        public string Id
        {
            get
            {
                return "Omron.Drives.Windows.ToolboxWindow";
            }
        }

        public string Caption
        {
            get
            {
                return StringResources.FlowChartEditor_ToolBox;
            }
        }

        /// <summary>
        /// Only stores the context; nothing is loaded until a view becomes active.
        /// </summary>
        public void Initialize (IContext context)
        {
            this.context = context;
        }

        public void Open ()
        {
            // do nothing
        }

        /// <summary>
        /// Always lets the window close; no state here needs saving first.
        /// </summary>
        public bool Close ()
        {
            return true;
        }
        #endregion
        #region IViewChangedListener implementation
        /// <summary>
        /// With a device, the full reload logic in the one-argument overload runs.
        /// </summary>
        public void OnActiveViewChanged (IView view, bool hasDevice)
        {
            if (hasDevice)
            {
                OnActiveViewChanged(view);
            }
            else
            {
                // Without a device the toolbox is emptied and the manager forgotten, so the next
                // view with a device loads its blocks again. windowVisible is left unchanged.
                this.currentManager = null;
                flowChartToolbox.DeleteAllTabs ();
                flowChartToolbox.Clear ();
            }
        }

        /// <summary>
        /// The device comes from context.Device, not from the view argument, which is used only to
        /// subscribe to its property changes.
        /// </summary>
        public void OnActiveViewChanged (IView view)
        {
            this.windowVisible = true;

            ICADevice device = this.context.Device;
            if (device != null)
            {
                // Kept so that the reload below runs only when the manager object changes; for
                // example, moving between two views whose device returns the same manager keeps
                // the blocks already loaded.
                ICAFunctionManager previousManager = this.currentManager;
                this.currentManager = device.FunctionManager;

                // A device without a manager, or with one that does not support the program
                // editor, shows no tabs.
                if (this.currentManager == null || !this.currentManager.IsProgramEditorSupported)
                {
                    flowChartToolbox.DeleteAllTabs ();
                    flowChartToolbox.RefreshTabs ();
                }
                else
                {
                    if ((previousManager == null) || (previousManager != this.currentManager))
                    {
                        // New or changed manager: its SupportedFunctions replace the old items,
                        // then tabs are rebuilt and the control repainted.
                        System.Collections.Generic.ICollection<ICABlockDescriptor> funcList = this.currentManager.SupportedFunctions;
                        flowChartToolbox.Clear ();
                        flowChartToolbox.LoadBlocks (funcList);
                        flowChartToolbox.RefreshTabs ();
                        this.Refresh ();
                    }
                }
            }
            else
            {
                // Forgetting the manager makes any later device load its blocks again, even if it
                // returns the manager used before.
                this.currentManager = null;

                flowChartToolbox.DeleteAllTabs ();
                flowChartToolbox.RefreshTabs ();
            }

            // Only views implementing INotifyPropertyChanged can set the flow direction; other
            // views leave the toolbox's DiagramFlow as it is.
            INotifyPropertyChanged notifyProperty = view as INotifyPropertyChanged;
            if (notifyProperty != null)
            {
                notifyProperty.PropertyChanged += new PropertyChangedEventHandler (OnDriveProgrammingEditorViewPropertyChanged);
            }
        }

        private void OnDriveProgrammingEditorViewPropertyChanged (object sender, PropertyChangedEventArgs e)
        {
            // The property is found by reflection on the sender's runtime type, so no view type is
            // referenced here; the property named DiagramFlow must hold a FlowchartDirection for
            // the cast below.
            PropertyInfo pi = sender.GetType ().GetProperty (e.PropertyName);
            if (e.PropertyName == "DiagramFlow")
            {
                FlowchartDirection val = (FlowchartDirection)pi.GetValue (sender, null);

                flowChartToolbox.DiagramFlow = val;
            }
        }
        #endregion

        #region Event Handler
        private void OnToolboxWindowLoad (object sender, EventArgs e)
        {
        }
        #endregion

        #region Dispose override
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose (bool disposing)
        {
            // components is the container created in InitializeComponent.
            if (disposing && (components != null))
            {
                components.Dispose ();
            }
            if (flowChartToolbox != null)
            { 
               flowChartToolbox.Dispose ();
            }
            base.Dispose (disposing);
        }
        #endregion

        #region Generated Code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent ()
        {
            this.components = new System.ComponentModel.Container ();
            this.flowChartToolbox = new Omron.Controls.Flowchart.FlowchartToolbox ();
            // Layout is suspended while the toolbox properties are set; ResumeLayout(false) at the
            // end resumes it without forcing an immediate layout pass.
            this.SuspendLayout ();
            //
            // flowChartToolbox
            //
            this.flowChartToolbox.AllowDrop = true;
            this.flowChartToolbox.AllowSwappingByDragDrop = true;
            // Fill docking makes the toolbox track this control's size, so the 177 by 452 sizes
            // below only set the starting layout.
            this.flowChartToolbox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowChartToolbox.InitialScrollDelay = 500;
            this.flowChartToolbox.ItemBackgroundColor = System.Drawing.Color.Empty;
            this.flowChartToolbox.ItemBorderColor = System.Drawing.Color.Empty;
            this.flowChartToolbox.ItemHeight = 20;
            this.flowChartToolbox.ItemHoverColor = System.Drawing.SystemColors.Control;
            this.flowChartToolbox.ItemHoverTextColor = System.Drawing.SystemColors.ControlText;
            this.flowChartToolbox.ItemNormalColor = System.Drawing.SystemColors.Control;
            this.flowChartToolbox.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.flowChartToolbox.ItemSelectedColor = System.Drawing.Color.White;
            this.flowChartToolbox.ItemSelectedTextColor = System.Drawing.SystemColors.ControlText;
            this.flowChartToolbox.ItemSpacing = 2;
            this.flowChartToolbox.LargeItemSize = new System.Drawing.Size (64, 64);
            this.flowChartToolbox.LayoutDelay = 10;
            this.flowChartToolbox.Location = new System.Drawing.Point (0, 0);
            this.flowChartToolbox.Name = "flowChartToolbox";
            this.flowChartToolbox.ScrollDelay = 60;
            this.flowChartToolbox.SelectAllTextWhileRenaming = true;
            this.flowChartToolbox.SelectedTabIndex = 4;
            this.flowChartToolbox.ShowOnlyOneItemPerRow = false;
            this.flowChartToolbox.Size = new System.Drawing.Size (177, 452);
            this.flowChartToolbox.SmallItemSize = new System.Drawing.Size (32, 32);
            this.flowChartToolbox.TabHeight = 18;
            this.flowChartToolbox.TabHoverTextColor = System.Drawing.SystemColors.ControlText;
            this.flowChartToolbox.TabIndex = 0;
            this.flowChartToolbox.TabNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.flowChartToolbox.TabSelectedTextColor = System.Drawing.SystemColors.ControlText;
            this.flowChartToolbox.TabSpacing = 1;
            this.flowChartToolbox.UseItemColorInRename = false;
            this.flowChartToolbox.View = Omron.Controls.Toolbox.ViewMode.SmallIcons;
            //
            // Control
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF (6F, 13F);
            // Font scaling against the 6 by 13 base dimensions resizes the control when the
            // running font differs from those dimensions.
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add (this.flowChartToolbox);
            this.Name = "ToolboxWindow";
            this.Size = new System.Drawing.Size (177, 452);
            // Subscribes the Load event to OnToolboxWindowLoad, whose body is empty.
            this.Load += new System.EventHandler (this.OnToolboxWindowLoad);
            this.ResumeLayout (false);
        }
        #endregion
    }
}
