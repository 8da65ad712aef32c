/*
 * A wizard's final page that shows a read-only, index-sorted list of drive parameters and offers a
 * button that sets the magnetic pole sensing method and pushes parameters to the device. The
 * model-taking constructor stores the model, fills the texts from resources and creates the hosted
 * parameter editor. Each Loaded event rebuilds the parameter list and reconfigures the editor. The
 * save button does its device work on a new thread and marshals every UI update back through the
 * Dispatcher. Dispose unhooks the Loaded handler, disposes the editor, unregisters the scroll
 * viewer and clears the model, engine and page references.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using Omron.Common.DataModel;
using Omron.Drives.Views;
using Omron.Drives.WizardEngine;
using Omron.Controls.MotorSetup.Controls;
using Omron.Controls.UI.Common;
using PEControl = Omron.Controls.PE4NET.PEControl;

namespace Omron.Controls.MotorSetup.Pages
{
    /// <summary>
    /// Interaction logic for FinishControl.xaml
    /// </summary>
    public partial class FinishControl : UserControl, IWizardStep, INotifyPropertyChangedEx, System.ComponentModel.INotifyPropertyChanged, IDisposable
    {
        #region Member variables

        private const string ParameterMagneticPoleSensingMethod = "Pn920";

        private LinearMotorSetupWizardModel model;
        private IWizardEngine engine;
        private IWizardPage page;
        private List<ICAParameter> parameters;
        private ParameterEditorUtilities paramEditorUtils;
        private PEControl parameterEditor;
        private ScrollViewer scrollViewer;

        #endregion Member variables

        #region Constructors

        /// <summary>
        /// Default constructor required for XAML Preview
        /// </summary>
        public FinishControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FinishControl"/> class.
        /// </summary>
        public FinishControl(LinearMotorSetupWizardModel model)
        {
            this.InitializeComponent();
            Model = model;
            // Init runs on every Loaded event, not once, so the parameter list is rebuilt each
            // time the control is loaded.
            Loaded += FinishControlLoaded;
            LoadStrings();
            // Must run after Model is assigned, because the editor utilities are built from
            // Model.Device and Model.ParentApplication.
            InitParameterEditor();
            DataContext = Model;
        }
        #endregion Constructors

        #region Public events

        /// <summary>
        /// PropertyChange event
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Public properties

        /// <summary>
        /// Gets or sets the view model.
        /// </summary>
        public LinearMotorSetupWizardModel Model
        {
            get
            {
                return model;
            }
            private set
            {
                model = value;
            }
        }

        /// <summary>
        /// Enables or disables if the control should fire NotifyOfPropertyChange events.
        /// </summary>
        public bool IsNotifying { get; set; } = true;

        /// <summary>
        /// Gets or sets Engine property.
        /// </summary>
        public IWizardEngine Engine
        {
            get
            {
                return engine;
            }

            set
            {
                engine = value;
            }
        }

        /// <summary>
        /// Gets or sets Page property.
        /// </summary>
        public IWizardPage Page
        {
            get
            {
                return page;
            }

            set
            {
                page = value;
            }
        }

		public void SetScrollViewer(ScrollViewer scrollViewer)
		{
			this.scrollViewer = scrollViewer;
			hostParameter.RegisterScrollViewer(this.scrollViewer);
		}

		#endregion Public properties

		#region Public methods

		/// <summary>
		/// Method is called when property for data binding changes
		/// </summary>
		/// <param name="propertyName"></param>
		public void NotifyOfPropertyChange(string propertyName)
		{
			// Raises nothing while IsNotifying is false or when no handler is attached.
			if (IsNotifying && PropertyChanged != null)
				PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
		}

	    public virtual void OnParameterMonitorChanged(System.Collections.Generic.ICollection<ICAParameter> pars)
	    {
            
	    }

	    /// <summary>
		/// Cleans up resources
		/// </summary>
		public void Dispose()
		{
			// Unhooking Loaded first keeps Init from running against an editor that is disposed on
			// the next lines.
			Loaded -= FinishControlLoaded;
			if (parameterEditor != null)
				parameterEditor.Dispose();

			// Undoes the registration made in SetScrollViewer.
			hostParameter.UnregisterScrollViewer(scrollViewer);

			Model = null;
			Engine = null;
			Page = null;
		}

		/// <summary>
		/// Contional redirecting
		/// </summary>
		/// <returns></returns>
		public int ConditionalNextStep()
		{
			// Returns 3 whatever the page state is.
			return 3;
		}
		#endregion Public methods

		#region Private methods

		private void FinishControlLoaded(object sender, RoutedEventArgs e)
        {
            Init();
        }

        private void InitParameterEditor()
        {
            this.parameterEditor = new PEControl();
            this.paramEditorUtils = new ParameterEditorUtilities(this.Model.Device, Model.ParentApplication);
            this.hostParameter.Child = this.parameterEditor;
            this.parameters = new List<ICAParameter>();
        }

        private void LoadStrings()
        {
            txtFinishText.TextFormatter = new Omron.Controls.UI.Common.HTMLConverter.HtmlFormatter();
            txtFinishText.Text = Omron.Common.Resources.Resources.G5Wizard_Finish_Help;

            gbParameters.Header = Omron.Common.Resources.Resources.G5Wizard_Finish_ParametersChanged;
            txtMagneticPhase.Text = Omron.Common.Resources.Resources.G5Wizard_Finish_MagneticHelp;
            btnSaveMagneticPhase.Content = Omron.Common.Resources.Resources.G5Wizard_Finish_MagneticSaveButton;
        }

        private void Init() 
        {
            // A fresh list on each load keeps repeated Loaded events from piling up duplicate
            // entries.
            this.parameters = new List<ICAParameter>();

            // Hidden by default. It is shown only when the encoder type can be read and is
            // AbsoluteLinearScale, so a failed lookup leaves it collapsed.
            EncoderSaveGroupBox.Visibility = System.Windows.Visibility.Collapsed;
            EncoderType encoderType;
            if (Model.MotorSetupManager.TryGetEncoderType(out encoderType))
            {
                if (encoderType == EncoderType.AbsoluteLinearScale)
                {
                    EncoderSaveGroupBox.Visibility = System.Windows.Visibility.Visible;
                }
            }


            ParameterFilter filterWithAccParams = ParameterFilter.AdjustmentParameter;
            var checkparameters = paramEditorUtils.MakeParametersVisible(this.Model.MotorSetupManager.GetParameters(filterWithAccParams)) as List<ICAParameter>;
            // Keeps only VisibleParameter entries. The Contains check adds a parameter once even
            // when it appears in both the adjustment and the read-write sets, by the list's
            // equality rule.
            foreach (var parameter in checkparameters)
            {
                var visPar = parameter as VisibleParameter;
                if (visPar != null)
                {
                    if (parameters.Contains(visPar) == false)
                    {
                        this.parameters.Add(visPar);
                    }
                }
            }
            

			// Second pass over read-write parameters, merged into the same list with the same
			// filtering and duplicate check.
			filterWithAccParams = ParameterFilter.ReadWriteParameters;
			checkparameters = paramEditorUtils.MakeParametersVisible(this.Model.MotorSetupManager.GetParameters(filterWithAccParams)) as List<ICAParameter>;
			foreach (var parameter in checkparameters)
			{
				var visPar = parameter as VisibleParameter;
				if (visPar != null)
				{
					if (parameters.Contains(visPar) == false)
					{
						this.parameters.Add(visPar);
					}
				}
			}

			//Order all params by Index (Sort)
			parameters.Sort((x, y) => string.Compare(x.Index, y.Index, StringComparison.OrdinalIgnoreCase));


            parameterEditor.ShowFilterToolBar = false;

            // The editor is loaded before being switched to read-only with help hidden. Online
            // mirrors the model's state at load time.
            parameterEditor.LoadParameter(this.parameters);
            parameterEditor.FocusParameterFirstVisible();
            parameterEditor.Online = this.Model.IsOnline;
			parameterEditor.ShowHelp = false;
			parameterEditor.ParameterHelpVisible = false;
			parameterEditor.EnableCellEditing = false;

			// Runs after the parameters are loaded, so the utilities act on the filled editor.
			this.paramEditorUtils.InitParamEdit(this.parameterEditor);
			parameterEditor.ShowMoreInfoColumn = false;
		}

		private void SaveMagneticPhaseClick(object sender, RoutedEventArgs e)
		{
			// Disabled so a second click can't start another worker while one is running. It is
			// re-enabled after the work whether it succeeds, fails or is skipped.
			btnSaveMagneticPhase.IsEnabled = false;
			ThreadStart start = () =>
			{
				// With no setup manager the device calls are skipped, but the button is still
				// re-enabled below.
				if (Model.MotorSetupManager != null)
				{
					try
					{
						// The value is written first, then a forced download sends the parameters
						// to the device. The editor refresh is queued to the UI thread because the
						// worker can't touch WPF elements.
						Model.MotorSetupManager.SetMagneticPoleSensingMethod(3);
						Model.MotorSetupManager.ForceParametersDownload();
						Dispatcher.BeginInvoke((Action)(() =>
						{
							parameterEditor.Refresh();
						}));

					}
					catch(Exception ex)
					{
						// Errors from the write or download are logged on the UI thread. They
						// don't propagate and don't stop the button from being re-enabled.
						Dispatcher.BeginInvoke((Action)(() =>
						{
							Model.Logger.LogError("SaveToEeprom", ex.Message, ex);
						}));
					}
				}
				Dispatcher.BeginInvoke((Action)(() =>
				{
					btnSaveMagneticPhase.IsEnabled = true;
				}));
			};

			// A plain Thread is a foreground thread by default, so a running save keeps the
			// process alive until it ends.
			new Thread(start).Start();
		}
		#endregion Private methods
	}
}
