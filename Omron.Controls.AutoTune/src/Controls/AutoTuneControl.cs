/*
 * A WinForms user control that serves as a base for hosting an auto-tune session. Initialize
 * stores the manager, builds an AutomaticAutoTuneModel from it and keeps an optional progress
 * monitor; OnClose then forwards to that model, so Initialize must run first. Setting Culture or
 * Language reloads strings through the overridable LoadStrings hook. The online, parameter and
 * settings hooks are empty virtuals for subclasses, and action requests reach subscribers through
 * InvokeActionRequested.
 */
namespace Omron.Controls.AutoTune.Controls
{
    using System;
    using System.ComponentModel;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Globalization;
    using Omron.Common.DataModel;
    using Omron.Common.Resources;

    /// <summary>
    /// Wrapper control onto the underlying AutoTune mechanisms. All idioms, e.g. write, read,
    /// copy, paste, do not save, etc. should be managed here for consistency between applications.
    /// </summary>
    public class AutoTuneControl : UserControl
    {
        private int language;
        private ICAAutoTuneManager tuneManager;
		private AutomaticAutoTuneModel tuneModel;

		public AutoTuneControl()
        {
            // Created here so SupportedActions is never null; the private setter means callers add
            // to this collection rather than replace it.
            this.SupportedActions = new List<string>();
        }

		/// <summary>
		/// Static, so one value is shared by every instance of the control.
		/// </summary>
		public static Omron.Common.DataModel.ApplicationType ParentApplication { get; set; }

		public AutomaticAutoTuneModel AutomaticTuneModel
		{
			get { return this.tuneModel; }
		}

		public virtual bool CanUndoAction { get; set; }

		[Category("Appearance")]
        [Description("Set the language of the component. Default is English")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public CultureInfo Culture
        {
            get
            {
                return Resources.Culture;
            }

            set
            {
                // Resources.Culture is a static setting, so this changes the culture seen by every
                // control reading Resources, not just this one.
                Resources.Culture = value;
                this.LoadStrings();
            }
        }

        public string DocumentName
        {
            get;
            set;
        }

		public virtual int Language
        {
            get 
            { 
                return this.language; 
            }

            set
            {
                this.language = value;
                // Strings are reloaded on every assignment, even when the value is unchanged.
                this.LoadStrings();
            }
        }

		public ICollection<String> SupportedActions { get; private set; }

		public event EventHandler<AutoTuneActionRequestEventArgs> ActionRequested;

		protected internal ICAAutoTuneManager AutoTuneManager
        {
            get { return this.tuneManager; }
        }

        protected internal ICAProgressMonitor Monitor { get; set; }
        
        /// <summary>
        /// 
        /// </summary>
        /// <param name="autoTuneManager"></param>
        public virtual void Initialize(ICAAutoTuneManager autoTuneManager)
        {
            // Passes a null monitor, so Monitor stays null after this overload.
            this.Initialize(autoTuneManager, null);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="autoTuneManager"></param>
        public virtual void Initialize(ICAAutoTuneManager autoTuneManager, ICAProgressMonitor monitor)
        {
            this.tuneManager = autoTuneManager;
			// Each call builds a new model; a second Initialize replaces the previous model
			// without calling its OnClose.
			this.tuneModel = new AutomaticAutoTuneModel(autoTuneManager);
            this.Monitor = monitor;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="e"></param>
        public void InvokeActionRequested(AutoTuneActionRequestEventArgs e)
        {
            // Copying the delegate to a local first means the null check and the invocation see
            // the same list, even if the last subscriber unsubscribes in between.
            EventHandler<AutoTuneActionRequestEventArgs> handler = this.ActionRequested;
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public virtual bool OnClose()
        {
			// Throws NullReferenceException if Initialize was never called. The base version then
			// always reports that closing may proceed.
			this.tuneModel.OnClose();
            return true;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="online"></param>
        public virtual void OnOnlineChanged(bool online)
        {
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="parameters"></param>
        public virtual void OnParameterChanged(ICollection<ICAParameter> parameters)
        {

        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="parameters"></param>
        public virtual void OnParameterMonitorChanged(ICollection<ICAParameter> parameters)
        {

        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="props"></param>
        public virtual void OnSettingsLoad(IDictionary<String, Object> props)
        {
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="props"></param>
        public virtual void OnSettingsSave(IDictionary<String, Object> props)
        {
        }

        protected virtual void LoadStrings()
        {
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="e"></param>
        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            // The base call runs first so BackColorChanged subscribers fire before StyleManager
            // reapplies the style for the new colour.
            StyleManager.UpdateStyle(this);
        }
	}
}
