using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Forms.Integration;
using Omron.Controls.BaseWizard;

namespace Omron.Drives.Views.BaseWizardView
{
    /// <summary>
    /// Derived wizards override GetWizardManager and CreatePage. The base versions return null, so
    /// a view that doesn't override them gets no manager and no pages.
    /// </summary>
    public abstract class BaseWizardView : System.Windows.Forms.UserControl, IView, System.IDisposable, IActionListener
    {
        #region Fields
        /// <summary>
        /// Drive context.
        /// </summary>
        protected IContext driveContext;

        /// <summary>
        /// Wizard's manager, responsible for handling all operations.
        /// </summary>
        protected IBaseWizardManager manager;

        /// <summary>
        /// Wizard control.
        /// </summary>
        protected BaseWizard control;

        /// <summary>
        /// Current language.
        /// </summary>
        protected int     currentLanguage;

        /// <summary>
        /// Current zone.
        /// </summary>
        protected int     currentZone;
        #endregion

        #region Constructors and Destructors
        protected BaseWizardView()
        {
            InitializeComponent();
        }
        #endregion

        #region IView members

        /// <see cref="IView.Context"/>
        public IContext Context
        {
            get
            {
                return driveContext;
            }
        }

        /// <summary>
        /// Wizard manager, responsible for al tasks.
        /// </summary>
        public IBaseWizardManager Manager
        {
            get
            {
                return manager;
            }
        }

        /// <see cref="IView.Language"/>
        public virtual int Language
        {
            get
            {
                return currentLanguage;
            }

            set
            {
                currentLanguage = value;
            }
        }

        /// <see cref="IView.Id"/>
        public virtual string Id
        {
            get
            {
                return "Omron.Drives.Views.BaseWizardView";
            }
        }

        /// <see cref="IView.Caption"/>
        public virtual string Caption
        {
            get
            {
                // Caption falls back to Id unless overridden.
                return Id;
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Load a wizard and configure view.
        /// </summary>
        public void LoadWizard(BaseWizard baseWizard)
        {
            control = baseWizard;
            // ElementHost accepts only a WPF element, so the wizard control is shown through it
            // inside this Windows Forms control.
            wizardComponentHost.Child = control;

            // Register to all pages action requests.
            control.ActionRequested += WizardControl_ActionRequested;
        }
        #endregion

        #region IView Members

        /// <see cref="IView.Initialize"/>
        public virtual void Initialize(IContext context)
        {
            // LoadWizard must run first, because control is used below and a null control throws.
            // Properties["Language"] must hold a boxed int, or the unboxing throws. Language is
            // set through the virtual property so an override can react to it.
            driveContext = context;

            // Create manager.
            manager = GetWizardManager();

            // Register to all pages action requests.
            control.ActionRequested -= WizardControl_ActionRequested;
            control.ActionRequested += WizardControl_ActionRequested;

            // Update view.
            Language =
                    (int)driveContext.Properties["Language"];
        }

        /// <see cref="IView.Open"/>
        public virtual void Open()
        {}

        /// <see cref="IView.Close"/>
        public virtual bool Close()
        {
            // Perform closing operations.
            return control == null || control.OnClose();
        }
        #endregion

        #region IActionListener
        /// <see cref="IActionListener.OnActionPerformed"/>
        public virtual void OnActionPerformed(IAction action)
        {}
        #endregion

        /// <summary>
        /// Handle action requests from wizard control.
        /// </summary>
        protected virtual void WizardControl_ActionRequested(object sender, BaseWizardActionRequestEventArgs e)
        {
            // Only "CloseComponent" is handled, and any other action is ignored here.
            switch (e.Action)
            {
                // Close function.
                case "CloseComponent":
                    // The event arguments are not passed to the close action.
                    Context.ActionManager.Execute(Context.ActionManager.Actions["CloseFunction.ParameterSetup"], null);
                    break;
            }
        }

        /// <summary>
        /// Create the manager used for this specific wizard.
        /// </summary>
        protected virtual IBaseWizardManager GetWizardManager()
        {
            return null;
        }

        /// <summary>
        /// Create the page associated to specified step.
        /// </summary>
        protected virtual IBaseWizardPage CreatePage(string id)
        {
            return null;
        }

        /// <summary>
        /// Load all pages and create groups.
        /// </summary>
        protected void LoadPages(ICollection<BaseWizardStep> steps)
        {
            // Clearing first lets LoadPages run again without duplicating groups or pages.
            control.ClearGroups();
            control.ClearPages();

            // Create a page for each step.
            string group = string.Empty;
            // A group is added only when GroupID differs from the previous step's, so steps must
            // arrive sorted by group. A group split by another group is added twice.
            foreach (BaseWizardStep step in steps)
            {
                // See if a new group might be created.
                if (step.GroupID != group)
                {
                    group = step.GroupID;
                    control.AddGroup(group);
                }

                // Load page.
                var page = CreatePage(step.StepID);

                // Register page.
                if (page != null)
                {
                    // Pages receive the manager created in Initialize, so LoadPages must run after
                    // Initialize. A step whose CreatePage returns null gets no page, but its group
                    // is still added.
                    page.Initialize(manager);
                    control.AddPage(page);
                }
            }
        }

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // base.Dispose runs whatever the value of disposing, so the Windows Forms cleanup
            // always happens.
            base.Dispose(disposing);
        }
        #endregion

        #region Designer Code
        private System.ComponentModel.IContainer components;
        private ElementHost wizardComponentHost;
		
   	    /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.wizardComponentHost = new System.Windows.Forms.Integration.ElementHost();
            this.SuspendLayout();
            // 
            // wizardComponentHost
            // 
            this.wizardComponentHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardComponentHost.Location = new System.Drawing.Point(0, 0);
            this.wizardComponentHost.Name = "parameterSetupHost";
            this.wizardComponentHost.Size = new System.Drawing.Size(0, 0);
            this.wizardComponentHost.TabIndex = 0;
            this.wizardComponentHost.Child = null;
            // 
            // BaseWizardView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.wizardComponentHost);
            this.Name = "BaseWizardView";
            this.Size = new System.Drawing.Size(0, 0);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
