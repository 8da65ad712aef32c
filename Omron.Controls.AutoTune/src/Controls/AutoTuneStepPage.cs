/*
 * Base user control for the pages of a step-by-step auto-tune wizard. It lays out a fixed 20-pixel
 * title strip above a content panel that derived pages fill, and it carries each page's navigation
 * buttons, help texts and id. Derived pages override the empty virtual hooks to react to
 * activation, language, online state, settings and parameter changes. Setting BackButton, or
 * setting a NextButton whose PageName differs from the current one, asks ParentContainer to
 * refresh its buttons. Parameter notifications are marshalled to the UI thread before they reach
 * UpdateParameterChanged.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using Omron.Common.DataModel;
using Omron.Common.Resources;
using System.Collections.Generic;

namespace Omron.Controls.AutoTune.Controls
{
	/// <summary>
	/// Base class for all the pages of a StepAutoTuneControl 
	/// </summary>
	public class AutoTuneStepPage : UserControl, IPage
	{
		/// <summary>
		/// Derived pages add their own controls to this panel, which fills the area below the title
		/// strip.
		/// </summary>
		protected internal PanelControl ContentPanel
		{
			get { return contentP; }
		}

		/// <summary>
		/// These fields start as empty strings, so their getters return null only if a caller
		/// assigns null.
		/// </summary>
		private string caption = string.Empty;		
		private string helpContents = string.Empty;
		private string helpTitle = string.Empty;
		private IContainer components;
		private PanelControl titleP;
		private PanelControl contentP;
		private LabelControl lblTitle;
		/// <summary>
		/// The list is created once in the constructor and is exposed only as an ICollection, so
		/// callers can change its items but cannot replace the list.
		/// </summary>
		private readonly List<NavButton> preferedBackButtons;
		private NavButton backButton;
		private NavButton nextButton;
		/// <summary>
		/// This starts as null, and the label keeps its designer text "Title" until PageTitle is
		/// assigned.
		/// </summary>
		private string pageTitle;
		private string stringId = string.Empty;

		protected internal PanelControl TitlePanel
		{
			get { return titleP; }
		}

		/// <summary>
		/// The components container is disposed only on an explicit Dispose call (disposing true),
		/// not during finalization.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout. Height is pinned by equal minimum and maximum heights of 20. titleP
		/// is added after contentP, so WinForms docks it first at the top, and the filled contentP
		/// then takes the remaining space below it.
		/// </summary>
		private void InitializeComponent()
		{
			titleP = new PanelControl();
			lblTitle = new LabelControl();
			contentP = new PanelControl();
			((System.ComponentModel.ISupportInitialize)(titleP)).BeginInit();
			titleP.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(contentP)).BeginInit();
			SuspendLayout();
			// 
			// titleP
			// 
			titleP.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			titleP.Controls.Add(lblTitle);
			titleP.Dock = DockStyle.Top;
			titleP.Location = new System.Drawing.Point(0, 0);
			titleP.MaximumSize = new System.Drawing.Size(100000000, 20);
			titleP.MinimumSize = new System.Drawing.Size(0, 20);
			titleP.Name = "titleP";
			titleP.Size = new System.Drawing.Size(559, 20);
			titleP.TabIndex = 0;
			// 
			// lblTitle
			// 
			lblTitle.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			lblTitle.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			lblTitle.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			lblTitle.AutoSizeMode = LabelAutoSizeMode.None;
			lblTitle.Dock = DockStyle.Fill;
			lblTitle.Location = new System.Drawing.Point(2, 2);
			lblTitle.Name = "lblTitle";
			lblTitle.Size = new System.Drawing.Size(555, 16);
			lblTitle.TabIndex = 0;
			lblTitle.Text = "Title";
			// 
			// contentP
			// 
			contentP.Dock = DockStyle.Fill;
			contentP.Location = new System.Drawing.Point(0, 20);
			contentP.Name = "contentP";
			contentP.Size = new System.Drawing.Size(559, 419);
			contentP.TabIndex = 1;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(contentP);
			this.Controls.Add(titleP);
			this.Name = "AutoTuneStepPage";
			this.Size = new System.Drawing.Size(559, 439);
			((System.ComponentModel.ISupportInitialize)(titleP)).EndInit();
			titleP.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(contentP)).EndInit();
			ResumeLayout(false);

		}

		#region Constructors

		/// <summary>
		/// Writes the id straight into the field rather than through the Id setter, so OnIdChanged
		/// is not raised while the page is being constructed.
		/// </summary>
		public AutoTuneStepPage(string pageId, NavigationGroup navigationGroup)
			: this()
		{
			this.stringId = pageId;
		}

		protected AutoTuneStepPage()
		{
			InitializeComponent();

			// The docking repeats what InitializeComponent set. OnSetActive and Initialize apply
			// it again.
			titleP.Dock = DockStyle.Top;
			contentP.Dock = DockStyle.Fill;
			// Both buttons start as non-null instances, so callers reading BackButton or
			// NextButton get an object until something assigns null.
			nextButton = new NavButton();
			backButton = new NavButton();
			preferedBackButtons = new List<NavButton>();
			// The default buttons are separate instances from nextButton and backButton, so
			// changing one does not affect the other.
			DefaultNextButton = new NavButton();
			DefaultBackButton = new NavButton();
		}

		#endregion

		#region Public Properties

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("Wizard")]
		[Browsable(true)]
		public NavButton BackButton
		{
			get { return backButton; }

			// Unlike NextButton, this setter stores the value and refreshes the container on every
			// assignment, even if the value is the same button.
			set
			{
				backButton = value;
				if (ParentContainer != null)
				{
					ParentContainer.RefreshButtons();
				}
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("Wizard"), Browsable(true)]
		public string Caption
		{
			get { return caption; }
			set { caption = value; }
		}

		[Category("Wizard"), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public NavButton DefaultBackButton
		{
			get;
			set;
		}

		[Category("Wizard"), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public NavButton DefaultNextButton
		{
			get;
			set;
		}
		
		[Category("Wizard"), Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public string HelpContents
		{
			get { return helpContents; }
			set { helpContents = value; }
		}

		[Category("Wizard"), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public string HelpTitle
		{
			get { return helpTitle; }
			set { helpTitle = value; }
		}
		
		[Category("Wizard"), Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public string Id
		{
			get
			{
				return this.stringId;
			}

			set
			{
				this.stringId = value;
				OnIdChanged();
			}
		}

		[Category("Wizard"), Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public NavButton NextButton
		{
			get
			{
				return nextButton;
			}
			set
			{
				// A null button counts as having an empty PageName. For example, if the current
				// button's PageName is "A", assigning a different button with PageName "A" is
				// ignored and the old instance is kept.
				var curName = nextButton != null ? nextButton.PageName : string.Empty;
				var newName = value != null ? value.PageName : string.Empty;
				if (curName != newName)
				{
					nextButton = value;
					if (ParentContainer != null)
					{
						ParentContainer.RefreshButtons();
					}
				}
			}			
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Category("Wizard"), Browsable(true)]
		public string PageTitle
		{
			get { return pageTitle; }
			set
			{
				// The title label is updated right away, so the visible caption follows every
				// assignment.
				pageTitle = value;
				lblTitle.Text = pageTitle;
			}
		}

		/// <summary>
		/// the wizard containgin this navigationpage
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Category("Wizard"), Browsable(true)]
		public StepAutoTuneControl ParentContainer { get; set; }
		
		/// <summary>
		/// This is hidden from designer serialization, so its contents are built only at run time.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public ICollection<NavButton> PreferedBackButtons
		{
			get { return preferedBackButtons; }
		}
		
		#endregion Public Properties

		#region Public Methods

		/// <summary>
		/// Maps a page id to its localized caption. Pages in numbered flows get a step prefix, so
		/// "PageName.Inertia" gives "3: " followed by the load-inertia resource text. Pages from
		/// different flows can share a number, and any unknown id returns an empty string.
		/// </summary>
		public static string GetPageCaption(string pageId)
		{
            switch (pageId)
            {
                case "PageName.RealTimeTune":
                    return "1: " + Resources.Control_AutoTune_resRealTimeAdjustCaption;
                case "PageName.MechanicalSelection":
                    return "2: " + Resources.Control_AutoTune_resMechanicalSelection;
                case "PageName.TuningConfiguration":
                    return "3: " + Resources.Control_AutoTune_resTuningParameterConfig;
                case "PageName.BehaviorConfiguration":
                    return "4: " + Resources.Control_AutoTune_resBehaviorConfiguration;
                case "PageName.TuningMonitoringSimple":
                    return "5: " + Resources.Control_AutoTune_resAutoTuneMonitor;
                case "PageName.FinishSimple":
                    return "6: " + Resources.Control_AutoTune_resFinish;
                case "PageName.DataTrace":
                    return Resources.Control_AutoTune_resDataTrace;
                case "PageName.FFT":
                    return Resources.Control_AutoTune_resFFT;
                case "PageName.Monitoring":
                    return Resources.Control_AutoTune_resAutoTuneMonitor;
                case "PageName.TuneModeAutomatic":
                    return "2: " + Resources.Control_AutoTune_resTuneMode;
                case "PageName.InertiaEstimation":
                    return "3: " + Resources.Control_AutoTune_resInertiaEstimation;
                case "PageName.RigidityJudgment":
                    return "4: " + Resources.Control_AutoTune_resRigidityJudgment;
                case "PageName.BasicTuneResults":
                    return "5: " + Resources.Control_AutoTune_resBasicAutoTuneResults;
                case "PageName.TuneModeManual":
                    return "2: " + Resources.Control_AutoTune_resTuneMode;
                case "PageName.Inertia":
                    return "3: " + Resources.Control_AutoTune_resLoadInertiaCaption;
                case "PageName.BasicGains":
                    return "4: " + Resources.Control_AutoTune_resBasicGainsCaption;
                case "PageName.FunctionList":
                    return Resources.Control_AutoTune_resAutoTuneFunctions;
                case "PageName.Function.ReduceFE":
                    return Resources.Control_AutoTune_resFollowingErrorCaption;
                case "PageName.Function.ReaduceLoadVibration":
                    return Resources.Control_AutoTune_resFunctionLoadVibrationCaption;
                case "PageName.Function.EliminateResonance":
                    return Resources.Control_AutoTune_resFunctionResonanceCaption;
                case "PageName.Function.ReduceExternalDisturbance":
                    return Resources.Control_AutoTune_resFunctionExternalDisturbanceCaption;
                case "PageName.Function.FrictionAndGravity":
                    return Resources.Control_AutoTune_resFunctionFrictionCaption;
                case "PageName.Function.TwoGains":
                    return Resources.Control_AutoTune_resFunctionTwoGainsCaption;
                case "PageName.Function.PositionCommand":
                    return Resources.Control_AutoTune_resFunctionPositionCommandCaption;
                case "PageName.Finish":
                    return Resources.Control_AutoTune_resFinish;
                default:
                    return string.Empty;
            }
		}

		public virtual void ApplyGridSettings(GridProperty properties)
		{
		}

		/// <summary>
		/// Called when the user needs to close the page (for example when the main dialog 
		/// windows cancels).
		/// </summary>
		public virtual void Close()
		{
		}
		
		/// <summary>
		/// Repaints the control first, then lets the derived page reload its culture-dependent
		/// texts.
		/// </summary>
		public virtual void OnLanguageChanged()
		{
			Refresh();
			LoadStrings();
		}
		
		/// <summary>
		/// Docking is reapplied each time the page becomes active.
		/// </summary>
		public virtual void OnSetActive()
		{
			titleP.Dock = DockStyle.Top;
			contentP.Dock = DockStyle.Fill;			
		}

		/// <summary>
		/// Control is not active anymore  because a new page has been selected
		/// </summary>
		public virtual void OnSetHidden()
		{
		}

		public virtual void OnNextPage()
		{
		}

		/// <param name="autoTuneManager">the manager connected to the drive to autotune,
		/// it is used to send commands and get the status of the intgrated structured control / parameters</param>
		public virtual void Initialize(ICAAutoTuneManager autoTuneManager)
		{
			// The base version only restores docking. Derived pages keep the manager they need.
			titleP.Dock = DockStyle.Top;
			contentP.Dock = DockStyle.Fill;
		}

		public virtual void OnOnlineChanged(bool online)
		{
		}

		/// <summary>
		/// This delegate is needed so Control.Invoke can call OnParameterChanged again on the UI
		/// thread.
		/// </summary>
		public delegate void OnParameterChangedDelegate(ICollection<ICAParameter> pars);

		/// <summary>
		/// When called from another thread, Invoke blocks the caller and re-enters this method on
		/// the control's thread, where InvokeRequired is false. UpdateParameterChanged therefore
		/// runs on the UI thread.
		/// </summary>
		public void OnParameterChanged(ICollection<ICAParameter> pars)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new OnParameterChangedDelegate(OnParameterChanged), new object[] { pars});
			}
			else
			{
				UpdateParameterChanged(pars);
			}
				
		}
		public virtual void OnParameterMonitorChanged(ICollection<ICAParameter> pars)
		{
		}
		
		/// <summary>
		/// Empty hook that derived pages override to read their saved settings from the shared
		/// dictionary. OnSettingsSave writes them back.
		/// </summary>
		public virtual void OnSettingsLoad(IDictionary<string, object> props)
		{
		}
		
		public virtual void OnSettingsSave(IDictionary<string, object> props)
		{
		}

		#endregion Public Methods

		#region Protected Methods
		
		/// <summary>
		/// Derived pages override this to update their controls; after OnParameterChanged it runs
		/// on the UI thread.
		/// </summary>
		protected virtual void UpdateParameterChanged(ICollection<ICAParameter> pars)
		{
		}
		
		protected virtual void LoadStrings()
		{
		}

		/// <summary>
		/// Called by the Id setter after the new id is stored, so overrides can read the updated
		/// Id.
		/// </summary>
		protected virtual void OnIdChanged()
		{
		}
		#endregion Protected Methods
	}
}
